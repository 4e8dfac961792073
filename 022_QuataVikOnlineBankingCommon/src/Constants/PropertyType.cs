/*
 * Lower-case string codes for kinds of property. The values do not copy the names; for example,
 * Vehicle is stored as "vehicles".
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PropertyType
    {
        public const string Vehicle = "vehicles";
        public const string RealEstate = "real_estate";
        public const string GarbageCollection = "garbage";
    }
}
