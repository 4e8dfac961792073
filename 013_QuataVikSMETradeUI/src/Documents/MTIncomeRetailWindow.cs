/*
 * A window for retail material income documents that adds sale-price handling and a check of
 * actual quantities to the shared income window. Toolbar buttons open a nested dialog that either
 * loads sale prices from a price list into the rows or writes the rows' sale prices back to one.
 * Writing goes through a "PriceFormation" data-processing request, after which the current-prices
 * cache is refreshed. After a document is stored as Processed, AfterStore repeats that write. It
 * uses the values last kept for the save dialog, falling back to the rounding settings and comment
 * held on the window. The quantity check saves the document first, then adjusts row quantities by
 * the reported variances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Dialog;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    [DocumentWindow(20)]
    public class MTIncomeRetailWindow : MTIncomeBaseWindow<MTIncomeRetail>
	{
        /// <summary>
		/// Конструктор формы ввода/модификации документа "Розничный приход материалов".
		/// </summary>
		public MTIncomeRetailWindow()
		{
			// Both constructors set this flag to false. As a result, the quantity check in this
			// class always recalculates sale price and sale sum after it changes a row.
			_isMTIncomeDoc = false;
		}
		
		/// <summary>
		/// Конструктор формы просмотра документа "Розничный приход материалов".
		/// </summary>
        public MTIncomeRetailWindow(MTIncomeRetail docWindow) : base(docWindow)
        {
            _isMTIncomeDoc = false;
        }

        /// <summary>
        /// Создает элементы управления формы
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            // Each handler is wrapped in a SafeDocumentEventHandler bound to this window before it
            // is attached to the toolbar item's Click event.
            this._fillSalePrices.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(FillSalePrices_Click, this).Handler);
            this._saveSalePrices.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(SaveSalePrices_Click, this).Handler);
            this._actualQuantitiesCheck.Click += new BarEditItemExt.RoutedEventHandler(new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler);
        }

        /// <summary>
        /// Runs the base store logic first. After that, sale prices are pushed to a price list only
        /// when the stored state equals Processed.
        /// </summary>
        protected override void AfterStore(StoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            if (sr.State == DocumentStateSE.Processed.Value)
            {
                // The key matches the Name that SalePriceSaveOrLoadDialog takes in save mode, and
                // the lookup keys are its control names in upper case. Without a stored price list
                // type, nothing is written.
                DialogValues dialogMealCountValues = Settings.DialogService.GetValues("SalePriceSaveDialog");
                string priceType;
                if (dialogMealCountValues?.Values != null
                    && dialogMealCountValues.Values.TryGetValue("PriceListType".ToUpper(),
                        out priceType))
                {
                    // Each fallback comes from the window. RoundDgr and RoundToUpper are filled by
                    // the dialog's price-type handler, and the comment comes from the document's
                    // own comment field.
                    string roundDegree = dialogMealCountValues.Values.TryGetValue("RoundDegree".ToUpper(), out string rDgr)
                        ? rDgr
                        : RoundDgr;
                    string roundToUpper = dialogMealCountValues.Values.TryGetValue("RoundToUpper".ToUpper(), out string rUp)
                        ? rUp
                        : RoundToUpper;
                    string comment = dialogMealCountValues.Values.TryGetValue("Comment".ToUpper(), out string c)
                        ? c  
                        : _comment.Text;
                    // Reads the VAT type and currency of the chosen price type. These decide how
                    // FormPriceToSave converts each row's sale price and which currency the price
                    // rows carry.
                    PriceHelper.GetPriceListRowVATType(priceType, out string priceVATType, out string priceTypeCurrency);

                    List<PriceFormationRequestProperties> prFormReqProps = new List<PriceFormationRequestProperties>();
                    foreach (MTIncomeSpecificationRow item in _mtIncomeList)
                    {
                        // Rows whose sale price is zero are left out, so a price list never
                        // receives a zero price from this path.
                        if (item.SalePrice != 0)
                        {
                            // The "Old" fields repeat the new key values (code, unit, price type,
                            // date), so the request addresses the same price row it sets.
                            prFormReqProps.Add(new PriceFormationRequestProperties()
                            {
                                MTID = item.MTID,
                                MTCode = item.MTCode,
                                PriceDate = _date.EditValue.Value,
                                PriceType = priceType,
                                QntUnit = item.UnitCode,
                                Curr = priceTypeCurrency,
                                ItemPrice = Methods.RoundPrice(PriceHelper.FormPriceToSave(item, priceVATType, _constVAT, _vatType.Code), roundDegree, Convert.ToBoolean(roundToUpper)),
                                Comment = comment,
                                MTCodeOld = item.MTCode,
                                QntUnitOld = item.UnitCode,
                                PriceTypeOld = priceType,
                                PriceDateOld = _date.EditValue.Value
                            });
                        }
                    }
                    // The request is sent only if at least one row has a price. The prices cache
                    // is refreshed afterwards so later lookups see the new values.
                    if (prFormReqProps.Count > 0)
                    {
                        PriceFormationRequestModel priceFormModel = new PriceFormationRequestModel() { Properties = prFormReqProps };
                        DataProcessingRequestHelper.ExecuteThroughHandler<PriceFormationRequestModel, DirectoryStoreRequestModel<Price>>(DPRType.Other, "PriceFormation", priceFormModel, true);
                        TradeSettings.TradeCacheService.CurrentPrices.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Сохранение цен продажи в соответствующий ценовой список
        /// </summary>
        void SaveSalePrices_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Any exception, including the one the dialog constructor throws when the document
            // date is empty, is passed to Settings.ErrorHandler.
            try
            {
                // An empty specification opens no dialog.
                if (_mtIncomeList.Count > 0)
                {
                    SalePriceSaveOrLoadDialog priceSaveDialog = new SalePriceSaveOrLoadDialog(this, _date.EditValue.Value, false);
                    priceSaveDialog.Save();
                }
            }
            catch (Exception err)
            {
                Settings.ErrorHandler(err, true);
            }
        }

        /// <summary>
        /// Устанавливает цены продажи из соответствующего ценового списка
        /// </summary>
        void FillSalePrices_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (_mtIncomeList.Count > 0)
                {
                    // The last argument selects load mode. In that mode the dialog names itself
                    // "SalePriceLoadDialog" and builds no comment field.
                    SalePriceSaveOrLoadDialog priceLoadDialog = new SalePriceSaveOrLoadDialog(this, _date.EditValue.Value, true);
                    priceLoadDialog.Load();
                }
            }
            catch (Exception err)
            {
                Settings.ErrorHandler(err, true);
            }
        }

        /// <summary>
        /// Проверка строк документа: если фактический остаток отличен от остатка в учете, можно скорректировать документ.
        /// </summary>
        void ActualQuantitiesCheck_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Saves the document first when it has never been stored or has unsaved edits. If
                // that save fails, the check is abandoned.
                if (!StoredInDb || IsChanged)
                    if (!SaveDocument(true))
                        return;

                ActualQuantitiesCheckWindow actualQuantityCheck = new ActualQuantitiesCheckWindow(this, _mtIncomeList, _date.EditValue.Value, _docNum.EditValue.ToString());
                // ShowDialog returns a nullable bool, so .Value is read directly. Rows are changed
                // only when the user confirms.
                if (actualQuantityCheck.ShowDialog().Value)
                {
                    foreach (CustomUIElements.ActualQuantitiesCheck.ActualQuantitiesCheckRow row in actualQuantityCheck.QCResult)
                    {
                        // Rows with zero variance are ignored.
                        if (row.VarianceQuantity != 0)
                        {
                            // Rows from the stored specification are matched by MTID and unit
                            // code. Rows the user added in the check window are merged in as new
                            // quantities instead.
                            if (!row.UserAdd)
                            {
                                for (int i = 0; i <= _mtIncomeList.Count - 1; i++)
                                {
                                    if (row.MTID == _mtIncomeList[i].MTID && row.UnitCode == _mtIncomeList[i].UnitCode)
                                    {
                                        MTIncomeSpecificationRow mtIncomeRow = _mtIncomeList[i];
                                        decimal newQuantity = mtIncomeRow.Quantity + row.VarianceQuantity;
                                        MTIncomeSpecificationRow mtIncomeGridRow = (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.GetRowByListIndex(i);
                                        MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                                        // A variance larger than the row's quantity cannot be
                                        // absorbed by one row. For example, quantity 5 with
                                        // variance -8 gives -3: the row is set to 0, the remaining
                                        // -3 is kept as the variance, and the loop goes on to the
                                        // next row with the same MTID and unit.
                                        if (newQuantity < 0)
                                        {
                                            mtIncomeRow.Quantity = 0;
                                            // The purchase sum is rebuilt from the new quantity
                                            // and the discount price, rounded to two decimals.
                                            mtIncomeGridRow.Summa = (mtIncomeRow.Quantity * mtIncomeGridRow.DiscountPrice).RoundAs(2);
                                            if (!_isMTIncomeDoc)
                                            {
                                                // A retail storage (found by its code in the storage
                                                // cache) uses UpdateSalePriceAndSaleSumma. An empty
                                                // storage code or a non-retail storage uses
                                                // FillSalePriceAndSaleSumma.
                                                if (!string.IsNullOrWhiteSpace(_storage.Code) && (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail ?? false))
                                                    UpdateSalePriceAndSaleSumma(mtIncomeGridRow);
                                                else
                                                    FillSalePriceAndSaleSumma(mtIncomeGridRow);
                                            }
                                            row.VarianceQuantity = newQuantity;
                                        }
                                        else
                                        {
                                            // When the new quantity is not negative, the row takes
                                            // the check window's ActualQuantity. The variance is
                                            // then cleared and matching stops at this row.
                                            mtIncomeRow.Quantity = row.ActualQuantity;
                                            mtIncomeGridRow.Summa = (mtIncomeRow.Quantity * mtIncomeGridRow.DiscountPrice).RoundAs(2);
                                            if (!_isMTIncomeDoc)
                                            {
                                                if (!string.IsNullOrWhiteSpace(_storage.Code) && (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail ?? false))
                                                    UpdateSalePriceAndSaleSumma(mtIncomeGridRow);
                                                else
                                                    FillSalePriceAndSaleSumma(mtIncomeGridRow);
                                            }
                                            row.VarianceQuantity = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, false);
                                // User-added rows pass the variance as the quantity, with the unit
                                // from the check window.
                                AddNewRowOrMergeInner(materialRow, false, row.VarianceQuantity, row.UnitCode);
                            }
                        }
                    }
                    // The document is marked changed only after a confirmed check.
                    IsChanged = true;
                }
                // The grid refresh and the total recalculation run even if the check window was
                // cancelled.
                _mtIncomeGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
            catch (Exception err)
            {
                Settings.ErrorHandler(err, true);
            }
        }

        protected override void CreateChildDocument(short childDocType, MTIncomeRetail baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);

            // For child type 23, an extra document is created through CreateBasedOnDocHelper from
            // this document's PO.ISN and DVPID, after the base handling.
            if (childDocType == 23)
                CreateBasedOnDocHelper.CreateDocument(DocumentTypeSE.FromValue(childDocType), PO.ISN, DVPID);
        }

        /// <summary>
        /// A modal dialog that chooses a price type, a rounding degree and a round-up flag. It then
        /// either loads sale prices into the owning window's rows (Load) or writes them to the
        /// price list (Save). It reads and updates the owner's specification list, date, VAT and
        /// currency fields directly.
        /// </summary>
        public class SalePriceSaveOrLoadDialog : DialogWindow
        {
            #region UI    
            DropDownControl _priceType;
            DropDownControl _roundDgr;
            CheckEditExt _roundToUpper;
            #endregion

            MTIncomeRetailWindow _incomeWindow;

            List<PricesDataProvider.DataRow> _prices;
            string _priceTypeCurrency;
            string _priceTypeVATType;
            /// <summary>
            /// True when the owner's VAT type code is "1" or "2". It is fixed when the dialog is
            /// constructed.
            /// </summary>
            readonly bool _docIsVAT;
            /// <summary>
            /// Points at the owner's date control, not a copy. TryFillDate assigns it only when the
            /// control holds a value.
            /// </summary>
            DateEditControl _date = null;
            ComboBoxEdit _comment;
            readonly DateOnly _docDate;

            /// <summary>
            /// Caches the user's answer, so the overwrite question is asked at most once per dialog
            /// instance, however many existing prices are met.
            /// </summary>
            bool? _overwritePrices = null;
            private bool OverwritePrices()
            {
                if (!_overwritePrices.HasValue)
                    _overwritePrices = MessageBox.Show(string.Format(TradeResources.OverwritePrices, _date.EditValue), TradeResources.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.Yes;
                return _overwritePrices.Value;
            }

            bool _isLoad = false;

            /// <summary>
            /// TryFillDate runs before the UI is built. An empty document date throws before any
            /// control exists, and the dialog is never shown.
            /// </summary>
            public SalePriceSaveOrLoadDialog(MTIncomeRetailWindow incomeWindow, DateOnly docDate, bool isLoad)
                : base(null)
            {
                _incomeWindow = incomeWindow;
                _docIsVAT = incomeWindow._vatType.Code == "1" || incomeWindow._vatType.Code == "2";

                TryFillDate();

                // The name is also the key under which dialog values are kept. AfterStore later
                // reads them with the "SalePriceSaveDialog" key.
                Name = isLoad ? "SalePriceLoadDialog" : "SalePriceSaveDialog";
                _docDate = docDate;
                _isLoad = isLoad;
                ConstructUI();
            }

            private void TryFillDate()
            {
                if (_incomeWindow._date.EditValue.HasValue)
                    _date = _incomeWindow._date;
                else
                    throw new ASException(String.Format(CommonResources.FieldIsEmpty, CommonResources.DateWord));
            }

            void ConstructUI()
            {
                Caption = _isLoad ? TradeResources.SetSalePrices : TradeResources.SaveSalePrices;
                Owner = _incomeWindow;
                LayoutGroupExt mainGroup = AddHorizontalLayoutGroup();
                AddStoreValuesButton(mainGroup);
                // The control names ("PriceListType", "RoundDegree", "RoundToUpper", "Comment")
                // become the keys of the kept values that AfterStore looks up in upper case.
                _priceType = AddDropDownControl(mainGroup, "PriceListType", TradeResources.PriceType, new PriceTypes(""), true);

                _roundDgr = AddDropDownControl("RoundDegree", CommonResources.DegreeOfRound, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(RoundDegreesSE)), false);
                _roundToUpper = AddBooleanControl("RoundToUpper", TradeResources.RoundToUpper);
                // Round-up starts checked. Load always rounds up regardless of this box, and only
                // Save reads it.
                _roundToUpper.IsChecked = true;

                // The comment field exists only in save mode. Save reads _comment.Text, so Load
                // must not touch it.
                if (!_isLoad)
                    _comment = AddComboBoxControl("Comment", CommonResources.Comment, 255, TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

                _priceType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(PriceListType_EditValueChanged).Handler);
                _roundDgr.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(RoundDgr_EditValueChanged).Handler);
            }

            /// <summary>
            /// Choosing a price type replaces the rounding degree with the one the server returns
            /// for that type. It also copies type, degree and round-up flag onto the owner window,
            /// where AfterStore uses them as fallbacks.
            /// </summary>
            private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                _roundDgr.Code = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceType.Code);
                _incomeWindow.SalePriceType = _priceType.Code;
                _incomeWindow.RoundDgr = _roundDgr.Code;
                _incomeWindow.RoundToUpper = _roundToUpper.IsChecked.Value.ToString();
            }
            private void RoundDgr_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                _incomeWindow.RoundDgr = _roundDgr.Code;
            }

            /// <summary>
            /// Does nothing unless the user confirms. VAT type and currency are resolved before
            /// existing prices are queried, because every request row depends on them.
            /// </summary>
            internal void Save()
            {
                if (ShowDialog().Value)
                {
                    try
                    {
                        PriceHelper.GetPriceListRowVATType(_priceType.Code, out _priceTypeVATType,
                            out _priceTypeCurrency);
                        InitPrices();

                        List<PriceFormationRequestProperties> prFormReqProps = new List<PriceFormationRequestProperties>();
                        foreach (MTIncomeSpecificationRow row in _incomeWindow._mtIncomeList)
                        {
                            // For a row whose price already exists for this date and type, the row
                            // is included only if the user agrees to overwrite. Declining skips
                            // every such row, while rows without a price are still written.
                            if (PriceHelper.PriceAlreadyExists(row, _prices))
                            {
                                if (OverwritePrices())
                                {
                                    // With a rounding degree chosen, the row itself is updated
                                    // before the request is built. The sale price is rounded, then
                                    // the sale sum and the extra percent are recomputed from it,
                                    // so the grid and the price list agree.
                                    if (!string.IsNullOrWhiteSpace(_roundDgr.Code))
                                    {
                                        row.SalePrice = Methods.RoundPrice(row.SalePrice, _roundDgr.Code, _roundToUpper.IsChecked.Value);
                                        row.SaleSumma = PriceHelper.CalculateSum(row.SalePrice, row.Quantity);
                                        row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice, row.SalePrice, row.VAT, _incomeWindow._vatType.Code, _incomeWindow._currCode.Code, new QuataVik.SME.Common.CustomTypes.ExchangeRate(_incomeWindow._currExChngRate.Base, _incomeWindow._currExChngRate.Rate));
                                    }
                                    prFormReqProps.Add(new PriceFormationRequestProperties()
                                    {
                                        MTID = row.MTID,
                                        MTCode = row.MTCode,
                                        PriceDate = _docDate,
                                        PriceType = _priceType.Code,
                                        QntUnit = row.UnitCode,
                                        Curr = _priceTypeCurrency,
                                        ItemPrice = PriceHelper.FormPriceToSave(
                                            row,
                                            _priceTypeVATType,
                                            _incomeWindow._constVAT,
                                            _incomeWindow._vatType.Code),
                                        Comment = _comment.Text,
                                        MTCodeOld = row.MTCode,
                                        QntUnitOld = row.UnitCode,
                                        PriceTypeOld = _priceType.Code,
                                        PriceDateOld = _docDate
                                    });
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(_roundDgr.Code))
                                {
                                    row.SalePrice = Methods.RoundPrice(row.SalePrice, _roundDgr.Code, _roundToUpper.IsChecked.Value);
                                    row.SaleSumma = PriceHelper.CalculateSum(row.SalePrice, row.Quantity);
                                    row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice, row.SalePrice, row.VAT, _incomeWindow._vatType.Code, _incomeWindow._currCode.Code, new QuataVik.SME.Common.CustomTypes.ExchangeRate(_incomeWindow._currExChngRate.Base, _incomeWindow._currExChngRate.Rate));
                                }
                                // New price rows carry no "Old" key fields, unlike overwritten
                                // ones.
                                prFormReqProps.Add(new PriceFormationRequestProperties()
                                {
                                    MTID = row.MTID,
                                    MTCode = row.MTCode,
                                    PriceType = _priceType.Code,
                                    QntUnit = row.UnitCode,
                                    PriceDate = _docDate,
                                    Curr = _priceTypeCurrency,
                                    ItemPrice = PriceHelper.FormPriceToSave(
                                        row,
                                        _priceTypeVATType,
                                        _incomeWindow._constVAT,
                                        _incomeWindow._vatType.Code
                                    ),
                                    Comment = _comment.Text
                                });
                            }
                        }

                        if (prFormReqProps.Count > 0)
                        {
                            PriceFormationRequestModel priceFormModel = new PriceFormationRequestModel() { Properties = prFormReqProps };
                            DataProcessingRequestHelper.Execute<PriceFormationRequestModel, DirectoryStoreRequestModel<Price>>(DPRType.Other, "PriceFormation", priceFormModel, 1);
                            TradeSettings.TradeCacheService.CurrentPrices.Refresh();
                        }
                        // The success message appears even when no row was sent.
                        MessageBox.Show(CommonResources.OperationSucceeded);
                    }
                    catch (Exception err)
                    {
                        Settings.ErrorHandler(err, true);
                    }
                }
            }

            /// <summary>
            /// Queries prices for the single document date and the chosen type. The MTCodes of all
            /// rows are joined with commas into one filter.
            /// </summary>
            void InitPrices()
            {
                PricesDataProvider.Param pricesParam = new PricesDataProvider.Param()
                {
                    StartDate = _docDate,
                    EndDate = _docDate,
                    PriceType = _priceType.Code,
                    MTCode = string.Join(",", _incomeWindow._mtIncomeList.Select(x => x.MTCode)),
                };
                _prices = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(pricesParam, true);
            }

            private decimal FormPriceToSave(MTIncomeSpecificationRow row)
            {
                if (!_docIsVAT && _priceTypeVATType != "2" && row.VAT)
                {
                    decimal itemVATSum = (row.SalePrice * _incomeWindow._constVAT / (100 + _incomeWindow._constVAT)).RoundAs(2);
                    return row.SalePrice - itemVATSum;
                }
                else
                    return row.SalePrice;
            }

            /// <summary>
            /// Fills each row's sale price from the chosen price type on the document date. It then
            /// recomputes the sale sum and extra percent, and finally refreshes the owner's grid
            /// and totals.
            /// </summary>
            internal void Load()
            {
                if (ShowDialog().Value)
                {
                    decimal rate = 1;
                    decimal rateBase = 1;

                    PriceHelper.GetPriceListRowVATType(_priceType.Code, out _priceTypeVATType, out _priceTypeCurrency);
                    // Prices in a currency other than AMD are converted with that currency's rate
                    // on the document date. AMD uses rate and base 1.
                    if (_priceTypeCurrency != "AMD")
                    {
                        ExchangeRate exchRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_priceTypeCurrency, _date.EditValue.Value);
                        rate = exchRate.Rate;
                        rateBase = exchRate.Base;
                    }
                    else
                    {
                        rate = 1;
                        rateBase = 1;
                    }

                    // Price type "S6" takes prices from retail availability on the document date
                    // instead of from the price list, and no currency conversion is applied.
                    if (_priceType.Code == "S6")
                    {
                        GoodsRetailAvailabilityDataProvider gtcDataProvider = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
                        GoodsRetailAvailabilityDataProvider.Param gtcParam = new GoodsRetailAvailabilityDataProvider.Param();
                        gtcParam.RemDate = _docDate;
                        foreach (MTIncomeSpecificationRow row in _incomeWindow._mtIncomeList)
                        {
                            gtcParam.GoodCode = row.MTCode;

                            List<GoodsRetailAvailabilityDataProvider.DataRow> availableGoodsRetail =
                                gtcDataProvider.GetRows(gtcParam, false);

                            if (availableGoodsRetail.Count > 0)
                            {
                                // The lowest price among the availability rows is used, rounded up
                                // by the chosen degree. A good with no availability rows gets zero
                                // price, sum and extra percent.
                                row.SalePrice = Methods.RoundPrice(availableGoodsRetail.Min(value => value.Price), _roundDgr.Code, true);
                                row.SaleSumma = (row.SalePrice * (row.Quantity)).RoundAs(2);
                                row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice, row.SalePrice, row.VAT, _incomeWindow._vatType.Code, _incomeWindow._currCode.Code, new QuataVik.SME.Common.CustomTypes.ExchangeRate(_incomeWindow._currExChngRate.Base,_incomeWindow._currExChngRate.Rate));
                            }
                            else
                            {
                                row.SalePrice = 0;
                                row.SaleSumma = 0;
                                row.ExtraPercent = 0;
                            }
                        }
                    }

                    else
                    {
                        foreach (MTIncomeSpecificationRow row in _incomeWindow._mtIncomeList)
                        {
                            // Looks up one price per row by price type, MTID, unit and date.
                            PricesDataProvider.DataRow matPrice = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceType.Code,
                                row.MTID,
                                row.UnitCode,
                                _date.EditValue.Value,
                                "");
                            // Converts as price times rate over base, rounded to two decimals. For
                            // example, 10 at rate 400 and base 1 gives 4000.
                            row.SalePrice = (matPrice.Price * rate / rateBase).RoundAs(2);
                            // For VAT type "1", the constant VAT percent is added. For example,
                            // 1000 with a constant VAT of 20 becomes 1000 + 200 = 1200, before
                            // rounding by degree.
                            if (_priceTypeVATType == "1")
                                row.SalePrice = row.SalePrice + (row.SalePrice * _incomeWindow._constVAT / 100).RoundAs(2);
                            row.SalePrice = Methods.RoundPrice(row.SalePrice, _roundDgr.Code, true);
                            row.SaleSumma = (row.SalePrice * (row.Quantity)).RoundAs(2);
                            row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice, row.SalePrice, row.VAT, _incomeWindow._vatType.Code, _incomeWindow._currCode.Code, new QuataVik.SME.Common.CustomTypes.ExchangeRate(_incomeWindow._currExChngRate.Base,_incomeWindow._currExChngRate.Rate));
                        }
                    }
                    // The rows are changed in place, so the grid is refreshed and the document
                    // totals recomputed once, after all rows.
                    _incomeWindow._mtIncomeGrid.Grid.RefreshData();
                    _incomeWindow.CalcSummAndSummVAT();
                }
            }
        }
    }
}
