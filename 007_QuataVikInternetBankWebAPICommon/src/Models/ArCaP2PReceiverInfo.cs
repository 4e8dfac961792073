/*
 * Carries the receiver details for a peer-to-peer transfer as plain get/set properties with no
 * checks: the ArCa codes of the current and receiving banks, the receiving bank's name, the
 * receiver's name and a transaction number.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ArCaP2PReceiverInfo
    {
        public ArCaP2PReceiverInfo() { }


        /// <summary>
        /// None of these properties has a JSON attribute, so nulls are written or skipped according
        /// to the serializer's settings.
        /// </summary>
        private string _CurrentBankArCaCode;
        public string CurrentBankArCaCode
        {
            get { return _CurrentBankArCaCode; }
            set { _CurrentBankArCaCode = value; }
        }

        private string _ReceiverBankArCaCode;
        public string ReceiverBankArCaCode
        {
            get { return _ReceiverBankArCaCode; }
            set { _ReceiverBankArCaCode = value; }
        }

        private string _ReceiverBankName;
        public string ReceiverBankName
        {
            get { return _ReceiverBankName; }
            set { _ReceiverBankName = value; }
        }

        private string _ReceiverName;
        public string ReceiverName
        {
            get { return _ReceiverName; }
            set { _ReceiverName = value; }
        }

        private string _TransactionRelativeNumber;
        public string TransactionRelativeNumber
        {
            get { return _TransactionRelativeNumber; }
            set { _TransactionRelativeNumber = value; }
        }
    }
}
