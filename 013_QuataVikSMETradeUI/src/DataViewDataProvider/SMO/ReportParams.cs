namespace QuataVik.SME.Common.SMO
{
    /// <summary>
    /// Report parameter names: the cost calculation dialog (DataView/GoodsCostCalculation.cs)
    /// names its period, partner and owner controls after these members.
    /// </summary>
    public class SMEParam
    {
        public DateOnly? DateBegin { get; set; }
        public DateOnly? DateEnd { get; set; }
    }

    public class MTParam
    {
        public string PartnerCode { get; set; }
    }

    public class StoreReportParamsDataProvider
    {
        public class Param
        {
            public string DocOwner { get; set; }
        }
    }
}
