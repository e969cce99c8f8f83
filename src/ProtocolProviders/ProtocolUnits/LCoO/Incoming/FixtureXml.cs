namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Match
    {
        
        private Fixture fixtureField;
        
        private BetfairIDs betfairIDsField;
        
        private AAMSIDs aAMSIDsField;
        
        private BetdaqIDs betdaqIDsField;
        
        private Pitcher pitcherField;
        
        private RotationNumber rotationNumberField;
        
        private TVChannelInfo tVChannelInfoField;
        
        private Information informationField;
        
        private MatchOdds matchOddsField;
        
        private Probabilities probabilitiesField;
        
        private Result resultField;
        
        private Goals goalsField;
        
        private Cards cardsField;

        private Corners cornersField;

        private BetResult betResultField;
        
        private int dalvemexMatchIDField;
        
        private string monitoringMatchIDField;
        
        private int homeTeamDalvemexMatchIDField;
        
        private bool homeTeamDalvemexMatchIDFieldSpecified;
        
        private int awayTeamDalvemexMatchIDField;
        
        private bool awayTeamDalvemexMatchIDFieldSpecified;
        
        private int homeTeamMonitoringMatchIDField;
        
        private bool homeTeamMonitoringMatchIDFieldSpecified;
        
        private int awayTeamMonitoringMatchIDField;
        
        private bool awayTeamMonitoringMatchIDFieldSpecified;
        
        public Fixture Fixture
        {
            get {
                return this.fixtureField;
            }
            set {
                this.fixtureField = value;
            }
        }
        
        public BetfairIDs BetfairIDs
        {
            get {
                return this.betfairIDsField;
            }
            set {
                this.betfairIDsField = value;
            }
        }
        
        public AAMSIDs AAMSIDs
        {
            get {
                return this.aAMSIDsField;
            }
            set {
                this.aAMSIDsField = value;
            }
        }
        
        public BetdaqIDs BetdaqIDs
        {
            get {
                return this.betdaqIDsField;
            }
            set {
                this.betdaqIDsField = value;
            }
        }

        public RotationNumber RotationNumber
        {
            get {
                return this.rotationNumberField;
            }
            set {
                this.rotationNumberField = value;
            }
        }

        public Pitcher Pitcher
        {
            get {
                return this.pitcherField;
            }
            set {
                this.pitcherField = value;
            }
        }

        public TVChannelInfo TVChannelInfo
        {
            get {
                return this.tVChannelInfoField;
            }
            set {
                this.tVChannelInfoField = value;
            }
        }
        
        public Information Information
        {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public MatchOdds MatchOdds
        {
            get {
                return this.matchOddsField;
            }
            set {
                this.matchOddsField = value;
            }
        }
        
        public Probabilities Probabilities
        {
            get {
                return this.probabilitiesField;
            }
            set {
                this.probabilitiesField = value;
            }
        }
        
        public Result Result
        {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public Goals Goals
        {
            get {
                return this.goalsField;
            }
            set {
                this.goalsField = value;
            }
        }
        
        public Cards Cards
        {
            get {
                return this.cardsField;
            }
            set {
                this.cardsField = value;
            }
        }
    
        public Corners Corners
        {
            get {
                return this.cornersField;
            }
            set {
                this.cornersField = value;
            }
        }

        public BetResult BetResult
        {
            get {
                return this.betResultField;
            }
            set {
                this.betResultField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DalvemexMatchID
        {
            get {
                return this.dalvemexMatchIDField;
            }
            set {
                this.dalvemexMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MonitoringMatchID
        {
            get {
                return this.monitoringMatchIDField;
            }
            set {
                this.monitoringMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HomeTeamDalvemexMatchID
        {
            get {
                return this.homeTeamDalvemexMatchIDField;
            }
            set {
                this.homeTeamDalvemexMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomeTeamDalvemexMatchIDSpecified
        {
            get {
                return this.homeTeamDalvemexMatchIDFieldSpecified;
            }
            set {
                this.homeTeamDalvemexMatchIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AwayTeamDalvemexMatchID
        {
            get {
                return this.awayTeamDalvemexMatchIDField;
            }
            set {
                this.awayTeamDalvemexMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AwayTeamDalvemexMatchIDSpecified
        {
            get {
                return this.awayTeamDalvemexMatchIDFieldSpecified;
            }
            set {
                this.awayTeamDalvemexMatchIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HomeTeamMonitoringMatchID
        {
            get {
                return this.homeTeamMonitoringMatchIDField;
            }
            set {
                this.homeTeamMonitoringMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomeTeamMonitoringMatchIDSpecified
        {
            get {
                return this.homeTeamMonitoringMatchIDFieldSpecified;
            }
            set {
                this.homeTeamMonitoringMatchIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AwayTeamMonitoringMatchID
        {
            get {
                return this.awayTeamMonitoringMatchIDField;
            }
            set {
                this.awayTeamMonitoringMatchIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AwayTeamMonitoringMatchIDSpecified
        {
            get {
                return this.awayTeamMonitoringMatchIDFieldSpecified;
            }
            set {
                this.awayTeamMonitoringMatchIDFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Fixture
    {
        
        private Coordinates[] coordinatesField;
        
        private EventInfo[] eventInfoField;
        
        private Competitors[] competitorsField;
        
        private DateInfo[] dateInfoField;
        
        private StatusInfo[] statusInfoField;
        
        private int[] austrianDistrictField;
        
        private HasStatistics[] hasStatisticsField;
        
        private int[] aAMS_CalendarIDField;
        
        private int[] aAMS_CalendarID_StagingField;
        
        private StreamingMatch[] streamingMatchField;
        
        private int[] neutralGroundField;
        
        private int[] liveMultiCastField;
        
        private int[] liveScoreField;
        
        private RoundInfo[] roundInfoField;
        
        private int[] numberOfSetsField;
        
        private SeriesResult[] seriesResultField;
        
        private AggregateScore[] aggregateScoreField;
        
        private Venue[] venueField;
        
        private Players[] playersField;
        
        private int[] numberOfFramesField;
        
        [System.Xml.Serialization.XmlElementAttribute("Coordinates")]
        public Coordinates[] Coordinates
        {
            get {
                return this.coordinatesField;
            }
            set {
                this.coordinatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EventInfo")]
        public EventInfo[] EventInfo
        {
            get {
                return this.eventInfoField;
            }
            set {
                this.eventInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Competitors")]
        public Competitors[] Competitors
        {
            get {
                return this.competitorsField;
            }
            set {
                this.competitorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DateInfo")]
        public DateInfo[] DateInfo
        {
            get {
                return this.dateInfoField;
            }
            set {
                this.dateInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StatusInfo")]
        public StatusInfo[] StatusInfo
        {
            get {
                return this.statusInfoField;
            }
            set {
                this.statusInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AustrianDistrict")]
        public int[] AustrianDistrict
        {
            get {
                return this.austrianDistrictField;
            }
            set {
                this.austrianDistrictField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HasStatistics")]
        public HasStatistics[] HasStatistics
        {
            get {
                return this.hasStatisticsField;
            }
            set {
                this.hasStatisticsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AAMS_CalendarID")]
        public int[] AAMS_CalendarID
        {
            get {
                return this.aAMS_CalendarIDField;
            }
            set {
                this.aAMS_CalendarIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AAMS_CalendarID_Staging")]
        public int[] AAMS_CalendarID_Staging
        {
            get {
                return this.aAMS_CalendarID_StagingField;
            }
            set {
                this.aAMS_CalendarID_StagingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("StreamingMatch")]
        public StreamingMatch[] StreamingMatch
        {
            get {
                return this.streamingMatchField;
            }
            set {
                this.streamingMatchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NeutralGround")]
        public int[] NeutralGround
        {
            get {
                return this.neutralGroundField;
            }
            set {
                this.neutralGroundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LiveMultiCast")]
        public int[] LiveMultiCast
        {
            get {
                return this.liveMultiCastField;
            }
            set {
                this.liveMultiCastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LiveScore")]
        public int[] LiveScore
        {
            get {
                return this.liveScoreField;
            }
            set {
                this.liveScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RoundInfo")]
        public RoundInfo[] RoundInfo
        {
            get {
                return this.roundInfoField;
            }
            set {
                this.roundInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NumberOfSets")]
        public int[] NumberOfSets
        {
            get {
                return this.numberOfSetsField;
            }
            set {
                this.numberOfSetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SeriesResult")]
        public SeriesResult[] SeriesResult
        {
            get {
                return this.seriesResultField;
            }
            set {
                this.seriesResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AggregateScore")]
        public AggregateScore[] AggregateScore
        {
            get {
                return this.aggregateScoreField;
            }
            set {
                this.aggregateScoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Venue")]
        public Venue[] Venue
        {
            get {
                return this.venueField;
            }
            set {
                this.venueField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Players", IsNullable=false)]
        public Players[] Players
        {
            get {
                return this.playersField;
            }
            set {
                this.playersField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("NumberOfFrames")]
        public int[] NumberOfFrames
        {
            get {
                return this.numberOfFramesField;
            }
            set {
                this.numberOfFramesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class EventInfo
    {
        
        private string eventStartField;
        
        private string eventDateField;
        
        private string eventEndDateField;
        
        private EventName eventNameField;
        
        private sbyte offField;
        
        private bool offFieldSpecified;
        
        private int tournamentIdField;
        
        private bool tournamentIdFieldSpecified;
        
        private int numberOfWinnersField;
        
        private bool numberOfWinnersFieldSpecified;
        
        public string EventStart
        {
            get {
                return this.eventStartField;
            }
            set {
                this.eventStartField = value;
            }
        }
        
        public string EventDate
        {
            get {
                return this.eventDateField;
            }
            set {
                this.eventDateField = value;
            }
        }
        
        public string EventEndDate
        {
            get {
                return this.eventEndDateField;
            }
            set {
                this.eventEndDateField = value;
            }
        }
        
        public EventName EventName
        {
            get {
                return this.eventNameField;
            }
            set {
                this.eventNameField = value;
            }
        }
        
        public sbyte Off
        {
            get {
                return this.offField;
            }
            set {
                this.offField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OffSpecified
        {
            get {
                return this.offFieldSpecified;
            }
            set {
                this.offFieldSpecified = value;
            }
        }

        public int TournamentId
        {
            get {
                return this.tournamentIdField;
            }
            set {
                this.tournamentIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TournamentIdSpecified
        {
            get {
                return this.tournamentIdFieldSpecified;
            }
            set {
                this.tournamentIdFieldSpecified = value;
            }
        }
        
        public int NumberOfWinners
        {
            get {
                return this.numberOfWinnersField;
            }
            set {
                this.numberOfWinnersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfWinnersSpecified
        {
            get {
                return this.numberOfWinnersFieldSpecified;
            }
            set {
                this.numberOfWinnersFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Competitors
    {
        
        [System.Xml.Serialization.XmlElementAttribute("Texts", typeof(Texts))]
        private Texts[] textsField;
        
        private Player1 player1Field;
        
        private Player2 player2Field;
        
        private Player3 player3Field;
        
        private Player4 player4Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Texts")]
        public Texts[] Texts
        {
            get {
                return this.textsField;
            }
            set {
                this.textsField = value;
            }
        }
        
        public Player1 Player1
        {
            get {
                return this.player1Field;
            }
            set {
                this.player1Field = value;
            }
        }
        
        public Player2 Player2
        {
            get {
                return this.player2Field;
            }
            set {
                this.player2Field = value;
            }
        }
        
        public Player3 Player3
        {
            get {
                return this.player3Field;
            }
            set {
                this.player3Field = value;
            }
        }
        
        public Player4 Player4
        {
            get {
                return this.player4Field;
            }
            set {
                this.player4Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RoundInfo
    {
        
        private string roundField;
        
        private string cuproundField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string matchnrField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Round
        {
            get {
                return this.roundField;
            }
            set {
                this.roundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cupround
        {
            get {
                return this.cuproundField;
            }
            set {
                this.cuproundField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ID
        {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified
        {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Matchnr
        {
            get {
                return this.matchnrField;
            }
            set {
                this.matchnrField = value;
            }
        }
    }
}
