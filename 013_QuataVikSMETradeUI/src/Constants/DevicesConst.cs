namespace QuataVik.SME.Trade.UI
{
    /// <summary>
    /// Choices of the device settings window.
    /// </summary>
    public static class DevicesConst
    {
        /// <summary>
        /// Sizes of the customer display window, "width x height" as CashierDisplayInfo reads
        /// them; "Full screen" fills the second screen.
        /// </summary>
        public static class Resolutions
        {
            public const string FullScreen = "Full screen";
            public const string R800x600 = "800x600";
            public const string R1024x768 = "1024x768";
            public const string R1280x1024 = "1280x1024";
            public const string R1920x1080 = "1920x1080";
        }
    }
}
