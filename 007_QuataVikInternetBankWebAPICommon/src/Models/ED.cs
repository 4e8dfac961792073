
/*
 * Carries a set of payment and contact details as a mutable data record that adds its own fields
 * to those inherited from Application: the paying account, a card type given both as a number and
 * a name, an amount and currency, the buyer's contacts, a second person's name and contacts, a
 * scheduled receiving date and time, a message body, and design and group choices. Each property
 * reads and writes its own backing field with no checks or conversion, so whatever a caller or
 * deserializer puts in is kept as given.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ED : Application
    {
        private string _PayerAcc;
        /// <summary>
        /// CardType and CardTypeName are stored separately, and setting one does not update the
        /// other, so a caller that changes the number must also set the name if both are read.
        /// </summary>
        private int _CardType;
        private string _CardTypeName;
        private decimal _Amount;
        private string _BuyerEmail;
        private string _BuyerPhoneNumber;
        private string _AnotherPersonFirstName;
        private string _AnotherPersonLastName;
        private string _AnotherPersonEmail;
        private string _AnotherPersonPhoneNumber;
        /// <summary>
        /// The receiving date and time are kept as two separate strings, not a DateTime, so no
        /// format is checked here and any parsing or time zone handling is left to the code that
        /// reads them.
        /// </summary>
        private string _ReceivingScheduleDate;
        private string _ReceivingScheduleTime;
        private string _WishBody;
        /// <summary>
        /// DesignGroupId and GroupId are independent ints, each 0 until set, and nothing here links
        /// either of them to DesignName, DesignUrl or GroupDesign.
        /// </summary>
        private int _DesignGroupId;
        private string _DesignUrl;
        private string _DesignName;
        private int _GroupId;
        private string _GroupDesign;
        private string _Currency;

        public ED()
        {

        }

        public string PayerAcc
        {
            get { return _PayerAcc; }
            set { _PayerAcc = value; }
        }

        public int CardType
        {
            get { return _CardType; }
            set { _CardType = value; }
        }

        public string CardTypeName
        {
            get { return _CardTypeName; }
            set { _CardTypeName = value; }
        }

        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public string BuyerEmail
        {
            get { return _BuyerEmail; }
            set { _BuyerEmail = value; }
        }

        public string BuyerPhoneNumber
        {
            get { return _BuyerPhoneNumber; }
            set { _BuyerPhoneNumber = value; }
        }

        public string AnotherPersonFirstName
        {
            get { return _AnotherPersonFirstName; }
            set { _AnotherPersonFirstName = value; }
        }

        public string AnotherPersonLastName
        {
            get { return _AnotherPersonLastName; }
            set { _AnotherPersonLastName = value; }
        }

        public string AnotherPersonEmail
        {
            get { return _AnotherPersonEmail; }
            set { _AnotherPersonEmail = value; }
        }

        public string AnotherPersonPhoneNumber
        {
            get { return _AnotherPersonPhoneNumber; }
            set { _AnotherPersonPhoneNumber = value; }
        }

        public string ReceivingScheduleDate
        {
            get { return _ReceivingScheduleDate; }
            set { _ReceivingScheduleDate = value; }
        }

        public string ReceivingScheduleTime
        {
            get { return _ReceivingScheduleTime; }
            set { _ReceivingScheduleTime = value; }
        }

        public string WishBody
        {
            get { return _WishBody; }
            set { _WishBody = value; }
        }

        public int DesignGroupId
        {
            get { return _DesignGroupId; }
            set { _DesignGroupId = value; }
        }

        public string DesignUrl
        {
            get { return _DesignUrl; }
            set { _DesignUrl = value; }
        }

        public string DesignName
        {
            get { return _DesignName; }
            set { _DesignName = value; }
        }
        public int GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        public string GroupDesign
        {
            get { return _GroupDesign; }
            set { _GroupDesign = value; }
        }
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }
    }
}
