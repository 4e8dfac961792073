namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Work state.
    /// </summary>
    public enum WorkingState : byte
    {
        /// <summary>
        /// Not set.
        /// </summary>
        NotSet = 0,
        
        /// <summary>
        /// Open.
        /// </summary>
        Open,
        
        /// <summary>
        /// Closed.
        /// </summary>
        Closed,
        
        /// <summary>
        /// Round the clock.
        /// </summary>
        RoundTheClock,
    }
}
