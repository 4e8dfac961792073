/*
 * Shows partner balances as of a chosen date, optionally split by contract and currency. From the
 * focused or selected rows, the user can open a partner account report or start new payment and
 * balance documents. The constructor registers the report parameters, and the typed properties at
 * the end read and write them through the Parameters collection. The nested dialog seeds its
 * controls from those values, ApplyParams writes them back, and ApplyParametersToDataProvider
 * copies them into the provider before loading, after which BeforeLoadData shows or hides columns
 * by the same values. The CreateDoc context function builds a menu of document types whose click
 * handler dispatches to one builder per type, each prefilled from row data and shown in a document
 * window.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Resources = QuataVik.SME.Common.Resources;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// The view is typed on the provider's DataRow and Param classes, so rows taken from the
    /// current panel are cast to PartnersRemainsDataProvider.DataRow throughout.
    /// </summary>
    [Core.UI.Documents.DataView((short)10051)]
    public class PartnersRemains : TradeDataView<PartnersRemainsDataProvider.DataRow, PartnersRemainsDataProvider.Param>
    {
        /// <summary>
        /// Written only through the write-only ShowForReval property and read by the dialog, which
        /// appends "Reval" to its Name when it is set, giving that mode a distinct dialog name.
        /// </summary>
        private bool _isShowForReval;
        /// <summary>
        /// Columns offered for selection: the provider's own columns followed by the partner and
        /// contract cache columns; built once in the constructor and returned by
        /// PotentiallyColumns.
        /// </summary>
        private List<ViewColumn> potentiallyColumns;
        public PartnersRemains()
        {
            DataProvider = new PartnersRemainsDataProvider(TradeSettings.CreateTradeClient());
            // The keys registered here are the ones the typed properties below index, and each
            // getter casts the stored value, so defaults must keep their types: a DateOnly for
            // Date, strings for the codes and bools for the two flags.
            AddParameter("Date", Resources.DateWord, HostingEnvironment.CurrentDate, "dd/MM/yy");
            AddParameter("PartnerGroup", Resources.Group, string.Empty);
            AddParameter("PartnerCode", Resources.Code, string.Empty);
            AddParameter("Contract", Resources.Contract, string.Empty);
            AddParameter("CurrCode", Resources.Curr, string.Empty);
            // With the default "1", BeforeLoadData hides RemCurr (and CurrCode unless contracts
            // are detailed), and OpenPartnerCard leaves the currency code off each row it passes
            // on.
            AddParameter("ReportCurrTypes", Resources.ReportCurr, "1");
            AddParameter("DetailsByContracts", Common.Resources.DetailByContrac, false);
            AddParameter("ShowLinks", Common.Resources.ActivateLinksForCodeColumn, true);

            // Columns must be filled before they are copied into potentiallyColumns, otherwise the
            // selection list would lack the provider's own columns.
            FillColumnsFromDataProvider();
            potentiallyColumns = new List<ViewColumn>();
            potentiallyColumns.AddRange(Columns.ViewList);
            potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Partner, "", ""));
            potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Contract, "", ""));
            AddConditionalFormatting();
        }


        /// <summary>
        /// The base setup runs first; then RemNCC and RemCurr are flagged IsSystem, while
        /// BeforeLoadData still decides whether each one is visible.
        /// </summary>
        protected override void SetColumnsProperties()
        {
            base.SetColumnsProperties();
            this.Columns["RemNCC"].IsSystem = true;
            this.Columns["RemCurr"].IsSystem = true;
        }
        public override string HelpId
        {
            get { return "Purchases_Reports_PartnerReports_Remains"; }
        }

        public override bool DialogSupported => true;

        /// <summary>
        /// Appends the report date to the base caption, for example the base caption, then " - ",
        /// then Date in FormatDDMMYY form; the dialog uses InnerCaption instead, so its title
        /// carries no date.
        /// </summary>
        public override string Caption => base.Caption + " - " + Date.FormatDDMMYY();


        /// <summary>
        /// Falls back to an empty string when the base caption is null.
        /// </summary>
        private string InnerCaption
        {
            get { return base.Caption ?? ""; }
        }

        public override LoadIndication LoadingIndication => LoadIndication.Always;


        public override List<ViewColumn> PotentiallyColumns => potentiallyColumns;
        /// <summary>
        /// Each call builds a new dialog bound to this view; useParamValues selects whether
        /// controls start from the current parameters or from defaults.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        public bool ShowForReval
        {
            set
            {
                _isShowForReval = value;
            }
        }
        /// <summary>
        /// Returns the same name under which InitContextFunctions registers the partner card
        /// function.
        /// </summary>
        public override string GetDefaultFunction()
        {
            return "OpenPartnerCard";
        }
        /// <summary>
        /// Adds no context functions when the panel has no focused row. The partner card entry
        /// requires view permission on the PartRepCard provider, and document creation is offered
        /// only with contract detail on, since the builders copy the contract code from the row.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() == null) return;
            if (Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.PartRepCard).AllowView)
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "OpenPartnerCard", Common.Resources.PartnerCard, OpenPartnerCard);
            if (DetailsByContracts)
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateDoc", Resources.CreateDoc, CreateDoc, "doc_new_16.svg");
        }

        /// <summary>
        /// Attaches cache data to each loaded row: the partner looked up by PartCode and its
        /// contract looked up by PartCode plus ContractCode.
        /// </summary>
        protected override void SetCacheRow(SME.Client.Data.ExtendableRow row)
        {
            PartnersRemainsDataProvider.DataRow elem = row as PartnersRemainsDataProvider.DataRow;
            elem.PartnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(elem.PartCode);
            elem.ContractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(elem.PartCode, elem.ContractCode);
        }

        /// <summary>
        /// Builds one account-report row per row from GetSelectedOrFocusedRows, mapping
        /// ContractCode to AccCode. The viewer covers the host's DateBegin to DateEnd period, not
        /// this report's Date.
        /// </summary>
        private void OpenPartnerCard()
        {
            List<Trade.Data.Reports.AccRestRow> rows = new List<Trade.Data.Reports.AccRestRow>();
            foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersRemainsDataProvider.DataRow>())
            {
                var accRestRow = new Trade.Data.Reports.AccRestRow
                {
                    PartID = row.PartID,
                    AccCode = row.ContractCode,
                    PartnerCode = row.PartCode
                };
                // The currency code is passed only when ReportCurrTypes is not "1", matching
                // BeforeLoadData, which shows RemCurr only in that case.
                if (ReportCurrTypes != "1")
                    accRestRow.CurrCode = row.CurrCode;
                rows.Add(accRestRow);
            }
            var viewer = new PartnerTAccountReportViewer(rows)
            {
                ReportCurrTypes = ReportCurrTypes,
                DateBegin = HostingEnvironment.DateBegin,
                DateEnd = HostingEnvironment.DateEnd
            };
            viewer.Show(true);

        }

        /// <summary>
        /// Pops a context menu over the layout manager listing the document types that
        /// DocumentService.GetDocTypes returns for the set below; each item's Tag carries the type
        /// code that CreateNewDocuments reads back.
        /// </summary>
        private void CreateDoc()
        {
            try
            {
                ContextMenu contMenu = new ContextMenu();
                contMenu.FontFamily = Settings.FontFamily;
                contMenu.FontSize = Settings.GetFontSize();
                // This set must stay in step with the switch in CreateNewDocuments: a type listed
                // here but missing there appears in the menu yet does nothing when clicked.
                HashSet<short> docTypes = new HashSet<short> { (short)DocumentTypeSE.PayOrd, (short)DocumentTypeSE.CashIn, (short)DocumentTypeSE.CashOut, (short)DocumentTypeSE.PartnersGroupRevaluation, (short)DocumentTypeSE.PartnerRemMove, (short)DocumentTypeSE.PartnerRemGroupCorrect, (short)DocumentTypeSE.BankIn };
                foreach (var docType in Settings.DocumentService.GetDocTypes(docTypes))
                {
                    MenuItem menuItem = new MenuItem();
                    menuItem.Header = docType.Caption;
                    menuItem.Tag = docType.Code;
                    menuItem.Click += CreateNewDocuments;
                    contMenu.Items.Add(menuItem);
                }
                contMenu.ToolTip = Resources.NewDocuments;
                contMenu.PlacementTarget = HostingEnvironment.LayoutManager;
                contMenu.VerticalOffset = 0;
                contMenu.HorizontalOffset = 0;
                // The menu opens only when at least one item was added, so an empty result shows
                // nothing.
                contMenu.IsOpen = contMenu.Items.Count > 0;

            }
            catch (Exception e)
            {
                // Errors go to the shared error handler instead of escaping the context-function
                // call.
                Settings.ErrorHandler(e, true);
            }
        }

        /// <summary>
        /// Click handler for the CreateDoc menu items: converts the item's Tag back to a short and
        /// runs the matching builder; nothing happens when there is no current panel or no focused
        /// row.
        /// </summary>
        private void CreateNewDocuments(object sender, RoutedEventArgs e)
        {
            try
            {
                if (HostingEnvironment.CurrentViewPanel == null) return;
                short docType = Convert.ToInt16((sender as MenuItem).Tag);
                if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
                {
                    // Guarded cases are needed because the casted smart-enum values are not
                    // compile-time constants and cannot be used as plain case labels.
                    switch (docType)
                    {
                        case var _ when docType == (short)DocumentTypeSE.BankIn:
                            CreateNewBankInDoc();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.CashIn:
                            CreateNewCashInDoc();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.CashOut:
                            CreateNewCashOutDoc();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.PayOrd:
                            CreateNewPayOrdDoc();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.PartnersGroupRevaluation:
                            CreatePartnersGroupRevaluation();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.PartnerRemMove:
                            CreatePartnerRemMove();
                            break;
                        case var _ when docType == (short)DocumentTypeSE.PartnerRemGroupCorrect:
                            CreatePartnerRemGroupCorrect();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the ASException that the revaluation and group-correction
                // builders throw for an unsuitable selection, so it is shown to the user.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Prefills a cash receipt from the focused row. Amounts are copied only when RemCurr is
        /// positive; for example, RemCurr 150 with RemNCC 60000 gives Summ 150 and SummNCC 60000. A
        /// zero or negative remainder leaves the amounts empty for the user.
        /// </summary>
        private void CreateNewCashInDoc()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<CashIn>((short)DocumentTypeSE.CashIn);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var row = (PartnersRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                doc.CurrCode = row.CurrCode;
                if (row.RemCurr > 0)
                {
                    doc.Summ = row.RemCurr;
                    doc.SummNCC = row.RemNCC;
                    doc.Summ = row.RemCurr;
                }
                doc.PartnerID = row.PartID;
                doc.PartnerContractGroup.PartnerCode = row.PartCode;
                doc.PartnerContractGroup.ContractCode = row.ContractCode;
                doc.PayerName = row.PartName;

            }
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Prefills a cash payment from the focused row. Amounts are set only for a negative
        /// RemCurr and are taken as absolute values; for example, RemCurr -150 and RemNCC -60000
        /// give Summ 150, SummaPart 150 and SummNCC 60000.
        /// </summary>
        private void CreateNewCashOutDoc()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<CashOut>((short)DocumentTypeSE.CashOut);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var row = (PartnersRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                doc.CurrCode = row.CurrCode;
                if (row.RemCurr < 0)
                {
                    doc.Summ = Math.Abs(row.RemCurr);
                    doc.SummNCC = Math.Abs(row.RemNCC);
                    doc.PartnerContractGroup.SummaPart = Math.Abs(row.RemCurr);
                }
                doc.PartnerID = row.PartID;
                doc.ReceiverName = row.PartName;
                doc.PartnerContractGroup.PartnerCode = row.PartCode;
                doc.PartnerContractGroup.ContractCode = row.ContractCode;
                doc.ReceiverName = row.PartName;
            }
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Prefills a payment order from the focused row. The amounts are filled when RemNCC is
        /// negative and are stored as absolute values, the same way as for the cash payment.
        /// </summary>
        private void CreateNewPayOrdDoc()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<PayOrder>((short)DocumentTypeSE.PayOrd);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var row = (PartnersRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                doc.CurrCode = row.CurrCode;
                if (row.RemNCC < 0)
                {
                    doc.Summ = Math.Abs(row.RemCurr);
                    doc.SummNCC = Math.Abs(row.RemNCC);
                    doc.PartnerContractGroup.SummaPart = Math.Abs(row.RemCurr);
                }
                doc.PartnerContractGroup.PartnerCode = row.PartCode;
                doc.PartnerID = row.PartID;
                doc.ReceiverName = row.PartName;
                // Receiver account and tax code come from the cached partner, if one exists.
                // LegalEntity is chosen when the tax code is non-blank, and FizEntity otherwise.
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(row.PartCode);
                if (partner != null)
                {
                    doc.ReceiverSettlAcc = partner.SettlAcc;
                    doc.ReceiverTaxCode = partner.TaxCode;
                    if (!string.IsNullOrWhiteSpace(doc.ReceiverTaxCode))
                        doc.ReceiverLegalStatus = ReceiverLegalStatusTypeSE.LegalEntity.Value;
                    else
                        doc.ReceiverLegalStatus = ReceiverLegalStatusTypeSE.FizEntity.Value;
                }
                doc.PartnerContractGroup.ContractCode = row.ContractCode;

            }
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Builds one revaluation line per row from GetSelectedOrFocusedRows whose CurrCode is not
        /// "AMD"; rows in that code are skipped.
        /// </summary>
        private void CreatePartnersGroupRevaluation()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<PartnersGroupRevaluation>((short)DocumentTypeSE.PartnersGroupRevaluation);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var list = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersRemainsDataProvider.DataRow>();


            foreach (var row in list)
            {
                if (row.CurrCode != "AMD")
                    doc.RevaluationList.Add(new PartnersGroupRevaluation.RevaluationSpecificationRow
                    {
                        PartID = row.PartID,
                        PartCode = row.PartCode,
                        PartName = row.PartName,
                        Contract = row.ContractCode,
                        CurrCode = row.CurrCode
                    });
            }
            // If every row was skipped (for example, all selected rows are in "AMD"), an
            // ASException with NotExistRev is thrown before any window opens.
            if (doc.RevaluationList.Count == 0)
                throw new ASException(Common.Resources.NotExistRev);

            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Prefills a remainder move from the focused row and copies the signed remainders
        /// unchanged, so a negative balance stays negative in Summ and SummNCC.
        /// </summary>
        private void CreatePartnerRemMove()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<PartnerRemMove>((short)DocumentTypeSE.PartnerRemMove);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var row = (PartnersRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                doc.PartnerContractGroup.PartnerCode = row.PartCode;
                doc.PartnerContractGroup.ContractCode = row.ContractCode;
                doc.CurrCode = row.CurrCode;
                doc.Summ = row.RemCurr;
                doc.SummNCC = row.RemNCC;
            }
            // The exchange rate for the document date is fetched only when CurrCode is not "AMD";
            // the check uses the document's currency, which stays as created if no row was
            // focused.
            if (doc.CurrCode != "AMD")
                doc.ExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(doc.CurrCode, doc.DocDate);
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Builds one correction line per selected or focused row. The first row's currency becomes
        /// the document currency.
        /// </summary>
        private void CreatePartnerRemGroupCorrect()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<PartnerRemGroupCorrect>((short)DocumentTypeSE.PartnerRemGroupCorrect);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var list = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersRemainsDataProvider.DataRow>();
            doc.CurrCode = list.FirstOrDefault().CurrCode;
            foreach (var row in list)
            {
                // Every row must share that currency, or an ASException with AccRemNotSameCurr is
                // thrown and no window opens.
                if (doc.CurrCode != row.CurrCode)
                    throw new ASException(Common.Resources.AccRemNotSameCurr);
                // Each line stores the negated remainders; for example, RemCurr 200 and RemNCC -30
                // become Summa -200 and SummaNCC 30.
                doc.PartRemList.Add(new PartnerRemGroupCorrect.PartnerBonusRemSpecificationRow()
                {
                    Contract = row.ContractCode,
                    PartCode = row.PartCode,
                    PartName = row.PartName,
                    PartID = row.PartID,
                    Summa = -row.RemCurr,
                    SummaNCC = -row.RemNCC

                });
            }
            if (doc.CurrCode != "AMD")
                doc.ExchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(doc.CurrCode, doc.DocDate);
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Prefills a bank receipt from the focused row. Amounts are set only when RemCurr is
        /// positive; for example, RemCurr 80 gives Summ 80 and SummaPart 80, with SummNCC taken as
        /// the absolute RemNCC.
        /// </summary>
        private void CreateNewBankInDoc()
        {
            if (HostingEnvironment.CurrentViewPanel == null) return;
            var doc = Settings.DocumentService.Create<BankIn>((short)DocumentTypeSE.BankIn);
            doc.DocDate = HostingEnvironment.CurrentDate;
            var row = (PartnersRemainsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                doc.CurrCode = row.CurrCode;
                if (row.RemCurr > 0)
                {
                    doc.Summ = Math.Abs(row.RemCurr);
                    doc.SummNCC = Math.Abs(row.RemNCC);
                    doc.PartnerContractGroup.SummaPart = Math.Abs(row.RemCurr);
                }
                doc.PartnerContractGroup.PartnerCode = row.PartCode;
                doc.PartnerID = row.PartID;
                doc.PartnerContractGroup.ContractCode = row.ContractCode;
            }
            Settings.DocumentService.CreateWindow(doc).Show();
        }

        /// <summary>
        /// Sets column visibility from the parameters before each load. With ReportCurrTypes "1",
        /// RemCurr is hidden and RemNCC shown. With "2", RemCurr and CurrCode are shown and RemNCC
        /// hidden. Any other value shows both amount columns. The three contract columns follow
        /// DetailsByContracts.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            var showCurr = ReportCurrTypes != "1";
            dvp.Set_ColumnVisible("ContractCode", DetailsByContracts);
            dvp.Set_ColumnVisible("ContractName", DetailsByContracts);
            dvp.Set_ColumnVisible("ContractDate", DetailsByContracts);
            dvp.Set_ColumnVisible("CurrCode", DetailsByContracts || showCurr);
            dvp.Set_ColumnVisible("RemCurr", showCurr);
            dvp.Set_ColumnVisible("RemNCC", ReportCurrTypes != "2");

            // Rows are sorted by partner code, with contract code added as a second sort key only
            // under the condition below.
            dvp.Set_ColumnSortOrder("PartCode", DevExpress.Data.ColumnSortOrder.Ascending);
            if (DetailsByContracts && !dvp.IsSorted)
                dvp.Set_ColumnSortOrder("ContractCode", DevExpress.Data.ColumnSortOrder.Ascending);
            // The RemNCC footer always shows a sum; the RemCurr footer sums only when the CurrCode
            // parameter is not blank.
            dvp.Set_ColumnFooterSum("RemNCC", true);
            dvp.Set_ColumnFooterSum("RemCurr", !string.IsNullOrWhiteSpace(CurrCode));

            // Makes PartCode a link into the Partner directory, with PartName as the shown name.
            Columns.AddDirectoryLinkColumn((short)DirectoryTypeSE.Partner, "PartCode", "PartName");
        }

        /// <summary>
        /// Copies every parameter except ShowLinks into the provider's Param object; ShowLinks
        /// stays on the view.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.Date = Date;
            ParametersProvider.PartnerGroup = PartnerGroup;
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.Contract = Contract;
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.ReportCurrTypes = ReportCurrTypes;
            ParametersProvider.DetailsByContracts = DetailsByContracts;
        }


        /// <summary>
        /// Builds a filter expression that compares B2BStatusName with the caption of each listed
        /// value that PartnerStatusInB2BSE recognises, joined with " or "; values it does not
        /// recognise are skipped.
        /// </summary>
        private static string PartnerB2BStateExpression
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var value in new List<byte>() { 3, 5, 6, 7, 8, 9, 10, 11, 14, 254 })
                {
                    if (PartnerStatusInB2BSE.TryFromValue(value, out var state))
                        sb.Append($"[B2BStatusName] = '{state.Caption}' or ");
                }
                // Left drops the trailing " or " (four characters). For example, two recognised
                // values give "[B2BStatusName] = 'A' or [B2BStatusName] = 'B'", where A and B are
                // their captions.
                return sb.ToString().Left(sb.Length - 4);
            }
        }


        /// <summary>
        /// Adds one fixed rule that paints B2BStatusName text in #E50000 for rows that match the
        /// status expression.
        /// </summary>
        private void AddConditionalFormatting()
        {
            UserDefinedFormat udf = new UserDefinedFormat() { ForegroundColor = "#E50000" };
            AsCondititionFormat formatting = new AsCondititionFormat
            {
                FormatName = "Custom",
                CustomFormat = udf,
                FieldName = "B2BStatusName",
                Expression = PartnerB2BStateExpression,
                IsFixed = true
            };
            ConditionalFormattingList.Add(formatting);
        }

        /// <summary>
        /// Typed accessors over the Parameters entries registered in the constructor; each getter
        /// casts the stored value, so a value of another type would throw here.
        /// </summary>
        public DateOnly Date
        {
            get => (DateOnly)Parameters["Date"].Value;
            set => Parameters["Date"].Value = value;
        }

        public string PartnerCode
        {
            get => (string)Parameters["PartnerCode"].Value;
            set => Parameters["PartnerCode"].Value = value;
        }

        public string PartnerGroup
        {
            get => (string)Parameters["PartnerGroup"].Value;
            set => Parameters["PartnerGroup"].Value = value;
        }
        public string Contract
        {
            get => (string)Parameters["Contract"].Value;
            set => Parameters["Contract"].Value = value;
        }
        public string CurrCode
        {
            get => (string)Parameters["CurrCode"].Value;
            set => Parameters["CurrCode"].Value = value;
        }
        public string ReportCurrTypes
        {
            get => (string)Parameters["ReportCurrTypes"].Value;
            set => Parameters["ReportCurrTypes"].Value = value;
        }
        public bool DetailsByContracts
        {
            get => (bool)Parameters["DetailsByContracts"].Value;
            set => Parameters["DetailsByContracts"].Value = value;
        }
        public bool ShowLinks
        {
            get => (bool)Parameters["ShowLinks"].Value;
            set => Parameters["ShowLinks"].Value = value;
        }
        /// <summary>
        /// Parameter dialog for the view. The constructor lays out the controls and seeds them from
        /// the view's values or from defaults, DialogValidation checks the date, and ApplyParams
        /// writes every control back to the view.
        /// </summary>
        private class DataViewDialog : TradeDataViewParametersDialogWindow
        {
            private readonly PartnersRemains _dataView;
            private readonly DateEditControl _remDate;
            private readonly PartnerContractGroupControls _partnerContractControl;
            private readonly DropDownControl _repCurrType;
            private readonly CheckEditExt _detailsByContracts;
            private readonly CheckEditExt _showLinks;

            public DataViewDialog(PartnersRemains dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;

                Caption = dataView.InnerCaption;
                // The Reval suffix gives the dialog a separate name when the view was flagged
                // through ShowForReval.
                Name = dataView.Name + (dataView._isShowForReval ? "Reval" : "");
                HelpId = dataView.HelpId;

                var panel = AddHorizontalLayoutGroup(null);

                // The store-values button and the columns tab (at the end) are added only outside
                // refresh mode.
                if (!isRefreshMode)
                    AddStoreValuesButton(panel);

                _remDate = AddDateControl(panel, "Date", SME.Common.Resources.DateWord,
                        isRequired: true);
                // Starts from the view's Date when reusing parameters, and from the host's current
                // date otherwise.
                _remDate.EditValue = useParamValues ? dataView.Date : HostingEnvironment.CurrentDate;

                AddSpecialDateButton(panel, _remDate);

                var tabControl = AddTabControl(null);
                var tabPartner = AddTabedGroup(tabControl, SME.Common.Resources.General);

                var vPanel = AddVerticalLayoutGroup(tabPartner);
                _partnerContractControl = AddPartnerContractGroupControls();
                // After the partner and contract controls are built, their codes are copied from
                // the view only when reusing parameters.
                _partnerContractControl.ConstructDlgUI(vPanel, !useParamValues);
                if (useParamValues)
                {
                    _partnerContractControl.PartnerGroup.Code = dataView.PartnerGroup;
                    _partnerContractControl.PartnerCode.Code = dataView.PartnerCode;
                    _partnerContractControl.Contract.Code = dataView.Contract;
                    _partnerContractControl.ContractCurrCode.Code = dataView.CurrCode;

                }

                AddLine(tabPartner);

                _repCurrType = AddDropDownControl(tabPartner, "ReportCurrTypes", SME.Common.Resources.ReportCurr,
                                                  new SmartEnum(typeof(ReportCurrTypesSE)));
                // Without reused parameters, the currency type starts at "1", the same default the
                // view registers.
                _repCurrType.Code = useParamValues ? dataView.ReportCurrTypes : "1";
                _detailsByContracts = AddBooleanControl(tabPartner, "DetailsByContracts", Common.Resources.DetailByContrac);
                _detailsByContracts.EditValue = useParamValues ? dataView.DetailsByContracts : false;
                AddLine(tabPartner);
                _showLinks = AddBooleanControl(tabPartner, "ShowLinks", Common.Resources.ActivateLinksForCodeColumn, !useParamValues);
                _showLinks.EditValue = useParamValues ? dataView.ShowLinks : false;

                if (!isRefreshMode)
                    AddColumnsSelectionTab(tabControl, tabPartner, null);
            }

            /// <summary>
            /// Validity comes from CheckPeriodForActualness on the chosen date, then base
            /// validation runs. Any exception is reported and marks the dialog invalid instead of
            /// propagating.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    args.isValid = CheckPeriodForActualness(_remDate.EditValue.Value);
                    base.DialogValidation(args);
                }
                catch (Exception e)
                {
                    Settings.ErrorHandler(e, true);
                    args.isValid = false;
                }
            }

            /// <summary>
            /// Reads .Value on the nullable editors, so the date and both checkboxes must hold
            /// values; the date is a required control. Every field except ShowLinks then reaches
            /// the provider through ApplyParametersToDataProvider.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.Date = _remDate.EditValue.Value;
                _dataView.PartnerGroup = _partnerContractControl.PartnerGroup.Code;
                _dataView.PartnerCode = _partnerContractControl.PartnerCode.Code;
                _dataView.Contract = _partnerContractControl.Contract.Code;
                _dataView.CurrCode = _partnerContractControl.ContractCurrCode.Code;
                _dataView.ReportCurrTypes = _repCurrType.Code;
                _dataView.DetailsByContracts = _detailsByContracts.IsChecked.Value;
                _dataView.ShowLinks = _showLinks.IsChecked.Value;
            }

        }

    }
}
