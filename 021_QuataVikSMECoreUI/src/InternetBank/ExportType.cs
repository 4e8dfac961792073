/*
 * Internet bank export kinds; only the first is numbered, so the others follow as 2 and 3.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public enum ExportType
    {
        InternetBank = 1,
        InternetBankPayOrderXML,
        InternetBankPassPayXML,
    }
}
