/*
 * Holds the string keys for document body values as compile-time constants, each value being its
 * member name in capitals. The sealed class has no behavior of its own: code reads the keys as
 * DocBodyIds.X.
 */
namespace QuataVik.SME.Trade.Common.Constants
{
    public sealed class DocBodyIds
    {
        /// <summary>
        /// Being const, these values are copied into calling code when it is compiled, so changing
        /// one means rebuilding those callers too.
        /// </summary>
        public const string MaxRowID = "MAXROWID";
        public const string SupplyDate = "SUPPLYDATE";
        public const string StorageIncome = "STORAGEINCOME";
        public const string BookNum = "BOOKNUM";
        public const string BookPage = "BOOKPAGE";
        public const string BookLine = "BOOKLINE";
        public const string TransportationMethod = "TRANSPORTATIONMETHOD";
        public const string Chief = "CHIEF";
        public const string Mediator = "MEDIATOR";
        public const string Allower = "ALLOWER";
        public const string PriceType = "PRICETYPE";
        public const string MotorVehicle = "MOTORVEHICLE";
        public const string Brand = "BRAND";
        public const string LicensePlate = "LICENSEPLATE";
        public const string IsMade = "ISMADE";
        public const string Confirmed = "CONFIRMED";
    }
}
