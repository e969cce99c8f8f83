using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout.Types
{
    /// <summary>
    /// A sub-team playing for a team in a team match
    /// </summary>
    [Serializable]
    public class SubTeam
    {
        internal SubTeam()
        { }

        /// <summary>The sub-team id</summary>
        public int Id { get; internal set; }
        /// <summary>The sub-team name</summary>
        public string Name { get; internal set; }
        /// <summary>The team it plays for</summary>
        public Team Team { get; internal set; }

        /// <summary>
        /// Gives the id, name and team
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<SubTeam>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Name)
                    .Append(m => m.Team)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
