namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// A message of a feed protocol
    /// </summary>
    public interface IProtocolBase
    {
    }

    /// <summary>
    /// A message the SDK sends to a feed server
    /// </summary>
    public interface IProtocolRequest
    {
        /// <summary>
        /// Gets the kind of the message (such as its request type)
        /// </summary>
        string GetMessageType();
    }

    /// <summary>
    /// A message a feed server sends to the SDK
    /// </summary>
    public interface IProtocolResponse
    {
        /// <summary>
        /// Gets the kind of the message (such as its status)
        /// </summary>
        string GetMessageType();
    }
}
