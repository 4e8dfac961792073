/*
 * Edits one partner directory record in a window. ConstructUI builds the header fields, a General
 * tab, and three grids for contracts, settlement accounts and additional business addresses. Each
 * grid is backed by an observable list that LoadDataToControls fills with copies of the PO rows,
 * and FillDocument copies those lists back into PO before a store. The grid event handlers change
 * the lists directly, and they keep rules such as a single default row, contract numbering, and
 * which bonus and receivables columns can be edited. Other handlers pull partner data from the B2B
 * service by tax code or name, compare it with the stored values, and write discount-card numbers
 * read from a card reader or scanner into contracts. BeforeStore asks the user to confirm when
 * other partners have the same identifiers, and AfterStore pushes bonus percentages to the
 * discount server.
 */
using QuataVik.b2b.V2;
using QuataVik.Cloud.Client.Discount;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Directories.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryDocumentWindow(Trade.Common.SmartEnums.DirectoryTypeSE.PartnerConst)]
    public partial class PartnerDocumentWindow : DirectoryDocumentWindow<Partner>
    {
        #region documentControls

        // General group

        private ButtonEditExt _taxCode;
        /// <summary>
        /// _b2bButton and _b2bTaxCodeButton both sit on the tax-code editor. _b2bButton opens the
        /// side-by-side comparison with the B2B record, and _b2bTaxCodeButton fills the form from
        /// that record. _b2bCaptionButton does the fill by name on the name editor.
        /// </summary>
        private DevExpress.Xpf.Editors.ButtonInfo _b2bButton;
        private DevExpress.Xpf.Editors.ButtonInfo _b2bTaxCodeButton;
        private ButtonEditExt _name;
        private DevExpress.Xpf.Editors.ButtonInfo _b2bCaptionButton;
        private TextEditExt _fullCaption;
        /// <summary>
        /// Partner group drop-down bound to Partner.Type; its list comes from a PartnerGroups data
        /// view.
        /// </summary>
        private DropDownControl _type;        
        /// <summary>
        /// Supplier and customer flags are not left to the base binding alone: FillDocument writes
        /// them into PO explicitly through IsChecked.Value.
        /// </summary>
        private CheckEditExt _supplier;
        private CheckEditExt _customer;
        private TextEditExt _address;
        private TextEditExt _businessAddress;
        private TextEditExt _managerFIO;
        private ComboBoxEditExt _managerPost;
        private TextEditExt _chAccFIO;
        private ComboBoxEditExt _chAccPost;
        /// <summary>
        /// Created only under Armenian localization and null otherwise, so every use must repeat
        /// the localization check, as OnNewAfterSave does.
        /// </summary>
        private TextEditExt _partStateRegister;
        private DropDownControl _idDocType;
        private TextEditExt _passportNum;
        private DropDownControl _sex;
        private DateEditControl _birthDate;
        private TextEditExt _mainAim;
        private TextEditExt _phone;
        private TextEditExt _email;

        // Contracts group

        private DocumentGridControl _contractsGrid;
        private DevExpress.Xpf.Grid.TableView _contractsTableView;
        /// <summary>
        /// Working copy of the partner's contracts. ConstructUI creates it empty,
        /// LoadDataToControls refills it from PO and binds it, the grid handlers edit it directly,
        /// and FillDocument copies it back into PO.
        /// </summary>
        private ObservableCollection<PartnerContractRow> _contractsList;

        // Accounts group

        private DocumentGridControl _settlementAccountsGrid;
        private DevExpress.Xpf.Grid.TableView _settlementAccountsTableView;
        /// <summary>
        /// Working copy of the settlement accounts, loaded and saved like the contracts. It also
        /// receives accounts merged in from a B2B lookup and is shown read-only in the comparison
        /// dialog.
        /// </summary>
        private ObservableCollection<PartnerSettlementAccount> _settlementAccountsList;

        // Additional business addresses

        private DocumentGridControl _businessAddressesGrid;
        private DevExpress.Xpf.Grid.TableView _businessAddressesTableView;
        /// <summary>
        /// Holds only the non-default business addresses: both LoadDataToControls and FillDocument
        /// skip rows whose IsDefault is set.
        /// </summary>
        private ObservableCollection<PartnerBusinessAddressRow> _businessAddressesList;

        /// <summary>
        /// Column references are kept so that handlers can compare e.Column by reference and switch
        /// ReadOnly on individual columns when the focused row changes.
        /// </summary>
        private DocumentGridColumn _contractCodeColumn;
        private DocumentGridColumn _contractCurrCodeColumn;
        private DocumentGridColumn _contractPriceTypeColumn;
        /// <summary>
        /// These two columns exist only when _useBonus is true and are null otherwise, so every
        /// access to them sits behind a _useBonus check.
        /// </summary>
        private DocumentGridColumn _isBonusCardColumn;
        private DocumentGridColumn _bonusColumn;
        private DocumentGridColumn _controlReceivablesColumn;
        private DocumentGridColumn _contractValidPeriodStartColumn;
        private DocumentGridColumn _contractValidPeriodEndColumn;
        private DocumentGridColumn _contractCanceledColumn;
        /// <summary>
        /// Editable only for contracts with ControlReceivables set; the focus and cell-change
        /// handlers keep this in step.
        /// </summary>
        private DocumentGridColumn _receivablesLimitColumn;
        private DocumentGridColumn _defaultContractColumn;
        private DocumentGridColumn _settlementAccountColumn;
        private DocumentGridColumn _defaultSettlAccColumn;

        #endregion

        #region ribbonControlItems

        /// <summary>
        /// Created on first need by AddRibbonPageGroupJournals and then reused.
        /// </summary>
        private DevExpress.Xpf.Ribbon.RibbonPageGroup _ribbonPageGroupJournals;

        /// <summary>
        /// Report and directory buttons. ReportBarButtonItem instances are keyed by a data-provider
        /// type and get their parameters from SetReportBarButtonsProperties, except
        /// _barButtonJumpTo, which gets them in LoadDataToControls.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPartnerChangeRequest;
        private ReportBarButtonItem _barButtonSalesAnalysis;
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPartnerCard;
        private ReportBarButtonItem _barButtonPartnerRemains;
        private ReportBarButtonItem _barButtonPartnerTurn;
        private ReportBarButtonItem _barButtonPartnerOpJournal;
        private ReportBarButtonItem _barButtonDocumentsJournal;
        private ReportBarButtonItem _barButtonPartAccInBank;
        private ReportBarButtonItem _barButtonPartContracts;
        private ReportBarButtonItem _barButtonPartnersMT;

        #endregion

        /// <summary>
        /// Group for the partner's sub-directory buttons, created on first need by
        /// AddRibbonPageGroupSubDirectories.
        /// </summary>
        protected DevExpress.Xpf.Ribbon.RibbonPageGroup _ribbonPageGroupSubDirectories;

        /// <summary>
        /// The sub-menus are created at field initialisation, so AddToolbarItems and
        /// AddInBarSubItem always find them non-null; AddItemsToRibbon then sets their glyphs and
        /// adds items to them.
        /// </summary>
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemSubDirectories = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReports = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemJournals = new DevExpress.Xpf.Bars.BarSubItem();
        /// <summary>
        /// Kept in a field, not only subscribed, so LoadDataToControls can set its
        /// HandleOnLoadingDocumentToControls flag before rebinding the contracts grid.
        /// </summary>
        private SafeDocumentEventHandler<DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs> _focusedRowHandleChangedEvent;
        /// <summary>
        /// Read once when the window is created. The bonus columns are added or left out in
        /// ConstructUI according to this value, and a later change to the parameter does not affect
        /// an open window.
        /// </summary>
        private readonly bool _useBonus = Settings.ParametersService.UseBonus();
        /// <summary>
        /// Default size and minimum width of this window; WriteInHistory returns true for partner
        /// windows.
        /// </summary>
        protected override double WidthValue => 700;
        protected override double HeightValue => 450;
        protected override double MinWidthValue => 430;
        protected override bool WriteInHistory => true;
        /// <summary>
        /// Parameterless constructor; the document comes from the base class defaults.
        /// </summary>
        public PartnerDocumentWindow()
        {
        }

        /// <summary>
        /// Opens the window for an existing partner passed to the base class.
        /// </summary>
        public PartnerDocumentWindow(Partner doc) : base(doc)
        {
        }

        /// <summary>
        /// Construct state's UI interface elements
        /// </summary>
        protected override void ConstructUI()
        {
            // Every control below is bound to a field definition looked up by the Partner property
            // name, so a property used here must have a matching entry in Definition.Fields or
            // Definition.Grids.
            base.ConstructUI();

            // General group

            _code = AddButtonEditControl(null, Definition.Fields[nameof(Partner.Code)], 1, System.Windows.HorizontalAlignment.Left, false, "");
            // The code editor gets the magic button, whose tooltip offers the next free numbers.
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;

            // The tax-code editor is a button edit so the two B2B buttons can be attached to it.
            _taxCode = AddButtonEditControl(null, Definition.Fields[nameof(Partner.TaxCode)], 1, System.Windows.HorizontalAlignment.Left, false, "");
            // The icon may be null because missing images are returned as null; the button is
            // still added and works without a glyph.
            var img = ImageService.GetImage("cloud_14_gray.svg", returnNullOnNotFound: true);
            var b2bClientImage = new DevExpress.Xpf.Core.DXImage()
            {
                Height = 14,
                Width = 14,
                Margin = new System.Windows.Thickness(-2, 0, -2, 0),
                Source = img
            };            
            // Loads the partner from the B2B service by tax code. Ctrl+Shift+M in the editor
            // triggers the same action through TaxCodeButton_PreviewKeyDown.
            _b2bTaxCodeButton = new DevExpress.Xpf.Editors.ButtonInfo()
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.User,
                ToolTip = CommonResources.LoadPartnerFromTIN + " (Ctrl+Shift+M)",
                Content = b2bClientImage
            };
            _taxCode.Buttons.Add(_b2bTaxCodeButton);
            // PreviewKeyDown is the tunnelling event, so the shortcut is seen before the editor
            // itself handles the key.
            _taxCode.PreviewKeyDown += new SafeDocumentEventHandler<System.Windows.Input.KeyEventArgs>(TaxCodeButton_PreviewKeyDown, this).Handler;
            _b2bTaxCodeButton.Click += new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(B2bTaxCodeButton_Click, this).Handler;

            // Second tax-code button, drawn with the Cancel glyph, which opens the comparison
            // dialog in Showb2bOrganizationCard.
            _b2bButton = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel,
                ToolTip = CommonResources.ViewOrganizationFromB2B
            };
            _taxCode.Buttons.Add(_b2bButton);
            _b2bButton.Click += new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(B2bButton_Click, this).Handler;

            // Name editor: the shortcut triggers a B2B search by name, and a change of the name
            // can fill an empty full caption.
            _name = AddButtonEditControl(null, Definition.Fields[nameof(Partner.Name)], 1, System.Windows.HorizontalAlignment.Stretch, false, "");
            _name.PreviewKeyDown += new SafeDocumentEventHandler<System.Windows.Input.KeyEventArgs>(Caption_PreviewKeyDow, this).Handler;
            _name.EditValueChanging += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangingEventArgs>(Caption_EditValueChanging, this).Handler;

            // A new DXImage is built for the name button because a WPF element can have only one
            // visual parent, so the tax-code button's image cannot be reused.
            img = ImageService.GetImage("cloud_14_gray.svg", returnNullOnNotFound: true);
            b2bClientImage = new DevExpress.Xpf.Core.DXImage()
            {
                Height = 14,
                Width = 14,
                Margin = new System.Windows.Thickness(-2, 0, -2, 0),
                Source = img
            };
            _b2bCaptionButton = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.User,
                ToolTip = CommonResources.LoadPartnerFromName + " (Ctrl+Shift+M)",
                Content = b2bClientImage
            };
            _name.Buttons.Add(_b2bCaptionButton);
            _b2bCaptionButton.Click += new SafeDocumentEventHandler<System.Windows.RoutedEventArgs>(B2bCaptionButton_Click, this).Handler;

            _fullCaption = AddStringControl(null, Definition.Fields[nameof(Partner.FullCaption)], System.Windows.HorizontalAlignment.Stretch, false, "");
            // The partner-group drop-down fills the Type field from a PartnerGroups data view.
            _type = AddDropDownControl(null, Definition.Fields[nameof(Partner.Type)], new PartnerGroups("", true, false, true), false, true, System.Windows.HorizontalAlignment.Stretch, false, "");

            // Tab
            var ctrlTab = AddTabControl(null);

            // General group
            var groupGeneral = AddTabbedGroup(ctrlTab, CommonResources.General, "General");

            // General tab: roles, addresses, contacts, signatories and identity-document fields of
            // the partner.
            _supplier = AddBooleanControl(groupGeneral, Definition.Fields[nameof(Partner.Supplier)], System.Windows.HorizontalAlignment.Left, false, false, "");
            _customer = AddBooleanControl(groupGeneral, Definition.Fields[nameof(Partner.Customer)], System.Windows.HorizontalAlignment.Left, false, false, "");
            _address = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.Address)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _businessAddress = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.BusinessAddress)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _phone = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.Phone)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _email = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.Email)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _managerFIO = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.ManagerFIO)], System.Windows.HorizontalAlignment.Stretch, false, "");
            // The post combo lists the caption of every ManagerPositionsSE entry;
            // FillControlsValuesFromPartner writes Text directly, so a value from B2B is not
            // limited to these captions.
            _managerPost = AddComboBoxControl(groupGeneral, Definition.Fields[nameof(Partner.ManagerPost)], Ardalis.SmartEnum.SmartEnum<ManagerPositionsSE, string>.List.Select(p => p.Caption), System.Windows.HorizontalAlignment.Stretch, false, "");
            _chAccFIO = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.ChiefaccFIO)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _chAccPost = AddComboBoxControl(groupGeneral, Definition.Fields[nameof(Partner.ChiefaccPost)], Ardalis.SmartEnum.SmartEnum<ChiefAccPositionsSE, string>.List.Select(p => p.Caption), System.Windows.HorizontalAlignment.Stretch, false, "");
            // The state-register field exists only under Armenian localization and is looked up by
            // a string key.
            if (Settings.Localization == Localizations.Armenia)
            {
                _partStateRegister = AddStringControl(groupGeneral, Definition.Fields["PartStateRegister"], System.Windows.HorizontalAlignment.Stretch, false, "");
            }
            // ID document type and sex use smart-enum drop-downs; the birth date is a date control
            // aligned left.
            _idDocType = AddSmartEnumDropDownControl(groupGeneral, Definition.Fields[nameof(Partner.IDDocType)], false, true, System.Windows.HorizontalAlignment.Stretch, false, "");
            _passportNum = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.Passport)], System.Windows.HorizontalAlignment.Stretch, false, "");
            _sex = AddSmartEnumDropDownControl(groupGeneral, Definition.Fields[nameof(Partner.Sex)], false, true, System.Windows.HorizontalAlignment.Stretch, false, "");
            _birthDate = AddDateControl(groupGeneral, Definition.Fields[nameof(Partner.Birthday)], true, System.Windows.HorizontalAlignment.Left, false, "");
            _mainAim = AddStringControl(groupGeneral, Definition.Fields[nameof(Partner.MainAIM)], System.Windows.HorizontalAlignment.Stretch, false, "");

            // Contracts group
            var groupContracts = AddTabbedGroup(ctrlTab, CommonResources.Contracts, "Contracts");

            // Contracts tab. CellValueChanging keeps a single default contract before the edit is
            // committed, CellValueChanged updates fields that depend on the committed value, and
            // the focus handler adjusts which columns are editable for the focused row.
            _contractsGrid = AddGrid(groupContracts, Definition.Grids[nameof(Partner.PartnerContracts)], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch, false);
            _contractsTableView = _contractsGrid.View;
            _contractsTableView.CellValueChanging += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(ContractsTableView_CellValueChanging, this).Handler;
            _contractsTableView.CellValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(ContractsTableView_CellValueChanged, this).Handler;
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs>(ContractsTableView_FocusedRowHandleChanged, this);
            _contractsTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;

            // The contract number is stored in _contractCodeColumn with width 50; the caption
            // column gets 250.
            _contractCodeColumn = _contractsGrid.AddStringColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Contract)], true);
            _contractCodeColumn.Width = 50;
            _contractsGrid.AddStringColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Caption)], true).Width = 250;
            // Currency drop-down column. A currency change clears the price type and rebuilds the
            // price-type list for the new currency.
            _contractCurrCodeColumn = _contractsGrid.AddDropDownColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.CurrCode)],
                new QuataVik.SME.Core.UI.DropDowns.Currency(true, false, ""), false, false, false);
            // The price-type column starts with an unfiltered list; its DataView is replaced with
            // one filtered by the row's currency on focus change and on currency edits.
            _contractPriceTypeColumn = _contractsGrid.AddDropDownColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.PriceType)], new PriceTypes(""), false, false, false);
            _contractsGrid.AddDateColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.ContractDate)], false);
            _contractsGrid.AddStringColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Description)], true).Width = 200;
            _contractsGrid.AddNumberColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Percent)], false, true, false);
            _contractsGrid.AddStringColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.DiscountCard)], true);
            // Bonus columns are added only when the bonus feature is on. BonusType decides whether
            // _bonusColumn edits Bonus, when the type is ByPercent, or Point otherwise.
            if (_useBonus)
            {
                _isBonusCardColumn = _contractsGrid.AddBooleanColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.IsBonusCard)]);
                if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
                {
                    _bonusColumn = _contractsGrid.AddNumberColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Bonus)], false, true, false);
                }
                else
                {
                    _bonusColumn = _contractsGrid.AddNumberColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Point)], false, true, false);
                }
            }
            // The bonus-card validity dates and the canceled flag are added whatever the value of
            // _useBonus.
            _contractValidPeriodStartColumn = _contractsGrid.AddDateColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.BonusCardValidPeriodStart)], false);
            _contractValidPeriodEndColumn = _contractsGrid.AddDateColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.BonusCardValidPeriodEnd)], false);
            _contractCanceledColumn = _contractsGrid.AddBooleanColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.BonusCardCanceled)]);
            // The ControlReceivables and ReceivablesLimit columns work as a pair: the limit is
            // editable only while control is ticked and is reset to 0 when it is cleared.
            _controlReceivablesColumn = _contractsGrid.AddBooleanColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.ControlReceivables)]);
            _receivablesLimitColumn = _contractsGrid.AddNumberColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.ReceivablesLimit)], false, true, false);
            // The default-contract column is looked up by the literal "IsDefault" key;
            // ContractsTableView_CellValueChanging enforces a single default through it.
            _defaultContractColumn = _contractsGrid.AddBooleanColumn(Definition.Grids[nameof(Partner.PartnerContracts)].Columns["IsDefault"]);
            _defaultContractColumn.Width = 100;

            _contractsGrid.View.AutoWidth = true;
            // The add and duplicate handlers append to _contractsList themselves and report the
            // new index back to the grid.
            _contractsGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(ContractsGrid_ClickDropDown, this).Handler;
            _contractsGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(ContractsGrid_AddingRow, this).Handler;            
            _contractsGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(ContractsGrid_DuplicatingRow, this).Handler;

            // Empty until LoadDataToControls binds it as the grid's item source.
            _contractsList = new ObservableCollection<PartnerContractRow>();
            // Contract grid item source is filled in function LoadDataToControls

            // Accounts group
            var groupAccounts = AddTabbedGroup(ctrlTab, CommonResources.SettlementAccounts, "SettlementAccounts");

            // Settlement accounts tab. Adding and duplicating go through handlers that keep at
            // most one default row, and account edits fill the bank caption.
            _settlementAccountsGrid = AddGrid(groupAccounts, Definition.Grids[nameof(Partner.SettlementAccounts)], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch, false);
            _settlementAccountsGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(SettlementAccountsGrid_AddingRow, this).Handler;
            _settlementAccountsGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(SettlementAccountsGrid_DuplicatingRow, this).Handler;
            _settlementAccountsTableView = _settlementAccountsGrid.View;
            _settlementAccountsTableView.CellValueChanging += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(SettlementAccountsTableView_CellValueChanging, this).Handler;
            _settlementAccountsTableView.CellValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(SettlementAccountsTableView_CellValueChanged, this).Handler;
            
            // After an account number is committed in this column,
            // SettlementAccountsTableView_CellValueChanged looks up the bank caption for it.
            _settlementAccountColumn = _settlementAccountsGrid.AddStringColumn(Definition.Grids[nameof(Partner.SettlementAccounts)].Columns[nameof(PartnerSettlementAccount.SettlAccount)], true);
            _settlementAccountColumn.Width = 150;
            _settlementAccountsGrid.AddStringColumn(Definition.Grids[nameof(Partner.SettlementAccounts)].Columns[nameof(PartnerSettlementAccount.Caption)], true).Width = 250;
            // Ticking this column clears the default flag on every other account row.
            _defaultSettlAccColumn = _settlementAccountsGrid.AddBooleanColumn(Definition.Grids[nameof(Partner.SettlementAccounts)].Columns[nameof(PartnerSettlementAccount.IsDefault)]);
            _defaultSettlAccColumn.Width = 100;

            // Empty until LoadDataToControls binds it to the settlement accounts grid.
            _settlementAccountsList = new ObservableCollection<PartnerSettlementAccount>();

            // Additional Business Addresses
            var groupPartnerAdditionalBusAddresses = AddTabbedGroup(ctrlTab, CommonResources.AdditionalBusAddrList, "AdditionalBusAddresses");

            // Additional business addresses tab: a single caption column, with rows added and
            // duplicated through handlers that append to _businessAddressesList.
            _businessAddressesGrid = AddGrid(groupPartnerAdditionalBusAddresses, Definition.Grids[nameof(Partner.PartnerBusinessAddresses)], System.Windows.HorizontalAlignment.Stretch, System.Windows.VerticalAlignment.Stretch, false);
            _businessAddressesTableView = _businessAddressesGrid.View;
            _businessAddressesGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(BusinessAddressesGrid_AddingRow, this).Handler;
            _businessAddressesGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(BusinessAddressesGrid_DuplicatingRow, this).Handler;
            _businessAddressesGrid.AddStringColumn(Definition.Grids[nameof(Partner.PartnerBusinessAddresses)].Columns[nameof(PartnerBusinessAddressRow.Caption)], true).Width = 500;

            _businessAddressesList = new ObservableCollection<PartnerBusinessAddressRow>();
        }

        /// <summary>
        /// Dereferences buttons that are created only in AddItemsToRibbon, so that method must
        /// already have run; the sub-menus exist from field initialisation.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonPartnerChangeRequest.ConvertForToolbar("t_import_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemReports.ConvertForToolbar("t_report_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_journal_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemSubDirectories.ConvertForToolbar("t_table_16.svg", true));
        }

        /// <summary>
        /// Add items from _barManager to Ribbon and ToolbarControl
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            // The action and report groups and the journal and sub-directory groups are created
            // first, because the buttons below are added into them through AddInBarSubItem.
            base.AddItemsToRibbon();

            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            AddRibbonPageGroupJournals();
            AddRibbonPageGroupSubDirectories();

            // Plain bar button that sends the partner data to B2B. It is registered with the bar
            // manager and linked into the actions group.
            _barButtonPartnerChangeRequest = new DevExpress.Xpf.Bars.BarButtonItem
            {
                Content = CommonResources.SendDataTob2b,
                Glyph = ImageService.GetImage("Import_16.svg", returnNullOnNotFound: true),
                LargeGlyph = ImageService.GetImage("Import_32.svg", returnNullOnNotFound: true)
            };
            _barButtonPartnerChangeRequest.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPartnerChangeRequest_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonPartnerChangeRequest);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPartnerChangeRequest.CreateLink());

            // The jump-to button for the partners provider goes into the actions group and
            // sub-menu; its parameters are set in LoadDataToControls.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.Partners, false, CommonResources.JumpToDirectory, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // The sub-menus have empty content, so the toolbar shows them as icons only.
            _barSubItemReports.Content = "";
            _barSubItemReports.Glyph = ImageService.GetImage("report_16.svg", returnNullOnNotFound: true);
            _barSubItemReports.LargeGlyph = ImageService.GetImage("report_32.svg", returnNullOnNotFound: true);
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("journal_16.svg", returnNullOnNotFound: true);
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("journal_32.svg", returnNullOnNotFound: true);

            // Sales analysis report in the reports group and sub-menu; its parameters are set in
            // SetReportBarButtonsProperties.
            _barButtonSalesAnalysis = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepSalesAnalysis, true, Trade.Common.Resources.MTRepSalesAnalysis, null, "report_16.svg", "report_32.svg");
            _barButtonSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);

            // The partner card is a plain button that opens its viewer directly, not a
            // provider-based report.
            _barButtonPartnerCard = new DevExpress.Xpf.Bars.BarButtonItem
            {
                Content = Trade.Common.Resources.PartnerCard,
                Glyph = ImageService.GetImage("report_16.svg", returnNullOnNotFound: true),
                LargeGlyph = ImageService.GetImage("report_32.svg", returnNullOnNotFound: true)
            };
            _barButtonPartnerCard.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPartnerCard_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonPartnerCard);
            _ribbonPageGroupReports.ItemLinks.Add(_barButtonPartnerCard.CreateLink());
            // A second link lets the same button also appear in the reports sub-menu;
            // MergeWithSameItem lets it merge with an item of the same kind.
            var barLinkPartnerCard_2 = _barButtonPartnerCard.CreateLink();
            barLinkPartnerCard_2.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.MergeWithSameItem;
            _barSubItemReports.ItemLinks.Add(barLinkPartnerCard_2);

            // Remains, turnover and operations-journal reports for the partner, each shown in both
            // the reports group and the reports sub-menu.
            _barButtonPartnerRemains = new ReportBarButtonItem((short)DataProviderTypeSE.PartRemains, true, Trade.Common.Resources.PartnerRemainsShort, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerRemains.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);
            _barButtonPartnerTurn = new ReportBarButtonItem((short)DataProviderTypeSE.PartnersTurnOver, true, Trade.Common.Resources.PartnerTurnShort, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerTurn.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);
            _barButtonPartnerOpJournal = new ReportBarButtonItem((short)DataProviderTypeSE.PartOpJournal, true, Trade.Common.Resources.PartnerOpJournalShort, null, "report_16.svg", "report_32.svg");
            _barButtonPartnerOpJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);
            
            // The documents journal goes into the journals group created by
            // AddRibbonPageGroupJournals.
            _barButtonDocumentsJournal = new ReportBarButtonItem((short)DataProviderTypeSE.AllDocumentsJournal, true, CommonResources.Documents, null, "journal_16.svg", "journal_32.svg");
            _barButtonDocumentsJournal.AddInBarSubItem(ref _ribbonPageGroupJournals, ref _barSubItemJournals);

            // Settlement accounts, contracts and partner-MT sub-directories go into the
            // sub-directory group.
            _barButtonPartAccInBank = new ReportBarButtonItem((short)DataProviderTypeSE.PartnerAccountsInBank, false, CommonResources.SettlementAccounts, null, "table_16.svg", "table_32.svg");
            _barButtonPartAccInBank.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
            _barButtonPartContracts = new ReportBarButtonItem((short)DataProviderTypeSE.PartContracts, false, CommonResources.Contracts, null, "report_16.svg", "report_32.svg");
            _barButtonPartContracts.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
            _barButtonPartnersMT = new ReportBarButtonItem((short)DataProviderTypeSE.PartnersMT, false, Trade.Common.Resources.PartnersMTDirectory, null, "report_16.svg", "report_32.svg");
            _barButtonPartnersMT.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
        }

        /// <summary>
        /// Passes the partner's code as a named parameter to each report. The journal and analysis
        /// reports also get the hosting period dates as text, and the documents journal gets the
        /// current user's name as DocOwner.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // Each list capacity matches the number of entries that follow it.
            _barButtonPartnerRemains.PropertyWithValues = new List<PropertyWithValue>(1)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
            };
            _barButtonPartnerTurn.PropertyWithValues = new List<PropertyWithValue>(1)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
            };
            _barButtonPartnerOpJournal.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
                new PropertyWithValue("StartDate", Settings.HostingEnvironment.DateBegin.ToString()),
                new PropertyWithValue("EndDate", Settings.HostingEnvironment.DateEnd.ToString()),
            };
            _barButtonDocumentsJournal.PropertyWithValues = new List<PropertyWithValue>(4)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
                new PropertyWithValue("StartDate", Settings.HostingEnvironment.DateBegin.ToString()),
                new PropertyWithValue("EndDate", Settings.HostingEnvironment.DateEnd.ToString()),
                new PropertyWithValue("DocOwner", Settings.CoreCacheService.User.GetNameById(Settings.LoginService.UserId)),
            };
            _barButtonPartAccInBank.PropertyWithValues = new List<PropertyWithValue>(1)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
            };
            _barButtonPartContracts.PropertyWithValues = new List<PropertyWithValue>(1)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
            };
            // This provider takes the code under the key "PartCode", not "PartnerCode".
            _barButtonPartnersMT.PropertyWithValues = new List<PropertyWithValue>(1)
            {
                new PropertyWithValue("PartCode",PO.Code.ToString())
            };

            _barButtonSalesAnalysis.PropertyWithValues = new List<PropertyWithValue>(3)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
                new PropertyWithValue("StartDate", Settings.HostingEnvironment.DateBegin.ToString()),
                new PropertyWithValue("EndDate", Settings.HostingEnvironment.DateEnd.ToString()),
            };
        }

        /// <summary>
        /// Safe to call more than once: it creates the "other" ribbon page if it is missing, then
        /// adds the journals group only while the field is still null.
        /// </summary>
        private void AddRibbonPageGroupJournals()
        {
            if (_ribbonPageOther == null) AddOtherRibbonPage();

            if (_ribbonPageGroupJournals == null)
            {
                _ribbonPageGroupJournals = new DevExpress.Xpf.Ribbon.RibbonPageGroup();
                _ribbonPageGroupJournals.AllowCollapse = false;
                _ribbonPageOther.Groups.Add(_ribbonPageGroupJournals);
                _ribbonPageGroupJournals.Caption = CommonResources.Journals;
            }
        }

        /// <summary>
        /// Same lazy creation as the journals group, captioned with the sub-directories resource.
        /// </summary>
        private void AddRibbonPageGroupSubDirectories()
        {
            if (_ribbonPageOther == null) AddOtherRibbonPage();
            if (_ribbonPageGroupSubDirectories == null)
            {
                _ribbonPageGroupSubDirectories = new DevExpress.Xpf.Ribbon.RibbonPageGroup();
                _ribbonPageGroupSubDirectories.AllowCollapse = false;
                _ribbonPageOther.Groups.Add(_ribbonPageGroupSubDirectories);
                _ribbonPageGroupSubDirectories.Caption = TradeResources.SubDirectories;
            }
        }

        /// <summary>
        /// Opens the partner account report for the code typed in the editor, not PO.Code, so an
        /// unsaved code change is used, together with the hosting period dates.
        /// </summary>
        private void BarButtonPartnerCard_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            var partnerReportWindow = new PartnerTAccountReportViewer(null);
            partnerReportWindow.PartnerCode = _code.Text;
            partnerReportWindow.DateBegin = Settings.HostingEnvironment.DateBegin;
            partnerReportWindow.DateEnd = Settings.HostingEnvironment.DateEnd;
            partnerReportWindow.Show();
        }

        /// <summary>
        /// Clones the source row into a new row appended at the end and reports its index; when the
        /// source handle has no row, nothing is added.
        /// </summary>
        private void BusinessAddressesGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var rowToDouble = (PartnerBusinessAddressRow)_businessAddressesGrid.Grid.GetRow(e.RowHandle);
            if (rowToDouble != null)
            {
                var newRow = new PartnerBusinessAddressRow();
                rowToDouble.Clone(newRow);
                _businessAddressesList.Add(newRow);
                e.NewRowNumber = _businessAddressesList.Count - 1;
            }
        }

        /// <summary>
        /// All of this window's report and action buttons are enabled or disabled together with the
        /// base buttons.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);
            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonPartnerChangeRequest.IsEnabled = isEnabled;
            _barButtonSalesAnalysis.IsEnabled = isEnabled;
            _barButtonPartnerCard.IsEnabled = isEnabled;
            _barButtonPartnerRemains.IsEnabled = isEnabled;
            _barButtonPartnerTurn.IsEnabled = isEnabled;
            _barButtonPartnerOpJournal.IsEnabled = isEnabled;
            _barButtonDocumentsJournal.IsEnabled = isEnabled;
            _barButtonPartAccInBank.IsEnabled = isEnabled;
            _barButtonPartContracts.IsEnabled = isEnabled;
            _barButtonPartnersMT.IsEnabled = isEnabled;
            
        }

        /// <summary>
        /// Appends an empty address row; IsDefault starts as false, so FillDocument will save it as
        /// an additional address.
        /// </summary>
        private void BusinessAddressesGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            _businessAddressesList.Add(new PartnerBusinessAddressRow());
            e.RowNumber = _businessAddressesList.Count - 1;
        }

        /// <summary>
        /// The clone has IsDefault cleared, so duplicating the default account never produces a
        /// second default.
        /// </summary>
        private void SettlementAccountsGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var rowToDouble = (PartnerSettlementAccount)_settlementAccountsGrid.Grid.GetRow(e.RowHandle);
            if (rowToDouble != null)
            {
                var newRow = new PartnerSettlementAccount();
                rowToDouble.Clone(newRow);
                newRow.IsDefault = false;
                _settlementAccountsList.Add(newRow);
                e.NewRowNumber = _settlementAccountsList.Count - 1;
            }
        }

        /// <summary>
        /// Only the first account becomes the default: adding to an empty list gives Count 1 and
        /// IsDefault true, while later additions keep false. The row is added before the check, so
        /// the count includes it.
        /// </summary>
        private void SettlementAccountsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            var newRow = new PartnerSettlementAccount();
            _settlementAccountsList.Add(newRow);
            if (_settlementAccountsList.Count == 1) newRow.IsDefault = true;
            e.RowNumber = _settlementAccountsList.Count - 1;
        }

        /// <summary>
        /// Acts only on the account column. For a non-blank number the bank caption is taken from
        /// the bank cache, and an existing caption is kept when no bank is found.
        /// </summary>
        private void SettlementAccountsTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            if (e.Column == _settlementAccountColumn)
            {
                var row = (PartnerSettlementAccount)e.Row;
                var settlementAccount = row.SettlAccount;
                if (!string.IsNullOrWhiteSpace(settlementAccount))
                {
                    var bankCaption = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(settlementAccount, out _);
                    if (!string.IsNullOrWhiteSpace(bankCaption))
                        row.Caption = bankCaption;
                }
            }
        }

        /// <summary>
        /// Runs before the new value is committed. Ticking the default on one row clears it on
        /// every other row, so at most one account stays default; for example, with A as default,
        /// ticking B clears A. Unticking changes nothing else.
        /// </summary>
        private void SettlementAccountsTableView_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            if (e.Column == _defaultSettlAccColumn && Convert.ToBoolean(e.Value))
            {
                for (int i = 0; i <= _settlementAccountsList.Count - 1; i++)
                {
                    // List indexes are turned into grid row handles because sorting can make them
                    // differ, and the edited row is found by its handle.
                    var rowHandle = _settlementAccountsGrid.Grid.GetRowHandleByListIndex(i);
                    if (rowHandle != e.RowHandle)
                    {
                        _settlementAccountsList[i].IsDefault = false;
                        _settlementAccountsGrid.Grid.RefreshRow(rowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// The copy keeps the source values but gets a new contract number, is not the default, and
        /// is marked as not yet exported to the discount server.
        /// </summary>
        private void ContractsGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            var rowToDouble = (PartnerContractRow)_contractsGrid.Grid.GetRow(e.RowHandle);
            if (rowToDouble != null)
            {
                var newRow = new PartnerContractRow();
                rowToDouble.Clone(newRow);
                newRow.IsDefault = false;
                newRow.Contract = GetNextContractNumber();
                newRow.ExportedToDiscountServer = false;
                _contractsList.Add(newRow);
                e.NewRowNumber = _contractsList.Count - 1;
            }
        }

        /// <summary>
        /// The first contract of a partner gets the default caption, the AMD currency and the
        /// default flag. The row is added before GetNextContractNumber runs, which reads the row
        /// before the last as its previous number.
        /// </summary>
        private void ContractsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            var newRow = new PartnerContractRow();
            _contractsList.Add(newRow);
            if (_contractsList.Count == 1)
            {
                newRow.Caption = TradeResources.DefaultContract;
                newRow.CurrCode = "AMD";
                newRow.IsDefault = true;
            }
            newRow.Contract = GetNextContractNumber();
            e.RowNumber = _contractsList.Count - 1;
        }

        /// <summary>
        /// Handles only the price-type column. It opens a picker filtered by the row's currency at
        /// the cell's position and writes the chosen value into e.NewValue only when the user
        /// confirms; the grid is refreshed either way.
        /// </summary>
        private void ContractsGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            if (e.Column == _contractPriceTypeColumn)
            {
                var row = (PartnerContractRow)_contractsGrid.Grid.GetRow(e.RowHandle);
                if (row != null)
                {
                    var dropDownView = new QuataVik.SME.Trade.UI.DropDown.PriceTypes(row.CurrCode);
                    var modalBrowser = new QuataVik.SME.Core.UI.DataViews.ModalBrowser(dropDownView, false, true)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top,
                    };
                    if (modalBrowser.Show(false))
                        e.NewValue = dropDownView.ValueMember(modalBrowser.SelectedRowIndex);
                }
                _contractsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Sets which columns can be edited for the newly focused contract. The price-type list is
        /// rebuilt for the row's currency, and with bonuses on the bonus-card column is editable
        /// only for AMD contracts, while the bonus column also needs IsBonusCard.
        /// </summary>
        private void ContractsTableView_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            var focusedRowHandle = _contractsTableView.FocusedRowHandle;
            var row = (PartnerContractRow)_contractsGrid.Grid.GetRow(focusedRowHandle);
            if (row != null)
            {
                _contractPriceTypeColumn.DataView = new QuataVik.SME.Trade.UI.DropDown.PriceTypes(row.CurrCode);
                if (_useBonus)
                {
                    var readOnly = Convert.ToBoolean(row.CurrCode == "AMD");
                    _isBonusCardColumn.ReadOnly = !readOnly;
                    _bonusColumn.ReadOnly = !readOnly || !row.IsBonusCard;
                    // A server call on every focus change: if entries already exist for this
                    // contract and partner id, the bonus-card flag is locked whatever the
                    // currency.
                    if(TradeSettings.CreateTradeClient().CommonServices.CheckEntriesExistenceByBonusContract(row.Contract, PO.Id))
                    {
                        _isBonusCardColumn.ReadOnly = true;
                    }
                }
                // The receivables limit is editable only while ControlReceivables is ticked.
                _receivablesLimitColumn.ReadOnly = !row.ControlReceivables;
            }
        }

        /// <summary>
        /// B2B lookup by name, run only after the name validates and is not blank. No match is
        /// reported as an error, one match fills the form, and several matches open a picker.
        /// </summary>
        private void B2bCaptionButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_name.DoValidate() && !string.IsNullOrWhiteSpace(_name.Text))
            {
                try
                {
                    var providerParam = new DropDownDataProvider.OrganizationsDataProvider.Param() { OrgName = _name.Text };
                    var rowList = new DropDownDataProvider.OrganizationsDataProvider().GetRows(providerParam);
                    if (rowList != null)
                    {
                        if (rowList.Count == 0)
                        {
                            // Thrown inside the try, so it reaches Settings.ErrorHandler below
                            // rather than the caller.
                            throw new ASException(CommonResources.PartnerWithNameDoesNotExistInB2B);
                        }
                        else if (rowList.Count == 1)
                        {
                            FillControlsValuesFromPartner(rowList[0]);
                        }
                        else if (rowList.Count > 1)
                        {
                            var dropDownView = new QuataVik.SME.Trade.UI.DropDown.Organizations(_name.Text);
                            var modalBrowser = new QuataVik.SME.Core.UI.DataViews.ModalBrowser(dropDownView, false, true)
                            {
                                Owner = this,
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                            };
                            // ElementAtOrDefault returns null for a selection index outside the
                            // data, and the non-null pattern then skips the fill.
                            if (modalBrowser.Show(false) && dropDownView.Data.ElementAtOrDefault(modalBrowser.SelectedRowIndex) is { } row)
                            {
                                FillControlsValuesFromPartner(row);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        /// <summary>
        /// The organization-card button only forwards to Showb2bOrganizationCard.
        /// </summary>
        private void B2bButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Showb2bOrganizationCard();
        }

        /// <summary>
        /// Shows the stored values of the partner next to the B2B record for the typed tax code, in
        /// a read-only dialog. Any failure, including a wrong length or an unknown organization,
        /// goes to Settings.ErrorHandler.
        /// </summary>
        private void Showb2bOrganizationCard()
        {
            if (_taxCode.DoValidate() && !string.IsNullOrWhiteSpace(_taxCode.Text))
            {
                try
                {
                    // The tax code must have exactly 8 characters; a 7- or 9-character code is
                    // rejected before any service call.
                    if (_taxCode.Text.Length != 8)
                    {
                        throw new ASException(string.Format(CommonResources.FieldLengthMustBeEqualTo, CommonResources.OptionsTaxCode, 8) + ": " + _taxCode.Text);
                    }
                    Organization org;

                    // Stays at the not-found caption when the statistics call returns nothing.
                    string statusInB2B = CommonResources.Partnerb2bStatusNotFound;
                    // The organization and its statistics are fetched in one client scope, and the
                    // client is disposed afterwards.
                    using (var b2bClient = Settings.B2BClient)
                    {
                        org = b2bClient.BusinessUnits.GetOrganization(_taxCode.Text);
                        var partnerStatistics = b2bClient.Statistics.GetOrganizationStatistics(new List<string>(1) { _taxCode.Text });
                        if (partnerStatistics != null && partnerStatistics.Count > 0)
                        {
                            // The first statistics entry's StateExtended is converted to a byte
                            // and mapped to a PartnerStateInB2BSE caption; FromValue throws for a
                            // value with no entry, which the outer catch reports.
                            statusInB2B = PartnerStateInB2BSE.FromValue(System.Convert.ToByte(partnerStatistics[0].StateExtended)).Caption;
                        }
                    }

                    if (org != null)
                    {
                        // Dialog in DialogWindowMode.None owned by this window, using the
                        // directory's help id.
                        var modalBrowser = new QuataVik.SME.Core.UI.DialogWindow(null)
                        {
                            Caption = TradeResources.PartnerDataFromB2B,
                            Name = "B2B",
                            Mode = QuataVik.SME.Core.UI.DialogWindowMode.None,
                            Owner = this,
                            HelpId = Definition.HelpId,
                        };

                        // Code and tax code head the dialog as read-only fields.
                        var codeTextEdit = modalBrowser.AddStringControl(null, "Code", CommonResources.Code, 20, false, false, "", System.Windows.HorizontalAlignment.Left);
                        codeTextEdit.EditValue = _code.EditValue;
                        codeTextEdit.IsReadOnly = true;

                        var taxCodeTextEdit = modalBrowser.AddStringControl(null, "TaxCode", CommonResources.OptionsTaxCode, 20, false, false, "", System.Windows.HorizontalAlignment.Left);
                        taxCodeTextEdit.EditValue = _taxCode.Text;
                        taxCodeTextEdit.IsReadOnly = true;

                        // Two side-by-side boxes: values stored in the database on the left,
                        // values from B2B on the right, one pair per row.
                        var groupHorzDatas = modalBrowser.AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group);

                        var groupData = modalBrowser.AddVerticalLayoutGroup(groupHorzDatas, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, CommonResources.DataStoredInDB);
                        var groupData_B2B = modalBrowser.AddVerticalLayoutGroup(groupHorzDatas, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, CommonResources.DataStoredInB2B);

                        var statusTextEdit = modalBrowser.AddStringControl(groupData, "Status", CommonResources.Partnerb2bStatus, 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        // The stored status is the caption of PO.B2BStatusCode when it maps to a
                        // PartnerStatusInB2BSE entry; otherwise, or without a PO, it is empty.
                        statusTextEdit.EditValue = PO is null ? "" : (PartnerStatusInB2BSE.TryFromValue(PO.B2BStatusCode, out var partnerStatusInB2bSE) ? partnerStatusInB2bSE.Caption : "");
                        statusTextEdit.IsReadOnly = true;

                        var statusB2BTextEdit = modalBrowser.AddStringControl(groupData_B2B, "Status_B2B", "", 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        statusB2BTextEdit.EditValue = statusInB2B;
                        statusB2BTextEdit.IsReadOnly = true;

                        var fullNameTextEdit = modalBrowser.AddStringControl(groupData, "FullCaption", CommonResources.LegalName, 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        fullNameTextEdit.EditValue = string.IsNullOrWhiteSpace(fullNameTextEdit.Text) ? _name.EditValue : fullNameTextEdit.EditValue;
                        fullNameTextEdit.IsReadOnly = true;
                        var fullNameTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "FullCaption_B2B", "", 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        // The B2B side shows the organization's full name, its legal and business
                        // address paths, and its manager and accountant names and positions.
                        fullNameTextEdit_B2B.EditValue = org.FullName;
                        fullNameTextEdit_B2B.IsReadOnly = true;

                        var legalAddressTextEdit = modalBrowser.AddStringControl(groupData, "LegAdd", CommonResources.Address, 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        // The database side shows what is currently in the editors, including
                        // unsaved edits, not the values stored in PO.
                        legalAddressTextEdit.EditValue = _address.EditValue;
                        legalAddressTextEdit.IsReadOnly = true;
                        var legalAddressTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "LegAdd_B2B", "", 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        legalAddressTextEdit_B2B.EditValue = org.LegalAddress.FullPath.ToString(); ;
                        legalAddressTextEdit_B2B.IsReadOnly = true;

                        var businessAddressTextEdit = modalBrowser.AddStringControl(groupData, "BusAdd", CommonResources.BusinessAddresses, 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        businessAddressTextEdit.EditValue = _businessAddress.EditValue;
                        businessAddressTextEdit.IsReadOnly = true;
                        var businessAddressTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "BusAdd_B2B", "", 255, false, false, "", System.Windows.HorizontalAlignment.Left);
                        businessAddressTextEdit_B2B.EditValue = org.BusinessAddress.FullPath.ToString();
                        businessAddressTextEdit_B2B.IsReadOnly = true;

                        var managerFIOTextEdit = modalBrowser.AddStringControl(groupData, "MngName", CommonResources.ManagerFIO, 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        managerFIOTextEdit.EditValue = _managerFIO.EditValue;
                        managerFIOTextEdit.IsReadOnly = true;
                        var managerFIOTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "MngName_B2B", "", 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        managerFIOTextEdit_B2B.EditValue = org.Manager.Name;
                        managerFIOTextEdit_B2B.IsReadOnly = true;

                        var managerPostTextEdit = modalBrowser.AddStringControl(groupData, "MngPost", CommonResources.ManagerPost, 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        managerPostTextEdit.EditValue = _managerPost.EditValue;
                        managerPostTextEdit.IsReadOnly = true;
                        var managerPostTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "MngPost_B2B", "", 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        managerPostTextEdit_B2B.EditValue = org.Manager.Position;
                        managerPostTextEdit_B2B.IsReadOnly = true;

                        var chAccFIOTextEdit = modalBrowser.AddStringControl(groupData, "ChAccName", CommonResources.ChAccFIO, 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        chAccFIOTextEdit.EditValue = _chAccFIO.EditValue;
                        chAccFIOTextEdit.IsReadOnly = true;

                        var chAccFIOTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "ChAccName_B2B", "", 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        chAccFIOTextEdit_B2B.EditValue = org.Accountant.Name;
                        chAccFIOTextEdit_B2B.IsReadOnly = true;

                        var chAccPostTextEdit = modalBrowser.AddStringControl(groupData, "ChAccPost", CommonResources.AccountantPost, 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        chAccPostTextEdit.EditValue = _chAccPost.EditValue;
                        chAccPostTextEdit.IsReadOnly = true;

                        var chAccPostTextEdit_B2B = modalBrowser.AddStringControl(groupData_B2B, "ChAccPost_B2B", "", 50, false, false, "", System.Windows.HorizontalAlignment.Left);
                        chAccPostTextEdit_B2B.EditValue = org.Accountant.Position;
                        chAccPostTextEdit_B2B.IsReadOnly = true;



                        // The stored settlement accounts are shown in a grid bound to the live
                        // _settlementAccountsList, with adding, deleting, duplicating, editing,
                        // focus, resizing and moving all turned off.
                        modalBrowser.AddTextBlock(CommonResources.SettlementAccountsStoredInDB, TextBlockImage.Question);
                        var settlAccGrid = modalBrowser.AddGridControl("SettlAcc");
                        settlAccGrid.Caption = CommonResources.SettlementAccountsStoredInDB;
                        settlAccGrid.AllowAdd = false;
                        settlAccGrid.AllowDelete = false;
                        settlAccGrid.AllowDuplicate = false;
                        settlAccGrid.ShowButtons = false;
                        settlAccGrid.Height = 80;
                        var settlAccGridColumn_SettlAcc = settlAccGrid.AddStringColumn("SettlAccount", CommonResources.SettlementAccount, 50, true);
                        settlAccGridColumn_SettlAcc.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_SettlAcc.AllowFocus = false;
                        settlAccGridColumn_SettlAcc.AllowResizing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_SettlAcc.AllowMoving = DevExpress.Utils.DefaultBoolean.False;
                        var settlAccGridColumn_Caption = settlAccGrid.AddStringColumn("Caption", CommonResources.Name, 255, true);
                        settlAccGridColumn_Caption.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_Caption.AllowFocus = false;
                        settlAccGridColumn_Caption.AllowResizing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_Caption.AllowMoving = DevExpress.Utils.DefaultBoolean.False;
                        var settlAccGridColumn_Default = settlAccGrid.AddBooleanColumn("IsDefault", CommonResources.Default);
                        settlAccGridColumn_Default.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_Default.AllowFocus = false;
                        settlAccGridColumn_Default.AllowResizing = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGridColumn_Default.AllowMoving = DevExpress.Utils.DefaultBoolean.False;
                        settlAccGrid.ItemsSource = _settlementAccountsList;

                        // Modal: this window waits until the comparison dialog closes.
                        modalBrowser.ShowDialog();
                    }
                    else
                    {
                        // An empty B2B answer becomes an error that names the tax code.
                        throw new ASException(string.Format(CommonResources.PartnerNotExistInB2B, _taxCode.Text));
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift+M in the tax-code editor runs the same load as the cloud button.
        /// </summary>
        private void TaxCodeButton_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                B2bTaxCodeButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Loads and fills only when the tax code validates and is not blank; a null result from
        /// GetPartnerFromTIN leaves the form unchanged.
        /// </summary>
        private void B2bTaxCodeButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_taxCode.DoValidate() && !string.IsNullOrWhiteSpace(_taxCode.Text))
            {
                FillControlsValuesFromPartner(GetPartnerFromTIN(_taxCode.Text));
            }
        }

        /// <summary>
        /// Public and static so other code can build a Partner from a tax code. Wrong length and
        /// unknown codes are reported through Settings.ErrorHandler and return null, while an
        /// unreachable endpoint is rethrown to the caller as an ASException.
        /// </summary>
        public static Partner GetPartnerFromTIN(string tin)
        {
            try
            {
                // The length check throws inside the try, so it ends in the general catch and a
                // null result.
                if (tin.Length != 8)
                {
                    throw new ASException(string.Format(CommonResources.FieldLengthMustBeEqualTo, CommonResources.OptionsTaxCode, 8) + ": " + tin);
                }

                // The B2B client is disposed on every path, including when an exception leaves the
                // block.
                using (var b2bClient = Settings.B2BClient)
                {
                    var org = b2bClient.BusinessUnits.GetOrganization(tin);
                    if (org != null)
                    {
                        return GetPartnerFromOrganization(org);
                    }
                    else
                    {
                        throw new ASException(string.Format(CommonResources.PartnerNotExistInB2B, tin));
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                throw new ASException(CommonResources.IBEndpointNotFound);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Maps an organization into a new Partner with the tax code, captions, addresses and
        /// signatories filled; settlement accounts and e-mail are not set here.
        /// </summary>
        private static Partner GetPartnerFromOrganization(Organization org)
        {
            var ret = new Partner();
            ret.TaxCode = org.TaxCode;
            // The short legal status is appended after a space only when present: FullName "Alpha"
            // with status "LLC" gives "Alpha LLC", and with no status just "Alpha".
            ret.FullCaption = org.FullName + (string.IsNullOrWhiteSpace(org.LegalStatusShort) ? "" : " " + org.LegalStatusShort);
            ret.Address = org.LegalAddress.FullPath;
            // A blank business address falls back to the legal address.
            ret.BusinessAddress = string.IsNullOrWhiteSpace(org.BusinessAddress.FullPath) ? org.LegalAddress.FullPath : org.BusinessAddress.FullPath;
            ret.ManagerPost = org.Manager.Position;
            ret.ManagerFIO = org.Manager.Name;
            ret.ChiefaccPost = org.Accountant.Position;
            ret.ChiefaccFIO = org.Accountant.Name;
            // The short name is derived from the full caption through Left(50).
            ret.Name = ret.FullCaption.Left(50);
            return ret;
        }

        /// <summary>
        /// Updates fields that depend on a committed contract cell; it returns at once when the
        /// handle has no row.
        /// </summary>
        private void ContractsTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            var row = (PartnerContractRow)_contractsGrid.Grid.GetRow(e.RowHandle);
            if (row == null) return;

            if (e.Column == _contractCurrCodeColumn)
            {
                // Price types are listed per currency, so a new currency clears the price type,
                // and the price-type list is rebuilt for the new currency further down.
                if (e.Value != e.OldValue) row.PriceType = "";
                if (_useBonus)
                {
                    // With bonuses on, only AMD contracts may carry a bonus card. Switching to
                    // another currency locks both bonus columns and resets IsBonusCard and Bonus,
                    // for example changing AMD to another code sets Bonus to 0.
                    var readOnly = Convert.ToBoolean((e.Value == null ? "" : e.Value.ToString()) == "AMD");
                    _isBonusCardColumn.ReadOnly = !readOnly;
                    _bonusColumn.ReadOnly = !readOnly || !row.IsBonusCard;
                    if (!readOnly)
                    {
                        row.IsBonusCard = false;
                        row.Bonus = 0;
                    }
                }
                // e.Row is the same contract row, already holding the committed currency used for
                // the new list.
                var row2 = (PartnerContractRow)e.Row;
                _contractPriceTypeColumn.DataView = new PriceTypes(row2.CurrCode);
                _contractsGrid.Grid.RefreshData();
            }
            else if (e.Column == _isBonusCardColumn)
            {
                // Unticking the bonus card locks the bonus column and zeroes Bonus. Ticking it
                // unlocks the column and, when this window is owned by an MTBillWindow, sets the
                // card's validity start to today.
                _bonusColumn.ReadOnly = !Convert.ToBoolean(e.Value);
                if (!Convert.ToBoolean(e.Value))
                    row.Bonus = 0;
                else if (Owner is MTBillWindow)
                {
                    ((PartnerContractRow)e.Row).BonusCardValidPeriodStart = System.DateTime.Now.Date.ToDateOnly();
                }
            }
            else if (e.Column == _controlReceivablesColumn)
            {
                // Unticking ControlReceivables locks the limit column and resets ReceivablesLimit
                // to 0; ticking it only unlocks the column.
                _receivablesLimitColumn.ReadOnly = !Convert.ToBoolean(e.Value);
                if (!Convert.ToBoolean(e.Value))
                {
                    row.ReceivablesLimit = 0;
                }
            }
        }

        /// <summary>
        /// Runs before the edit is committed: ticking the default on one contract clears it on
        /// every other row by list index, so at most one contract is default.
        /// </summary>
        private void ContractsTableView_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            if (e.Column == _defaultContractColumn && Convert.ToBoolean(e.Value))
            {
                for (int i = 0; i <= _contractsList.Count - 1; i++)
                {
                    var rowHandle = _contractsGrid.Grid.GetRowHandleByListIndex(i);
                    if (rowHandle != e.RowHandle)
                    {
                        _contractsList[i].IsDefault = false;
                        _contractsGrid.Grid.RefreshRow(rowHandle);
                    }
                }
            }
        }

        // Document functions        

        private void BarButtonPartnerChangeRequest_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Builds PO from the controls with a fresh StoreRequest, which also queries the B2B
            // status, then raises an error when the tax code is empty.
            FillDocument(new StoreRequest());
            if (string.IsNullOrWhiteSpace(PO.TaxCode))
            {
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.OptionsTaxCode));
            }
        }

        /// <summary>
        /// While the name is being edited, an empty full caption is filled from the name editor; a
        /// full caption that already has text is never overwritten.
        /// </summary>
        private void Caption_EditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e)
        {
            if (string.IsNullOrWhiteSpace((string)_fullCaption.EditValue))
            {
                _fullCaption.EditValue = _name.EditValue;
            }
        }

        /// <summary>
        /// Ctrl+Shift+M in the name editor runs the B2B name search and marks the key as handled.
        /// </summary>
        private void Caption_PreviewKeyDow(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                B2bCaptionButton_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A null partner, as GetPartnerFromTIN returns after reporting an error, leaves the form
        /// unchanged. Otherwise the text fields and e-mail are overwritten, and the partner's
        /// settlement accounts are merged into the grid list.
        /// </summary>
        private void FillControlsValuesFromPartner(Partner partner)
        {
            if (partner != null)
            {
                _taxCode.Text = partner.TaxCode;
                _name.Text = partner.Name;
                _fullCaption.Text = partner.FullCaption;
                _address.Text = partner.Address;
                _businessAddress.Text = partner.BusinessAddress;
                _managerPost.Text = partner.ManagerPost;
                _managerFIO.Text = partner.ManagerFIO;
                _chAccPost.Text = partner.ChiefaccPost;
                _chAccFIO.Text = partner.ChiefaccFIO;
                _email.Text = partner.Email;
                if (partner.SettlementAccounts != null)
                {
                    foreach (var settlAccountItem in partner.SettlementAccounts)
                    {
                        // An incoming account whose number already appears in
                        // _settlementAccountsList is skipped, so a repeated lookup adds no
                        // duplicate rows.
                        if (!CheckSettlementAccountsRepeatedRows(settlAccountItem, out bool defaultExist))
                        {
                            _settlementAccountsList.Add(new PartnerSettlementAccount
                            {
                                IsDefault = !(settlAccountItem.IsDefault && defaultExist) && settlAccountItem.IsDefault,
                                SettlAccount = settlAccountItem.SettlAccount,
                                Caption = settlAccountItem.Caption,
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload for a row picked from the organizations drop-down; it fills the same text
        /// fields but leaves e-mail and settlement accounts alone.
        /// </summary>
        private void FillControlsValuesFromPartner(DropDownDataProvider.OrganizationsDataProvider.DataRow partner)
        {
            if (partner != null)
            {
                _taxCode.Text = partner.TaxCode;
                _name.Text = partner.Caption;
                _fullCaption.Text = partner.FullCaption;
                _address.Text = partner.Address;
                _businessAddress.Text = partner.BusinessAddress;
                _managerPost.Text = partner.ManagerPost;
                _managerFIO.Text = partner.ManagerFIO;
                _chAccPost.Text = partner.ChiefaccPost;
                _chAccFIO.Text = partner.ChiefaccFIO;
            }
        }

        /// <summary>
        /// Returns true when any row in _settlementAccountsList has the same account number as the
        /// incoming one.
        /// </summary>
        private bool CheckSettlementAccountsRepeatedRows(Partner.PartnerSettlementAccount settlAccountItem, out bool defaultExist)
        {
            bool exist = false;
            defaultExist = false;
            foreach (PartnerSettlementAccount item in _settlementAccountsList)
            {
                if (settlAccountItem.SettlAccount == item.SettlAccount) exist = true;
                if (settlAccountItem.IsDefault) defaultExist = true;
            }
            return exist;
        }

        /// <summary>
        /// Card-reader input is parsed as magnetic-card data with prefix and suffix handling.
        /// </summary>
        public override void OnMagneticCardReader(string mcrData)
        {
            base.OnMagneticCardReader(mcrData);
            ReadMagneticCard(mcrData);
        }

        /// <summary>
        /// Scanner input passes false, so outside the new search mode the scanned text is taken as
        /// the card number as it is.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            base.OnScanner(scannerData);
            ReadMagneticCard(scannerData, false);
        }

        /// <summary>
        /// Gets a card number and writes it into a contract. The new search mode, when on, takes
        /// precedence and accepts the data only if it passes the configured prefix and length
        /// check. Otherwise raw data is used when prefix and suffix handling is off, and MCRInfo
        /// extracts the number when it is on. Any failure is reported through
        /// Settings.ErrorHandler.
        /// </summary>
        private void ReadMagneticCard(string cardData, bool byMagneticCardPrefixSuffix = true)
        {
            try
            {
                var cardNumber = string.Empty;
                if (Settings.ParametersService.UsePartnerEmployeeSearchNewMode())
                {
                    if (DocumentHelpers.IsValidPartnerEmployeeCardCode(cardData, Settings.ParametersService.PartnerEmployeeCardCodePrefixes(), Settings.ParametersService.UsePartnerCardLenght(), Settings.ParametersService.PartnerCardLenght()))
                    {
                        cardNumber = cardData;
                    }
                    else
                    {
                        throw new ASException(Trade.Common.Resources.InvalidCardCode);
                    }
                }
                else if (!byMagneticCardPrefixSuffix)
                {
                    cardNumber = cardData;
                }
                else if (MCRInfo.GetInstance().IsValidCard(cardData))
                {
                    cardNumber = MCRInfo.GetInstance().GetCardNumber(cardData);
                }
                else
                {
                    throw new ASException(Trade.Common.Resources.InvalidCardCode);
                }
                // With no contracts, a default AMD contract carrying the card is created; with
                // exactly one, that contract's card is replaced; with several, the user picks the
                // contract.
                if (_contractsList.Count == 0)
                {
                    _contractsList.Add(new PartnerContractRow()
                    {
                        Caption = TradeResources.DefaultContract,
                        CurrCode = "AMD",
                        IsDefault = true,
                        Contract = GetNextContractNumber(),
                        DiscountCard = cardNumber,
                    });
                }
                else if (_contractsList.Count == 1)
                {
                    _contractsList[0].DiscountCard = cardNumber;
                }
                else
                {
                    // Picking a contract needs a partner code; with a blank code and several
                    // contracts, the card is not assigned.
                    if (!string.IsNullOrWhiteSpace(_code.Text))
                    {
                        var dropDownView = new Contracts(_code.Text, "", false, false, false, false, false);
                        // The picker lists this partner's contracts and opens a quarter of the
                        // window's size down and right from its corner.
                        var modalBrowser = new QuataVik.SME.Core.UI.DataViews.ModalBrowser(dropDownView, false, true)
                        {
                            LookUpValue = _code.Text,
                            Owner = this,
                            Left = Left + Width / 4,
                            Top = Top + Height / 4,
                        };
                        if (modalBrowser.Show(false))
                        {
                            // The chosen code is matched against the contract numbers in the list,
                            // and only the first match receives the card.
                            var conrtractCode = Convert.ToString(dropDownView.ValueMember(modalBrowser.SelectedRowIndex));
                            foreach (var contractListItem in _contractsList)
                            {
                                if (contractListItem.Contract == conrtractCode)
                                {
                                    contractListItem.DiscountCard = cardNumber;
                                    break;
                                }
                            }
                        }
                    }

                }
                // Refreshes the grid because the rows were changed in code rather than through
                // cell edits.
                _contractsTableView.Grid.RefreshData();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Proposes a contract number. The callers in this file add the new row first, so the row
        /// before the last holds the previous number. A stored partner prefers the
        /// NextContractNumber from the partner cache unless it is blank or already used in the
        /// list.
        /// </summary>
        private string GetNextContractNumber()
        {
            if (PO.StoredInDb)
            {
                var cacheNextContractNumber = "";
                PartnerCacheRow cachedPartner = TradeSettings.TradeCacheService.Partner.GetItem(PO.Code, false);
                if (cachedPartner != null)
                {
                    cacheNextContractNumber = cachedPartner.NextContractNumber;
                }
                // exist is true when the cached number is blank or already taken by a row, and in
                // both cases the number is derived locally.
                var exist = string.IsNullOrWhiteSpace(cacheNextContractNumber);
                if (!exist)
                    foreach (var contract in _contractsList)
                        if (contract.Contract == cacheNextContractNumber)
                        {
                            exist = true;
                            break;
                        }
                if (exist)
                {
                    // With only the new row present, the number is derived from "000" through
                    // NextDocNum(3); otherwise from the row before the last. With rows 001, 002
                    // and a new row, the new number follows 002.
                    if (_contractsList.Count == 1)
                        return new string('0', 3).NextDocNum(3);
                    var lastRow = _contractsList[_contractsList.Count - 2];
                    return lastRow.Contract.NextDocNum(3);
                }
                return cacheNextContractNumber;
            }
            else
            {
                // An unsaved partner never uses the cache: zero or one row seeds from "000", and
                // more rows follow the row before the last.
                if (_contractsList.Count <= 1)
                    return new string('0', 3).NextDocNum(3);
                var lastRow = _contractsList[_contractsList.Count - 2];
                return lastRow.Contract.NextDocNum(3);
            }
        }

        /// <summary>
        /// A new partner with an empty name gets the default chief accountant post, and in Select
        /// view mode it starts as both supplier and customer.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            if (string.IsNullOrWhiteSpace(_name.Text))
                _chAccPost.Text = CommonResources.ChAccPost1;

            if (_viewMode == Core.UI.Enums.WindowViewMode.Select)
            {
                _supplier.IsChecked = true;
                _customer.IsChecked = true;
            }
        }

        /// <summary>
        /// In edit mode the name editor gets the focus when the window is activated.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _name;
        }

        /// <summary>
        /// Outside View mode the code can be edited only until the partner is stored; View mode
        /// keeps whatever the base class set.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            if (_viewMode != Core.UI.Enums.WindowViewMode.View)
            {
                _code.IsReadOnly = StoredInDb;
            }
        }

        /// <summary>
        /// After saving a new partner, the entry fields and the three grid lists are cleared for
        /// the next entry; the supplier, customer, type and code editors are not reset here.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            _name.Text = "";
            _fullCaption.EditValue = "";
            _taxCode.EditValue = "";
            _address.EditValue = "";
            _businessAddress.EditValue = "";
            _phone.EditValue = "";
            _managerFIO.EditValue = "";
            _managerPost.Text = "";
            _chAccFIO.EditValue = "";
            // The state-register editor exists only under Armenian localization, so clearing it
            // needs the same check to avoid a null reference.
            if (Settings.Localization == Localizations.Armenia)
                _partStateRegister.EditValue = "";

            _passportNum.EditValue = "";
            _birthDate.EditValue = null;
            _email.EditValue = "";
            _mainAim.EditValue = "";

            _contractsList.Clear();
            _settlementAccountsList.Clear();
            _businessAddressesList.Clear();
        }

        /// <summary>
        /// Rebuilds the three grid lists from PO and binds them. The rows are new objects copied
        /// field by field, so grid edits reach PO only when FillDocument copies them back.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Contracts
            _contractsList.Clear();
            foreach (var row in PO.PartnerContracts)
                _contractsList.Add(new PartnerContractRow
                {
                    Contract = row.Contract,
                    Caption = row.Caption,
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
                    BonusCardValidPeriodStart = row.BonusCardValidPeriodStart,
                    BonusCardValidPeriodEnd = row.BonusCardValidPeriodEnd,
                    BonusCardCanceled = row.BonusCardCanceled,
                    ExportedToDiscountServer = row.ExportedToDiscountServer
                });
            // The flag is set before the item source is assigned, so it is already in effect for
            // any focus change that binding the contracts raises.
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
            _contractsGrid.ItemsSource = _contractsList;

            // Settlements
            _settlementAccountsList.Clear();
            foreach (var row in PO.SettlementAccounts)
                _settlementAccountsList.Add(new PartnerSettlementAccount
                {
                    SettlAccount = row.SettlAccount,
                    Caption = row.Caption,
                    IsDefault = row.IsDefault,
                });
            _settlementAccountsGrid.ItemsSource = _settlementAccountsList;

            // Additional business addresses

            _businessAddressesList.Clear();
            // Default business addresses are not shown; only the additional ones enter the grid.
            foreach (var row in PO.PartnerBusinessAddresses)
            {
                if (!row.IsDefault)
                    _businessAddressesList.Add(new PartnerBusinessAddressRow
                    {
                        Caption = row.Caption,
                        IsDefault = row.IsDefault,
                    });
            }
            _businessAddressesGrid.ItemsSource = _businessAddressesList;

            // Report bar buttons            
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(2)
            {
                new PropertyWithValue("PartnerCode", PO.Code.ToString()),
                new PropertyWithValue("ShowExtendedDialog", false.ToString()),
            };
        }

        /// <summary>
        /// Copies the grid lists back into PO. Each PO collection is cleared first, so rows deleted
        /// in the grid are dropped, and the B2B status code is set from the tax code.
        /// </summary>
        protected override void FillDocument(QuataVik.SME.Common.Models.Directories.DirStoreRequest sr)
        {
            base.FillDocument(sr);

            // General group
            PO.Supplier = _supplier.IsChecked.Value;
            // IsChecked is a nullable bool, and .Value expects both check boxes to hold true or
            // false here.
            PO.Customer = _customer.IsChecked.Value;

            // Contracts group
            PO.PartnerContracts.Clear();

            foreach (var row in _contractsList)
                PO.PartnerContracts.Add(new Partner.PartnerContractRow
                {
                    Contract = row.Contract,
                    Caption = row.Caption,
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
                    BonusCardValidPeriodStart = row.BonusCardValidPeriodStart,
                    BonusCardValidPeriodEnd = row.BonusCardValidPeriodEnd,
                    BonusCardCanceled = row.BonusCardCanceled,
                    ExportedToDiscountServer = row.ExportedToDiscountServer
                });

            // Settlements group
            PO.SettlementAccounts.Clear();
            foreach (var row in _settlementAccountsList)
                PO.SettlementAccounts.Add(new Partner.PartnerSettlementAccount
                {
                    SettlAccount = row.SettlAccount,
                    Caption = row.Caption,
                    IsDefault = row.IsDefault,
                });

            // Partner addvanced business addresses group
            PO.PartnerBusinessAddresses.Clear();
            // Rows marked IsDefault are skipped when saving, just as they are skipped when
            // loading.
            foreach (var row in _businessAddressesList)
            {
                if (!row.IsDefault)
                    PO.PartnerBusinessAddresses.Add(new Partner.PartnerBusinessAddressRow
                    {
                        Caption = row.Caption,
                        IsDefault = row.IsDefault,
                    });
            }
            // A blank tax code stores status code 255, a tax code for which B2B returns no
            // statistics stores 254, and otherwise StateExtended of the first entry is stored as a
            // byte.
            if (string.IsNullOrWhiteSpace(_taxCode.Text))
            {
                PO.B2BStatusCode = 255;
            }
            else
            {
                // Service failures are ignored here, so PO keeps its previous B2B status code and
                // the store can go ahead.
                try
                {
                    var partnerStatistics = GetPartnerStatisticsFromB2B(_taxCode.Text);
                    if (partnerStatistics == null || partnerStatistics.Count == 0)
                    {
                        PO.B2BStatusCode = 254;
                    }
                    else
                    {
                        PO.B2BStatusCode = System.Convert.ToByte(partnerStatistics[0].StateExtended);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Asks the B2B statistics endpoint about one tax code; the client is disposed after the
        /// call.
        /// </summary>
        private static List<OrganizationStatistics> GetPartnerStatisticsFromB2B(string taxCode)
        {
            using (var b2bClient = Settings.B2BClient)
            {
                return b2bClient.Statistics.GetOrganizationStatistics(new List<string>(1) { taxCode });
            }
        }

        /// <summary>
        /// Runs the base checks first and stops if they fail. When a tax code or passport is given,
        /// the server is asked for partners with the same properties, and the user must confirm
        /// before storing.
        /// </summary>
        protected override bool BeforeStore(QuataVik.SME.Common.Models.Directories.DirStoreRequest sr)
        {
            var cont = base.BeforeStore(sr);
            if (!cont)
                return false;

            if (!string.IsNullOrWhiteSpace(_taxCode.Text) || !string.IsNullOrWhiteSpace(_passportNum.Text))
            {
                var similarPartners = TradeSettings.CreateTradeClient().Additional.ExistPartnerWithSamePropertiesMsg(_code.Text, _taxCode.Text, _passportNum.Text);
                if (similarPartners != null && similarPartners.Count > 0)
                {
                    var strSimilarPartners = "";
                    // One match is listed as it is; several are numbered, for example "1. A \r\n2.
                    // B \r\n", and the continue question is appended after the list.
                    if (similarPartners.Count == 1)
                        strSimilarPartners += similarPartners[0] + " \r\n";
                    else for (int i = 0; i < similarPartners.Count; i++)
                            strSimilarPartners += (i + 1).ToString() + ". " + similarPartners[i] + " \r\n";

                    strSimilarPartners += CommonResources.AskContinue;

                    // No is the default button, and choosing it cancels the store.
                    if (QuataVik.SME.Core.UI.MessageBox.Show(strSimilarPartners, Settings.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.No) == System.Windows.MessageBoxResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// After storing with bonuses on and the discount server connected, the bonus percent is
        /// sent for each bonus-card contract that was already exported and has a card number.
        /// </summary>
        protected override void AfterStore(QuataVik.SME.Common.Models.Directories.DirStoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);
            if (_useBonus && Settings.ParametersService.ConnectTob2bquatavikDiscountServer())
            {
                foreach (var contract in PO.PartnerContracts)
                    if (contract.IsBonusCard && contract.ExportedToDiscountServer && !string.IsNullOrWhiteSpace(contract.DiscountCard))
                    {
                        // Each update is wrapped separately, so one failing card neither stops the
                        // others nor undoes the store.
                        try
                        {
                            Services.DiscountServerService.UpdateCardInfo(new CardUpdateRequest
                            {
                                CardNumber = contract.DiscountCard,
                                BonusPercent = contract.Bonus,
                            });
                        }
                        catch { }
                    }

            }
        }

        /// <summary>
        /// The partners list panel is updated for this partner's id; any other open panel is
        /// refreshed as a whole.
        /// </summary>
        protected override void UpdateDataViewPanel(QuataVik.SME.Core.UI.DataViews.DataViewPanel dvp)
        {
            if (dvp.IdvName() == "Partners")
            {
                dvp.Update(PO.Id);
            }
            else
            {
                dvp.Refresh(false);
            }
        }

        #region Grid Rows

        public partial class PartnerContractRow : DocumentGridRow
        {
            /// <summary>
            /// Contract row bound to the contracts grid. The ObservableProperty fields become
            /// change-notifying properties, and validators registered once per type check number,
            /// caption, currency, price type and receivables limit.
            /// </summary>
            [ObservableProperty]
            private string contract;

            [ObservableProperty]
            private string caption;

            [ObservableProperty]
            private string currCode;

            [ObservableProperty]
            private string priceType;

            [ObservableProperty]
            private decimal limit;

            [ObservableProperty]
            private decimal percent;

            [ObservableProperty]
            private string discountCard;

            [ObservableProperty]
            private bool isBonusCard;

            [ObservableProperty]
            private decimal bonus;

            [ObservableProperty]
            private decimal point;

            [ObservableProperty]
            private bool controlReceivables;

            [ObservableProperty]
            private decimal receivablesLimit;

            [ObservableProperty]
            private bool isDefault;

            [ObservableProperty]
            private DateOnly? contractDate;

            [ObservableProperty]
            private string description;

            [ObservableProperty]
            private DateOnly? bonusCardValidPeriodStart;

            [ObservableProperty]
            private DateOnly? bonusCardValidPeriodEnd;

            [ObservableProperty]
            private bool bonusCardCanceled;

            [ObservableProperty]
            private bool exportedToDiscountServer;

            /// <summary>
            /// Static constructor: the validators are registered once for the type, not per row.
            /// </summary>
            static PartnerContractRow()
            {
                RegisterPropertyValidators(typeof(PartnerContractRow), true, new System.Collections.Generic.Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(Contract), (row, info) => ValidateContract((PartnerContractRow)row, info) },
                    { nameof(Caption), (row, info) => ValidateCaption((PartnerContractRow)row, info) },
                    { nameof(CurrCode), (row, info) => ValidateCurrCode((PartnerContractRow)row, info) },
                    { nameof(PriceType), (row, info) => ValidatePriceType((PartnerContractRow)row, info) },
                    { nameof(ReceivablesLimit), (row, info) => ValidateReceivablesLimit((PartnerContractRow)row, info) }
                });
            }

            /// <summary>
            /// Editing a validated property resets its force-validation bit through
            /// ResetForceValidationBit.
            /// </summary>
            partial void OnContractChanged(string value)
            {
                ResetForceValidationBit(nameof(Contract));
            }

            partial void OnCaptionChanged(string value)
            {
                ResetForceValidationBit(nameof(Caption));
            }

            partial void OnCurrCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(CurrCode));
            }

            partial void OnPriceTypeChanged(string value)
            {
                ResetForceValidationBit(nameof(PriceType));
            }

            private static void ValidateContract(PartnerContractRow row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.Contract, info, TradeAllDirectoryDefinitions.Partner.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Contract)]);
            }

            private static void ValidateCaption(PartnerContractRow row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.Caption, info, TradeAllDirectoryDefinitions.Partner.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.Caption)]);
            }

            private static void ValidateCurrCode(PartnerContractRow row, ErrorInfo info)
            {
                TradePropertyValidator.ValidateCurr(row.CurrCode, info, TradeAllDirectoryDefinitions.Partner.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.CurrCode)]);
            }

            /// <summary>
            /// The price type is validated only when a currency is set, because the price types
            /// depend on the currency.
            /// </summary>
            private static void ValidatePriceType(PartnerContractRow row, ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.CurrCode))
                    TradePropertyValidator.ValidatePriceType(row.PriceType, info, TradeAllDirectoryDefinitions.Partner.Grids[nameof(Partner.PartnerContracts)].Columns[nameof(PartnerContractRow.PriceType)]);
            }

            /// <summary>
            /// The receivables limit may not be negative; zero is allowed and is the value set when
            /// control is switched off.
            /// </summary>
            private static void ValidateReceivablesLimit(PartnerContractRow row, ErrorInfo info)
            {
                PropertyValidator.NonNegativeValidate(row.ReceivablesLimit, info, TradeResources.ReceivablesLimit);
            }
        }

        public partial class PartnerSettlementAccount : DocumentGridRow
        {
            /// <summary>
            /// Settlement account row; the account number and caption must not be empty, and
            /// IsDefault is kept unique by the window's handlers, not by the row.
            /// </summary>
            [ObservableProperty]
            private string settlAccount;

            [ObservableProperty]
            private string caption;

            [ObservableProperty]
            private bool isDefault;

            /// <summary>
            /// Registers the account-number and caption validators once for the type.
            /// </summary>
            static PartnerSettlementAccount()
            {
                RegisterPropertyValidators(typeof(PartnerSettlementAccount), false, new System.Collections.Generic.Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(SettlAccount), (row, info) => ValidateSettlAccount((PartnerSettlementAccount)row, info) },
                    { nameof(Caption), (row, info) => ValidateCaption((PartnerSettlementAccount)row, info) }
                });
            }

            /// <summary>
            /// Each edit of the account number or caption resets that field's force-validation bit.
            /// </summary>
            partial void OnSettlAccountChanged(string value)
            {
                ResetForceValidationBit(nameof(SettlAccount));
            }

            partial void OnCaptionChanged(string value)
            {
                ResetForceValidationBit(nameof(Caption));
            }

            private static void ValidateSettlAccount(PartnerSettlementAccount row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.SettlAccount, info, CommonResources.Account);
            }

            private static void ValidateCaption(PartnerSettlementAccount row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.Caption, info, CommonResources.Name);
            }
        }

        #endregion

        public partial class PartnerBusinessAddressRow : DocumentGridRow
        {
            /// <summary>
            /// Business address row; only the caption is validated, and IsDefault decides whether
            /// the row is loaded and saved at all.
            /// </summary>
            [ObservableProperty]
            private string caption;

            [ObservableProperty]
            private bool isDefault;

            static PartnerBusinessAddressRow()
            {
                // Registers the caption validator once for the type.
                RegisterPropertyValidators(typeof(PartnerBusinessAddressRow), false, new System.Collections.Generic.Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(Caption), (row, info) => ValidateCaption((PartnerBusinessAddressRow)row, info) }
                });
            }

            /// <summary>
            /// Each edit of the caption resets its force-validation bit.
            /// </summary>
            partial void OnCaptionChanged(string value)
            {
                ResetForceValidationBit(nameof(Caption));
            }

            private static void ValidateCaption(PartnerBusinessAddressRow row, ErrorInfo info)
            {
                PropertyValidator.EmptyStringValidate(row.Caption, info, CommonResources.BusinessAddresses);
            }
        }
    }
}
