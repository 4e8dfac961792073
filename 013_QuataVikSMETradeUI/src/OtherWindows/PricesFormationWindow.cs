/*
 * Runs a modal dialog that enters, recalculates or deletes prices of one price type for selected
 * goods on a chosen date. The constructor builds the controls. The validation handler copies their
 * values into fields, then either deletes matching price records or builds price rows and hands
 * them to ConfirmPricesWindow. SelectedMaterials loads existing prices into _pricesRows first; the
 * ProcessRow overloads and the Forming helpers read that list and the copied fields to work out
 * base, old and new prices. After each accepted round, Invoke opens a fresh copy with the same
 * settings, so the user keeps working until cancelling.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DirectoryDeleteSelectedRequestModel = QuataVik.SME.Common.Models.Directories.DirectoryDeleteSelectedRequestModel;
using DirectoryDeleteSelectedResponseModel = QuataVik.SME.Common.Models.Directories.DirectoryDeleteSelectedResponseModel;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class PricesFormationWindow : DialogWindow
    {
        /// <summary>
        /// One good passed in by the caller. NewPrice holds a price the caller already knows;
        /// ProcessRow(GoodsRow) prefers it over the typed value when it is not zero.
        /// </summary>
        public class GoodsRow
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string Unit { get; set; }
            public string AltUnit { get; set; }
            public decimal NewPrice { get; set; }

            public GoodsRow() { }

            /// <summary>
            /// basePrice is stored in NewPrice, so a caller can preset the price that a plain price
            /// entry will use for this good.
            /// </summary>
            public GoodsRow(int id, string code, string unit, string altUnit, decimal basePrice = 0)
            {
                Id = id;
                Code = code;
                Unit = unit;
                AltUnit = altUnit;
                NewPrice = basePrice;
            }
        }

        /// <summary>
        /// Input controls. Their values are read only in PricesFormationWindowValidation, which
        /// copies them into the private fields below.
        /// </summary>
        private readonly DateEditControl _dateControl;
        private readonly DropDownControl _mtGroup;
        private readonly DropDownControl _mtCode;
        private readonly DropDownControl _operType;

        /// <summary>
        /// _priceTypeControl is the price type being written; _basePriceTypeControl is the price
        /// type the new price is calculated from.
        /// </summary>
        private readonly DropDownControl _priceTypeControl, _basePriceTypeControl;
        private readonly ComboBoxEditExt _operationControl;
        private readonly PopupCalcEditExt _value;
        private readonly ComboBoxEditExt _prcentUnitControl;
        private readonly DropDownControl _roundDegreeControl;
        private readonly CheckEditExt _roundToUpperControl;
        private readonly CheckEditExt _forAltUnitControl;
        /// <summary>
        /// The "=" sign placed between the target and base price type pickers; it is hidden
        /// together with the value for deletion.
        /// </summary>
        private readonly TextBlock _equal;
        private readonly ComboBoxEditExt _commentControl;

        /// <summary>
        /// Captions and currency codes of the target price type (_vat, _currCode) and of the base
        /// price type. They go to ConfirmPricesWindow and choose which exchange rates are fetched.
        /// </summary>
        private string _vat, _currCode;
        private string _basePriceVAT, _basePriceCurrCode;

        /// <summary>
        /// True only when the operation type is AutoForming. When false, ProcessRow takes the typed
        /// value or the existing price instead of calculating from a base price.
        /// </summary>
        private bool _forming;

        private string _operation, _percentUnit, _group, _groupCaption;
        private DateOnly _date;
        private decimal _numValue;
        private string _roundDegree;
        private bool _roundToUpper, _forAltUnit;
        private string _priceType, _basePriceType;
        /// <summary>
        /// Id of the single material whose code was typed, or -1 when there is none, as with
        /// several goods or only a group chosen. Several branches test for -1.
        /// </summary>
        private int _mtID;

        private readonly List<GoodsRow> _selectedGoods;
        private readonly bool _showPurchasePriceRow;
        private readonly bool _showSalePriceRow;
        private readonly bool _showRetailAvailabilityPriceRow;
        private readonly bool _showDiscountPriceRow;
        /// <summary>
        /// Document rows that supply base prices for the S4 to S7 base types. It may be null.
        /// FillRetailAvailabilityRows overwrites the retail availability price in these rows.
        /// </summary>
        private readonly List<SelectedMaterialsRow> _docMTList;
        private string _comment;
        private readonly bool _isAveragePrice;
        private PricesDataProvider _pricesProvider;
        /// <summary>
        /// Existing prices of the target and base price types for the selected codes.
        /// SelectedMaterials fills this list before any ProcessRow call, and GetOldAndNewPrices and
        /// FormingValues read it.
        /// </summary>
        private List<PricesDataProvider.DataRow> _pricesRows;

        /// <summary>
        /// currCode seeds the base price currency. It is used as is for the S4, S5 and S7 base
        /// types, which the validation step does not look up. docMTList and isAveragePrice are
        /// passed on unchanged whenever Invoke reopens the window.
        /// </summary>
        public PricesFormationWindow(List<GoodsRow> selectedGoods, string dialogName, bool showPurchasePriceRow = false, bool showSalePriceRow = false, bool showRetailAvailabilityPriceRow = false, string currCode = "", List<SelectedMaterialsRow> docMTList = null, Window ownWindow = null, bool showDiscountPriceRow = false, bool isAveragePrice = false)
        {
            // Defaults for every value field; the validation step sets them again on each save
            // attempt.
            _vat = "";
            _currCode = "";
            _basePriceVAT = "";
            _basePriceCurrCode = "";
            _operation = "";
            _percentUnit = "";
            _group = "";
            _groupCaption = "";
            _roundDegree = "";
            // Both flags start true, matching the checked state the boolean controls are created
            // with.
            _roundToUpper = true;
            _forAltUnit = true;
            _priceType = "";
            _basePriceType = "";
            _mtID = -1;
            _selectedGoods = [];

            // The average price mode only changes the caption here. Further down it also makes
            // group, code, operation type and value read-only.
            if (isAveragePrice)
            {
                Caption = Common.Resources.AvgPricesFormation;
            }
            else
            {
                Caption = Common.Resources.PricesFormation;
            }

            _selectedGoods = selectedGoods;
            _showPurchasePriceRow = showPurchasePriceRow;
            _showSalePriceRow = showSalePriceRow;
            _showRetailAvailabilityPriceRow = showRetailAvailabilityPriceRow;
            _showDiscountPriceRow = showDiscountPriceRow;
            _basePriceCurrCode = currCode;
            _docMTList = docMTList;
            // Without an explicit owner, the dialog is owned by the hosting environment window.
            Owner = ownWindow ?? Settings.HostingEnvironment;
            Name = dialogName;
            HelpId = "PricesFormat";
            _isAveragePrice = isAveragePrice;

            var topGroupControl = AddHorizontalLayoutGroup();
            AddStoreValuesButton(topGroupControl);

            _dateControl = AddDateControl(topGroupControl, "Date", SME.Common.Resources.DateWord);

            _mtGroup = AddDropDownControl("MTGroup", SME.Common.Resources.Group, new GoodsGroups(true));
            // SafeEventHandler wraps the handler. Changing the group rebuilds the code list in
            // MTGroup_EditValueChanged.
            _mtGroup.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(this.MTGroup_EditValueChanged).Handler);
            _mtGroup.IsReadOnly = _isAveragePrice;
            _mtCode = AddDropDownControl("Code", SME.Common.Resources.Code, new GoodsFilter(true));
            _mtCode.IsReadOnly = _isAveragePrice;

            // With more than one good, group and code make no sense, so both layout items are
            // hidden and the validation step leaves code and group empty. With exactly one good,
            // its code is preselected. With none, both stay empty.
            if (_selectedGoods.Count > 1)
            {
                ((LayoutItemWithRequired)_mtGroup.Parent).Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_mtCode.Parent).Visibility = Visibility.Collapsed;
            }
            else if (_selectedGoods.Count > 0)
            {
                _mtCode.Code = _selectedGoods[0].Code;
            }

            // The operation type decides which of the controls below are shown and required; see
            // OperType_EditValueChanged.
            _operType = AddDropDownControl("OperType", SME.Common.Resources.Operation, new SmartEnum(typeof(PriceFormationOpTypeSE)), true);
            _operType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(this.OperType_EditValueChanged).Handler);
            _operType.IsReadOnly = _isAveragePrice;

            topGroupControl = AddHorizontalLayoutGroup();
            topGroupControl.HorizontalAlignment = HorizontalAlignment.Left;

            _priceTypeControl = AddDropDownControl(topGroupControl, "PriceType", Common.Resources.PriceType, new PriceTypes(), true, labelPosition: LayoutItemLabelPosition.Default, isShowComment: false);

            _equal = AddTextBlock(topGroupControl, "=");
            _equal.FontSize = Settings.GetFontSize(false) + 4;
            _equal.VerticalAlignment = VerticalAlignment.Center;
            _equal.HorizontalAlignment = HorizontalAlignment.Center;

            // Unlike the target list, the base price type list can also show the purchase, sale,
            // retail availability and discount price rows, depending on the constructor flags.
            _basePriceTypeControl = AddDropDownControl(topGroupControl, "BasePriceType", " ", new PriceTypesExtended(true, _showPurchasePriceRow, _showSalePriceRow, _showRetailAvailabilityPriceRow, _showDiscountPriceRow), true, labelPosition: LayoutItemLabelPosition.Default, isShowComment: false);

            // The operation combo lists the Value of each PriceFormationOpSE, and
            // CalculateNewPrice compares _operation against those values.
            var items = PriceFormationOpSE.List.Select(p => p.Value);
            _operationControl = AddComboBoxControl(topGroupControl, "Operation", " ", 1, items, horizontalAlignment: HorizontalAlignment.Left);
            _operationControl.IsTextEditable = false;

            // Numeric value used as the price itself in price entry, or as the amount or percent
            // in calculations.
            _value = AddNumericControl(topGroupControl, "NumValue", "", 13, 3, false, false, true, true, "");
            _value.IsReadOnly = _isAveragePrice;

            // The percent unit combo shows captions. CalculateNewPrice treats the text "%" as a
            // percentage and anything else as an absolute amount.
            items = PriceFormationPercentUnitSE.List.Select(p => p.Caption);
            _prcentUnitControl = AddComboBoxControl(topGroupControl, "PercentUnit", " ", 7, items, horizontalAlignment: HorizontalAlignment.Left);
            _prcentUnitControl.IsTextEditable = false;

            _roundDegreeControl = AddDropDownControl("RoundDegree", Common.Resources.PriceRoundDegree, new SmartEnum(typeof(RoundDegreesSE)));
            _commentControl = AddComboBoxControl("Comment", SME.Common.Resources.Comment, 255, TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            _roundToUpperControl = AddBooleanControl("RoundToUpper", Common.Resources.RoundToUpper, true);
            _forAltUnitControl = AddBooleanControl("ForAltUnit", Common.Resources.FormingForAltUnit, true);

            // Starting state: percent unit, price entry operation type, Plus operation, today's
            // date of the hosting environment, and round up checked.
            _prcentUnitControl.Text = PriceFormationPercentUnitSE.Percent.Caption;
            _operType.Code = PriceFormationOpTypeSE.PricesInputing.Value;
            _operationControl.Text = PriceFormationOpSE.Plus.Value;

            _dateControl.EditValue = Settings.HostingEnvironment.CurrentDate;
            _roundToUpperControl.IsChecked = true;

            // Saving runs PricesFormationWindow_Validation; the dialog closes with success only if
            // it sets isValid to true.
            WindowValidation += PricesFormationWindow_Validation;
        }

        /// <summary>
        /// Shows the dialog. After a successful round it opens a new instance with the same options
        /// and invokes that, so rounds repeat until the user cancels. Each new instance starts with
        /// fresh control values.
        /// </summary>
        internal void Invoke()
        {
            if (ShowDialog() == true)
            {
                var goodsToCalculatePrices = _selectedGoods;

                // When one good was passed in but the user picked a different code, the next round
                // starts from the chosen material instead. Only Id, Code and Unit are filled, so
                // AltUnit of that row stays null.
                if (!_isAveragePrice && _selectedGoods.Count == 1 && _selectedGoods[0].Code != _mtCode.Code)
                {
                    var mtColRow = TradeSettings.TradeCacheService.Material.GetItem(_mtCode.Code, false);

                    if (mtColRow is not null)
                    {
                        goodsToCalculatePrices = [
                            new GoodsRow
                            {
                                Id = mtColRow.Id,
                                Code = mtColRow.MTCode,
                                Unit = mtColRow.Unit
                            }
                        ];
                    }
                }

                new PricesFormationWindow(goodsToCalculatePrices, Name, _showPurchasePriceRow, _showSalePriceRow, _showRetailAvailabilityPriceRow, _basePriceCurrCode, _docMTList, Owner, _showDiscountPriceRow, _isAveragePrice).Invoke();
            }
        }

        /// <summary>
        /// Any exception from validation, including one raised by the working period check, is
        /// reported through Settings.ErrorHandler. The save is refused and focus moves to the date
        /// control.
        /// </summary>
        private void PricesFormationWindow_Validation(DialogWindow window, DialogWindowValidationArgs args)
        {
            try
            {
                args.isValid = PricesFormationWindowValidation();
            }
            catch (Exception eX)
            {
                Settings.ErrorHandler(eX);
                args.SetFocusWhenInvalidSave = _dateControl;
                args.isValid = false;
            }
        }

        /// <summary>
        /// Copies every control value into fields, resolves currencies and VAT captions, then
        /// branches. For Delete it asks for confirmation, removes prices and returns false so the
        /// dialog stays open. For every other operation it builds rows, shows ConfirmPricesWindow,
        /// and returns true only if that window is accepted.
        /// </summary>
        private bool PricesFormationWindowValidation()
        {
            _date = _dateControl.EditValue.Value;
            Settings.CommonCoreHelper.CheckWorkingPeriod(_dateControl.EditValue.Value, "Date");

            var code = "";
            // Code and group are read only for a single good; with several goods the hidden
            // controls are ignored and code and group stay empty.
            if (_selectedGoods.Count == 1)
            {
                code = _mtCode.Code.Trim();
                _group = _mtGroup.Code.Trim();
                _groupCaption = _mtGroup.Comment.Trim();
            }

            var opType = _operType.Code.Trim();
            var priceTypeCaption = _priceTypeControl.Comment.Trim();
            _priceType = _priceTypeControl.Code.Trim();
            _basePriceType = _basePriceTypeControl.Code.Trim();
            _operation = _operationControl.Text;
            _numValue = _value.Value;
            _percentUnit = _prcentUnitControl.Text;
            _roundDegree = _roundDegreeControl.Code.Trim();
            _roundToUpper = _roundToUpperControl.IsChecked.Value;
            _forAltUnit = _forAltUnitControl.IsChecked.Value;
            // Per-attempt state is reset here, because a failed or cancelled attempt can leave
            // values behind from the previous one.
            _mtID = -1;
            _forming = false;
            _basePriceVAT = "";
            _comment = _commentControl.Text;

            if (!string.IsNullOrWhiteSpace(code))
            {
                // An unknown code leaves _mtID at -1, which later means no specific material.
                _mtID = TradeSettings.TradeCacheService.Material.GetItem(code, false)?.Id ?? -1;
            }

            // The target price type is looked up with the second argument true, and its currency
            // and VAT flag set _currCode and the VAT caption shown for the new prices.
            var priceType = TradeSettings.TradeCacheService.PriceType.GetItem(_priceType, true);
            _currCode = priceType.CurrCode.Trim();

            if (priceType.VAT == true)
            {
                _vat = SME.Common.Resources.CostWithVAT;
            }
            else
            {
                _vat = SME.Common.Resources.CostWithoutVAT;
            }

            // For a non-empty base type other than S4, S5 and S7, currency and VAT come from the
            // price type provider with every optional row kind enabled. If nothing is returned,
            // the previous _basePriceCurrCode is kept and the base VAT caption stays empty.
            if (_basePriceType != "S4" && _basePriceType != "S5" && _basePriceType != "S7" && !string.IsNullOrWhiteSpace(_basePriceType))
            {
                var prDataProvider = new PriceTypesDataProvider(TradeSettings.CreateTradeClient());
                var basePriceTypes = prDataProvider.GetRows(new PriceTypesDataProvider.Param{ Code = _basePriceType, ShowPurchasePriceRow = true, ShowSalePriceRow = true, ShowRetailAvailabilityPriceRow = true, ShowPrimeCostRows = true, ShowDiscountPriceRow = true }, false, null);

                if (basePriceTypes.Count != 0)
                {
                    _basePriceCurrCode = basePriceTypes[0].CurrCode.Trim();

                    if (basePriceTypes[0].VAT == true)
                    {
                        _basePriceVAT = SME.Common.Resources.CostWithVAT;
                    }
                    else
                    {
                        _basePriceVAT = SME.Common.Resources.CostWithoutVAT;
                    }
                }
            }

            // AutoForming only sets the flag; the calculation itself happens later in ProcessRow.
            // Other non-Delete types skip both branches and reach the confirmation window.
            if (opType == PriceFormationOpTypeSE.AutoForming.Value)
            {
                _forming = true;
            }
            else if (opType == PriceFormationOpTypeSE.Delete.Value)
            {
                // The confirmation text names the code when one was typed, otherwise only the
                // price type, together with the price type caption and the short date.
                if (MessageBox.Show(
                    string.Format(SME.Common.Resources.ConfRecordDel,
                      (string.IsNullOrWhiteSpace(code) ? Common.Resources.PriceType : SME.Common.Resources.Code + " - " + code + ", " + Common.Resources.PriceType.ToLower()) + " - " + priceTypeCaption + ", " + SME.Common.Resources.DateShort + " - " + _date.FormatDDMMYY()),
                    Common.Resources.ProgramName,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning,
                    MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    _pricesProvider = new PricesDataProvider(TradeSettings.CreateTradeClient());
                    // Fetches price rows dated exactly on _date for the target price type,
                    // narrowed by code or group when those are set.
                    var rows = _pricesProvider.GetRows(new PricesDataProvider.Param { StartDate = _date, EndDate = _date, PriceType = _priceType, MTCode = code, MTGroup = _group }, true);
                    PricesDataProvider.DataRow row;

                    // With no specific material, each matching price is turned into a key and all
                    // keys go to the server in one DeleteSelectedDirectories request. With a known
                    // material, its single price is deleted through DirectoryService.
                    if (_mtID == -1)
                    {
                        var deletionKeys = new List<string>();
                        int deletedPricesCount = 0;

                        var reportViewer = new EnumerateErrorsReportViewer(SME.Common.Resources.DeleteErrors, "DeleteSelectedErrors");

                        // One good but no resolved code means the whole chosen group: every
                        // material of _group is checked. Otherwise each selected good is checked.
                        if (_selectedGoods.Count == 1)
                        {
                            foreach (var mt in TradeSettings.TradeCacheService.Material.GetItems(_group))
                            {
                                // Only the price for the unit being formed (alternative or main,
                                // by _forAltUnit) is picked. A material without such a row on that
                                // date is skipped.
                                row = GetPricesRow(mt.Id, _forAltUnit ? mt.AltUnit : mt.Unit, rows);
                                if (row is not null)
                                {
                                    var key = new PricesDataProvider.DataRow.PricesRowKey
                                    {
                                        MTID = row.MTID,
                                        PriceType = row.PriceType,
                                        QntUnit = row.QntUnit,
                                        Date = row.Date
                                    };

                                    // Each key is the JSON form of PricesRowKey built from the
                                    // row's material, price type, unit and date.
                                    deletionKeys.Add(JsonSerializer.Serialize(key));
                                    deletedPricesCount++;
                                }
                            }
                        }
                        else
                        {
                            foreach (var good in _selectedGoods)
                            {
                                row = GetPricesRow(good.Id, _forAltUnit ? good.AltUnit : good.Unit, rows);

                                if (row is not null)
                                {
                                    var key = new PricesDataProvider.DataRow.PricesRowKey
                                    {
                                        MTID = row.MTID,
                                        PriceType = row.PriceType,
                                        QntUnit = row.QntUnit,
                                        Date = row.Date
                                    };

                                    deletionKeys.Add(JsonSerializer.Serialize(key));
                                    deletedPricesCount++;
                                }
                            }
                        }

                        // No keys means nothing to send; the message box is shown and validation
                        // returns false, so the dialog stays open.
                        if (deletionKeys.Count == 0)
                        {
                            MessageBox.Show(Common.Resources.PriceDeletetionSuccess);
                            return false;
                        }

                        var directoryDeleteSelectedRequest = new DirectoryDeleteSelectedRequestModel
                        {
                            Type = DirectoryTypeSE.Price.Value,
                            Keys = deletionKeys
                        };

                        var responseResult = DataProcessingRequestHelper.Execute<DirectoryDeleteSelectedRequestModel, DirectoryDeleteSelectedResponseModel>
                        (DPRType.Other, "DeleteSelectedDirectories", directoryDeleteSelectedRequest);

                        // Per-key failures returned by the request are collected and shown in one
                        // error report; the success message below is still shown afterwards.
                        if (responseResult.Exceptions is not null && responseResult.Exceptions.Count > 0)
                        {
                            foreach (var exception in responseResult.Exceptions)
                            {
                                reportViewer.AddError(exception.Exception.Message);
                            }
                        }

                        if (reportViewer.HasErrors)
                        {
                            reportViewer.Show(false, true);
                        }
                    }
                    else
                    {
                        // Single material: same unit choice as above, and at most one price row is
                        // deleted.
                        var mt = TradeSettings.TradeCacheService.Material.GetItemById(_mtID, false);

                        if (mt is not null)
                        {
                            var unit = _forAltUnit ? mt.AltUnit : mt.Unit;
                            row = GetPricesRow(_mtID, unit, rows);

                            if (row is not null)
                            {
                                var key = new PricesDataProvider.DataRow.PricesRowKey
                                {
                                    MTID = row.MTID,
                                    PriceType = row.PriceType,
                                    QntUnit = row.QntUnit,
                                    Date = row.Date
                                };

                                Settings.DirectoryService.Delete(DirectoryTypeSE.Price.Value, JsonSerializer.Serialize(key), false);
                            }
                        }
                    }

                    MessageBox.Show(Common.Resources.PriceDeletetionSuccess);
                }

                // Delete never closes the dialog, whether confirmed or declined.
                return false;
            }

            var dateOnly = _dateControl.EditValue;

            // SelectedMaterials runs here, before the window is created, and loads _pricesRows.
            // The properties are passed by name for the confirmation window to use when saving.
            var _pricesViewer = new ConfirmPricesWindow(SelectedMaterials(dateOnly), opType, _basePriceType)
            {
                Properties = {
                    { "PriceType", _priceType },
                    { "PriceTypeCaption", priceTypeCaption },
                    { "CurrCode", _currCode },
                    { "VAT", _vat },
                    { "BasePriceType", _basePriceType },
                    { "BasePriceVAT", _basePriceVAT },
                    { "BasePriceCurrCode", _basePriceCurrCode },
                    { "Date", _date },
                    { "AutoForming", _forming },
                    { "Group", _group },
                    { "MTID", _mtID },
                    { "Comment", _comment }
                }
            };

            if (_pricesViewer.Invoke())
            {
                MessageBox.Show(Common.Resources.PricesFormationSuccess);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first price row for the material and unit, or null. With the date-bounded
        /// list used in deletion, there is at most one candidate per price type.
        /// </summary>
        private static PricesDataProvider.DataRow GetPricesRow(int mtID, string unit, List<PricesDataProvider.DataRow> pricesList)
        {
            return pricesList.FirstOrDefault(p => p.MTID == mtID && p.QntUnit == unit);
        }

        /// <summary>
        /// With a valid group selected, the code list is limited to that group; otherwise it shows
        /// all goods. A code that no longer passes validation against the new list is cleared.
        /// </summary>
        private void MTGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mtGroup.Code) && _mtGroup.DoValidate())
            {
                _mtCode.DataView = new GoodsFilter(true, "0", _mtGroup.Code);
            }
            else
            {
                _mtCode.DataView = new GoodsFilter(true, "0");
            }

            if (_mtCode.DoValidate() == false)
            {
                _mtCode.Code = "";
            }
        }

        /// <summary>
        /// Shows or hides controls by operation type. Price entry and Delete need no base type,
        /// operation or percent unit, so those are hidden and no longer required, and the value
        /// shifts 25 units left to close the gap. Delete also hides the value, the "=" sign and the
        /// comment, and locks rounding.
        /// </summary>
        private void OperType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            _operType.DoValidate();

            // A null new value becomes an empty string, which matches neither case, so all
            // calculation controls are shown.
            var value = Convert.ToString(e.NewValue) ?? "";

            var isDisabled = false;
            if (value == PriceFormationOpTypeSE.PricesInputing.Value || value == PriceFormationOpTypeSE.Delete.Value)
            {
                isDisabled = true;
            }

            if (isDisabled)
            {
                _basePriceTypeControl.Visibility = Visibility.Collapsed;
                _basePriceTypeControl.IsRequired = false;
                _operationControl.Visibility = Visibility.Collapsed;
                _operationControl.IsRequired = false;
                _prcentUnitControl.Visibility = Visibility.Collapsed;
                _prcentUnitControl.IsRequired = false;
                _value.Margin = new Thickness(-25, 0, 0, 0);
            }
            else
            {
                _basePriceTypeControl.Visibility = Visibility.Visible;
                _basePriceTypeControl.IsRequired = true;
                _operationControl.Visibility = Visibility.Visible;
                _operationControl.IsRequired = true;
                _prcentUnitControl.Visibility = Visibility.Visible;
                _prcentUnitControl.IsRequired = true;
                _value.Margin = new Thickness(0);
            }

            if (value == PriceFormationOpTypeSE.Delete.Value)
            {
                _value.Visibility = Visibility.Collapsed;
                _equal.Visibility = Visibility.Collapsed;
                ((LayoutItemWithRequired)_commentControl.Parent).Visibility = Visibility.Collapsed;
            }
            else
            {
                _value.Visibility = Visibility.Visible;
                _equal.Visibility = Visibility.Visible;
                ((LayoutItemWithRequired)_commentControl.Parent).Visibility = Visibility.Visible;
            }

            _roundDegreeControl.IsReadOnly = (value == PriceFormationOpTypeSE.Delete.Value);
            _roundDegreeControl.IsEnabled = !_roundDegreeControl.IsReadOnly;
            _roundToUpperControl.IsReadOnly = (value == PriceFormationOpTypeSE.Delete.Value);
            // Both rounding controls end up with the same disabled state, since the read-only
            // flags are computed from the same condition.
            _roundToUpperControl.IsEnabled = !_roundDegreeControl.IsReadOnly;
        }

        /// <summary>
        /// Builds one SelectedMaterialsRow per material to price. It first loads existing prices
        /// for the selected codes up to _date into _pricesRows, keeping only the target and base
        /// price types. It then chooses the source: document rows for the S4 to S7 base types when
        /// a document list exists; otherwise, outside average mode, the typed material, the chosen
        /// group, or the selected goods; and in average mode every selected good.
        /// </summary>
        private List<SelectedMaterialsRow> SelectedMaterials(DateOnly? providerDate)
        {
            var mtList = new List<SelectedMaterialsRow>();

            string mtCodes = "";
            if (_selectedGoods is not null)
            {
                // Codes are sent to the price provider as one comma-separated string, e.g.
                // "A1,B2".
                mtCodes = string.Join(",", _selectedGoods.Select(i => i.Code));
            }

            _pricesProvider = new PricesDataProvider(TradeSettings.CreateTradeClient());
            _pricesRows = _pricesProvider.GetRows(new PricesDataProvider.Param { MTCode = mtCodes, EndDate = _date }, true).Where(p => p.PriceType == _priceType || p.PriceType == _basePriceType).ToList();

            // For S6, each document row's retail availability price is refreshed from current
            // stock before it is read below.
            if (_basePriceType == "S6" && _docMTList is not null)
            {
                FillRetailAvailabilityRows(providerDate);
            }

            if ((_basePriceType == "S4" || _basePriceType == "S5" || _basePriceType == "S6" || _basePriceType == "S7") && _docMTList is not null)
            {
                decimal docRowPrice = 0;

                // Each document row gives its base price from the column that matches the base
                // type. A material that is not in the cache stops the whole build with an
                // ASException.
                foreach (var docRow in _docMTList)
                {
                    switch (_basePriceType)
                    {
                        case "S4":
                            docRowPrice = docRow.PurchasePrice;
                            break;
                        case "S5":
                            docRowPrice = docRow.SalePrice;
                            break;
                        case "S6":
                            docRowPrice = docRow.RetailAvailabilityPrice;
                            break;
                        case "S7":
                            docRowPrice = docRow.DiscountPrice;
                            break;
                    }

                    var mtColRow = TradeSettings.TradeCacheService.Material.GetItemById(docRow.MTID, false);
                    if (mtColRow is null)
                    {
                        throw new ASException(string.Format(Common.Resources.NotInMaterialsByMTID, docRow.MTID));
                    }

                    // Document prices are stated in the row's unit. When forming for the
                    // alternative unit and the row is in the main unit, the price is scaled by the
                    // coefficient ratio. Example: 5.00 per main unit, alternative coefficient 12
                    // and main coefficient 1 gives 5 * 12 / 1 = 60.00 per alternative unit.
                    if (_forAltUnit is true && mtColRow.AltUnit != mtColRow.Unit && docRow.QntUnit == mtColRow.Unit)
                    {
                        var unitRowFrom = TradeSettings.TradeCacheService.Material.GetQntUnit(mtColRow.Id, mtColRow.Unit.Trim(), true);
                        var unitRowTo = TradeSettings.TradeCacheService.Material.GetQntUnit(mtColRow.Id, mtColRow.AltUnit.Trim(), true);

                        docRowPrice = (docRowPrice * unitRowTo.Coef / unitRowFrom.Coef).RoundAs(2);
                    }

                    mtList.Add(ProcessRow(mtColRow, docRowPrice));
                }
            }
            else if (!_isAveragePrice)
            {
                if (_mtID != -1)
                {
                    var mtColRow = TradeSettings.TradeCacheService.Material.GetItemById(_mtID, false);

                    if (mtColRow is null)
                    {
                        throw new ASException(string.Format(Common.Resources.NotInMaterialsByMTID, _mtID));
                    }

                    // When forming for the alternative unit, a material whose alternative unit
                    // equals its main unit is left out. Without the alternative unit flag it is
                    // always included.
                    if (_forAltUnit)
                    {
                        if (mtColRow.AltUnit != mtColRow.Unit)
                        {
                            mtList.Add(ProcessRow(mtColRow));
                        }
                    }
                    else
                    {
                        mtList.Add(ProcessRow(mtColRow));
                    }
                }
                else if (_selectedGoods.Count == 1)
                {
                    // A single good with no resolved code: every cached material whose GroupCode
                    // equals the chosen group is priced. With an empty group, only materials with
                    // an empty GroupCode match.
                    foreach (var mtColRow in TradeSettings.TradeCacheService.Material.GetList(p => p.GroupCode == _group))
                    {
                        if (_forAltUnit)
                        {
                            if (mtColRow.AltUnit != mtColRow.Unit)
                            {
                                mtList.Add(ProcessRow(mtColRow));
                            }
                        }
                        else
                        {
                            mtList.Add(ProcessRow(mtColRow));
                        }
                    }
                }
                else
                {
                    foreach (var goodsRow in _selectedGoods)
                    {
                        if (_forAltUnit)
                        {
                            if (goodsRow.AltUnit != goodsRow.Unit)
                            {
                                mtList.Add(ProcessRow(goodsRow));
                            }
                        }
                        else
                        {
                            mtList.Add(ProcessRow(goodsRow));
                        }
                    }
                }
            }
            else
            {
                // Average mode takes all selected goods as given, without the alternative unit
                // filter.
                foreach (var goodsRow in _selectedGoods)
                {
                    mtList.Add(ProcessRow(goodsRow));
                }
            }

            return mtList;
        }

        /// <summary>
        /// Sets each document row's retail availability price to the lowest price among the
        /// availability rows for its code on providerDate, or to 0 when there are none. These rows
        /// are shared with the caller's list and with later rounds.
        /// </summary>
        private void FillRetailAvailabilityRows(DateOnly? providerDate)
        {
            var retailAvailabilityProvider = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
            foreach (var docRow in _docMTList)
            {
                var rows = retailAvailabilityProvider.GetRows(new GoodsRetailAvailabilityDataProvider.Param { RemDate = providerDate.Value, GoodCode = docRow.MTCode });

                docRow.RetailAvailabilityPrice = 0;

                if (rows.Count > 0)
                {
                    docRow.RetailAvailabilityPrice = rows.Min(value => value.Price);
                }
            }
        }

        /// <summary>
        /// Price row for a cached material. Without forming, it keeps the existing price, or the
        /// rounded typed value when that is not zero. With forming, the price is calculated: S1 to
        /// S3 from the average prime cost, S4 to S7 from the document price, and any other type
        /// from the latest stored base price.
        /// </summary>
        private SelectedMaterialsRow ProcessRow(Common.Models.Caches.MaterialCacheRow goodsRow, decimal docRowPrice = 0)
        {
            string caption = "", unit = "", unitName = "";
            decimal basePrice = 0, oldPrice = 0, newPrice = 0;

            if (_forming is false)
            {
                GetValues(goodsRow, ref caption, ref unit, ref unitName, ref oldPrice, ref newPrice);
                basePrice = 0;

                if (_value.Value != 0)
                {
                    // A typed value of 0 leaves newPrice as the existing price for _date, or 0
                    // when there is none.
                    newPrice = Methods.RoundPrice(_value.Value, _roundDegree, _roundToUpper);
                }
            }
            else if (_basePriceType == "S1" || _basePriceType == "S2" || _basePriceType == "S3")
            {
                FormingAvaragePrimeCost(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }
            else if (_basePriceType == "S4" || _basePriceType == "S5" || _basePriceType == "S6" || _basePriceType == "S7")
            {
                basePrice = docRowPrice;
                FormingValuesFromS4S5S6S7(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }
            else
            {
                FormingValues(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }

            // Negative results are stored as 0. Example: Minus 30 from a base of 20 gives -10, and
            // the row gets 0.
            return new SelectedMaterialsRow { MTID = goodsRow.Id, MTCode = goodsRow.MTCode, MTName = caption, QntUnit = unit, QntUnitName = unitName, BasePrice = basePrice, OldPrice = oldPrice, NewPrice = newPrice < 0 ? 0 : newPrice, Comment = _comment };
        }

        /// <summary>
        /// Same as the cache-row overload, except that a nonzero preset NewPrice on the good wins
        /// over the typed value. S6 is not in the document branch here, so it reaches
        /// FormingValues.
        /// </summary>
        private SelectedMaterialsRow ProcessRow(GoodsRow goodsRow, decimal docRowPrice = 0)
        {
            string caption = "", unit = "", unitName = "";
            decimal basePrice = 0, oldPrice = 0, newPrice = 0;

            if (_forming is false)
            {
                GetValues(goodsRow, ref caption, ref unit, ref unitName, ref oldPrice, ref newPrice);
                basePrice = 0;

                if (_value.Value != 0)
                {
                    // Example: preset 150 and typed 200 gives 150 before rounding; preset 0 and
                    // typed 200 gives 200.
                    newPrice = goodsRow.NewPrice != 0 ? goodsRow.NewPrice : _value.Value;
                    newPrice = Methods.RoundPrice(newPrice, _roundDegree, _roundToUpper);
                }
            }
            else if (_basePriceType == "S1" || _basePriceType == "S2" || _basePriceType == "S3")
            {
                FormingAvaragePrimeCost(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }
            else if (_basePriceType == "S4" || _basePriceType == "S5" || _basePriceType == "S7")
            {
                basePrice = docRowPrice;
                FormingValuesFromS4S5S6S7(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }
            else
            {
                FormingValues(goodsRow.Id, ref caption, ref unit, ref unitName, ref basePrice, ref oldPrice, ref newPrice);
            }

            return new SelectedMaterialsRow { MTID = goodsRow.Id, MTCode = goodsRow.Code, MTName = caption, QntUnit = unit, QntUnitName = unitName, BasePrice = basePrice, OldPrice = oldPrice, NewPrice = newPrice < 0 ? 0 : newPrice, Comment = _comment };
        }

        /// <summary>
        /// Finds the latest price of the target type for the code in the forming unit. That price
        /// becomes oldPrice, and if it is dated exactly _date it also becomes newPrice, so an
        /// existing price for that day is kept. With no match, both refs keep what the caller
        /// passed in.
        /// </summary>
        private void GetOldAndNewPrices(string goodsCode, string unit, string altUnit, ref decimal oldPrice, ref decimal newPrice)
        {
            string localUnit = _forAltUnit ? altUnit : unit;
            var oldPriceRow = _pricesRows.Where(p => p.PriceType == _priceType && p.MTCode == goodsCode && p.QntUnit == localUnit).OrderByDescending(p => p.Date).ToList().FirstOrDefault();

            if (oldPriceRow is not null)
            {
                oldPrice = oldPriceRow.Price;

                if (oldPriceRow.Date == _date)
                {
                    newPrice = oldPrice;
                }
            }
        }

        /// <summary>
        /// Fills caption and unit from the cache row. Unit name and existing prices are read only
        /// when the unit is known to the unit cache; otherwise they keep their starting values.
        /// </summary>
        private void GetValues(Common.Models.Caches.MaterialCacheRow goodsRow, ref string caption, ref string unit, ref string unitName, ref decimal oldPrice, ref decimal newPrice)
        {
            if (goodsRow is not null)
            {
                caption = goodsRow.Caption;
                unit = _forAltUnit ? goodsRow.AltUnit.Trim() : goodsRow.Unit.Trim();
                var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unit, false);

                if (qntUnitRow is not null)
                {
                    unitName = qntUnitRow.Brief;
                    GetOldAndNewPrices(goodsRow.MTCode, goodsRow.Unit, goodsRow.AltUnit, ref oldPrice, ref newPrice);
                }
            }
        }

        /// <summary>
        /// Like the cache-row overload, but it looks up the material by code and takes the main
        /// unit from the good itself and the alternative unit from the cache. Both lookups pass
        /// true as the second argument.
        /// </summary>
        private void GetValues(GoodsRow goodsRow, ref string caption, ref string unit, ref string unitName, ref decimal oldPrice, ref decimal newPrice)
        {
            if (goodsRow == null)
                return;

            var mtColRow = TradeSettings.TradeCacheService.Material.GetItem(goodsRow.Code, true);
            caption = mtColRow.Caption;
            unit = _forAltUnit ? mtColRow.AltUnit.Trim() : goodsRow.Unit.Trim();
            var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unit, true);
            unitName = qntUnitRow.Brief;
            GetOldAndNewPrices(goodsRow.Code, goodsRow.Unit, mtColRow.AltUnit, ref oldPrice, ref newPrice);
        }

        /// <summary>
        /// Base price from the material's stock state on _date: the chosen sum divided by quantity,
        /// scaled to the alternative unit when needed. Example: S1 with Sum 1000, Quantity 40 and
        /// coefficient 1 gives 25.00. A material missing from the cache returns at once and leaves
        /// all outputs unchanged.
        /// </summary>
        private void FormingAvaragePrimeCost(int mtID, ref string caption, ref string unit, ref string unitName, ref decimal basePrice, ref decimal oldPrice, ref decimal newPrice)
        {
            var mtColRow = TradeSettings.TradeCacheService.Material.GetItemById(mtID, false);

            if (mtColRow is null)
            {
                return;
            }

            var exchangeRate = new SME.Common.CustomTypes.ExchangeRate(1, 1);
            var exchangeRate1 = new SME.Common.CustomTypes.ExchangeRate(1, 1);

            // The target currency rate is fetched unless the currency is "AMD"; the base rate
            // stays 1/1 except for S3, which uses the rate of the currency returned by MTCurr.
            if (_currCode != "AMD")
            {
                exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode, _date);
            }

            if (_basePriceType == "S3")
            {
                exchangeRate1 = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(Settings.ParametersService.MTCurr(), _date);
            }

            MTStateForAvgPrimeCostForming mTStateForFormingG = TradeSettings.CreateTradeClient().CommonServices.GetMTCurrentStateForAvgPrimeCostForming(mtID, _date);
            if (mTStateForFormingG is not null)
            {
                // Zero quantity gives a base price of 0 rather than dividing by zero; a null state
                // leaves the base price at the value passed in.
                if (mTStateForFormingG.Quantity == 0)
                {
                    basePrice = 0;
                }
                else
                {
                    var coef = 1.0m;
                    // The unit coefficient ratio is rounded before use and stays 1 when either
                    // unit row is missing. Example: 12 / 1 gives 12.00.
                    if (_forAltUnit && mtColRow.Unit.Trim() != mtColRow.AltUnit.Trim())
                    {
                        var unitRowFrom = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, mtColRow.Unit, false);
                        var unitRowTo = TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, mtColRow.AltUnit, false);

                        if (unitRowTo is not null && unitRowFrom is not null)
                        {
                            coef = (unitRowTo.Coef / unitRowFrom.Coef).RoundAs(2);
                        }
                    }

                    switch (_basePriceType)
                    {
                        case "S1":
                            basePrice = (mTStateForFormingG.Sum * coef / mTStateForFormingG.Quantity).RoundAs(2);
                            break;
                        case "S2":
                            basePrice = (mTStateForFormingG.VatSum * coef / mTStateForFormingG.Quantity).RoundAs(2);
                            break;
                        case "S3":
                            basePrice = (mTStateForFormingG.CurSum * coef / mTStateForFormingG.Quantity).RoundAs(2);
                            break;
                    }
                }
            }

            newPrice = Methods.RoundPrice(CalculateNewPrice(basePrice, exchangeRate, exchangeRate1), _roundDegree, _roundToUpper);

            caption = mtColRow.Caption.Trim();
            unit = _forAltUnit ? mtColRow.AltUnit.Trim() : mtColRow.Unit.Trim();
            oldPrice = 0;
            var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unit, false);
            if (qntUnitRow is not null)
            {
                unitName = qntUnitRow.Brief.Trim();
                // The new price from GetOldAndNewPrices goes into a discarded local, so an
                // existing price for _date does not replace the calculated one; only oldPrice is
                // taken.
                decimal _newPrice = 0;
                GetOldAndNewPrices(mtColRow.MTCode, mtColRow.Unit, mtColRow.AltUnit, ref oldPrice, ref _newPrice);
            }
        }

        /// <summary>
        /// Base price and old price come from the latest stored prices of each type in _pricesRows
        /// for this material and unit, and the new price is calculated from the base. With no
        /// stored price for the unit, both are 0. If the unit is unknown to the unit cache, only
        /// caption and unit are set.
        /// </summary>
        private void FormingValues(int mtID, ref string caption, ref string unit, ref string unitName, ref decimal basePrice, ref decimal oldPrice, ref decimal newPrice)
        {
            var exchangeRate = new SME.Common.CustomTypes.ExchangeRate(1, 1);
            var exchangeRate1 = new SME.Common.CustomTypes.ExchangeRate(1, 1);
            if (_currCode != "AMD")
            {
                exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode, _date);
            }
            // The base price currency also gets its own rate, so a base price in one currency can
            // produce a new price in another.
            if (_basePriceCurrCode != "AMD")
            {
                exchangeRate1 = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_basePriceCurrCode, _date);
            }

            var goodRow = TradeSettings.TradeCacheService.Material.GetItemById(mtID, false);
            if (goodRow is not null)
            {
                caption = goodRow.Caption.Trim();
                var localUnit = _forAltUnit ? goodRow.AltUnit : goodRow.Unit;
                unit = localUnit;
                var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unit, false);
                if (qntUnitRow is not null)
                {
                    unitName = qntUnitRow.Brief.Trim();
                    var pricesRow = _pricesRows.Where(p => p.MTCode == goodRow.MTCode && p.QntUnit == localUnit).OrderByDescending(p => p.Date).ToList();
                    var resRow = pricesRow.FirstOrDefault();
                    if (resRow is not null)
                    {
                        // Rows are sorted newest first. If the newest row is of the base type it
                        // is used directly; otherwise the first base-type row in the sorted list
                        // is used, which is the latest one. A missing type gives 0. The old price
                        // is found the same way.
                        basePrice = resRow.PriceType.Trim() == _basePriceType ? resRow.Price : (pricesRow.FirstOrDefault(p => p.PriceType.Trim() == _basePriceType))?.Price ?? 0;
                        oldPrice = resRow.PriceType.Trim() == _priceType ? resRow.Price : (pricesRow.FirstOrDefault(p => p.PriceType.Trim() == _priceType))?.Price ?? 0;
                    }
                    else
                    {
                        basePrice = 0;
                        oldPrice = 0;
                    }

                    newPrice = Methods.RoundPrice(CalculateNewPrice(basePrice, exchangeRate, exchangeRate1), _roundDegree, _roundToUpper);
                }
            }
        }

        /// <summary>
        /// Applies the operation to the base price and converts it from the base currency to the
        /// target currency: multiply by the base rate over its base, then divide by the target rate
        /// over its base. Example: base 100, Plus 10 % gives 110; a base rate of 400 per 1 and a
        /// target rate of 1 per 1 give 110 * 400 / 1 / 1 * 1 = 44000.00.
        /// </summary>
        private decimal CalculateNewPrice(decimal basePrice, SME.Common.CustomTypes.ExchangeRate exchangeRate, SME.Common.CustomTypes.ExchangeRate exchangeRate1)
        {
            decimal newPrice;

            if (_operation == PriceFormationOpSE.Plus.Value)
            {
                if (_percentUnit == "%")
                {
                    newPrice = ((basePrice + basePrice * _numValue / 100) * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
                else
                {
                    // Outside percent mode the value is added as an absolute amount in the base
                    // currency before conversion, e.g. 100 + 5 = 105.
                    newPrice = ((basePrice + _numValue) * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
            }
            else if (_operation == PriceFormationOpSE.Minus.Value)
            {
                if (_percentUnit == "%")
                {
                    newPrice = ((basePrice - basePrice * _numValue / 100) * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
                else
                {
                    newPrice = ((basePrice - _numValue) * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
            }
            else
            {
                if (_percentUnit == "%")
                {
                    newPrice = (basePrice * (basePrice * _numValue / 100) * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
                else
                {
                    // Any other operation with an absolute amount multiplies the base price by the
                    // value, e.g. 100 * 3 = 300 before conversion.
                    newPrice = (basePrice * _numValue * exchangeRate1.Rate / exchangeRate1.Base / exchangeRate.Rate * exchangeRate.Base).RoundAs(2);
                }
            }

            Methods.RoundPrice(newPrice, _roundDegree, _roundToUpper);

            return newPrice;
        }

        /// <summary>
        /// Used when the base price comes from a document row; the caller places it in basePrice
        /// before the call. Old price is read from _pricesRows, while the new price is always the
        /// calculated one; any existing price for _date goes into a discarded local. If the
        /// material or its unit is missing, outputs other than basePrice stay unchanged.
        /// </summary>
        private void FormingValuesFromS4S5S6S7(int mtID, ref string caption, ref string unit, ref string unitName, ref decimal basePrice, ref decimal oldPrice, ref decimal newPrice)
        {
            var exchangeRate = new SME.Common.CustomTypes.ExchangeRate(1, 1);
            var exchangeRate1 = new SME.Common.CustomTypes.ExchangeRate(1, 1);
            // The rate lookups follow FormingValues: each currency other than "AMD" gets its rate
            // for _date; "AMD" keeps the 1/1 rate.
            if (_currCode != "AMD")
            {
                exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode, _date);
            }

            if (_basePriceCurrCode != "AMD")
            {
                exchangeRate1 = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_basePriceCurrCode, _date);
            }

            var goodRow = TradeSettings.TradeCacheService.Material.GetItemById(mtID, false);
            if (goodRow is not null)
            {
                caption = goodRow.Caption.Trim();
                unit = _forAltUnit ? goodRow.AltUnit.Trim() : goodRow.Unit.Trim();
                var qntUnitRow = TradeSettings.TradeCacheService.QntUnit.GetItem(unit, false);
                if (qntUnitRow is not null)
                {
                    unitName = qntUnitRow.Brief.Trim();
                    decimal _newPrice = 0;
                    GetOldAndNewPrices(goodRow.MTCode, goodRow.Unit, goodRow.AltUnit, ref oldPrice, ref _newPrice);
                    newPrice = Methods.RoundPrice(CalculateNewPrice(basePrice, exchangeRate, exchangeRate1), _roundDegree, _roundToUpper);
                }
            }
        }

    }
}
