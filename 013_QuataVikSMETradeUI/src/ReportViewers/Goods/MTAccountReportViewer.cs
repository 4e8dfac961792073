/*
 * Builds a goods turnover sheet for one storage and material selection, or for a list of material
 * and storage pairs passed to the constructor. ShowDialog collects the options into named report
 * parameters. ExecuteDPR sends one data-processing request per distinct material and storage key
 * and caches each result under that key. BeforeShowReport then renders one sheet per material
 * through MTTAccountForOneMT: title rows, a unit band, the opening remainder, column captions,
 * operation or grouped rows, a turnover row and the closing remainder. GetListOfRepColumns fixes
 * the column order, and every row builder must emit cells whose spans match that layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI.DPR;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using QuataVik.SME.Client;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Client.Data.Reports;
using Resources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers.Goods
{
    /// <summary>
    /// Two modes share this class. In single mode the dialog picks the storage and the material. In
    /// selected-rows mode _selectedRows supplies the material and storage pairs, and the dialog
    /// leaves those pickers out. Many layout details switch on _isSelectedRows, such as the borders
    /// on total cells and the counts of frozen header and footer lines, which stay at zero in
    /// selected-rows mode.
    /// </summary>
    public class MTAccountReportViewer : AsReport
    {
        /// <summary>
        /// Material and storage pairs rendered in selected-rows mode, in list order. ExecuteDPR
        /// requests a duplicate pair only once, but BeforeShowReport still renders a sheet for each
        /// entry, so a duplicate entry shows the same cached result twice.
        /// </summary>
        private List<ListOfSelectedMaterialStorage> _selectedRows = null;
        /// <summary>
        /// Used as the report Name, which is also the request name passed to the data-processing
        /// helper in ExecuteDPR, and as the table name in every ReportPanel call. Changing it
        /// changes both.
        /// </summary>
        const string _reportTableName = "MTTAccount";
        /// <summary>
        /// Column layout for the current flags, rebuilt at the start of BeforeShowReport. The row
        /// builders add up their cell spans and compare the total with its Count to size the
        /// trailing padding cell, so it must be built before any row is added.
        /// </summary>
        private List<AsRepColumn> _listOfRepRepColumns;
        private bool _isSelectedRows = false;
        /// <summary>
        /// Registers every report parameter with its caption, default value and display format. The
        /// typed properties below read and write these entries by the same names, so renaming a
        /// parameter here means renaming it in its property too. Period defaults come from the
        /// hosting environment, text filters start as empty strings and all display switches start
        /// off. The party column switches are read once into readonly fields, so a settings change
        /// affects only viewers created afterwards.
        /// </summary>
        public MTAccountReportViewer(bool isForSelectedRows = false, List<ListOfSelectedMaterialStorage> selectedRows = null)
        {
            _isSelectedRows = isForSelectedRows;
            _selectedRows = selectedRows;
            DialogSupported = true;
            HelpId = "Purchases_Reports_ProductCard";
            AddParameter("StartDate", CommonResources.DatePeriodBegin, Settings.HostingEnvironment.DateBegin, "dd/MM/yy");
            AddParameter("EndDate", CommonResources.DatePeriodEnd, Settings.HostingEnvironment.DateEnd, "dd/MM/yy");
            AddParameter("Storage", CommonResources.Storage, "", "");
            AddParameter("GoodGroup", CommonResources.Group, "", "");
            AddParameter("GoodCode", Resources.MaterialValue, "", "");
            AddParameter("ShowAltUnit", Resources.ShowALTQUNIT, false, "");
            AddParameter("ShowSumms", Resources.ShowNCCSumma, false, "");
            AddParameter("ShowSummsWithVAT", Resources.ShowNCCSummaWithVAT, false, "");
            // The caption embeds the currency code returned by MTCurr, the same value used for the
            // dialog checkbox and for the currency cost header in AddTableColumnsHeaders.
            AddParameter("ShowCurrSumms", string.Format(Resources.ShowCurrSumma, TradeSettings.ParametersService.MTCurr()), false, "");
            AddParameter("ShowParties", CommonResources.ShowParties, false, "");
            AddParameter("ShowSalePrice", Resources.ShowPrices, false, "");
            AddParameter("ShowEachDayRems", Resources.MTTAccDlgShowDailyRem, false, "");
            AddParameter("GroupByCorObject", Resources.MTTAccDlgGroupByCorObj, false, "");
            _showPartySupplier = TradeSettings.ParametersService.ShowPartySUPPLIER();
            _showPartyContract = TradeSettings.ParametersService.ShowPartyCONTRACT();
            _showPartyDocType = TradeSettings.ParametersService.ShowPartyDocType();
            _showPartyDocNum = TradeSettings.ParametersService.ShowPartyDocNum();
            _showPartyUseableDate = TradeSettings.ParametersService.ShowPartyUSEABLEDATE();
            _showPartyCountry = TradeSettings.ParametersService.ShowPartyCountry();
            _showPartyIncomeDate = TradeSettings.ParametersService.ShowPartyIncomeDate();
            _showPartyProducer = TradeSettings.ParametersService.ShowPartyProducer();
            _showPartyProperty1 = TradeSettings.ParametersService.ShowPartyProperty1();
            _showPartyProperty2 = TradeSettings.ParametersService.ShowPartyProperty2();
        }

        /// <summary>
        /// Write-only switch. Its negation is passed as an argument to the factory calls for the
        /// date, storage, alternative unit and parties controls in ShowDialog, so it must be set
        /// before ShowDialog runs to have any effect.
        /// </summary>
        public bool ShowFromTurns
        {
            set { _isShowFromTurns = value; }
        }

        /// <summary>
        /// Дата начала интервала отображения данных
        /// </summary>
        public DateOnly StartDate
        {
            // The cast requires the stored value to be a DateOnly, so the constructor default and
            // any value assigned through the setter must be of that type.
            get { return (DateOnly)_parameters["StartDate"].Value; }
            set { _parameters["StartDate"].Value = value; }
        }

        /// <summary>
        /// Дата окончания интервала отображения данных
        /// </summary>
        public DateOnly EndDate
        {
            get { return (DateOnly)_parameters["EndDate"].Value; }
            set { _parameters["EndDate"].Value = value; }
        }

        /// <summary>
        /// Склад, для которого формируется оборотный лист
        /// </summary>
        public string Storage
        {
            // May hold several storage codes joined by commas, as read back from the multi-select
            // control. AddSheetHeader splits it on commas to choose its caption, and ExecuteDPR
            // puts the whole string into the result key.
            get { return (string)_parameters["Storage"].Value; }
            set { _parameters["Storage"].Value = value; }
        }

        /// <summary>
        /// Группа товара, для которой формируется оборотный лист
        /// </summary>
        public string GoodGroup
        {
            // Seeds the group drop-down and the initial goods filter in the dialog. ExecuteDPR
            // does not put it into the request.
            get { return (string)_parameters["GoodGroup"].Value; }
            set { _parameters["GoodGroup"].Value = value; }
        }

        /// <summary>
        /// Товар, для которого формируется оборотный лист
        /// </summary>
        public string GoodCode
        {
            // In single mode this forms the result key in ExecuteDPR and the caption suffix. It
            // defaults to an empty string, which Caption trims and ExecuteDPR pads.
            get { return (string)_parameters["GoodCode"].Value; }
            set { _parameters["GoodCode"].Value = value; }
        }

        /// <summary>
        /// Показывать товар в альтернативной единице или в основной
        /// </summary>
        public bool ShowAltUnit
        {
            // Selects whether the unit band shows the alternative unit brief or the main one, and
            // is forwarded in the request.
            get { return (bool)_parameters["ShowAltUnit"].Value; }
            set { _parameters["ShowAltUnit"].Value = value; }
        }

        /// <summary>
        /// Показывать суммы документов
        /// </summary>
        public bool ShowSumms
        {
            // Enables the cost block without VAT: price, in and out columns, and the split of
            // CostSumm into Db and Cr parts in MTTAccountForOneMT. The dialog forces it off when
            // ShowGoodsCostInReportsAndDocs returns false.
            get { return (bool)_parameters["ShowSumms"].Value; }
            set { _parameters["ShowSumms"].Value = value; }
        }

        /// <summary>
        /// Показывать суммы документов с НДС
        /// </summary>
        public bool ShowSummsWithVAT
        {
            // Same role as ShowSumms for the cost block with VAT, which comes after the block
            // without VAT in every row.
            get { return (bool)_parameters["ShowSummsWithVAT"].Value; }
            set { _parameters["ShowSummsWithVAT"].Value = value; }
        }

        /// <summary>
        /// Показывать суммы документов в валюте организации
        /// </summary>
        public bool ShowCurrSumms
        {
            // Same role as ShowSumms for the currency cost block, the last of the three blocks in
            // every row.
            get { return (bool)_parameters["ShowCurrSumms"].Value; }
            set { _parameters["ShowCurrSumms"].Value = value; }
        }

        /// <summary>
        /// Показывать партии
        /// </summary>
        public bool ShowParties
        {
            // Adds the party columns allowed by the switches read in the constructor. In the
            // dialog, checking it clears GroupByCorObject, because grouped rows emit no party
            // cells.
            get { return (bool)_parameters["ShowParties"].Value; }
            set { _parameters["ShowParties"].Value = value; }
        }

        /// <summary>
        /// Показывать цены и суммы продажи
        /// </summary>
        public bool ShowSalePrice
        {
            // Adds a sale price and a sale total column after each enabled cost block and enables
            // sale total accumulation. The dialog keeps it checked only while at least one cost
            // block is checked.
            get { return (bool)_parameters["ShowSalePrice"].Value; }
            set { _parameters["ShowSalePrice"].Value = value; }
        }

        /// <summary>
        /// Отображать остаток за каждый день
        /// </summary>
        public bool ShowEachDayRems
        {
            // Inserts an italic remainder row each time the operation date advances. It has an
            // effect only in the ungrouped branch of MTTAccountForOneMT.
            get { return (bool)_parameters["ShowEachDayRems"].Value; }
            set { _parameters["ShowEachDayRems"].Value = value; }
        }

        /// <summary>
        /// Показывать операции, сгруппированные по корреспондирующим объектам
        /// (поставщикам, потребителям).
        /// </summary>
        public bool GroupByCorObject
        {
            // Replaces the operation rows with one summed row per corresponding object and good.
            // It removes the date, storage, document number, price, sale price, comment and
            // operation columns, and switches off the edit, view, delete, copy, preview and
            // history actions.
            get { return (bool)_parameters["GroupByCorObject"].Value; }
            set { _parameters["GroupByCorObject"].Value = value; }
        }

        public override string Caption()
        {
            // In selected-rows mode several materials share one report, so no code is appended.
            // Otherwise the trimmed GoodCode follows a dash; for example, the code "00123  " gives
            // "<TAccount caption> - 00123".
            if (_isSelectedRows)
                return Resources.TAccount;
            else
            {
                string result;
                result = string.Format("{0} - {1}"
                    , Resources.TAccount
                    , GoodCode.Trim());
                return result;
            }
        }
        public override string Name
        {
            get { return _reportTableName; }
        }

        public override bool AllowEdit
        {
            // Every action switch here is off in grouped mode. Grouped rows are aggregates built
            // in MTTAccountForOneMT and passed as the row object to AddTableRow, so each one
            // covers many operations rather than one. Edit, delete, copy and history additionally
            // require the base class's AllowOperation.
            get { return this.AllowOperation && !GroupByCorObject; }
        }
        public override bool AllowView
        {
            get { return !GroupByCorObject; }
        }
        public override bool AllowDelete
        {
            get { return this.AllowOperation && !GroupByCorObject; }
        }
        public override bool AllowCreateCopy
        {
            get { return this.AllowOperation && !GroupByCorObject; }
        }
        public override bool AllowPreview
        {
            get { return !GroupByCorObject; }
        }
        public override bool AllowDocumentHistory
        {
            get { return this.AllowOperation && !GroupByCorObject; }
        }

        public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
        {
            // Stops before building the dialog when the user has no storage available. It shows a
            // warning that includes the login name and returns false, the same result as a
            // cancelled dialog.
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                Core.UI.MessageBox.Show(
                    string.Format(CommonResources.AccessToStoragesDenied
                    , Settings.LoginService.UserName)
                    , Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            DialogWindow dialog = new DialogWindow(null) { Caption = Resources.TAccount};
            dialog.Name = this.Name;
            dialog.HelpId = HelpId;

            LayoutGroupExt layoutGroupDates = dialog.AddHorizontalLayoutGroup(null);
            if (!isRefreshMode)
            {
                dialog.AddStoreValuesButton(layoutGroupDates);
            }

            DateEditControl deStartDate = dialog.AddDateControl(layoutGroupDates
              , "StartDate", CommonResources.DatePeriod, false, true, !_isShowFromTurns, CommonResources.DatePeriodBegin
            );
            // useParamValues chooses between the parameters accepted last and fresh defaults.
            // Every control below follows the same rule: the dates fall back to the hosting
            // environment period, the texts to empty and the checkboxes to false.
            deStartDate.EditValue = useParamValues ? StartDate : Settings.HostingEnvironment.DateBegin;
            DateEditControl deEndDate = dialog.AddDateControl(layoutGroupDates
                , "EndDate", "", false, true, !_isShowFromTurns, CommonResources.DatePeriodEnd
            );
            deEndDate.EditValue = useParamValues ? EndDate : Settings.HostingEnvironment.DateEnd;
            dialog.AddSpecialDateButton(layoutGroupDates, deStartDate, deEndDate);

            // The storage, group and material pickers exist only in single mode. In selected-rows
            // mode _goodGroup and _goodCode are not assigned here, and the pairs come from
            // _selectedRows.
            if (!_isSelectedRows)
            {
                dialog.AddMultiSelectDropDownControl("Storage", CommonResources.Storage, new Storages(), false, !_isShowFromTurns).SelectedString = useParamValues ? Storage : string.Empty;

                _goodGroup = dialog.AddDropDownControl("GoodGroup", CommonResources.Group, new DropDown.GoodsGroups(true, false), false, false, true, true);
                _goodGroup.Code = useParamValues ? GoodGroup : string.Empty;

                // The filter captures the group code as it is when the control is created.
                // GoodCode_ClickDropDown builds a new filter on every click, so a group chosen
                // afterwards still narrows the list. The material is required only when the dialog
                // opens with defaults rather than stored values.
                _goodCode = dialog.AddDropDownControl("GoodCode", Resources.MaterialValue
                                                        , new DropDown.GoodsFilter(
                                                            itemType: ItemTypesSE.Goods
                                                            , group: _goodGroup.Code)
                                                        , isRequired: !useParamValues);
                _goodCode.ClickDropDown += GoodCode_ClickDropDown;
                _goodCode.Code = useParamValues ? GoodCode : string.Empty;
            }

            dialog.AddLine();
            // Like the date and storage controls, the alternative unit and parties checkboxes
            // receive !_isShowFromTurns as an argument.
            CheckEditExt ceShowAltUnit = dialog.AddBooleanControl("ShowAltUnit"
                 , Resources.ShowALTQUNIT
                , !_isShowFromTurns
            );
            ceShowAltUnit.IsChecked = useParamValues ? ShowAltUnit : false;
            // The three cost checkboxes take their factory argument and their IsReadOnly state
            // from ShowGoodsCostInReportsAndDocs. When cost display is not allowed they cannot be
            // ticked, and their states are later forced to false.
            _showSumm = dialog.AddBooleanControl("ShowSumms"
                , Resources.ShowNCCSumma
                , TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs()
            );
            _showSumm.IsReadOnly = !TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs();
            // Each cost checkbox handler re-evaluates whether the sale price box may be used, so
            // toggling any cost block immediately locks or unlocks it.
            _showSumm.EditValueChanged += ShowNccSumm_EditValueChanged;
            _showSummsWithVAT = dialog.AddBooleanControl("ShowSummsWithVAT"
                , Resources.ShowNCCSummaWithVAT
                , TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs()
            );
            _showSummsWithVAT.IsReadOnly = !TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs();
            _showSummsWithVAT.EditValueChanged += ShowNCCVATSumm_EditValueChanged;
            _showCurrSumms = dialog.AddBooleanControl("ShowCurrSumms"
                , string.Format(Resources.ShowCurrSumma, TradeSettings.ParametersService.MTCurr())
                , TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs()
            );
            _showCurrSumms.IsReadOnly = !TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs();
            _showCurrSumms.EditValueChanged += ShowCurrSumm_EditValueChanged;
            _showParties = dialog.AddBooleanControl("ShowParties"
                , CommonResources.ShowParties
                , !_isShowFromTurns
            );

            dialog.AddLine();
            // Registered under the control name ShowPrices while the parameter is ShowSalePrice.
            // Its value is read back from this field, not through the dialog indexer, so the two
            // names need not match.
            _showPrices = dialog.AddBooleanControl("ShowPrices"
                , Resources.ShowCostAndSalePrices
                , TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs()
            );
            _showPrices.IsReadOnly = !TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs();
            // The checked states are assigned only after _showPrices exists, because an assignment
            // may raise a cost handler, and that handler reads _showPrices. Each state is also
            // gated by ShowGoodsCostInReportsAndDocs, so stored true values are dropped when cost
            // display is not allowed.
            _showSumm.IsChecked = TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs() && (useParamValues ? ShowSumms: false);
            _showSummsWithVAT.IsChecked = TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs() && (useParamValues ? ShowSummsWithVAT : false);
            _showCurrSumms.IsChecked = TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs() && (useParamValues ? ShowCurrSumms : false);
            _showPrices.IsChecked = TradeSettings.ParametersService.ShowGoodsCostInReportsAndDocs() && (useParamValues ? ShowSalePrice : false);
            // Called directly so the sale price box gets its correct read-only state even when
            // none of the assignments above changed a value.
            UpdateShowPricesControl();

            _showEachDayRems = dialog.AddBooleanControl("ShowEachDayRems"
                , Resources.MTTAccDlgShowDailyRem
                , true
            );
            _groupByCorObject = dialog.AddBooleanControl("GroupByCorObject"
                , Resources.MTTAccDlgGroupByCorObj
                , true
            );
            // The exclusion handlers are attached before the stored states are restored, so the
            // restores can pass through the same rules. Grouping clears parties and daily
            // remainders, and either of those clears grouping. With conflicting stored values the
            // later assignment wins; for example, stored ShowParties and GroupByCorObject both
            // true end with only grouping checked.
            _groupByCorObject.EditValueChanged += CE_GroupByCorObject_EditValueChanged;
            _showEachDayRems.EditValueChanged += CE_ShowEachDayRems_EditValueChanged;
            _showParties.EditValueChanged += CE_ShowParties_EditValueChanged;
            _showParties.IsChecked = useParamValues ? ShowParties : false;
            _groupByCorObject.IsChecked = useParamValues ? GroupByCorObject : false;
            _showEachDayRems.IsChecked = useParamValues ? ShowEachDayRems : false;

            // On validation the period goes through ValidationService.ValidateWrongPeriod, and
            // args.isValid is taken from CheckPeriodForActualness applied to the end date.
            dialog.WindowValidation += ParametersDialogValidation;

            bool? dResult = dialog.ShowDialog();
            // Parameters are written back only when the dialog is confirmed. In selected-rows mode
            // the storage, group and material parameters keep their earlier values because those
            // controls were never created. Checkboxes kept in fields are read from the field; the
            // rest are read through the dialog indexer by control name.
            if (dResult.Value)
            {
                StartDate = deStartDate.EditValue.Value;
                EndDate = deEndDate.EditValue.Value;
                if (!_isSelectedRows)
                {
                    Storage = (string)dialog["Storage"];
                    GoodGroup = _goodGroup.Code;
                    GoodCode = _goodCode.Code;
                }
                ShowAltUnit = (bool)dialog["ShowAltUnit"];
                ShowSumms = _showSumm.IsChecked.Value;
                ShowSummsWithVAT = _showSummsWithVAT.IsChecked.Value;
                ShowCurrSumms = _showCurrSumms.IsChecked.Value;
                ShowParties = (bool)dialog["ShowParties"];
                ShowSalePrice = _showPrices.IsChecked.Value;
                GroupByCorObject = (bool)dialog["GroupByCorObject"];
                ShowEachDayRems = (bool)dialog["ShowEachDayRems"];
                return true;
            }
            return false;
        }

        private void ShowNccSumm_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateShowPricesControl();
        }

        private void ShowNCCVATSumm_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateShowPricesControl();
        }

        private void ShowCurrSumm_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateShowPricesControl();
        }

        /// <summary>
        /// Sale columns exist only inside a cost block in GetListOfRepColumns, so the sale price
        /// box is usable only while a cost box is checked. With all three cost boxes clear it
        /// becomes read-only and is unchecked. For example, unticking ShowSumms while the VAT and
        /// currency boxes are clear also clears ShowPrices. Ticking any cost box makes it editable
        /// again but leaves it unchecked.
        /// </summary>
        private void UpdateShowPricesControl()
        {
            _showPrices.IsReadOnly = !_showSumm.IsChecked.Value && !_showSummsWithVAT.IsChecked.Value && !_showCurrSumms.IsChecked.Value;
            if (_showPrices.IsReadOnly)
            {
                _showPrices.IsChecked = false;
            }
        }

        /// <summary>
        /// Dialog controls kept as fields so the event handlers and the confirmation branch of
        /// ShowDialog can reach them. ShowDialog replaces them on each run, and BeforeShowReport
        /// reads _goodCode in single mode.
        /// </summary>
        private CheckEditExt _groupByCorObject;
        private CheckEditExt _showEachDayRems;
        private CheckEditExt _showParties;
        private DropDownControl _goodGroup;
        private DropDownControl _goodCode;
        private CheckEditExt _showSumm;
        private CheckEditExt _showSummsWithVAT;
        private CheckEditExt _showCurrSumms;
        private CheckEditExt _showPrices;
        private bool _isShowFromTurns;
        /// <summary>
        /// Sale totals over the current material's operation rows. MTTAccountForOneMT resets and
        /// refills them for each sheet, and AddTableFinalRemain adds them to the opening sale sums.
        /// </summary>
        private decimal _totalTurnSaleSum;
        private decimal _totalTurnSaleVATSum;
        /// <summary>
        /// Per-column party switches captured in the constructor. GetListOfRepColumns and the
        /// operation row builder test the same switches in the same order, which keeps each party
        /// value under its caption.
        /// </summary>
        private readonly bool _showPartySupplier;
        private readonly bool _showPartyContract;
        private readonly bool _showPartyDocType;
        private readonly bool _showPartyDocNum;
        private readonly bool _showPartyUseableDate;
        private readonly bool _showPartyCountry;
        private readonly bool _showPartyIncomeDate;
        private readonly bool _showPartyProducer;
        private readonly bool _showPartyProperty1;
        private readonly bool _showPartyProperty2;
        private decimal _totalTurnSaleCurrSum;

        /// <summary>
        /// Replaces the standard drop-down with a modal browser placed at the position and owner
        /// given by the event. The group filter applies only when the group control validates;
        /// otherwise all groups are listed. The current code is passed as the lookup value, and a
        /// chosen row's value becomes the new code. e.Cancel is set in every case, including when
        /// the browser closes without a choice.
        /// </summary>
        private void GoodCode_ClickDropDown(object sender, Core.UI.Controls.DropDownControlEventArgs e)
        {
            GoodsFilter viewDescription = new DropDown.GoodsFilter(
                itemType: ItemTypesSE.Goods
                , group: _goodGroup.DoValidate() ? _goodGroup.Code : "");
            ModalBrowser mb = new ModalBrowser(viewDescription, false, true)
            {
                LookUpValue = _goodCode.Code,
                Owner = e.Owner,
                Left = e.Left,
                Top = e.Top
            };
            if (mb.Show())
            {
                _goodCode.Code = viewDescription.ValueMember(mb.SelectedRowIndex);
            }
            e.Cancel = true;
        }

        private void ParametersDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
            ValidationService.ValidateWrongPeriod(((DateOnly)dialog["StartDate"]).ToDateTime()
                                                    , ((DateOnly)dialog["EndDate"]).ToDateTime());
            args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness((DateOnly)dialog["EndDate"]);
        }

        private void CE_ShowParties_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Checking parties clears grouping, because the grouped row builder adds no party
            // cells.
            if (_showParties.IsChecked.Value)
            {
                _groupByCorObject.IsChecked = false;
            }
        }

        private void CE_ShowEachDayRems_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Checking daily remainders clears grouping, because daily rows are built only in the
            // ungrouped branch.
            if (_showEachDayRems.IsChecked.Value)
            {
                _groupByCorObject.IsChecked = false;
            }
        }

        private void CE_GroupByCorObject_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Checking grouping clears both options that the grouped layout cannot show.
            if (_groupByCorObject.IsChecked.Value)
            {
                _showEachDayRems.IsChecked = false;
                _showParties.IsChecked = false;
            }
        }

        /// <summary>
        /// One request object reused across iterations in selected-rows mode, where only GoodCode
        /// and Storage change per pair.
        /// </summary>
        private MTAccountReportParam _reportRequest { get; set; }
        protected Dictionary<string, MTAccountReportResult> _reportResult { get; set; }
        /// <summary>
        /// Fetches the data before rendering. MTTAccountForOneMT looks results up with a key built
        /// the same way, so the two key constructions must stay identical. The key right-aligns the
        /// good code to 20 characters and the storage to 5; for example, good "A17" and storage
        /// "02" give 17 spaces, "A17", 3 spaces and "02". Longer values are not cut. GoodGroup,
        /// ShowEachDayRems and GroupByCorObject are not sent, because grouping and daily remainders
        /// are computed here from the returned rows.
        /// </summary>
        public override void ExecuteDPR()
        {
            _reportRequest = new MTAccountReportParam
            {
                StartDate = StartDate,
                EndDate = EndDate,
                GoodCode = GoodCode,
                Storage = Storage,
                ShowParties = ShowParties,
                ShowSumms = ShowSumms,
                ShowSummsWithVAT = ShowSummsWithVAT,
                ShowCurrSumms = ShowCurrSumms,
                ShowSaleSumms = ShowSalePrice,
                ShowAltUnit = ShowAltUnit,
            };
            // A new dictionary on each run, so results from a previous run are not mixed into this
            // one.
            _reportResult = new Dictionary<string, MTAccountReportResult>();
            if (_isSelectedRows == false)
            {
                // Single mode stores the Execute result directly under the GoodCode key. Rendering
                // rebuilds the key from the cache row's MTCode, so that code must equal GoodCode
                // for the lookup to find it.
                _reportResult.Add(GoodCode.PadLeft(20) + Storage.PadLeft(5),
                    Core.UI.DPR.DataProcessingRequestHelper.Execute<MTAccountReportParam, MTAccountReportResult>
                    (DPRType.Report, Name, _reportRequest)
                );
            }
            else
            {
                foreach (ListOfSelectedMaterialStorage row in _selectedRows)
                {
                    _reportRequest.GoodCode = row.GoodCode;
                    _reportRequest.Storage = row.Storage;
                    string curKey = row.GoodCode.PadLeft(20) + row.Storage.PadLeft(5);
                    // A pair already requested is skipped. ExecuteThroughHandler returns a tuple
                    // whose second item is the result stored here.
                    if (!_reportResult.ContainsKey(curKey))
                        _reportResult.Add(curKey,
                            Core.UI.DPR.DataProcessingRequestHelper.ExecuteThroughHandler<MTAccountReportParam, MTAccountReportResult>
                            (DPRType.Report, Name, _reportRequest).Item2);
                }
            }
        }

        public override bool BeforeShowReport()
        {
            // Clears the panel and rebuilds the columns from the current flags before any sheet is
            // rendered, so the layout always reflects the parameters accepted last.
            this.ReportPanel.ClearAll();
            _listOfRepRepColumns = GetListOfRepColumns();
            this.ReportPanel.AddTableDefinition(_reportTableName, _listOfRepRepColumns);
            if (!_isSelectedRows)
            {
                // Reads the material from the dialog's control rather than from the GoodCode
                // parameter, so this path needs ShowDialog to have created _goodCode. The cache
                // row supplies the MTCode used to rebuild the result key and the title captions.
                MaterialCacheRow TAccGoodDoc = TradeSettings.TradeCacheService.Material.GetItem(_goodCode.Code);
                MTTAccountForOneMT(TAccGoodDoc, this.Storage);
            }
            else
            {
                foreach (ListOfSelectedMaterialStorage row in _selectedRows)
                {
                    MaterialCacheRow TAccGoodDoc = TradeSettings.TradeCacheService.Material.GetItem(row.GoodCode);
                    MTTAccountForOneMT(TAccGoodDoc, row.Storage);
                    // Consecutive sheets are separated by an empty line and a page break titled
                    // with code, storage and name. The test compares references with the last list
                    // element, so no break follows the final sheet.
                    if (row != _selectedRows[_selectedRows.Count - 1])
                    {
                        this.ReportPanel.AddString("");
                        this.ReportPanel.AddPageBreak(TAccGoodDoc.MTCode + " / " + row.Storage + " " + TAccGoodDoc.Caption);
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Renders one material's sheet from its cached result. It first folds all turnover rows
        /// into one totals row, then annotates each operation row in place with its corresponding
        /// object and Db/Cr split. After that it emits the title rows, the unit band, the opening
        /// remainder, the captions, the body, the turnover row and the closing remainder, in that
        /// order. The sale totals are reset first because they are instance fields that
        /// AddTableFinalRemain also reads.
        /// </summary>
        void MTTAccountForOneMT(MaterialCacheRow TAccGoodDoc, string TAccStorage)
        {
            _totalTurnSaleSum = 0;
            _totalTurnSaleVATSum = 0;
            _totalTurnSaleCurrSum = 0;

            GoodsTurnOverDataProvider.DataRow MTreportResult = new GoodsTurnOverDataProvider.DataRow();
            // Rebuilt exactly as in ExecuteDPR. The dictionary indexer throws KeyNotFoundException
            // when no result was stored under this key.
            string currKey = TAccGoodDoc.MTCode.PadLeft(20) + TAccStorage.PadLeft(5);

            // Every turnover row is summed field by field into one DataRow; for example, opening
            // quantities of 10 and 5 give QtyBegin 15. The closing values read later, such as
            // QtyEnd and SumEnd, come from this same DataRow.
            foreach (MTAccountReportResult.TurnRow turnRow in _reportResult[currKey].TurnRows)
            {
                MTreportResult.QtyIn += turnRow.QtyIn;
                MTreportResult.SumIn += turnRow.SumIn;
                MTreportResult.SumVATIn += turnRow.SumVATIn;
                MTreportResult.SumCurrIn += turnRow.SumCurrIn;
                MTreportResult.QtyOut += turnRow.QtyOut;
                MTreportResult.SumOut += turnRow.SumOut;
                MTreportResult.SumVATOut += turnRow.SumVATOut;
                MTreportResult.SumCurrOut += turnRow.SumCurrOut;
                MTreportResult.QtyBegin += turnRow.QtyBegin;
                MTreportResult.SumBegin += turnRow.SumBegin;
                MTreportResult.SumVATBegin += turnRow.SumVATBegin;
                MTreportResult.SumCurrBegin += turnRow.SumCurrBegin;
                MTreportResult.SaleSumBegin += turnRow.SaleSumBegin;
                MTreportResult.SaleSumVATBegin += turnRow.SaleSumVATBegin;
                MTreportResult.SaleSumCurrBegin += turnRow.SaleSumCurrBegin;
            }

            foreach (MTAccountReportResult.OperationRow opRow in _reportResult[currKey].OperationRows)
            {
                // Sets the corresponding object columns for certain document types. For the first
                // listed group the partner is looked up by DocPartID; an id of -1, or one absent
                // from the partner cache, leaves the fields as returned. For type 10 the
                // operation's own storage code is used, with its cached caption, or null when the
                // storage is not cached. Other types keep the returned values.
                switch (opRow.DocType)
                {
                    case 7:
                    case 8:
                    case 13:
                    case 14:
                    case 15:
                    case 19:
                    case 20:
                    case 21:
                    case 38:
                        if (opRow.DocPartID == -1)
                            break;
                        PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItemById(opRow.DocPartID);
                        if (partnerCacheRow == null)
                            break;
                        opRow.CorrObjectCode = partnerCacheRow.PartCode;
                        opRow.CorrObjectCaption = partnerCacheRow.Caption;
                        break;
                    case 10:
                        opRow.CorrObjectCode = opRow.Storage;
                        StoragesCacheRow storagesCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(opRow.Storage);
                        opRow.CorrObjectCaption = storagesCacheRow?.Caption;
                        break;
                }

                // Splits signed values into in (Db) and out (Cr) parts, with zero counted as in. A
                // quantity of 4 is added to QuantityDb; -3 is stored in QuantityCr as -3. Cost
                // splits are filled only for enabled blocks, so disabled blocks sum to zero in
                // grouped rows.
                if (opRow.Quantity >= 0)
                    opRow.QuantityDb += opRow.Quantity;
                else
                    opRow.QuantityCr = opRow.Quantity;

                if (ShowSumms)
                {
                    if (opRow.CostSumm >= 0)
                        opRow.CostSummDb = opRow.CostSumm;
                    else
                        opRow.CostSummCr = opRow.CostSumm;
                }

                if (ShowSummsWithVAT)
                {
                    if (opRow.CostSummWithVat >= 0)
                        opRow.CostSummWithVATDb = opRow.CostSummWithVat;
                    else
                        opRow.CostSummWithVATCr = opRow.CostSummWithVat;
                }

                if (ShowCurrSumms)
                {
                    if (opRow.CurrCostSumm >= 0)
                        opRow.CurrCostSummDb = opRow.CurrCostSumm;
                    else
                        opRow.CurrCostSummCr = opRow.CurrCostSumm;
                }

                // Sale sums accumulate over all operation rows whatever their sign; for example,
                // 200 and -50 give 150, which the closing row later adds to the opening sale sum.
                if (ShowSalePrice)
                {
                    _totalTurnSaleSum += opRow.SaleSumm;
                    _totalTurnSaleVATSum += opRow.VATSaleSumm;
                    _totalTurnSaleCurrSum += opRow.SaleCurSumm;
                }
            }

            AddSheetHeader(TAccGoodDoc, TAccStorage);

            AddTableColumnsHeaders(TAccGoodDoc);

            AddFirstTurn(MTreportResult);

            // The column captions are added after the opening remainder row, so that remainder
            // appears above the captions.
            this.ReportPanel.AddTableColumnsHeader(_reportTableName, null, null);

            // With no operations the body is one blank row spanning every column plus an empty
            // line. The turnover and closing remainder rows are still added afterwards.
            if (_reportResult[currKey].OperationRows == null || _reportResult[currKey].OperationRows.Count == 0)
            {
                List<AsRepRowCell> emptyRows = new List<AsRepRowCell>{
                    new AsRepRowCell{ColumnSpan = _listOfRepRepColumns.Count, Value = "" }
                    };

                this.ReportPanel.AddTableSpanRow(_reportTableName, emptyRows);
                this.ReportPanel.AddString("");
            }
            else
            {
                // Running remainders start from the opening balances; sale remainders start at
                // zero unless sale prices are shown. The first operation's date seeds the day
                // boundary, so no daily row comes before the first operation.
                DateOnly showDailyRemDate = _reportResult[currKey].OperationRows[0].OpDate;
                decimal remQty = MTreportResult.QtyBegin;
                decimal remSum = MTreportResult.SumBegin;
                decimal remSumVat = MTreportResult.SumVATBegin;
                decimal remSumCurr = MTreportResult.SumCurrBegin;
                decimal remSaleSum = 0;
                decimal remSaleSumVat = 0;
                decimal remSaleSumCurr = 0;
                if (ShowSalePrice)
                {
                    remSaleSum = MTreportResult.SaleSumBegin;
                    remSaleSumVat = MTreportResult.SaleSumVATBegin;
                    remSaleSumCurr = MTreportResult.SaleSumCurrBegin;
                }

                // The two body layouts exclude each other, so ShowEachDayRems has no effect while
                // grouping is on.
                if (GroupByCorObject)
                {

                    // Groups operations by corresponding object code, caption and good code and
                    // sums each Db and Cr part. For example, two rows for one partner with
                    // quantities 5 and -2 become one row with 5 in and 2 out, because Cr values
                    // are negative and are negated for display. The aggregated DataRow is also
                    // passed as the row object to AddTableRow.
                    foreach (GoodsOperationsDataProvider.DataRow row in _reportResult[currKey].OperationRows.GroupBy(row => new { row.CorrObjectCode, row.CorrObjectCaption, row.GoodCode })
                         .Select(opRow => new GoodsOperationsDataProvider.DataRow
                         {
                             CorrObjectCode = opRow.Key.CorrObjectCode,
                             CorrObjectCaption = opRow.Key.CorrObjectCaption,
                             GoodCode = opRow.Key.GoodCode,
                             QuantityDb = (decimal)opRow.Sum(p => p.QuantityDb),
                             CostSummDb = (decimal)opRow.Sum(p => p.CostSummDb),
                             CostSummWithVATDb = (decimal)opRow.Sum(p => p.CostSummWithVATDb),
                             CurrCostSummDb = (decimal)opRow.Sum(p => p.CurrCostSummDb),
                             QuantityCr = (decimal)opRow.Sum(p => p.QuantityCr),
                             CostSummCr = (decimal)opRow.Sum(p => p.CostSummCr),
                             CostSummWithVATCr = (decimal)opRow.Sum(p => p.CostSummWithVATCr),
                             CurrCostSummCr = (decimal)opRow.Sum(p => p.CurrCostSummCr),
                             SaleSumm = (decimal)opRow.Sum(p => p.SaleSumm),
                             VATSaleSumm = (decimal)opRow.Sum(p => p.VATSaleSumm),
                             SaleCurSumm = (decimal)opRow.Sum(p => p.SaleCurSumm),
                         }
                         ))
                    {
                        // Cell order matches the grouped columns: code, name, in, out, then for
                        // each enabled block in, out and, when sale prices are shown, the sale
                        // total.
                        var rowData = new List<object>(4)
                {
                    row.CorrObjectCode,
                    row.CorrObjectCaption,
                    row.QuantityDb,
                    -1 * row.QuantityCr
                };
                        if (ShowSumms)
                        {
                            rowData.Add(row.CostSummDb);
                            rowData.Add(-1 * row.CostSummCr);
                            if (ShowSalePrice)
                                rowData.Add(row.SaleSumm);
                        }
                        if (ShowSummsWithVAT)
                        {
                            rowData.Add(row.CostSummWithVATDb);
                            rowData.Add(-1 * row.CostSummWithVATCr);
                            if (ShowSalePrice)
                                rowData.Add(row.VATSaleSumm);
                        }
                        if (ShowCurrSumms)
                        {
                            rowData.Add(row.CurrCostSummDb);
                            rowData.Add(-1 * row.CurrCostSummCr);
                            if (ShowSalePrice)
                                rowData.Add(row.SaleCurSumm);
                        }
                        this.ReportPanel.AddTableRow(_reportTableName, rowData, row);
                    }
                }
                else
                {
                    // Span width of the daily remainder row, counted to decide whether trailing
                    // padding is needed.
                    int columnsCount = 0;

                    foreach (MTAccountReportResult.OperationRow curRow in _reportResult[currKey].OperationRows)
                    {
                        if (ShowEachDayRems)
                        {
                            // A later date closes the previous day, and the row shows the
                            // remainders before the current operation is added. Example: opening
                            // 10, then +5 and -2 on day 1 and +4 on day 3. At the day-3 row a row
                            // for day 1 shows 13, then 17 is accumulated. No daily row is written
                            // for the last date; the closing remainder row follows the body
                            // instead.
                            if (showDailyRemDate < curRow.OpDate) //дата изменилась, можно добавить строку с остатком на день
                            {
                                List<AsRepRowCell> remByDay = new List<AsRepRowCell>();
                                // The label spans the date, code, name and storage columns. A
                                // negative remainder goes under out as an absolute value; for
                                // example, -3 shows 3.
                                AsRepRowCell cell = new ShowDailyRemsCurrencyRepRowCell
                                {
                                    ColumnSpan = 4,
                                    Value = string.Format(CommonResources.RemInEndDay, showDailyRemDate.FormatDDMMYY())
                                };
                                remByDay.Add(cell);

                                cell = new ShowDailyRemsCurrencyRepRowCell
                                {
                                    Value = remQty >= 0 ? remQty : ""
                                };
                                remByDay.Add(cell);
                                cell = new ShowDailyRemsCurrencyRepRowCell
                                {
                                    Value = remQty >= 0 ? "" : Math.Abs(remQty)
                                };
                                remByDay.Add(cell);

                                // Blank cell under the document number column. The count of 7
                                // covers the 4 label columns, the 2 quantity columns and this
                                // cell.
                                cell = new ShowDailyRemsCurrencyRepRowCell
                                {
                                    ColumnSpan = 1,
                                    Value = ""
                                };
                                remByDay.Add(cell);

                                columnsCount = 7;

                                // Each block mirrors its cost columns: a blank under Price, the
                                // remainder split into in and out, then, with sale prices, a blank
                                // under the sale price and the running sale remainder.
                                if (ShowSumms)
                                {
                                    cell = new AsRepRowCell
                                    {
                                        ColumnSpan = 1,
                                        Value = ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSum >= 0 ? remSum : ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSum >= 0 ? "" : Math.Abs(remSum)
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);

                                    if (ShowSalePrice)
                                    {
                                        cell = new AsRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = ""
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                        cell = new ShowDailyRemsCurrencyRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = remSaleSum
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                    }
                                }
                                if (ShowSummsWithVAT)
                                {
                                    cell = new AsRepRowCell
                                    {
                                        ColumnSpan = 1,
                                        Value = ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSumVat >= 0 ? remSumVat : ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSumVat >= 0 ? "" : Math.Abs(remSumVat)
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);

                                    if (ShowSalePrice)
                                    {
                                        cell = new AsRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = ""
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                        cell = new ShowDailyRemsCurrencyRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = remSaleSumVat
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                    }
                                }

                                if (ShowCurrSumms)
                                {
                                    cell = new AsRepRowCell
                                    {
                                        ColumnSpan = 1,
                                        Value = ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSumCurr >= 0 ? remSumCurr : ""
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        Value = remSumCurr >= 0 ? "" : Math.Abs(remSumCurr)
                                    };
                                    columnsCount += cell.ColumnSpan;
                                    remByDay.Add(cell);
                                    if (ShowSalePrice)
                                    {
                                        cell = new AsRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = ""
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                        cell = new ShowDailyRemsCurrencyRepRowCell
                                        {
                                            ColumnSpan = 1,
                                            Value = remSaleSumCurr
                                        };
                                        columnsCount += cell.ColumnSpan;
                                        remByDay.Add(cell);
                                    }
                                }

                                if (_listOfRepRepColumns.Count - columnsCount > 0)
                                {
                                    cell = new ShowDailyRemsCurrencyRepRowCell
                                    {
                                        ColumnSpan = 2,
                                        Value = ""
                                    };
                                    remByDay.Add(cell);
                                }
                                this.ReportPanel.AddTableSpanRow(_reportTableName, remByDay, AsRepRowStyle.StringRow);
                                // The tracked date moves only after a daily row is written, so
                                // several operations on one date produce a single daily row.
                                showDailyRemDate = curRow.OpDate;
                            }
                            //в любом случае копим остаток
                            remQty += curRow.Quantity;
                            // Accumulation follows the date check, so each daily row leaves out
                            // the current operation. All cost remainders accumulate even when
                            // their blocks are hidden; sale remainders accumulate only while sale
                            // prices are shown.
                            remSum += curRow.CostSumm;
                            remSumVat += curRow.CostSummWithVat;
                            remSumCurr += curRow.CurrCostSumm;
                            if (ShowSalePrice)
                            {
                                remSaleSum += curRow.SaleSumm;
                                remSaleSumVat += curRow.VATSaleSumm;
                                remSaleSumCurr += curRow.SaleCurSumm;
                            }
                        }

                        // Operation cells follow the ungrouped column order: date, object code,
                        // name, storage, in, out and document number, then each enabled cost
                        // block, comment, operation and party columns. The quantity's sign chooses
                        // the column; an outgoing -3 shows 3 under out.
                        var rowData = new List<object>(4)
                            {
                                curRow.OpDate.FormatDDMMYY(),
                                curRow.CorrObjectCode,
                                curRow.CorrObjectCaption,
                                curRow.Storage
                            };
                        if (curRow.Quantity >= 0)
                        {
                            rowData.Add(curRow.Quantity);
                            rowData.Add("");
                        }
                        else
                        {
                            rowData.Add("");
                            rowData.Add(curRow.Quantity * -1);
                        }
                        rowData.Add(curRow.DocNum);

                        // Within each block come the unit price, the sum split into in and out by
                        // sign, and then, with sale prices, the sale price as an absolute value
                        // and the signed sale sum.
                        if (ShowSumms)
                        {
                            rowData.Add(curRow.Cost);
                            if (curRow.CostSumm >= 0)
                            {
                                rowData.Add(curRow.CostSumm);
                                rowData.Add("");
                            }
                            else
                            {
                                rowData.Add("");
                                rowData.Add(curRow.CostSumm * -1);
                            }

                            if (ShowSalePrice)
                            {
                                if (curRow.SalePrice >= 0)
                                {
                                    rowData.Add(curRow.SalePrice);
                                }
                                else
                                {
                                    rowData.Add(curRow.SalePrice * -1);
                                }
                                rowData.Add(curRow.SaleSumm);
                            }
                        }

                        if (ShowSummsWithVAT)
                        {
                            rowData.Add(curRow.CostWithVat);
                            if (curRow.CostSummWithVat >= 0)
                            {
                                rowData.Add(curRow.CostSummWithVat);
                                rowData.Add("");
                            }
                            else
                            {
                                rowData.Add("");
                                rowData.Add(curRow.CostSummWithVat * -1);
                            }

                            if (ShowSalePrice)
                            {
                                if (curRow.VATSalePrice >= 0)
                                {
                                    rowData.Add(curRow.VATSalePrice);
                                }
                                else
                                {
                                    rowData.Add(curRow.VATSalePrice * -1);
                                }
                                rowData.Add(curRow.VATSaleSumm);
                            }
                        }

                        if (ShowCurrSumms)
                        {
                            rowData.Add(curRow.CurrCost);
                            if (curRow.CurrCostSumm >= 0)
                            {
                                rowData.Add(curRow.CurrCostSumm);
                                rowData.Add("");
                            }
                            else
                            {
                                rowData.Add("");
                                rowData.Add(curRow.CurrCostSumm * -1);
                            }

                            if (ShowSalePrice)
                            {
                                if (curRow.SaleCurPrice >= 0)
                                {
                                    rowData.Add(curRow.SaleCurPrice);
                                }
                                else
                                {
                                    rowData.Add(curRow.SaleCurPrice * -1);
                                }
                                rowData.Add(curRow.SaleCurSumm);
                            }
                        }

                        rowData.Add(curRow.Comment);
                        rowData.Add(curRow.DocTypeCaption);
                        // Party cells are added under the same switches and in the same order as
                        // the party captions in GetListOfRepColumns. The numeric party document
                        // type is turned into its caption through the DocumentTypeSE smart enum.
                        if (ShowParties)
                        {
                            if (_showPartySupplier)
                                rowData.Add(curRow.PartyPartCaption);
                            if (_showPartyContract)
                                rowData.Add(curRow.PartyContractCaption);
                            if (_showPartyDocType)
                            {
                                if (DocumentTypeSE.TryFromValue(curRow.PartyDocType, out var documentTypeSE))
                                    rowData.Add(documentTypeSE.Caption);
                            }
                            if (_showPartyDocNum)
                                rowData.Add(curRow.PartyDocNum);
                            if (_showPartyUseableDate)
                            {
                                // A null usable date becomes an empty string, so the cell is still
                                // emitted and the party columns after it keep their positions.
                                if (curRow.PartyDocUsableDate == null)
                                    rowData.Add("");
                                else
                                    rowData.Add(curRow.PartyDocUsableDate);
                            }
                            if (_showPartyIncomeDate)
                                rowData.Add(curRow.IncomeDate);
                            if (_showPartyCountry)
                                rowData.Add(curRow.PartyDocCountry);
                            if (_showPartyProducer)
                                rowData.Add(curRow.PartyDocProducer);
                            if (_showPartyProperty1)
                            {
                                rowData.Add(curRow.PartyDocPropertyType1);
                                rowData.Add(curRow.PartyDocPropertyValue1);
                            }
                            if (_showPartyProperty2)
                            {
                                rowData.Add(curRow.PartyDocPropertyType2);
                                rowData.Add(curRow.PartyDocPropertyValue2);
                            }
                        }
                        this.ReportPanel.AddTableRow(_reportTableName, rowData, curRow);
                    }//foreach (_reportResult[currKey].OperationRows)

                }//if
            }

            // The turnover and closing rows follow the body in both layouts and also when there
            // are no operations.
            AddTableTotalTurn(MTreportResult);

            AddTableFinalRemain(MTreportResult);
        }

        /// <summary>
        /// Builds the bold band above the captions: the unit brief over the label columns, a framed
        /// caption over each in/out pair, and blank cells under the document number, price and sale
        /// price columns. The spans mirror GetListOfRepColumns; ungrouped with ShowSumms only, they
        /// give 4+2+1+1+2 = 10, padded by 2 for comment and operation. In single mode it adds one
        /// frozen header line.
        /// </summary>
        private void AddTableColumnsHeaders(MaterialCacheRow TAccGoodDoc)
        {
            int columnsCount = 0;
            List<AsRepRowCell> unitHeader = new List<AsRepRowCell>();
            AsRepRowCell cell;

            cell = new AsRepRowCell
            {
                ColumnSpan = GroupByCorObject ? 2 : 4,
                Value = string.Format(CommonResources.MTTAccCaptionUnit,
                    ShowAltUnit ? TAccGoodDoc.AltUnitRow.Brief.Trim() : TAccGoodDoc.UnitRow.Brief.Trim()),
                FontWeight = FontWeights.Bold,
                FontSize = (int)Settings.GetFontSize() + 1
            };
            columnsCount += cell.ColumnSpan;
            unitHeader.Add(cell);

            cell = new AsRepRowCell
            {
                ColumnSpan = 2,
                Value = Resources.MTTAccQuantitative
            };
            // Selected-rows mode gives the caption only a right border, single mode full borders;
            // the same choice recurs for every pair caption.
            cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
            cell.Alignment = TextAlignment.Center;
            cell.FontWeight = FontWeights.Bold;
            cell.FontSize = (int)Settings.GetFontSize() + 1;
            columnsCount += cell.ColumnSpan;
            unitHeader.Add(cell);

            if (!GroupByCorObject)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = 1,
                    Value = ""
                };
                columnsCount += cell.ColumnSpan;
                unitHeader.Add(cell);
            }

            if (ShowSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
                cell = new AsRepRowCell
                {
                    ColumnSpan = 2,
                    Value = Resources.ShortCostSumma + " " + Resources.WithoutNDS,
                    Alignment = TextAlignment.Center
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                cell.FontWeight = FontWeights.Bold;
                cell.FontSize = (int)Settings.GetFontSize() + 1;
                columnsCount += cell.ColumnSpan;
                unitHeader.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        unitHeader.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
            }
            if (ShowSummsWithVAT)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
                cell = new AsRepRowCell
                {
                    ColumnSpan = 2,
                    Value = Resources.ShortCostSumma + " " + Resources.WithNDS,
                    Alignment = TextAlignment.Center
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                cell.FontWeight = FontWeights.Bold;
                cell.FontSize = (int)Settings.GetFontSize() + 1;
                columnsCount += cell.ColumnSpan;
                unitHeader.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        unitHeader.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
            }
            if (ShowCurrSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
                cell = new AsRepRowCell
                {
                    ColumnSpan = 2,
                    Value = string.Format(Resources.ShortCostSummaCurr, TradeSettings.ParametersService.MTCurr()),
                    Alignment = TextAlignment.Center
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                cell.FontWeight = FontWeights.Bold;
                cell.FontSize = (int)Settings.GetFontSize() + 1;
                columnsCount += cell.ColumnSpan;
                unitHeader.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        unitHeader.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    unitHeader.Add(cell);
                }
            }

            // Padding fills the remaining columns, such as comment, operation and party columns,
            // so the band spans the whole table.
            if (_listOfRepRepColumns.Count - columnsCount > 0)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = _listOfRepRepColumns.Count - columnsCount,
                    Value = ""
                };
                unitHeader.Add(cell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, unitHeader);
            this.ReportPanel.UnmovableHeaderLinesCount += _isSelectedRows ? 0 : 1;
        }

        /// <summary>
        /// Adds the turnover row from the summed turnover rows: quantity in and out, then in and
        /// out sums for each enabled block. Sale columns stay blank because no sale turnover is
        /// carried here. In single mode the panel keeps 2 footer lines frozen, matching the two
        /// rows added here and in AddTableFinalRemain.
        /// </summary>
        private void AddTableTotalTurn(GoodsTurnOverDataProvider.DataRow MTreportResult)
        {
            int columnsCount = 0;
            this.ReportPanel.UnmovableFooterLinesCount = _isSelectedRows ? 0 : 2;
            List<AsRepRowCell> footer = new List<AsRepRowCell>();

            AsRepRowCell cell = new SimpleCurrencyRepRowCell
            {
                ColumnSpan = GroupByCorObject ? 2 : 4,
                Value = CommonResources.TheTurn,
                Alignment = System.Windows.TextAlignment.Right,
            };
            columnsCount += cell.ColumnSpan;
            footer.Add(cell);

            cell = new SimpleCurrencyRepRowCell
            {
                Value = MTreportResult.QtyIn
            };
            // In selected-rows mode each value cell gets left and right borders; otherwise it gets
            // full borders.
            cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
            cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);

            columnsCount += cell.ColumnSpan;
            footer.Add(cell);
            cell = new SimpleCurrencyRepRowCell
            {
                Value = MTreportResult.QtyOut
            };
            cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
            cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
            columnsCount += cell.ColumnSpan;
            footer.Add(cell);

            if (!GroupByCorObject)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = 1,
                    Value = ""
                };
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
            }
            if (ShowSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumIn
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumOut
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        footer.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
            }
            if (ShowSummsWithVAT)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumVATIn
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumVATOut
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        footer.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
            }

            if (ShowCurrSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = "",
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumCurrIn
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = MTreportResult.SumCurrOut
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                cell.Borders.Add(_isSelectedRows ? BorderType.RightBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                footer.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        footer.Add(cell);
                    }
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = "",
                    };
                    columnsCount += cell.ColumnSpan;
                    footer.Add(cell);
                }
            }

            if (_listOfRepRepColumns.Count - columnsCount > 0)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = _listOfRepRepColumns.Count - columnsCount,
                    Value = ""
                };
                footer.Add(cell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, footer);
        }

        /// <summary>
        /// Adds the closing remainder row dated EndDate, using the DataRow's end values. Values of
        /// zero or more go in the first column of each pair; negative ones go in the second and
        /// keep their sign, so a QtyEnd of -4 shows -4 under out. Sale remainders are opening sale
        /// sums plus the totals gathered in MTTAccountForOneMT; for example, 1000 + 150 = 1150.
        /// </summary>
        private void AddTableFinalRemain(GoodsTurnOverDataProvider.DataRow MTreportResult)
        {
            int columnsCount = 0;
            List<AsRepRowCell> remOnEndPerList = new List<AsRepRowCell>();
            AsRepRowCell cell;
            // Treats zero as a remainder on the in side.
            bool EndRemain(decimal Qty)
            {
                if (Qty >= 0)
                    return true;
                else
                    return false;
            }
            decimal curAmount;
            curAmount = 0;
            bool showRemainDirectionLeft;

            cell = new SimpleCurrencyRepRowCell
            {
                ColumnSpan = GroupByCorObject ? 2 : 4,
                Value = string.Format(CommonResources.RemInEndDay,
                    ((DateOnly)EndDate).ToDateTime().DateToSymbol()),
            };
            columnsCount += cell.ColumnSpan;
            cell.Alignment = TextAlignment.Right;
            remOnEndPerList.Add(cell);

            curAmount = MTreportResult.QtyEnd;
            showRemainDirectionLeft = EndRemain(curAmount);

            cell = new SimpleCurrencyRepRowCell
            {
                Value = showRemainDirectionLeft ? curAmount : "",
            };
            cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
            columnsCount += cell.ColumnSpan;
            remOnEndPerList.Add(cell);

            cell = new SimpleCurrencyRepRowCell
            {
                Value = showRemainDirectionLeft ? "" : curAmount,
            };
            cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
            columnsCount += cell.ColumnSpan;
            remOnEndPerList.Add(cell);

            if (!GroupByCorObject)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = 1,
                    Value = "",
                };
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);
            }

            if (ShowSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }

                curAmount = MTreportResult.SumEnd;
                showRemainDirectionLeft = EndRemain(curAmount);

                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? curAmount : "",
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);

                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : curAmount,
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);

                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = "",
                        };
                        columnsCount += cell.ColumnSpan;
                        remOnEndPerList.Add(cell);
                    }
                    cell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumBegin+_totalTurnSaleSum,
                    };
                    cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }
            }
            if (ShowSummsWithVAT)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }

                curAmount = MTreportResult.SumVATEnd;
                showRemainDirectionLeft = EndRemain(curAmount);
                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? curAmount : "",
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);

                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : curAmount,
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);

                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        remOnEndPerList.Add(cell);
                    }
                    cell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumVATBegin + _totalTurnSaleVATSum,
                    };
                    cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }
            }
            if (ShowCurrSumms)
            {
                if (!GroupByCorObject)
                {
                    cell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }

                curAmount = MTreportResult.SumCurrEnd;
                showRemainDirectionLeft = EndRemain(curAmount);

                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? curAmount : "",
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);

                cell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : curAmount,
                };
                cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                columnsCount += cell.ColumnSpan;
                remOnEndPerList.Add(cell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        cell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += cell.ColumnSpan;
                        remOnEndPerList.Add(cell);
                    }
                    cell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumCurrBegin + _totalTurnSaleCurrSum,
                    };
                    cell.Borders.Add(_isSelectedRows ? BorderType.LeftBorder : BorderType.AllBorders);
                    columnsCount += cell.ColumnSpan;
                    remOnEndPerList.Add(cell);
                }
            }
            if (_listOfRepRepColumns.Count - columnsCount > 0)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = _listOfRepRepColumns.Count - columnsCount,
                    Value = ""
                };
                remOnEndPerList.Add(cell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, remOnEndPerList);
        }

        /// <summary>
        /// Adds the opening remainder row dated StartDate, with the same layout and sign rule as
        /// the closing row. An opening of 12 fills the in column; a negative opening keeps its sign
        /// under out. The sale columns show the opening sale sums. Its value cells always get full
        /// borders, whatever the mode.
        /// </summary>
        void AddFirstTurn(GoodsTurnOverDataProvider.DataRow MTreportResult)
        {
            decimal remainder;
            remainder = 0;
            bool showRemainDirectionLeft;
            int columnsCount = 0;

            List<AsRepRowCell> beginRemList = new List<AsRepRowCell>();
            AsRepRowCell remCell;

            remCell = new SimpleCurrencyRepRowCell
            {
                ColumnSpan = GroupByCorObject ? 2 : 4,
                Value = string.Format(CommonResources.RemInStartDay, ((DateOnly)StartDate).ToDateTime().DateToSymbol()),
                Alignment = TextAlignment.Left,
            };
            columnsCount += remCell.ColumnSpan;
            beginRemList.Add(remCell);

            remainder = MTreportResult.QtyBegin;
            showRemainDirectionLeft = remainder >= 0;
            remCell = new SimpleCurrencyRepRowCell
            {
                Value = showRemainDirectionLeft ? remainder : "",
            };
            remCell.Borders.Add(BorderType.AllBorders);
            columnsCount += remCell.ColumnSpan;
            beginRemList.Add(remCell);

            remCell = new SimpleCurrencyRepRowCell
            {
                Value = showRemainDirectionLeft ? "" : remainder
            };
            remCell.Borders.Add(BorderType.AllBorders);

            columnsCount += remCell.ColumnSpan;
            beginRemList.Add(remCell);

            if (!GroupByCorObject)
            {
                remCell = new AsRepRowCell
                {
                    ColumnSpan = 1,
                    Value = ""
                };
                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);
            }

            if (ShowSumms)
            {
                if (!GroupByCorObject)
                {
                    remCell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }

                remainder = MTreportResult.SumBegin;
                showRemainDirectionLeft = remainder >= 0;
                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? remainder : "",
                };
                remCell.Borders.Add(BorderType.AllBorders);
                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);

                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : remainder
                };
                remCell.Borders.Add(BorderType.AllBorders);

                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);

                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        remCell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = "",
                        };
                        columnsCount += remCell.ColumnSpan;
                        beginRemList.Add(remCell);
                    }
                    remCell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumBegin,
                    };
                    remCell.Borders.Add(BorderType.AllBorders);
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }
            }
            if (ShowSummsWithVAT)
            {
                if (!GroupByCorObject)
                {
                    remCell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }

                remainder = MTreportResult.SumVATBegin;
                showRemainDirectionLeft = remainder >= 0;
                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? remainder : "",
                };
                remCell.Borders.Add(BorderType.AllBorders);
                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);

                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : remainder
                };
                remCell.Borders.Add(BorderType.AllBorders);

                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        remCell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += remCell.ColumnSpan;
                        beginRemList.Add(remCell);
                    }
                    remCell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumVATBegin,
                    };
                    remCell.Borders.Add(BorderType.AllBorders);
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }
            }
            if (ShowCurrSumms)
            {
                if (!GroupByCorObject)
                {
                    remCell = new AsRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = ""
                    };
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }

                remainder = MTreportResult.SumCurrBegin;
                showRemainDirectionLeft = remainder >= 0;
                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? remainder : "",
                };
                remCell.Borders.Add(BorderType.AllBorders);
                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);

                remCell = new SimpleCurrencyRepRowCell
                {
                    Value = showRemainDirectionLeft ? "" : remainder
                };
                remCell.Borders.Add(BorderType.AllBorders);

                columnsCount += remCell.ColumnSpan;
                beginRemList.Add(remCell);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        remCell = new AsRepRowCell
                        {
                            ColumnSpan = 1,
                            Value = ""
                        };
                        columnsCount += remCell.ColumnSpan;
                        beginRemList.Add(remCell);
                    }
                    remCell = new SimpleCurrencyRepRowCell
                    {
                        ColumnSpan = 1,
                        Value = MTreportResult.SaleSumCurrBegin,
                    };
                    remCell.Borders.Add(BorderType.AllBorders);
                    columnsCount += remCell.ColumnSpan;
                    beginRemList.Add(remCell);
                }
            }
            if (_listOfRepRepColumns.Count - columnsCount > 0)
            {
                remCell = new AsRepRowCell
                {
                    ColumnSpan = _listOfRepRepColumns.Count - columnsCount,
                    Value = ""
                };
                beginRemList.Add(remCell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, beginRemList);
        }

        /// <summary>
        /// Bold currency-styled cell used for the turnover and remainder rows.
        /// </summary>
        private class SimpleCurrencyRepRowCell : AsRepRowCell
        {
            public SimpleCurrencyRepRowCell()
            {
                ValueStyle = AsRepColStyle.CurrencyStyle;
                FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Bold italic currency cell that sets daily remainder rows apart from operation rows.
        /// </summary>
        private class ShowDailyRemsCurrencyRepRowCell : AsRepRowCell
        {
            public ShowDailyRemsCurrencyRepRowCell()
            {
                ValueStyle = AsRepColStyle.CurrencyStyle;
                FontStyle = FontStyles.Italic;
                FontWeight = FontWeights.Bold;
            }

        }

        /// <summary>
        /// Adds two title rows: the material name and code, then the storage selection. Each title
        /// spans the first 7 columns, or 4 when grouped, and the rest is padded. In single mode the
        /// frozen header count is set to 2 here and raised by 1 per title row to 4, then
        /// AddTableColumnsHeaders raises it to 5. In selected-rows mode it stays 0.
        /// </summary>
        private void AddSheetHeader(
              MaterialCacheRow TAccGoodDoc
            , string TAccStorage)
        {
            short columnsCount = (short)(GroupByCorObject ? 4 : 7);
            this.ReportPanel.UnmovableHeaderLinesCount = _isSelectedRows ? 0 : 2;

            List<AsRepRowCell> header = new List<AsRepRowCell>();
            AsRepRowCell cell;

            cell = new AsRepRowCell
            {
                ColumnSpan = columnsCount,
                Value = string.Format(Resources.MTTAccCaptionMaterial,
                    TAccGoodDoc.Caption.Trim(),
                    TAccGoodDoc.MTCode.Trim()),
                Alignment = TextAlignment.Center,
                FontWeight = FontWeights.Bold,
                FontSize = (int)Settings.GetFontSize() + 4
            };
            header.Add(cell);

            if (_listOfRepRepColumns.Count - columnsCount > 0)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = _listOfRepRepColumns.Count - columnsCount,
                    Value = ""
                };
                header.Add(cell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, header);
            this.ReportPanel.UnmovableHeaderLinesCount += _isSelectedRows ? 0 : 1;

            header = new List<AsRepRowCell>();
            cell = new AsRepRowCell
            {
                ColumnSpan = columnsCount
            };
            // A blank storage means all storages. A single code shows its cached caption, or an
            // empty caption when the code is not cached. Several comma-separated codes are listed
            // as given; for example, "01,02" gives the storages caption followed by " - 01,02".
            if (string.IsNullOrWhiteSpace(TAccStorage))
                cell.Value = Resources.MTTAccByAllStorages;
            else
            {
                var storagesSplit = TAccStorage.Split(",");
                if (storagesSplit.Length == 1)
                    cell.Value = string.Format(Resources.MTTAccByTheStorage,
                        TAccStorage.Trim(), TradeSettings.TradeCacheService.Storage.ItemsWithKeys.ContainsKey(TAccStorage) ? TradeSettings.TradeCacheService.Storage.ItemsWithKeys[TAccStorage].Caption : "");
                else
                    cell.Value = CommonResources.Storages + " - " + TAccStorage;
            }
            cell.Alignment = TextAlignment.Center;
            cell.FontWeight = FontWeights.Bold;
            cell.FontSize = (int)Settings.GetFontSize() + 3;
            header.Add(cell);

            // Rebuilds the column list only to count it; the count equals
            // _listOfRepRepColumns.Count because the flags have not changed since
            // BeforeShowReport.
            if (GetListOfRepColumns().Count - columnsCount > 0)
            {
                cell = new AsRepRowCell
                {
                    ColumnSpan = GetListOfRepColumns().Count - columnsCount,
                    Value = ""
                };
                header.Add(cell);
            }

            this.ReportPanel.AddTableSpanRow(_reportTableName, header);
            this.ReportPanel.UnmovableHeaderLinesCount += _isSelectedRows ? 0 : 1;
        }

        /// <summary>
        /// Defines the table columns in the order every row builder writes its cells. Ungrouped:
        /// date, code, name, storage, in, out and document number; then, for each enabled block,
        /// price, in and out, plus sale price and sale total when sale prices are shown; then
        /// comment, operation and the enabled party columns. Grouping drops the date, storage,
        /// document number, prices, comment and operation. Example: ungrouped with ShowSumms and
        /// ShowSalePrice only and no parties gives 7 + 5 + 2 = 14 columns.
        /// </summary>
        private List<AsRepColumn> GetListOfRepColumns()
        {
            List<AsRepColumn> result = new List<AsRepColumn>();
            AsRepColumn curColumn;

            if (!GroupByCorObject)
            {
                curColumn = new AsRepColumn(CommonResources.DateWord, 120)
                {
                    ValuesStyle = AsRepColStyle.DateStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Left,
                    DataAlignment = System.Windows.TextAlignment.Left
                };
                result.Add(curColumn);
            }
            curColumn = new AsRepColumn(CommonResources.Code, 200);
            result.Add(curColumn);
            curColumn = new AsRepColumn(Resources.MTTAccCorObjectName, 150);
            result.Add(curColumn);
            if (!GroupByCorObject)
            {
                curColumn = new AsRepColumn(CommonResources.Storage, 105);
                result.Add(curColumn);
            }

            // Quantity columns show three decimals and price columns two. The left border on in
            // and the right border on out frame each pair.
            curColumn = new AsRepColumn(Resources.MTIn, 160)
            {
                ValuesStyle = AsRepColStyle.NumericStyle,
                CaptionAlignment = System.Windows.TextAlignment.Right,
                DataBorders = new ObservableCollection<BorderType> { BorderType.LeftBorder },
                CurrencyPrecision = 3
            };
            result.Add(curColumn);

            curColumn = new AsRepColumn(Resources.MTOut, 160)
            {
                ValuesStyle = AsRepColStyle.NumericStyle,
                CaptionAlignment = System.Windows.TextAlignment.Right,
                DataBorders = new ObservableCollection<BorderType> { BorderType.RightBorder },
                CurrencyPrecision = 3
            };
            result.Add(curColumn);


            if (!GroupByCorObject)
            {
                curColumn = new AsRepColumn(CommonResources.DocNumber, 120);
                result.Add(curColumn);
            }
            if (ShowSumms)
            {
                if (!GroupByCorObject)
                {
                    curColumn = new AsRepColumn(CommonResources.Price, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                        CurrencyPrecision = 2
                    };
                    result.Add(curColumn);
                }
                curColumn = new AsRepColumn(Resources.MTIn, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.LeftBorder },
                };
                result.Add(curColumn);

                curColumn = new AsRepColumn(Resources.MTOut, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.RightBorder },
                };
                result.Add(curColumn);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        curColumn = new AsRepColumn(CommonResources.MTTAccSalePrice, 160)
                        {
                            ValuesStyle = AsRepColStyle.CurrencyStyle,
                            CaptionAlignment = System.Windows.TextAlignment.Right,
                            CurrencyPrecision = 2
                        };
                        result.Add(curColumn);

                    }
                    curColumn = new AsRepColumn(Resources.MatRepSaleTotalSum, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                    };
                    result.Add(curColumn);
                }
            }
            if (ShowSummsWithVAT)
            {
                if (!GroupByCorObject)
                {
                    curColumn = new AsRepColumn(CommonResources.Price, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                        CurrencyPrecision = 2
                    };
                    result.Add(curColumn);
                }
                curColumn = new AsRepColumn(Resources.MTIn, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.LeftBorder }
                };
                result.Add(curColumn);

                curColumn = new AsRepColumn(Resources.MTOut, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.RightBorder }
                };
                result.Add(curColumn);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        curColumn = new AsRepColumn(CommonResources.MTTAccSalePrice, 160)
                        {
                            ValuesStyle = AsRepColStyle.CurrencyStyle,
                            CaptionAlignment = System.Windows.TextAlignment.Right,
                            CurrencyPrecision = 2
                        };
                        result.Add(curColumn);
                    }
                    curColumn = new AsRepColumn(Resources.MatRepSaleTotalSum, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                    };
                    result.Add(curColumn);
                }
            }
            if (ShowCurrSumms)
            {
                if (!GroupByCorObject)
                {
                    curColumn = new AsRepColumn(CommonResources.Price, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                        CurrencyPrecision = 2
                    };
                    result.Add(curColumn);
                }
                curColumn = new AsRepColumn(Resources.MTIn, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.LeftBorder }
                };
                result.Add(curColumn);

                curColumn = new AsRepColumn(Resources.MTOut, 160)
                {
                    ValuesStyle = AsRepColStyle.CurrencyStyle,
                    CaptionAlignment = System.Windows.TextAlignment.Right,
                    DataBorders = new ObservableCollection<BorderType> { BorderType.RightBorder }
                };
                result.Add(curColumn);
                if (ShowSalePrice)
                {
                    if (!GroupByCorObject)
                    {
                        curColumn = new AsRepColumn(CommonResources.MTTAccSalePrice, 160)
                        {
                            ValuesStyle = AsRepColStyle.CurrencyStyle,
                            CaptionAlignment = System.Windows.TextAlignment.Right,
                            CurrencyPrecision = 2
                        };
                        result.Add(curColumn);

                    }
                    curColumn = new AsRepColumn(Resources.MatRepSaleTotalSum, 160)
                    {
                        ValuesStyle = AsRepColStyle.CurrencyStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Right,
                    };
                    result.Add(curColumn);
                }
            }
            if (!GroupByCorObject)
            {
                curColumn = new AsRepColumn(CommonResources.Comment, 250);
                result.Add(curColumn);

                curColumn = new AsRepColumn(CommonResources.Operation, 150);
                result.Add(curColumn);
            }
            // Party columns use the per-column switches captured in the constructor, in a fixed
            // order that the operation row builder repeats.
            if (ShowParties)
            {
                if (_showPartySupplier)
                {
                    curColumn = new AsRepColumn(CommonResources.Supplier, 150);
                    result.Add(curColumn);
                }
                if (_showPartyContract)
                {
                    curColumn = new AsRepColumn(CommonResources.Contract, 150);
                    result.Add(curColumn);
                }
                if (_showPartyDocType)
                {
                    curColumn = new AsRepColumn(CommonResources.DocumentType, 150);
                    result.Add(curColumn);
                }
                if (_showPartyDocNum)
                {
                    curColumn = new AsRepColumn(CommonResources.DocNumber, 120);
                    result.Add(curColumn);
                }
                if (_showPartyUseableDate)
                {
                    curColumn = new AsRepColumn(Resources.UseLifeLong, 100)
                    {
                        ValuesStyle = AsRepColStyle.DateStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Left,
                        DataAlignment = System.Windows.TextAlignment.Left
                    };
                    result.Add(curColumn);
                }
                if (_showPartyIncomeDate)
                {
                    curColumn = new AsRepColumn(CommonResources.IncomeDateShort, 120)
                    {
                        ValuesStyle = AsRepColStyle.DateStyle,
                        CaptionAlignment = System.Windows.TextAlignment.Left,
                        DataAlignment = System.Windows.TextAlignment.Left
                    };
                    result.Add(curColumn);
                }
                if (_showPartyCountry)
                {
                    curColumn = new AsRepColumn(CommonResources.Country, 150);
                    result.Add(curColumn);
                }
                if (_showPartyProducer)
                {
                    curColumn = new AsRepColumn(CommonResources.Producer, 150);
                    result.Add(curColumn);
                }
                if (_showPartyProperty1)
                {
                    curColumn = new AsRepColumn(Resources.Attribute1, 200);
                    result.Add(curColumn);
                    // Each property switch adds two columns, the property type and its value,
                    // matching the two cells added per operation row.
                    curColumn = new AsRepColumn(Resources.AttributeValue + " 1 ", 200);
                    result.Add(curColumn);
                }
                if (_showPartyProperty2)
                {
                    curColumn = new AsRepColumn(Resources.Attribute2, 200);
                    result.Add(curColumn);
                    curColumn = new AsRepColumn(Resources.AttributeValue + " 2 ", 200);
                    result.Add(curColumn);
                }
            }
            return result;
        }
    }
}
