/*
 * Describes one gift card package option as a plain mutable record. Its properties only wrap
 * private backing fields, with no checks or calculation.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorGiftCardPackageType
    {
        private int _Id;
        private string _Name;
        private decimal _PackageAmount;
        private string _Image;
        /// <summary>
        /// Two separate delivery fees are kept, one for Armenia and one for Yerevan. Nothing here
        /// chooses between them or adds either to PackageAmount, and all three decimals start at 0.
        /// </summary>
        private decimal _DeliveryAmountInArmenia;
        private decimal _DeliveryAmountInYerevan;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public decimal PackageAmount
        {
            get { return _PackageAmount; }
            set { _PackageAmount = value; }
        }

        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public decimal DeliveryAmountInArmenia
        {
            get { return _DeliveryAmountInArmenia; }
            set { _DeliveryAmountInArmenia = value; }
        }

        public decimal DeliveryAmountInYerevan
        {
            get { return _DeliveryAmountInYerevan; }
            set { _DeliveryAmountInYerevan = value; }
        }
    }
}
