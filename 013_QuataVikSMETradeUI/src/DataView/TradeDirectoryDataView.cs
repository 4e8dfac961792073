/*
 * Base for trade directory views with keyed rows, adding barcode row search. Scanner reads focus
 * the matching row in MTCodeColumnName, and F2 or the context menu runs the search dialog. The
 * preserve-selection option is read lazily from saved dialog values, cached, and replaced by
 * whatever the user picks in the search.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.Helpers;
using System;

namespace QuataVik.SME.Trade.UI.DataView {
    public abstract class TradeDirectoryDataView<R, P> : DirectoryDataView<R, P>
        where R : ExtendableRow, IRowWithKey, new()
        where P : class, new() {
        #region Macro

        // Используется для макроса для поиска строки по штрихкоду.
        // Сообщает о необходимости использовать предоставление пользователю выбора: массив тары/архив MT.
        private bool? _preservePreviousSelectionByBarcodeFind;

        // Используется для макроса для поиска строки по штрихкоду.
        // Когда объединен массив тары/архив MT, то не нужно искать по массиву тары.
        // Позволяет в macrosettings.xml указать поведение поиска.
        protected bool PreservePreviousSelectionByBarcodeFind {
            get {
                // The saved value is looked up under the upper-cased key
                // PRESERVEPREVIOUSSELECTION; with no values or no such key the option is false,
                // and after the first read the cached value is returned until a search sets it.
                if (!_preservePreviousSelectionByBarcodeFind.HasValue) {
                    var values = Settings.DialogService.GetValues("FindRowByBarCodeDialog");
                    if (values?.Values != null &&
                        values.Values.TryGetValue("PreservePreviousSelection".ToUpper(), out var parameterValue)) {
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

            // Offered only for a focused row and when the view allows barcode search.
            if (dataViewPanel.FocusedRow() != null && AllowFindRowByMTBarcode) {
                dataViewPanel.AddContextFunction("ContextFunctions", "FindRowByBarcode", QuataVik.SME.Common.Resources.SearchByBarcodeContextMenu, FindRowByBarcode, "", "", true, true, null, false);
            }
        }

        public override void OnScanner(string scannerData) {
            if (AllowFindRowByMTBarcode) {
                // A scan applies the cached option directly, without a dialog.
                InitContextFunctionsHelper.FocusRowByBarcode(scannerData, MTCodeColumnName, PreservePreviousSelectionByBarcodeFind);
            }
        }

        /// <summary>
        /// Errors from the F2 search are caught and reported.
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
        /// Context menu action; it stores the user's choice so later scans use it.
        /// </summary>
        private void FindRowByBarcode() {
            InitContextFunctionsHelper.FindRowByBarcode(MTCodeColumnName, out var preservePreviousSelection);
            PreservePreviousSelectionByBarcodeFind = preservePreviousSelection;
        }
        #endregion
    }
}
