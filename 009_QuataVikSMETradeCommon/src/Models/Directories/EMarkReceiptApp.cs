
namespace QuataVik.SME.Trade.Common.Models.Directories
{
    /// <summary>
    /// Link between a cash register and an app instance on a device, together with the tokens used
    /// for its sessions.
    /// </summary>
    public class EMarkReceiptApp : TradeDirectory
    {
        #region Public Properties
        /// <summary>
        /// Кассовый регистратор (ККМ)
        /// </summary>
        public string CRN { get; set; }
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        public Guid DeviceId { get; set; }
        /// <summary>
        /// Приложение включено
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// CRPTAuthToken/RefreshToken
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// SLEauthToken/RefreshToken
        /// </summary>
        public string RefreshToken { get; set; }
        #endregion
    }
}
