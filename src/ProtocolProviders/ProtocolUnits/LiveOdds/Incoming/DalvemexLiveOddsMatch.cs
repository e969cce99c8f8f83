namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatch {
        
        private DalvemexLiveOddsMatchOdds[] oddsField;
        
        private DalvemexLiveOddsMatchScore[] scoreField;
        
        private DalvemexLiveOddsMatchMatchInfo[] matchInfoField;
        
        private DalvemexLiveOddsMatchTranslation[] translationField;
        
        private DalvemexLiveOddsMatchCard[] cardField;
        
        private string[] messageField;
        
        private long matchidField;
        
        private string sourceidField;
        
        private DalvemexLiveOddsMatchStatus statusField;
        
        private int statusidField;
        
        private bool statusidFieldSpecified;
        
        private long activeField;
        
        private DalvemexLiveOddsMatchBetstatus betstatusField;
        
        private bool betstatusFieldSpecified;
        
        private DalvemexLiveOddsMatchEarlybetstatus earlybetstatusField;
        
        private bool earlybetstatusFieldSpecified;
        
        private long matchtimeField;
        
        private bool matchtimeFieldSpecified;
        
        private string matchtime_extendedField;
        
        private string remaining_timeField;
        
        private string remaining_time_in_periodField;
        
        private bool clock_stoppedField;
        
        private bool clock_stoppedFieldSpecified;
        
        private string clearedscoreField;
        
        private string scoreField1;
        
        private string setscoresField;
        
        private string setscore1Field;
        
        private string setscore2Field;
        
        private string setscore3Field;
        
        private string setscore4Field;
        
        private string setscore5Field;
        
        private string setscore6Field;
        
        private string setscore7Field;
        
        private string setscore8Field;
        
        private string setscore9Field;
        
        private string setscore10Field;
        
        private string setscore11Field;
        
        private string setscore12Field;
        
        private string setscore13Field;
        
        private string setscore14Field;
        
        private string setscore15Field;
        
        private string setscore16Field;
        
        private string setscore17Field;
        
        private string setscore18Field;
        
        private string setscore19Field;
        
        private string setscore20Field;
        
        private string setscore21Field;
        
        private string setscore22Field;
        
        private string setscore23Field;
        
        private string setscore24Field;
        
        private string setscore25Field;
        
        private string setscore26Field;
        
        private string setscore27Field;
        
        private string setscore28Field;
        
        private string setscore29Field;
        
        private string setscore30Field;
        
        private string setscore31Field;
        
        private string setscore32Field;
        
        private string setscore33Field;
        
        private string setscore34Field;
        
        private string setscore35Field;
        
        private long msgnrField;
        
        private bool msgnrFieldSpecified;
        
        private int serverField;
        
        private bool serverFieldSpecified;
        
        private int expediteField;
        
        private bool expediteFieldSpecified;
        
        private string gamescoreField;
        
        private bool tiebreakField;
        
        private bool tiebreakFieldSpecified;
        
        private bool bookedField;
        
        private bool bookedFieldSpecified;
        
        private int cornershomeField;
        
        private bool cornershomeFieldSpecified;
        
        private int cornersawayField;
        
        private bool cornersawayFieldSpecified;
        
        private int yellowcardshomeField;
        
        private bool yellowcardshomeFieldSpecified;
        
        private int yellowcardsawayField;
        
        private bool yellowcardsawayFieldSpecified;
        
        private int redcardshomeField;
        
        private bool redcardshomeFieldSpecified;
        
        private int redcardsawayField;
        
        private bool redcardsawayFieldSpecified;
        
        private int yellowredcardshomeField;
        
        private bool yellowredcardshomeFieldSpecified;
        
        private int yellowredcardsawayField;
        
        private bool yellowredcardsawayFieldSpecified;
        
        private int suspendHomeField;
        
        private bool suspendHomeFieldSpecified;
        
        private int suspendAwayField;
        
        private bool suspendAwayFieldSpecified;
        
        private int ballsField;
        
        private bool ballsFieldSpecified;
        
        private int strikesField;
        
        private bool strikesFieldSpecified;
        
        private int outsField;
        
        private bool outsFieldSpecified;
        
        private string basesField;
        
        private int homebatterField;
        
        private bool homebatterFieldSpecified;
        
        private int awaybatterField;
        
        private bool awaybatterFieldSpecified;
        
        private int possessionField;
        
        private bool possessionFieldSpecified;
        
        private int positionField;
        
        private bool positionFieldSpecified;
        
        private int tryField;
        
        private bool tryFieldSpecified;
        
        private int yardsField;
        
        private bool yardsFieldSpecified;
        
        private string legscoreField;
        
        private int throwField;
        
        private bool throwFieldSpecified;
        
        private int visitField;
        
        private bool visitFieldSpecified;
        
        private int remaining_redsField;
        
        private bool remaining_redsFieldSpecified;
        
        private string betstopreasonField;
        
        private int betstopreasonidField;
        
        private bool betstopreasonidFieldSpecified;
        
        private bool autotradedField;
        
        private bool autotradedFieldSpecified;
        
        private int deliveryField;
        
        private bool deliveryFieldSpecified;
        
        private int remaining_bowls_homeField;
        
        private bool remaining_bowls_homeFieldSpecified;
        
        private int remaining_bowls_awayField;
        
        private bool remaining_bowls_awayFieldSpecified;
        
        private int current_endField;
        
        private bool current_endFieldSpecified;
        
        private int inningsField;
        
        private bool inningsFieldSpecified;
        
        private int overField;
        
        private bool overFieldSpecified;
        
        private int penalty_runs_homeField;
        
        private bool penalty_runs_homeFieldSpecified;
        
        private int penalty_runs_awayField;
        
        private bool penalty_runs_awayFieldSpecified;
        
        private int dismissals_homeField;
        
        private bool dismissals_homeFieldSpecified;
        
        private int dismissals_awayField;
        
        private bool dismissals_awayFieldSpecified;
        
        private int current_ct_teamField;
        
        private bool current_ct_teamFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Odds")]
        public DalvemexLiveOddsMatchOdds[] Odds {
            get {
                return this.oddsField;
            }
            set {
                this.oddsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Score")]
        public DalvemexLiveOddsMatchScore[] Score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MatchInfo")]
        public DalvemexLiveOddsMatchMatchInfo[] MatchInfo {
            get {
                return this.matchInfoField;
            }
            set {
                this.matchInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Translation")]
        public DalvemexLiveOddsMatchTranslation[] Translation {
            get {
                return this.translationField;
            }
            set {
                this.translationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Card")]
        public DalvemexLiveOddsMatchCard[] Card {
            get {
                return this.cardField;
            }
            set {
                this.cardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Message")]
        public string[] Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long matchid {
            get {
                return this.matchidField;
            }
            set {
                this.matchidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceid {
            get {
                return this.sourceidField;
            }
            set {
                this.sourceidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DalvemexLiveOddsMatchStatus status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statusid {
            get {
                return this.statusidField;
            }
            set {
                this.statusidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusidSpecified {
            get {
                return this.statusidFieldSpecified;
            }
            set {
                this.statusidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DalvemexLiveOddsMatchBetstatus betstatus {
            get {
                return this.betstatusField;
            }
            set {
                this.betstatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool betstatusSpecified {
            get {
                return this.betstatusFieldSpecified;
            }
            set {
                this.betstatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DalvemexLiveOddsMatchEarlybetstatus earlybetstatus {
            get {
                return this.earlybetstatusField;
            }
            set {
                this.earlybetstatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool earlybetstatusSpecified {
            get {
                return this.earlybetstatusFieldSpecified;
            }
            set {
                this.earlybetstatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long matchtime {
            get {
                return this.matchtimeField;
            }
            set {
                this.matchtimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool matchtimeSpecified {
            get {
                return this.matchtimeFieldSpecified;
            }
            set {
                this.matchtimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matchtime_extended {
            get {
                return this.matchtime_extendedField;
            }
            set {
                this.matchtime_extendedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string remaining_time {
            get {
                return this.remaining_timeField;
            }
            set {
                this.remaining_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string remaining_time_in_period {
            get {
                return this.remaining_time_in_periodField;
            }
            set {
                this.remaining_time_in_periodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool clock_stopped {
            get {
                return this.clock_stoppedField;
            }
            set {
                this.clock_stoppedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clock_stoppedSpecified {
            get {
                return this.clock_stoppedFieldSpecified;
            }
            set {
                this.clock_stoppedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clearedscore {
            get {
                return this.clearedscoreField;
            }
            set {
                this.clearedscoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string score {
            get {
                return this.scoreField1;
            }
            set {
                this.scoreField1 = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscores {
            get {
                return this.setscoresField;
            }
            set {
                this.setscoresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore1 {
            get {
                return this.setscore1Field;
            }
            set {
                this.setscore1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore2 {
            get {
                return this.setscore2Field;
            }
            set {
                this.setscore2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore3 {
            get {
                return this.setscore3Field;
            }
            set {
                this.setscore3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore4 {
            get {
                return this.setscore4Field;
            }
            set {
                this.setscore4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore5 {
            get {
                return this.setscore5Field;
            }
            set {
                this.setscore5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore6 {
            get {
                return this.setscore6Field;
            }
            set {
                this.setscore6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore7 {
            get {
                return this.setscore7Field;
            }
            set {
                this.setscore7Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore8 {
            get {
                return this.setscore8Field;
            }
            set {
                this.setscore8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore9 {
            get {
                return this.setscore9Field;
            }
            set {
                this.setscore9Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore10 {
            get {
                return this.setscore10Field;
            }
            set {
                this.setscore10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore11 {
            get {
                return this.setscore11Field;
            }
            set {
                this.setscore11Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore12 {
            get {
                return this.setscore12Field;
            }
            set {
                this.setscore12Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore13 {
            get {
                return this.setscore13Field;
            }
            set {
                this.setscore13Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore14 {
            get {
                return this.setscore14Field;
            }
            set {
                this.setscore14Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore15 {
            get {
                return this.setscore15Field;
            }
            set {
                this.setscore15Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore16 {
            get {
                return this.setscore16Field;
            }
            set {
                this.setscore16Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore17 {
            get {
                return this.setscore17Field;
            }
            set {
                this.setscore17Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore18 {
            get {
                return this.setscore18Field;
            }
            set {
                this.setscore18Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore19 {
            get {
                return this.setscore19Field;
            }
            set {
                this.setscore19Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore20 {
            get {
                return this.setscore20Field;
            }
            set {
                this.setscore20Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore21 {
            get {
                return this.setscore21Field;
            }
            set {
                this.setscore21Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore22 {
            get {
                return this.setscore22Field;
            }
            set {
                this.setscore22Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore23 {
            get {
                return this.setscore23Field;
            }
            set {
                this.setscore23Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore24 {
            get {
                return this.setscore24Field;
            }
            set {
                this.setscore24Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore25 {
            get {
                return this.setscore25Field;
            }
            set {
                this.setscore25Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore26 {
            get {
                return this.setscore26Field;
            }
            set {
                this.setscore26Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore27 {
            get {
                return this.setscore27Field;
            }
            set {
                this.setscore27Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore28 {
            get {
                return this.setscore28Field;
            }
            set {
                this.setscore28Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore29 {
            get {
                return this.setscore29Field;
            }
            set {
                this.setscore29Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore30 {
            get {
                return this.setscore30Field;
            }
            set {
                this.setscore30Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore31 {
            get {
                return this.setscore31Field;
            }
            set {
                this.setscore31Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore32 {
            get {
                return this.setscore32Field;
            }
            set {
                this.setscore32Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore33 {
            get {
                return this.setscore33Field;
            }
            set {
                this.setscore33Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore34 {
            get {
                return this.setscore34Field;
            }
            set {
                this.setscore34Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore35 {
            get {
                return this.setscore35Field;
            }
            set {
                this.setscore35Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msgnr {
            get {
                return this.msgnrField;
            }
            set {
                this.msgnrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msgnrSpecified {
            get {
                return this.msgnrFieldSpecified;
            }
            set {
                this.msgnrFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serverSpecified {
            get {
                return this.serverFieldSpecified;
            }
            set {
                this.serverFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int expedite {
            get {
                return this.expediteField;
            }
            set {
                this.expediteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expediteSpecified {
            get {
                return this.expediteFieldSpecified;
            }
            set {
                this.expediteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gamescore {
            get {
                return this.gamescoreField;
            }
            set {
                this.gamescoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool tiebreak {
            get {
                return this.tiebreakField;
            }
            set {
                this.tiebreakField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiebreakSpecified {
            get {
                return this.tiebreakFieldSpecified;
            }
            set {
                this.tiebreakFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool booked {
            get {
                return this.bookedField;
            }
            set {
                this.bookedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bookedSpecified {
            get {
                return this.bookedFieldSpecified;
            }
            set {
                this.bookedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cornershome {
            get {
                return this.cornershomeField;
            }
            set {
                this.cornershomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cornershomeSpecified {
            get {
                return this.cornershomeFieldSpecified;
            }
            set {
                this.cornershomeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cornersaway {
            get {
                return this.cornersawayField;
            }
            set {
                this.cornersawayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cornersawaySpecified {
            get {
                return this.cornersawayFieldSpecified;
            }
            set {
                this.cornersawayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int yellowcardshome {
            get {
                return this.yellowcardshomeField;
            }
            set {
                this.yellowcardshomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowcardshomeSpecified {
            get {
                return this.yellowcardshomeFieldSpecified;
            }
            set {
                this.yellowcardshomeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int yellowcardsaway {
            get {
                return this.yellowcardsawayField;
            }
            set {
                this.yellowcardsawayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowcardsawaySpecified {
            get {
                return this.yellowcardsawayFieldSpecified;
            }
            set {
                this.yellowcardsawayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int redcardshome {
            get {
                return this.redcardshomeField;
            }
            set {
                this.redcardshomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redcardshomeSpecified {
            get {
                return this.redcardshomeFieldSpecified;
            }
            set {
                this.redcardshomeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int redcardsaway {
            get {
                return this.redcardsawayField;
            }
            set {
                this.redcardsawayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool redcardsawaySpecified {
            get {
                return this.redcardsawayFieldSpecified;
            }
            set {
                this.redcardsawayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int yellowredcardshome {
            get {
                return this.yellowredcardshomeField;
            }
            set {
                this.yellowredcardshomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowredcardshomeSpecified {
            get {
                return this.yellowredcardshomeFieldSpecified;
            }
            set {
                this.yellowredcardshomeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int yellowredcardsaway {
            get {
                return this.yellowredcardsawayField;
            }
            set {
                this.yellowredcardsawayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowredcardsawaySpecified {
            get {
                return this.yellowredcardsawayFieldSpecified;
            }
            set {
                this.yellowredcardsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int suspendHome {
            get {
                return suspendHomeField;
            }
            set {
                suspendHomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendHomeSpecified {
            get {
                return suspendHomeFieldSpecified;
            }
            set {
                suspendHomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int suspendAway {
            get {
                return suspendAwayField;
            }
            set {
                suspendAwayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspendAwaySpecified {
            get {
                return suspendAwayFieldSpecified;
            }
            set {
                suspendAwayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int balls {
            get {
                return this.ballsField;
            }
            set {
                this.ballsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ballsSpecified {
            get {
                return this.ballsFieldSpecified;
            }
            set {
                this.ballsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int strikes {
            get {
                return this.strikesField;
            }
            set {
                this.strikesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strikesSpecified {
            get {
                return this.strikesFieldSpecified;
            }
            set {
                this.strikesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int outs {
            get {
                return this.outsField;
            }
            set {
                this.outsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outsSpecified {
            get {
                return this.outsFieldSpecified;
            }
            set {
                this.outsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bases {
            get {
                return this.basesField;
            }
            set {
                this.basesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int homebatter {
            get {
                return this.homebatterField;
            }
            set {
                this.homebatterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool homebatterSpecified {
            get {
                return this.homebatterFieldSpecified;
            }
            set {
                this.homebatterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int awaybatter {
            get {
                return this.awaybatterField;
            }
            set {
                this.awaybatterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool awaybatterSpecified {
            get {
                return this.awaybatterFieldSpecified;
            }
            set {
                this.awaybatterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int possession {
            get {
                return this.possessionField;
            }
            set {
                this.possessionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool possessionSpecified {
            get {
                return this.possessionFieldSpecified;
            }
            set {
                this.possessionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool positionSpecified {
            get {
                return this.positionFieldSpecified;
            }
            set {
                this.positionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int @try {
            get {
                return this.tryField;
            }
            set {
                this.tryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trySpecified {
            get {
                return this.tryFieldSpecified;
            }
            set {
                this.tryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int yards {
            get {
                return this.yardsField;
            }
            set {
                this.yardsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yardsSpecified {
            get {
                return this.yardsFieldSpecified;
            }
            set {
                this.yardsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string legscore {
            get {
                return this.legscoreField;
            }
            set {
                this.legscoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int @throw {
            get {
                return this.throwField;
            }
            set {
                this.throwField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool throwSpecified {
            get {
                return this.throwFieldSpecified;
            }
            set {
                this.throwFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visit {
            get {
                return this.visitField;
            }
            set {
                this.visitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool visitSpecified {
            get {
                return this.visitFieldSpecified;
            }
            set {
                this.visitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int remaining_reds {
            get {
                return this.remaining_redsField;
            }
            set {
                this.remaining_redsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_redsSpecified {
            get {
                return this.remaining_redsFieldSpecified;
            }
            set {
                this.remaining_redsFieldSpecified = value;
            }
        }
        
        /// <summary>Full text of betstop reason</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string betstopreason {
            get {
                return betstopreasonField;
            }
            set {
                betstopreasonField = value;
            }
        }

        /// <summary>Id that corresponds to full text of betstop reason</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int betstopreasonid {
            get {
                return betstopreasonidField;
            }
            set {
                betstopreasonidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool betstopreasonidSpecified {
            get {
                return betstopreasonidFieldSpecified;
            }
            set {
                betstopreasonidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool autotraded {
            get {
                return this.autotradedField;
            }
            set {
                this.autotradedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autotradedSpecified {
            get {
                return this.autotradedFieldSpecified;
            }
            set {
                this.autotradedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int delivery {
            get {
                return this.deliveryField;
            }
            set {
                this.deliveryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliverySpecified {
            get {
                return this.deliveryFieldSpecified;
            }
            set {
                this.deliveryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int remaining_bowls_home {
            get {
                return this.remaining_bowls_homeField;
            }
            set {
                this.remaining_bowls_homeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_bowls_homeSpecified {
            get {
                return this.remaining_bowls_homeFieldSpecified;
            }
            set {
                this.remaining_bowls_homeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int remaining_bowls_away {
            get {
                return this.remaining_bowls_awayField;
            }
            set {
                this.remaining_bowls_awayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remaining_bowls_awaySpecified {
            get {
                return this.remaining_bowls_awayFieldSpecified;
            }
            set {
                this.remaining_bowls_awayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int current_end {
            get {
                return this.current_endField;
            }
            set {
                this.current_endField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool current_endSpecified {
            get {
                return this.current_endFieldSpecified;
            }
            set {
                this.current_endFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int innings {
            get {
                return this.inningsField;
            }
            set {
                this.inningsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inningsSpecified {
            get {
                return this.inningsFieldSpecified;
            }
            set {
                this.inningsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int over {
            get {
                return this.overField;
            }
            set {
                this.overField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overSpecified {
            get {
                return this.overFieldSpecified;
            }
            set {
                this.overFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int penalty_runs_home {
            get {
                return this.penalty_runs_homeField;
            }
            set {
                this.penalty_runs_homeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool penalty_runs_homeSpecified {
            get {
                return this.penalty_runs_homeFieldSpecified;
            }
            set {
                this.penalty_runs_homeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int penalty_runs_away {
            get {
                return this.penalty_runs_awayField;
            }
            set {
                this.penalty_runs_awayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool penalty_runs_awaySpecified {
            get {
                return this.penalty_runs_awayFieldSpecified;
            }
            set {
                this.penalty_runs_awayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dismissals_home {
            get {
                return this.dismissals_homeField;
            }
            set {
                this.dismissals_homeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dismissals_homeSpecified {
            get {
                return this.dismissals_homeFieldSpecified;
            }
            set {
                this.dismissals_homeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dismissals_away {
            get {
                return this.dismissals_awayField;
            }
            set {
                this.dismissals_awayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dismissals_awaySpecified {
            get {
                return this.dismissals_awayFieldSpecified;
            }
            set {
                this.dismissals_awayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int current_ct_team {
            get {
                return this.current_ct_teamField;
            }
            set {
                this.current_ct_teamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool current_ct_teamSpecified {
            get {
                return this.current_ct_teamFieldSpecified;
            }
            set {
                this.current_ct_teamFieldSpecified = value;
            }
        }
    }
}
