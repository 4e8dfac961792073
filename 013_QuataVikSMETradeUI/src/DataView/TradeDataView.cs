/*
 * Base data view for trade journals that adds barcode search for material rows. When a view
 * enables AllowFindRowByMTBarcode, a scanner read focuses the matching row in the column named by
 * MTCodeColumnName. F2 or the context menu item runs the search, and the preserve-selection option
 * chosen there is kept for later scans. That option is loaded once from saved dialog values and
 * cached in a nullable field.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.DataView;

public abstract class TradeDataView<R, P> : DataView<R, P>
    where R: ExtendableRow, new()
     where P : class, new() {
	
    #region Macro
    
    // Используется для макроса для поиска строки по штрихкоду.
    // Сообщает о необходимости использовать предоставление пользователю выбора: массив тары/архив MT.
    private bool? _preservePreviousSelectionByBarcodeFind;

    /// <summary>
    /// These default to false and null; a derived view overrides them to turn the search on and
    /// name the code column.
    /// </summary>
    protected virtual bool AllowFindRowByMTBarcode { get; }
    protected virtual string MTCodeColumnName { get; }

    // Используется для макроса для поиска строки по штрихкоду.
    // Когда объединен массив тары/архив MT, то не нужно искать по массиву тары.
    // Позволяет в macrosettings.xml указать поведение поиска.
    protected bool PreservePreviousSelectionByBarcodeFind {
        // Null means not loaded yet. The first read takes the saved FindRowByBarCodeDialog value
        // under the exact key PreservePreviousSelection, or false when it is missing, and keeps it
        // until a search sets a new value.
        get {
            if (!_preservePreviousSelectionByBarcodeFind.HasValue) {
                var values = Settings.DialogService.GetValues("FindRowByBarCodeDialog");
                if (values?.Values != null &&
                    values.Values.TryGetValue("PreservePreviousSelection", out var parameterValue)) {
                    _preservePreviousSelectionByBarcodeFind = parameterValue.CBool();
                }
                else {
                    _preservePreviousSelectionByBarcodeFind = false;
                }
            }

            return _preservePreviousSelectionByBarcodeFind.Value;
        }

        set => _preservePreviousSelectionByBarcodeFind = value;
    }

    public override void InitContextFunctions() {
        base.InitContextFunctions();
        var dataViewPanel = Settings.HostingEnvironment.CurrentViewPanel;

        // The menu item needs a focused row as well as the search being enabled.
        if (dataViewPanel.FocusedRow() != null && AllowFindRowByMTBarcode) {
            dataViewPanel.AddContextFunction("ContextFunctions", "FindRowByBarcode", QuataVik.SME.Common.Resources.SearchByBarcodeContextMenu, FindRowByBarcode, "", "", true, true, null, false);
        }
    }

    public override void OnScanner(string scannerData) {
        if (AllowFindRowByMTBarcode) {
            // A scan uses the cached option without showing a dialog.
            InitContextFunctionsHelper.FocusRowByBarcode(scannerData, MTCodeColumnName, PreservePreviousSelectionByBarcodeFind);
        }
    }

    /// <summary>
    /// F2 reports errors through the error handler; the context menu action below has no handler of
    /// its own.
    /// </summary>
    public override void OnF2() {
        try {
            if (AllowFindRowByMTBarcode) {
                InitContextFunctionsHelper.FindRowByBarcode(MTCodeColumnName, out var preservePreviousSelection);
                PreservePreviousSelectionByBarcodeFind = preservePreviousSelection;
            }
        }
        catch (Exception ex) {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Context menu action; the option chosen in the search replaces the cached one.
    /// </summary>
    private void FindRowByBarcode() {
        InitContextFunctionsHelper.FindRowByBarcode(MTCodeColumnName, out var preservePreviousSelection);
        PreservePreviousSelectionByBarcodeFind = preservePreviousSelection;
    }
    #endregion
}
