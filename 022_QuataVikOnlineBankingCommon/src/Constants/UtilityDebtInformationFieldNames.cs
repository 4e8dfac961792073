/*
 * Field names found in utility debt information. Each value is spelled exactly like its constant,
 * so nameof on a member yields the same string. The names cover meter readings and their dates,
 * the unit price, and the nearest payment's date, fee, interest and principal, plus the remaining
 * principal.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class UtilityDebtInformationFieldNames
    {
        public const string Meter = "Meter";
        public const string Date = "Date";
        public const string Indication = "Indication";
        public const string DateOfPrevInd = "DateOfPrevInd";
        public const string PrevIndication = "PrevIndication";
        public const string UnitPrice = "UnitPrice";
        public const string NearPaymentDate = "NearPaymentDate";
        public const string NearServiceFee = "NearServiceFee";
        public const string NearInterest = "NearInterest";
        public const string NearPrincipal = "NearPrincipal";
        public const string RemainingPrincipalAmount = "RemainingPrincipalAmount";
    }
}
