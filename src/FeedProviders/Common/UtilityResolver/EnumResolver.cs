using System.Linq;

namespace Renlavan.SDK.FeedProviders.Common.UtilityResolver
{
    /// <summary>
    /// Maps a feed's texts onto the SDK's enums
    /// </summary>
    public static class EnumResolver
    {
        /// <summary>
        /// Gets the member whose name matches the text (case, '_', '-' and spaces ignored), e.g. "first_half" or "FirstHalf" -> FIRST_HALF
        /// </summary>
        /// <param name="name">The text</param>
        /// <param name="fallback">The member given for a null or unknown text</param>
        public static T Resolve<T>(string name, T fallback) where T : struct
        {
            if (name == null)
            {
                return fallback;
            }
            var key = Normalize(name);
            var member = System.Enum.GetNames(typeof(T)).FirstOrDefault(m => Normalize(m) == key);
            return member == null ? fallback : (T)System.Enum.Parse(typeof(T), member);
        }

        /// <summary>
        /// Gets the team a text names: "home" or "1" -> HOME, "away" or "2" -> AWAY, "none" -> NONE, another text -> UNDEFINED, null -> null
        /// </summary>
        public static Team? ResolveTeam(string name)
        {
            switch (name)
            {
                case null:
                    return null;
                case "1":
                    return Team.HOME;
                case "2":
                    return Team.AWAY;
                default:
                    return Resolve(name, Team.UNDEFINED);
            }
        }

        private static string Normalize(string name)
        {
            return new string(name.Where(c => c != '_' && c != '-' && c != ' ').ToArray()).ToUpperInvariant();
        }
    }
}
