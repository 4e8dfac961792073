namespace QuataVik.SME.Common.Models.DPR
{
    public class PartnerStatisticsUpdateResponseModel
    {
        public List<PartnerStatisticUpdateResponseModel> Exceptions { get; set; }
    }

    /// <summary>
    /// Holds a failure for one partner; partners with no failure do not appear.
    /// </summary>
    public  class PartnerStatisticUpdateResponseModel
    {
        /// <summary>
        /// Код партнера
        /// </summary>
        public string PartnerCode { get; set; }

        /// <summary>
        /// Исключение к статистике партнера
        /// </summary>
        public ExceptionModel Exception { get; set; }
    }
}
