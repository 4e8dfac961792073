/*
 * Provides a partner directory list with its parameter dialog, context-menu shortcuts, conditional
 * formatting and bulk-edit controls. The constructor registers the PartnerCode, Group and
 * ShowExtended parameters, and the typed properties read and write them. The nested dialog fills
 * those parameters from its controls, and ApplyParametersToDataProvider copies them into the
 * provider's Param before loading. Each row is joined to its cached partner item by PartCode.
 * Context functions read the focused row and open related windows for that partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView.Reports;
using QuataVik.SME.Trade.UI.Cache;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.UI.Services;
using ViewColumn = QuataVik.SME.Core.UI.DataViews.ViewColumn;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>Список - Контрагентов</summary>
    [DataView(10009)]
    public class Partners : TradeDirectoryDataView<PartnersWithLogDataProvider.DataRow, PartnersWithLogDataProvider.Param>
    {
        /// <summary>
        /// True when the partner directory extension definition has at least one data item; a
        /// missing definition or item list makes the comparison false. It decides whether the
        /// dialog uses tabs and offers column selection.
        /// </summary>
        private readonly bool _hasExtension;
        /// <summary>
        /// The view's own columns plus the partner cache columns. It is built once in the
        /// constructor and returned by PotentiallyColumns.
        /// </summary>
        private readonly List<ViewColumn> _potentiallyColumns;

        public Partners()
        {
            _hasExtension = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>()
                .Load(POTypeSE.Directory.Value, DirectoryTypeSE.Partner.Value)?.DataItems?.Count > 0;

            // The provider must be assigned before FillColumnsFromDataProvider, because the
            // columns are taken from it.
            DataProvider = new PartnersWithLogDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            // Parameter keys must match the strings used by the Group, PartnerCode and
            // ShowExtendedDialog properties, which index Parameters by these names.
            AddParameter(nameof(PartnerCode), Resources.Partner, string.Empty, string.Empty);
            AddParameter(nameof(Group), Resources.Group, string.Empty, string.Empty);
            AddParameter("ShowExtended", Resources.Extended, false, string.Empty);

            AddConditionalFormatting();

            // Filled after FillColumnsFromDataProvider, so Columns.ViewList already holds the
            // provider columns when copied.
            _potentiallyColumns = new List<ViewColumn>();
            _potentiallyColumns.AddRange(Columns.ViewList);
            _potentiallyColumns.AddRange(PartnerCache.GetDataViewColumns(Resources.Partner, string.Empty, ""));
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            // The creator, modifier and creation and modification date columns are visible only
            // while ShowExtended is set.
            dvp.Set_ColumnVisible(nameof(PartnersWithLogDataProvider.DataRow.CreatorName), ShowExtendedDialog);
            dvp.Set_ColumnVisible(nameof(PartnersWithLogDataProvider.DataRow.LastModifierName), ShowExtendedDialog);
            dvp.Set_ColumnVisible(nameof(PartnersWithLogDataProvider.DataRow.CreationDate), ShowExtendedDialog);
            dvp.Set_ColumnVisible(nameof(PartnersWithLogDataProvider.DataRow.LastModifyDate), ShowExtendedDialog);

            // PartCode ascending is only a default; a sort the user already applied is kept.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder(nameof(PartnersWithLogDataProvider.DataRow.PartCode), DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        protected override void SetCacheRow(ExtendableRow row)
        {
            var dataRow = row as PartnersWithLogDataProvider.DataRow;
            // Rows without a PartCode keep PartnerRow unset instead of looking up the cache with a
            // null key.
            if (dataRow!.PartCode != null)
            {
                dataRow.PartnerRow = TradeSettings.TradeCacheService.Partner.GetItem(dataRow.PartCode);
            }
        }

        public override short DirectoryType => DirectoryTypeSE.Partner.Value;

        protected override bool IsPOWindow => true;

        public override string HelpId => "Purchases_Lists_Partners";

        public override bool DialogSupported => true;

        /// <summary>
        /// A view shown as a transaction panel loads with no indication; otherwise indication is
        /// always shown.
        /// </summary>
        public override LoadIndication LoadingIndication => ShowAsTransactionPanel ? LoadIndication.None : LoadIndication.Always;

        public override bool AllowEditSelected => AllowEdit;
        public override bool AllowEditCodeOfDirectories => Settings.ParametersService.AllowEditCodeOfDirectories();

        public override List<ViewColumn> PotentiallyColumns => _potentiallyColumns;

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            // The accounts, contracts, reports and documents items need a focused row, because
            // their handlers open windows for that partner's PartCode. The PartnersMT item further
            // down is added regardless.
            if (ParentViewPanel.FocusedRow() != null)
            {
                // Each optional item appears only if the user may view the matching data provider;
                // the reports item has no permission check.
                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.PartnerAccountsInBank).AllowView)
                {
                    ParentViewPanel.AddContextFunction("ContextFunctions", nameof(OpenPartAccInBank), Resources.SettlementAccounts, OpenPartAccInBank);
                }

                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.PartContracts).AllowView)
                {
                    ParentViewPanel.AddContextFunction("ContextFunctions", "Contract", Resources.Contracts, OpenContracts);
                }

                ParentViewPanel.AddContextSeparator("ContextFunctions");
                ParentViewPanel.AddContextFunction("ContextFunctions", nameof(OpenPartnerReports), Resources.Reports, OpenPartnerReports, "report_16.svg");

                if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.AllDocumentsJournal).AllowView)
                {
                    ParentViewPanel.AddContextFunction("ContextFunctions", "Documents", Resources.Documents, OpenDocumentsJournal, "journal_16.svg");
                }
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.PartnersMT).AllowView)
            {
                ParentViewPanel.AddContextSeparator("ContextFunctions");
                ParentViewPanel.AddContextFunction("ContextFunctions", nameof(OpenPartnersMTDirectory),
                    TradeResources.PartnersMTDirectory, OpenPartnersMTDirectory);
            }
        }

        /// <summary>
        /// Returns quietly when there is no parent panel or no focused row. The same guard pattern
        /// is used by every handler below.
        /// </summary>
        void OpenPartAccInBank()
        {
            if (ParentViewPanel == null)
            {
                return;
            }

            var row = (PartnersWithLogDataProvider.DataRow)ParentViewPanel.FocusedRow();
            if (row != null)
            {
                var dialogPartnerAccountInBank = new PartnerAccountInBank() { PartnerCode = row.PartCode };
                dialogPartnerAccountInBank.Show(false);
            }
        }

        void OpenContracts()
        {
            if (ParentViewPanel == null)
            {
                return;
            }

            var row = (PartnersWithLogDataProvider.DataRow)ParentViewPanel.FocusedRow();
            if (row != null)
            {
                var dialogContracts = new Contracts() { PartnerCode = row.PartCode };
                dialogContracts.Show(false);
            }
        }

        void OpenPartnerReports()
        {
            if (ParentViewPanel == null)
            {
                return;
            }

            var row = (PartnersWithLogDataProvider.DataRow)ParentViewPanel.FocusedRow();

            if (row != null)
            {
                var partnerReports = new PartnerReports();
                // The report list is shown modally and centred, owned by the hosting environment
                // window.
                var dialogReportType = new ModalBrowser(partnerReports) { Owner = (System.Windows.Window)Settings.HostingEnvironment, WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen };
                if (dialogReportType.Show())
                {
                    // The selected row's value member is parsed as a short report type. For
                    // example, a value member of "10066" opens PartnersTurnOver.
                    short reportType = short.Parse(partnerReports.ValueMember(dialogReportType.SelectedRowIndex));
                    CreatePartnerReport(reportType, row.PartCode);
                }
            }
        }

        /// <summary>
        /// Opens the viewer matching reportType for one partner. The remains viewer uses the
        /// current date, and the others use the environment's DateBegin to DateEnd range. A type
        /// not listed here opens nothing.
        /// </summary>
        static void CreatePartnerReport(short reportType, string partCode)
        {
            switch (reportType)
            {
                case 10051:
                    new PartnersRemains() { PartnerCode = partCode, Date = Settings.HostingEnvironment.CurrentDate }.Show(true);

                    break;

                case 10066:
                    new PartnersTurnOver { PartnerCode = partCode, StartDate = Settings.HostingEnvironment.DateBegin, 
                               EndDate = Settings.HostingEnvironment.DateEnd }.Show(true);
                    
                    break;

                case 10052:
                    new PartnersOperations { PartnerCode = partCode, StartDate = Settings.HostingEnvironment.DateBegin, 
                               EndDate = Settings.HostingEnvironment.DateEnd }.Show(true);

                    break;

                case 10070:
                    new PartnerTAccountReportViewer(null) { PartnerCode = partCode, DateBegin = Settings.HostingEnvironment.DateBegin, 
                        DateEnd = Settings.HostingEnvironment.DateEnd }.Show(true, true);
                    break;

                case 10057:
                    new SalesAnalysis { PartnerCode = partCode, StartDate = Settings.HostingEnvironment.DateBegin,
                               EndDate = Settings.HostingEnvironment.DateEnd }.Show(true);

                    break;
            }
        }

        void OpenDocumentsJournal()
        {
            if (ParentViewPanel == null)
            {
                return;
            }

            var row = (PartnersWithLogDataProvider.DataRow)ParentViewPanel.FocusedRow();
            if (row != null)
            {
                // The journal is filtered to the focused partner and to the environment's current
                // date range.
                var documentsJournal = new AllDocumentsJournalDataView
                {
                    StartDate = Settings.HostingEnvironment.DateBegin,
                    EndDate = Settings.HostingEnvironment.DateEnd,
                    PartnerCode = row.PartCode
                };
                documentsJournal.Show(true);
            }
        }

        void OpenPartnersMTDirectory()
        {
            if (ParentViewPanel == null)
            {
                return;
            }

            var row = (PartnersWithLogDataProvider.DataRow)ParentViewPanel.FocusedRow();
            if (row != null)
            {
                var partnersMT = new PartnersGoods { PartCode = row.PartCode };
                partnersMT.Show(false, false, null, true);
            }
        }

        /// <summary>
        /// Each call creates a new dialog bound to this view; useParamValues decides whether its
        /// controls start from the current parameters or empty.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Fills the parameters without showing a dialog. It builds a refresh-mode dialog, then
        /// LoadValues and ApplyParams move the loaded control values into this view's parameters.
        /// </summary>
        public void LoadParams()
        {
            DataViewDialog dialog = (DataViewDialog)CreateDialog(false, true);
            dialog.LoadParams();
        }

        /// <summary>
        /// Must run before loading so the provider filters by the current dialog choices. The Param
        /// fields carry the same names as the view parameters.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ShowExtended = ShowExtendedDialog;
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.Group = Group;
        }

        #region Properties

        public string Group
        {
            get { return (string)Parameters[nameof(Group)].Value; }
            set { Parameters[nameof(Group)].Value = value; }
        }

        public string PartnerCode
        {
            get { return (string)Parameters[nameof(PartnerCode)].Value; }
            set { Parameters[nameof(PartnerCode)].Value = value; }
        }

        public bool ShowExtendedDialog
        {
            // Convert.ToBoolean turns the stored value into a bool; the parameter is registered
            // with false as its initial value.
            get { return Convert.ToBoolean(Parameters["ShowExtended"].Value); }
            set { Parameters["ShowExtended"].Value = value; }
        }

        #endregion

        /// <summary>
        /// Builds a filter expression that matches B2BStatusName against the caption of each listed
        /// state value that PartnerStatusInB2BSE recognizes. Values it does not recognize are
        /// skipped.
        /// </summary>
        private static string PartnerB2BStateExpression
        {
            get {
                var states = new List<byte>
                {
                    3, 5, 6, 7, 8, 9, 10, 11, 14, 254
                };

                var stb = new StringBuilder();
                foreach (var state in states)
                {
                    if (PartnerStatusInB2BSE.TryFromValue(state, out var b2BState))
                    {
                        // Each clause ends with " or ", so the clauses join into one disjunction.
                        stb.Append($"[{nameof(PartnersWithLogDataProvider.DataRow.B2BStatusName)}] = '{b2BState.Caption}' or ");
                    }
                }

                // Drops the final four characters, the trailing " or ". Two clauses
                // "[B2BStatusName] = 'X' or [B2BStatusName] = 'Y' or " become "... = 'X' or
                // [B2BStatusName] = 'Y'".
                return stb.ToString().Left(stb.Length - 4);
            }
        }

        /// <summary>
        /// Adds two fixed rules that share one expression and one custom foreground colour. The
        /// expression tests B2BStatusName, so when a row matches, both its TaxCode and its status
        /// cells get the colour.
        /// </summary>
        private void AddConditionalFormatting()
        {
            var customFormat = new UserDefinedFormat { ForegroundColor = "#E50000" };

            var UITileNumber = new AsCondititionFormat
            {
                Expression = PartnerB2BStateExpression, 
                FieldName = nameof(PartnersWithLogDataProvider.DataRow.TaxCode), 
                FormatName = "Custom",
                CustomFormat = customFormat,
                IsFixed = true
            };

            var UITileName = new AsCondititionFormat
            {
                Expression = PartnerB2BStateExpression, 
                FieldName = nameof(PartnersWithLogDataProvider.DataRow.B2BStatusName),
                FormatName = "Custom",
                CustomFormat = customFormat, 
                IsFixed = true
            };

            this.ConditionalFormattingList.AddRange([UITileNumber, UITileName]);
        }

        /// <summary>
        /// Adds bulk-edit controls after the base ones. The partner group dropdown writes the Type
        /// field, two checkboxes write Supplier and Customer, and a dropdown of GenderSE values
        /// writes Sex.
        /// </summary>
        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);

            var groups = new PartnerGroups();
            dialog.AddChangeDemandDropDownControl(nameof(PartnersWithLogDataProvider.DataRow.Type), Resources.Group, groups);

            dialog.AddChangeDemandBooleanControl(nameof(PartnersWithLogDataProvider.DataRow.Supplier), Resources.Supplier);
            dialog.AddChangeDemandBooleanControl(nameof(PartnersWithLogDataProvider.DataRow.Customer), Resources.Buyer);

            var sexes = new SmartEnum(typeof(GenderSE));
            dialog.AddChangeDemandDropDownControl(nameof(PartnersWithLogDataProvider.DataRow.Sex), Resources.Sex, sexes);
        }

        private class DataViewDialog : DataViewParametersDialogWindow
        {
            /// <summary>
            /// The owning view. Its parameters are filled from the controls in ApplyParams.
            /// </summary>
            private readonly Partners _dataView;
            /// <summary>
            /// The next two controls exist only when the view is not shown as a transaction panel,
            /// and ApplyParams reads them under the same condition.
            /// </summary>
            private readonly DropDownControl _group;
            private readonly MultiSelectDropDownControl _partner;
            private readonly CheckEditExt _showExpandedDialog;
            /// <summary>
            /// Source for the partner dropdown. Its PartType follows the selected group, which
            /// narrows the partners offered.
            /// </summary>
            private readonly PartnersFilter _partners;

            public void LoadParams()
            {
                this.LoadValues();
                ApplyParams(false, true);
            }

            public DataViewDialog(Partners dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                this._dataView = dataView;
                this.Caption = _dataView.Caption;
                bool showAsTransactionPanel = _dataView.ShowAsTransactionPanel;
                // The panel variant gets a distinct Name, with "Panel" appended.
                this.Name = _dataView.Name + (showAsTransactionPanel ? "Panel" : "");

                _partners = new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption);

                var buttonLayout = this.AddHorizontalLayoutGroup();

                // Without an extension, tabControl and generalTabLayout stay null, and the
                // controls below are passed a null layout.
                var tabControl = _dataView._hasExtension ? this.AddTabControl() : null;
                var generalTabLayout = _dataView._hasExtension ? this.AddTabedGroup(tabControl, CommonResources.General) : null;

                // The store-values button is offered outside refresh mode, and always in panel
                // mode.
                if (!isRefreshMode || showAsTransactionPanel)
                {
                    this.AddStoreValuesButton(buttonLayout);
                }

                if (!showAsTransactionPanel)
                {
                    // The group dropdown goes to the General tab when tabs exist, or to the button
                    // row otherwise.
                    _group = this.AddDropDownControl(_dataView._hasExtension ? generalTabLayout : buttonLayout, nameof(PartnersWithLogDataProvider.Param.Group), CommonResources.Group,
                        new PartnerGroups(), false, false, !useParamValues);

                    _group.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Group_EditValueChanged).Handler;
                    // With useParamValues the controls start from the view's current Group and
                    // PartnerCode; otherwise they start empty.
                    _group.Code = useParamValues ? dataView.Group : string.Empty;

                    _partner = this.AddMultiSelectDropDownControl(generalTabLayout, nameof(dataView.PartnerCode), CommonResources.Partner, _partners, false, !useParamValues);
                    _partner.SelectedString = useParamValues ? dataView.PartnerCode : string.Empty;

                    this.AddLine(generalTabLayout);
                }

                _showExpandedDialog = this.AddBooleanControl(generalTabLayout, "ShowExtended", CommonResources.Extended);
                // Checked only when current values are used and the view's ShowExtended is already
                // set.
                _showExpandedDialog.IsChecked = useParamValues && dataView.ShowExtendedDialog;

                // Column selection is added only outside refresh mode and only when the tab
                // control exists, which requires an extension.
                if (!isRefreshMode && _dataView._hasExtension)
                {
                    this.AddColumnsSelectionTab(tabControl, generalTabLayout, null);
                }
            }

            private void Group_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Handles the group dropdown. Its new value becomes the partner filter's PartType,
                // so the partner list shows that group.
                if (e.OldValue != e.NewValue)
                {
                    _partners.PartType = (string)e.NewValue;
                }
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // ShowExtended is always written back. PartnerCode and Group are written only
                // outside panel mode, since only then were their controls created.
                _dataView.ShowExtendedDialog = _showExpandedDialog.IsChecked.Value;

                if (!_dataView.ShowAsTransactionPanel)
                {
                    _dataView.PartnerCode = _partner.SelectedString;
                    _dataView.Group = _group.Code;
                }
            }
        }
    }
}
