using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Builds the LiveOdds entities from the server's messages, one method per message status
    /// </summary>
    public interface ILiveOddsEntityFactory
    {
        /// <summary>
        /// Builds an <see cref="Alive"/> from an alive message
        /// </summary>
        Alive BuildAlive(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetCancel"/> from a cancelbet message
        /// </summary>
        BetCancel BuildBetCancel(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetCancelUndo"/> from an undocancelbet message
        /// </summary>
        BetCancelUndo BuildBetCancelUndo(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetClear"/> from a clearbet message
        /// </summary>
        BetClear BuildBetClear(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetClearRollback"/> from a rollback message
        /// </summary>
        BetClearRollback BuildBetClearRollback(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetStart"/> from a betstart message
        /// </summary>
        BetStart BuildBetStart(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="BetStop"/> from a betstop message
        /// </summary>
        BetStop BuildBetStop(DalvemexLiveOdds input);

        /// <summary>
        /// Builds an <see cref="IrrelevantOddsChange"/> from an irrelevantchange message
        /// </summary>
        IrrelevantOddsChange BuildIrrelevantOddsChange(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="MetaInfo"/> from a meta message
        /// </summary>
        MetaInfo BuildMetaInfo(DalvemexLiveOdds input);

        /// <summary>
        /// Builds an <see cref="OddsChange"/> from a change message
        /// </summary>
        OddsChange BuildOddsChange(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="ReplyStartEnd"/> from a replystart or replyend message
        /// </summary>
        ReplyStartEnd BuildReplyStartEnd(DalvemexLiveOdds input);

        /// <summary>
        /// Builds a <see cref="ScoreCardSummary"/> from a score or cards message
        /// </summary>
        ScoreCardSummary BuildScoreCardSummary(DalvemexLiveOdds input);
    }
}
