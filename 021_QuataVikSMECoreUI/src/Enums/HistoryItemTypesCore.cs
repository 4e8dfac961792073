/*
 * Lists the kinds of history items with fixed numbers: 0 to 4 form one block and 100 to 108
 * another, with gaps left unused.
 */
namespace QuataVik.SME.Core.UI.Enums
{
    public enum HistoryItemTypesCore
    {
        NothingToDo = 0,
        CheckServerDate = 1,
        UpdateAvailable = 2,
        SupportWarning = 3,
        Backup = 4,
        ImportExchangeRates = 100,
        Document = 101,
        Directory = 102,
        UpdateCPACodesFromB2B = 103,
        OfflineDocsSending = 104,
        UpdateBanksFromB2B = 108
    }
}
