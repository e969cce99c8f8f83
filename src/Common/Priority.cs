namespace Renlavan.SDK.Common
{
    /// <summary>
    /// Priority of a queued element; the values are the queue indexes (1 based)
    /// </summary>
    public enum Priority
    {
        LOW = 1,
        HIGH = 2
    }
}
