namespace NodaTime
{
    /// <summary>
    /// An era of a calendar (such as BC and AD)
    /// </summary>
    internal sealed class Era
    {
        internal Era(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
