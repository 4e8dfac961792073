/*
 * Edits a bonus group correction document: a header with date, number, cash desk, cashier shift,
 * currency and exchange rate, a grid of partner bonus rows, and comment and owner fields.
 * ConstructUI builds the controls and attaches most handlers through SafeDocumentEventHandler
 * wrappers bound to this window. Picking a cash desk checks that the user may use it and fills the
 * open shift number. Grid edits keep each row's partner, contract and sum consistent and rebind
 * the contract column's lookup to the row's partner and currency. The report buttons are created
 * in AddItemsToRibbon, so the methods that fill or enable them rely on it having run first.
 */
using System;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Core.UI.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using QuataVik.SME.Trade.UI.Documents.Banks_and_Cashes;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Common;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Specializes the partner bonus correction base window for BonusGroupCorrect, adding cash desk
    /// and cashier shift controls and a bonus operation journal report.
    /// </summary>
    [DocumentWindow(30)]
    public class BonusGroupCorrectWindow : PartnerBonusGroupCorrectBaseWindow<BonusGroupCorrect>
    {
        /// <summary>
        /// Required cash desk selector; each change goes through the availability check in
        /// CashDesk_EditValueChanged before the shift number is refreshed.
        /// </summary>
        protected DropDownControl _cashDesk;
        /// <summary>
        /// Shows the open shift number of the chosen cash desk; it is set only by
        /// SetCashierShiftNumber and made read-only whenever the window is not in View mode.
        /// </summary>
        protected TextEditExt _cashierShift;
        /// <summary>
        /// Bonus operation journal button, created in AddItemsToRibbon and given the document ISN
        /// in SetReportBarButtonsProperties.
        /// </summary>
        private ReportBarButtonItem _barButtonBonusOperationJournal;

        #region Размеры формы
        /// <summary>
        /// Ширина формы по умолчанию
        /// </summary>
        protected override double WidthValue { get { return 630; } }
        /// <summary>
        /// Высота формы по умолчанию
        /// </summary>
        protected override double HeightValue { get { return 370; } }
        /// <summary>
        /// Минимальная ширина формы
        /// </summary>
        protected override double MinWidthValue { get { return 400; } }
        /// <summary>
        /// Минимальная высота формы
        /// </summary>
        protected override double MinHeightValue { get { return 170; } }
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор без параметров
        /// </summary>
        public BonusGroupCorrectWindow()
            : base()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="doc">Документ на основе которого создается окно</param> 
        public BonusGroupCorrectWindow(BonusGroupCorrect doc)
            : base(doc)
        {
        }
        #endregion

        protected override void ConstructUI()
        {
            #region Заголовок
            // Base construction runs before any control is added; only the header group is passed
            // explicitly as a parent, and the later controls are added with a null parent.
            base.ConstructUI();
            LayoutGroupExt layoutGroupHeader = AddLayoutGroup();

            //Дата
            _date = AddDateControl(layoutGroupHeader, Definition.Fields["DocDate"]);
            // Right margin keeps a gap between the date and the number editor placed in the same
            // header group.
            _date.Margin = new Thickness(0, 0, 10, 0);
            // The Handler of the wrapper is what gets subscribed, so the date change logic runs
            // through SafeDocumentEventHandler rather than directly.
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;
            //Номер
            _docNum = AddButtonEditControl(layoutGroupHeader, Definition.Fields["DocNum"]);
            // The magic button on the number editor offers next document numbers, as its tooltip
            // says.
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(base.DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += 
                new SafeDocumentEventHandler<EditValueChangedEventArgs>(base.DocNum_EditValueChanged, this).Handler;
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;

            //Касса
            _cashDesk = AddDropDownControl(null, Definition.Fields["CashDesk"], new Cashes());
            _cashDesk.IsRequired = true;
            // Unlike the other handlers, this one is subscribed directly, without a
            // SafeDocumentEventHandler wrapper.
            _cashDesk.EditValueChanged += CashDesk_EditValueChanged;
            //Номер смены
            _cashierShift = AddStringControl(null, Definition.Fields["CashierShiftNumber"]);

            //Валюта безналичного расчета
            _currCode = AddDropDownControl(null, Definition.Fields["CurrCode"], new QuataVik.SME.Core.UI.DropDowns.Currency(),
                                               horizontalAlignment: HorizontalAlignment.Right);
            //Курс
            _currExChngRate = AddExchangeRateControl(null, Definition.Fields["ExchangeRate"]);
            #endregion

            #region Таблица с суммами бонусов
            //Таблица 
            _partRemGrid = AddGrid(null, Definition.Grids["PartRemList"], horizontalAlignment: HorizontalAlignment.Stretch,
                                           verticalAlignment: VerticalAlignment.Stretch);
            // Marks the grid as required for the document.
            _partRemGrid.IsRequired = true;
            // The table view is kept in a field because the cell, focus and editor handlers are
            // attached to it and FocusedRowHandle is read from it later.
            _partRemTableView = _partRemGrid.View;
            // Adding a row validates the currency first, so rows cannot be added until a known
            // currency is chosen.
            _partRemGrid.AddingRow += 
                new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(PartRemGrid_AddingRow, this).Handler;
            _partRemGrid.DuplicatingRow += 
                new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(PartRemGrid_DuplicatingRow, this).Handler;
            // Drop-down clicks open the contract browser filtered by the row's partner and
            // currency.
            _partRemGrid.ClickDropDown += 
                new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(PartRemGrid_ClickDropDown, this).Handler;
            _partRemGrid.AddingRowWithDialog += 
                new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(PartRemGrid_AddingRowWithDialog, this).Handler;
            _partRemGrid.DuplicatingRowWithDialog +=
                new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(PartRemGrid_DuplicatingRowWithDialog, this).Handler;
            _partRemGrid.EditingRowWithDialog += 
                new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(PartRemGrid_EditingRowWithDialog, this).Handler;
            // Cell changes reset or recalculate row fields and rebind the contract lookup.
            _partRemTableView.CellValueChanged += 
                new SafeDocumentEventHandler<CellValueChangedEventArgs>(PartRemTableView_CellValueChanged, this).Handler;
            // Moving focus to another row rebinds the contract lookup to that row's partner.
            _partRemTableView.FocusedRowHandleChanged 
                += new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(PartRemTableView_FocusedRowHandleChangedEventArgs, this).Handler;
            _partRemTableView.ShowingEditor += 
                new SafeDocumentEventHandler<ShowingEditorEventArgs>(PartRemTableView_ShowingEditor, this).Handler;

            //Код контрагента
            _partCodeCol = _partRemGrid.AddDropDownColumn(Definition.Grids["PartRemList"].Columns["PartCode"],
                                                          new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption));
            
            //Наименование контрагента 
            var partNameCol = _partRemGrid.AddStringColumn(Definition.Grids["PartRemList"].Columns["PartName"], true);
            // Editing is turned on explicitly for the partner name column, and its width is fixed
            // at 225.
            partNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            partNameCol.Width = 225;

            //Договор
            _contractCol = _partRemGrid.AddDropDownColumn(Definition.Grids["PartRemList"].Columns["Contract"], new Contracts());

            //Сумма бонусов
            _summaCol = _partRemGrid.AddNumberColumn(Definition.Grids["PartRemList"].Columns["Summa"], true);
            
            // Starts an empty row list; PartRemGrid_AddingRow appends to it and uses its count to
            // report the new row's index.
            _partRemList = new ObservableCollection<PartBonusGroupCorrectSpecificationRow>();

            #endregion

            #region Комментарий, Ответственный
            //Комментарий
            List<string> comments = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
            // The comment box offers the captions of the standard comments from the trade cache.
            _comment = AddComboBoxControl(null, Definition.Fields["Comment"], comments, horizontalAlignment: HorizontalAlignment.Right);
            //Ответственный
            _owner = AddDropDownControl(null, Definition.Fields["Owner"], new QuataVik.SME.Core.UI.DropDowns.UsersFilter());
            // The owner selector is compacted: narrow code field, no comment text, and inner code
            // editor shrunk to its minimum width.
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // For a non-admin user, when the parameters deny access to other owners' documents,
            // the whole owner layout item is collapsed; the cast assumes the selector's parent is
            // a LayoutItemWithRequired.
            if (!QuataVik.SME.Core.UI.Settings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }
            #endregion
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Jump-to parameters: document type, start and end both set to the document date so
            // the journal covers only that day, and the ISN of the row to select. The same list is
            // rebuilt in SetReportBarButtonsProperties.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new("DocTypeParam", PO.POType.ToString())
                , new("StartDate", PO.DocDate.ToString())
                , new("EndDate", PO.DocDate.ToString())
                , new("SelectedRowDocISN", PO.ISN.ToString())
            };
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // In View mode the base read-only settings are left as they are.
            if (_viewMode == WindowViewMode.View)
                return;

            // In any other mode the shift number, currency and rate are still locked, so they
            // cannot be edited here even when the document is editable.
            _cashierShift.IsReadOnly = true;
            _currCode.IsReadOnly = true;
            _currExChngRate.IsReadOnly = true;
        }

        private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            #region Проверка доступности кассы для текущего пользователя
            // Cache lookup of the current cash desk code; the availability check below runs only
            // when this returns a row.
            var cshcs = TradeSettings.TradeCacheService.Cash.GetItem(_cashDesk.Code, false);
            // The check needs a non-empty code and a cached desk, and it asks the service about
            // the new value; an empty or uncached code skips straight to the shift refresh.
            if (!String.IsNullOrWhiteSpace(_cashDesk.Code) && 
                cshcs is not null && !TradeSettings.CreateTradeClient().CommonServices.IsCashDeskAvailable(Convert.ToString(e.NewValue), -1))
            {
                // The change is marked handled and the previous code is restored before the
                // warning naming the user and the rejected desk is shown.
                e.Handled = true;
                _cashDesk.Code = Convert.ToString(e.OldValue);
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.CashDeskNotAvailForUser,
                                              QuataVik.SME.Core.UI.Settings.LoginService.UserName,
                                              Convert.ToString(e.NewValue)), QuataVik.SME.Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                // Returning here leaves the shift number of the previous desk untouched.
                return;
            }
            #endregion

            // Reached only when the desk is accepted or the check was skipped.
            SetCashierShiftNumber();
        }

        private void SetCashierShiftNumber()
        {
            // Asks the service for the open shift number of the chosen desk; an empty desk code
            // clears the field instead.
            if (!String.IsNullOrWhiteSpace(_cashDesk.Code))
                _cashierShift.Text = TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(_cashDesk.Code);
            else
                _cashierShift.Text = String.Empty;
        }

        #region Обработка таблицы
        protected void PartRemGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // An empty currency moves focus to the currency selector and throws, so no row is
            // added.
            if (String.IsNullOrWhiteSpace(_currCode.Code))
            {
                ControlsHelper.SetFocus(_currCode, true);
                throw new ASException(QuataVik.SME.Trade.Common.Resources.ValidateEmptyCurrCode);
            }
            // A currency code missing from the currency cache is rejected the same way, with the
            // code named in the message.
            if (QuataVik.SME.Core.UI.Settings.CoreCacheService.Currency.GetItem(_currCode.Code, false) == null)
            {
                ControlsHelper.SetFocus(_currCode, true);
                throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.NotInCurr, _currCode.Code));
            }
            var rem = new PartBonusGroupCorrectSpecificationRow();
            _partRemList.Add(rem);
            // The new row's index is count minus one: with three rows already present, the added
            // row makes four and RowNumber becomes 3.
            e.RowNumber = _partRemList.Count - 1;
        }

        private void PartRemGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            try
            {
                var row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
                // Only the contract column is handled; clicks in any other column fall through to
                // the refresh below.
                if (e.Column == _contractCol && row != null)
                {
                    // The contract list is filtered by the row's partner code and the current
                    // currency.
                    var view = new Contracts(row.PartCode, _currCode.Code, false, false, false, false, true);
                    var browser = new ModalBrowser(view)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    // The value is changed only when the browser returns a selection; cancelling
                    // leaves the cell as it was.
                    if (browser.Show())
                    {
                        e.NewValue = view.ValueMember(browser.SelectedRowIndex);
                        // When the row has no partner yet, the partner is taken from the selected
                        // contract's key and looked up in the cache, and PartCode and PartName are
                        // filled from it.
                        if (String.IsNullOrWhiteSpace(row.PartCode))
                        {
                            var key = (ContractDataProvider.DataRow.Key)view.KeyMember(browser.SelectedRowIndex);
                            if (key != null && TradeSettings.TradeCacheService.Partner.GetContract(key.PartCode, key.Contract, out PartnerCacheRow partner, false) != null)
                            {
                                row.PartCode = partner.PartCode;
                                row.PartName = partner.Caption;
                            }
                        }
                    }
                }
                // The grid is refreshed after every click so values written directly to the row
                // are shown.
                _partRemGrid.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                // Errors are passed to the application error handler instead of propagating out of
                // the event.
                QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void PartRemTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(e.RowHandle);
            // Cells without a row object are ignored.
            if (row == null)
                return;
            if (e.Column == _partCodeCol)
            {
                try
                {
                    // Clearing the partner code empties the partner, name and contract, zeroes the
                    // sum and rebinds the contract lookup with an empty partner.
                    if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                    {
                        row.PartCode = "";
                        row.PartName = "";
                        row.Contract = "";
                        row.Summa = 0;
                        _contractCol.DataView = new Contracts(row.PartCode, _currCode.Code, false, false, false, false, true);

                    }
                    else
                    {
                        var partCode = e.Value.ToString();
                        // If the lookup throws, or returns nothing so that reading part fails, the
                        // catch below resets the row exactly as an empty code would and reports
                        // the error.
                        PartnerCacheRow part = TradeSettings.TradeCacheService.Partner.GetItem(partCode, true);
                        row.PartCode = part.PartCode;
                        row.PartName = part.Caption;
                        _contractCol.DataView = new Contracts(part.PartCode, _currCode.Code, false, false, false, false, true);
                        // The sum is zeroed whenever a partner is chosen.
                        row.Summa = 0;
                    }
                }
                catch (Exception ex)
                {
                    row.PartCode = "";
                    row.PartName = "";
                    row.Contract = "";
                    row.Summa = 0;
                    _contractCol.DataView = new Contracts(row.PartCode, _currCode.Code, false, false, false, false, true);
                    QuataVik.SME.Core.UI.Settings.ErrorHandler(ex, true);
                }
            }
            else if (e.Column == _summaNCCCol)
            {
                // When the exchange rate validates and the currency is not AMD, the entered amount
                // is converted with PriceHelper.GetSumCurr using the rate's base and rate;
                // otherwise it is stored unchanged, so with AMD an entry of 1500 gives a Summa of
                // 1500.
                if (_currExChngRate.DoValidate() && _currCode.Code != "AMD")
                {
                    row.Summa = PriceHelper.GetSumCurr(Convert.ToDecimal(e.Value),
                        new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true, 2);
                }
                else
                {
                    row.Summa = Convert.ToDecimal(e.Value);
                }
            }
            // Refresh shows the row fields changed above.
            _partRemGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Перемещение фокуса в таблице
        /// </summary>
        protected void PartRemTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // The handle is read from the view itself rather than from the event arguments.
            int focusedRowHandle = _partRemTableView.FocusedRowHandle;
            PartBonusGroupCorrectSpecificationRow row = (PartBonusGroupCorrectSpecificationRow)_partRemGrid.Grid.GetRow(focusedRowHandle);
            if (row != null)
            {
                // Rows without a row object leave the contract lookup as it is.
                ChangeColumnAdditonalView(row.PartCode);        
            }
        }
        
        private void ChangeColumnAdditonalView(string partnerCode)
        {
            // Rebuilds the contract lookup for the given partner and the current currency; unlike
            // the other places, the last constructor flag is false here.
            _contractCol.DataView = new Contracts(partnerCode, _currCode.Code, false, false, false, false, false);        
        }

        #endregion

        #region Обработка панели ленты

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            // Both page groups are created before any button is placed into them.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            #region Ribbon Actions
            var subJumpTo = new DevExpress.Xpf.Bars.BarSubItem();
            // The jump-to button opens the all-documents journal and sits in its own sub item in
            // the actions group.
            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, QuataVik.SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref subJumpTo);
            #endregion

            // The journals sub item shows no caption, only the report icons.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            #region Ribbon Reports
            // The bonus operation journal button is placed inside the journals sub item of the
            // reports group.
            _barButtonBonusOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BonusOpJournal.Value, false, QuataVik.SME.Trade.Common.Resources.BonusOp, null, "report_16.svg", "report_32.svg");
            _barButtonBonusOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            #endregion
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new("DocTypeParam", PO.POType.ToString())
                , new("StartDate", PO.DocDate.ToString())
                , new("EndDate", PO.DocDate.ToString())
                , new("SelectedRowDocISN", PO.ISN.ToString())
            };

            // The bonus journal gets the document ISN and the additional caption produced by
            // GetReportsAdditionalCaption.
            _barButtonBonusOperationJournal.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new("DocISN", PO.ISN.ToString())
                , new("AdditionalCaption", GetReportsAdditionalCaption())
            };
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            // Both buttons created in AddItemsToRibbon follow the same enabled state as the base
            // report buttons.
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonBonusOperationJournal.IsEnabled = isEnabled;
        }
        #endregion
    }
}
