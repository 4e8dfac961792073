/*
 * Byte codes 0 to 13 for failures in the Aswa flow. They cover vehicle lookup, insurance and bank
 * data, offer confirmation, phone and email formats, duration, contract updates and accounts.
 * Because VehicleNotFound is 0, an unassigned value reads as that failure.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AswaFailedResult : byte
    {
        VehicleNotFound = 0,
        VehicleNotFoundForCurrentClient = 1,
        BonusMalusNotFound = 2,
        VehicleUseTypesNotFound = 3,
        InsuranceCompaniesNotFound = 4,
        BanksNotFound = 5,
        InsuranceCompanyOffersNotFound = 6,
        ConfirmOfferFailed = 7,
        InvalidPhoneNumberFormat = 8,
        InvalidEmailFormat = 9,
        InvalidInsuranceDuration = 10,
        UpdateContractInfoFailed = 11,
        InvalidDefaultAccount = 12,
        InvalidVehicleUseType = 13
    }
}
