/*
 * Toolbar handlers and the specification row type for the bill document window. The settings
 * dialog fills five check boxes from the window's current options and writes them back only when
 * the user confirms. File import clears the goods list, the selected parties and the row counter,
 * then adds one row per imported line. The discount-steps toggle shows or hides the discount log
 * group, and label printing fills the document before it opens the print dialog. The row type
 * registers its validators once, from its static constructor: storage for goods, plus a
 * marking-count check when marking is in use.
 */
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using static QuataVik.SME.Trade.UI.Helpers.TerminalHelper;
using static QuataVik.SME.Trade.UI.Helpers.MarkingHelpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using CommunityToolkit.Mvvm.ComponentModel;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common;
using DevExpress.XtraEditors.DXErrorProvider;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using QuataVik.SME.Client;
    using QuataVik.SME.Common.Models.Documents;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Trade.Common;
    using QuataVik.SME.Trade.Common.Models.Documents;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using QuataVik.SME.Trade.UI.CustomUIElements;
    using QuataVik.SME.Trade.UI.Helpers;
    using DevExpress.Xpf.Bars;
    using Resources = QuataVik.SME.Common.Resources;
    using TradeResources = QuataVik.SME.Trade.Common.Resources;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;
    using CommonResources = QuataVik.SME.Common.Resources;
    
    /// <summary>
    /// This is the code-behind class for the specified view.
    /// </summary>
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        /// <summary>
        /// Each check box starts with the current value of its option, so opening the dialog and
        /// confirming without changes leaves every option as it was.
        /// </summary>
        private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogWindow dialog = new DialogWindow(null)
            {
                Caption = CommonResources.Settings
            };
            
            dialog.Owner = this;
            // Two group boxes are built, one for material and service options and one for partner
            // options. Each control below is added to one of them by passing that group.
            LayoutGroupExt materialsAndServices = dialog.AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "");
            materialsAndServices.Orientation = System.Windows.Controls.Orientation.Vertical;
            materialsAndServices.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            materialsAndServices.Header = TradeResources.MaterialsAndServices;
            materialsAndServices.View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox;
            LayoutGroupExt partners = dialog.AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "");
            partners.Orientation = System.Windows.Controls.Orientation.Vertical;
            partners.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            partners.Header = CommonResources.Partners;
            partners.View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox;
            CheckEditExt applyLastPriceControl = dialog.AddBooleanControl(materialsAndServices, "ApplyLastPrice", TradeResources.ApplyLastPrice);
            applyLastPriceControl.IsChecked = _applyLastPrice;
            CheckEditExt immediatlyEditRowControl = dialog.AddBooleanControl(materialsAndServices, "ImmediatlyEditRow", TradeResources.ImmediatlyEditRow);
            immediatlyEditRowControl.IsChecked = _immediatlyEditRow;
            CheckEditExt searchBarCodeInProperty1Control = dialog.AddBooleanControl(materialsAndServices, "SearchBarCodeInProperty1", TradeResources.SearchBarCodeInPartiesWithProperty1);
            searchBarCodeInProperty1Control.IsChecked = _searchBarCodeInProperty1;
            CheckEditExt distributByFEFOControl = dialog.AddBooleanControl(materialsAndServices, "DistributByFEFO", TradeResources.FEFODistibuteLong);
            distributByFEFOControl.IsChecked = _distributByFEFO;
            CheckEditExt useBuyerAddOrEditOptimalMode = dialog.AddBooleanControl(partners, "bUseBuyerAddOrEditQuickMode", TradeResources.UseBuyerAddOrEditQuickMode);
            useBuyerAddOrEditOptimalMode.IsChecked = UseBuyerAddOrEditQuickMode;
            // The options are copied back only when ShowDialog returns true, so a cancelled dialog
            // changes nothing.
            if (dialog.ShowDialog().Value)
            {
                _applyLastPrice = applyLastPriceControl.IsChecked.Value;
                _searchBarCodeInProperty1 = searchBarCodeInProperty1Control.IsChecked.Value;
                _immediatlyEditRow = immediatlyEditRowControl.IsChecked.Value;
                _distributByFEFO = distributByFEFOControl.IsChecked.Value;
                UseBuyerAddOrEditQuickMode = useBuyerAddOrEditOptimalMode.IsChecked.Value;
            }
        }
        #region BarButtons

        /// <summary>
        /// Loading replaces the whole goods list rather than appending to it. A missing storage
        /// code is thrown as an ASException, and the catch block passes it to the common error
        /// handler.
        /// </summary>
        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A read-only date, or one that fails validation, ends the import with no message.
                if (_date.IsReadOnly || !_date.DoValidate())
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(_storage.Code))
                {
                    throw new ASException(TradeResources.ErrorStorageFromFile);
                }

                // The user is asked only when rows already exist. The dialog defaults to No, and
                // answering No keeps the current list.
                if (_mtBillList.Count > 0 && MessageBox.Show(TradeResources.LoadMaterialsList, TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    return;
                }

                // The selected parties are cleared together with the rows. The row ID counter is
                // reset, so imported rows are numbered from the start again.
                _mtBillList.Clear();
                PO.MTExpDocSelectedPartiesList.Clear();
                _maxRowID = 0;

                TerminalHelper.TerminalImporter importer = new TerminalHelper.TerminalImporter(this);
                // For each imported line the callback passes the goods row, the unit from the
                // barcode row and the quantity to AddNewMTFromFile. The document total is
                // recalculated and the report is shown only when the import returns true.
                if (importer.ImportFromFile((quantity, goodRow, goodBarcodeRow) => AddNewMTFromFile(goodRow, goodBarcodeRow.QntUnit, quantity), false))
                {
                    CalculateDocumentSumma();
                    importer.ShowReport();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// The bar item's check state is kept in _showDiscCalcSteps, and the discount log group is
        /// shown or collapsed to match it.
        /// </summary>
        private void BarShowDiscCalcSteps_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            _showDiscCalcSteps = _barShowDiscCalcSteps.IsChecked.Value;

            if (_showDiscCalcSteps)
            {
                _lgDiscountLogs.Visibility = Visibility.Visible;
            }
            else
            {
                _lgDiscountLogs.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Does nothing when the list is empty. Otherwise FillDocument runs with a new StoreRequest
        /// before the label dialog is created with PO.
        /// </summary>
        protected void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_mtBillList.Count > 0)
            {
                FillDocument(new StoreRequest());
                PrintLabelDialog printLabelDialog = new PrintLabelDialog(this, PO, null);
                printLabelDialog.Invoke();
            }
        }
        #endregion

        public partial class MTBillSpecificationRow : MTInvoiceBaseSpecificationRow, IMarkableRow
        {
            /// <summary>
            /// Maps the three states of IsPartySelected: null gives an empty string, true the
            /// party-selected text, and false the auto-selection text.
            /// </summary>
            public string PartyMethodName
            {
                get
                {
                    if (!IsPartySelected.HasValue)
                        return "";

                    else if (IsPartySelected.Value)
                        return CommonResources.PartySelected;

                    else
                        return CommonResources.AutoSelection;
                }
            }

            /// <summary>
            /// The CommunityToolkit source generator turns this field into a MarkingHasMismatch
            /// property that raises change notifications. ValidateMarkingListCount is the only
            /// place that sets it.
            /// </summary>
            [ObservableProperty]
            private bool markingHasMismatch;

            /// <summary>
            /// Guard flag that ValidateMarkingListCount sets while it runs on this row.
            /// </summary>
            internal bool _isUpdatingMarking;

            /// <summary>
            /// Runs once for the type. The base invoice validators are extended, and the marking
            /// validator is added only if UseMarking returns true at the moment the type is first
            /// used.
            /// </summary>
            static MTBillSpecificationRow()
            {
                Dictionary<string, Action<DocumentGridRow, ErrorInfo>> propertyValidators = GetInvoiceBasePropertyValidators();

                propertyValidators.Add(nameof(Storage), (DocumentGridRow row, ErrorInfo info) => ValidateStorage((MTBillSpecificationRow)row, info));

                if (Settings.ParametersService.UseMarking())
                {
                    propertyValidators.Add(nameof(MarkingStatus), (DocumentGridRow row, ErrorInfo info) => ValidateMarkingListCount((MTBillSpecificationRow)row, info));
                }
                RegisterPropertyValidators(typeof(MTBillSpecificationRow), true, propertyValidators);
            }

            /// <summary>
            /// Only rows whose item type is a good must have a storage. Other item types skip the
            /// check.
            /// </summary>
            private static void ValidateStorage(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
            {
                if (row.ItemType == GoodsTypesSE.Good.Value)
                {
                    TradePropertyValidator.ValidateStorage(row.Storage, info, CommonResources.Storage, true);
                }
            }

            /// <summary>
            /// Compares the number of marking codes with the row quantity, using the material's
            /// cache entry.
            /// </summary>
            private static void ValidateMarkingListCount(MTBillSpecificationRow row, ErrorInfo info)
            {
                // A nested call on the same row returns at once while this one is still in
                // progress.
                if (row._isUpdatingMarking)
                {
                    return;
                }

                row._isUpdatingMarking = true;

                // The flag is cleared first, so a row whose counts now agree loses an earlier
                // mismatch.
                row.MarkingHasMismatch = false;

                MaterialCacheRow materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);

                // The check applies only to markable rows whose material is in the cache and is
                // not sold by weight. For example, with quantity 3: five codes give a critical
                // error, two codes give no error, and either case sets the mismatch flag when
                // CheckMarking is on.
                if (row.IsRowMarkable && materialCacheRow != null && !materialCacheRow.IsWeight && row.MarkingList.Count != row.Quantity)
                {
                    if (row.MarkingList.Count > row.Quantity)
                    {
                        info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                        info.ErrorText = CommonResources.GreaterMarkingListCount;
                    }

                    // The mismatch flag is set whether there are too many codes or too few, unlike
                    // the error, which is set only when there are too many.
                    if (materialCacheRow.CheckMarking)
                    {
                        row.MarkingHasMismatch = true;
                    }
                }

                row._isUpdatingMarking = false;
            }
        }

        #region  PoleDisplayHandle

        /// <summary>
        /// Delegate types for clearing and updating the info panel and the pole display, each
        /// matching the signature of the operation it carries.
        /// </summary>
        private delegate void DelegateClearInfoPanel();

        private delegate void DelegateClearPoleDisplay(bool clearAll, string messageForPoleDisplay = "");

        private delegate void DelegateSetBuyerInfoToPoleDisplay(string buyerCode, string buyerName, string contractCode, decimal currentAccumulatedBonus, decimal currentBonusRemain);

        private delegate void DelegateSetChangeInfoToPoleDisplay(decimal change);

        private delegate void DelegateSetRowCountInfoToPoleDisplay(int rowCount);

        private delegate void DelegateSetRowInfoToInfoPanel(MTBillSpecificationRow row);

        private delegate void DelegateSetRowInfoToPoleDisplay(MTBillSpecificationRow row);

        /// <summary>
        /// Carries the figures for the total screen of the pole display: the document total, the
        /// discount, the cash, non-cash, bonus, prepayment and credit parts, and the sum still to
        /// pay.
        /// </summary>
        private delegate void DelegateSetTotalInfoToPoleDisplay(decimal total, decimal discountSum, decimal cashSum, decimal nonCashSum, decimal usedBonusSum, decimal fromPrePaySumm, decimal creditSaleSumm, decimal sumForPay);

        private delegate void RowInfoChangeEventHandler(MTBillSpecificationRow row);
        #endregion
    }
}
