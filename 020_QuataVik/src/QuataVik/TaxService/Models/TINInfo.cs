namespace QuataVik.TaxService.Models
{
    /// <summary>
    /// Represents information about the current state of the taxpayer querying at the service.
    /// </summary>
    public class TINInfo
    {
        /// <summary>
        /// Gets or sets the VAT code of the taxpayer.
        /// </summary>
        public string VatNumber { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the old VAT code of the taxpayer, if the taxpayer request was previously under another VAT code.
        /// </summary>
        public string VatNumberForDate { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the rnrganizations/fullname of the taxpayer.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the address of the taxpayer.
        /// </summary>
        public string Address { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the current status of the taxpayer's registration.
        /// </summary>
        public string Status { get; set; } = string.Empty;
        /// <summary>
        /// Return the status's name of the taxpayer's registration.
        /// </summary>
        public string StatusMessage => DecodeTinStatus(Status);
        /// <summary>
        /// Gets or sets the Taxpayer Identification Number of taxpayer.
        /// </summary>
        public string TIN { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the official type of the taxpayer.
        /// </summary>
        public string OrganizationalType { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the tax code of the reason for deregistration.
        /// </summary>
        public string ExitCode { get; set; } = string.Empty;

        /// <summary>
        /// Returns the name of the status of the taxpayer's registration.
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        public static string DecodeTinStatus(string Status)
        {
            // Codes are compared as exact strings, so "1", " 01" or null do not match "01" and
            // fall through to Unknown. Codes that are absent from this list, such as "11", "16"
            // and "17", also map to Unknown. The captions come from Resources, so their text
            // depends on the resource set that Resources.Get uses. StatusMessage calls this method
            // on every read instead of caching the result.
            if (Status == "00")
                return Resources.Get(ResourceKey.NewRegistered);
            else if (Status == "01")
                return Resources.Get(ResourceKey.Active);
            else if (Status == "02")
                return Resources.Get(ResourceKey.Bankrupt);
            else if (Status == "10")
                return Resources.Get(ResourceKey.Dissolved);
            else if (Status == "12")
                return Resources.Get(ResourceKey.Died);
            else if (Status == "13")
                return Resources.Get(ResourceKey.IncorrectlyProvided);
            else if (Status == "14")
                return Resources.Get(ResourceKey.DissolvedMerged);
            else if (Status == "15")
                return Resources.Get(ResourceKey.DissolvedUnited);
            else if (Status == "18")
                return Resources.Get(ResourceKey.TimedSuspended);
            else if (Status == "19")
                return Resources.Get(ResourceKey.DissolvedProcess);
            else if (Status == "20")
                return Resources.Get(ResourceKey.ExtractedFromAccounting);
            else if (Status == "21")
                return Resources.Get(ResourceKey.InRiskOfBankruptcy);
            else
                return Resources.Get(ResourceKey.Unknown);                
        }
    }
}
