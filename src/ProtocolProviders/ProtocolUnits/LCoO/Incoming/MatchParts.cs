using System;
using System.Xml.Serialization;

// The parts of a match (and of three-ball events and outrights): other systems' ids, odds,
// probabilities, results, goals, cards and corners. Single values are attributes; the value an
// element stands for (an odd, a probability, a score) is its text.
namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming
{
    /// <summary>
    /// The ids of a match at Betfair
    /// </summary>
    [Serializable]
    [XmlType]
    public class BetfairIDs
    {
        [XmlAttribute]
        public int EventID { get; set; }

        [XmlAttribute]
        public int Runner1 { get; set; }

        [XmlAttribute]
        public int Runner2 { get; set; }

        [XmlAttribute]
        public int SportID { get; set; }
    }

    /// <summary>
    /// The AAMS (Italian regulator) id of a match
    /// </summary>
    [Serializable]
    [XmlType]
    public class AAMSIDs
    {
        [XmlAttribute]
        public string AAMSMatchId { get; set; }
    }

    /// <summary>
    /// The id of a match at Betdaq
    /// </summary>
    [Serializable]
    [XmlType]
    public class BetdaqIDs
    {
        [XmlAttribute]
        public string MatchID { get; set; }
    }

    /// <summary>
    /// The starting pitchers of a baseball match
    /// </summary>
    [Serializable]
    [XmlType]
    public class Pitcher
    {
        public Home Home { get; set; }

        public Away Away { get; set; }
    }

    /// <summary>
    /// The home team's pitcher: his throwing hand (R... or L...) and name
    /// </summary>
    [Serializable]
    [XmlType]
    public class Home
    {
        [XmlAttribute]
        public string Hand { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The away team's pitcher: his throwing hand (R... or L...) and name
    /// </summary>
    [Serializable]
    [XmlType]
    public class Away
    {
        [XmlAttribute]
        public string Hand { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The rotation numbers of the teams of a match
    /// </summary>
    [Serializable]
    [XmlType]
    public class RotationNumber
    {
        [XmlAttribute]
        public int Home { get; set; }

        [XmlAttribute]
        public int Away { get; set; }
    }

    /// <summary>
    /// The TV channels showing a match
    /// </summary>
    [Serializable]
    [XmlType]
    public class TVChannelInfo
    {
        [XmlElement("MatchOnTV")]
        public MatchOnTV[] MatchOnTV { get; set; }
    }

    /// <summary>
    /// A TV channel showing a match (the text is the channel's name)
    /// </summary>
    [Serializable]
    [XmlType]
    public class MatchOnTV
    {
        [XmlAttribute]
        public int ChannelID { get; set; }

        [XmlAttribute]
        public string StartDate { get; set; }

        [XmlText]
        public string ChannelName { get; set; }
    }

    /// <summary>
    /// Notes on a match
    /// </summary>
    [Serializable]
    [XmlType]
    public class Information
    {
        [XmlElement("Texts")]
        public Texts[] Texts { get; set; }
    }

    /// <summary>
    /// The odds of a match, one <see cref="Bet"/> a bet type
    /// </summary>
    [Serializable]
    [XmlType]
    public class MatchOdds
    {
        [XmlElement("Bet")]
        public Bet[] Bet { get; set; }
    }

    /// <summary>
    /// The odds of one bet type
    /// </summary>
    [Serializable]
    [XmlType]
    public class Bet
    {
        [XmlElement("Odds")]
        public Odds[] Odds { get; set; }

        [XmlAttribute]
        public int OddsType { get; set; }
    }

    /// <summary>
    /// The odds of one outcome (the text is the odds)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Odds
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlIgnore]
        public bool IDSpecified { get; set; }

        [XmlAttribute]
        public string OutCome { get; set; }

        [XmlAttribute]
        public string OutComeId { get; set; }

        [XmlAttribute]
        public string PlayerId { get; set; }

        [XmlAttribute]
        public string SpecialBetValue { get; set; }

        [XmlAttribute]
        public string TeamId { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The probabilities of a match's outcomes, one <see cref="PR"/> a bet type
    /// </summary>
    [Serializable]
    [XmlType]
    public class Probabilities
    {
        [XmlElement("PR")]
        public PR[] PR { get; set; }
    }

    /// <summary>
    /// The probabilities of one bet type
    /// </summary>
    [Serializable]
    [XmlType]
    public class PR
    {
        [XmlElement("P")]
        public P[] P { get; set; }

        [XmlAttribute]
        public int OddsType { get; set; }
    }

    /// <summary>
    /// The probability of one outcome (the text is the probability)
    /// </summary>
    [Serializable]
    [XmlType]
    public class P
    {
        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public string OutCome { get; set; }

        [XmlAttribute]
        public string OutComeId { get; set; }

        [XmlAttribute]
        public string PlayerId { get; set; }

        [XmlAttribute]
        public string SpecialBetValue { get; set; }

        [XmlAttribute]
        public string TeamId { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The result of an event: the winning outcome, the scores and a comment
    /// </summary>
    [Serializable]
    [XmlType]
    public class Result
    {
        public W W { get; set; }

        public ScoreInfo ScoreInfo { get; set; }

        public Comment Comment { get; set; }
    }

    /// <summary>
    /// The winning outcome of an event (the text is the outcome)
    /// </summary>
    [Serializable]
    [XmlType]
    public class W
    {
        [XmlAttribute]
        public string Reason { get; set; }

        [XmlText]
        public string OutCome { get; set; }
    }

    /// <summary>
    /// The scores of an event
    /// </summary>
    [Serializable]
    [XmlType]
    public class ScoreInfo
    {
        [XmlElement("Score")]
        public Score[] Score { get; set; }

        [XmlAttribute]
        public bool decidedbyfa { get; set; }
    }

    /// <summary>
    /// A score of an event (the text is the score, e.g. 2:1)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Score
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// A comment: text, or localized texts
    /// </summary>
    [Serializable]
    [XmlType]
    public class Comment
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public string Language { get; set; }
    }

    /// <summary>
    /// The settled bets of a match
    /// </summary>
    [Serializable]
    [XmlType]
    public class BetResult
    {
        [XmlElement("W")]
        public BetResultW[] W { get; set; }
    }

    /// <summary>
    /// The settlement of one outcome (Status W: won)
    /// </summary>
    [Serializable]
    [XmlType]
    public class BetResultW
    {
        [XmlAttribute]
        public int OddsType { get; set; }

        [XmlAttribute]
        public string OutCome { get; set; }

        [XmlAttribute]
        public string OutComeId { get; set; }

        [XmlAttribute]
        public string PlayerId { get; set; }

        [XmlAttribute]
        public string TeamId { get; set; }

        [XmlAttribute]
        public string SpecialBetValue { get; set; }

        [XmlAttribute]
        public string Status { get; set; }

        [XmlAttribute]
        public string Reason { get; set; }

        [XmlAttribute]
        public string VoidFactor { get; set; }
    }

    /// <summary>
    /// The cards of a match (Doubtful 1: not confirmed)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Cards
    {
        [XmlElement("Card")]
        public CardsCard[] Card { get; set; }

        [XmlAttribute]
        public string Doubtful { get; set; }
    }

    /// <summary>
    /// A card shown to a player
    /// </summary>
    [Serializable]
    [XmlType]
    public class CardsCard
    {
        public Player Player { get; set; }

        [XmlAttribute]
        public long Id { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Time { get; set; }
    }

    /// <summary>
    /// The goals of a match (Doubtful 1: not confirmed)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Goals
    {
        [XmlElement("Goal")]
        public GoalsGoal[] Goal { get; set; }

        [XmlAttribute]
        public string Doubtful { get; set; }
    }

    /// <summary>
    /// A goal: who scored (ScoringTeam 1 home, 2 away) and the score after it
    /// </summary>
    [Serializable]
    [XmlType]
    public class GoalsGoal
    {
        public Player Player { get; set; }

        [XmlAttribute]
        public long Id { get; set; }

        [XmlAttribute]
        public int ScoringTeam { get; set; }

        [XmlAttribute]
        public int Team1 { get; set; }

        [XmlAttribute]
        public int Team2 { get; set; }

        [XmlAttribute]
        public string Time { get; set; }

        [XmlAttribute]
        public string Type { get; set; }
    }

    /// <summary>
    /// The corners of a match (Doubtful 1: not confirmed)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Corners
    {
        [XmlElement("CornerCount")]
        public CornersCornerCount[] CornerCount { get; set; }

        [XmlAttribute]
        public string Doubtful { get; set; }
    }

    /// <summary>
    /// The corners of a team (the text is the count)
    /// </summary>
    [Serializable]
    [XmlType]
    public class CornersCornerCount
    {
        [XmlAttribute]
        public string Team { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// A player of a goal, card or line-up: text, or localized texts
    /// </summary>
    [Serializable]
    [XmlType]
    public class Player
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int Id { get; set; }

        [XmlIgnore]
        public bool IdSpecified { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int TeamId { get; set; }

        [XmlIgnore]
        public bool TeamIdSpecified { get; set; }
    }

    /// <summary>
    /// The players of an event
    /// </summary>
    [Serializable]
    [XmlType]
    public class Players
    {
        [XmlElement("Player")]
        public Player[] Player { get; set; }
    }
}
