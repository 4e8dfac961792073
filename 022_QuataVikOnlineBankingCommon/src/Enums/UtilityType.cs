namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Codes are explicit, from 0 to 10, with Unknown 0 as the default. The operator-specific
    /// members 2 to 5 are values separate from the generic Mobile 1.
    /// </summary>
    public enum UtilityType : byte
    {
        /// <summary>
        /// No utility
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Mobile communication
        /// </summary>
        Mobile = 1,

        /// <summary>
        /// Mobile communications "U-COM"
        /// </summary>
        UComMobile = 2,

        VivacellMobile = 3,

        TeamMobile = 4,

        KharabakhTelecomMobile = 5,

        /// <summary>
        /// Fixed phone
        /// </summary>
        FixedPhone = 6,

        /// <summary>
        /// Electricity supply
        /// </summary>
        Electricity = 7,

        /// <summary>
        /// Gas supply
        /// </summary>
        Gas = 8,

        /// <summary>
        /// Water supply and sewerage infrastructure
        /// </summary>
        Water = 9,

        /// <summary>
        /// Garbage collection
        /// </summary>
        GarbageCollection = 10
    }
}
