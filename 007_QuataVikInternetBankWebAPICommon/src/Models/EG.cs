/*
 * Extends Application with a gift-card request: the payer account, the card type, how the card is
 * received, and branch or address details. It also carries the delivery fee, the amount, contact
 * data and an optional other recipient. Every field is a plain property with no validation, so
 * nothing here ties the fields to one another.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	using QuataVik.OnlineBanking.Common.Alronor;

	public class EG : Application
    {
        private string _PayerAcc;
        private int _CardType;
        private string _CardTypeName;
        private AlronorGiftCardReceivingType _ReceiveType;
        private int _PackageType;
        private string _BranchCode;
        private string _BranchName;
        private string _RegionCode;
        private string _CommunityCode;
        private string _Address;
        private string _DisplayDeliveryAddress;
        private decimal _DeliveryAmount;
        private decimal _Amount;
        private string _Email;
        private string _PhoneNumber;
        private string _Passport;
        private bool _IsForAnotherPerson;
        private string _AnotherPersonFirstName;
        private string _AnotherPersonLastName;

		public EG()
        {
		}

		public string PayerAcc { get => _PayerAcc; set => _PayerAcc = value; }

		/// <summary>
		/// The numeric card type and CardTypeName are set separately, and nothing here keeps them
		/// matched.
		/// </summary>
		public int CardType { get => _CardType; set => _CardType = value; }
		public string CardTypeName { get => _CardTypeName; set => _CardTypeName = value; }
		/// <summary>
		/// The receiving type sits beside both the branch fields and the address fields, but
		/// nothing here clears or requires either group for a given ReceiveType.
		/// </summary>
		public AlronorGiftCardReceivingType ReceiveType { get => _ReceiveType; set => _ReceiveType = value; }

		public int PackageType { get => _PackageType; set => _PackageType = value; }
		public string BranchCode { get => _BranchCode; set => _BranchCode = value; }
		public string BranchName { get => _BranchName; set => _BranchName = value; }
		public string RegionCode { get => _RegionCode; set => _RegionCode = value; }
		public string CommunityCode { get => _CommunityCode; set => _CommunityCode = value; }
		public string Address { get => _Address; set => _Address = value; }
		public string DisplayDeliveryAddress { get => _DisplayDeliveryAddress; set => _DisplayDeliveryAddress = value; }

		/// <summary>
		/// The delivery fee is held apart from Amount; nothing here adds the two together, and both
		/// read 0 when never set.
		/// </summary>
		public decimal DeliveryAmount { get => _DeliveryAmount; set => _DeliveryAmount = value; }

		public decimal Amount { get => _Amount; set => _Amount = value; }
		public string Email { get => _Email; set => _Email = value; }
		public string PhoneNumber { get => _PhoneNumber; set => _PhoneNumber = value; }
		public string Passport { get => _Passport; set => _Passport = value; }
		/// <summary>
		/// The flag defaults to false, and the other person's first and last names below are
		/// neither required nor cleared by it.
		/// </summary>
		public bool IsForAnotherPerson { get => _IsForAnotherPerson; set => _IsForAnotherPerson = value; }
		public string AnotherPersonFirstName { get => _AnotherPersonFirstName; set => _AnotherPersonFirstName = value; }
		public string AnotherPersonLastName { get => _AnotherPersonLastName; set => _AnotherPersonLastName = value; }
	}
}
