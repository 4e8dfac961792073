/*
 * Builds and drives a document window that holds a dated, numbered group of partner rows in one
 * chosen currency, each row with a partner, a contract and a sum kept in two forms: Summa and
 * SummaNCC. ConstructUI creates the header controls, the grid and its columns, and wires every
 * event through SafeDocumentEventHandler; the other methods react to those events. Currency and
 * exchange rate are shared state: while rows exist the currency is normally locked. A rate change
 * recomputes SummaNCC for all rows, and editing either sum derives the other. Ribbon buttons for a
 * documents journal and a partner operations journal get their parameters from the loaded
 * document.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using DevExpress.Xpf.Grid;
using System;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Banks_and_Cashes
{
    [DocumentWindow(28)]
    public class PartnerGroupCorrectWindow : PartnerBonusGroupCorrectBaseWindow<PartnerRemGroupCorrect>
    {
        /// <summary>
        /// Default and minimum window sizes; the minimums let the window shrink to 400 by 170.
        /// </summary>
        protected override double WidthValue => 630;

        protected override double HeightValue => 370;

        protected override double MinWidthValue => 400;

        protected override double MinHeightValue => 170;

        public PartnerGroupCorrectWindow() : base()
        {
        }

        public PartnerGroupCorrectWindow(PartnerRemGroupCorrect doc) : base(doc)
        {
        }

        protected override void ConstructUI()
        {
            // The base window's controls are built first, and the controls below are added after
            // them.
            base.ConstructUI();

            // The date and document number sit together in a vertical group box; the other
            // controls are added with a null group.
            var headerGroup = AddLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Orientation.Vertical);
            _date = AddDateControl(headerGroup, Definition.Fields["DocDate"]);
            _date.Margin = new System.Windows.Thickness(0, 0, 10, 0);
            // A date change is handled by Date_EditValueChanged.
            _date.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;
            _docNum = AddButtonEditControl(headerGroup, Definition.Fields["DocNum"]);
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
            // The magic button on the number field offers the next document numbers, through
            // DocNum_MagicClick.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;

            // The currency list is built with new Currency(true).
            _currCode = AddDropDownControl(null, Definition.Fields["CurrCode"], new Currency(true));
            // A currency change fetches a new exchange rate and shows or hides the SummaNCC
            // column, through ChangedCurrCodeOrDate.
            _currCode.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;

            _currExChngRate = AddExchangeRateControl(null, Definition.Fields["ExchangeRate"]);
            _currExChngRate.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;

            // The grid stretches to fill the window and is marked required.
            _partRemGrid = AddGrid(null, Definition.Grids["PartRemList"], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch);
            _partRemGrid.Name = "PartRemGrid";
            _partRemGrid.IsRequired = true;
            _partRemTableView = _partRemGrid.View;
            // The AddingRow, DeletedRow and CellValueChanged handlers below keep _partRemList, the
            // currency lock and the paired sums in step.
            _partRemGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(PartRemGrid_AddingRow, this).Handler;
            _partRemGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(PartRemGrid_DuplicatingRow, this).Handler;
            _partRemGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(PartRemGrid_ClickDropDown, this).Handler;
            _partRemGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(PartRemGrid_DeletedRow, this).Handler;
            _partRemGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(PartRemGrid_AddingRowWithDialog, this).Handler;
            _partRemGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(PartRemGrid_DuplicatingRowWithDialog, this).Handler;
            _partRemGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(PartRemGrid_EditingRowWithDialog, this).Handler;
            _partRemTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(PartRemTableView_CellValueChanged, this).Handler;
            _partRemTableView.FocusedRowHandleChanged += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(PartRemTableView_FocusedRowHandleChangedEventArgs, this).Handler;
            _partRemTableView.ShowingEditor += new SafeDocumentEventHandler<ShowingEditorEventArgs>(PartRemTableView_ShowingEditor, this).Handler;

            // Partner code column; picking a partner fills the name and default contract in
            // PartRemTableView_CellValueChanged.
            _partCodeCol = _partRemGrid.AddDropDownColumn(Definition.Grids["PartRemList"].Columns["PartCode"],
                        new PartnersFilter(), true);
            var partName = _partRemGrid.AddStringColumn(Definition.Grids["PartRemList"].Columns["PartName"], true);
            // The partner name is filled from the partner cache, so the user cannot edit it.
            partName.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            partName.Width = 225;
            // The contract column starts with an unfiltered contract list. Its DataView is
            // replaced with one filtered by partner and currency whenever the partner or the
            // focused row changes.
            _contractCol = _partRemGrid.AddDropDownColumn(Definition.Grids["PartRemList"].Columns["Contract"], new Contracts("", "", false), false, true);
            _summaCol = _partRemGrid.AddNumberColumn(Definition.Grids["PartRemList"].Columns["Summa"], true, true);
            _summaNCCCol = _partRemGrid.AddNumberColumn(Definition.Grids["PartRemList"].Columns["SummaNCC"], true, true);

            // Starts the row list empty. SetControlsReadonly, AddingRow and DeletedRow test its
            // count to decide whether the currency may change.
            _partRemList = new();

            // The comment box offers the standard comment captions from the trade cache but is a
            // combo box, so other text can also be typed.
            var comments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            _comment = AddComboBoxControl(null, Definition.Fields["Comment"], comments);

            _owner = AddDropDownControl(null, Definition.Fields["Owner"], new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // For a non-admin user, when the parameters deny access to other owners' documents,
            // the whole layout item is collapsed. This hides the label as well as the owner
            // drop-down.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            // Points the jump button at the journal for this document's type. Start and end date
            // are both the document date, a one-day range, and the row with this document's ISN is
            // selected.
            _barButtonJumpTo.PropertyWithValues = new()
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // In document-list view mode, nothing below applies and only the base read-only
            // settings are kept.
            if (_viewMode == WindowViewMode.ViewDocsList)
            {
                return;
            }
            // The currency can be changed only while the grid has no rows, or in EditListDoc mode.
            // Otherwise sums already entered would no longer match it.
            if (_partRemList.Count == 0 || _viewMode == WindowViewMode.EditListDoc)
            {
                _currCode.IsReadOnly = false;
            }
            else
            {
                _currCode.IsReadOnly = true;
            }

            // For AMD no conversion is done: the rate cannot be edited and the SummaNCC column is
            // hidden and left out of the column chooser.
            bool isAmd = Convert.ToBoolean(_currCode.Code == "AMD");
            _currExChngRate.IsReadOnly = isAmd;
            _summaNCCCol.Visible = !isAmd;
            _summaNCCCol.ShowInColumnChooser = _summaNCCCol.Visible;
        }

        /// <summary>
        /// Sets up the rate for the current currency and date. An empty, AMD or invalid currency
        /// gives a fixed read-only 1/1 rate and hides SummaNCC. Any other currency gets an editable
        /// rate fetched from the trade service.
        /// </summary>
        private void ChangedCurrCodeOrDate()
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code)
                            || _currCode.Code == "AMD"
                            || !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                // Rate and Base of 1 make the currency and SummaNCC sums equal for each row.
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
                _summaNCCCol.Visible = false;
                _summaNCCCol.ShowInColumnChooser = false;
            }
            else
            {
                _summaNCCCol.Visible = true;
                _summaNCCCol.ShowInColumnChooser = true;
                _currExChngRate.IsReadOnly = false;

                try
                {
                    // The rate is looked up for the document date, so a missing date cannot be
                    // handled here.
                    if (_date.DoValidate())
                    {
                        var curExch = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue!.Value);
                        _currExChngRate.Rate = curExch.Rate;
                        _currExChngRate.Base = curExch.Base;
                    }
                    else
                    {
                        // The exception is caught just below and passed to Settings.ErrorHandler;
                        // the rate keeps its previous value.
                        throw new ASException(CommonResources.ValidateEmptyDate);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
            }
            // Validation runs in both branches, so the rate control's valid state is refreshed
            // even when the lookup failed.
            _currExChngRate.DoValidate();
        }

        private void CurrCode_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            ChangedCurrCodeOrDate();
        }

        private void CurrExChngRate_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Recomputes SummaNCC from Summa for every row, but only when the rate is valid and
            // Base is not zero. Otherwise the existing sums stay as they are.
            if (_currExChngRate.DoValidate() && _currExChngRate.Base != 0)
            {
                foreach (var partRemSpec in _partRemList)
                {
                    partRemSpec.SummaNCC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(partRemSpec.Summa, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
                }
                // The grid is refreshed once, after all rows are updated.
                _partRemGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// A row may be added only when a currency is chosen and found in the currency cache. On
        /// failure the focus moves to the currency and an ASException stops the add.
        /// </summary>
        protected void PartRemGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_currCode.Code))
            {
                _currCode.SetFocus();
                throw new ASException(Trade.Common.Resources.ValidateEmptyCurrCode);
            }
            else
            {
                if (Settings.CoreCacheService.Currency.GetItem(_currCode.Code, false) == null)
                {
                    _currCode.SetFocus();
                    throw new ASException(string.Format(Trade.Common.Resources.NotInCurr, _currCode.Code));
                }
            }

            // The new row goes at the end of the list and its index is returned. With two rows
            // present, the new row gets RowNumber 2 and the count becomes 3.
            _partRemList.Add(new());
            e.RowNumber = _partRemList.Count - 1;
            // This is always true after the add, so adding the first row locks the currency.
            _currCode.IsReadOnly = _partRemList.Count > 0;
        }

        /// <summary>
        /// When the contract column's drop-down is clicked, a contract browser opens, filtered by
        /// the row's partner and the document currency.
        /// </summary>
        private void PartRemGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                var currentRow = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
                if (e.Column == _contractCol && currentRow != null)
                {
                    var contracts = new Contracts(currentRow.PartCode, _currCode.Code, false);
                    var modalBrowser = new ModalBrowser(contracts, false, true)
                    {
                        LookUpValue = e.Value,

                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    if (modalBrowser.Show())
                    {
                        // The chosen contract's value becomes the cell value; if the browser is
                        // cancelled, the cell is left unchanged.
                        e.NewValue = contracts.ValueMember(modalBrowser.SelectedRowIndex);

                        // A contract can be chosen before a partner. In that case the partner is
                        // taken from the selected contract's key, through the partner cache's
                        // GetContract, and the row gets that partner's code and caption.
                        if (string.IsNullOrWhiteSpace(currentRow.PartCode))
                        {
                            var key = (ContractDataProvider.DataRow.Key)contracts.KeyMember(modalBrowser.SelectedRowIndex);
                            if (key != null && TradeSettings.TradeCacheService.Partner.GetContract(key.PartCode, key.Contract, out PartnerCacheRow partnerRow, false) != null)
                            {
                                currentRow.PartCode = partnerRow.PartCode;
                                currentRow.PartName = partnerRow.Caption;
                            }
                        }

                    }
                }
                // The grid is refreshed after a click on any column, not just the contract column.
                _partRemGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void PartRemGrid_DeletedRow(object sender, EventArgs e)
        {
            // The currency is unlocked only once the last row is deleted, matching the lock set in
            // AddingRow.
            if (_partRemList.Count == 0)
            {
                _currCode.IsReadOnly = false;
            }
        }

        private void PartRemTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Rows outside the data, such as an unset handle, give null and are ignored.
            var specRow = (PartnerBonusGroupCorrectBaseWindow<PartnerRemGroupCorrect>.PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
            if (specRow == null)
                return;
            if (e.Column == _partCodeCol)
            {
                try
                {
                    // Clearing the partner resets the whole row, sums included, and rebinds the
                    // contract list to an empty partner.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        specRow.PartCode = "";
                        specRow.PartName = "";
                        specRow.Contract = "";
                        specRow.Summa = 0;
                        specRow.SummaNCC = 0;

                        _contractCol.DataView = new Contracts(specRow.PartCode, _currCode.Code, false, false);
                    }
                    else
                    {
                        string partCode = e.Value.ToString();
                        // The partner is looked up in the cache. Its default contract for the
                        // document currency is preselected, or left null if none is found, and
                        // both sums restart at zero.
                        var partner = TradeSettings.TradeCacheService.Partner.GetItem(partCode, true);
                        specRow.PartCode = partner.PartCode;
                        specRow.PartName = partner.Caption;
                        _contractCol.DataView = new Contracts(partner.PartCode, _currCode.Code, false, false);
                        specRow.Contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner, _currCode.Code, false)?.Contract;
                        specRow.Summa = 0;
                        specRow.SummaNCC = 0;
                    }

                }
                catch (Exception ex)
                {
                    specRow.PartCode = "";
                    specRow.PartName = "";
                    specRow.Contract = "";
                    specRow.Summa = 0;
                    specRow.SummaNCC = 0;
                    _contractCol.DataView = new Contracts(specRow.PartCode, _currCode.Code, false, false);
                    Settings.ErrorHandler(ex);
                }
            }
            else if (e.Column == _summaNCCCol)
            {
                // Editing SummaNCC derives Summa through GetSumCurr at the current rate. For AMD,
                // or when the rate is invalid, the two sums are copied as they are.
                if (_currExChngRate.DoValidate() && _currCode.Code != "AMD")
                {
                    specRow.Summa = PriceHelper.GetSumCurr(Convert.ToDecimal(e.Value), new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
                }
                else
                {
                    specRow.Summa = Convert.ToDecimal(e.Value);
                }
            }
            else if (e.Column == _summaCol)
            {
                // Editing Summa derives SummaNCC through GetSumNNC. For example, in AMD, entering
                // 5000 in Summa sets SummaNCC to 5000.
                if (_currExChngRate.DoValidate() && _currCode.Code != "AMD")
                {
                    specRow.SummaNCC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(Convert.ToDecimal(e.Value), new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
                }
                else
                {
                    specRow.SummaNCC = Convert.ToDecimal(e.Value);
                }
            }
            _partRemGrid.Grid.RefreshData();
        }
        /// <summary>
        /// When focus moves to another row, the contract column's list is refilled for that row's
        /// partner. This way the drop-down only offers contracts of the focused row's partner.
        /// </summary>
        protected void PartRemTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            var currentFocusedRow = _partRemTableView.FocusedRowHandle;
            var partRemSpec = (PartnerBonusGroupCorrectBaseWindow<PartnerRemGroupCorrect>.PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(currentFocusedRow);
            if (partRemSpec != null)
            {
                ChangeColumnAdditonalView(partRemSpec.PartCode);
            }
        }
        /// <summary>
        /// Replaces the contract column's data view with contracts for the given partner in the
        /// current document currency.
        /// </summary>
        private void ChangeColumnAdditonalView(string partnerCode)
        {
            _contractCol.DataView = new Contracts(partnerCode, _currCode.Code, false, false);
        }

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();


            // The action and report groups are created first; the buttons below are then placed in
            // _ribbonPageGroupReports.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            BarSubItem barSubItemDocuments = new();
            // The jump button goes into a new documents sub-item and opens the all-documents
            // journal.
            _barButtonJumpTo = new ReportBarButtonItem((short)Trade.Common.SmartEnums.DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupReports!, ref barSubItemDocuments);

            // The journals sub-item has no text and is shown by its report icons only.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            // The partner operations journal button is added under the journals sub-item.
            _barButtonPartnerOperationJournal = new ReportBarButtonItem(Trade.Common.SmartEnums.DataProviderTypeSE.PartOpJournal.Value, false, Trade.Common.Resources.PartnerOp, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports!, ref _barSubItemJournals);
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();
            // These are the same jump parameters as in LoadDataToControls, set again here when the
            // report buttons are refreshed.
            _barButtonJumpTo.PropertyWithValues = new()
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };

            // The partner operations journal is opened for this document's ISN, with the window's
            // extra caption. ShowLinks is passed as the string "True".
            _barButtonPartnerOperationJournal.PropertyWithValues = new()
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            // Both buttons added in AddItemsToRibbon are enabled and disabled together with the
            // base report buttons.
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
        }
    }
}
