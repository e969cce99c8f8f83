namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class match : ServerData {
        
        private object[] itemsField;
        
        private string extmatchidField;
        
        private string t1namenaturalField;
        
        private string t2namenaturalField;
        
        private string t2nameField;
        
        private int t2idField;
        
        private bool t2idFieldSpecified;
        
        private string t1nameField;
        
        private int t1idField;
        
        private bool t1idFieldSpecified;
        
        private string t1abbrField;
        
        private string t2abbrField;
        
        private string t1divisionField;
        
        private string t2divisionField;
        
        private long startField;
        
        private bool startFieldSpecified;
        
        private long matchidField;
        
        private matchFeedtype feedtypeField;
        
        private bool feedtypeFieldSpecified;

        private int extrainfoField;

        private bool extrainfoFieldSpecified;

        private int distanceField;

        private bool distanceFieldSpecified;

        private matchBetstatus betstatusField;
        
        private bool betstatusFieldSpecified;
        
        private matchFirstserve firstserveField;
        
        private bool firstserveFieldSpecified;

        private matchFirstservetiebreak firstservetiebreakField;

        private bool firstservetiebreakFieldSpecified;

        private matchFirstservegoldenset firstservegoldensetField;

        private bool firstservegoldensetFieldSpecified;

        private int numberofsetsField;

        private bool numberofsetsFieldSpecified;

        private int setlimitField;

        private bool setlimitFieldSpecified;
        
        private int tiebreaklastsetField;
        
        private bool tiebreaklastsetFieldSpecified;
        
        private int connectionstatusField;
        
        private bool connectionstatusFieldSpecified;
        
        private int dcField;
        
        private bool dcFieldSpecified;
        
        private int deviceField;
        
        private bool deviceFieldSpecified;
        
        private matchCoveredfrom coveredfromField;
        
        private bool coveredfromFieldSpecified;
        
        private int varField;

        private bool varFieldSpecified;
        
        private int timerunningField;
        
        private bool timerunningFieldSpecified;
        
        private matchWonjumpball wonjumpballField;
        
        private bool wonjumpballFieldSpecified;
        
        private int bookedField;
        
        private bool bookedFieldSpecified;
        
        private int st1idField;
        
        private bool st1idFieldSpecified;
        
        private int st2idField;
        
        private bool st2idFieldSpecified;
        
        private string matchtimeField;
        
        private int sexField;
        
        private bool sexFieldSpecified;
        
        private sbyte activeField;
        
        private bool activeFieldSpecified;
        
        private string sourceidField;
        
        private int coveragestatusidField;
        
        private bool coveragestatusidFieldSpecified;
        
        private int sportidField;
        
        private bool sportidFieldSpecified;
        
        private sbyte teammatchField;
        
        private bool teammatchFieldSpecified;
        
        private long teammatchidField;
        
        private bool teammatchidFieldSpecified;
        
        private sbyte iscancelledField;
        
        private bool iscancelledFieldSpecified;
        
        private long stimeField;
        
        private bool stimeFieldSpecified;
        
        private matchVbpclassification vbpclassificationField;
        
        private bool vbpclassificationFieldSpecified;
        
        private string homestateField;
        
        private string awaystateField;
        
        private string venueField;
        
        private string regionField;
        
        [System.Xml.Serialization.XmlElementAttribute("attacks", typeof(attacks))]
        [System.Xml.Serialization.XmlElementAttribute("behinds", typeof(behinds))]
        [System.Xml.Serialization.XmlElementAttribute("black", typeof(black))]
        [System.Xml.Serialization.XmlElementAttribute("category", typeof(category))]
        [System.Xml.Serialization.XmlElementAttribute("corners", typeof(corners))]
        [System.Xml.Serialization.XmlElementAttribute("court", typeof(court))]
        [System.Xml.Serialization.XmlElementAttribute("dangerousattacks", typeof(dangerousattacks))]
        [System.Xml.Serialization.XmlElementAttribute("directfoulsperiod", typeof(directfoulsperiod))]
        [System.Xml.Serialization.XmlElementAttribute("directfreekicks", typeof(directfreekicks))]
        [System.Xml.Serialization.XmlElementAttribute("events", typeof(events))]
        [System.Xml.Serialization.XmlElementAttribute("firstkickoffteam1sthalf", typeof(firstkickoffteam1sthalf))]
        [System.Xml.Serialization.XmlElementAttribute("firstkickoffteam2ndhalf", typeof(firstkickoffteam2ndhalf))]
        [System.Xml.Serialization.XmlElementAttribute("firstkickoffteamot", typeof(firstkickoffteamot))]
        [System.Xml.Serialization.XmlElementAttribute("freekicks", typeof(freekicks))]
        [System.Xml.Serialization.XmlElementAttribute("freethrows", typeof(freethrows))]
        [System.Xml.Serialization.XmlElementAttribute("goalkeepersaves", typeof(goalkeepersaves))]
        [System.Xml.Serialization.XmlElementAttribute("goalkicks", typeof(goalkicks))]
        [System.Xml.Serialization.XmlElementAttribute("goals", typeof(goals))]
        [System.Xml.Serialization.XmlElementAttribute("gold", typeof(gold))]
        [System.Xml.Serialization.XmlElementAttribute("green", typeof(green))]
        [System.Xml.Serialization.XmlElementAttribute("iceconditions", typeof(iceconditions))]
        [System.Xml.Serialization.XmlElementAttribute("injuries", typeof(injuries))]
        [System.Xml.Serialization.XmlElementAttribute("innings", typeof(innings))]
        [System.Xml.Serialization.XmlElementAttribute("jerseys", typeof(jerseys))]
        [System.Xml.Serialization.XmlElementAttribute("kickoffteam", typeof(kickoffteam))]
        [System.Xml.Serialization.XmlElementAttribute("matchformat", typeof(matchformat))]
        [System.Xml.Serialization.XmlElementAttribute("matchproperties", typeof(matchproperties))]
        [System.Xml.Serialization.XmlElementAttribute("networth", typeof(networth))]
        [System.Xml.Serialization.XmlElementAttribute("offsides", typeof(offsides))]
        [System.Xml.Serialization.XmlElementAttribute("openingfaceoff1stperiod", typeof(openingfaceoff1stperiod))]
        [System.Xml.Serialization.XmlElementAttribute("openingfaceoff2ndperiod", typeof(openingfaceoff2ndperiod))]
        [System.Xml.Serialization.XmlElementAttribute("openingfaceoff3rdperiod", typeof(openingfaceoff3rdperiod))]
        [System.Xml.Serialization.XmlElementAttribute("openingfaceoffovertime", typeof(openingfaceoffovertime))]
        [System.Xml.Serialization.XmlElementAttribute("penalties", typeof(penalties))]
        [System.Xml.Serialization.XmlElementAttribute("pitchconditions", typeof(pitchconditions))]
        [System.Xml.Serialization.XmlElementAttribute("possession", typeof(possession))]
        [System.Xml.Serialization.XmlElementAttribute("red", typeof(red))]
        [System.Xml.Serialization.XmlElementAttribute("score", typeof(score))]
        [System.Xml.Serialization.XmlElementAttribute("scout", typeof(scout))]
        [System.Xml.Serialization.XmlElementAttribute("serve", typeof(serve))]
        [System.Xml.Serialization.XmlElementAttribute("shotsblocked", typeof(shotsblocked))]
        [System.Xml.Serialization.XmlElementAttribute("shotsofftarget", typeof(shotsofftarget))]
        [System.Xml.Serialization.XmlElementAttribute("shotsontarget", typeof(shotsontarget))]
        [System.Xml.Serialization.XmlElementAttribute("sport", typeof(sport))]
        [System.Xml.Serialization.XmlElementAttribute("status", typeof(status))]
        [System.Xml.Serialization.XmlElementAttribute("subteam", typeof(subteam))]
        [System.Xml.Serialization.XmlElementAttribute("surfacetype", typeof(surfacetype))]
        [System.Xml.Serialization.XmlElementAttribute("suspensions", typeof(suspensions))]
        [System.Xml.Serialization.XmlElementAttribute("teams", typeof(teams))]
        [System.Xml.Serialization.XmlElementAttribute("throwins", typeof(throwins))]
        [System.Xml.Serialization.XmlElementAttribute("tiebreak", typeof(tiebreak))]
        [System.Xml.Serialization.XmlElementAttribute("tournament", typeof(tournament))]
        [System.Xml.Serialization.XmlElementAttribute("weatherconditions", typeof(weatherconditions))]
        [System.Xml.Serialization.XmlElementAttribute("yellow", typeof(yellow))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extmatchid {
            get {
                return this.extmatchidField;
            }
            set {
                this.extmatchidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t1namenatural {
            get {
                return this.t1namenaturalField;
            }
            set {
                this.t1namenaturalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t2namenatural {
            get {
                return this.t2namenaturalField;
            }
            set {
                this.t2namenaturalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t2name {
            get {
                return this.t2nameField;
            }
            set {
                this.t2nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int t2id {
            get {
                return this.t2idField;
            }
            set {
                this.t2idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool t2idSpecified {
            get {
                return this.t2idFieldSpecified;
            }
            set {
                this.t2idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t1name {
            get {
                return this.t1nameField;
            }
            set {
                this.t1nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int t1id {
            get {
                return this.t1idField;
            }
            set {
                this.t1idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool t1idSpecified {
            get {
                return this.t1idFieldSpecified;
            }
            set {
                this.t1idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t1abbr {
            get {
                return this.t1abbrField;
            }
            set {
                this.t1abbrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t2abbr {
            get {
                return this.t2abbrField;
            }
            set {
                this.t2abbrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t1division {
            get {
                return this.t1divisionField;
            }
            set {
                this.t1divisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string t2division {
            get {
                return this.t2divisionField;
            }
            set {
                this.t2divisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startFieldSpecified;
            }
            set {
                this.startFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long matchid {
            get {
                return this.matchidField;
            }
            set {
                this.matchidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchFeedtype feedtype {
            get {
                return this.feedtypeField;
            }
            set {
                this.feedtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feedtypeSpecified {
            get {
                return this.feedtypeFieldSpecified;
            }
            set {
                this.feedtypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int extrainfo {
            get {
                return this.extrainfoField;
            }
            set {
                this.extrainfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extrainfoSpecified {
            get {
                return this.extrainfoFieldSpecified;
            }
            set {
                this.extrainfoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceSpecified {
            get {
                return this.distanceFieldSpecified;
            }
            set {
                this.distanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchBetstatus betstatus {
            get {
                return this.betstatusField;
            }
            set {
                this.betstatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool betstatusSpecified {
            get {
                return this.betstatusFieldSpecified;
            }
            set {
                this.betstatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchFirstserve firstserve {
            get {
                return this.firstserveField;
            }
            set {
                this.firstserveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstserveSpecified {
            get {
                return this.firstserveFieldSpecified;
            }
            set {
                this.firstserveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchFirstservetiebreak firstservetiebreak {
            get {
                return this.firstservetiebreakField;
            }
            set {
                this.firstservetiebreakField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstservetiebreakSpecified {
            get {
                return this.firstservetiebreakFieldSpecified;
            }
            set {
                this.firstservetiebreakFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchFirstservegoldenset firstservegoldenset {
            get {
                return this.firstservegoldensetField;
            }
            set {
                this.firstservegoldensetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstservegoldensetSpecified {
            get {
                return this.firstservegoldensetFieldSpecified;
            }
            set {
                this.firstservegoldensetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberofsets {
            get {
                return this.numberofsetsField;
            }
            set {
                this.numberofsetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberofsetsSpecified {
            get {
                return this.numberofsetsFieldSpecified;
            }
            set {
                this.numberofsetsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int setlimit {
            get {
                return this.setlimitField;
            }
            set {
                this.setlimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setlimitSpecified {
            get {
                return this.setlimitFieldSpecified;
            }
            set {
                this.setlimitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tiebreaklastset {
            get {
                return this.tiebreaklastsetField;
            }
            set {
                this.tiebreaklastsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiebreaklastsetSpecified {
            get {
                return this.tiebreaklastsetFieldSpecified;
            }
            set {
                this.tiebreaklastsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int connectionstatus {
            get {
                return this.connectionstatusField;
            }
            set {
                this.connectionstatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connectionstatusSpecified {
            get {
                return this.connectionstatusFieldSpecified;
            }
            set {
                this.connectionstatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dc {
            get {
                return this.dcField;
            }
            set {
                this.dcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dcSpecified {
            get {
                return this.dcFieldSpecified;
            }
            set {
                this.dcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deviceSpecified {
            get {
                return this.deviceFieldSpecified;
            }
            set {
                this.deviceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchCoveredfrom coveredfrom {
            get {
                return this.coveredfromField;
            }
            set {
                this.coveredfromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coveredfromSpecified {
            get {
                return this.coveredfromFieldSpecified;
            }
            set {
                this.coveredfromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int var {
            get {
                return this.varField;
            }
            set {
                this.varField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool varSpecified {
            get {
                return this.varFieldSpecified;
            }
            set {
                this.varFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int timerunning {
            get {
                return this.timerunningField;
            }
            set {
                this.timerunningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timerunningSpecified {
            get {
                return this.timerunningFieldSpecified;
            }
            set {
                this.timerunningFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchWonjumpball wonjumpball {
            get {
                return this.wonjumpballField;
            }
            set {
                this.wonjumpballField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wonjumpballSpecified {
            get {
                return this.wonjumpballFieldSpecified;
            }
            set {
                this.wonjumpballFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int booked {
            get {
                return this.bookedField;
            }
            set {
                this.bookedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bookedSpecified {
            get {
                return this.bookedFieldSpecified;
            }
            set {
                this.bookedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int st1id {
            get {
                return this.st1idField;
            }
            set {
                this.st1idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool st1idSpecified {
            get {
                return this.st1idFieldSpecified;
            }
            set {
                this.st1idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int st2id {
            get {
                return this.st2idField;
            }
            set {
                this.st2idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool st2idSpecified {
            get {
                return this.st2idFieldSpecified;
            }
            set {
                this.st2idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matchtime {
            get {
                return this.matchtimeField;
            }
            set {
                this.matchtimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sex {
            get {
                return this.sexField;
            }
            set {
                this.sexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sexSpecified {
            get {
                return this.sexFieldSpecified;
            }
            set {
                this.sexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSpecified {
            get {
                return this.activeFieldSpecified;
            }
            set {
                this.activeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceid {
            get {
                return this.sourceidField;
            }
            set {
                this.sourceidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int coveragestatusid {
            get {
                return this.coveragestatusidField;
            }
            set {
                this.coveragestatusidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coveragestatusidSpecified {
            get {
                return this.coveragestatusidFieldSpecified;
            }
            set {
                this.coveragestatusidFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sportid {
            get {
                return this.sportidField;
            }
            set {
                this.sportidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sportidSpecified {
            get {
                return this.sportidFieldSpecified;
            }
            set {
                this.sportidFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte teammatch {
            get {
                return this.teammatchField;
            }
            set {
                this.teammatchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool teammatchSpecified {
            get {
                return this.teammatchFieldSpecified;
            }
            set {
                this.teammatchFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long teammatchid {
            get {
                return this.teammatchidField;
            }
            set {
                this.teammatchidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool teammatchidSpecified {
            get {
                return this.teammatchidFieldSpecified;
            }
            set {
                this.teammatchidFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte iscancelled {
            get {
                return this.iscancelledField;
            }
            set {
                this.iscancelledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iscancelledSpecified {
            get {
                return this.iscancelledFieldSpecified;
            }
            set {
                this.iscancelledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long stime {
            get {
                return this.stimeField;
            }
            set {
                this.stimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stimeSpecified {
            get {
                return this.stimeFieldSpecified;
            }
            set {
                this.stimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public matchVbpclassification vbpclassification {
            get {
                return this.vbpclassificationField;
            }
            set {
                this.vbpclassificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vbpclassificationSpecified {
            get {
                return this.vbpclassificationFieldSpecified;
            }
            set {
                this.vbpclassificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homestate {
            get {
                return this.homestateField;
            }
            set {
                this.homestateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awaystate {
            get {
                return this.awaystateField;
            }
            set {
                this.awaystateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string venue {
            get {
                return this.venueField;
            }
            set {
                this.venueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
    }
}
