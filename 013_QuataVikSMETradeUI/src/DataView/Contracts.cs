/*
 * Shows the list of partner contracts, optionally narrowed to one partner by the PartnerCode
 * parameter. That parameter is passed to ContractsDataProvider before loading, and it also sets
 * the caption and decides which partner columns are shown. Bonus columns and group-edit fields
 * follow the bonus settings read from the parameters service. The discount-server actions in the
 * context menu appear only when bonus use and the discount-server connection are both enabled.
 * Export, compare and edit work from the grid's selected or focused rows and call
 * DiscountServerService. ID-card printing copies the chosen rows into PartnerContractInfo items
 * and hands them to a nested dialog that asks for a template, and for zero or one row also a
 * partner and contract, before printing through the template substitution service.
 */
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Other;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView.Directories.DiscountServer;
using QuataVik.SME.Trade.UI.Directory;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Windows.Input;
using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// "Договорные (контракты) партнеров - список" View
    /// </summary>
    [DataView(DataProviderTypeSE.PartContractsConst)]
    public class Contracts : TradeDirectoryDataView<ContractsDataProvider.DataRow, ContractsDataProvider.Param>
    {
        public override short DirectoryType => DirectoryTypeSE.Contract;

        public override bool AllowExport => true;

        public override string HelpId => "Purchases_Lists_Partnerssublists_contracts";

        /// <summary>
        /// Evaluated once, when the instance is constructed, so a later change of either setting is
        /// not seen by the context menu, Edit or EditSelected. It is true only when bonus use and
        /// the discount-server connection are both enabled.
        /// </summary>
        private readonly bool _useDiscountServer = ParametersExtensions.UseBonus(Settings.ParametersService) && ParametersExtensions.ConnectTob2bquatavikDiscountServer(Settings.ParametersService);

        public Contracts() : base()
        {
            // The provider is assigned before the next call, which takes the grid columns from it.
            DataProvider = new ContractsDataProvider(TradeSettings.CreateTradeClient());

            FillColumnsFromDataProvider();

            // Registers the parameter that the PartnerCode property reads and writes by name. The
            // name passed here must match nameof(PartnerCode), or the property's indexer lookup
            // will not find the entry.
            AddParameter("PartnerCode", CommonResources.Partner, string.Empty, "", true);
        }

        /// <summary>
        /// With no partner filter this returns the generic contracts title. Otherwise the partner
        /// is looked up in the trade cache by code, and its code and name are formatted into the
        /// PartnerContracts text.
        /// </summary>
        public override string Caption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(PartnerCode))
                    return CommonResources.Contracts;

                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode, false);
                return string.Format(Resources.PartnerContracts, partner.PartCode, partner.Caption);
            }
        }

        /// <summary>
        /// Group editing of the selected rows is allowed whenever AllowOperation allows it.
        /// </summary>
        public override bool AllowEditSelected => AllowOperation;

        public override LoadIndication LoadingIndication => LoadIndication.Always;

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // When the list is filtered to one partner, every row belongs to that partner, so the
            // six partner columns are hidden.
            if (!string.IsNullOrWhiteSpace(PartnerCode))
            {
                dvp.Set_ColumnVisible("PartnerCode", false);
                dvp.Set_ColumnVisible("PartnerName", false);
                dvp.Set_ColumnVisible("PartnerTaxCode", false);
                dvp.Set_ColumnVisible("PartnerPhone", false);
                dvp.Set_ColumnVisible("PartnerGroup", false);
                dvp.Set_ColumnVisible("PartnerGroupName", false);
            }

            // With bonuses off, all three bonus columns are hidden. With bonuses on, a
            // percent-based bonus type hides Point and any other type hides Bonus, so exactly one
            // of the two stays visible.
            if (!ParametersExtensions.UseBonus(Settings.ParametersService))
            {
                dvp.Set_ColumnVisible("Bonus", false);
                dvp.Set_ColumnVisible("Point", false);
                dvp.Set_ColumnVisible("ExportedToDiscountServer", false);
            }
            else
            {
                if (ParametersExtensions.BonusType(Settings.ParametersService) == BonusTypeSE.ByPercent)
                {
                    dvp.Set_ColumnVisible("Point", false);
                }
                else
                {
                    dvp.Set_ColumnVisible("Bonus", false);
                }

                // 'Экспортирована на сервер скидок' - служебная информация,
                // выводим только если к серверу подключены
                if (!ParametersExtensions.ConnectTob2bquatavikDiscountServer(Settings.ParametersService))
                {
                    dvp.Set_ColumnVisible("ExportedToDiscountServer", false);
                }
            }

            // The default sort is applied only while the panel has no sort, so a sort the user
            // chose is kept. Rows are ordered by partner code, then default contracts first
            // (IsDefault descending puts true ahead of false), then by contract.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("PartnerCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("IsDefault", DevExpress.Data.ColumnSortOrder.Descending);
                dvp.Set_ColumnSortOrder("Contract", DevExpress.Data.ColumnSortOrder.Ascending);
            }

            // Links the partner code and name columns to the partner directory.
            Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Partner, "PartnerCode", "PartnerName");
        }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            DataViewPanel currentViewPanel = HostingEnvironment.CurrentViewPanel;
            // Print ID card is added whenever a current panel exists. The B2b group and its two
            // functions are added only when _useDiscountServer is true.
            currentViewPanel?.AddContextFunction("ContextFunctions", nameof(PrintIdCard), Resources.PrintIDCard, PrintIdCard);


            if (_useDiscountServer)
            {
                currentViewPanel.AddContextMenuGroup("B2b",
                 CommonResources.b2bSystem,
                 "cloud_16.svg");
                currentViewPanel.AddContextFunction("B2b",
                                                    nameof(ExportToDiscountServer),
                                                    Resources.ExportToDiscountServer,
                                                    ExportToDiscountServer);
                currentViewPanel.AddContextFunction("B2b",
                                                    nameof(CompareWithDiscountServer),
                                                    Resources.CompareWithDiscountServer,
                                                    CompareWithDiscountServer);
            }
        }

        /// <summary>
        /// Collects the card numbers of selected or focused rows that are bonus cards with a
        /// non-blank number, skipping null rows. It then opens the comparison view with the numbers
        /// joined by commas; for example, cards 1001 and 1002 give "1001,1002". If no row
        /// qualifies, it throws ASException with the NoneOfContractsIsBonusCard message instead of
        /// opening an empty view.
        /// </summary>
        private void CompareWithDiscountServer()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            List<string> discountCards = new List<string>();
            foreach (var row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<ContractsDataProvider.DataRow>())
            {
                if (row is null) continue;

                if (row.IsBonusCard && !string.IsNullOrWhiteSpace(row.DiscountCard))
                {
                    discountCards.Add(row.DiscountCard);
                }
            }

            // The wait cursor is reset before either branch, so the exception thrown below does
            // not leave it showing.
            Mouse.OverrideCursor = null;

            if (discountCards.Count > 0)
            {
                var window = new BonusCardsComparisonDataView
                {
                    CardNumbers = string.Join(",", discountCards)
                };
                window.Show();
            }
            else
            {
                throw new ASException(Resources.NoneOfContractsIsBonusCard);
            }
        }

        /// <summary>
        /// Tries every selected or focused row and skips rows that do not qualify without any
        /// message. The completion message is shown only if at least one row was actually exported.
        /// </summary>
        private void ExportToDiscountServer()
        {
            bool exported = false;

            Mouse.OverrideCursor = Cursors.Wait;

            foreach (ContractsDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<ContractsDataProvider.DataRow>())
            {
                if (ExportCardToDiscountServer(row))
                {
                    exported = true;
                }
            }

            Mouse.OverrideCursor = null;

            if (exported)
            {
                MessageBox.Show(CommonResources.ChangeRequestCompleted, Resources.ExportToDiscountServer);
            }
        }

        /// <summary>
        /// A row qualifies only if it is a bonus card with a non-blank number and is not yet marked
        /// as exported, so running the export twice on the same rows sends nothing the second time.
        /// The card is first created on the discount server, then the contract is flagged as
        /// exported through the trade client, and then the grid row is refreshed by its key of
        /// contract and partner id so that the ExportedToDiscountServer column shows the new state.
        /// </summary>
        private static bool ExportCardToDiscountServer(ContractsDataProvider.DataRow row)
        {
            if (row.IsBonusCard && !string.IsNullOrWhiteSpace(row.DiscountCard) && !row.ExportedToDiscountServer)
            {
                DiscountServerService.CreateCardInfo(row);
                TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(row.PartnerId, row.Contract, exportedToDiscountServer: true);
                HostingEnvironment.CurrentViewPanel.Update(new ContractsDataProvider.DataRow.Key { Contract = row.Contract, PartnerId = row.PartnerId });

                return true;
            }

            return false;
        }

        protected override void ApplyParametersToDataProvider()
        {
            // Copies the filter value into the provider's parameters so that loading returns only
            // that partner's contracts, or all contracts when the value is empty.
            ParametersProvider.PartnerCode = PartnerCode;
        }

        #region Add & Edit

        public override void Add()
        {
            // The new contract's partner is taken from the focused row when there is one and falls
            // back to the partner filter otherwise. Adding from one partner's list therefore
            // preselects that partner.
            ContractDialogWindow DlgContract = new ContractDialogWindow(DialogWindowMode.NewMode)
            {
                DVPId = HostingEnvironment.CurrentViewPanel.Id
            };

            ContractsDataProvider.DataRow focusedRow = (ContractsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (focusedRow != null)
                DlgContract.Directory.PartCode = focusedRow.PartnerCode;
            else
                DlgContract.Directory.PartCode = PartnerCode;

            DlgContract.ShowDialog();

        }

        public override void Edit()
        {
            base.Edit();

            // The focused row is read after base.Edit returns, so the card number and bonus sent
            // are the values the grid holds at that point.
            var row = (ContractsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();

            // Only a focused bonus card with a number that was already exported is updated on the
            // server; a card that was never exported must be sent with ExportToDiscountServer
            // instead.
            if (row is not null &&
                _useDiscountServer &&
                row.IsBonusCard &&
                row.ExportedToDiscountServer &&
                !string.IsNullOrWhiteSpace(row.DiscountCard))
            {
                try
                {
                    CardUpdateRequest discountCard = new()
                    {
                        CardNumber = row.DiscountCard,
                        BonusPercent = row.Bonus
                    };
                    DiscountServerService.UpdateCardInfo(discountCard);
                }
                catch
                {
                    // Если не удалось обновить на сервере, то, для простоты, не делаем ничего
                }
            }
        }

        /// <summary>
        /// Adds the fields offered in the group-edit dialog. The bonus card flag and one bonus
        /// field appear only when bonuses are enabled: Bonus labelled with the percent sign for the
        /// percent-based type, otherwise Point labelled with the unit. This is the same choice
        /// BeforeLoadData makes for the grid columns. The price type, discount, receivables and
        /// bonus card validity fields are always offered.
        /// </summary>
        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);

            if (ParametersExtensions.UseBonus(Settings.ParametersService))
            {
                DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "IsBonusCard", Resources.BonusCard);
                if (ParametersExtensions.BonusType(Settings.ParametersService) == BonusTypeSE.ByPercent)
                {
                    DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Bonus", string.Format(Resources.Bonus, Resources.PercentSymbol), 6, 2, false, true);
                }
                else
                {
                    DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "Point", string.Format(Resources.Bonus, CommonResources.Unit), 16, 2, false, true);
                }
            }

            DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "PriceType", Resources.PriceType, new DropDown.PriceTypes(""));
            DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "DiscountPercent", $"{Resources.Discount} (%)", 6, 2, false, true);
            DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "ControlReceivables", Resources.ControlReceivables);
            DialogChangeDemandControls.AddChangeDemandNumericControl(dialog, "ReceivablesLimit", Resources.ReceivablesLimit, 16, 2, false, false);
            DialogChangeDemandControls.AddChangeDemandBooleanControl(dialog, "BonusCardCanceled", Resources.BonusCardCanceled);
            DialogChangeDemandControls.AddChangeDemandDateEditControl(dialog, "BonusCardValidPeriodStart", Resources.BonusCardValidationPeriod + " - " + CommonResources.BeginOfPeriodShort);
            DialogChangeDemandControls.AddChangeDemandDateEditControl(dialog, "BonusCardValidPeriodEnd", Resources.BonusCardValidationPeriod + " - " + CommonResources.EndOfPeriodShort);
        }

        /// <summary>
        /// After the base group edit, each selected row (not the focused one) that is an exported
        /// bonus card with a number is sent to the discount server in turn. A failure for one card
        /// is swallowed and the loop goes on to the next.
        /// </summary>
        public override void EditSelected()
        {
            base.EditSelected();

            foreach (ContractsDataProvider.DataRow selectedRow in HostingEnvironment.CurrentViewPanel.GetSelectedRows<ContractsDataProvider.DataRow>())
            {
                if (_useDiscountServer &&
                    selectedRow.IsBonusCard &&
                    selectedRow.ExportedToDiscountServer &&
                    !string.IsNullOrWhiteSpace(selectedRow.DiscountCard))
                {
                    try
                    {
                        CardUpdateRequest discountCard = new()
                        {
                            CardNumber = selectedRow.DiscountCard,
                            BonusPercent = selectedRow.Bonus
                        };
                        DiscountServerService.UpdateCardInfo(discountCard);
                    }
                    catch
                    {
                        // Если не удалось обновить на сервере, то, для простоты, не делаем ничего
                    }
                }
            }
        }
        #endregion

        #region Filter parameters

        /// <summary>
        /// The value is kept in the parameter collection rather than in a field, so the value set
        /// here is the one that ApplyParametersToDataProvider, Caption, BeforeLoadData and Add
        /// read.
        /// </summary>
        public string PartnerCode
        {
            get => (string)Parameters[nameof(PartnerCode)].Value;
            set => Parameters[nameof(PartnerCode)].Value = value;
        }
        #endregion

        #region Print ID card

        /// <summary>
        /// Печать шаблона идентификационной карты
        /// </summary>
        private void PrintIdCard()
        {
            // Each selected or focused row is copied field by field into a PartnerContractInfo, in
            // the order the panel returns them. The list is empty when no row is selected or
            // focused, and then the dialog asks the user to choose a partner and contract.
            List<ContractsDataProvider.DataRow> contracts = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<ContractsDataProvider.DataRow>();
            List<PartnerContractInfo> data = new List<PartnerContractInfo>();
            foreach (ContractsDataProvider.DataRow row in contracts)
            {
                PartnerContractInfo info = new PartnerContractInfo
                {
                    PartID = row.PartnerId,
                    PartCaption = row.PartnerName,
                    PartCode = row.PartnerCode,
                    PartTaxCode = row.PartnerTaxCode,
                    PartPhone = row.PartnerPhone,
                    PartGroup = row.PartnerGroup,
                    PartGroupName = row.PartnerGroupName,
                    PartIsCustomer = row.PartnerIsCustomer,
                    PartIsSupplier = row.PartnerIsSupplier,
                    Contract = row.Contract,
                    Caption = row.Name,
                    CurrCode = row.CurrCode,
                    PriceType = row.PriceType,
                    Limit = row.Limit,
                    Percent = row.Percent,
                    DiscountCard = row.DiscountCard,
                    IsBonusCard = row.IsBonusCard,
                    Bonus = row.Bonus,
                    Point = row.Point,
                    ControlReceivables = row.ControlReceivables,
                    ReceivablesLimit = row.ReceivablesLimit,
                    IsDefault = row.IsDefault,
                    ContractDate = row.ContractDate,
                    Description = row.Description,
                    BonusCardValidPeriodEnd = row.BonusCardValidPeriodEnd,
                    BonusCardValidPeriodStart = row.BonusCardValidPeriodStart,
                    BonusCardCanceled = row.BonusCardCanceled,
                    ExportedToDiscountServer = row.ExportedToDiscountServer
                };
                data.Add(info);
            }
            PrintIDCardWindow window = new PrintIDCardWindow(data);
            window.Invoke();
        }

        /// <summary>
        /// Asks for a print template and, when at most one contract was passed in, for the partner
        /// and contract to print. _partCode and _partContract hold the values the dialog opened
        /// with, so that after OK it can tell whether the user picked something else.
        /// </summary>
        private class PrintIDCardWindow : DialogWindow
        {
            private readonly List<PartnerContractInfo> _selectedContracts;
            private DropDownControl _template;
            private DropDownControl _partner;
            private DropDownControl _contract;
            private string _partCode;
            private string _partContract;

            public PrintIDCardWindow(List<PartnerContractInfo> selectedContracts) : base(null)
            {
                _selectedContracts = selectedContracts;
                _partCode = string.Empty;
                _partContract = string.Empty;
            }

            internal void Invoke()
            {
                this.Caption = TradeResources.PrintIDCard;
                this.Name = "DlgPrintIDCard";
                this.HelpId = "Sales_Lists_Contracts_PrintIDCard";

                #region LayoutManager

                LayoutGroup groupHorizontal = AddHorizontalLayoutGroup();
                // The partner and contract pickers are shown only for zero or one contract. For
                // several contracts, the passed list is printed unchanged and only the template is
                // asked for.
                if (_selectedContracts.Count <= 1)
                {
                    _partner = AddDropDownControl(groupHorizontal, "PartCode", CommonResources.Partner, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false), true, false, false, true, 8);
                    // Whenever the partner changes, the contract drop-down is reloaded with that
                    // partner's contracts.
                    _partner.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Partner_EditValueChanged).Handler;
                    _contract = AddDropDownControl(null, "Contract", CommonResources.Contract, new DropDown.Contracts("", "", false, false, false, false, false), true, false, false, true, 8);
                    AddStoreValuesButton(groupHorizontal);
                    // In the other branch the group is kept, so there the template control sits in
                    // the same horizontal row as the store-values button.
                    groupHorizontal = null; // Вертикальное направление            
                    if (_selectedContracts.Count == 1)
                    {
                        // For exactly one passed contract, both pickers start on that contract and
                        // the initial values are remembered for the comparison after OK.
                        _partCode = _selectedContracts[0].PartCode;
                        _partContract = _selectedContracts[0].Contract;
                        _partner.Code = _partCode;
                        _contract.Code = _partContract;
                    }
                }
                else
                {
                    AddStoreValuesButton(groupHorizontal);
                }

                _template = AddDropDownControl(groupHorizontal,
                                               "Template",
                                               CommonResources.PrintTemplate,
                                               new Template(short.Parse(PrintTemplateDocumentTypeSE.IDCard),
                                                            null), true, false, true, true, -1);

                SetFocusOnActivation = _template;

                #endregion

                // Printing happens only when ShowDialog returns true.
                if ((bool)this.ShowDialog())
                {
                    // The list is rebuilt from the trade cache only when both the partner code and
                    // the contract code differ from the values the dialog opened with. With zero
                    // contracts passed, both values start empty, so any chosen pair replaces the
                    // empty list. If the partner is not found in the cache, the list is left
                    // unchanged.
                    if (_selectedContracts.Count <= 1 && _partner.Code != _partCode && _contract.Code != _partContract)
                    {
                        PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(_partner.Code, false);
                        if (partner is not null)
                        {
                            PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(partner, _contract.Code, false);
                            _selectedContracts.Clear();
                            _selectedContracts.Add(new PartnerContractInfo(partner, contract));
                        }
                    }
                    PrintIDCard();
                }
            }

            private void PrintIDCard()
            {
                // Prefix and Suffix are read from the MCRInfo instance. The contract list and the
                // chosen template code go to the template substitution service, which is resolved
                // from the service provider at print time.
                IDCard printElement = new IDCard
                {
                    Caption = TradeResources.PrintIDCard,
                    ContractsList = _selectedContracts,
                    Prefix = MCRInfo.GetInstance().Prefix,
                    Suffix = MCRInfo.GetInstance().Suffix,
                };

                Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>()
                               .PrintPreview(printElement, PrintMode.Print, _template.Code);
            }

            private void Partner_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // A blank partner leaves the contract drop-down showing its current list.
                if (!string.IsNullOrWhiteSpace(_partner.Code))
                {
                    DropDown.Contracts newView = new DropDown.Contracts(_partner.Code, "", false, false, false, false, false);
                    _contract.DataView = newView;
                }
            }
        }

        #endregion Print ID card
    }
}
