namespace Renlavan.SDK.Common
{
    /// <summary>
    /// The feed (protocol provider) an entity, queue element or dispatcher belongs to
    /// </summary>
    public enum ProtocolProviderType
    {
        UNKNOWN,
        LIVEODDS,
        LIVEODDS_BETPAL,
        LIVEODDS_LIVEPLEX,
        LIVEODDS_SOCCER_ROULETTE,
        LIVEODDS_VBL,
        LIVEODDS_VDR,
        LIVEODDS_VFC,
        LIVEODDS_VFL,
        LIVEODDS_VHC,
        LIVEODDS_VTO,
        LIVESCOUT,
        LCOO
    }
}
