namespace DraneRen.DataTypes
{
    /// <summary>
    /// Möjliga profiler
    /// </summary>
    public enum ProfileType
    {
        /// <summary>
        /// The only profile type, matching the fixed "default" profile folder.
        /// </summary>
        Default,
    }
}
