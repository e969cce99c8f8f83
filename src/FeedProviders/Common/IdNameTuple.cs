using System;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.Common
{
    /// <summary>
    /// An id (and optional unique id) with a translatable name, e.g. a team, a sport or a tournament
    /// </summary>
    [Serializable]
    public class IdNameTuple
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdNameTuple"/> class without a unique id
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="name">The international name</param>
        /// <param name="id_specified">Whether the id was given; if not, <see cref="Id"/> is null</param>
        public IdNameTuple(long id, string name, bool id_specified)
        {
            Id = id_specified ? id : (long?) null;
            Name = new LocalizedString(name);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdNameTuple"/> class
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="name">The international name</param>
        /// <param name="unique_id">The unique id</param>
        /// <param name="id_specified">Whether the id was given; if not, <see cref="Id"/> is null</param>
        /// <param name="unique_id_specified">Whether the unique id was given; if not, <see cref="UniqueId"/> is null</param>
        public IdNameTuple(long id, string name, long unique_id, bool id_specified, bool unique_id_specified)
            : this(id, name, id_specified)
        {
            UniqueId = unique_id_specified ? unique_id : (long?) null;
        }

        /// <summary>
        /// Gets the id, or null if none was given
        /// </summary>
        public long? Id { get; private set; }

        /// <summary>
        /// Gets the unique id, or null if none was given
        /// </summary>
        public long? UniqueId { get; private set; }

        /// <summary>
        /// Gets the name with its translations
        /// </summary>
        public LocalizedString Name { get; private set; }

        /// <summary>
        /// Returns the tuple as "Id:Name", e.g. "42:Arsenal"
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", Id, Name);
        }
    }
}
