/*
 * Which SWIFT bank detail is meant: name, address, city or country. Name is 0 and so is the
 * default.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BankSwiftInfoTypes : byte
    {
        Name = 0,
        Address = 1,
        City = 2,
        Country = 3
    }
}
