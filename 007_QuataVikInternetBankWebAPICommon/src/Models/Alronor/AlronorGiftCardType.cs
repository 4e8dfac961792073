/*
 * Describes one gift card type as a plain mutable record. Every property only reads or writes its
 * backing field, so no rule links the values it holds.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorGiftCardType
    {
        private int _Code;
        private string _Name;
        private decimal _DeliveryAmount;
        private string _Icon;
        /// <summary>
        /// MaxAmount and MinAmount are stored independently with no range check, and both default
        /// to 0.
        /// </summary>
        private decimal _MaxAmount;
        private decimal _MinAmount;
        /// <summary>
        /// PartnerHas and BankHas are separate flags, both false by default. Either, both or
        /// neither may be set.
        /// </summary>
        private bool _PartnerHas;
        private bool _BankHas;

        public int Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public decimal DeliveryAmount
        {
            get { return _DeliveryAmount; }
            set { _DeliveryAmount = value; }
        }

        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        public decimal MaxAmount
        {
            get { return _MaxAmount; }
            set { _MaxAmount = value; }
        }

        public decimal MinAmount
        {
            get { return _MinAmount; }
            set { _MinAmount = value; }
        }

        public bool PartnerHas
        {
            get { return _PartnerHas; }
            set { _PartnerHas = value; }
        }

        public bool BankHas
        {
            get { return _BankHas; }
            set { _BankHas = value; }
        }
    }
}
