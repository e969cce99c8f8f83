namespace Renlavan.SDK.Common
{
    /// <summary>
    /// The base of every entity the SDK hands to the client
    /// </summary>
    public abstract class EntityBase
    {
        /// <summary>
        /// Gets the priority the entity is dispatched with
        /// </summary>
        protected internal virtual Priority Priority
        {
            get { return Priority.LOW; }
        }

        /// <summary>
        /// Gets the id of the event the entity belongs to (entities of one event are dispatched in order)
        /// </summary>
        protected internal virtual long? EventId
        {
            get { return null; }
        }
    }
}
