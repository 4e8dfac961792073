/*
 * Holds single-digit string codes, 1 to 8, that label payer information in a foreign payment, such
 * as name, address, birth details and identification numbers.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ForeignPaymentPayerInfoCode
{
    public const string Name = "1";
    public const string Address = "2";
    public const string CountryTown = "3";
    public const string BirthDate = "4";
    public const string BirthPlace = "5";
    public const string CustomerIdentificationNumber = "6";
    public const string NationalIdentityNumber = "7";
    public const string AdditionalInformation = "8";
}
