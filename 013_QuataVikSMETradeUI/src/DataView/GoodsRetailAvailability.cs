/*
 * Builds a retail stock-availability report grid as of a chosen date, with optional storage, group
 * and good filters, and turns selected report rows into new trade documents. Values entered in the
 * nested dialog are stored in the view's Parameters collection. They are copied into the data
 * provider before loading and read back by BeforeLoadData to set column visibility, sorting and
 * subtotal grouping. Context functions act on the grid's selected or focused rows: they open a
 * T-account report, print goods labels, or pick a document type and build a prefilled document of
 * that type. Each row builder skips goods missing from the material cache and fills quantities
 * with either the available stock or one unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using Resource = QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Client;
using CommonResources = QuataVik.SME.Common;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using Ardalis.SmartEnum;
using System.Collections.Concurrent;
using System.Data;
using System.Timers;
using QuataVik.SME.Trade.Client;
using static QuataVik.SME.Trade.Common.Models.Documents.MTStockTakingBase;
using static QuataVik.SME.Trade.Common.Models.Documents.MTReturnToSupplier;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.UI.DataView
{
    [Core.UI.Documents.DataView(10045)]
    public class GoodsRetailAvailability : TradeDataView<GoodsRetailAvailabilityDataProvider.DataRow, GoodsRetailAvailabilityDataProvider.Param>
    {
        /// <summary>
        /// Columns offered for column selection: the provider's own columns followed by material
        /// and producer cache columns. The list is filled once in the constructor and returned by
        /// PotentiallyColumns.
        /// </summary>
        private readonly List<ViewColumn> potentiallyColumns;

        public GoodsRetailAvailability()
        {
            // Parameters are registered under fixed keys that the typed properties near the end of
            // the class read back, so a renamed key must change in both places. The date defaults
            // to the host's current date.
            DataProvider = new GoodsRetailAvailabilityDataProvider(TradeSettings.CreateTradeClient());
            AddParameter("RemDate", CommonResources.Resources.DateWord, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy");
            AddParameter("GoodCode", Resource.Resources.MaterialValue, "");
            AddParameter("Storage", CommonResources.Resources.Storage, "");
            AddParameter("GoodGroup", CommonResources.Resources.Group, "");
            AddParameter("ShowAltUnit", Resource.Resources.ShowALTQUNIT, false);
            AddParameter("DetailByStorage", Resource.Resources.DetailByStorage, false);
            AddParameter("SubTotalType", CommonResources.Resources.ShowSubTotals, "");

            // Columns must exist before the ImageExists converter is assigned and before the
            // column list is copied into potentiallyColumns below.
            FillColumnsFromDataProvider();
            Columns["ImageExists"].Converter = new Core.UI.Converters.BooleanToImageExists();
            
            potentiallyColumns = [];
            potentiallyColumns.AddRange(Columns.ViewList);
            // Material and producer cache columns follow the provider's columns. SetCacheRow
            // attaches the matching material and producer cache rows to each data row.
            potentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(Resource.Resources.MaterialValue, "", ""));
            potentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(CommonResources.Resources.Producer, "", ""));
        }

        /// <summary>
        /// Marks the storage and group caption columns as system columns after the base setup.
        /// BeforeLoadData decides on each load whether each of them is shown.
        /// </summary>
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();

            Columns["Storage"].IsSystem = true;
            Columns["StorageCaption"].IsSystem = true;
            Columns["GroupCodeCaption"].IsSystem = true;
        }

        public override string Name => "GoodsRetailAvailability";

        public override LoadIndication LoadingIndication => LoadIndication.None;

        public override string HelpId => "Sales_Reports_RemainsRetail";

        public override bool DialogSupported => true;

        /// <summary>
        /// The caption embeds the as-of date through FormatDDMMYY, so it follows any date applied
        /// from the dialog.
        /// </summary>
        public override string Caption => $"{Resource.Resources.MTRepRetailAvail} - {AsOfDate.FormatDDMMYY()}";

        /// <summary>
        /// Barcode search is allowed, and GoodCode is the column used to find the row for a good's
        /// code.
        /// </summary>
        protected override bool AllowFindRowByMTBarcode => true;

        protected override string MTCodeColumnName => "GoodCode";

        public override List<ViewColumn> PotentiallyColumns => potentiallyColumns;

        /// <summary>
        /// This name matches the context function registered under nameof(ShowMTTAccount) in
        /// InitContextFunctions.
        /// </summary>
        public override string GetDefaultFunction() => "ShowMTTAccount";

        /// <summary>
        /// Reapplies the layout on every load. Previous grouping is cleared first so that a changed
        /// SubTotalType does not stack on an old grouping.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.RemoveGrouping();
            // Storage columns are visible only when rows are split by storage. The group caption
            // serves only as a grouping key and stays hidden.
            dvp.Set_ColumnVisible("Storage", DetailByStorage);
            dvp.Set_ColumnVisible("StorageCaption", DetailByStorage);
            dvp.Set_ColumnVisible("GroupCodeCaption", false);
            // The base unit brief is hidden when alternative units are shown.
            dvp.Set_ColumnVisible("UnitBrief", !ShowAltUnit);

            // The default order, GoodCode then Storage, applies only when the user has no sort of
            // their own, so a user sort survives reloads.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("GoodCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Storage", DevExpress.Data.ColumnSortOrder.Ascending);
            }
            
            // An empty or whitespace SubTotalType means no subtotals. Otherwise Quantity, Price
            // and Sum get group sums, and rows are grouped by the chosen code.
            if (!string.IsNullOrWhiteSpace(SubTotalType))
            {
                dvp.Set_ColumnGroupSummary("Quantity", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("Price", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("Sum", DevExpress.Data.SummaryItemType.Sum);

                // Code "1" groups by Storage, "2" by GroupCodeCaption and "3" by GoodCode. Any
                // other non-empty code adds the summaries without grouping. The dialog forces
                // DetailByStorage on for code "1".
                switch (SubTotalType)
                {
                    case "1":
                        dvp.GroupByColumns("Storage");
                        break;
                    case "2":
                        dvp.GroupByColumns("GroupCodeCaption");
                        break;
                    case "3":
                        dvp.GroupByColumns("GoodCode");
                        break;
                }
            }
        }

        /// <summary>
        /// Context functions are registered only when a row is focused. The T-account entry also
        /// needs view permission on the T-account report provider.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is not null)
            {
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTAccount).AllowView)
                {
                    Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(ShowMTTAccount), Resource.Resources.TAccount, ShowMTTAccount, "", "", true);
                }
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(CreateDoc), CommonResources.Resources.CreateDoc, CreateDoc, "doc_new_16.svg");
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(PrintLabel), Resource.Resources.PrintLabel, PrintLabel);
            }
        }

        /// <summary>
        /// Runs per row. It attaches the material cache row found by GoodCode, then the producer
        /// cache row for that material's producer. A missing material makes the null-conditional
        /// pass null as the producer code.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            var obj = row as GoodsRetailAvailabilityDataProvider.DataRow;

            obj.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(obj.GoodCode, false);
            obj.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(obj.MaterialCacheRow?.Producer, false);
        }

        /// <summary>
        /// Opens the T-account report for the selection. One row gives a single-good viewer;
        /// several rows give a list-mode viewer with one entry per row.
        /// </summary>
        private void ShowMTTAccount()
        {
            var sourceRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

            MTAccountReportViewer mTAccountReportViewer;
            if (sourceRows.Count == 1)
            {
                mTAccountReportViewer = new(false, null) { GoodCode = sourceRows[0].GoodCode };

                // The storage is narrowed only when the report is split by storage, in both the
                // single and the list case.
                if (DetailByStorage)
                {
                    mTAccountReportViewer.Storage = sourceRows[0].Storage;
                }
            }
            else
            {
                var list = new List<ListOfSelectedMaterialStorage>();

                foreach (var item in sourceRows)
                {
                    var listRow = new ListOfSelectedMaterialStorage { GoodCode = item.GoodCode };
                    if (DetailByStorage)
                    {
                        listRow.Storage = item.Storage;
                    }

                    list.Add(listRow);
                }

                mTAccountReportViewer = new(true, list);
            }

            // The report period comes from the host's begin and end dates, not from AsOfDate. The
            // alternative-unit setting is passed on.
            mTAccountReportViewer.ShowFromTurns = true;
            mTAccountReportViewer.ShowAltUnit = ShowAltUnit;
            mTAccountReportViewer.StartDate = Settings.HostingEnvironment.DateBegin;
            mTAccountReportViewer.EndDate = Settings.HostingEnvironment.DateEnd;

            mTAccountReportViewer.Show(true, true);
        }

        /// <summary>
        /// Builds one label row per selected good whose material type is Good, using the
        /// availability quantity as the label row quantity. Other item types and goods missing from
        /// the cache are skipped, and the dialog opens even when no row qualified.
        /// </summary>
        private void PrintLabel()
        {
            var models = new List<GoodLabelRow>();
            var model = new GoodLabelRow();

            foreach (var item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>())
            {
                var material = TradeSettings.TradeCacheService.Material.GetItem(item.GoodCode, false);

                if (material is not null && material.Type == GoodsTypesSE.Good)
                {
                    model = InitContextFunctionsHelper.BuildLabelGoodRow(material, "", "", "", "");
                    model.Quantity = item.Quantity;

                    models.Add(model);
                }
            }

            var dialog = new PrintLabelDialog(null, null, models, true, false);
            dialog.Invoke();
        }

        /// <summary>
        /// Asks for a document type and dispatches to the matching builder. Each builder catches
        /// its own exceptions and reports them through Settings.ErrorHandler.
        /// </summary>
        private void CreateDoc()
        {
            // Document creation needs rows split by storage, because the builders read Storage
            // from the selected rows. Without that detail the action stops with a message
            // exception.
            if (!DetailByStorage)
            {
                throw new ASException(Resource.Resources.ValidCreateDocFromGoodsAvail);
            }

            var docCodes = new List<short>()
              {
                DocumentTypeSE.MTSaleRetail.Value,
                DocumentTypeSE.MTBill.Value,
                DocumentTypeSE.MTMove.Value,
                DocumentTypeSE.MTMoveWithConfirmation.Value,
                DocumentTypeSE.MTStockTakingRetail.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTExpense.Value,
                DocumentTypeSE.MTRevaluationRetail.Value,
                DocumentTypeSE.MTReturnToSupplier.Value,
              };

            // The move-with-confirmation type is offered only when that parameter is on.
            if (!TradeSettings.ParametersService.MTMoveWithConfirmation())
            {
                docCodes.Remove(DocumentTypeSE.MTMoveWithConfirmation.Value);
            }

            // A null result ends the action without creating anything.
            var docType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(docCodes);
            if (docType == null)
            {
                return;
            }

            // The helper decides for the chosen type whether quantities are prefilled with
            // available stock (true) or with one unit (false). The flag goes to every builder
            // except the retail income one.
            var fillAvailQty = InitContextFunctionsHelper.FillAllAvailabilityAvailabilityOrTurnOver(docType);

            if (docType == DocumentTypeSE.MTSaleRetail)
            {
                CreateNewMTInvoiceRetailDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTBill)
            {
                CreateNewMTBillDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTMove)
            {
                CreateNewMTMoveDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTMoveWithConfirmation)
            {
                CreateNewMTMoveWithConfirmationDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTStockTakingRetail)
            {
                CreateNewMTStockTakingRetailDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTIncomeRetail)
            {
                // Retail income is built by the shared helper from the as-of date and does not
                // read the selected rows here.
                InitContextFunctionsHelper.CreateNewMTIncomeRetailDoc(AsOfDate, true);
            }
            else if (docType == DocumentTypeSE.MTExpense)
            {
                CreateNewMTExpenseDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTRevaluationRetail)
            {
                CreateNewMTRevaluationRetailDoc(fillAvailQty);
            }
            else if (docType == DocumentTypeSE.MTReturnToSupplier)
            {
                CreateNewMTReturnToSupplierDoc(fillAvailQty);
            }
        }

        /// <summary>
        /// Builds a retail sale invoice with the default consultant and company business address.
        /// If the default customer exists and is flagged as a customer, its code, default contract
        /// and contract discount are filled in. The discount must be on the document before rows
        /// are built, because GetCurrentMTListRow copies doc.Discount into each row.
        /// </summary>
        private void CreateNewMTInvoiceRetailDoc(bool FillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTInvoiceRetail>(DocumentTypeSE.MTSaleRetail);

            var CurrentMTID = 0;
            MTInvoiceSpecificationRow currentMTListRow = null;
            try
            {
                doc.DocDate = AsOfDate;
                doc.SalesConsultant = TradeSettings.ParametersService.DefaultSalesConsultant();
                doc.SupplierBusinessAddress = TradeSettings.ParametersService.CompanyBusinessAddress();

                var defaultCustomerCode = TradeSettings.ParametersService.DefaultCustomer();
                if (!string.IsNullOrWhiteSpace(defaultCustomerCode))
                {
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomerCode, false);
                    if (partnerCacheRow is not null && partnerCacheRow.Customer)
                    {
                        doc.PartnerContractGroup.PartnerCode = defaultCustomerCode;
                        var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);
                        if (defaultContract is not null)
                        {
                            doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                            doc.Discount = defaultContract.Percent;
                        }
                    }
                }

                // All selected rows must share one storage. DocStorage keeps the first row's
                // storage, and the first row with a different one aborts with a message: storages
                // 01, 01, 02 throw on the third row. An empty first storage leaves DocStorage
                // blank, so the next row's storage is accepted.
                var DocStorage = "";
                foreach (var item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>())
                {
                    if (!string.IsNullOrWhiteSpace(DocStorage) && DocStorage != item.Storage)
                    {
                        throw new ASException(Resource.Resources.SaleRetailForSameStorage);
                    }
                    else
                    {
                        DocStorage = item.Storage;
                    }

                    // Called without price-list arguments, so row prices come from the source
                    // price and the discount percentage only.
                    currentMTListRow = GetCurrentMTListRow(doc, item, FillAvailQty, CurrentMTID);
                    if (currentMTListRow is not null)
                    {
                        doc.MTList.Add(currentMTListRow);
                    }

                    // The row ID counter advances for every source row, including rows skipped
                    // because the good is missing from the cache. It becomes MaxRowID below.
                    CurrentMTID++;
                }
                doc.Storage = DocStorage;
                // When the storage's cache row has an address, that address replaces the company
                // business address set above.
                var storageServedBy = TradeSettings.TradeCacheService.Storage.GetItem(doc.Storage, false);
                if (!string.IsNullOrWhiteSpace(storageServedBy.Address))
                {
                    doc.SupplierBusinessAddress = storageServedBy.Address;
                }
                doc.MaxRowID = CurrentMTID;
                // The VAT total is the rounded sum of each row's VAT amount for the document's VAT
                // type, treating a missing row VAT flag as false. Summ is the rounded sum of the
                // row totals.
                doc.SummVAT = doc.MTList.Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, Convert.ToBoolean((p.VAT.HasValue && p.VAT.Value)))).RoundAs();
                doc.Summ = doc.MTList.Sum(p => p.Summa).RoundAs();

                // Supplier details on the invoice are the company's own details from parameters,
                // plus the default settlement account.
                doc.SupplierName = TradeSettings.ParametersService.CompanyName();
                doc.SupplierLegalAddress = TradeSettings.ParametersService.CompanyAddress();
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = TradeSettings.ParametersService.TaxCode();
                doc.SupplierMngPost = TradeSettings.ParametersService.ManagerPost();
                doc.SupplierMngName = TradeSettings.ParametersService.ManagerName();
                doc.SupplierChiefAccPost = TradeSettings.ParametersService.ChiefAccountantPost();
                doc.SupplierChiefAccName = TradeSettings.ParametersService.ChiefAccountantName();

                // The window opens only if every step above succeeded. Any exception, including
                // the mixed-storage one, goes to the error handler, and no window is shown.
                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Builds one invoice specification row for a source row, or returns null when the good's
        /// ID is not in the material cache. Quantity is the available quantity when fillAvailQty is
        /// set, otherwise 1, so a row with 7 in stock gets 7 or 1. Price starts from the report
        /// price. One of three paths then sets DiscountPrice: a discount price list, a plain price
        /// list, or the discount percentage alone. Optional arguments default to empty strings and
        /// a rate and base of 1.
        /// </summary>
        private MTInvoiceSpecificationRow GetCurrentMTListRow(MTInvoiceBase doc, GoodsRetailAvailabilityDataProvider.DataRow sourceRow, bool fillAvailQty,
                                                              int rowId, string priceListType = "", string discountPriceListType = "", string discountPriceTypeRoundDegree = "",
                                                              string discountPriceListVATType = "", string discountPriceListCurr = "",
                                                              decimal discountPriceListCurrRate = 1, decimal discountPriceListCurrBase = 1)
        {
            MTInvoiceSpecificationRow resRow = null;
            var materialItem = TradeSettings.TradeCacheService.Material.GetItemById(sourceRow.GoodID, false);
            if (materialItem is not null)
            {
                // The barcode is looked up for the good in the row's own unit. When none is found,
                // the row gets an empty string.
                var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(sourceRow.GoodID, sourceRow.Unit, false);
                resRow = new MTInvoiceSpecificationRow
                {
                    RowID = rowId,
                    ItemType = GoodsTypesSE.Good,
                    Storage = sourceRow.Storage,
                    ItemID = sourceRow.GoodID,
                    ItemCode = materialItem.MTCode,
                    ItemName = materialItem.Caption,
                    UnitCode = sourceRow.Unit,
                    UnitBrief = sourceRow.UnitBrief,
                    BarCode = barCodeRow is null ? "" : barCodeRow.BarCode,
                    Quantity = fillAvailQty ? sourceRow.Quantity : decimal.One,
                    Price = sourceRow.Price,
                };
                // With discounts enabled, the row starts from the document discount. Without a
                // discount price list, the material's own discount wins when it is non-zero or
                // when the document has none. Document 5 with material 0 keeps 5; document 5 with
                // material 3 gives 3.
                if (TradeSettings.ParametersService.DiscountUse())
                {
                    resRow.Discount = doc.Discount;
                    if (string.IsNullOrWhiteSpace(discountPriceListType))
                    {
                        if ((resRow.Discount == decimal.Zero) || (materialItem.Discount != decimal.Zero))
                        {
                            resRow.Discount = materialItem.Discount;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(discountPriceListType))
                {
                    // The discount price list is read for the as-of date. A zero price falls
                    // through to the document-discount branch below.
                    var discountPriceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(discountPriceListType, resRow.ItemID, resRow.UnitCode, AsOfDate, "");
                    if (discountPriceRow.Price != decimal.Zero)
                    {
                        // A list priced in "AMD" is taken as is. Any other currency is multiplied
                        // by rate, divided by base and rounded to two decimals, so 10 at rate 400
                        // and base 1 becomes 4000.
                        if (discountPriceListCurr == "AMD")
                        {
                            resRow.DiscountPrice = discountPriceRow.Price;
                        }
                        else
                        {
                            resRow.DiscountPrice = (discountPriceRow.Price * discountPriceListCurrRate / discountPriceListCurrBase).RoundAs(2);
                        }
                        // For list VAT type "1", VAT is added on top of the discount price when
                        // the row's VAT flag is set.
                        if (discountPriceListVATType == "1")
                        {
                            if (resRow.VAT.HasValue)
                            {
                                if (resRow.VAT.Value)
                                {
                                    resRow.DiscountPrice += PriceHelper.CalcVATAmountByType(resRow.DiscountPrice, "1", Convert.ToBoolean((resRow.VAT.HasValue && resRow.VAT.Value)));
                                }
                            }
                        }
                        // After rounding to the price type's degree, the discount percent is
                        // derived back from the two prices. Price 1000 with discount price 850
                        // gives 15.
                        resRow.DiscountPrice = Methods.RoundPrice(resRow.DiscountPrice, discountPriceTypeRoundDegree);
                        if (resRow.Price != decimal.Zero)
                        {
                            resRow.Discount = (100M * (resRow.Price - resRow.DiscountPrice) / resRow.Price).RoundAs();
                        }
                    }
                    else
                    {
                        // Without a list price, a non-zero document discount is applied to the
                        // price, so 1000 at 10 gives 900 before rounding. Otherwise the row is
                        // undiscounted.
                        if (doc.Discount != decimal.Zero)
                        {
                            resRow.Discount = doc.Discount;
                            resRow.DiscountPrice = Methods.RoundPrice(resRow.Price * (100M - resRow.Discount) / 100M, discountPriceTypeRoundDegree);
                        }
                        else
                        {
                            resRow.DiscountPrice = resRow.Price;
                            resRow.Discount = decimal.Zero;
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(priceListType))
                {
                    // With only a price list and discounts enabled, the discount price comes from
                    // that list for VAT type "2" in "AMD" on the host's current date. It is then
                    // rounded to the list's degree.
                    if (TradeSettings.ParametersService.DiscountUse())
                    {
                        var discountRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(priceListType);
                        resRow.DiscountPrice = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(priceListType, "2", resRow.ItemID,
                                                                                                                                  resRow.UnitCode, Settings.HostingEnvironment.CurrentDate, "AMD");
                        resRow.DiscountPrice = Methods.RoundPrice(resRow.DiscountPrice, discountRoundDegree);
                        // A zero row price is rebuilt from the discount price and the discount by
                        // the formula below. A non-zero price gives the discount percent from both
                        // prices, as in the branch above.
                        if (resRow.Price == decimal.Zero)
                        {
                            if (resRow.Discount != decimal.Zero)
                            {
                                resRow.Price = (resRow.DiscountPrice * 100 / resRow.Discount).RoundAs();
                            }
                            else
                            {
                                resRow.Price = resRow.DiscountPrice;
                            }
                        }
                        else
                        {
                            resRow.Discount = (100 * (resRow.Price - resRow.DiscountPrice) / resRow.Price).RoundAs();
                        }
                    }
                }
                else
                {
                    // With no price list, the discount price is the price less the row's discount
                    // percent: 200 at 5 gives 190.
                    resRow.DiscountPrice = (resRow.Price * (1 - Convert.ToDecimal(resRow.Discount) / 100)).RoundAs();
                }

                // The row total is quantity times discount price. With discounts enabled, the
                // discount amount is the full-price total minus that, so 2 × 1000 with discount
                // price 900 gives 1800 and 200.
                resRow.Summa = (resRow.Quantity * resRow.DiscountPrice).RoundAs();
                if (TradeSettings.ParametersService.DiscountUse())
                {
                    resRow.DiscountSumma = (resRow.Quantity * resRow.Price - resRow.Summa).RoundAs();
                }
                // The VAT flag comes from the material, and the row starts with no party selected.
                resRow.VAT = materialItem.VAT;
                resRow.IsPartySelected = false;
            }
            return resRow;
        }

        /// <summary>
        /// Builds a retail bill the same way as the invoice, adding the default cash desk. Rows are
        /// priced through the default check price type and discount price type from parameters.
        /// </summary>
        private void CreateNewMTBillDoc(bool fillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTBill>(DocumentTypeSE.MTBill);
            var CurrentMTID = 0;
            MTInvoiceSpecificationRow currentMTListRow = null;

            var priceType = TradeSettings.ParametersService.DefaultMTCheckPriceType();
            var discountPriceType = TradeSettings.ParametersService.DefaultMTCheckDiscountPriceType();
            var priceTypeRoundDegree = string.Empty;
            var priceTypeVATType = string.Empty;
            var priceTypeCurr = string.Empty;
            var priceTypeRate = decimal.One;
            var priceTypeBase = decimal.One;

            try
            {
                doc.DocDate = AsOfDate;
                doc.SalesConsultant = TradeSettings.ParametersService.DefaultSalesConsultant();
                doc.CashDesk = TradeSettings.ParametersService.DefaultCash();

                var defaultCustomerCode = TradeSettings.ParametersService.DefaultCustomer();
                if (!string.IsNullOrWhiteSpace(defaultCustomerCode))
                {
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomerCode, false);
                    if (partnerCacheRow is not null && partnerCacheRow.Customer)
                    {
                        doc.PartnerContractGroup.PartnerCode = defaultCustomerCode;
                        var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);
                        if (defaultContract is not null)
                        {
                            doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                            doc.Discount = defaultContract.Percent;
                        }
                    }
                }

                // Rounding degree, VAT type and currency of the discount price type are read only
                // when discounts are enabled and such a type is set. Otherwise they stay empty,
                // and rate and base stay 1.
                if (TradeSettings.ParametersService.DiscountUse() && !string.IsNullOrWhiteSpace(discountPriceType))
                {
                    priceTypeRoundDegree = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(discountPriceType);
                    PriceHelper.GetPriceListRowVATType(discountPriceType, out priceTypeVATType, out priceTypeCurr);
                    priceTypeRate = decimal.One;
                    priceTypeBase = decimal.One;
                    // An exchange rate for the document date is fetched only when the price type's
                    // currency differs from the document currency and is not "AMD". Otherwise rate
                    // and base stay 1.
                    if (priceTypeCurr != doc.CurrCode
                        && priceTypeCurr != "AMD")
                    {
                        var currencyRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(priceTypeCurr, doc.DocDate);
                        priceTypeRate = currencyRate.Rate;
                        priceTypeBase = currencyRate.Base;
                    }
                }

                var DocStorage = "";
                foreach (var item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>())
                {
                    if (!string.IsNullOrWhiteSpace(DocStorage) && DocStorage != item.Storage)
                    {
                        throw new ASException(Resource.Resources.SaleRetailForSameStorage);
                    }
                    else
                    {
                        DocStorage = item.Storage;
                    }

                    // The row ID advances only when a row was added, so MaxRowID equals the number
                    // of rows.
                    currentMTListRow = GetCurrentMTListRow(doc, item, fillAvailQty, CurrentMTID, priceType, discountPriceType, priceTypeRoundDegree, priceTypeVATType, priceTypeCurr, priceTypeRate, priceTypeBase);
                    if (currentMTListRow is not null)
                    {
                        doc.MTList.Add(currentMTListRow);
                        CurrentMTID++;
                    }
                }
                doc.Storage = DocStorage;
                doc.MaxRowID = CurrentMTID;
                doc.SummVAT = doc.MTList.Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, Convert.ToBoolean((p.VAT.HasValue && p.VAT.Value)))).RoundAs();
                doc.Summ = doc.MTList.Sum(p => p.Summa).RoundAs();
                // SummaChange starts equal to the document total.
                doc.SummaChange = doc.Summ;

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Builds a move document from rows of a single storage. Mixed storages abort with a
        /// message before any row is added.
        /// </summary>
        private void CreateNewMTMoveDoc(bool FillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTMove>(DocumentTypeSE.MTMove);

            var CurrentMTID = 0;

            try
            {
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

                if (rows.Select(p => p.Storage).Distinct().Count() > 1)
                {
                    throw new ASException(Resource.Resources.RowsMustHaveSameStorage);
                }

                // rows[0] needs a non-empty selection. An empty one throws inside the try block
                // and reaches the error handler.
                var storage = rows[0].Storage;
                doc.DocDate = AsOfDate;

                // The shared storage becomes the expense storage only if its cache row is a retail
                // storage and the server reports it available. Otherwise the field is left for the
                // user.
                if (!string.IsNullOrWhiteSpace(storage))
                {
                    var storageCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(storage, false);

                    if (storageCacheRow?.Retail == true
                        && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        doc.StorageExpense = storage;
                    }
                }

                foreach (var item in rows)
                {
                    // Any negative quantity aborts the whole document with a message naming the
                    // good. Zero-quantity rows are still added.
                    if (item.Quantity >= decimal.Zero)
                    {
                        AddRowToMTMoveList(doc, item, FillAvailQty, ref CurrentMTID);
                    }
                    else
                    {
                        throw new ASException(string.Format(Resource.Resources.MTHasNegativeQty, item.GoodCode));
                    }
                }
                doc.MaxRowID = CurrentMTID;
                // The total is the rounded sum of row totals. Rows whose total was never set
                // because they have no price add nothing. The chief name comes from parameters.
                doc.Summ = doc.MTList.Sum(p => Convert.ToDecimal(p.Summa)).RoundAs();
                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Same as CreateNewMTMoveDoc for the move type that needs confirmation. Both builders
        /// share AddRowToMTMoveList through the common base type.
        /// </summary>
        private void CreateNewMTMoveWithConfirmationDoc(bool fillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTMoveWithConfirmation>(DocumentTypeSE.MTMoveWithConfirmation);
            var currentMTID = 0;

            try
            {
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

                if (rows.Select(p => p.Storage).Distinct().Count() > 1)
                {
                    throw new ASException(Resource.Resources.RowsMustHaveSameStorage);
                }

                var storage = rows[0].Storage;
                doc.DocDate = AsOfDate;

                if (!string.IsNullOrWhiteSpace(storage))
                {
                    var storageCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(storage, false);

                    if (storageCacheRow?.Retail == true
                        && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        doc.StorageExpense = storage;
                    }
                }

                foreach (var item in rows)
                {
                    if (item.Quantity >= decimal.Zero)
                    {
                        AddRowToMTMoveList(doc, item, fillAvailQty, ref currentMTID);
                    }
                    else
                    {
                        throw new ASException(string.Format(Resource.Resources.MTHasNegativeQty, item.GoodCode));
                    }
                }
                doc.MaxRowID = currentMTID;
                doc.Summ = doc.MTList.Sum(p => Convert.ToDecimal(p.Summa)).RoundAs();
                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Adds one move row when the good is in the material cache and advances the caller's row
        /// counter only then. Quantity is the stock when fillAvailQty is set, else 1, and 0
        /// whenever stock is not positive: stock 7 gives 7 or 1, stock 0 gives 0. The row total is
        /// computed only when a price is present.
        /// </summary>
        private void AddRowToMTMoveList(MTMoveWithConfirmationBase doc, GoodsRetailAvailabilityDataProvider.DataRow sourceRow, bool fillAvailQty, ref int rowId)
        {
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(sourceRow.GoodID, false);
            if (materialCacheRow is not null)
            {
                var mtItem = new MTMoveBase.MTMoveSpecificationRow
                {
                    RowID = rowId,
                    MTID = sourceRow.GoodID,
                    MTCode = materialCacheRow.MTCode,
                    MTName = materialCacheRow.Caption,
                    IsPartySelected = false,
                    Quantity = fillAvailQty ? (sourceRow.Quantity > decimal.Zero ? sourceRow.Quantity : decimal.Zero) :
                                              (sourceRow.Quantity > decimal.Zero ? decimal.One : decimal.Zero),
                    UnitCode = sourceRow.Unit,
                    UnitBrief = sourceRow.UnitBrief,
                    Price = sourceRow.Price,
                };

                if (mtItem.Price.HasValue)
                {
                    mtItem.Summa = (mtItem.Quantity * Convert.ToDecimal(mtItem.Price)).RoundAs();
                }

                doc.MTList.Add(mtItem);
                rowId++;
            }
        }

        /// <summary>
        /// Builds a retail stock-taking for one storage. The storage is set when it is non-empty
        /// and available, without the retail check the other builders use.
        /// </summary>
        private void CreateNewMTStockTakingRetailDoc(bool FillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTStockTakingRetail>(DocumentTypeSE.MTStockTakingRetail);

            var CurrentMTID = 0;

            try
            {
                doc.DocDate = AsOfDate;
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

                if (rows.Select(p => p.Storage).Distinct().Count() > 1)
                {
                    throw new ASException(Resource.Resources.RowsMustHaveSameStorage);
                }

                var storage = rows[0].Storage;

                if (!string.IsNullOrWhiteSpace(storage)
                    && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                {
                    doc.Storage = storage;
                }

                foreach (var item in rows)
                {
                    // Negative quantities are not rejected here, unlike in the other builders.
                    AddRowToMTStockTakingRetailList(doc, item, FillAvailQty, ref CurrentMTID);
                }

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Adds a stock-taking row with the report's quantity, sum and price as the accounted
        /// values, only for goods found in the material cache.
        /// </summary>
        private void AddRowToMTStockTakingRetailList(MTStockTakingRetail doc, GoodsRetailAvailabilityDataProvider.DataRow sourceRow, bool fillAvailQty, ref int rowId)
        {
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(sourceRow.GoodID, false);
            if (materialCacheRow is not null)
            {
                var mtItem = new MTStockTakingSpecificationRow
                {
                    MTID = sourceRow.GoodID,
                    MTCode = materialCacheRow.MTCode,
                    MTName = materialCacheRow.Caption,
                    AccQuantity = sourceRow.Quantity,
                    UnitCode = sourceRow.Unit,
                    UnitBrief = sourceRow.UnitBrief,
                    AccSum = sourceRow.Sum,
                    Price = sourceRow.Price,
                };

                mtItem.ActualSum = mtItem.AccQuantity == mtItem.ActualQuantity ? mtItem.AccSum : (mtItem.Price * mtItem.ActualQuantity).RoundAs();
                mtItem.VarianceQuantity = mtItem.ActualQuantity - mtItem.AccQuantity;
                // The counted quantity is the accounted quantity when fillAvailQty is set,
                // otherwise zero for the user to enter.
                mtItem.ActualQuantity = fillAvailQty ? mtItem.AccQuantity : decimal.Zero;
                doc.MTList.Add(mtItem);
                rowId++;
            }
        }

        /// <summary>
        /// Builds an expense document for one retail storage and rejects negative quantities. The
        /// total is the rounded sum of row totals, and the chief name comes from parameters.
        /// </summary>
        private void CreateNewMTExpenseDoc(bool fillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTExpense>(DocumentTypeSE.MTExpense);

            var CurrentMTID = 0;
            try
            {
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

                if (rows.Select(p => p.Storage).Distinct().Count() > 1)
                {
                    throw new ASException(Resource.Resources.RowsMustHaveSameStorage);
                }

                var storage = rows[0].Storage;
                doc.DocDate = AsOfDate;

                if (!string.IsNullOrWhiteSpace(storage))
                {
                    var storageCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(storage, false);

                    if (storageCacheRow?.Retail == true
                        && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        doc.Storage = storage;
                    }
                }

                foreach (var item in rows)
                {
                    if (item.Quantity >= decimal.Zero)
                    {
                        AddRowToMTExpenseList(doc, fillAvailQty, item, ref CurrentMTID);
                    }
                    else
                    {
                        throw new ASException(string.Format(Resource.Resources.MTHasNegativeQty, item.GoodCode));
                    }
                }

                doc.MaxRowID = CurrentMTID;
                doc.Summ = doc.MTList.Sum(p => p.Summa).RoundAs();
                doc.Chief = TradeSettings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Adds an expense row with its quantity chosen as for move rows and the report price as
        /// sale price. The caller's counter advances only for goods found in the cache.
        /// </summary>
        private void AddRowToMTExpenseList(MTExpense doc, bool fillAvailQty, GoodsRetailAvailabilityDataProvider.DataRow sourceRow, ref int rowId)
        {
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(sourceRow.GoodID, false);
            if (materialCacheRow is not null)
            {
                var mtItem = new MTExpense.MTExpenseSpecificationRow();

                mtItem.RowID = rowId;
                mtItem.MTID = sourceRow.GoodID;
                mtItem.MTCode = materialCacheRow.MTCode;
                mtItem.MTName = materialCacheRow.Caption;
                mtItem.IsPartySelected = false;
                mtItem.Quantity = fillAvailQty ? (sourceRow.Quantity > decimal.Zero ? sourceRow.Quantity : decimal.Zero) :
                                                 (sourceRow.Quantity > decimal.Zero ? decimal.One : decimal.Zero);
                mtItem.UnitCode = sourceRow.Unit;
                mtItem.UnitBrief = sourceRow.UnitBrief;
                mtItem.SalePrice = sourceRow.Price;
                mtItem.Summa = (sourceRow.Price * sourceRow.Quantity).RoundAs();

                doc.MTList.Add(mtItem);
                rowId++;
            }
        }

        /// <summary>
        /// Builds a retail revaluation for one storage and rejects negative quantities. No totals
        /// are computed here.
        /// </summary>
        private void CreateNewMTRevaluationRetailDoc(bool fillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTRevaluationRetail>(DocumentTypeSE.MTRevaluationRetail);

            var CurrentMTID = 0;
            try
            {
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>();

                if (rows.Select(p => p.Storage).Distinct().Count() > 1)
                {
                    throw new ASException(Resource.Resources.RowsMustHaveSameStorage);
                }

                var storage = rows[0].Storage;
                doc.DocDate = AsOfDate;

                if (!string.IsNullOrWhiteSpace(storage))
                {
                    var storageCacheRow = TradeSettings.TradeCacheService.Storage.GetItem(storage, false);

                    if (storageCacheRow?.Retail == true
                        && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storage))
                    {
                        doc.Storage = storage;
                    }
                }

                foreach (var item in rows)
                {
                    if (item.Quantity >= decimal.Zero)
                    {
                        AddRowToMTRevaluationRetailList(doc, item, fillAvailQty, ref CurrentMTID);
                    }
                    else
                    {
                        throw new ASException(string.Format(Resource.Resources.MTHasNegativeQty, item.GoodCode));
                    }
                }

                doc.MaxRowID = CurrentMTID;
                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Cost and NewCost both start at the report price, so a new row is unchanged until NewCost
        /// is edited.
        /// </summary>
        private void AddRowToMTRevaluationRetailList(MTRevaluationRetail doc, GoodsRetailAvailabilityDataProvider.DataRow sourceRow, bool fillAvailQty, ref int rowId)
        {
            var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(sourceRow.GoodID, false);
            if (materialCacheRow is not null)
            {
                doc.MTList.Add(new MTRevaluationRetail.MTRevaluationRetailSpecificationRow
                {
                    RowID = rowId,
                    MTID = sourceRow.GoodID,
                    MTCode = materialCacheRow.MTCode,
                    MTName = materialCacheRow.Caption,
                    Quantity = fillAvailQty ? (sourceRow.Quantity > decimal.Zero ? sourceRow.Quantity : decimal.Zero) :
                                              (sourceRow.Quantity > decimal.Zero ? decimal.One : decimal.Zero),
                    UnitCode = sourceRow.Unit,
                    UnitBrief = sourceRow.UnitBrief,
                    Cost = sourceRow.Price,
                    NewCost = sourceRow.Price
                });
                rowId++;
            }
        }

        /// <summary>
        /// Builds a return to supplier. Its storage comes from the default storage parameter, not
        /// from the selected rows, and is set only if that storage is retail and available.
        /// </summary>
        private void CreateNewMTReturnToSupplierDoc(bool fillAvailQty)
        {
            var doc = Settings.DocumentService.Create<MTReturnToSupplier>(DocumentTypeSE.MTReturnToSupplier);

            var CurrentMTID = 0;
            MTRetToSupSpecificationRow currentMTListRow = null;
            try
            {
                //Storage
                var defaultStorageCode = TradeSettings.ParametersService.DefaultStorage();

                doc.DocDate = AsOfDate;
                if (!string.IsNullOrWhiteSpace(defaultStorageCode))
                {
                    var defaultStorageCashRow = TradeSettings.TradeCacheService.Storage.GetItem(defaultStorageCode, false);
                    if (defaultStorageCashRow?.Retail == true && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(defaultStorageCode))
                    {
                        doc.Storage = defaultStorageCode;
                    }
                }

                //ConsultantCode
                doc.SalesConsultant = TradeSettings.ParametersService.DefaultSalesConsultant();

                //Suppliers
                var defaultSupplierCode = TradeSettings.ParametersService.DefaultSupplier();
                // The default supplier is used only when its partner cache row exists with the
                // Customer flag set. Its default contract is filled in when there is one.
                if (!string.IsNullOrWhiteSpace(defaultSupplierCode))
                {
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultSupplierCode, false);
                    if (partnerCacheRow is not null && partnerCacheRow.Customer)
                    {
                        doc.PartnerContractGroup.PartnerCode = defaultSupplierCode;
                        var contractCacheRow = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partnerCacheRow);
                        if (contractCacheRow is not null)
                        {
                            doc.PartnerContractGroup.ContractCode = contractCacheRow.Contract;
                        }
                    }
                }

                foreach (var item in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsRetailAvailabilityDataProvider.DataRow>())
                {
                    // Negative quantities abort with a message, and the row counter advances only
                    // for rows that were added.
                    if (item.Quantity >= decimal.Zero)
                    {
                        currentMTListRow = GetMTReturnToSupplierCurrentMTListRow(doc, item, fillAvailQty, CurrentMTID);
                        if (currentMTListRow is not null)
                        {
                            doc.MTList.Add(currentMTListRow);
                            CurrentMTID++;
                        }
                    }
                    else
                    {
                        throw new ASException(string.Format(Resource.Resources.MTHasNegativeQty, item.GoodCode));
                    }
                }
                doc.MaxRowID = CurrentMTID;
                // The VAT total passes each row's VAT value directly with the document's VAT type.
                doc.SummVAT = doc.MTList.Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, p.VAT)).RoundAs();
                doc.Summ = doc.MTList.Sum(p => p.Summa).RoundAs();

                // Supplier details are the company's own details from parameters, plus the default
                // settlement account.
                doc.SupplierName = TradeSettings.ParametersService.CompanyName();
                doc.SupplierLegalAddress = TradeSettings.ParametersService.CompanyAddress();
                doc.SupplierBusinessAddress = TradeSettings.ParametersService.CompanyBusinessAddress();
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = TradeSettings.ParametersService.TaxCode();
                doc.SupplierMngPost = TradeSettings.ParametersService.ManagerPost();
                doc.SupplierMngName = TradeSettings.ParametersService.ManagerName();
                doc.SupplierChiefAccPost = TradeSettings.ParametersService.ChiefAccountantPost();
                doc.SupplierChiefAccName = TradeSettings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.CreateWindow(doc).Show();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Builds a return row, or returns null when the good is missing from the cache. Purchase
        /// price and total start at zero, and the report price goes to SalePrice.
        /// </summary>
        private MTRetToSupSpecificationRow GetMTReturnToSupplierCurrentMTListRow(MTReturnToSupplier doc, GoodsRetailAvailabilityDataProvider.DataRow currentRow, bool fillAvailQty, int rowID)
        {
            MTRetToSupSpecificationRow resRow = null;
            var materialObj = TradeSettings.TradeCacheService.Material.GetItemById(currentRow.GoodID, false);
            if (materialObj is not null)
            {
                resRow = new MTRetToSupSpecificationRow
                {
                    RowID = rowID,
                    Storage = currentRow.Storage,
                    MTID = currentRow.GoodID,
                    MTCode = materialObj.MTCode,
                    MTName = materialObj.Caption,
                    IsPartySelected = false,
                    Quantity = fillAvailQty ? (currentRow.Quantity > decimal.Zero ? currentRow.Quantity : decimal.Zero) :
                                              (currentRow.Quantity > decimal.Zero ? decimal.One : decimal.Zero),
                    UnitCode = currentRow.Unit,
                    UnitBrief = currentRow.UnitBrief,
                    VAT = materialObj.VAT,
                    Price = decimal.Zero,
                    Summa = decimal.Zero,
                    SalePrice = currentRow.Price,
                };

                // The sale total is the report sum when quantities are filled. Otherwise it is set
                // to the sale price.
                resRow.SaleSumma = fillAvailQty ? currentRow.Sum : resRow.SalePrice;
            }
            return resRow;
        }

        /// <summary>
        /// When no storage is available to the user, a warning naming the user is shown and null is
        /// returned instead of a dialog.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                MessageBox.Show(string.Format(CommonResources.Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName,
                                 System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return null;
            }
            else
            {
                return new DataViewDialog(this, useParamValues, isRefreshMode);
            }
        }

        /// <summary>
        /// SubTotalType is not copied here because it only drives grid grouping in BeforeLoadData.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.RemDate = AsOfDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.GoodGroup = GoodGroup;
            ParametersProvider.GoodCode = Good;
            ParametersProvider.ShowAltUnit = ShowAltUnit;
            ParametersProvider.DetailByStorage = DetailByStorage;
        }

        /// <summary>
        /// The typed properties below read and write the Parameters entries registered in the
        /// constructor. The date is cast to DateOnly; strings and booleans go through Convert.
        /// </summary>
        public DateOnly AsOfDate
        {
            get => (DateOnly)Parameters["RemDate"].Value;
            set => Parameters["RemDate"].Value = value;
        }

        public string Storage
        {
            get => Convert.ToString(Parameters["Storage"].Value);
            set => Parameters["Storage"].Value = value;
        }

        public string GoodGroup
        {
            get => Convert.ToString(Parameters["GoodGroup"].Value);
            set => Parameters["GoodGroup"].Value = value;
        }

        /// <summary>
        /// Good maps to the "GoodCode" key.
        /// </summary>
        public string Good
        {
            get => Convert.ToString(Parameters["GoodCode"].Value);
            set => Parameters["GoodCode"].Value = value;
        }

        public bool ShowAltUnit
        {
            get => Convert.ToBoolean(Parameters["ShowAltUnit"].Value);
            set => Parameters["ShowAltUnit"].Value = value;
        }

        public bool DetailByStorage
        {
            get => Convert.ToBoolean(Parameters["DetailByStorage"].Value);
            set => Parameters["DetailByStorage"].Value = value;
        }

        public string SubTotalType
        {
            get => Convert.ToString(Parameters["SubTotalType"].Value);
            set => Parameters["SubTotalType"].Value = value;
        }

        /// <summary>
        /// Builds the image tooltip for a grid row taken from the image control's Tag. A missing
        /// row gives no tooltip.
        /// </summary>
        public override System.Windows.Controls.ToolTip ToolTipContent(object sender)
        {
            int goodId;

            var row = (GoodsRetailAvailabilityDataProvider.DataRow)((System.Windows.Controls.Image)sender).Tag;

            if (row == null)
            {
                return null;
            }

            goodId = row.GoodID;

            // The image is fetched once, through the image GUID of the row's unit, and stored on
            // the row so later tooltips reuse it.
            if (row.ImageExists && row.Image == null)
            {
                row.Image = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials.Value, TradeSettings.TradeCacheService.Material.GetQntUnit(goodId, row.Unit, false)?.ImageGUID.ToString());
            }

            // Shows a 200 × 200 read-only image labelled with the row caption. Without image data,
            // a text tooltip is returned instead.
            if (row.Image != null && row.Image.Length > 0)
            {
                var layoutItem = new LayoutItemWithRequired
                {
                    LabelPosition = LayoutItemLabelPosition.Left,
                    Label = row.Caption,
                    Content = new ImageEdit()
                    {
                        IsReadOnly = true,
                        ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Never,
                        EditMode = EditMode.Standalone,
                        EditValue = row.Image,
                        Width = 200,
                        Height = 200,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                    }
                };
                return new System.Windows.Controls.ToolTip { Content = layoutItem };
            }
            return new System.Windows.Controls.ToolTip { Content = CommonResources.Resources.NoImage };
        }

        /// <summary>
        /// Parameter dialog for the view. Controls start from the view's current values when
        /// useParamValues is set, otherwise from defaults, and ApplyParams writes them back.
        /// </summary>
        private class DataViewDialog : TradeDataViewParametersDialogWindow
        {
            private readonly GoodsRetailAvailability _dataView;

            private DateEditControl _asOfDate;
            private DropDownControl _subTotalType;
            private DropDownControl _goodGroup;
            private DropDownControl _good;
            private MultiSelectDropDownControl _storage;
            private CheckEditExt _showAltUnit;
            private CheckEditExt _detailByStorages;

            private readonly GoodsFilter _goods;

            public DataViewDialog(GoodsRetailAvailability dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
            {
                _dataView = dataView;
                // Goods filter shared with the good drop-down. Changing the group narrows it.
                _goods = new GoodsFilter(true, ItemTypesSE.Goods);

                Caption = Resource.Resources.MTRepRetailAvail;

                var hLayGroup1 = AddHorizontalLayoutGroup(null);

                // The stored-values button and the column-selection tab are added only outside
                // refresh mode.
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(hLayGroup1);
                }

                _asOfDate = AddDateControl(hLayGroup1, "RemDate", CommonResources.Resources.DateWord, isRequired: true);
                _asOfDate.EditValue = useParamValues ? dataView.AsOfDate : Settings.HostingEnvironment.CurrentDate;
                AddSpecialDateButton(hLayGroup1, _asOfDate);

                var paramsTab = AddTabControl();

                var paramsGroup = AddTabedGroup(paramsTab, CommonResources.Resources.General);

                // The storage choice is a multi-select kept as one string in the Storage
                // parameter.
                _storage = AddMultiSelectDropDownControl(paramsGroup, "Storage", CommonResources.Resources.Storage, new Storages(true, true));
                _storage.SelectedString = useParamValues ? dataView.Storage : string.Empty;

                _goodGroup = AddDropDownControl(paramsGroup, "GoodGroup", CommonResources.Resources.Group, new GoodsGroups(true, false));
                _goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;
                _goodGroup.EditValueChanged += GoodsGroup_EditValueChanged;

                _good = AddDropDownControl(paramsGroup, "GoodCode", Resource.Resources.MaterialValue, _goods);
                _good.Code = useParamValues ? dataView.Good : string.Empty;
                AddLine(paramsGroup);

                _showAltUnit = AddBooleanControl(paramsGroup, "ShowAltUnit", Resource.Resources.ShowALTQUNIT);
                _showAltUnit.IsChecked = useParamValues ? dataView.ShowAltUnit : false;
                AddLine(paramsGroup);

                _detailByStorages = AddBooleanControl(paramsGroup, "DetailByStorage", Resource.Resources.DetailByStorage);
                _detailByStorages.IsChecked = useParamValues ? dataView.DetailByStorage : false;

                AddLine(paramsGroup);

                _subTotalType = AddDropDownControl(paramsGroup, "SubTotalType", CommonResources.Resources.ShowSubTotals,
                                                   new SmartEnum(typeof(SubTotalTypesSE), null, true));
                _subTotalType.Code = useParamValues ? dataView.SubTotalType : string.Empty;
                _subTotalType.EditValueChanged += SubTotalType_EditValueChanged;

                if (!isRefreshMode)
                {
                    AddColumnsSelectionTab(paramsTab, paramsGroup, null);
                }
            }

            /// <summary>
            /// Points the goods filter at the newly chosen group so the good list follows it.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue)
                {
                    _goods.Group = (string)e.NewValue;
                }
            }

            /// <summary>
            /// The dialog is valid only when CheckPeriodForActualness accepts the date and base
            /// validation passes. Any exception is reported and marks the dialog invalid.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    args.isValid = CheckPeriodForActualness(_asOfDate.EditValue.Value);
                    base.DialogValidation(args);
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Writes every control back to the view's parameters. The nullable date and check
            /// values are read with .Value.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.AsOfDate = _asOfDate.EditValue.Value;
                _dataView.Storage = _storage.SelectedString;
                _dataView.GoodGroup = _goodGroup.Code;
                _dataView.Good = _good.Code;
                _dataView.ShowAltUnit = _showAltUnit.IsChecked.Value;
                _dataView.DetailByStorage = _detailByStorages.IsChecked.Value;
                _dataView.SubTotalType = _subTotalType.Code;
            }

            /// <summary>
            /// Subtotals by storage (code "1") force storage detail on and lock it. Any other
            /// choice unlocks the check box but leaves its value as it was.
            /// </summary>
            private void SubTotalType_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                if (!string.IsNullOrWhiteSpace(_subTotalType.Code) && _subTotalType.DoValidate() && _subTotalType.Code == "1")
                {
                    _detailByStorages.IsChecked = true;
                    _detailByStorages.IsReadOnly = true;
                }
                else
                {
                    _detailByStorages.IsReadOnly = false;
                }
            }
        }
    }
}
