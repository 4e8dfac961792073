/*
 * Runs the goods turnover report as a grid data view. The constructor registers fifteen named
 * parameters and the column set. The nested parameter dialog writes the user's choices back into
 * those parameters, ApplyParametersToDataProvider copies them into the provider's Param, and
 * BeforeLoadData shows, hides, sorts and groups columns from the same flags. Every typed property
 * in the Параметры region reads and writes base.Parameters by key, so the dialog, the provider
 * mapping and the grid setup all share that one store. After a load, InitContextFunctions offers
 * actions on the focused or selected rows: a T-account report, label printing, segment assignment
 * and document creation, which either opens one purchase order, stores one purchase order per
 * supplier, or hands off to helper methods keyed by document type.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;
using Resources = QuataVik.SME.Common.Resources;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeCommon = QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Binds the view to the goods turnover provider type constant; both the grid row type and the
    /// parameter type come from GoodsTurnOverDataProvider, so the columns and parameter names used
    /// below must exist on those types.
    /// </summary>
    [DataView(DataProviderTypeSE.GoodsTurnOverConst)]
    public class GoodsTurnOver : TradeDataView<GoodsTurnOverDataProvider.DataRow, GoodsTurnOverDataProvider.Param>
    {
        /// <summary>
        /// Snapshot list built once in the constructor: the provider's view columns plus material
        /// and producer cache columns. Because it is a copy, later changes to base.Columns do not
        /// appear in it.
        /// </summary>
        private List<ViewColumn> potentiallyColumns;

        /// <summary>
        /// Order matters here: the provider is assigned and the parameters registered before
        /// FillColumnsFromDataProvider runs, and potentiallyColumns is copied only after the column
        /// list has been filled, so moving the copy earlier would capture an incomplete set.
        /// </summary>
        public GoodsTurnOver() {
            base.DataProvider = new GoodsTurnOverDataProvider(TradeSettings.CreateTradeClient());

            // Each name passed here is the key that the typed properties in the Параметры region
            // read back through base.Parameters, so a rename must be made in both places. Dates
            // default to the hosting environment's period and are shown as dd/MM/yy; text filters
            // default to an empty string and the flags default to false.
            base.AddParameter("StartDate", Resources.DatePeriodBegin, HostingEnvironment.DateBegin, "dd/MM/yy", true, null);
            base.AddParameter("EndDate", Resources.DatePeriodEnd, HostingEnvironment.DateEnd, "dd/MM/yy", true, null);
            // Storage, Group and GoodCode start empty; the matching properties return them through
            // Convert.ToString, so an unset value reaches the provider as an empty string rather
            // than null.
            base.AddParameter("Storage", Resources.Storage, "", "", true, null);
            base.AddParameter("Group", Resources.Group, "", "", true, null);
            base.AddParameter("GoodCode", TradeCommon.Resources.MaterialValue, "", "", true, null);
            base.AddParameter("ShowAltUnit", TradeCommon.Resources.ShowALTQUNIT, false, "", true, null);
            base.AddParameter("ShowSumms", TradeCommon.Resources.ShowNCCSumma, false, "", true, null);
            base.AddParameter("ShowSummsWithVAT", TradeCommon.Resources.ShowNCCSummaWithVAT, false, "", true, null);
            // The caption is formatted once, at construction, with the currency code from MTCurr,
            // so a later change to that setting does not alter this parameter's caption.
            base.AddParameter("ShowCurrSumms", string.Format(TradeCommon.Resources.ShowCurrSumma, Settings.ParametersService.MTCurr()), false, "", true, null);
            base.AddParameter("ShowParties", Resources.ByDiffParties, false, "", true, null);
            // ShowLinks is the only flag that defaults to true; it is passed as the last argument
            // of AddDirectoryLinkColumn at the end of BeforeLoadData and is never sent to the
            // provider.
            base.AddParameter("ShowLinks", TradeCommon.Resources.ActivateLinksForCodeColumn, true, "", true, null);
            base.AddParameter("DetailByStorage", TradeCommon.Resources.DetailByStorage, false, "", true, null);
            base.AddParameter("DetailByOper", TradeCommon.Resources.OperationDetail, false, "", true, null);
            // Holds a code string rather than a flag. BeforeLoadData groups by Storage for "1", by
            // GroupCodeCaption for "2" and by GoodCode for "3"; any other non-blank value still
            // switches on the group sums but adds no grouping.
            base.AddParameter("SubTotalType", Resources.ShowSubTotals, "", "", true, null);
            base.AddParameter("ShowAlsoZeroRows", TradeCommon.Resources.ShowAlsoZeroRows, false, "", true, null);

            // Builds base.Columns from the provider's row type; SetColumnsProperties and
            // BeforeLoadData later look those columns up by name.
            base.FillColumnsFromDataProvider();

            // The collection expression copies ViewList into a new list, so the AddRange calls
            // below extend only potentiallyColumns and leave base.Columns untouched.
            potentiallyColumns = [.. base.Columns.ViewList];
            // Adds material columns from the material cache, passing the boolean switches exactly
            // as given, then producer columns; these come from the caches rather than from the
            // provider's row.
            potentiallyColumns.AddRange(MaterialCache.GetDataViewColumns(TradeCommon.Resources.MaterialValue, "", "", false, false, false, true, true, false));
            potentiallyColumns.AddRange(ProducerCache.GetDataViewColumns(Resources.Producer, "", ""));
        }

        /// <summary>
        /// Flags most of the columns whose visibility BeforeLoadData derives from the report flags
        /// as IsSystem, and hides technical columns outright. Storage and StorageCaption are
        /// toggled in BeforeLoadData but are not flagged here, while QtyBegin and QtyEnd are
        /// neither flagged nor toggled, so they stay visible in every mode.
        /// </summary>
        protected override void SetColumnsProperties() {
            base.Columns["SumBegin"].IsSystem = true;
            base.Columns["SumVATBegin"].IsSystem = true;
            base.Columns["SumCurrBegin"].IsSystem = true;

            // Each operation has a group of four columns: quantity, sum, sum with VAT and currency
            // sum. BeforeLoadData shows the whole group only when DetailByOper is on, with each
            // sum column further gated by its own display flag.
            base.Columns["QTYInIncome"].IsSystem = true;
            base.Columns["SumInIncome"].IsSystem = true;
            base.Columns["SumVatInIncome"].IsSystem = true;
            base.Columns["SumCurrInIncome"].IsSystem = true;

            base.Columns["QTYInReval"].IsSystem = true;
            base.Columns["SumInReval"].IsSystem = true;
            base.Columns["SumVatInReval"].IsSystem = true;
            base.Columns["SumCurrInReval"].IsSystem = true;

            // Overhead expenses carry only sum columns and no QTY column; BeforeLoadData likewise
            // toggles just these three.
            base.Columns["SumInOverheadExp"].IsSystem = true;
            base.Columns["SumVatInOverheadExp"].IsSystem = true;
            base.Columns["SumCurrInOverheadExp"].IsSystem = true;

            base.Columns["QTYInReturnFromCustomer"].IsSystem = true;
            base.Columns["SumInReturnFromCustomer"].IsSystem = true;
            base.Columns["SumVatInReturnFromCustomer"].IsSystem = true;
            base.Columns["SumCurrInReturnFromCustomer"].IsSystem = true;

            base.Columns["QTYInMove"].IsSystem = true;
            base.Columns["SumInMove"].IsSystem = true;
            base.Columns["SumVatInMove"].IsSystem = true;
            base.Columns["SumCurrInMove"].IsSystem = true;

            base.Columns["QTYInComplectation"].IsSystem = true;
            base.Columns["SumInComplectation"].IsSystem = true;
            base.Columns["SumVatInComplectation"].IsSystem = true;
            base.Columns["SumCurrInComplectation"].IsSystem = true;

            base.Columns["QTYInDeComplectation"].IsSystem = true;
            base.Columns["SumInDeComplectation"].IsSystem = true;
            base.Columns["SumVatInDeComplectation"].IsSystem = true;
            base.Columns["SumCurrInDeComplectation"].IsSystem = true;

            base.Columns["QTYInIncomeRem"].IsSystem = true;
            base.Columns["SumInIncomeRem"].IsSystem = true;
            base.Columns["SumVatInIncomeRem"].IsSystem = true;
            base.Columns["SumCurrInIncomeRem"].IsSystem = true;

            base.Columns["QTYOutSale"].IsSystem = true;
            base.Columns["SumOutSale"].IsSystem = true;
            base.Columns["SumVatOutSale"].IsSystem = true;
            base.Columns["SumCurrOutSale"].IsSystem = true;

            base.Columns["QTYOutSaleRetail"].IsSystem = true;
            base.Columns["SumOutSaleRetail"].IsSystem = true;
            base.Columns["SumVatOutSaleRetail"].IsSystem = true;
            base.Columns["SumCurrOutSaleRetail"].IsSystem = true;

            base.Columns["QTYOutReturnToSupplier"].IsSystem = true;
            base.Columns["SumOutReturnToSupplier"].IsSystem = true;
            base.Columns["SumVatOutReturnToSupplier"].IsSystem = true;
            base.Columns["SumCurrOutReturnToSupplier"].IsSystem = true;

            base.Columns["QTYOutExpense"].IsSystem = true;
            base.Columns["SumOutExpense"].IsSystem = true;
            base.Columns["SumVatOutExpense"].IsSystem = true;
            base.Columns["SumCurrOutExpense"].IsSystem = true;

            base.Columns["QTYOutMove"].IsSystem = true;
            base.Columns["SumOutMove"].IsSystem = true;
            base.Columns["SumVatOutMove"].IsSystem = true;
            base.Columns["SumCurrOutMove"].IsSystem = true;

            base.Columns["QTYOutComplectation"].IsSystem = true;
            base.Columns["SumOutComplectation"].IsSystem = true;
            base.Columns["SumVatOutComplectation"].IsSystem = true;
            base.Columns["SumCurrOutComplectation"].IsSystem = true;

            base.Columns["QTYOutDeComplectation"].IsSystem = true;
            base.Columns["SumOutDeComplectation"].IsSystem = true;
            base.Columns["SumVatOutDeComplectation"].IsSystem = true;
            base.Columns["SumCurrOutDeComplectation"].IsSystem = true;

            base.Columns["QTYOutReval"].IsSystem = true;
            base.Columns["SumOutReval"].IsSystem = true;
            base.Columns["SumVatOutReval"].IsSystem = true;
            base.Columns["SumCurrOutReval"].IsSystem = true;

            // Aggregate incoming and outgoing totals. BeforeLoadData shows them only when
            // DetailByOper is off, the reverse of the per-operation groups above, so a row shows
            // either the totals or the breakdown, never both.
            base.Columns["QtyIn"].IsSystem = true;
            base.Columns["SumIn"].IsSystem = true;
            base.Columns["SumVATIn"].IsSystem = true;
            base.Columns["SumCurrIn"].IsSystem = true;

            base.Columns["QtyOut"].IsSystem = true;
            base.Columns["SumOut"].IsSystem = true;
            base.Columns["SumVATOut"].IsSystem = true;
            base.Columns["SumCurrOut"].IsSystem = true;

            // Closing sums follow the same display flags as the opening sums and ignore
            // DetailByOper.
            base.Columns["SumEnd"].IsSystem = true;
            base.Columns["SumVATEnd"].IsSystem = true;
            base.Columns["SumCurrEnd"].IsSystem = true;

            // IncomeDate and the Party* columns are shown only in party mode, and then each one
            // only if its own parameters-service switch is on.
            base.Columns["IncomeDate"].IsSystem = true;

            base.Columns["PartyPartCaption"].IsSystem = true;
            base.Columns["PartyPartTaxCode"].IsSystem = true;
            base.Columns["PartyPartContract"].IsSystem = true;
            base.Columns["PartyDocType"].IsSystem = true;
            base.Columns["PartyDocNum"].IsSystem = true;
            base.Columns["PartyDocUsableDate"].IsSystem = true;
            base.Columns["PartyDocCountry"].IsSystem = true;
            base.Columns["PartyDocProducer"].IsSystem = true;
            base.Columns["PartyDocPropertyType1"].IsSystem = true;
            base.Columns["PartyDocPropertyValue1"].IsSystem = true;
            base.Columns["PartyDocPropertyType2"].IsSystem = true;
            base.Columns["PartyDocPropertyValue2"].IsSystem = true;
            // GroupCodeCaption is flagged here and hidden on every load, yet it is the grouping
            // column when SubTotalType is "2", so it appears only through the group rows.
            base.Columns["GroupCodeCaption"].IsSystem = true;

            // Hidden but still loaded: GoodID is read by EditSelectedRows and by the supplier
            // lookup in CreateMTPurchaseOrdersBySuppliers, and Unit fills UnitCode on purchase
            // order lines, so removing these columns would break those actions.
            base.Columns["GoodID"].Visible = false;
            base.Columns["SaleSumBegin"].Visible = false;
            base.Columns["SaleSumCurrBegin"].Visible = false;
            base.Columns["SaleSumVATBegin"].Visible = false;
            base.Columns["PartyPartID"].Visible = false;
            base.Columns["PartyBase"].Visible = false;
            base.Columns["PartyRow"].Visible = false;
            base.Columns["Unit"].Visible = false;
        }

        /// <summary>
        /// Returns the snapshot built in the constructor, which also includes the cache-derived
        /// material and producer columns.
        /// </summary>
        public override List<ViewColumn> PotentiallyColumns { get => potentiallyColumns; }

        public override string HelpId => "Purchases_Reports_TurnOver";
        public override bool DialogSupported => true;
        /// <summary>
        /// The window caption is the report title followed by the start and end of the period, each
        /// formatted with FormatDDMMYY and joined by " - ".
        /// </summary>
        public override string Caption => TradeCommon.Resources.MatRepTurnOver + " " + StartDate.FormatDDMMYY() + " - " + EndDate.FormatDDMMYY();
        public override LoadIndication LoadingIndication => LoadIndication.Always;
        /// <summary>
        /// Editing selected rows changes goods directory entries through EditSelectedDirectories,
        /// so it is gated by the user's edit right on the Goods directory rather than on this
        /// report.
        /// </summary>
        public override bool AllowEditSelected => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Goods.Value).AllowEdit;

        /// <summary>
        /// Names the same function key that InitContextFunctions registers for the T-account
        /// action.
        /// </summary>
        public override string GetDefaultFunction() {
            return "ShowMTTAccount";
        }

        /// <summary>
        /// Runs before each load, after the base setup. It clears earlier grouping, sets column
        /// visibility from the flags, applies a default sort, adds group sums and grouping for a
        /// chosen subtotal type, and adds the goods link column. Example: with DetailByOper true,
        /// ShowSumms true and ShowSummsWithVAT false, QtyIn and QtyOut are hidden, QTYInIncome and
        /// SumInIncome are shown, SumVatInIncome is hidden, and SumBegin and SumEnd are shown
        /// whatever DetailByOper is.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp) {
            base.BeforeLoadData(dvp);
            // Removing grouping first means a subtotal grouping from a previous load does not
            // survive when SubTotalType is now blank or a different code.
            dvp.RemoveGrouping();

            // Aggregate columns: quantities depend only on DetailByOper being off, and each sum
            // column additionally needs its own display flag.
            dvp.Set_ColumnVisible("QtyIn", !DetailByOper);
            dvp.Set_ColumnVisible("SumIn", !DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVATIn", !DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrIn", !DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QtyOut", !DetailByOper);
            dvp.Set_ColumnVisible("SumOut", !DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVATOut", !DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOut", !DetailByOper && ShowCurrSumms);

            // Opening sums depend only on the display flags, because opening balances are not
            // broken down by operation.
            dvp.Set_ColumnVisible("SumBegin", ShowSumms);
            dvp.Set_ColumnVisible("SumVATBegin", ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrBegin", ShowCurrSumms);

            dvp.Set_ColumnVisible("GroupCodeCaption", false);

            // Per-operation columns, shown only in operation-detail mode; each quantity needs
            // DetailByOper alone and each sum also needs its matching flag.
            dvp.Set_ColumnVisible("QTYInIncome", DetailByOper);
            dvp.Set_ColumnVisible("SumInIncome", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInIncome", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInIncome", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInReval", DetailByOper);
            dvp.Set_ColumnVisible("SumInReval", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInReval", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInReval", DetailByOper && ShowCurrSumms);

            // No quantity column exists for overhead expenses, so only the three sums are toggled.
            dvp.Set_ColumnVisible("SumInOverheadExp", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInOverheadExp", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInOverheadExp", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInReturnFromCustomer", DetailByOper);
            dvp.Set_ColumnVisible("SumInReturnFromCustomer", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInReturnFromCustomer", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInReturnFromCustomer", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInMove", DetailByOper);
            dvp.Set_ColumnVisible("SumInMove", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInMove", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInMove", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInComplectation", DetailByOper);
            dvp.Set_ColumnVisible("SumInComplectation", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInComplectation", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInComplectation", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInDeComplectation", DetailByOper);
            dvp.Set_ColumnVisible("SumInDeComplectation", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInDeComplectation", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInDeComplectation", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYInIncomeRem", DetailByOper);
            dvp.Set_ColumnVisible("SumInIncomeRem", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatInIncomeRem", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrInIncomeRem", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutSale", DetailByOper);
            dvp.Set_ColumnVisible("SumOutSale", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutSale", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutSale", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutSaleRetail", DetailByOper);
            dvp.Set_ColumnVisible("SumOutSaleRetail", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutSaleRetail", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutSaleRetail", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutReturnToSupplier", DetailByOper);
            dvp.Set_ColumnVisible("SumOutReturnToSupplier", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutReturnToSupplier", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutReturnToSupplier", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutExpense", DetailByOper);
            dvp.Set_ColumnVisible("SumOutExpense", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutExpense", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutExpense", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutMove", DetailByOper);
            dvp.Set_ColumnVisible("SumOutMove", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutMove", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutMove", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutComplectation", DetailByOper);
            dvp.Set_ColumnVisible("SumOutComplectation", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutComplectation", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutComplectation", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutDeComplectation", DetailByOper);
            dvp.Set_ColumnVisible("SumOutDeComplectation", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutDeComplectation", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutDeComplectation", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("QTYOutReval", DetailByOper);
            dvp.Set_ColumnVisible("SumOutReval", DetailByOper && ShowSumms);
            dvp.Set_ColumnVisible("SumVatOutReval", DetailByOper && ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrOutReval", DetailByOper && ShowCurrSumms);

            dvp.Set_ColumnVisible("SumEnd", ShowSumms);
            dvp.Set_ColumnVisible("SumVATEnd", ShowSummsWithVAT);
            dvp.Set_ColumnVisible("SumCurrEnd", ShowCurrSumms);

            // Each party column needs both ShowParties and a global parameters-service switch. The
            // Property1 switch drives both PartyDocPropertyType1 and PartyDocPropertyValue1, and
            // the Property2 switch drives the second pair.
            dvp.Set_ColumnVisible("IncomeDate", ShowParties && Settings.ParametersService.ShowPartyIncomeDate());
            dvp.Set_ColumnVisible("PartyPartCaption", ShowParties && Settings.ParametersService.ShowPartySUPPLIER());
            dvp.Set_ColumnVisible("PartyPartTaxCode", ShowParties && Settings.ParametersService.ShowPartnerTaxCode());
            dvp.Set_ColumnVisible("PartyPartCaption", ShowParties && Settings.ParametersService.ShowPartySUPPLIER());
            dvp.Set_ColumnVisible("PartyPartContract", ShowParties && Settings.ParametersService.ShowPartyCONTRACT());
            dvp.Set_ColumnVisible("PartyDocType", ShowParties && Settings.ParametersService.ShowPartyDocType());
            dvp.Set_ColumnVisible("PartyDocNum", ShowParties && Settings.ParametersService.ShowPartyDocNum());
            dvp.Set_ColumnVisible("PartyDocUsableDate", ShowParties && Settings.ParametersService.ShowPartyUSEABLEDATE());
            dvp.Set_ColumnVisible("PartyDocCountry", ShowParties && Settings.ParametersService.ShowPartyCountry());
            dvp.Set_ColumnVisible("PartyDocProducer", ShowParties && Settings.ParametersService.ShowPartyProducer());
            dvp.Set_ColumnVisible("PartyDocPropertyType1", ShowParties && Settings.ParametersService.ShowPartyProperty1());
            dvp.Set_ColumnVisible("PartyDocPropertyValue1", ShowParties && Settings.ParametersService.ShowPartyProperty1());
            dvp.Set_ColumnVisible("PartyDocPropertyType2", ShowParties && Settings.ParametersService.ShowPartyProperty2());
            dvp.Set_ColumnVisible("PartyDocPropertyValue2", ShowParties && Settings.ParametersService.ShowPartyProperty2());

            // Storage columns are shown only when rows are split by storage. The dialog turns
            // DetailByStorage on whenever ShowParties is checked and locks it on for subtotal code
            // "1".
            dvp.Set_ColumnVisible("Storage", DetailByStorage);
            dvp.Set_ColumnVisible("StorageCaption", DetailByStorage);

            // The default sort, by good code and then storage, applies only when the user has not
            // already sorted, so a user's sort persists across reloads.
            if (!dvp.IsSorted) {
                dvp.Set_ColumnSortOrder("GoodCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Storage", DevExpress.Data.ColumnSortOrder.Ascending);
            }

            // A blank or whitespace SubTotalType skips both the sums and the grouping. The sums
            // cover only the opening, aggregate in and out, and closing columns; the dialog turns
            // operation detail off whenever a subtotal type is chosen, so the aggregate columns
            // being summed are the visible ones.
            if (!string.IsNullOrWhiteSpace(SubTotalType)) {
                dvp.Set_ColumnGroupSummary("QtyBegin", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumBegin", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumVATBegin", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumCurrBegin", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyIn", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumIn", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumVATIn", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumCurrIn", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyOut", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumOut", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumVATOut", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumCurrOut", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("QtyEnd", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumEnd", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumVATEnd", DevExpress.Data.SummaryItemType.Sum);
                dvp.Set_ColumnGroupSummary("SumCurrEnd", DevExpress.Data.SummaryItemType.Sum);

                // Maps the subtotal codes to grouping columns; an unmatched code leaves the sums
                // set up but the grid ungrouped.
                switch (SubTotalType) {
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

            // Adds the goods directory link on GoodCode on every load, with ShowLinks as the last
            // argument.
            base.Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Goods.Value, "GoodCode", "Caption", "", Resources.Product, ShowLinks);
        }

        /// <summary>
        /// Attaches cache data to each row: the material is looked up by the row's GoodCode, and
        /// the producer by that material's Producer. The null-conditional access means that when
        /// the material is not in the cache, the producer lookup receives null instead of throwing
        /// at this point.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row) {
            var goodsTurnOverRow = row as GoodsTurnOverDataProvider.DataRow;
            goodsTurnOverRow.MaterialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(goodsTurnOverRow.GoodCode, false);
            goodsTurnOverRow.ProducerCacheRow = TradeSettings.TradeCacheService.Producer.GetItem(goodsTurnOverRow.MaterialCacheRow?.Producer, false);
        }

        /// <summary>
        /// Adds actions only when a row is focused. The T-account and segment actions also require
        /// view permission on their own providers, while document creation and label printing are
        /// always offered. The "ShowMTTAccount" key matches GetDefaultFunction.
        /// </summary>
        public override void InitContextFunctions() {
            base.InitContextFunctions();

            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepTAccount.Value).AllowView) {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowMTTAccount", TradeCommon.Resources.TAccount, new ButtonClickFunction(ShowMTTAccount), "", "", true);
                }
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateDoc", Resources.CreateDoc, new ButtonClickFunction(CreateDoc), "doc_new_16.svg");
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsBySegment.Value).AllowView) {
                    HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ChangeGoodsBySegments", TradeCommon.Resources.AddToSegment, new ButtonClickFunction(ChangeGoodsBySegments));
                }
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", TradeCommon.Resources.PrintLabel, new ButtonClickFunction(PrintLabel));
            }
        }

        /// <summary>
        /// Builds label rows for the selected or focused rows, skipping any row whose material is
        /// missing from the cache or is not of the Good type. The print dialog opens even when
        /// every row was skipped and the list is empty.
        /// </summary>
        private void PrintLabel() {
            List<GoodLabelRow> list = new();

            foreach (GoodsTurnOverDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsTurnOverDataProvider.DataRow>()) {
                var item = TradeSettings.TradeCacheService.Material.GetItem(row.GoodCode, false);
                if (item != null && item.Type == GoodsTypesSE.Good.Value) {
                    var labelRow = InitContextFunctionsHelper.BuildLabelGoodRow(item);
                    list.Add(labelRow);
                }
            }
            var printDialog = new PrintLabelDialog(null, null, list);

            printDialog.Invoke();
        }

        /// <summary>
        /// Builds and opens a creation menu centred on the layout manager. Without party or storage
        /// detail it offers a fixed set of three entries: purchase order, purchase orders by
        /// suppliers, and move order. With either detail flag on, it lists every creatable type the
        /// document service returns. Any exception, including the permission one below, goes to
        /// ErrorHandler and no menu opens.
        /// </summary>
        private void CreateDoc() {
            try {
                // The fixed menu needs view permission on both purchase orders and move orders;
                // lacking either one throws ASException, which the catch below reports.
                if (!ShowParties && !DetailByStorage) {
                    if (!Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTPurchaseOrder.Value).AllowView ||
                    !Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTMoveOrder.Value).AllowView) {
                        throw new ASException(TradeCommon.Resources.ValidCreateDocFromGoodsTurnOver);
                    }
                }
                var mnu = new ContextMenu();
                mnu.FontFamily = HostingEnvironment.FontFamily;
                mnu.FontSize = Settings.GetFontSize(false);

                if (ShowParties || DetailByStorage) {
                    AddAccesDocTypeInContextMenu(mnu);
                }
                else {
                    var item = new MenuItem();
                    item.Header = Resources.DocMTPurchaseOrder;
                    item.Tag = DocumentTypeSE.MTPurchaseOrder.Value;
                    item.Click += CreateNewDocuments;
                    mnu.Items.Add(item);

                    item = new MenuItem();
                    item.Header = Resources.DocMTPurchaseOrder + " " + TradeCommon.Resources.BySuppliers;
                    item.Tag = DocumentTypeSE.MTPurchaseOrder.Value;
                    item.Click += CreateNewMTPurchaseOrdersBySuppliersDoc;
                    mnu.Items.Add(item);

                    item = new MenuItem();
                    item.Header = TradeCommon.Resources.MTMoveOrder;
                    item.Tag = DocumentTypeSE.MTMoveOrder.Value;
                    item.Click += CreateNewDocuments;
                    mnu.Items.Add(item);
                }

                mnu.ToolTip = Resources.NewDocuments;
                mnu.PlacementTarget = HostingEnvironment.LayoutManager;
                mnu.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;
                mnu.VerticalOffset = 0;
                mnu.HorizontalOffset = 0;
                // The menu opens only when it holds items, so an empty result from the document
                // service shows nothing.
                mnu.IsOpen = (mnu.Items.Count > 0);
            }
            catch (Exception ex) {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Collects the GoodCode of each selected or focused row (the list is named goodsId) and
        /// hands it to the segment helper.
        /// </summary>
        private void ChangeGoodsBySegments() {
            var goodsId = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsTurnOverDataProvider.DataRow>().Select(p => p.GoodCode).ToList();
            InitContextFunctionsHelper.ChangeGoodsBySegments(goodsId);
        }

        /// <summary>
        /// Each entry's Tag is docType.Code, which CreateNewDocuments later turns into a type with
        /// Convert.ToInt16, so these codes must be numeric text. A purchase order type also gets a
        /// second "by suppliers" entry, found by comparing Code with the string form of the
        /// purchase order value.
        /// </summary>
        private void AddAccesDocTypeInContextMenu(ContextMenu contextMenu) {
            // копіювання існуючих діючих доступних документів з прив’язкою до команди CreateNewDocuments
            foreach (var docType in Settings.DocumentService.GetDocTypes([.. GetCanCreateDocumentTypes().Select(x => x.Value)]))
            {
                var item = new MenuItem();
                item.Header = docType.Caption;
                item.Tag = docType.Code;
                item.Click += CreateNewDocuments;
                contextMenu.Items.Add(item);

                if (docType.Code.Equals(DocumentTypeSE.MTPurchaseOrder.Value.ToString())) {
                    item = new MenuItem();
                    item.Header = docType.Caption + " " + TradeCommon.Resources.BySuppliers;
                    item.Tag = docType.Code;
                    item.Click += CreateNewMTPurchaseOrdersBySuppliersDoc;
                    contextMenu.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Lists the thirteen types offered when party or storage detail is on. Move with
        /// confirmation is dropped when that setting is off, and both stock-taking types are
        /// dropped in party mode. Example: with ShowParties on and the confirmation setting off,
        /// ten types remain. The document service then returns only those it can supply.
        /// </summary>
        private List<DocumentTypeSE> GetCanCreateDocumentTypes() {
            var list = new List<DocumentTypeSE>
            {
                DocumentTypeSE.MTIncome,
                DocumentTypeSE.MTReturnToSupplier,
                DocumentTypeSE.MTInvoice,
                DocumentTypeSE.MTBill,
                DocumentTypeSE.MTSaleRetail,
                DocumentTypeSE.MTExpense,
                DocumentTypeSE.MTMove,
                DocumentTypeSE.MTMoveWithConfirmation,
                DocumentTypeSE.MTMoveOrder,
                DocumentTypeSE.MTStockTaking,
                DocumentTypeSE.MTStockTakingRetail,
                DocumentTypeSE.MTPurchaseOrder,
                DocumentTypeSE.InvoiceForPay
            };
            if (!Settings.ParametersService.MTMoveWithConfirmation()) {
                list.Remove(DocumentTypeSE.MTMoveWithConfirmation);
            }

            if (ShowParties) {
                list.Remove(DocumentTypeSE.MTStockTaking);
                list.Remove(DocumentTypeSE.MTStockTakingRetail);
            }
            return list;
        }

        /// <summary>
        /// Ignores the click when no row is focused. The menu item's Tag, whether a numeric value
        /// from the fixed menu or a code string from the service menu, is converted to a short and
        /// resolved with FromValue. The helper then decides, from that type, whether available
        /// quantities should be filled in before CreateDocument dispatches.
        /// </summary>
        private void CreateNewDocuments(object sender, RoutedEventArgs e) {
            try {
                if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null) {
                    var item = sender as MenuItem;
                    var docType = DocumentTypeSE.FromValue(Convert.ToInt16(item.Tag));
                    CreateDocument(InitContextFunctionsHelper.FillAllAvailabilityAvailabilityOrTurnOver((short)docType), docType);
                }
            }
            catch (Exception ex) {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Dispatches on the document type. Most helpers receive fillAvailQty, the report's EndDate
        /// cast to DateOnly, and ShowParties. Income and the two stock-taking types are called
        /// without ShowParties, and income also without fillAvailQty. A move order also receives
        /// DetailByOper, a purchase order is built locally, and a type not listed here does
        /// nothing.
        /// </summary>
        private void CreateDocument(bool fillAvailQty, DocumentTypeSE docType) {
            if (docType == DocumentTypeSE.MTIncome) {
                InitContextFunctionsHelper.CreateNewMTIncomeDoc((DateOnly)this.EndDate, true);
            }
            else if (docType == DocumentTypeSE.MTReturnToSupplier) {
                InitContextFunctionsHelper.CreateNewMTReturnToSupplierDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTInvoice) {
                InitContextFunctionsHelper.CreateNewMTInvoiceDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTBill) {
                InitContextFunctionsHelper.CreateNewMTBillDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTSaleRetail) {
                InitContextFunctionsHelper.CreateNewMTInvoiceRetailDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTExpense) {
                InitContextFunctionsHelper.CreateNewMTExpenseDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTMove) {
                InitContextFunctionsHelper.CreateNewMTMoveDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTMoveWithConfirmation) {
                InitContextFunctionsHelper.CreateNewMTMoveWithConfirmationDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true);
            }
            else if (docType == DocumentTypeSE.MTMoveOrder) {
                InitContextFunctionsHelper.CreateNewMTMoveOrderDoc(fillAvailQty, (DateOnly)this.EndDate, ShowParties, true, "", DetailByOper);
            }
            else if (docType == DocumentTypeSE.MTStockTaking) {
                InitContextFunctionsHelper.CreateNewMTStockTakingDoc(fillAvailQty, (DateOnly)this.EndDate, true);
            }
            else if (docType == DocumentTypeSE.MTStockTakingRetail) {
                InitContextFunctionsHelper.CreateNewMTStockTakingRetailDoc(fillAvailQty, (DateOnly)this.EndDate, true);
            }
            else if (docType == DocumentTypeSE.MTPurchaseOrder) {
                CreateNewMTPurchaseOrderDoc();
            }
            else if (docType == DocumentTypeSE.InvoiceForPay) {
                InitContextFunctionsHelper.CreateNewInvoiceForPayDoc(fillAvailQty, true);
            }
        }

        /// <summary>
        /// Asks first, with No as the default, whether to open the purchase order journal, then
        /// creates and stores the orders. The journal opens only on Yes and only if creation did
        /// not throw; it is filtered to the current date and to the current user's name as owner.
        /// </summary>
        private void CreateNewMTPurchaseOrdersBySuppliersDoc(object sender, RoutedEventArgs e) {
            try {
                var showPO = QuataVik.SME.Core.UI.MessageBox.Show(QuataVik.SME.Common.Resources.OpenPOJournal, TradeCommon.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes;

                CreateMTPurchaseOrdersBySuppliers();
                if (showPO) {
                    new PurchaseOrdersDocumentsJournalDataView() {
                        StartDate = HostingEnvironment.CurrentDate,
                        EndDate = HostingEnvironment.CurrentDate,
                        DocOwner = Settings.CoreCacheService.User.GetNameById(Settings.LoginService.UserId)
                    }.Show();
                }
            }
            catch (Exception ex) {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Creates and stores one purchase order per supplier from the selected or focused rows.
        /// Each row's supplier is the first PartnerGood entry for its GoodID, and rows with no
        /// supplier share a draft keyed by an empty code that is marked EmptySupplier. A row
        /// qualifies when its quantity is positive: with DetailByOper, sales plus retail sales
        /// minus customer returns; otherwise QtyOut. Example: QTYOutSale 10, QTYOutSaleRetail 2 and
        /// QTYInReturnFromCustomer 5 give 7, so the row is added with quantity 7.
        /// </summary>
        private void CreateMTPurchaseOrdersBySuppliers() {
            bool isCreateDoc(GoodsTurnOverDataProvider.DataRow k) {
                return k != null && ((DetailByOper && k.QTYOutSale + k.QTYOutSaleRetail - k.QTYInReturnFromCustomer > 0) || (!DetailByOper && k.QtyOut > 0));
            }

            Dictionary<string, MTPurchaseOrder> templateDocList = [];
            MTPurchaseOrder doc = null;
            string partnerCode = "";
            PartnerCacheRow partner;

            // The next order number is read once; each new draft takes it, and it advances only
            // when a new supplier draft is created.
            string orderNumber = Settings.ParametersService.MTPurchaseOrderNumber();

            foreach (GoodsTurnOverDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsTurnOverDataProvider.DataRow>()) {
                if (isCreateDoc(row)) {
                    partnerCode = "";
                    // Only the first entry of this list is used, in whatever order the cache
                    // returns it.
                    var main2SuppsList = TradeSettings.TradeCacheService.PartnerGood.GetList(p => p.MTID == row.GoodID);

                    if (main2SuppsList.Count > 0) {
                        // When the partner id is not found, the code falls back to an empty
                        // string, so the row joins the draft for goods without a supplier.
                        partnerCode = TradeSettings.TradeCacheService.Partner.GetItemById(main2SuppsList[0].PartID, false)?.PartCode ?? "";
                    }

                    // An existing draft for this supplier code is reused, so each supplier gets
                    // exactly one order per run.
                    if (templateDocList.TryGetValue(partnerCode, out var template)) {
                        doc = template;
                        AddCurrentRowToMTPurchaseOrderList(doc, row);
                    }
                    else {
                        doc = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder.Value);
                        doc.Owner = Settings.LoginService.UserName;
                        doc.OwnerID = Settings.LoginService.UserId;
                        // Only drafts for the empty supplier code get the EmptySupplier state;
                        // every other draft keeps the state that Create gave it.
                        if (string.IsNullOrWhiteSpace(partnerCode)) 
                            doc.POStates = POStatesSE.EmptySupplier.Value;
                        doc.DocDate = HostingEnvironment.CurrentDate;
                        doc.DocNum = orderNumber;
                        // Advances the number for the next new draft, using NextDocNum with the
                        // argument as given; the advanced value is saved back after the loop.
                        orderNumber = orderNumber.NextDocNum(12);

                        // When the partner is found by code, its code, name and email are copied
                        // onto the draft; otherwise the draft keeps no partner.
                        partner = TradeSettings.TradeCacheService.Partner.GetItem(partnerCode, false);
                        if (partner != null) {
                            doc.PartnerContractGroup.PartnerCode = partner.PartCode;
                            doc.PartnerName = partner.Caption;
                            doc.SupplierEMail = partner.Email;
                        }
                        AddCurrentRowToMTPurchaseOrderList(doc, row);
                        // The draft is registered under its supplier code only after its first
                        // line has been attempted, so later rows with the same code find it
                        // through TryGetValue.
                        templateDocList.Add(partnerCode, doc);
                    }
                }
            }

            // Drafts left without lines are not stored. This happens when every row for that
            // supplier had a material missing from the cache; such a draft still used up an order
            // number.
            foreach (var item in templateDocList) {
                doc = item.Value;
                if (doc.MTList.Count > 0) {
                    Settings.DocumentService.Store(doc, new StoreRequest() { LogComment = QuataVik.SME.Common.Resources.AutoCreatePurchase });
                }
            }

            // Saves the advanced number. If a Store call throws, this line is not reached and the
            // saved number stays as it was.
            Settings.ParametersService.MTPurchaseOrderNumber_set(orderNumber);
        }

        /// <summary>
        /// Appends one purchase order line built from the cached material. It returns without
        /// adding anything when the material is not in the cache. RowID takes the current MaxRowId,
        /// which is then incremented; for example, MaxRowId 3 gives the line RowID 3 and leaves
        /// MaxRowId at 4. The quantity uses the same rule as isCreateDoc, but nothing here filters
        /// out zero or negative quantities; callers decide which rows reach this method.
        /// </summary>
        private void AddCurrentRowToMTPurchaseOrderList(MTPurchaseOrder doc, GoodsTurnOverDataProvider.DataRow sourceRow) {
            MaterialCacheRow currMaterialRow = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.GoodCode, false);
            if (currMaterialRow == null) {
                return;
            }
            var mtRow = new MTPurchaseOrder.MTPurchaseOrderSpecificationRow(){
                RowID = doc.MaxRowId,
                MTCode = currMaterialRow.MTCode,
                MTName = currMaterialRow.Caption,
                MTID = currMaterialRow.Id,
                UnitCode = sourceRow.Unit,
                Quantity = DetailByOper ? sourceRow.QTYOutSale + sourceRow.QTYOutSaleRetail - sourceRow.QTYInReturnFromCustomer : sourceRow.QtyOut,
                UnitBrief = sourceRow.UnitBrief
            };

            doc.MTList.Add(mtRow);
            doc.MaxRowId += 1;
        }

        /// <summary>
        /// Builds one purchase order and opens it in a window without storing it. With no
        /// selection, it uses the focused row, which CreateNewDocuments has already checked is not
        /// null; otherwise it adds every selected row. The current order number is read but neither
        /// advanced nor saved here.
        /// </summary>
        private void CreateNewMTPurchaseOrderDoc() {
            MTPurchaseOrder doc = null;
            GoodsTurnOverDataProvider.DataRow srcRow;
            if (!HostingEnvironment.CurrentViewPanel.GetSelectedAny()) {
                srcRow = (GoodsTurnOverDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                doc = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder.Value);
                doc.DocDate = HostingEnvironment.CurrentDate;
                doc.DocNum = Settings.ParametersService.MTPurchaseOrderNumber();
                doc.OwnerID = Settings.LoginService.UserId;
                doc.Owner = Settings.LoginService.UserName;
                AddCurrentRowToMTPurchaseOrderList(doc, srcRow);
            }
            else {
                doc = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder.Value);
                doc.DocDate = HostingEnvironment.CurrentDate;
                doc.DocNum = Settings.ParametersService.MTPurchaseOrderNumber();
                doc.OwnerID = Settings.LoginService.UserId;
                doc.Owner = Settings.LoginService.UserName;
                foreach (GoodsTurnOverDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsTurnOverDataProvider.DataRow>()) {
                    AddCurrentRowToMTPurchaseOrderList(doc, row);
                }
            }

            if (doc != null) {
                Settings.DocumentService.CreateWindow(doc).Show();
            }
        }

        /// <summary>
        /// Opens the goods T-account report. A single row opens it for that one good, while several
        /// rows use list mode with one entry per row. The storage is passed only when
        /// DetailByStorage is on, since only then is each row tied to one storage. The report
        /// period and display flags are then copied from this view.
        /// </summary>
        private void ShowMTTAccount() {
            var selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<GoodsTurnOverDataProvider.DataRow>();
            MTAccountReportViewer viewer;

            if (selectedRows.Count == 1) {
                viewer = new MTAccountReportViewer(false, null);
                viewer.GoodCode = selectedRows[0].GoodCode;
                if (DetailByStorage) {
                    viewer.Storage = selectedRows[0].Storage;
                }
            }
            else {
                var list = new List<ListOfSelectedMaterialStorage>();
                foreach (var row in selectedRows) {
                    var material = new ListOfSelectedMaterialStorage();
                    material.GoodCode = row.GoodCode;
                    if (DetailByStorage) {
                        material.Storage = row.Storage;
                    }

                    list.Add(material);
                }
                viewer = new MTAccountReportViewer(true, list);
            }

            // Tells the viewer it was opened from this turnover report before copying the period
            // and flags.
            viewer.ShowFromTurns = true;

            viewer.StartDate = (DateOnly)this.StartDate;
            viewer.EndDate = (DateOnly)this.EndDate;
            viewer.ShowAltUnit = ShowAltUnit;
            viewer.ShowSumms = ShowSumms;
            viewer.ShowSummsWithVAT = ShowSummsWithVAT;
            viewer.ShowCurrSumms = ShowCurrSumms;
            viewer.ShowParties = ShowParties;
            viewer.Show(true, true);
        }

        /// <summary>
        /// Refuses to open the parameter dialog when the user has no available storage: it shows a
        /// message naming the user and returns null instead of a dialog.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) {
            if (!TradeSettings.CreateTradeClient().CommonServices.ExistsAvailableStorage()) {
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.AccessToStoragesDenied, Settings.LoginService.UserName), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return null;
            }
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Copies the view parameters into the provider's Param before a load. GoodGroup maps to
        /// Group and Good to GoodCode. SubTotalType and ShowLinks are not sent because only
        /// BeforeLoadData uses them. The date casts throw if a date parameter is null.
        /// </summary>
        protected override void ApplyParametersToDataProvider() {
            base.ParametersProvider.StartDate = (DateOnly)this.StartDate;
            base.ParametersProvider.EndDate = (DateOnly)this.EndDate;
            base.ParametersProvider.Storage = this.Storage;
            base.ParametersProvider.Group = this.GoodGroup;
            base.ParametersProvider.GoodCode = this.Good;
            base.ParametersProvider.ShowParties = this.ShowParties;
            base.ParametersProvider.ShowAltUnit = this.ShowAltUnit;
            base.ParametersProvider.ShowSumms = this.ShowSumms;
            base.ParametersProvider.ShowSummsWithVAT = this.ShowSummsWithVAT;
            base.ParametersProvider.ShowCurrSumms = this.ShowCurrSumms;
            base.ParametersProvider.DetailByStorage = this.DetailByStorage;
            base.ParametersProvider.DetailByOper = this.DetailByOper;
            base.ParametersProvider.ShowAlsoZeroRows = this.ShowAlsoZeroRows;
        }

        #region Параметры
        /// <summary>
        /// Typed accessors over base.Parameters. Dates are unboxed as DateOnly?, while strings and
        /// flags go through Convert, which turns a null value into an empty string or false
        /// respectively.
        /// </summary>
        public DateOnly? StartDate {
            get => (DateOnly?)base.Parameters["StartDate"].Value;
            set => base.Parameters["StartDate"].Value = value;
        }
        public DateOnly? EndDate {
            get => (DateOnly?)base.Parameters["EndDate"].Value;
            set => base.Parameters["EndDate"].Value = value;
        }
        public string Storage {
            get => Convert.ToString(base.Parameters["Storage"].Value);
            set => base.Parameters["Storage"].Value = value;
        }
        /// <summary>
        /// GoodGroup is stored under the "Group" key and Good under "GoodCode", so the property
        /// names differ from the parameter keys.
        /// </summary>
        public string GoodGroup {
            get => Convert.ToString(base.Parameters["Group"].Value);
            set => base.Parameters["Group"].Value = value;
        }
        public string Good {
            get => Convert.ToString(base.Parameters["GoodCode"].Value);
            set => base.Parameters["GoodCode"].Value = value;
        }
        public bool ShowAltUnit {
            get => Convert.ToBoolean(base.Parameters["ShowAltUnit"].Value);
            set => base.Parameters["ShowAltUnit"].Value = value;
        }
        public bool ShowSumms {
            get => Convert.ToBoolean(base.Parameters["ShowSumms"].Value);
            set => base.Parameters["ShowSumms"].Value = value;
        }
        public bool ShowSummsWithVAT {
            get => Convert.ToBoolean(base.Parameters["ShowSummsWithVAT"].Value);
            set => base.Parameters["ShowSummsWithVAT"].Value = value;
        }
        public bool ShowCurrSumms {
            get => Convert.ToBoolean(base.Parameters["ShowCurrSumms"].Value);
            set => base.Parameters["ShowCurrSumms"].Value = value;
        }
        public bool ShowParties {
            get => Convert.ToBoolean(base.Parameters["ShowParties"].Value);
            set => base.Parameters["ShowParties"].Value = value;
        }
        public bool DetailByStorage {
            get => Convert.ToBoolean(base.Parameters["DetailByStorage"].Value);
            set => base.Parameters["DetailByStorage"].Value = value;
        }
        public bool DetailByOper {
            get => Convert.ToBoolean(base.Parameters["DetailByOper"].Value);
            set => base.Parameters["DetailByOper"].Value = value;
        }
        public string SubTotalType {
            get => Convert.ToString(base.Parameters["SubTotalType"].Value);
            set => base.Parameters["SubTotalType"].Value = value;
        }
        public bool ShowAlsoZeroRows {
            get => Convert.ToBoolean(base.Parameters["ShowAlsoZeroRows"].Value);
            set => base.Parameters["ShowAlsoZeroRows"].Value = value;
        }
        public bool ShowLinks {
            get => Convert.ToBoolean(base.Parameters["ShowLinks"].Value);
            set => base.Parameters["ShowLinks"].Value = value;
        }
        #endregion

        #region EditSelectedRows
        /// <summary>
        /// Adds the goods editing controls after the base controls; doRefresh is whatever the base
        /// call reports.
        /// </summary>
        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh) {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);
            EditSelectedHelper.AddGoodsControls(dialog);
        }

        /// <summary>
        /// Applies the edited properties to the goods directory by GoodID. Only explicitly selected
        /// rows count, with no fallback to the focused row. Any errors collected by
        /// EditSelectedDirectories are shown in their own report viewer.
        /// </summary>
        protected override void EditSelectedRows(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false) {
            var selectedRows = HostingEnvironment.CurrentViewPanel.GetSelectedRows<GoodsTurnOverDataProvider.DataRow>();
            var list = new List<int>();
            foreach (var row in selectedRows) {
                list.Add(row.GoodID);
            }
            EnumerateErrorsReportViewer er;
            base.EditSelectedDirectories(properties, list, null, DirectoryTypeSE.Goods.Value, out er, withoutValidation);
            if (er.HasErrors) {
                er.Show(false, true);
            }
        }
        #endregion

        #region DataViewDialog
        /// <summary>
        /// Parameter dialog for the report. It fills each control either from the view's current
        /// values or from defaults, keeps the party, storage-detail, operation-detail and subtotal
        /// choices consistent through change handlers, and writes everything back in ApplyParams
        /// once validation passes.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow {
            private readonly GoodsTurnOver _dataView;
            private DateEditControl _startDate;
            private DateEditControl _endDate;
            private DropDownControl _subTotalType;
            private DropDownControl _goodGroup;
            private DropDownControl _good;
            private MultiSelectDropDownControl storage;
            private CheckEditExt showAltUnit, showSumms, showSummsWithVAT, showSummsWithCurr, showParties, showLinks, showZeroContainRows, detailByStorages, detailByOperations;
            /// <summary>
            /// Goods filter shared with the _good dropdown; changing the group narrows this filter,
            /// so the goods list follows the chosen group.
            /// </summary>
            private readonly GoodsFilter goods;

            public DataViewDialog(GoodsTurnOver dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView) {
                _dataView = dataView;
                base.Caption = TradeCommon.Resources.MatRepTurnOver;
                // When the cost-display setting is off, the three sum checkboxes are unchecked and
                // read-only, so the report cannot show costs.
                bool enabled = Settings.ParametersService.ShowGoodsCostInReportsAndDocs();
                goods = new GoodsFilter(true, ItemTypesSE.Goods.Value, "");

                LayoutGroupExt rgGroupBox1 = base.AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4d);

                // The store-values button and the column selection tab are added only outside
                // refresh mode.
                if (!isRefreshMode)
                    base.AddStoreValuesButton(rgGroupBox1);
                _startDate = base.AddDateControl(rgGroupBox1, "StartDate", CommonResources.DatePeriod, false, true, !useParamValues, CommonResources.DatePeriodBegin, false);
                // With useParamValues the dialog shows the view's current values; otherwise it
                // resets to environment dates, empty filters and unchecked boxes.
                _startDate.EditValue = useParamValues ? dataView.StartDate : HostingEnvironment.DateBegin;
                _endDate = base.AddDateControl(rgGroupBox1, "EndDate", "", false, true, !useParamValues, CommonResources.DatePeriodEnd);
                _endDate.EditValue = useParamValues ? dataView.EndDate : HostingEnvironment.DateEnd;
                base.AddSpecialDateButton(rgGroupBox1, _startDate, _endDate);

                var tabForm = base.AddTabControl(null);
                var tabGeneral = base.AddTabedGroup(tabForm, CommonResources.General);
                storage = base.AddMultiSelectDropDownControl(tabGeneral, "Storage", CommonResources.Storage, new DropDown.Storages(null, true), false, !useParamValues);
                storage.SelectedString = useParamValues ? dataView.Storage : string.Empty;
                _goodGroup = base.AddDropDownControl(tabGeneral, "Group", CommonResources.Group, new QuataVik.SME.Trade.UI.DropDown.GoodsGroups(true), false, false, !useParamValues);
                _goodGroup.Code = useParamValues ? dataView.GoodGroup : string.Empty;
                // Handlers are wrapped in SafeEventHandler before they are attached.
                _goodGroup.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler);
                _good = base.AddDropDownControl(tabGeneral, "GoodCode", TradeCommon.Resources.MaterialValue, goods, false, false, !useParamValues);
                _good.Code = useParamValues ? dataView.Good : string.Empty;
                base.AddLine(tabGeneral);
                showAltUnit = base.AddBooleanControl(tabGeneral, "ShowAltUnit", TradeCommon.Resources.ShowALTQUNIT, !useParamValues, false);
                showAltUnit.IsChecked = useParamValues ? dataView.ShowAltUnit : false;
                showSumms = base.AddBooleanControl(tabGeneral, "ShowSumms", TradeCommon.Resources.ShowNCCSumma, Settings.ParametersService.ShowGoodsCostInReportsAndDocs(), false);
                // Checked only when the cost setting is on, useParamValues is true and the stored
                // flag is true; any other combination leaves the box unchecked.
                showSumms.IsChecked = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() ? (useParamValues ? dataView.ShowSumms : false) : false;
                showSumms.IsReadOnly = !enabled;
                showSummsWithVAT = base.AddBooleanControl(tabGeneral, "ShowSummsWithVAT", TradeCommon.Resources.ShowNCCSummaWithVAT, Settings.ParametersService.ShowGoodsCostInReportsAndDocs(), false);
                showSummsWithVAT.IsChecked = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() ? (useParamValues ? dataView.ShowSummsWithVAT : false) : false;
                showSummsWithVAT.IsReadOnly = !enabled;
                showSummsWithCurr = base.AddBooleanControl(tabGeneral, "ShowCurrSumms", string.Format(TradeCommon.Resources.ShowCurrSumma, Settings.ParametersService.MTCurr()), Settings.ParametersService.ShowGoodsCostInReportsAndDocs(), false);
                showSummsWithCurr.IsChecked = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() ? (useParamValues ? dataView.ShowCurrSumms : false) : false;
                showSummsWithCurr.IsReadOnly = !enabled;
                // showParties has its handler attached now but its value is set only after both
                // detail boxes exist, because its handler writes detailByStorages and the storage
                // handler reads and writes showParties.
                showParties = base.AddBooleanControl(tabGeneral, "ShowParties", CommonResources.ByDiffParties, !useParamValues, false);
                showParties.EditValueChanged += new EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(ShowByDifferentParties_EditValueChanged).Handler);
                base.AddLine(tabGeneral);
                detailByStorages = base.AddBooleanControl(tabGeneral, "DetailByStorage", TradeCommon.Resources.DetailByStorage, !useParamValues, false);
                detailByStorages.EditValueChanged += new EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(DetailByStorage_EditValueChanged).Handler);
                detailByStorages.IsChecked = useParamValues ? dataView.DetailByStorage : false;
                detailByOperations = base.AddBooleanControl(tabGeneral, "DetailByOper", TradeCommon.Resources.OperationDetail, !useParamValues, false);
                detailByOperations.IsChecked = useParamValues ? dataView.DetailByOper : false;
                // Restoring party mode here can, through the handler, force storage detail on,
                // which keeps party mode and storage detail consistent with each other.
                showParties.IsChecked = useParamValues ? dataView.ShowParties : false;
                base.AddLine(tabGeneral);
                showLinks = base.AddBooleanControl(tabGeneral, "ShowLinks", TradeCommon.Resources.ActivateLinksForCodeColumn, !useParamValues, false);
                showLinks.IsChecked = useParamValues ? dataView.ShowLinks : false;
                // The subtotal list comes from the SubTotalTypesSE smart enum. Its handler is
                // attached before Code is set, so a restored code can apply the locking rules as
                // the dialog opens.
                _subTotalType = base.AddDropDownControl(tabGeneral, "SubTotalType", CommonResources.ShowSubTotals, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(SubTotalTypesSE)), false, false, !useParamValues);
                _subTotalType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(SubTotalType_EditValueChanged).Handler);
                _subTotalType.Code = useParamValues ? dataView.SubTotalType : string.Empty;
                base.AddLine(tabGeneral);
                showZeroContainRows = base.AddBooleanControl(tabGeneral, "ShowAlsoZeroRows", TradeCommon.Resources.ShowAlsoZeroRows, !useParamValues, false);
                showZeroContainRows.IsChecked = useParamValues ? dataView.ShowAlsoZeroRows : false;

                if (!isRefreshMode)
                    base.AddColumnsSelectionTab(tabForm, tabGeneral, null);
            }

            /// <summary>
            /// Narrows the goods filter to the newly chosen group, taking the new value as a
            /// string.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, EditValueChangedEventArgs e) {
                if (e.OldValue != e.NewValue) {
                    goods.Group = (string)e.NewValue;
                }
            }

            /// <summary>
            /// Checking party mode turns storage detail on; unchecking it leaves storage detail as
            /// it was.
            /// </summary>
            private void ShowByDifferentParties_EditValueChanged(object sender, EditValueChangedEventArgs e) {
                if (showParties.IsChecked.HasValue) {
                    if (showParties.IsChecked.Value) {
                        detailByStorages.IsChecked = true;
                    }
                }
            }

            /// <summary>
            /// Turning storage detail off also clears party mode, so with the previous handler
            /// party mode always implies storage detail.
            /// </summary>
            private void DetailByStorage_EditValueChanged(object sender, EditValueChangedEventArgs e) {
                if (showParties.IsChecked.HasValue) {
                    if (!detailByStorages.IsChecked.Value) {
                        showParties.IsChecked = false;
                    }
                }
            }

            /// <summary>
            /// Choosing a valid subtotal unchecks operation detail and makes it read-only, because
            /// the group sums cover the aggregate columns, which are hidden in operation-detail
            /// mode. Code "1" also forces storage detail on and locks it, since grouping by Storage
            /// would otherwise use a column that BeforeLoadData hides. Clearing the subtotal
            /// unlocks both boxes but does not restore their earlier checks.
            /// </summary>
            private void SubTotalType_EditValueChanged(object sender, EditValueChangedEventArgs e) {
                if (!string.IsNullOrWhiteSpace(_subTotalType.Code) && _subTotalType.DoValidate()) {
                    if (_subTotalType.Code == "1") {
                        detailByStorages.IsChecked = true;
                        detailByStorages.IsReadOnly = true;
                    }
                    else {
                        detailByStorages.IsReadOnly = false;
                    }
                    detailByOperations.IsChecked = false;
                    detailByOperations.IsReadOnly = true;
                }
                else {
                    detailByStorages.IsReadOnly = false;
                    detailByOperations.IsReadOnly = false;
                }
            }

            /// <summary>
            /// Writes every control value back into the view parameters; useParamValues and
            /// isRefreshMode are ignored here. The checkbox values are read with .Value, so each
            /// box must hold a definite checked state.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode) {
                _dataView.StartDate = _startDate.EditValue;
                _dataView.EndDate = _endDate.EditValue;
                _dataView.Storage = storage.SelectedString;
                _dataView.GoodGroup = _goodGroup.Code;
                _dataView.Good = _good.Code;
                _dataView.ShowParties = showParties.IsChecked.Value;
                _dataView.ShowAltUnit = showAltUnit.IsChecked.Value;
                _dataView.ShowSumms = showSumms.IsChecked.Value;
                _dataView.ShowSummsWithVAT = showSummsWithVAT.IsChecked.Value;
                _dataView.ShowCurrSumms = showSummsWithCurr.IsChecked.Value;
                _dataView.DetailByStorage = detailByStorages.IsChecked.Value;
                _dataView.DetailByOper = detailByOperations.IsChecked.Value;
                _dataView.SubTotalType = _subTotalType.Code;
                _dataView.ShowAlsoZeroRows = showZeroContainRows.IsChecked.Value;
                _dataView.ShowLinks = showLinks.IsChecked.Value;
            }

            /// <summary>
            /// Runs the base checks, then ValidateWrongPeriod on the two dates, then sets validity
            /// from whether the end date passes the actualness check. Any exception, such as a null
            /// end date failing the cast, is reported through ErrorHandler and marks the dialog
            /// invalid, so the parameters are not applied.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args) {
                try {
                    base.DialogValidation(args);
                    ValidationService.ValidateWrongPeriod(_startDate.EditValue, _endDate.EditValue, true);
                    args.isValid = TradeDataViewParametersDialogWindow.CheckPeriodForActualness((DateOnly)_endDate.EditValue);
                }
                catch (Exception ex) {
                    Settings.ErrorHandler(ex, true);
                    args.isValid = false;
                }
            }
        }
        #endregion
    }
}
