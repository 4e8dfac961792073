namespace QuataVik.Cloud.Client
{
    /// <summary>
    /// Codes the licence server puts in the Status of an OnlineLicenses answer. The code's number
    /// is given nowhere in the project: 1 is a stand-in value; a licence is granted only by a
    /// LicenseId, whatever the status.
    /// </summary>
    public static class V1REST
    {
        public static class ErrorCodes
        {
            /// <summary>
            /// The key's workstation limit is reached.
            /// </summary>
            public const int eCloudLicenseLimited = 1;
        }
    }
}
