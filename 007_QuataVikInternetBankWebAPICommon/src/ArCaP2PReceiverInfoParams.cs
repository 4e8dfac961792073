/*
 * Holds a mobile number and a bank ArCa code as one request input. The constructor assigns
 * nothing, so both values stay null until a caller or deserializer sets them.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class ArCaP2PReceiverInfoParams
    {
        private string _Mobile;
        private string _BankArCaCode;

        public ArCaP2PReceiverInfoParams()
        {
        }
        #region Public Properties

        public string Mobile { get => _Mobile; set => _Mobile = value; }
        public string BankArCaCode { get => _BankArCaCode; set => _BankArCaCode = value; }
        #endregion
    }
}
