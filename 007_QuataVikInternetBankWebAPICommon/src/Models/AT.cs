/*
 * Holds the data for a transfer by extending AccountPayment with the receiver's contact and bank
 * details and a transaction number. Its only behaviour is shaping JSON through Newtonsoft
 * attributes.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AT : AccountPayment
    {
        public AT() { }

        private string _ReceiverContactData;
        /// <summary>
        /// NullValueHandling.Ignore drops this key from the JSON when the value is null. The next
        /// two bank properties do the same.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReceiverContactData
        {
            get { return _ReceiverContactData; }
            set { _ReceiverContactData = value; }
        }

        private string _ReceiverBankArCaCode;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReceiverBankArCaCode
        {
            get { return _ReceiverBankArCaCode; }
            set { _ReceiverBankArCaCode = value; }
        }

        private string _ReceiverBankName;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReceiverBankName
        {
            get { return _ReceiverBankName; }
            set { _ReceiverBankName = value; }
        }

        private string _TransactionRelativeNumber;
        /// <summary>
        /// This one has no Ignore attribute, unlike the three above it, so a null here is handled
        /// by the serializer's own settings.
        /// </summary>
        public string TransactionRelativeNumber
        {
            get { return _TransactionRelativeNumber; }
            set { _TransactionRelativeNumber = value; }
        }
    }
}
