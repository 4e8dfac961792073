/*
 * Maps cash-register payment type captions to string codes and back. It also maps a separate short
 * numbering of non-cash payment methods to captions. A static list holds the selectable captions;
 * it is filled in the static constructor and refilled on every GetPaymentTypes call. The caption
 * codes are 1 and 10 to 16, and unknown input falls to "0" or an empty string.
 */
namespace QuataVik.SME.Trade.Common.Helpers;
public class ECRPaymentTypesDataHelper
{
    /// <summary>
    /// Shared by all callers. Its first entry is an empty caption, placed before the eight named
    /// payment types.
    /// </summary>
    private static readonly List<string> values;
    static ECRPaymentTypesDataHelper()
    {
        values = new List<string>();
        InitValues();
    }
    private static void InitValues()
    {
        // Clearing first keeps the list at nine entries however many times it is refilled.
        values.Clear();
        values.Add(string.Empty);
        values.Add(SME.Common.Resources.CardPayment);
        values.Add(SME.Common.Resources.Telcell);
        values.Add(SME.Common.Resources.EasyPay);
        values.Add(SME.Common.Resources.MobiDram);
        values.Add(SME.Common.Resources.Idram);
        values.Add(SME.Common.Resources.StakProcessing);
        values.Add(SME.Common.Resources.FastShift);
        values.Add(SME.Common.Resources.TeamPay);
    }
    public static IEnumerable<string> GetPaymentTypes()
    {
        InitValues();
        return values;
    }
    public static string GetPaymentTypeCodeByCaption(string caption)
    {
        // Resource captions are not compile-time constants, so each case compares through a guard.
        // The first match wins, and null or unmatched text returns "0".
        switch (caption)
        {
            case var value when value == SME.Common.Resources.CardPayment:
                return "1";
            case var value when value == SME.Common.Resources.Telcell:
                return "10";
            case var value when value == SME.Common.Resources.EasyPay:
                return "11";
            case var value when value == SME.Common.Resources.MobiDram:
                return "12";
            case var value when value == SME.Common.Resources.Idram:
                return "13";
            case var value when value == SME.Common.Resources.StakProcessing:
                return "14";
            case var value when value == SME.Common.Resources.FastShift:
                return "15";
            case var value when value == SME.Common.Resources.TeamPay:
                return "16";
        }
        return "0";
    }
    public static string GetPaymentMethodTypeCaptionByCode(short Type)
    {
        // This numbering differs from the string codes: 11 here gives CardPayment, while
        // GetPaymentTypeCaptionByCode("11") gives EasyPay.
        switch (Type)
        {
            case 1:
                // Codes 1 to 4 and 10 take their text from NonCashPaymentType values through
                // string interpolation rather than from resources.
                return $"{SME.Common.Constants.Common.NonCashPaymentType.ARCA}";
            case 2:
                return $"{SME.Common.Constants.Common.NonCashPaymentType.VISA}";
            case 3:
                return $"{SME.Common.Constants.Common.NonCashPaymentType.MASTER}";
            case 4:
                return $"{SME.Common.Constants.Common.NonCashPaymentType.AMEX}";
            case 10:
                return $"{SME.Common.Constants.Common.NonCashPaymentType.MIR}";
            case 5:
                return SME.Common.Resources.PayX;
            case 6:
                return SME.Common.Resources.Idram;
            case 7:
                return SME.Common.Resources.InecoPay;
            case 8:
                return SME.Common.Resources.EasyPay;
            case 9:
                return SME.Common.Resources.Telcell;
            case 11:
                return SME.Common.Resources.CardPayment;
            case 0:
                return string.Empty;
            default:
                return string.Empty;
        }
    }
    public static string GetPaymentTypeCaptionByCode(string code)
    {
        // Surrounding spaces are ignored, so " 12 " yields MobiDram. A null code throws on Trim,
        // and "0" or any unknown code gives an empty caption.
        switch (code.Trim())
        {
            case "1":
                return SME.Common.Resources.CardPayment;
            case "10":
                return SME.Common.Resources.Telcell;
            case "11":
                return SME.Common.Resources.EasyPay;
            case "12":
                return SME.Common.Resources.MobiDram;
            case "13":
                return SME.Common.Resources.Idram;
            case "14":
                return SME.Common.Resources.StakProcessing;
            case "15":
                return SME.Common.Resources.FastShift;
            case "16":
                return SME.Common.Resources.TeamPay;
            default:
                return string.Empty;
        }
    }
}
