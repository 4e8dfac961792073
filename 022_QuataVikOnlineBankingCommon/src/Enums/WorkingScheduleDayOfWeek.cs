namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Workday type.
    /// </summary>
    public enum WorkingScheduleDayOfWeek : byte
    {
        /// <summary>
        /// Monday.
        /// </summary>
        Monday = 1,
        
        /// <summary>
        /// Tuesday.
        /// </summary>
        Tuesday,
        
        /// <summary>
        /// Wednesday.
        /// </summary>
        Wednesday,
        
        /// <summary>
        /// Thursday.
        /// </summary>
        Thursday,
        
        /// <summary>
        /// Friday.
        /// </summary>
        Friday,
        
        /// <summary>
        /// Saturday.
        /// </summary>
        Saturday,
        
        /// <summary>
        /// Sunday.
        /// </summary>
        Sunday,
    }
}
