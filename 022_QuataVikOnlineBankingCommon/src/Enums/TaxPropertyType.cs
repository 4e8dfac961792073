/*
 * Property kinds where Land jumps to 7 and GarbageCollection follows at 8, leaving 4–6 unnamed.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum TaxPropertyType : byte
    {
        NotSet,

        Transport,
        Realty,
        WaterTransport,
        Land = 7,
        GarbageCollection
    }
}
