namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// B2B status codes for partners, one byte per partner.
    /// </summary>
    public class PartnerStatisticsUpdateRequestModel
    {
        public List<PartnerB2BState> B2BPartnertsStatisticsList { get; set; }
    }

    public class PartnerB2BState
    {
        /// <summary>
        /// Код партнера
        /// </summary>
        public string PartnerCode { get; set; }

        /// <summary>
        /// Байт кода статуса b2b
        /// </summary>
        public byte B2BStatusCode { get; set; }
    }
}
