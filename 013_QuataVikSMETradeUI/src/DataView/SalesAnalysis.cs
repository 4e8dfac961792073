/*
 * Builds a sales-analysis report view and its parameter dialog, and lets the user create documents
 * or set drafts from the report rows. The constructor registers named parameters, and each typed
 * property reads and writes one of them by the same string key. The nested dialog edits those
 * values and writes them back through ApplyParams. ApplyParametersToDataProvider then copies them
 * into the provider's parameter object. SetDataProviderColumns turns the show and group flags into
 * the set of requested columns, and BeforeLoadData adds default sorting and link columns. The
 * context actions read the selected or focused rows from the current view panel to build return
 * documents or to change document state.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using System.Data;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Report view whose rows are SalesAnalysisDataProvider.DataRow and whose query settings are
    /// SalesAnalysisDataProvider.Param, reached through DataProvider, ParametersProvider and
    /// ColumnsProvider in the overrides below.
    /// </summary>
    [DataViewAttribute(10057)]
    public class SalesAnalysis : TradeDataView<QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow, QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.Param>
    {
        /// <summary>
        /// Currency code read once per type from the parameters service. The constructor and the
        /// dialog both put it into the caption of the ShowCurrSumm checkbox.
        /// </summary>
        private static readonly string _mtCurr = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.MTCurr(Settings.ParametersService);
        /// <summary>
        /// Static, so the view and the nested dialog agree on whether bonus columns, the bonus
        /// parameter copy and the bonus checkbox exist at all.
        /// </summary>
        private static readonly bool _useBonus = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UseBonus(Settings.ParametersService);
        /// <summary>
        /// Read once per instance in the constructor. In SetDataProviderColumns it gates every
        /// cost-side column (Summ, Profit, CostPrice, cost VAT and currency cost), while the
        /// sale-side columns depend only on the user's flags.
        /// </summary>
        private readonly bool _showSumms;
        /// <summary>
        /// Snapshot returned by PotentiallyColumns: this view's own columns plus the partner,
        /// material and producer cache columns, built once in the constructor.
        /// </summary>
        private readonly List<ViewColumn> _potentiallyColumns;

        public SalesAnalysis()
            : base()
        {
            // Each view instance gets its own provider, built on a new trade client.
            DataProvider = new QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider(TradeSettings.CreateTradeClient());
            _showSumms = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService);

            // These keys are the same strings the properties at the end of the class look up in
            // Parameters, so a renamed key has to be changed in both places. The dates start as
            // null and are filled by the dialog.
            AddParameter("StartDate", QuataVik.SME.Common.Resources.DatePeriodBegin, null, "dd/MM/yy");
            AddParameter("EndDate", QuataVik.SME.Common.Resources.DatePeriodEnd, null, "dd/MM/yy");
            AddParameter("Storage", QuataVik.SME.Common.Resources.Storage, string.Empty);
            AddParameter("ItemType", QuataVik.SME.Common.Resources.TypeWord, string.Empty);
            AddParameter("GoodGroup", QuataVik.SME.Common.Resources.Group, string.Empty);
            AddParameter("GoodCode", Common.Resources.MaterialOrService, string.Empty);
            AddParameter("PartnerType", QuataVik.SME.Common.Resources.PartnersGroup, string.Empty);
            AddParameter("PartnerCode", QuataVik.SME.Common.Resources.Buyer, string.Empty);

            // Every display flag defaults to false, and the dialog's checkboxes turn them on.
            AddParameter("ShowAltUnit", Common.Resources.ShowALTQUNIT, false);
            AddParameter("ShowNccSumm", Common.Resources.ShowNCCSumma, false);
            AddParameter("ShowNCCVATSumm", Common.Resources.ShowNCCSummaWithVAT, false);
            // The checkbox label is formatted with the currency code read into _mtCurr.
            AddParameter("ShowCurrSumm", string.Format(Common.Resources.ShowCurrSumma, _mtCurr), false);
            AddParameter("ShowParties", QuataVik.SME.Common.Resources.ByDiffParties, false);
            AddParameter("ShowPrices", Common.Resources.ShowPrices, false);
            AddParameter("ShowDiscount", Common.Resources.ShowDiscountSumma, false);
            AddParameter("ShowBonusPoints", Common.Resources.ShowBonusPoints, false);
            AddParameter("ShowVATSumms", Common.Resources.ShowVATSumms, false);
            AddParameter("ShowLinks", Common.Resources.ActivateLinksForCodeColumns, false);
            AddParameter("GroupBy", Common.Resources.GroupBy, string.Empty);
            // Guid.Empty means period mode. A non-empty DocISN switches Caption, the dialog
            // layout, validation and ApplyParams into single-document mode. The DocISN getter
            // unboxes this value, so it has to stay a Guid.
            AddParameter("DocISN", QuataVik.SME.Common.Resources.DocumentISN, System.Guid.Empty);
            AddParameter("AdditionalCaption", Common.Resources.AdditionalCaption, string.Empty);

            // Fills Columns from the provider row type. It must run before the Columns indexer
            // lookups below and before Columns.ViewList is copied.
            FillColumnsFromDataProvider();

            // The bonus columns are touched only when bonus is enabled, so they need to exist in
            // Columns only in that case.
            if (_useBonus)
            {
                Columns["UsedBonus"].IsSystem = true;
                Columns["AccumulatedBonus"].IsSystem = true;
            }

            // AddRange copies the column references that exist now, so columns added to Columns
            // later, such as the link columns in BeforeLoadData, are not part of this list.
            _potentiallyColumns = new List<ViewColumn>();
            _potentiallyColumns.AddRange(Columns.ViewList);
            // Adds the column sets of the partner, material and producer caches, so their fields
            // can be offered. SetCacheRow attaches the matching cache rows to each data row.
            _potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(QuataVik.SME.Common.Resources.Buyer, "", "", false, true, true, false, false));
            _potentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(Common.Resources.MaterialValue, "", "", false, false, false, true, true, false));
            _potentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(QuataVik.SME.Common.Resources.Producer, "", ""));
        }

        /// <summary>
        /// Runs the base setup first and then sets IsSystem on the report's known columns. Each
        /// name has to match a column from the provider row.
        /// </summary>
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();

            Columns["DocDate"].IsSystem = true;
            Columns["DocNum"].IsSystem = true;
            Columns["ECRCheckNum"].IsSystem = true;
            Columns["OpName"].IsSystem = true;
            Columns["ItemType"].IsSystem = true;
            Columns["GoodCode"].IsSystem = true;
            Columns["GoodCaption"].IsSystem = true;
            Columns["UnitCode"].IsSystem = true;
            Columns["UnitBrief"].IsSystem = true;
            Columns["Storage"].IsSystem = true;
            Columns["StorageCaption"].IsSystem = true;
            Columns["CashDesk"].IsSystem = true;
            Columns["CashDeskCaption"].IsSystem = true;
            Columns["ShiftNumber"].IsSystem = true;
            Columns["PartnerCode"].IsSystem = true;
            Columns["PartnerCaption"].IsSystem = true;
            Columns["Quantity"].IsSystem = true;
            Columns["Summ"].IsSystem = true;
            Columns["CostPrice"].IsSystem = true;
            Columns["SalePrice"].IsSystem = true;
            Columns["SaleSumm"].IsSystem = true;
            Columns["Profit"].IsSystem = true;
            Columns["ProfitPercentByCost"].IsSystem = true;
            Columns["ProfitPercentBySale"].IsSystem = true;
            Columns["DiscountSum"].IsSystem = true;
            Columns["DiscountPercent"].IsSystem = true;

            Columns["CostVATSumm"].IsSystem = true;
            Columns["CostVATPrice"].IsSystem = true;
            Columns["SummWithVAT"].IsSystem = true;
            Columns["SaleSummWithVAT"].IsSystem = true;
            Columns["SalePriceWithVAT"].IsSystem = true;
            Columns["SaleVATSumm"].IsSystem = true;
            Columns["ProfitWithVAT"].IsSystem = true;
            Columns["ProfitPercentBySaleWithVAT"].IsSystem = true;
            Columns["ProfitPercentByCostWithVAT"].IsSystem = true;
            Columns["DiscountSummWithVAT"].IsSystem = true;
            Columns["DiscountPercentWithVAT"].IsSystem = true;

            Columns["DocVATTypeCaption"].IsSystem = true;
            Columns["CostVATPrice"].IsSystem = true;
            Columns["CostPriceWithVAT"].IsSystem = true;
            Columns["SaleVATSumm"].IsSystem = true;
            Columns["DiscountVATSumm"].IsSystem = true;

            Columns["CurSumm"].IsSystem = true;
            Columns["CurrCostPrice"].IsSystem = true;
            Columns["SaleCurPrice"].IsSystem = true;
            Columns["SaleCurSumm"].IsSystem = true;
            Columns["CurProfit"].IsSystem = true;
            Columns["CurProfitPercentBySale"].IsSystem = true;
            Columns["CurProfitPercentByCost"].IsSystem = true;
            Columns["DiscountCurSum"].IsSystem = true;
            Columns["DiscountCurPercent"].IsSystem = true;

            if (_useBonus)
            {
                Columns["UsedBonus"].IsSystem = true;
                Columns["AccumulatedBonus"].IsSystem = true;
            }

            Columns["Group"].IsSystem = true;
            Columns["SalesConsultantCode"].IsSystem = true;
            Columns["SalesConsultantCaption"].IsSystem = true;
            Columns["GoodDescription"].IsSystem = true;

            Columns["BaseDocDate"].IsSystem = true;
            Columns["BaseDocNum"].IsSystem = true;
            Columns["IncomeDate"].IsSystem = true;
            Columns["PartyPartCaption"].IsSystem = true;
            Columns["PartyPartTaxCode"].IsSystem = true;
            Columns["PartyContractCaption"].IsSystem = true;
            Columns["PartyDocType"].IsSystem = true;
            Columns["PartyDocNum"].IsSystem = true;
            Columns["PartyDocUsableDate"].IsSystem = true;
            Columns["PartyDocCountry"].IsSystem = true;
            Columns["PartyDocProducer"].IsSystem = true;
            Columns["PartyDocPropertyType1"].IsSystem = true;
            Columns["PartyDocPropertyValue1"].IsSystem = true;
            Columns["PartyDocPropertyType2"].IsSystem = true;
            Columns["PartyDocPropertyValue2"].IsSystem = true;

            // DocType stays among the requested provider columns even though it is hidden, because
            // InitContextFunctions and the document-creation methods read it from the rows.
            Columns["DocType"].Visible = false;
        }

        public override LoadIndication LoadingIndication => LoadIndication.None;

        /// <summary>
        /// The default sort by date, number and storage is applied only when the panel has no sort
        /// yet, so a sort the user chose survives reloads.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("DocDate", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("DocNum", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Storage", DevExpress.Data.ColumnSortOrder.Ascending);
            }

            // Goods and partner codes get directory link columns. The ShowLinks parameter is
            // passed through to decide whether the links are active.
            Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Goods, "GoodCode", "GoodCaption", "ItemType", "", ShowLinks, true);
            Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Partner, "PartnerCode", "PartnerCaption", "", "", ShowLinks, true);
        }

        public override string HelpId => "Sales_Reports_SalesAnalysis";

        /// <summary>
        /// Tells the host that CreateDialog below supplies a parameter dialog.
        /// </summary>
        public override bool DialogSupported => true;

        public override List<ViewColumn> PotentiallyColumns => _potentiallyColumns;

        /// <summary>
        /// In period mode the title shows the two dates through FormatDDMMYY. In document mode it
        /// shows the AdditionalCaption parameter instead of dates.
        /// </summary>
        public override string Caption
        {
            get
            {
                if (DocISN == System.Guid.Empty)
                {
                    return $"{Common.Resources.MTRepSalesAnalysis} - {StartDate.FormatDDMMYY()} - {EndDate.FormatDDMMYY()}";
                }
                return Common.Resources.MTRepSalesAnalysis + " - " + AdditionalCaption;
            }
        }

        /// <summary>
        /// Editing, preview, view, copy and barcode lookup are allowed only without grouping.
        /// Grouped requests omit RowId and the per-document columns (see SetDataProviderColumns),
        /// so such rows do not point to a single document line.
        /// </summary>
        public override bool AllowEdit => AllowOperation && string.IsNullOrWhiteSpace(GroupBy);

        public override bool AllowPreview => string.IsNullOrWhiteSpace(GroupBy);

        public override bool AllowView => string.IsNullOrWhiteSpace(GroupBy);

        public override bool AllowCreateCopy => string.IsNullOrWhiteSpace(GroupBy) && AllowOperation;

        protected override bool AllowFindRowByMTBarcode => string.IsNullOrWhiteSpace(GroupBy);

        /// <summary>
        /// Names the column that barcode lookup matches against; it is used only when
        /// AllowFindRowByMTBarcode is true.
        /// </summary>
        protected override string MTCodeColumnName => "GoodCode";

        /// <summary>
        /// Rebuilds the context menu for the focused row. No actions are added when nothing is
        /// focused, when the operation is not allowed or when the report is grouped.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            var dvp = Settings.HostingEnvironment.CurrentViewPanel;
            // The focused row is cast to this report's row type; a null row skips every action
            // below.
            var dr = ((QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow)dvp.FocusedRow());

            if (dr != null && AllowOperation && string.IsNullOrWhiteSpace(GroupBy))
            {
                 // Document creation is not offered when the focused row is already a bill return
                 // or a return from a customer.
                 if (dr.DocType != DocumentTypeSE.MTBillReturn.Value && dr.DocType != DocumentTypeSE.MTReturnFromCustomer.Value)
                 {
                     dvp.AddContextFunction("ContextFunctions", "CreateDoc", QuataVik.SME.Common.Resources.CreateDoc, () => CreateDoc(),
                         "doc_new_16.svg", "", false, true);
                 }

                 // The document definition for the focused row's type decides whether the draft
                 // action is offered.
                 DefinitionMappingsService.TryResolveDocumentDefinition(dr.DocType, out DocDefinition definition);
                 // The draft action is added when the definition allows drafts. Otherwise it is
                 // added only when some row is selected and the DraftSelected parameter is on.
                 if (definition.AllowStoreAsDraft)
                 {
                     dvp.AddContextFunction("ContextFunctions", "SetDocDraftState",
                         QuataVik.SME.Common.Resources.SetDocDraft, () => SetDocDraftState(), "",
                         "", true, true);
                 }
                 else if (dvp.GetSelectedAny() && ParametersExtensions.DraftSelected(Settings.ParametersService))
                 {
                     dvp.AddContextFunction("ContextFunctions", "SetDocDraftState",
                         QuataVik.SME.Common.Resources.SetDocDraft, () => SetDocDraftState(), "",
                         "", true, true);
                 }
            }
         }

        /// <summary>
        /// Collects the document ISN of every selected row, or of the focused row when none is
        /// selected, and asks the helper to move those documents to the Draft state.
        /// </summary>
        private void SetDocDraftState()
        {
            InitContextFunctionsHelper.ChangeDocState(
                Settings.HostingEnvironment.CurrentViewPanel
                    .GetSelectedOrFocusedRows<QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow>()
                    .Select(p => p.GetDocISN())
                    .ToList(), DocumentStateSE.Draft);
        }

        /// <summary>
        /// Lets the user choose one of four document types. The two income types are created on
        /// their own, dated at EndDate. The two return types are built from the selected rows by
        /// the methods below.
        /// </summary>
        private void CreateDoc()
        {
            var sufcdocTypes = new List<short> { DocumentTypeSE.MTIncome.Value, DocumentTypeSE.MTIncomeRetail.Value ,
                DocumentTypeSE.MTReturnFromCustomer.Value, DocumentTypeSE.MTBillReturn.Value };

           // If the chosen value matches none of the four types, none of the branches below runs
           // and no document is created.
           var docType = InitContextFunctionsHelper.ChooseDocTypeFromMenu(sufcdocTypes);

            if (docType == DocumentTypeSE.MTIncome)
            {
                InitContextFunctionsHelper.CreateNewMTIncomeDoc(EndDate.Value, false);
            }
            else if (docType == DocumentTypeSE.MTIncomeRetail)
            {
                InitContextFunctionsHelper.CreateNewMTIncomeRetailDoc(EndDate.Value, true);
            }
            else if (docType == DocumentTypeSE.MTReturnFromCustomer)
            {
                CreateNewMTReturnFromCustomerDoc();
            }
            else if (docType == DocumentTypeSE.MTBillReturn)
            {
                CreateNewMTBillReturnDoc();
            }
        }

        /// <summary>
        /// Builds a customer-return document from the selected or focused rows. It checks the rows,
        /// fills the header, adds one return row per report row through GetReturnRow and opens the
        /// document window. Any exception, including the validation ASExceptions, goes to
        /// Settings.ErrorHandler instead of propagating.
        /// </summary>
        static void CreateNewMTReturnFromCustomerDoc()
        {
            try
            {
                // Rows come from the current view panel, not from a parameter, so this static
                // method works on whatever the user has selected there.
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow>();

                string currentCurr = string.Empty;
                string vatType = string.Empty;
                // A header field is filled only when all rows agree. For example, partners A, A
                // gives A, while A, B gives an empty code that the user has to pick.
                string currentPartnerCode = rows.Select(row => row.PartnerCode).Distinct().Count() > 1 ? string.Empty : rows[0].PartnerCode;
                string contractName = rows.Select(row => row.Contract).Distinct().Count() > 1 ? string.Empty : rows[0].Contract;
                string currentSalesConsultantCode = rows.Select(row => row.SalesConsultantCode).Distinct().Count() > 1 ? string.Empty : rows[0].SalesConsultantCode;               

                // Return documents cannot serve as the source. The first row with a non-blank
                // currency and VAT type sets the expected values, and a later row that differs
                // throws. For example, currencies USD, USD, EUR fail on the third row.
                foreach (var r in rows)
                {
                    if (r.DocType == DocumentTypeSE.MTReturnFromCustomer.Value || r.DocType == DocumentTypeSE.MTBillReturn.Value)
                    {
                        throw new ASException(Common.Resources.ErrInvalidBaseDocTypeForMTReturn);
                    }

                    if (!string.IsNullOrWhiteSpace(currentCurr) && currentCurr != r.DocCurrCode)
                    {
                        throw new ASException(Common.Resources.ErrDifferentCurrNotAllowedForMTReturn);
                    }
                    currentCurr = r.DocCurrCode;

                    if (!string.IsNullOrWhiteSpace(vatType) && vatType != r.DocVATType)
                    {
                        throw new ASException(Common.Resources.ErrDifferentVATTypeNotAllowedForMTReturn);
                    }
                    vatType = r.DocVATType;
                }

                // The document is created before any rows exist. GetReturnRow adds into its Summ
                // and SummVAT as each row is built.
                var newDoc = Settings.DocumentService.Create<MTReturnFromCustomer>(DocumentTypeSE.MTReturnFromCustomer.Value);
                // Row ids are numbered from zero in selection order, and MaxRowID ends up equal to
                // the number of rows.
                int rowId = 0;

                newDoc.PartnerContractGroup.PartnerCode = currentPartnerCode;
                // The contract is looked up only when one partner and one contract caption are
                // shared by all rows. The partner's contract whose Caption equals the row's
                // Contract text supplies the code, and the code stays empty when no contract
                // matches.
                if (!string.IsNullOrWhiteSpace(currentPartnerCode) && !string.IsNullOrWhiteSpace(contractName))
                {
                    var contractRow = TradeSettings.TradeCacheService.Partner.GetItem(currentPartnerCode).Contracts.FirstOrDefault(p=>p.Caption == contractName);
                    newDoc.PartnerContractGroup.ContractCode = contractRow?.Contract ?? string.Empty;
                }
                newDoc.SalesConsultant = currentSalesConsultantCode;

                newDoc.CurrCode = currentCurr;
                // For any currency code other than "AMD", exchange rates for the host's current
                // date are requested from the server.
                if (newDoc.CurrCode != "AMD")
                {
                    TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(newDoc.CurrCode, Settings.HostingEnvironment.CurrentDate);
                }
                // VATType is set before the row loop because GetReturnRow reads doc.VATType to
                // compute each row's VAT amount.
                newDoc.VATType = vatType;

                // The default storage replaces the source row's storage, and only for goods rows,
                // and only when the parameter is set.
                string defaultStorage = ParametersExtensions.DefaultStorage(Settings.ParametersService);

                foreach (var row in rows)
                {
                    var newRow = GetReturnRow(newDoc, row);

                    // For goods with a non-zero quantity, unit cost prices are the row totals
                    // divided by the quantity and rounded to two places. For example, Summ 1000
                    // and quantity 3 give a CostPrice of 333.33. Services and zero quantities keep
                    // no computed cost.
                    if (newRow.Quantity != 0 && newRow.ItemType == Convert.ToString(ItemTypesSE.Goods.Value))
                    {
                        newRow.CostPrice = (row.Summ / (decimal)newRow.Quantity!).RoundAs(2);
                        newRow.CostPriceVAT = (row.CostVATSumm / (decimal)newRow.Quantity).RoundAs(2);
                        newRow.CurrCostPrice = (row.CurSumm / (decimal)newRow.Quantity).RoundAs(2);
                    }
                    
                    newRow.RowID = rowId;
                    if (!string.IsNullOrWhiteSpace(defaultStorage) && newRow.ItemType == Convert.ToString(ItemTypesSE.Goods.Value))
                    {
                        newRow.Storage = defaultStorage;
                    }

                    newDoc.MTList.Add(newRow);

                    rowId++;
                }
                // MaxRowID equals the next free id, that is, the number of rows added.
                newDoc.MaxRowID = rowId;

                // This runs after the loop, once SummVAT holds the VAT of every row. When VATType
                // is "1", the VAT total is added into Summ.
                if (newDoc.VATType == "1")
                {
                    newDoc.Summ = newDoc.Summ + newDoc.SummVAT;
                }

                newDoc.PriceType = ParametersExtensions.DefaultSalePrice(Settings.ParametersService);

                // The new document is only shown in a window here; this method does not save it.
                Settings.DocumentService.CreateWindow(newDoc).Show();
            }
            catch (Exception error)
            {
                Settings.ErrorHandler(error);
            }
        }

        /// <summary>
        /// Builds a bill-return document from rows that all belong to one bill. It loads that bill
        /// and copies the matching bill lines by RowID. Errors go to Settings.ErrorHandler.
        /// </summary>
        public static void CreateNewMTBillReturnDoc()
        {
            try
            {
                var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow>();
                
                System.Guid currentBaseDoc = System.Guid.Empty;
                // Every row must come from a bill (MTBill). The first row's DocISN sets the
                // expected document, and a row from a different ISN throws MTBillRetDiffDocError.
                foreach(var r in rows)
                {
                    if (r.DocType != DocumentTypeSE.MTBill.Value)
                    {
                        throw new ASException(Common.Resources.ErrInvalidBaseDocTypeForMTBillReturn);
                    }
                    
                    if (currentBaseDoc != System.Guid.Empty && currentBaseDoc != r.DocISN)
                    {
                        throw new ASException(Common.Resources.MTBillRetDiffDocError);
                    }
                    
                    currentBaseDoc = r.DocISN;
                }

                var newDoc = Settings.DocumentService.Create<MTBillReturn>(DocumentTypeSE.MTBillReturn.Value);
                // The base bill is loaded by the first row's ISN. After the loop above, all rows
                // share that ISN.
                var mtBillDoc = (MTBill)Settings.DocumentService.Load(rows[0].DocISN, rows[0].DocType, false, false);

                // BaseISN links the return to the loaded bill. Partner, contract and consultant
                // are taken from the first row as they stand.
                newDoc.BaseISN = rows[0].DocISN;
                newDoc.PartnerContractGroup.PartnerCode = rows[0].PartnerCode;
                newDoc.PartnerContractGroup.ContractCode = rows[0].Contract;
                newDoc.SalesConsultant = rows[0].SalesConsultantCode;

                newDoc.CurrCode = rows[0].DocCurrCode;
                // For any currency code other than "AMD", exchange rates for the host's current
                // date are requested, as in the customer-return path.
                if (newDoc.CurrCode != "AMD")
                {
                    TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(newDoc.CurrCode, Settings.HostingEnvironment.CurrentDate);
                }
                // The VAT type comes from the loaded bill, not from the report row.
                newDoc.VATType = mtBillDoc.VATType;

                foreach(var row in rows)
                {
                    // Report rows are matched to bill lines by RowId. A report row with no
                    // matching line is skipped without an error.
                    var docRow = mtBillDoc.MTList.FirstOrDefault(x => x.RowID == row.RowId);
                    if (docRow != null)
                    {
                        // The bill line is copied field by field, so quantity, price and sums are
                        // the bill's values, not the report row's. Nullable VAT and
                        // IsPartySelected become false when they are null.
                        newDoc.MTList.Add(new MTReturnFromCustomerBase.MTRetFromCustSpecificationRow
                        {
                            RowID = docRow.RowID,
                            ItemID = docRow.ItemID,
                            ItemType = docRow.ItemType,
                            Storage = docRow.Storage,
                            BarCode = docRow.BarCode,
                            ItemCode = docRow.ItemCode,
                            ItemName = docRow.ItemName,
                            UnitCode = docRow.UnitCode,
                            UnitBrief = docRow.UnitBrief,
                            Quantity = docRow.Quantity,
                            Price = docRow.Price,
                            Discount = docRow.Discount,
                            DiscountPrice = docRow.DiscountPrice,
                            Summa = docRow.Summa,
                            DiscountSumma = docRow.DiscountSumma,
                            IsRowMarkable = docRow.IsRowMarkable,
                            VAT = docRow.VAT ?? false,
                            AccumulatedBonus = docRow.AccumulatedBonus,
                            RowDescription = docRow.RowDescription,
                            MarkingStatus = docRow.MarkingStatus,
                            MarkingList = docRow.MarkingList,
                            IsGift = docRow.IsGift,
                            IsDeleted = docRow.IsDeleted,
                            IsStorageRequired = docRow.IsStorageRequired,
                            IsPartySelected = docRow.IsPartySelected ?? false,
                            UsedBonus = docRow.UsedBonus
                        });
                    }
                }

                // When VATType is "1", SummVAT is added into Summ before the window opens, the
                // same step as in the customer-return path.
                if (newDoc.VATType == "1")
                {
                    newDoc.Summ = newDoc.Summ + newDoc.SummVAT;
                }

                Settings.DocumentService.CreateWindow(newDoc).Show();
            }
            catch (Exception error)
            {
                Settings.ErrorHandler(error);
            }
        }

        /// <summary>
        /// Creates one customer-return line from a report row. It copies the item identity, then
        /// fetches quantity, price, sum, VAT flag and deal type of the original invoice line from
        /// the server by DocISN and RowId. As a side effect it adds the line's sum and VAT into the
        /// document totals, so doc.VATType must already be set.
        /// </summary>
        static MTReturnFromCustomerBase.MTRetFromCustSpecificationRow GetReturnRow(QuataVik.SME.Trade.Common.Models.Documents.MTReturnFromCustomer doc, QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow sourceRow)
        {
            var row = new MTReturnFromCustomerBase.MTRetFromCustSpecificationRow()
            {
                ItemType = sourceRow.ItemTypeCode,
                Storage = sourceRow.Storage,
                ItemID = sourceRow.GoodID,
                ItemCode = sourceRow.GoodCode,
                ItemName = sourceRow.GoodCaption,
                UnitCode = sourceRow.UnitCode,
                UnitBrief = sourceRow.UnitBrief,
            };

            // One server call is made per report row.
            var dataFromInvoiceListRow = TradeSettings.CreateTradeClient().CommonServices.GetDataFromInvoiceListRow(sourceRow.DocISN, sourceRow.RowId);

            row.Quantity = dataFromInvoiceListRow.Quantity;
            row.Price = dataFromInvoiceListRow.SalePrice;

            row.Summa = dataFromInvoiceListRow.SaleSumm;
            row.VAT = dataFromInvoiceListRow.VAT;
            row.DealType = dataFromInvoiceListRow.DealType;

            // When the report quantity differs from the invoice line, the unit price is recomputed
            // from the invoice totals and the sum is rescaled. For example, invoice quantity 10
            // with Summa 1234.50 gives price 123.45, and a report quantity of 4 gives Summa
            // 493.80.
            if (row.Quantity != sourceRow.Quantity)
            {
               // With an invoice quantity of 0 there is no division, and the invoice SalePrice is
               // kept as the price.
               if (row.Quantity != 0 ) row.Price = (row.Summa/row.Quantity).GetValueOrDefault().RoundAs(2);
               row.Quantity = sourceRow.Quantity;
               row.Summa = (row.Quantity * row.Price).GetValueOrDefault().RoundAs(2);
            }

            // Document totals grow with every call, which is how CreateNewMTReturnFromCustomerDoc
            // collects Summ and SummVAT across its loop.
            doc.Summ = doc.Summ + row.Summa;
            doc.SummVAT += QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(row.Summa!.Value, doc.VATType, row.VAT!.Value);  

            return row;
        }

        /// <summary>
        /// Attaches the material, partner and producer cache rows to each data row, so the cache
        /// columns listed in PotentiallyColumns have data.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow dataRow = row as QuataVik.SME.Trade.Client.Data.Reports.SalesAnalysisDataProvider.DataRow;

            dataRow.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(dataRow.GoodCode);
            dataRow.PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(dataRow.PartnerCode);
            // The producer code comes from the material cache row. When the material is not found,
            // an empty code is looked up.
            dataRow.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(dataRow.MaterialCacheRow?.Producer ?? "");
        }

        /// <summary>
        /// When the user has no available storage, a warning naming the user is shown and null is
        /// returned instead of a dialog.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage())
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return null;
            }
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Copies the view's parameters into the provider's parameter object before loading. Some
        /// names differ between the two sides: GoodCode takes Good and PartnerType takes
        /// PartnerGroup. ShowLinks and AdditionalCaption are not copied because only BeforeLoadData
        /// and Caption use them.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.StartDate = StartDate;
            ParametersProvider.EndDate = EndDate;
            ParametersProvider.Storage = Storage;
            ParametersProvider.ItemType = ItemType;
            ParametersProvider.GoodGroup = GoodGroup;
            ParametersProvider.GoodCode = Good;
            ParametersProvider.PartnerType = PartnerGroup;
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.ShowAltUnit = ShowAltUnit;
            ParametersProvider.ShowNccSumm = ShowNccSumm;
            ParametersProvider.ShowNCCVATSumm = ShowNCCVATSumm;
            ParametersProvider.ShowCurrSumm = ShowCurrSumm;
            ParametersProvider.ShowParties = ShowParties;
            ParametersProvider.ShowDiscount = ShowDiscount;
            // ShowBonusPoints is passed only when bonus is enabled. Otherwise the provider keeps
            // whatever value it already had.
            if (_useBonus) ParametersProvider.ShowBonusPoints = ShowBonusPoints;
            ParametersProvider.ShowVATSumms = ShowVATSumms;
            ParametersProvider.ShowPrices = ShowPrices;
            ParametersProvider.GroupBy = GroupBy;
            ParametersProvider.DocISN = DocISN;
        }

        /// <summary>
        /// Chooses the columns the provider returns. The identity columns are always requested, the
        /// per-document columns only without grouping, and the goods and partner columns according
        /// to the GroupBy code. The amount columns depend on the combination of show flags and
        /// _showSumms.
        /// </summary>
        protected override void SetDataProviderColumns()
        {
            // The GroupBy code is trimmed before it is compared, so surrounding spaces do not
            // defeat the ByPartner and ByGood checks.
            var groupByCode = GroupBy.Trim();
            // Grouping by partner drops the goods columns, and grouping by good drops the partner
            // columns. Without grouping, or with any other code, both sets are kept.
            bool showGoodInfo = groupByCode != GroupBySE.ByPartner.Value;
            bool showPartnerInfo = groupByCode != GroupBySE.ByGood.Value;
            // These identity columns are requested in every mode because SetCacheRow,
            // InitContextFunctions and the document-creation methods read them.
            ColumnsProvider.Add("GoodID");
            ColumnsProvider.Add("DocISN");
            ColumnsProvider.Add("DocType");
            ColumnsProvider.Add("DocCurrCode");
            ColumnsProvider.Add("ItemTypeCode");
            if (string.IsNullOrWhiteSpace(groupByCode))
            {
                // RowId is requested only without grouping. That is why the actions that need a
                // single document line are disabled when a GroupBy code is set.
                ColumnsProvider.Add("RowId");

                ColumnsProvider.Add("DocVATType");
                ColumnsProvider.Add("DocVATTypeCaption");

                ColumnsProvider.Add("DocDate");
                ColumnsProvider.Add("DocNum");
                ColumnsProvider.Add("ECRCheckNum");
                ColumnsProvider.Add("OpName");
                ColumnsProvider.Add("SalesConsultantCode");
                ColumnsProvider.Add("SalesConsultantCaption");
                ColumnsProvider.Add("Comment");
                ColumnsProvider.Add("Storage");
                ColumnsProvider.Add("StorageCaption");
                ColumnsProvider.Add("CashDesk");
                ColumnsProvider.Add("CashDeskCaption");
                ColumnsProvider.Add("ShiftNumber");
                ColumnsProvider.Add("RowDescription");
                ColumnsProvider.Add("TaxExportCaption");
                ColumnsProvider.Add("BaseDocDate");
                ColumnsProvider.Add("BaseDocNum");
                ColumnsProvider.Add("BuyerBussAddress");
            }

            if (showGoodInfo)
            {
                ColumnsProvider.Add("GoodCode");
                ColumnsProvider.Add("ItemType");
                ColumnsProvider.Add("GoodCaption");
                ColumnsProvider.Add("GoodDescription");
                ColumnsProvider.Add("UnitCode");
                ColumnsProvider.Add("UnitBrief");
                ColumnsProvider.Add("Group");
                ColumnsProvider.Add("Quantity");
            }

            if (showPartnerInfo)
            {
                ColumnsProvider.Add("PartnerCode");
                ColumnsProvider.Add("PartnerCaption");
            }

            // Contract is requested only when both goods and partner columns are present, which is
            // the case when neither ByPartner nor ByGood is chosen.
            if (showPartnerInfo && showGoodInfo)
            {
                ColumnsProvider.Add("Contract");
            }

            // Cost-side amounts also need _showSumms. For example, ShowNccSumm and ShowPrices on
            // with _showSumms off request SalePrice and SaleSumm but not Summ, Profit or
            // CostPrice.
            if (ShowNccSumm && _showSumms)
            {
                ColumnsProvider.Add("Summ");
                ColumnsProvider.Add("Profit");
                ColumnsProvider.Add("ProfitPercentBySale");
                ColumnsProvider.Add("ProfitPercentByCost");
            }

            if (ShowNccSumm && ShowPrices && _showSumms)
            {
                ColumnsProvider.Add("CostPrice");
            }

            if (ShowNccSumm && ShowPrices)
            {
                ColumnsProvider.Add("SalePrice");
            }

            if (ShowNccSumm)
            {
                ColumnsProvider.Add("SaleSumm");
            }

            if (ShowPrices && ShowNccSumm && ShowDiscount)
            {
                ColumnsProvider.Add("InitialPrice");
            }

            if (ShowNccSumm && ShowDiscount)
            {
                ColumnsProvider.Add("InitialSumm");
                ColumnsProvider.Add("DiscountSum");
            }

            // Discount percentages are requested only without grouping, in this block and in the
            // VAT and currency blocks below.
            if (ShowNccSumm && ShowDiscount && string.IsNullOrWhiteSpace(GroupBy))
            {
                ColumnsProvider.Add("DiscountPercent");
            }

            // The VAT-inclusive amounts follow the same pattern as the plain amounts: cost columns
            // need _showSumms, price columns need ShowPrices, and discount columns need
            // ShowDiscount.
            if (ShowNCCVATSumm && _showSumms)
            {
                ColumnsProvider.Add("SummWithVAT");
            }

            if (ShowNCCVATSumm && ShowPrices && _showSumms)
            {
                ColumnsProvider.Add("CostPriceWithVAT");
            }

            if (ShowNCCVATSumm && ShowPrices)
            {
                ColumnsProvider.Add("SalePriceWithVAT");
            }

            if (ShowNCCVATSumm)
            {
                ColumnsProvider.Add("SaleSummWithVAT");
            }

            if (ShowNCCVATSumm && _showSumms)
            {
                ColumnsProvider.Add("ProfitWithVAT");
                ColumnsProvider.Add("ProfitPercentBySaleWithVAT");
                ColumnsProvider.Add("ProfitPercentByCostWithVAT");
            }

            if (ShowNCCVATSumm && ShowDiscount)
            {
                ColumnsProvider.Add("DiscountSummWithVAT");
            }

            if (ShowNCCVATSumm && ShowDiscount && string.IsNullOrWhiteSpace(GroupBy))
            {
                ColumnsProvider.Add("DiscountPercentWithVAT");
            }

            // ShowVATSumms adds the VAT amounts themselves, with the cost-side ones again gated by
            // _showSumms.
            if (ShowVATSumms && _showSumms)
            {
                ColumnsProvider.Add("CostVATSumm");
            }

            if (ShowVATSumms && ShowPrices && _showSumms)
            {
                ColumnsProvider.Add("CostVATPrice");
            }

            if (ShowVATSumms)
            {
                ColumnsProvider.Add("SaleVATSumm");
            }

            if (ShowPrices && ShowDiscount)
            {
                ColumnsProvider.Add("InitialPriceVAT");
            }

            if (ShowNCCVATSumm && ShowDiscount)
            {
                ColumnsProvider.Add("InitialSummVAT");
                ColumnsProvider.Add("DiscountVATSumm");
            }

            // EnvFeeSumma is requested when any of the three amount flags is on, and only when the
            // party breakdown is off.
            if (ShowCurrSumm || ShowNCCVATSumm || ShowNccSumm)
            {
                if (!ShowParties)
                {
                    ColumnsProvider.Add("EnvFeeSumma");
                }
            }


            // The currency columns follow the same cost and sale split as the local-currency
            // columns.
            if (ShowCurrSumm && _showSumms)
            {
                ColumnsProvider.Add("CurSumm");
            }

            if (ShowCurrSumm && ShowPrices && _showSumms)
            {
                ColumnsProvider.Add("CurrCostPrice");
            }

            if (ShowCurrSumm && ShowPrices)
            {
                ColumnsProvider.Add("SaleCurPrice");
            }

            if (ShowCurrSumm)
            {
                ColumnsProvider.Add("SaleCurSumm");
            }

            if (ShowCurrSumm && _showSumms)
            {
                ColumnsProvider.Add("CurProfit");
            }

            if (ShowCurrSumm && _showSumms)
            {
                ColumnsProvider.Add("CurProfitPercentBySale");
                ColumnsProvider.Add("CurProfitPercentByCost");
            }

            if (ShowPrices && ShowDiscount)
            {
                ColumnsProvider.Add("InitialPriceCurr");
            }

            if (ShowCurrSumm && ShowDiscount)
            {
                ColumnsProvider.Add("InitialSummCurr");
                ColumnsProvider.Add("DiscountCurSum");
            }

            if (ShowCurrSumm && ShowDiscount && string.IsNullOrWhiteSpace(GroupBy))
            {
                ColumnsProvider.Add("DiscountCurPercent");
            }

            // The bonus columns need bonus enabled, the flag set and at least one amount flag on.
            // This matches the dialog, which clears and locks the bonus checkbox when all three
            // amount boxes are unchecked.
            if (_useBonus && ShowBonusPoints)
            {
                if (ShowCurrSumm || ShowNCCVATSumm || ShowNccSumm)
                {
                    ColumnsProvider.Add("UsedBonus");
                    ColumnsProvider.Add("AccumulatedBonus");
                } 
            }

            // Each party column needs ShowParties and also its own switch in the parameters
            // service, so a party column can be absent even with ShowParties on.
            if (ShowParties && ParametersExtensions.ShowPartyIncomeDate(Settings.ParametersService))
            {
                ColumnsProvider.Add("IncomeDate");
            }

            if (ShowParties && ParametersExtensions.ShowPartySUPPLIER(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyPartCaption");
            }


            if (ShowParties && ParametersExtensions.ShowPartnerTaxCode(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyPartTaxCode");
            }

            if (ShowParties && ParametersExtensions.ShowPartySUPPLIER(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyPartCaption");
            }

            if (ShowParties && ParametersExtensions.ShowPartyCONTRACT(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyContractCaption");
            }

            if (ShowParties && ParametersExtensions.ShowPartyDocType(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocType");
            }

            if (ShowParties && ParametersExtensions.ShowPartyDocNum(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocNum");
            }

            if (ShowParties && ParametersExtensions.ShowPartyUSEABLEDATE(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocUsableDate");
            }

            if (ShowParties && ParametersExtensions.ShowPartyCountry(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocCountry");
            }

            if (ShowParties && ParametersExtensions.ShowPartyProducer(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocProducer");
            }

            if (ShowParties && ParametersExtensions.ShowPartyProperty1(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocPropertyType1");
                ColumnsProvider.Add("PartyDocPropertyValue1");
            }

            if (ShowParties && ParametersExtensions.ShowPartyProperty2(Settings.ParametersService))
            {
                ColumnsProvider.Add("PartyDocPropertyType2");
                ColumnsProvider.Add("PartyDocPropertyValue2");
            }
        }

        /// <summary>
        /// The properties below are typed views over Parameters, keyed by the names registered in
        /// the constructor. The date getters cast, so a stored value that is not a DateOnly? fails
        /// at the cast.
        /// </summary>
        public DateOnly? StartDate 
        {
            get { return ((DateOnly?)Parameters["StartDate"].Value); }
            set { Parameters["StartDate"].Value = value; }
        }

        public DateOnly? EndDate
        {
            get { return ((DateOnly?)Parameters["EndDate"].Value); }
            set { Parameters["EndDate"].Value = value; }
        }

        /// <summary>
        /// Convert.ToString returns an empty string for a null value, so these string getters do
        /// not return null for an empty parameter.
        /// </summary>
        public string GoodGroup
        {
            get { return Convert.ToString(Parameters["GoodGroup"].Value)!; }
            set { Parameters["GoodGroup"].Value = value; }
        }

        public string Good
        {
            get { return Convert.ToString(Parameters["GoodCode"].Value)!; }
            set { Parameters["GoodCode"].Value = value; }
        }

        public string PartnerGroup
        {
            get { return Convert.ToString(Parameters["PartnerType"].Value)!; }
            set { Parameters["PartnerType"].Value = value; }
        }

        public string PartnerCode
        {
            get { return Convert.ToString(Parameters["PartnerCode"].Value)!; }
            set { Parameters["PartnerCode"].Value = value; }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a null value, so an unset flag reads as off.
        /// </summary>
        public bool ShowAltUnit
        {
            get { return Convert.ToBoolean(Parameters["ShowAltUnit"].Value); }
            set { Parameters["ShowAltUnit"].Value = value; }
        }

        public bool ShowNCCVATSumm
        {
            get { return Convert.ToBoolean(Parameters["ShowNCCVATSumm"].Value); }
            set { Parameters["ShowNCCVATSumm"].Value = value; }
        }

        public bool ShowNccSumm
        {
            get { return Convert.ToBoolean(Parameters["ShowNccSumm"].Value); }
            set { Parameters["ShowNccSumm"].Value = value; }
        }

        public bool ShowCurrSumm
        {
            get { return Convert.ToBoolean(Parameters["ShowCurrSumm"].Value); }
            set { Parameters["ShowCurrSumm"].Value = value; }
        }

        public bool ShowParties
        {
            get { return Convert.ToBoolean(Parameters["ShowParties"].Value); }
            set { Parameters["ShowParties"].Value = value; }
        }

        public bool ShowPrices
        {
            get { return Convert.ToBoolean(Parameters["ShowPrices"].Value); }
            set { Parameters["ShowPrices"].Value = value; }
        }

        public bool ShowDiscount
        {
            get { return Convert.ToBoolean(Parameters["ShowDiscount"].Value); }
            set { Parameters["ShowDiscount"].Value = value; }
        }

        public bool ShowBonusPoints
        {
            get { return Convert.ToBoolean(Parameters["ShowBonusPoints"].Value); }
            set { Parameters["ShowBonusPoints"].Value = value; }
        }

        public bool ShowVATSumms
        {
            get { return Convert.ToBoolean(Parameters["ShowVATSumms"].Value); }
            set { Parameters["ShowVATSumms"].Value = value; }
        }

        public bool ShowLinks
        {
            get { return Convert.ToBoolean(Parameters["ShowLinks"].Value); }
            set { Parameters["ShowLinks"].Value = value; }
        }

        public string GroupBy
        {
            get { return Convert.ToString(Parameters["GroupBy"].Value)!; }
            set { Parameters["GroupBy"].Value = value; }
        }

        public string Storage
        {
            get { return Convert.ToString(Parameters["Storage"].Value)!; }
            set { Parameters["Storage"].Value = value; }
        }

        public string ItemType
        {
            get { return Convert.ToString(Parameters["ItemType"].Value)!; }
            set { Parameters["ItemType"].Value = value; }
        }

        /// <summary>
        /// Unboxes directly, so the stored value must be a Guid. The constructor registers
        /// Guid.Empty as its default.
        /// </summary>
        public System.Guid DocISN
        {
            get { return ((System.Guid)Parameters["DocISN"].Value); }
            set { Parameters["DocISN"].Value = value; }
        }

        /// <summary>
        /// Unlike the other string properties this one casts instead of converting, so a null
        /// stored value comes back as null.
        /// </summary>
        public string AdditionalCaption
        {
            get { return ((string)Parameters["AdditionalCaption"].Value); }
            set { Parameters["AdditionalCaption"].Value = value; }
        }

        /// <summary>
        /// Parameter dialog for the view. It builds one control per parameter, fills it from the
        /// view when useParamValues is true and otherwise from defaults, keeps dependent checkboxes
        /// consistent through change handlers and writes the values back in ApplyParams.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            readonly SalesAnalysis _dataView;

            readonly DateEditControl _startDate;
            readonly DateEditControl _endDate;
            readonly MultiSelectDropDownControl _storage;
            readonly DropDownControl _itemType;
            readonly DropDownControl _goodGroup;
            readonly DropDownControl _good;
            readonly DropDownControl _partnerGroup;
            readonly DropDownControl _partnerCode;
            
            readonly CheckEditExt _showAltUnit;
            readonly CheckEditExt _showNccSumm;
            readonly CheckEditExt _showNCCVATSumm;
            readonly CheckEditExt _showCurrSumm;
            readonly CheckEditExt _showParties;
            readonly CheckEditExt _showPrices;
            readonly CheckEditExt _showDiscount;
            readonly CheckEditExt _showBonusPoints;
            readonly CheckEditExt _showVATSumms;
            readonly CheckEditExt _showLinks;
            readonly DropDownControl _groupBy;

            /// <summary>
            /// These filter objects back the good and partner drop-downs. The change handlers below
            /// change their Group, ItemType and PartType, which narrows the items those drop-downs
            /// offer.
            /// </summary>
            readonly GoodsFilter _goods;
            readonly PartnersFilter _partners;

            public DataViewDialog(SalesAnalysis dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;

                Caption = Common.Resources.MTRepSalesAnalysis;

                _goods = new GoodsFilter(false, "0", "", true, "", true, "");
                _partners = new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false, true, null);

                var mainLayoutGroup = this.AddHorizontalLayoutGroup();

                // The store-values button is added only outside refresh mode.
                if(!isRefreshMode) this.AddStoreValuesButton(mainLayoutGroup);

                _startDate = this.AddDateControl(mainLayoutGroup, "StartDate", QuataVik.SME.Common.Resources.DatePeriod, false, true, !useParamValues, QuataVik.SME.Common.Resources.DatePeriodBegin);
                // Without stored values, the period defaults to the host environment's DateBegin
                // and DateEnd.
                _startDate.EditValue = useParamValues ? dataView.StartDate : Settings.HostingEnvironment.DateBegin;

                _endDate = this.AddDateControl(mainLayoutGroup, "EndDate", string.Empty, false, true, !useParamValues, QuataVik.SME.Common.Resources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : Settings.HostingEnvironment.DateEnd;

                this.AddSpecialDateButton(mainLayoutGroup,_startDate, _endDate);

                DXTabControl tabControl = null;
                LayoutGroup generalGroup = null;

                // In document mode both dates are hidden and not required, and no tab control is
                // created. That leaves generalGroup null as the container passed to the controls
                // below.
                if (dataView.DocISN != System.Guid.Empty)
                {
                    _startDate.IsRequired = false;
                    ((System.Windows.UIElement)_startDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
                    _endDate.IsRequired = false;
                    ((System.Windows.UIElement)_endDate.Parent).Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    tabControl = this.AddTabControl();
                    generalGroup = this.AddTabedGroup(tabControl, QuataVik.SME.Common.Resources.General);
                }
                
                
                _storage = this.AddMultiSelectDropDownControl(generalGroup, "Storage", QuataVik.SME.Common.Resources.Storage, new Storages(null, true), false, !useParamValues);
                _storage.SelectedString = useParamValues ? dataView.Storage! : string.Empty;

                _itemType = this.AddDropDownControl(generalGroup, "ItemType", QuataVik.SME.Common.Resources.TypeWord, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(GoodsTypesSE), null, false, '0', false, default, default, null, null, true, null), false, false, !useParamValues, true);
                // When stored values are not used, the drop-downs start empty, which means no
                // filter.
                _itemType.Code = useParamValues ? dataView.ItemType! : string.Empty;
                // Item type changes retarget the goods filter and the storage lock (see
                // ItemType_EditValueChanged). The handler is wrapped in SafeEventHandler, like
                // every handler attached here.
                _itemType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;

                _goodGroup = this.AddDropDownControl(generalGroup, "GoodGroup", Common.Resources.MTGpDialogCaption, new GoodsGroups(true, false), false, false, !useParamValues, true);
                _goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;
                _goodGroup.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler;

                _good = this.AddDropDownControl(generalGroup, "GoodCode", Common.Resources.MaterialOrService, _goods, false, false, !useParamValues, true);
                _good.Code = useParamValues ? dataView.Good! : string.Empty;

                _partnerGroup = this.AddDropDownControl(generalGroup, "PartnerType", QuataVik.SME.Common.Resources.PartnersGroup, new PartnerGroups("", true, false, true), false, false, !useParamValues, true);
                _partnerGroup.Code = useParamValues ? dataView.PartnerGroup! : string.Empty;
                _partnerGroup.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(PartnerGroup_EditValueChanged).Handler;

                _partnerCode = this.AddDropDownControl(generalGroup, "PartnerCode", QuataVik.SME.Common.Resources.Partner, _partners, false, false, !useParamValues, true);
                _partnerCode.Code = useParamValues ? dataView.PartnerCode! : string.Empty;

                AddLine(generalGroup);

                _showAltUnit = this.AddBooleanControl(generalGroup, "ShowAltUnit", Common.Resources.ShowALTQUNIT, !useParamValues);
                // Each checkbox is checked only when stored values are used and the view's flag is
                // true. Otherwise it starts unchecked.
                _showAltUnit.IsChecked = useParamValues && dataView.ShowAltUnit;

                _showNccSumm = this.AddBooleanControl(generalGroup, "ShowNccSumm", Common.Resources.ShowNCCSumma, !useParamValues);
                _showNccSumm.IsChecked = useParamValues && dataView.ShowNccSumm;
                // Each of the three amount checkboxes drives the enabled state of the discount,
                // bonus and price checkboxes.
                _showNccSumm.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ShowNccSumm_EditValueChanged).Handler;

                _showNCCVATSumm = this.AddBooleanControl(generalGroup, "ShowNCCVATSumm", Common.Resources.ShowNCCSummaWithVAT, !useParamValues);
                _showNCCVATSumm.IsChecked = useParamValues && dataView.ShowNCCVATSumm;
                _showNCCVATSumm.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ShowNCCVATSumm_EditValueChanged).Handler;

                _showCurrSumm = this.AddBooleanControl(generalGroup, "ShowCurrSumm", string.Format(Common.Resources.ShowCurrSumma, SalesAnalysis._mtCurr), !useParamValues);
                _showCurrSumm.IsChecked = useParamValues && dataView.ShowCurrSumm;
                _showCurrSumm.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ShowCurrSumm_EditValueChanged).Handler;

                _showParties = this.AddBooleanControl(generalGroup, "ShowParties", QuataVik.SME.Common.Resources.ShowParties, !useParamValues);
                _showParties.IsChecked = useParamValues && dataView.ShowParties;

                AddLine(generalGroup);

                _showPrices = this.AddBooleanControl(generalGroup, "ShowPrices", Common.Resources.ShowCostAndSalePrices, !useParamValues);
                _showPrices.IsChecked = useParamValues && dataView.ShowPrices;

                _showDiscount = this.AddBooleanControl(generalGroup, "ShowDiscount", Common.Resources.ShowDiscountSumma, !useParamValues);
                _showDiscount.IsChecked = useParamValues && dataView.ShowDiscount;

                // The bonus checkbox exists only when bonus is enabled. Otherwise _showBonusPoints
                // stays null, so each later use of it is guarded by _useBonus.
                if (_useBonus)
                {
                    _showBonusPoints = this.AddBooleanControl(generalGroup, "ShowBonusPoints", Common.Resources.ShowBonusPoints, !useParamValues);
                    _showBonusPoints.IsChecked = useParamValues && dataView.ShowBonusPoints;
                }

                _showVATSumms = this.AddBooleanControl(generalGroup, "ShowVATSumms", Common.Resources.ShowVATSumms, !useParamValues);
                _showVATSumms.IsChecked = useParamValues && dataView.ShowVATSumms;

                AddLine(generalGroup);

                _showLinks = this.AddBooleanControl(generalGroup, "ShowLinks", Common.Resources.ActivateLinksForCodeColumns, !useParamValues);
                _showLinks.IsChecked = useParamValues && dataView.ShowLinks;

                _groupBy = this.AddDropDownControl(generalGroup, "GroupBy", Common.Resources.GroupBy, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(GroupBySE), null, false, '0', false, default, default, null, null, true, null), false, false, !useParamValues, true);
                _groupBy.Code = useParamValues ? dataView.GroupBy : string.Empty;
                // The handler is attached after the initial Code is set, so it does not fire for
                // the starting value.
                _groupBy.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(GroupBy_EditValueChanged).Handler;

                // In refresh mode there is no column-selection tab, and the grouping rules are
                // applied once directly for the starting GroupBy code.
                if (!isRefreshMode)
                {
                    this.AddColumnsSelectionTab(tabControl, generalGroup, null);
                }
                else
                {
                    GroupBy_EditValueChangedForRefresh();
                }

                // Syncs the dependent checkboxes with the starting values. It runs last because
                // UpdateShowPricesControl also reads _groupBy.
                UpdateShowDiscountControl();
                UpdateShowBonusPointsControl();
                UpdateShowPricesControl();
            }

            /// <summary>
            /// The three amount handlers all re-run the same updates, so the result depends only on
            /// the current state of the boxes.
            /// </summary>
            private void ShowNccSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                UpdateShowDiscountControl();
                UpdateShowBonusPointsControl();
                UpdateShowPricesControl();
            }

            private void ShowNCCVATSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                UpdateShowDiscountControl();
                UpdateShowBonusPointsControl();
                UpdateShowPricesControl();
            }

            private void ShowCurrSumm_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                UpdateShowDiscountControl();
                UpdateShowBonusPointsControl();
                UpdateShowPricesControl();
            }

            /// <summary>
            /// Discount can be chosen only while at least one amount box is checked. Otherwise it
            /// is locked and cleared, so a stale true cannot reach ApplyParams.
            /// </summary>
            private void UpdateShowDiscountControl()
            {
                _showDiscount.IsReadOnly = !_showNccSumm.IsChecked!.Value && !_showNCCVATSumm.IsChecked!.Value && !_showCurrSumm.IsChecked!.Value;

                if (_showDiscount.IsReadOnly)
                {
                    _showDiscount.IsChecked = false;
                }
            }

            /// <summary>
            /// Same rule as for discount, applied only when the bonus checkbox exists.
            /// </summary>
            private void UpdateShowBonusPointsControl()
            {
                if (_useBonus)
                {
                    _showBonusPoints.IsReadOnly = !_showNccSumm.IsChecked!.Value && !_showNCCVATSumm.IsChecked!.Value && !_showCurrSumm.IsChecked!.Value;

                    if (_showBonusPoints.IsReadOnly)
                    {
                        _showBonusPoints.IsChecked = false;
                    }
                }
            }

            /// <summary>
            /// Prices are locked and cleared when no amount box is checked, and also when grouping
            /// by partner. For example, ShowNccSumm checked with GroupBy set to ByPartner still
            /// leaves prices locked.
            /// </summary>
            private void UpdateShowPricesControl()
            {
                _showPrices.IsReadOnly = !(_showNccSumm.IsChecked!.Value || _showNCCVATSumm.IsChecked!.Value || _showCurrSumm.IsChecked!.Value) || _groupBy.Code == GroupBySE.ByPartner.Value;
                
                if (_showPrices.IsReadOnly)
                {
                    _showPrices.IsChecked = false;
                }
            }

            /// <summary>
            /// A new goods group narrows the goods drop-down through the shared filter.
            /// </summary>
            void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue) _goods.Group = (string)e.NewValue;
            }

            void GroupBy_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                GroupBy_EditValueChangedForRefresh();
            }

            /// <summary>
            /// Any grouping clears and locks ShowParties. Grouping by partner also clears and locks
            /// ShowAltUnit. Clearing the grouping unlocks both but does not check them again.
            /// Prices are re-evaluated afterwards because ByPartner affects them too.
            /// </summary>
            void GroupBy_EditValueChangedForRefresh()
            {
                if (!string.IsNullOrWhiteSpace(_groupBy.Code))
                {
                    _showParties.IsChecked = false;
                    if (_groupBy.Code == GroupBySE.ByPartner.Value)
                    {
                        _showAltUnit.IsChecked = false;
                    }
                }

                _showParties.IsReadOnly = !string.IsNullOrWhiteSpace(_groupBy.Code); 
                _showAltUnit.IsReadOnly = Convert.ToBoolean(_groupBy.Code == GroupBySE.ByPartner.Value);
                UpdateShowPricesControl();
            }

            /// <summary>
            /// The goods filter's ItemType is updated when the new value parses as an item type.
            /// Then, for a valid non-empty code, goods unlock storage and list goods, while any
            /// other type clears and locks storage and lists services.
            /// </summary>
            void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue && ItemTypesSE.TryFromValue((string)e.NewValue, out var itemTypesSe))
                    _goods.ItemType = itemTypesSe;

                if (!string.IsNullOrWhiteSpace(_itemType.Code))
                {
                    if (_itemType.DoValidate())
                    {
                        if (_itemType.Code == ItemTypesSE.Goods)
                        {
                            _storage.IsReadOnly = false;
                            _good.DataView = new GoodsFilter(false, ItemTypesSE.Goods, "", false, "", true, "");
                        }
                        else
                        {
                            _storage.IsReadOnly = true;
                            _storage.SelectedString = "";
                            _good.DataView = new GoodsFilter(false, ItemTypesSE.Services, "", false, "", true, "");
                        }
                        // A good that is already selected but whose cached type differs from the
                        // new item type is cleared and validated again.
                        if (!string.IsNullOrWhiteSpace(_good.Code))
                        {
                            var mtRow = TradeSettings.TradeCacheService.Material.GetItem(_good.Code);
                            if (mtRow != null && mtRow.Type != _itemType.Code)
                            {
                                _good.Code = "";
                                _good.DoValidate();
                            }
                        }
                    }
                }
                else
                {
                    // With no item type, storage is editable again and the goods filter is rebuilt
                    // without a type restriction.
                    _storage.IsReadOnly = false;
                    _good.DataView = new GoodsFilter(false, "0", "", false, "", true, "");
                }
            }

            /// <summary>
            /// A new partner group narrows the partner drop-down through the shared filter.
            /// </summary>
            void PartnerGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue) _partners.PartType = (string?)e.NewValue;
            }

            /// <summary>
            /// Runs the base validation, then, in period mode only, checks that the start date does
            /// not come after the end date and that the end date passes the actualness check. Any
            /// exception is reported and marks the dialog invalid.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    if (_dataView.DocISN == System.Guid.Empty)
                    {
                        ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                        args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness(_endDate.EditValue!.Value);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Writes the control values back into the view's parameters. The dates are written
            /// only in period mode, so in document mode the hidden date controls do not overwrite
            /// them. DocISN and AdditionalCaption are not changed here.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                if (_dataView.DocISN == System.Guid.Empty)
                {
                    _dataView.StartDate = _startDate.EditValue!.Value;
                    _dataView.EndDate = _endDate.EditValue!.Value;
                }
                _dataView.Storage = _storage.SelectedString;
                _dataView.ItemType = _itemType.Code;
                _dataView.GoodGroup = _goodGroup.Code;
                _dataView.Good = _good.Code;
                _dataView.PartnerGroup = _partnerGroup.Code;
                _dataView.PartnerCode = _partnerCode.Code;
                _dataView.ShowAltUnit = _showAltUnit.IsChecked!.Value; 
                _dataView.ShowNccSumm = _showNccSumm.IsChecked!.Value; 
                _dataView.ShowNCCVATSumm = _showNCCVATSumm.IsChecked!.Value; 
                _dataView.ShowCurrSumm = _showCurrSumm.IsChecked!.Value; 
                _dataView.ShowParties = _showParties.IsChecked!.Value; 
                _dataView.ShowDiscount = _showDiscount.IsChecked!.Value;
                // The bonus flag is read only when the checkbox was created, that is, when bonus
                // is enabled.
                if (_useBonus) _dataView.ShowBonusPoints = _showBonusPoints.IsChecked!.Value;
                _dataView.ShowVATSumms = _showVATSumms.IsChecked!.Value;
                _dataView.ShowPrices = _showPrices.IsChecked!.Value;
                _dataView.ShowLinks = _showLinks.IsChecked!.Value;
                _dataView.GroupBy = _groupBy.Code;
            }
        }
    }
}
