namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class @event : ServerData {

        private inningscore[] inningscoreField;

        private int typeField;

        private long stimeField;

        private eventSide sideField;

        private string mtimeField;

        private string infoField;

        private long idField;

        private string uuidField;

        private string refuuidField;

        private long extrainfoField;

        private bool extrainfoFieldSpecified;

        private int posxField;

        private bool posxFieldSpecified;

        private int posyField;

        private bool posyFieldSpecified;

        private int player1Field;

        private bool player1FieldSpecified;

        private int player2Field;

        private bool player2FieldSpecified;

        private int player3Field;

        private bool player3FieldSpecified;

        private int player4Field;

        private bool player4FieldSpecified;

        private int tippedtoField;

        private bool tippedtoFieldSpecified;

        private int setnumberField;

        private bool setnumberFieldSpecified;

        private int gamenumberField;

        private bool gamenumberFieldSpecified;

        private int mapnumberField;

        private bool mapnumberFieldSpecified;

        private int roundnumberField;

        private bool roundnumberFieldSpecified;

        private int framenumberField;

        private bool framenumberFieldSpecified;

        private string endscoreField;

        private string legscoreField;

        private string mapscoreField;

        private string matchscoreField;

        private string setscoreField;

        private string gamescoreField;

        private string periodscoreField;

        private string roundscoreField;

        private string baseinfoField;

        private string remainingtimeperiodField;

        private int periodnumberField;

        private bool periodnumberFieldSpecified;

        private eventInninghalf inninghalfField;

        private bool inninghalfFieldSpecified;

        private int runsField;

        private bool runsFieldSpecified;

        private int ballsField;

        private bool ballsFieldSpecified;

        private int strikesField;

        private bool strikesFieldSpecified;

        private int outsField;

        private bool outsFieldSpecified;

        private int pcountField;

        private bool pcountFieldSpecified;

        private int errorsField;

        private bool errorsFieldSpecified;

        private int atbatnumberField;

        private bool atbatnumberFieldSpecified;

        private int totalpitchcountField;

        private bool totalpitchcountFieldSpecified;

        private int atbatpitchnumberField;

        private bool atbatpitchnumberFieldSpecified;

        private int automaticField;

        private bool automaticFieldSpecified;

        private string extrainfodartsField;

        private string extrainfosnookerField;

        private string extrainfobowlsField;

        private string extrainfofootballField;

        private string extrainfobasketballField;

        private string spotField;

        private string extrainfohandballField;

        private string extrainfovolleyballField;

        private string extrainfocricketField;

        private string extrainfobaseballField;

        private string extrainfoicehockeyField;

        private string extrainfocsgoField;

        private string extrainfomobaField;

        private string extrainfokabaddiField;

        private string framescoreField;

        private string breakscoreField;

        private eventServer serverField;

        private bool serverFieldSpecified;

        private int dismissalsininningsField;

        private bool dismissalsininningsFieldSpecified;

        private int runsininningsField;

        private bool runsininningsFieldSpecified;

        private string ballnumberField;

        private int correctedfromField;

        private bool correctedfromFieldSpecified;

        private int correctedtoField;

        private bool correctedtoFieldSpecified;

        private int secondscoretypeField;

        private bool secondscoretypeFieldSpecified;

        private string scoretypequalifierField;

        private long happenedatField;

        private bool happenedatFieldSpecified;

        private double shotdistanceField;

        private bool shotdistanceFieldSpecified;

        private int pitchingsubstitutionField;

        private bool pitchingsubstitutionFieldSpecified;

        private int runshomeField;

        private bool runshomeFieldSpecified;

        private int runsawayField;

        private bool runsawayFieldSpecified;

        private int hitshomeField;

        private bool hitshomeFieldSpecified;

        private int hitsawayField;

        private bool hitsawayFieldSpecified;

        private int errorshomeField;

        private bool errorshomeFieldSpecified;

        private int errorsawayField;

        private bool errorsawayFieldSpecified;

        private sbyte firstbaseloadedField;

        private bool firstbaseloadedFieldSpecified;

        private sbyte secondbaseloadedField;

        private bool secondbaseloadedFieldSpecified;

        private sbyte thirdbaseloadedField;

        private bool thirdbaseloadedFieldSpecified;

        private long firstbaseplayerField;

        private bool firstbaseplayerFieldSpecified;

        private long secondbaseplayerField;

        private bool secondbaseplayerFieldSpecified;

        private long thirdbaseplayerField;

        private bool thirdbaseplayerFieldSpecified;

        private int killsField;

        private bool killsFieldSpecified;

        private int assistsField;

        private bool assistsFieldSpecified;

        private int deathsField;

        private bool deathsFieldSpecified;

        private int lasthitsField;

        private bool lasthitsFieldSpecified;

        private int deniesField;

        private bool deniesFieldSpecified;

        private int networthField;

        private bool networthFieldSpecified;

        private int experienceField;

        private bool experienceFieldSpecified;

        private int levelField;

        private bool levelFieldSpecified;

        private int heroesalivehomeField;

        private bool heroesalivehomeFieldSpecified;

        private int heroesaliveawayField;

        private bool heroesaliveawayFieldSpecified;

        private int weaponidField;

        private bool weaponidFieldSpecified;

        private string weaponnameField;

        private bool ballspottingField;

        private bool ballspottingFieldSpecified;

        private int earlybetstarttypeField;

        private bool earlybetstarttypeFieldSpecified;

        private int heroidField;

        private bool heroidFieldSpecified;

        private string heronameField;

        private int killshomeField;

        private bool killshomeFieldSpecified;

        private int killsawayField;

        private bool killsawayFieldSpecified;

        private int dragonkillsField;

        private bool dragonkillsFieldSpecified;

        private int baronkillsField;

        private bool baronkillsFieldSpecified;

        private int inhibitorkillsField;

        private bool inhibitorkillsFieldSpecified;

        private int towerkillsField;

        private bool towerkillsFieldSpecified;

        private int doublekillsField;

        private bool doublekillsFieldSpecified;

        private int triplekillsField;

        private bool triplekillsFieldSpecified;

        private int quadrakillsField;

        private bool quadrakillsFieldSpecified;

        private int pentakillsField;

        private bool pentakillsFieldSpecified;

        private string mapnameField;

        private string itemnameField;

        private sbyte touchdowntypeField;

        private bool touchdowntypeFieldSpecified;

        private sbyte conversiontypeField;

        private bool conversiontypeFieldSpecified;

        private string goalsField;

        private string behindsField;

        private string matchstatusField;

        private int pitchtypeField;

        private bool pitchtypeFieldSpecified;

        private double pitchspeedField;

        private bool pitchspeedFieldSpecified;

        private string battingaveragesField;

        private bool positionplayerpitchingField;

        private bool positionplayerpitchingFieldSpecified;

        private double batballspeedField;

        private bool batballspeedFieldSpecified;

        private double batballangleField;

        private bool batballangleFieldSpecified;

        private double batballdirectionField;

        private bool batballdirectionFieldSpecified;

        private double batballdistanceField;

        private bool batballdistanceFieldSpecified;

        private double batballxField;

        private bool batballxFieldSpecified;

        private double batballyField;

        private bool batballyFieldSpecified;

        private string fieldingplayersField;

        private string structureField;

        private string monstertypeField;

        private string dragontypeField;

        private int wardsplacedField;

        private bool wardsplacedFieldSpecified;

        private int championdamageField;

        private bool championdamageFieldSpecified;

        private string driveinfostatusField;

        private string kickedbyField;

        private string snappedbyField;

        private string receivedbyField;

        private string muffedbyField;

        private string downedbyField;

        private string caughtbyField;

        private string tackledbyField;

        private string touchbackatField;

        private string cloudField;

        private int humidityField;

        private bool humidityFieldSpecified;

        private int windchillField;

        private bool windchillFieldSpecified;

        private string winddirectionField;

        private int windspeedField;

        private bool windspeedFieldSpecified;

        private int temperatureField;

        private bool temperatureFieldSpecified;

        private string spottedatField;

        private string directionField;

        private string pushedbyField;

        private int totalyardsgainedField;

        private bool totalyardsgainedFieldSpecified;

        private int intendedreceiverField;

        private bool intendedreceiverFieldSpecified;

        private string throwntoField;

        private string defensedbyField;

        private string yardlineField;

        private string hometeamstatsField;

        private string awayteamstatsField;

        private string blockedbyField;

        private string passedbyField;

        private string rushedbyField;

        private string rushspeedField;

        private string interceptedbyField;

        private string turftypeField;

        private string stadiumtypeField;

        private string sackedbyField;

        private string safetybyField;

        private string fumbledbyField;

        private string recoveredbyField;

        private string recoveredatField;

        private string causedbyField;

        private string ranoutofboundsatField;

        private string penaltydistanceField;

        private string penaltyreasonField;

        private string penaltynoplayField;

        private string placedatField;

        private string injuryplayerField;

        private string injuryreturnField;

        private string driveplayinfoField;

        private string homeplayerstatsdefField;

        private string awayplayerstatsdefField;

        private string homeplayerstatspassField;

        private string awayplayerstatspassField;

        private string homeplayerstatsrushField;

        private string awayplayerstatsrushField;

        private string homeplayerstatsrecField;

        private string awayplayerstatsrecField;

        private string homeplayerstatstotalField;

        private string awayplayerstatstotalField;

        private string homeplayerstatsp1Field;

        private string awayplayerstatsp1Field;

        private string homeplayerstatsp2Field;

        private string awayplayerstatsp2Field;

        private string homeplayerstatsp3Field;

        private string awayplayerstatsp3Field;

        private string homeplayerstatsp4Field;

        private string awayplayerstatsp4Field;

        private string homeplayerstatsotField;

        private string awayplayerstatsotField;

        private string hometeamstatstotalField;

        private string awayteamstatstotalField;

        private string hometeamstatsp1Field;

        private string awayteamstatsp1Field;

        private string hometeamstatsp2Field;

        private string awayteamstatsp2Field;

        private string hometeamstatsp3Field;

        private string awayteamstatsp3Field;

        private string hometeamstatsp4Field;

        private string awayteamstatsp4Field;

        private string hometeamstatsotField;

        private string awayteamstatsotField;

        private int foultypedescriptorField;

        private bool foultypedescriptorFieldSpecified;

        private string foultypequalifierField;

        private string puntdistanceField;

        private string fieldgoaldistanceField;

        private int damageField;

        private bool damageFieldSpecified;

        private int healthremainingField;

        private bool healthremainingFieldSpecified;

        private string inventoryField;

        private int itemField;

        private bool itemFieldSpecified;

        private string hometimeoniceField;

        private string awaytimeoniceField;

        private string hometimeoncourtField;

        private string awaytimeoncourtField;

        private string homeplayersField;

        private string awayplayersField;

        private string attackingplayersField;

        private string unavailableplayershomeField;

        private string unavailableplayersawayField;

        private string preliminarymatchstatisticsField;

        private string actualmatchstatisticsField;

        private int freekickreasonField;

        private bool freekickreasonFieldSpecified;

        private int homerunshomeField;

        private bool homerunshomeFieldSpecified;

        private int homerunsawayField;

        private bool homerunsawayFieldSpecified;

        private int prevpitcherField;

        private bool prevpitcherFieldSpecified;

        private int nextbatterField;

        private bool nextbatterFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("inningscore")]
        public inningscore[] inningscore {
            get {
                return this.inningscoreField;
            }
            set {
                this.inningscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long stime {
            get {
                return this.stimeField;
            }
            set {
                this.stimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eventSide side {
            get {
                return this.sideField;
            }
            set {
                this.sideField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mtime {
            get {
                return this.mtimeField;
            }
            set {
                this.mtimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refuuid {
            get {
                return this.refuuidField;
            }
            set {
                this.refuuidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long extrainfo {
            get {
                return this.extrainfoField;
            }
            set {
                this.extrainfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extrainfoSpecified {
            get {
                return this.extrainfoFieldSpecified;
            }
            set {
                this.extrainfoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int posx {
            get {
                return this.posxField;
            }
            set {
                this.posxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool posxSpecified {
            get {
                return this.posxFieldSpecified;
            }
            set {
                this.posxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int posy {
            get {
                return this.posyField;
            }
            set {
                this.posyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool posySpecified {
            get {
                return this.posyFieldSpecified;
            }
            set {
                this.posyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int player1 {
            get {
                return this.player1Field;
            }
            set {
                this.player1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool player1Specified {
            get {
                return this.player1FieldSpecified;
            }
            set {
                this.player1FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int player2 {
            get {
                return this.player2Field;
            }
            set {
                this.player2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool player2Specified {
            get {
                return this.player2FieldSpecified;
            }
            set {
                this.player2FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int player3 {
            get {
                return this.player3Field;
            }
            set {
                this.player3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool player3Specified {
            get {
                return this.player3FieldSpecified;
            }
            set {
                this.player3FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int player4 {
            get {
                return this.player4Field;
            }
            set {
                this.player4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool player4Specified {
            get {
                return this.player4FieldSpecified;
            }
            set {
                this.player4FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tippedto {
            get {
                return this.tippedtoField;
            }
            set {
                this.tippedtoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tippedtoSpecified {
            get {
                return this.tippedtoFieldSpecified;
            }
            set {
                this.tippedtoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int setnumber {
            get {
                return this.setnumberField;
            }
            set {
                this.setnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setnumberSpecified {
            get {
                return this.setnumberFieldSpecified;
            }
            set {
                this.setnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int gamenumber {
            get {
                return this.gamenumberField;
            }
            set {
                this.gamenumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gamenumberSpecified {
            get {
                return this.gamenumberFieldSpecified;
            }
            set {
                this.gamenumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int mapnumber {
            get {
                return this.mapnumberField;
            }
            set {
                this.mapnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mapnumberSpecified {
            get {
                return this.mapnumberFieldSpecified;
            }
            set {
                this.mapnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int roundnumber {
            get {
                return this.roundnumberField;
            }
            set {
                this.roundnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roundnumberSpecified {
            get {
                return this.roundnumberFieldSpecified;
            }
            set {
                this.roundnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int framenumber {
            get {
                return this.framenumberField;
            }
            set {
                this.framenumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool framenumberSpecified {
            get {
                return this.framenumberFieldSpecified;
            }
            set {
                this.framenumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string endscore {
            get {
                return this.endscoreField;
            }
            set {
                this.endscoreField = value;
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
        public string mapscore {
            get {
                return this.mapscoreField;
            }
            set {
                this.mapscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matchscore {
            get {
                return this.matchscoreField;
            }
            set {
                this.matchscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setscore {
            get {
                return this.setscoreField;
            }
            set {
                this.setscoreField = value;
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
        public string periodscore {
            get {
                return this.periodscoreField;
            }
            set {
                this.periodscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roundscore {
            get {
                return this.roundscoreField;
            }
            set {
                this.roundscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string baseinfo {
            get {
                return this.baseinfoField;
            }
            set {
                this.baseinfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string remainingtimeperiod {
            get {
                return this.remainingtimeperiodField;
            }
            set {
                this.remainingtimeperiodField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int periodnumber {
            get {
                return this.periodnumberField;
            }
            set {
                this.periodnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodnumberSpecified {
            get {
                return this.periodnumberFieldSpecified;
            }
            set {
                this.periodnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eventInninghalf inninghalf {
            get {
                return this.inninghalfField;
            }
            set {
                this.inninghalfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inninghalfSpecified {
            get {
                return this.inninghalfFieldSpecified;
            }
            set {
                this.inninghalfFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int runs {
            get {
                return this.runsField;
            }
            set {
                this.runsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runsSpecified {
            get {
                return this.runsFieldSpecified;
            }
            set {
                this.runsFieldSpecified = value;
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
        public int pcount {
            get {
                return this.pcountField;
            }
            set {
                this.pcountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pcountSpecified {
            get {
                return this.pcountFieldSpecified;
            }
            set {
                this.pcountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorsSpecified {
            get {
                return this.errorsFieldSpecified;
            }
            set {
                this.errorsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int atbatnumber {
            get {
                return this.atbatnumberField;
            }
            set {
                this.atbatnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atbatnumberSpecified {
            get {
                return this.atbatnumberFieldSpecified;
            }
            set {
                this.atbatnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int totalpitchcount {
            get {
                return this.totalpitchcountField;
            }
            set {
                this.totalpitchcountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalpitchcountSpecified {
            get {
                return this.totalpitchcountFieldSpecified;
            }
            set {
                this.totalpitchcountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int atbatpitchnumber {
            get {
                return this.atbatpitchnumberField;
            }
            set {
                this.atbatpitchnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool atbatpitchnumberSpecified {
            get {
                return this.atbatpitchnumberFieldSpecified;
            }
            set {
                this.atbatpitchnumberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int automatic {
            get {
                return this.automaticField;
            }
            set {
                this.automaticField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool automaticSpecified {
            get {
                return this.automaticFieldSpecified;
            }
            set {
                this.automaticFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfodarts {
            get {
                return this.extrainfodartsField;
            }
            set {
                this.extrainfodartsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfosnooker {
            get {
                return this.extrainfosnookerField;
            }
            set {
                this.extrainfosnookerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfobowls {
            get {
                return this.extrainfobowlsField;
            }
            set {
                this.extrainfobowlsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfofootball {
            get {
                return this.extrainfofootballField;
            }
            set {
                this.extrainfofootballField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfobasketball {
            get {
                return this.extrainfobasketballField;
            }
            set {
                this.extrainfobasketballField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spot {
            get {
                return this.spotField;
            }
            set {
                this.spotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfohandball {
            get {
                return this.extrainfohandballField;
            }
            set {
                this.extrainfohandballField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfovolleyball {
            get {
                return this.extrainfovolleyballField;
            }
            set {
                this.extrainfovolleyballField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfocricket {
            get {
                return this.extrainfocricketField;
            }
            set {
                this.extrainfocricketField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfobaseball {
            get {
                return this.extrainfobaseballField;
            }
            set {
                this.extrainfobaseballField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfoicehockey {
            get {
                return this.extrainfoicehockeyField;
            }
            set {
                this.extrainfoicehockeyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfocsgo {
            get {
                return this.extrainfocsgoField;
            }
            set {
                this.extrainfocsgoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfomoba {
            get {
                return this.extrainfomobaField;
            }
            set {
                this.extrainfomobaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extrainfokabaddi {
            get {
                return this.extrainfokabaddiField;
            }
            set {
                this.extrainfokabaddiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string framescore {
            get {
                return this.framescoreField;
            }
            set {
                this.framescoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string breakscore {
            get {
                return this.breakscoreField;
            }
            set {
                this.breakscoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eventServer server {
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
        public int dismissalsininnings {
            get {
                return this.dismissalsininningsField;
            }
            set {
                this.dismissalsininningsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dismissalsininningsSpecified {
            get {
                return this.dismissalsininningsFieldSpecified;
            }
            set {
                this.dismissalsininningsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int runsininnings {
            get {
                return this.runsininningsField;
            }
            set {
                this.runsininningsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runsininningsSpecified {
            get {
                return this.runsininningsFieldSpecified;
            }
            set {
                this.runsininningsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ballnumber {
            get {
                return this.ballnumberField;
            }
            set {
                this.ballnumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int correctedfrom {
            get {
                return this.correctedfromField;
            }
            set {
                this.correctedfromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correctedfromSpecified {
            get {
                return this.correctedfromFieldSpecified;
            }
            set {
                this.correctedfromFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int correctedto {
            get {
                return this.correctedtoField;
            }
            set {
                this.correctedtoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correctedtoSpecified {
            get {
                return this.correctedtoFieldSpecified;
            }
            set {
                this.correctedtoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int secondscoretype {
            get {
                return this.secondscoretypeField;
            }
            set {
                this.secondscoretypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secondscoretypeSpecified {
            get {
                return this.secondscoretypeFieldSpecified;
            }
            set {
                this.secondscoretypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scoretypequalifier {
            get {
                return this.scoretypequalifierField;
            }
            set {
                this.scoretypequalifierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long happenedat {
            get {
                return this.happenedatField;
            }
            set {
                this.happenedatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool happenedatSpecified {
            get {
                return this.happenedatFieldSpecified;
            }
            set {
                this.happenedatFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shotdistance {
            get {
                return this.shotdistanceField;
            }
            set {
                this.shotdistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shotdistanceSpecified {
            get {
                return this.shotdistanceFieldSpecified;
            }
            set {
                this.shotdistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pitchingsubstitution {
            get {
                return this.pitchingsubstitutionField;
            }
            set {
                this.pitchingsubstitutionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pitchingsubstitutionSpecified {
            get {
                return this.pitchingsubstitutionFieldSpecified;
            }
            set {
                this.pitchingsubstitutionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int runshome {
            get {
                return this.runshomeField;
            }
            set {
                this.runshomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runshomeSpecified {
            get {
                return this.runshomeFieldSpecified;
            }
            set {
                this.runshomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int runsaway {
            get {
                return this.runsawayField;
            }
            set {
                this.runsawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool runsawaySpecified {
            get {
                return this.runsawayFieldSpecified;
            }
            set {
                this.runsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hitshome {
            get {
                return this.hitshomeField;
            }
            set {
                this.hitshomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hitshomeSpecified {
            get {
                return this.hitshomeFieldSpecified;
            }
            set {
                this.hitshomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hitsaway {
            get {
                return this.hitsawayField;
            }
            set {
                this.hitsawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hitsawaySpecified {
            get {
                return this.hitsawayFieldSpecified;
            }
            set {
                this.hitsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int errorshome {
            get {
                return this.errorshomeField;
            }
            set {
                this.errorshomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorshomeSpecified {
            get {
                return this.errorshomeFieldSpecified;
            }
            set {
                this.errorshomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int errorsaway {
            get {
                return this.errorsawayField;
            }
            set {
                this.errorsawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorsawaySpecified {
            get {
                return this.errorsawayFieldSpecified;
            }
            set {
                this.errorsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte firstbaseloaded {
            get {
                return this.firstbaseloadedField;
            }
            set {
                this.firstbaseloadedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstbaseloadedSpecified {
            get {
                return this.firstbaseloadedFieldSpecified;
            }
            set {
                this.firstbaseloadedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte secondbaseloaded {
            get {
                return this.secondbaseloadedField;
            }
            set {
                this.secondbaseloadedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secondbaseloadedSpecified {
            get {
                return this.secondbaseloadedFieldSpecified;
            }
            set {
                this.secondbaseloadedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte thirdbaseloaded {
            get {
                return this.thirdbaseloadedField;
            }
            set {
                this.thirdbaseloadedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thirdbaseloadedSpecified {
            get {
                return this.thirdbaseloadedFieldSpecified;
            }
            set {
                this.thirdbaseloadedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long firstbaseplayer {
            get {
                return this.firstbaseplayerField;
            }
            set {
                this.firstbaseplayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstbaseplayerSpecified {
            get {
                return this.firstbaseplayerFieldSpecified;
            }
            set {
                this.firstbaseplayerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long secondbaseplayer {
            get {
                return this.secondbaseplayerField;
            }
            set {
                this.secondbaseplayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secondbaseplayerSpecified {
            get {
                return this.secondbaseplayerFieldSpecified;
            }
            set {
                this.secondbaseplayerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long thirdbaseplayer {
            get {
                return this.thirdbaseplayerField;
            }
            set {
                this.thirdbaseplayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thirdbaseplayerSpecified {
            get {
                return this.thirdbaseplayerFieldSpecified;
            }
            set {
                this.thirdbaseplayerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int kills {
            get {
                return this.killsField;
            }
            set {
                this.killsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool killsSpecified {
            get {
                return this.killsFieldSpecified;
            }
            set {
                this.killsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int assists {
            get {
                return this.assistsField;
            }
            set {
                this.assistsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assistsSpecified {
            get {
                return this.assistsFieldSpecified;
            }
            set {
                this.assistsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int deaths {
            get {
                return this.deathsField;
            }
            set {
                this.deathsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deathsSpecified {
            get {
                return this.deathsFieldSpecified;
            }
            set {
                this.deathsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lasthits {
            get {
                return this.lasthitsField;
            }
            set {
                this.lasthitsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lasthitsSpecified {
            get {
                return this.lasthitsFieldSpecified;
            }
            set {
                this.lasthitsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int denies {
            get {
                return this.deniesField;
            }
            set {
                this.deniesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deniesSpecified {
            get {
                return this.deniesFieldSpecified;
            }
            set {
                this.deniesFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int networth {
            get {
                return this.networthField;
            }
            set {
                this.networthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networthSpecified {
            get {
                return this.networthFieldSpecified;
            }
            set {
                this.networthFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int experience {
            get {
                return this.experienceField;
            }
            set {
                this.experienceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool experienceSpecified {
            get {
                return this.experienceFieldSpecified;
            }
            set {
                this.experienceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified {
            get {
                return this.levelFieldSpecified;
            }
            set {
                this.levelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int heroesalivehome {
            get {
                return this.heroesalivehomeField;
            }
            set {
                this.heroesalivehomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heroesalivehomeSpecified {
            get {
                return this.heroesalivehomeFieldSpecified;
            }
            set {
                this.heroesalivehomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int heroesaliveaway {
            get {
                return this.heroesaliveawayField;
            }
            set {
                this.heroesaliveawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heroesaliveawaySpecified {
            get {
                return this.heroesaliveawayFieldSpecified;
            }
            set {
                this.heroesaliveawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int weaponid {
            get {
                return this.weaponidField;
            }
            set {
                this.weaponidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weaponidSpecified {
            get {
                return this.weaponidFieldSpecified;
            }
            set {
                this.weaponidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string weaponname {
            get {
                return this.weaponnameField;
            }
            set {
                this.weaponnameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ballspotting {
            get {
                return this.ballspottingField;
            }
            set {
                this.ballspottingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ballspottingSpecified {
            get {
                return this.ballspottingFieldSpecified;
            }
            set {
                this.ballspottingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int earlybetstarttype {
            get {
                return this.earlybetstarttypeField;
            }
            set {
                this.earlybetstarttypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool earlybetstarttypeSpecified {
            get {
                return this.earlybetstarttypeFieldSpecified;
            }
            set {
                this.earlybetstarttypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int heroid {
            get {
                return this.heroidField;
            }
            set {
                this.heroidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heroidSpecified {
            get {
                return this.heroidFieldSpecified;
            }
            set {
                this.heroidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string heroname {
            get {
                return this.heronameField;
            }
            set {
                this.heronameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int killshome {
            get {
                return this.killshomeField;
            }
            set {
                this.killshomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool killshomeSpecified {
            get {
                return this.killshomeFieldSpecified;
            }
            set {
                this.killshomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int killsaway {
            get {
                return this.killsawayField;
            }
            set {
                this.killsawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool killsawaySpecified {
            get {
                return this.killsawayFieldSpecified;
            }
            set {
                this.killsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dragonkills {
            get {
                return this.dragonkillsField;
            }
            set {
                this.dragonkillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dragonkillsSpecified {
            get {
                return this.dragonkillsFieldSpecified;
            }
            set {
                this.dragonkillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int baronkills {
            get {
                return this.baronkillsField;
            }
            set {
                this.baronkillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baronkillsSpecified {
            get {
                return this.baronkillsFieldSpecified;
            }
            set {
                this.baronkillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int inhibitorkills {
            get {
                return this.inhibitorkillsField;
            }
            set {
                this.inhibitorkillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inhibitorkillsSpecified {
            get {
                return this.inhibitorkillsFieldSpecified;
            }
            set {
                this.inhibitorkillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int towerkills {
            get {
                return this.towerkillsField;
            }
            set {
                this.towerkillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool towerkillsSpecified {
            get {
                return this.towerkillsFieldSpecified;
            }
            set {
                this.towerkillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int doublekills {
            get {
                return this.doublekillsField;
            }
            set {
                this.doublekillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool doublekillsSpecified {
            get {
                return this.doublekillsFieldSpecified;
            }
            set {
                this.doublekillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int triplekills {
            get {
                return this.triplekillsField;
            }
            set {
                this.triplekillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool triplekillsSpecified {
            get {
                return this.triplekillsFieldSpecified;
            }
            set {
                this.triplekillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int quadrakills {
            get {
                return this.quadrakillsField;
            }
            set {
                this.quadrakillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quadrakillsSpecified {
            get {
                return this.quadrakillsFieldSpecified;
            }
            set {
                this.quadrakillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pentakills {
            get {
                return this.pentakillsField;
            }
            set {
                this.pentakillsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pentakillsSpecified {
            get {
                return this.pentakillsFieldSpecified;
            }
            set {
                this.pentakillsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mapname {
            get {
                return this.mapnameField;
            }
            set {
                this.mapnameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemname {
            get {
                return this.itemnameField;
            }
            set {
                this.itemnameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte touchdowntype {
            get {
                return this.touchdowntypeField;
            }
            set {
                this.touchdowntypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool touchdowntypeSpecified {
            get {
                return this.touchdowntypeFieldSpecified;
            }
            set {
                this.touchdowntypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte conversiontype {
            get {
                return this.conversiontypeField;
            }
            set {
                this.conversiontypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool conversiontypeSpecified {
            get {
                return this.conversiontypeFieldSpecified;
            }
            set {
                this.conversiontypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string goals {
            get {
                return this.goalsField;
            }
            set {
                this.goalsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string behinds {
            get {
                return this.behindsField;
            }
            set {
                this.behindsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string matchstatus {
            get {
                return this.matchstatusField;
            }
            set {
                this.matchstatusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pitchtype {
            get {
                return this.pitchtypeField;
            }
            set {
                this.pitchtypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pitchtypeSpecified {
            get {
                return this.pitchtypeFieldSpecified;
            }
            set {
                this.pitchtypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pitchspeed {
            get {
                return this.pitchspeedField;
            }
            set {
                this.pitchspeedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pitchspeedSpecified {
            get {
                return this.pitchspeedFieldSpecified;
            }
            set {
                this.pitchspeedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string battingaverages {
            get {
                return this.battingaveragesField;
            }
            set {
                this.battingaveragesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool positionplayerpitching {
            get {
                return this.positionplayerpitchingField;
            }
            set {
                this.positionplayerpitchingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool positionplayerpitchingSpecified {
            get {
                return this.positionplayerpitchingFieldSpecified;
            }
            set {
                this.positionplayerpitchingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batballspeed {
            get {
                return this.batballspeedField;
            }
            set {
                this.batballspeedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballspeedSpecified {
            get {
                return this.batballspeedFieldSpecified;
            }
            set {
                this.batballspeedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batballangle {
            get {
                return this.batballangleField;
            }
            set {
                this.batballangleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballangleSpecified {
            get {
                return this.batballangleFieldSpecified;
            }
            set {
                this.batballangleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batballdirection {
            get {
                return this.batballdirectionField;
            }
            set {
                this.batballdirectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballdirectionSpecified {
            get {
                return this.batballdirectionFieldSpecified;
            }
            set {
                this.batballdirectionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batballdistance {
            get {
                return this.batballdistanceField;
            }
            set {
                this.batballdistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballdistanceSpecified {
            get {
                return this.batballdistanceFieldSpecified;
            }
            set {
                this.batballdistanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batballx {
            get {
                return this.batballxField;
            }
            set {
                this.batballxField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballxSpecified {
            get {
                return this.batballxFieldSpecified;
            }
            set {
                this.batballxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double batbally {
            get {
                return this.batballyField;
            }
            set {
                this.batballyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool batballySpecified {
            get {
                return this.batballyFieldSpecified;
            }
            set {
                this.batballyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fieldingplayers {
            get {
                return this.fieldingplayersField;
            }
            set {
                this.fieldingplayersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string structure {
            get {
                return this.structureField;
            }
            set {
                this.structureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string monstertype {
            get {
                return this.monstertypeField;
            }
            set {
                this.monstertypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dragontype {
            get {
                return this.dragontypeField;
            }
            set {
                this.dragontypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wardsplaced {
            get {
                return this.wardsplacedField;
            }
            set {
                this.wardsplacedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wardsplacedSpecified {
            get {
                return this.wardsplacedFieldSpecified;
            }
            set {
                this.wardsplacedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int championdamage {
            get {
                return this.championdamageField;
            }
            set {
                this.championdamageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool championdamageSpecified {
            get {
                return this.championdamageFieldSpecified;
            }
            set {
                this.championdamageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string driveinfostatus {
            get {
                return this.driveinfostatusField;
            }
            set {
                this.driveinfostatusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string kickedby {
            get {
                return this.kickedbyField;
            }
            set {
                this.kickedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string snappedby {
            get {
                return this.snappedbyField;
            }
            set {
                this.snappedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string receivedby {
            get {
                return this.receivedbyField;
            }
            set {
                this.receivedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muffedby {
            get {
                return this.muffedbyField;
            }
            set {
                this.muffedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string downedby {
            get {
                return this.downedbyField;
            }
            set {
                this.downedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string caughtby {
            get {
                return this.caughtbyField;
            }
            set {
                this.caughtbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tackledby {
            get {
                return this.tackledbyField;
            }
            set {
                this.tackledbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string touchbackat {
            get {
                return this.touchbackatField;
            }
            set {
                this.touchbackatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cloud {
            get {
                return this.cloudField;
            }
            set {
                this.cloudField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int humidity {
            get {
                return this.humidityField;
            }
            set {
                this.humidityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool humiditySpecified {
            get {
                return this.humidityFieldSpecified;
            }
            set {
                this.humidityFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int windchill {
            get {
                return this.windchillField;
            }
            set {
                this.windchillField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windchillSpecified {
            get {
                return this.windchillFieldSpecified;
            }
            set {
                this.windchillFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string winddirection {
            get {
                return this.winddirectionField;
            }
            set {
                this.winddirectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int windspeed {
            get {
                return this.windspeedField;
            }
            set {
                this.windspeedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windspeedSpecified {
            get {
                return this.windspeedFieldSpecified;
            }
            set {
                this.windspeedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int temperature {
            get {
                return this.temperatureField;
            }
            set {
                this.temperatureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temperatureSpecified {
            get {
                return this.temperatureFieldSpecified;
            }
            set {
                this.temperatureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spottedat {
            get {
                return this.spottedatField;
            }
            set {
                this.spottedatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pushedby {
            get {
                return this.pushedbyField;
            }
            set {
                this.pushedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int totalyardsgained {
            get {
                return this.totalyardsgainedField;
            }
            set {
                this.totalyardsgainedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalyardsgainedSpecified {
            get {
                return this.totalyardsgainedFieldSpecified;
            }
            set {
                this.totalyardsgainedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int intendedreceiver {
            get {
                return this.intendedreceiverField;
            }
            set {
                this.intendedreceiverField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intendedreceiverSpecified {
            get {
                return this.intendedreceiverFieldSpecified;
            }
            set {
                this.intendedreceiverFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string thrownto {
            get {
                return this.throwntoField;
            }
            set {
                this.throwntoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defensedby {
            get {
                return this.defensedbyField;
            }
            set {
                this.defensedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string yardline {
            get {
                return this.yardlineField;
            }
            set {
                this.yardlineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstats {
            get {
                return this.hometeamstatsField;
            }
            set {
                this.hometeamstatsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstats {
            get {
                return this.awayteamstatsField;
            }
            set {
                this.awayteamstatsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string blockedby {
            get {
                return this.blockedbyField;
            }
            set {
                this.blockedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string passedby {
            get {
                return this.passedbyField;
            }
            set {
                this.passedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rushedby {
            get {
                return this.rushedbyField;
            }
            set {
                this.rushedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rushspeed {
            get {
                return this.rushspeedField;
            }
            set {
                this.rushspeedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interceptedby {
            get {
                return this.interceptedbyField;
            }
            set {
                this.interceptedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string turftype {
            get {
                return this.turftypeField;
            }
            set {
                this.turftypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stadiumtype {
            get {
                return this.stadiumtypeField;
            }
            set {
                this.stadiumtypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sackedby {
            get {
                return this.sackedbyField;
            }
            set {
                this.sackedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string safetyby {
            get {
                return this.safetybyField;
            }
            set {
                this.safetybyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fumbledby {
            get {
                return this.fumbledbyField;
            }
            set {
                this.fumbledbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string recoveredby {
            get {
                return this.recoveredbyField;
            }
            set {
                this.recoveredbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string recoveredat {
            get {
                return this.recoveredatField;
            }
            set {
                this.recoveredatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string causedby {
            get {
                return this.causedbyField;
            }
            set {
                this.causedbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ranoutofboundsat {
            get {
                return this.ranoutofboundsatField;
            }
            set {
                this.ranoutofboundsatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string penaltydistance {
            get {
                return this.penaltydistanceField;
            }
            set {
                this.penaltydistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string penaltyreason {
            get {
                return this.penaltyreasonField;
            }
            set {
                this.penaltyreasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string penaltynoplay {
            get {
                return this.penaltynoplayField;
            }
            set {
                this.penaltynoplayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string placedat {
            get {
                return this.placedatField;
            }
            set {
                this.placedatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string injuryplayer {
            get {
                return this.injuryplayerField;
            }
            set {
                this.injuryplayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string injuryreturn {
            get {
                return this.injuryreturnField;
            }
            set {
                this.injuryreturnField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string driveplayinfo {
            get {
                return this.driveplayinfoField;
            }
            set {
                this.driveplayinfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsdef {
            get {
                return this.homeplayerstatsdefField;
            }
            set {
                this.homeplayerstatsdefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsdef {
            get {
                return this.awayplayerstatsdefField;
            }
            set {
                this.awayplayerstatsdefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatspass {
            get {
                return this.homeplayerstatspassField;
            }
            set {
                this.homeplayerstatspassField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatspass {
            get {
                return this.awayplayerstatspassField;
            }
            set {
                this.awayplayerstatspassField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsrush {
            get {
                return this.homeplayerstatsrushField;
            }
            set {
                this.homeplayerstatsrushField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsrush {
            get {
                return this.awayplayerstatsrushField;
            }
            set {
                this.awayplayerstatsrushField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsrec {
            get {
                return this.homeplayerstatsrecField;
            }
            set {
                this.homeplayerstatsrecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsrec {
            get {
                return this.awayplayerstatsrecField;
            }
            set {
                this.awayplayerstatsrecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatstotal {
            get {
                return this.homeplayerstatstotalField;
            }
            set {
                this.homeplayerstatstotalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatstotal {
            get {
                return this.awayplayerstatstotalField;
            }
            set {
                this.awayplayerstatstotalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsp1 {
            get {
                return this.homeplayerstatsp1Field;
            }
            set {
                this.homeplayerstatsp1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsp1 {
            get {
                return this.awayplayerstatsp1Field;
            }
            set {
                this.awayplayerstatsp1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsp2 {
            get {
                return this.homeplayerstatsp2Field;
            }
            set {
                this.homeplayerstatsp2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsp2 {
            get {
                return this.awayplayerstatsp2Field;
            }
            set {
                this.awayplayerstatsp2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsp3 {
            get {
                return this.homeplayerstatsp3Field;
            }
            set {
                this.homeplayerstatsp3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsp3 {
            get {
                return this.awayplayerstatsp3Field;
            }
            set {
                this.awayplayerstatsp3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsp4 {
            get {
                return this.homeplayerstatsp4Field;
            }
            set {
                this.homeplayerstatsp4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsp4 {
            get {
                return this.awayplayerstatsp4Field;
            }
            set {
                this.awayplayerstatsp4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayerstatsot {
            get {
                return this.homeplayerstatsotField;
            }
            set {
                this.homeplayerstatsotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayerstatsot {
            get {
                return this.awayplayerstatsotField;
            }
            set {
                this.awayplayerstatsotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatstotal {
            get {
                return this.hometeamstatstotalField;
            }
            set {
                this.hometeamstatstotalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatstotal {
            get {
                return this.awayteamstatstotalField;
            }
            set {
                this.awayteamstatstotalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatsp1 {
            get {
                return this.hometeamstatsp1Field;
            }
            set {
                this.hometeamstatsp1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatsp1 {
            get {
                return this.awayteamstatsp1Field;
            }
            set {
                this.awayteamstatsp1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatsp2 {
            get {
                return this.hometeamstatsp2Field;
            }
            set {
                this.hometeamstatsp2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatsp2 {
            get {
                return this.awayteamstatsp2Field;
            }
            set {
                this.awayteamstatsp2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatsp3 {
            get {
                return this.hometeamstatsp3Field;
            }
            set {
                this.hometeamstatsp3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatsp3 {
            get {
                return this.awayteamstatsp3Field;
            }
            set {
                this.awayteamstatsp3Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatsp4 {
            get {
                return this.hometeamstatsp4Field;
            }
            set {
                this.hometeamstatsp4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatsp4 {
            get {
                return this.awayteamstatsp4Field;
            }
            set {
                this.awayteamstatsp4Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometeamstatsot {
            get {
                return this.hometeamstatsotField;
            }
            set {
                this.hometeamstatsotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayteamstatsot {
            get {
                return this.awayteamstatsotField;
            }
            set {
                this.awayteamstatsotField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int foultypedescriptor {
            get {
                return this.foultypedescriptorField;
            }
            set {
                this.foultypedescriptorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool foultypedescriptorSpecified {
            get {
                return this.foultypedescriptorFieldSpecified;
            }
            set {
                this.foultypedescriptorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string foultypequalifier {
            get {
                return this.foultypequalifierField;
            }
            set {
                this.foultypequalifierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string puntdistance {
            get {
                return this.puntdistanceField;
            }
            set {
                this.puntdistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fieldgoaldistance {
            get {
                return this.fieldgoaldistanceField;
            }
            set {
                this.fieldgoaldistanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int damage {
            get {
                return this.damageField;
            }
            set {
                this.damageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool damageSpecified {
            get {
                return this.damageFieldSpecified;
            }
            set {
                this.damageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int healthremaining {
            get {
                return this.healthremainingField;
            }
            set {
                this.healthremainingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool healthremainingSpecified {
            get {
                return this.healthremainingFieldSpecified;
            }
            set {
                this.healthremainingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inventory {
            get {
                return this.inventoryField;
            }
            set {
                this.inventoryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool itemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometimeonice {
            get {
                return this.hometimeoniceField;
            }
            set {
                this.hometimeoniceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awaytimeonice {
            get {
                return this.awaytimeoniceField;
            }
            set {
                this.awaytimeoniceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hometimeoncourt {
            get {
                return this.hometimeoncourtField;
            }
            set {
                this.hometimeoncourtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awaytimeoncourt {
            get {
                return this.awaytimeoncourtField;
            }
            set {
                this.awaytimeoncourtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string homeplayers {
            get {
                return this.homeplayersField;
            }
            set {
                this.homeplayersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string awayplayers {
            get {
                return this.awayplayersField;
            }
            set {
                this.awayplayersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attackingplayers {
            get {
                return this.attackingplayersField;
            }
            set {
                this.attackingplayersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unavailableplayershome {
            get {
                return this.unavailableplayershomeField;
            }
            set {
                this.unavailableplayershomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unavailableplayersaway {
            get {
                return this.unavailableplayersawayField;
            }
            set {
                this.unavailableplayersawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string preliminarymatchstatistics {
            get {
                return this.preliminarymatchstatisticsField;
            }
            set {
                this.preliminarymatchstatisticsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string actualmatchstatistics {
            get {
                return this.actualmatchstatisticsField;
            }
            set {
                this.actualmatchstatisticsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int freekickreason {
            get {
                return this.freekickreasonField;
            }
            set {
                this.freekickreasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool freekickreasonSpecified {
            get {
                return this.freekickreasonFieldSpecified;
            }
            set {
                this.freekickreasonFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int homerunshome {
            get {
                return this.homerunshomeField;
            }
            set {
                this.homerunshomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool homerunshomeSpecified {
            get {
                return this.homerunshomeFieldSpecified;
            }
            set {
                this.homerunshomeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int homerunsaway {
            get {
                return this.homerunsawayField;
            }
            set {
                this.homerunsawayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool homerunsawaySpecified {
            get {
                return this.homerunsawayFieldSpecified;
            }
            set {
                this.homerunsawayFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int prevpitcher {
            get {
                return this.prevpitcherField;
            }
            set {
                this.prevpitcherField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prevpitcherSpecified {
            get {
                return this.prevpitcherFieldSpecified;
            }
            set {
                this.prevpitcherFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int nextbatter {
            get {
                return this.nextbatterField;
            }
            set {
                this.nextbatterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nextbatterSpecified {
            get {
                return this.nextbatterFieldSpecified;
            }
            set {
                this.nextbatterFieldSpecified = value;
            }
        }

        public @event() {
        }
    }

}
