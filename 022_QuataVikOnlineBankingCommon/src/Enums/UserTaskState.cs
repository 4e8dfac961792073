namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Task state
    /// </summary>
    public enum UserTaskState : byte
    {
        /// <summary>
        /// Unknown
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// New task waiting to be done
        /// </summary>
        New,

        /// <summary>
        /// Task is done
        /// </summary>
        Done,

        /// <summary>
        /// Task was canceled
        /// </summary>
        Canceled,

        /// <summary>
        /// Task was confirmed by operator
        /// </summary>
        Confirmed
    }
}
