namespace QuataVik.SME.Client.Models
{
    /// <summary>
    /// Access rights to user subsystems
    /// </summary>
    public class UserAccessRow
    {
        /// <summary>
        /// Subsystem ID
        /// </summary>
        public short SubSystem { get; set; }
        /// <summary>
        /// Right ID
        /// </summary>
        public short AccessID { get; set; }
        /// <summary>
        /// Access right for viewing
        /// </summary>
        public bool View { get; set; }
        /// <summary>
        /// Access right for transactions
        /// </summary>
        public bool Operation { get; set; }
    }
}
