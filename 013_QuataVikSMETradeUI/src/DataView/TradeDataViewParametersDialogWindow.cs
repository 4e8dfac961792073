/*
 * Parameters dialog base for trade views. It adds a helper that builds partner and contract
 * controls on this dialog, and a check of a report date against the actualness date.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using System.Windows;
using QuataVik.SME.Trade.Common.Parameters;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

public class TradeDataViewParametersDialogWindow(IDataView idv, Window? owner = null) : DataViewParametersDialogWindow(idv, owner) {
    #region Специфические методы для расширений

    public PartnerContractGroupControls AddPartnerContractGroupControls() {
        return new PartnerContractGroupControls(this);
    }

    /// <summary>
    /// Returns false only when the actualness check is on, the date is after the actualness date,
    /// and the user answers No. Yes is the default button, and a date equal to the actualness date
    /// passes without asking.
    /// </summary>
    public static bool CheckPeriodForActualness(DateOnly date) {
        if (Settings.ParametersService.CheckActualnessDateForReports()) {
            var actualnessDate = Settings.ParametersService.ActualnessDate();
            if (date > actualnessDate) {
                if (MessageBox.Show(TradeResources.CheckReportActualnessDate, Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No) {
                    return false;
                }
            }
        }
        return true;
    }
    #endregion
}
