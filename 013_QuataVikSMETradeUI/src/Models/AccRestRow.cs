namespace QuataVik.SME.Trade.Data.Reports
{
    /// <summary>
    /// One account chosen in a remains or turnover list, handed to the T-account report viewers:
    /// the partner and its contract (PartID, PartnerCode, AccCode), or a cash desk or bank account
    /// (AccCode), with its currency.
    /// </summary>
    public class AccRestRow
    {
        public int PartID { get; set; }
        public string PartnerCode { get; set; }
        public string AccCode { get; set; }
        public string CurrCode { get; set; }
    }
}
