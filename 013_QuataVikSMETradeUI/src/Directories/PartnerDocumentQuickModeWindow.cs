/*
 * Provides a compact editing window for a partner directory record: its code, name, phone, email,
 * group type, sex and birth date, plus the discount card, discount percent and bonus of the
 * partner's default contract. The `_defaultContract` field is the shared state across the window.
 * `LoadDataToControls` takes it from the document's default contract row, and the card reader and
 * scanner handlers write the card number into it. `FillDocument` either writes the control values
 * back into the stored default row or replaces all contracts with a freshly built default
 * contract. `AfterStore` then may push the bonus value to the discount server. The ribbon gains
 * action, report, journal and sub-directory buttons, whose parameters carry the partner code.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.ReportViewers.Partner;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using static QuataVik.SME.Core.UI.Settings;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directories;

public class PartnerDocumentQuickModeWindow : DirectoryDocumentWindow<Partner>
{
    /// <summary>
    /// Initial window size and minimum width, overriding the base window's values.
    /// </summary>
    protected override double WidthValue => 700;

    protected override double HeightValue => 490;

    protected override double MinWidthValue => 430;

    protected override bool WriteInHistory => true;

    private TextEditExt _name;
    private DropDownControl _type;
    private DropDownControl _sex;
    private DateEditControl _birthDate;
    private TextEditExt _phone;
    private TextEditExt _email;
    /// <summary>
    /// Working copy of the partner's default contract row. It is rebuilt on every load, and card
    /// readers, `FillDocument` and `AfterStore` read or write it.
    /// </summary>
    private Partner.PartnerContractRow _defaultContract;
    private TextEditExt _discountCardCode;
    private CheckEditExt _isBonusCard;
    /// <summary>
    /// One control serves both bonus modes: it holds a percent when the bonus type is `ByPercent`
    /// and points otherwise. It stays null when bonuses are turned off in the parameters.
    /// </summary>
    private PopupCalcEditExt _bonus;
    private PopupCalcEditExt _discountPercent;
    private RibbonPageGroup _ribbonPageGroupJournals;
    private ReportBarButtonItem _barButtonJumpTo;
    private BarButtonItem _barButtonPartnerChangeRequest;
    private ReportBarButtonItem _barButtonSalesAnalysis;
    private BarButtonItem _barButtonPartnerCard;
    private ReportBarButtonItem _barButtonPartnerRemains;
    private ReportBarButtonItem _barButtonPartnerTurn;
    private ReportBarButtonItem _barButtonPartnerOpJournal;
    private ReportBarButtonItem _barButtonDocumentsJournal;
    private ReportBarButtonItem _barButtonPartAccInBank;
    private ReportBarButtonItem _barButtonPartContracts;
    private ReportBarButtonItem _barButtonPartnersMT;
    /// <summary>
    /// Drop-down containers in the ribbon. `ReportBarButtonItem.AddInBarSubItem` fills them
    /// alongside the matching page groups.
    /// </summary>
    private BarSubItem _barSubItemSubDirectories = new BarSubItem();
    private BarSubItem _barSubItemReports = new BarSubItem();
    private BarSubItem _barSubItemActions = new BarSubItem();
    private BarSubItem _barSubItemJournals = new BarSubItem();
    protected RibbonPageGroup _ribbonPageGroupSubDirectories;

    public PartnerDocumentQuickModeWindow()
    {

    }

    public PartnerDocumentQuickModeWindow(Partner doc)
            : base(doc)
    {

    }

    /// <summary>
    /// Resolves the partner directory definition on first access and caches it in `_definition`. A
    /// null result leads to another resolve attempt on the next access.
    /// </summary>
    public override DirectoryDefinition Definition
    {
        get
        {
            if (_definition == null)
            {
                Core.UI.Services.DefinitionMappingsService.TryResolveDirectoryDefinition((short)DataProviderTypeSE.Partners, out _definition);
            }
            return _definition;
        }
    }

    protected override string Caption => CommonResources.Partner;

    /// <summary>
    /// Builds the editors from the directory definition. The buttons disabled below are created in
    /// `AddItemsToRibbon`, so they must already exist when this runs.
    /// </summary>
    protected override void ConstructUI()
    {
        base.ConstructUI();

        // A partner not yet saved has no code in the database, so reports, journals and
        // sub-directories that filter by partner code have nothing to open.
        if (!PO.StoredInDb)
        {
            _barButtonJumpTo.IsEnabled = false;
            _barButtonPartAccInBank.IsEnabled = false;
            _barButtonPartContracts.IsEnabled = false;
            _barButtonPartnersMT.IsEnabled = false;
            _barButtonPartnerCard.IsEnabled = false;
            _barButtonPartnerRemains.IsEnabled = false;
            _barButtonPartnerTurn.IsEnabled = false;
            _barButtonPartnerOpJournal.IsEnabled = false;
            _barButtonSalesAnalysis.IsEnabled = false;
            _barButtonDocumentsJournal.IsEnabled = false;
            _barButtonPartnerChangeRequest.IsEnabled = false;
        }

        _code = AddButtonEditControl(null, Definition.Fields["Code"], 1, HorizontalAlignment.Left);
        // The magic button on the code editor offers the next free numbers, as its tooltip says.
        _code.AllowMagicButton = true;
        _code.MagicToolTip = CommonResources.CodeNextNumbers;

        _name = AddStringControl(null, Definition.Fields["Name"]);
        _phone = AddStringControl(null, Definition.Fields["Phone"]);
        _email = AddStringControl(null, Definition.Fields["Email"]);
        // The card code and discount percent editors are described by columns of the
        // `PartnerContracts` grid rather than by partner fields. Their values therefore live in
        // the default contract row, not on the partner itself.
        _discountCardCode = AddStringControl(null, Definition.Grids["PartnerContracts"].Columns["DiscountCard"], HorizontalAlignment.Left);
        _type = AddDropDownControl(null, Definition.Fields["Type"], new DropDown.PartnerGroups(), false, true);
        _sex = AddSmartEnumDropDownControl(null, Definition.Fields["Sex"], false);
        _birthDate = AddDateControl(null, Definition.Fields["Birthday"], true, HorizontalAlignment.Left);
        _discountPercent = AddNumericControl(null, Definition.Grids["PartnerContracts"].Columns["Percent"], true);

        // Bonus controls exist only when bonuses are enabled, which is why later code null-checks
        // `_isBonusCard` and `_bonus` or guards on `UseBonus()`.
        if (Settings.ParametersService.UseBonus())
        {
            _isBonusCard = AddBooleanControl(null, TradeResources.BonusCard, HorizontalAlignment.Left);
            _isBonusCard.EditValueChanged += new EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(IsBonusCard_EditValueChanged).Handler);

            // The bonus editor takes its definition from the `Bonus` column for percent-based
            // bonuses and from the `Point` column for any other bonus type.
            if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent)
            {
                _bonus = AddNumericControl(null, Definition.Grids["PartnerContracts"].Columns["Bonus"], true);
            }
            else
            {
                _bonus = AddNumericControl(null, Definition.Grids["PartnerContracts"].Columns["Point"], true);
            }

            // Starts read-only; `IsBonusCard_EditValueChanged` unlocks it only while the
            // bonus-card box is checked.
            _bonus.IsReadOnly = true;
        }

        // Placeholder until `LoadDataToControls` or `FillDocument` replaces it, so that the card
        // handlers have a row to write into.
        _defaultContract = new Partner.PartnerContractRow();
    }

    protected override void OnEdit()
    {
        base.OnEdit();

        // When editing, keyboard focus goes to the name field as the window activates.
        _setFocusOnActivation = _name;
    }

    /// <summary>
    /// After a save, sends the default contract's card number and bonus percent to the discount
    /// server. This happens only when bonuses and the discount-server connection are both enabled,
    /// the card is a bonus card already exported there, and a card number is present.
    /// </summary>
    protected override void AfterStore(POStoreRequest sr, bool isNewDocument)
    {
        base.AfterStore(sr, isNewDocument);

        if (Settings.ParametersService.UseBonus() && Settings.ParametersService.ConnectTob2bquatavikDiscountServer() &&
            _defaultContract.IsBonusCard && _defaultContract.ExportedToDiscountServer &&
            !string.IsNullOrWhiteSpace(_defaultContract.DiscountCard))
        {
            try
            {
                DiscountServerService.UpdateCardInfo(new QuataVik.Cloud.Client.Discount.CardUpdateRequest
                {
                    CardNumber = this._defaultContract.DiscountCard,
                    BonusPercent = this._defaultContract.Bonus
                });
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Resets the editors so the next partner can be entered straight after saving. The bonus
    /// controls are checked for null because they are absent when bonuses are off.
    /// </summary>
    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();

        _name.Text = "";
        _phone.EditValue = "";
        _email.EditValue = "";
        _discountCardCode.EditValue = "";
        _birthDate.EditValue = null;
        if (_isBonusCard != null)
        {
            _isBonusCard.IsChecked = false;
        }
        if (_bonus != null)
        {
            _bonus.Value = decimal.Zero;
        }
        _discountPercent.Value = decimal.Zero;
    }


    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();

        _code.IsReadOnly = _viewMode == WindowViewMode.View || _viewMode == WindowViewMode.View;

        _barButtonPartnerCard.IsEnabled = false;
        _barButtonPartnerRemains.IsEnabled = false;
        _barButtonPartnerTurn.IsEnabled = false;
        _barButtonPartnerOpJournal.IsEnabled = false;
        _barButtonSalesAnalysis.IsEnabled = false;
        _barButtonDocumentsJournal.IsEnabled = false;
        _barButtonPartnerChangeRequest.IsEnabled = false;
    }

    /// <summary>
    /// Copies editor values into the document before storing. An existing partner only has its
    /// default contract row updated, while a new partner gets a fresh contract list.
    /// </summary>
    protected override void FillDocument(DirStoreRequest sr)
    {
        base.FillDocument(sr);

        if (PO.StoredInDb)
        {
            EditDefaultContract();
            return;
        }

        // For a new partner, `Supplier` is set to false, `ChiefaccPost` is emptied and any
        // contracts are dropped. Exactly one default contract is then built from the editors. With
        // bonuses off, the bonus flag is false and the bonus is zero.
        PO.Supplier = false;
        PO.ChiefaccPost = "";
        PO.PartnerContracts.Clear();

        _defaultContract = PartnerContractHelper.AddDefaultContract(
            this._discountCardCode.Text,
            this._discountPercent.Value,
            this._isBonusCard != null && this._isBonusCard.IsChecked.Value,
            this._bonus != null ? this._bonus.Value : decimal.Zero
        );

        PO.PartnerContracts.Add(_defaultContract);
    }

    /// <summary>
    /// Loads the editors from the document and rebuilds `_defaultContract`. `First` throws
    /// `InvalidOperationException` if contracts exist but none is flagged default.
    /// </summary>
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();

        _defaultContract = new Partner.PartnerContractRow();

        if (PO.PartnerContracts.Count > 0)
        {
            // For a stored partner, the default row itself becomes `_defaultContract`, so later
            // edits go through this same object. The bonus editor shows `Bonus` or `Point`
            // depending on the bonus type.
            if (PO.StoredInDb)
            {
                _defaultContract = PO.PartnerContracts.First(row => row.IsDefault);
                _discountCardCode.Text = _defaultContract.DiscountCard;
                _discountPercent.Value = _defaultContract.Percent;
                if (Settings.ParametersService.UseBonus())
                {
                    _isBonusCard.IsChecked = _defaultContract.IsBonusCard;
                    if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent)
                    {
                        _bonus.Value = _defaultContract.Bonus;
                    }
                    else
                    {
                        _bonus.Value = _defaultContract.Point;
                    }
                }
            }
            else
            {
                // For an unsaved document that already carries contracts, only the card number is
                // kept in the editor. The list is cleared so that `FillDocument` builds a new
                // default contract from the editors.
                _discountCardCode.Text = PO.PartnerContracts.First(row => row.IsDefault).DiscountCard;
                PO.PartnerContracts.Clear();
            }
        }

        // Gives the jump-to button the partner code and turns off its extended dialog.
        _barButtonJumpTo.PropertyWithValues =
        [
            new PropertyWithValue("PartnerCode", PO.Code.ToString()),
            new PropertyWithValue("ShowExtendedDialog", false.ToString())
        ];
    }

    /// <summary>
    /// The magnetic reader path validates the data and extracts the card number, while the scanner
    /// path takes the data as it is.
    /// </summary>
    public override void OnMagneticCardReader(string cardData)
    {
        ReadMagneticCard(cardData, true);
    }

    public override void OnScanner(string scannerData)
    {
        ReadMagneticCard(scannerData, false);
    }

    /// <summary>
    /// Puts a card number into both the default contract and the card editor. In the new search
    /// mode, the data must pass the prefix and optional length check or an error is raised.
    /// Otherwise scanner input is used raw, and magnetic input must be accepted by `MCRInfo` before
    /// its card number is extracted. Every exception, including the invalid-card ones thrown here,
    /// goes to `Settings.ErrorHandler`.
    /// </summary>
    void ReadMagneticCard(string cardData, bool byMagneticCardPrefixSuffix = false)
    {
        try
        {
            var discountCard = string.Empty;
            if (Settings.ParametersService.UsePartnerEmployeeSearchNewMode())
            {
                if (DocumentHelpers.IsValidPartnerEmployeeCardCode(
                        cardData,
                        Settings.ParametersService.PartnerEmployeeCardCodePrefixes(),
                        Settings.ParametersService.UsePartnerCardLenght(),
                        Settings.ParametersService.PartnerCardLenght()))
                {
                    _defaultContract.DiscountCard = cardData;
                    _discountCardCode.Text = cardData;
                    return;
                }
                throw new ASException(TradeResources.InvalidCardCode);
            }

            if (!byMagneticCardPrefixSuffix)
            {
                discountCard = cardData;
            }
            else if (MCRInfo.GetInstance().IsValidCard(cardData))
            {
                discountCard = MCRInfo.GetInstance().GetCardNumber(cardData);
            }
            else
            {
                throw new ASException(TradeResources.InvalidCardCode);
            }

            _defaultContract.DiscountCard = discountCard;
            _discountCardCode.Text = discountCard;
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Writes the editor values into the given contract and returns that same instance.
    /// `Convert.ToBoolean` turns an unset (null) checkbox into false. The bonus editor's value goes
    /// to `Bonus` or to `Point` according to the bonus type.
    /// </summary>
    Partner.PartnerContractRow ChangeContractFields(Partner.PartnerContractRow currentContract)
    {
        currentContract.DiscountCard = this._discountCardCode.Text;
        currentContract.Percent = this._discountPercent.Value;

        if (Settings.ParametersService.UseBonus())
        {
            currentContract.IsBonusCard = Convert.ToBoolean(this._isBonusCard.IsChecked);
            if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent)
            {
                currentContract.Bonus = this._bonus.Value;
            }
            else
            {
                currentContract.Point = this._bonus.Value;
            }
        }

        return currentContract;
    }

    /// <summary>
    /// Updates the document's default contract row from the editors for an already stored partner.
    /// It does nothing when the code editor is blank. Any exception, such as no default row, is
    /// caught here, so `FillDocument` carries on.
    /// </summary>
    void EditDefaultContract()
    {
        try
        {
            if (string.IsNullOrWhiteSpace(this._code.Text))
            {
                return;
            }

            // Runs the editor values through `_defaultContract` first, then copies the percent,
            // card number, bonus flag and bonus into the row found in `PO.PartnerContracts`.
            _defaultContract = ChangeContractFields(_defaultContract);

            var row = PO.PartnerContracts.First(row => row.IsDefault);

            row.Percent = _defaultContract.Percent;
            row.DiscountCard = _defaultContract.DiscountCard;
            row.IsBonusCard = _defaultContract.IsBonusCard;
            row.Bonus = _defaultContract.Bonus;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Unlocks the bonus editor while the box is checked. Unchecking locks it again and sets the
    /// bonus back to zero, so a non-bonus card never keeps a leftover bonus.
    /// </summary>
    void IsBonusCard_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (Convert.ToBoolean(this._isBonusCard.IsChecked))
        {
            this._bonus.IsReadOnly = false;
        }
        else
        {
            this._bonus.IsReadOnly = true;
            this._bonus.Value = decimal.Zero;
        }
    }

    /// <summary>
    /// Maps definition field names to this window's editors for the base class. Names not listed
    /// here return null.
    /// </summary>
    protected override Control ControlByName(string name)
    {
        switch (name)
        {
            case "Code":
                return _code;
            case "Type":
                return _type;
            case "Sex":
                return _sex;
            default:
                return null;
        }
    }


    /// <summary>
    /// Adds the ribbon groups first, because the buttons below are linked into them and into their
    /// drop-down containers by reference.
    /// </summary>
    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();

        CreateRibbonPageGroupActions();
        CreateRibbonPageGroupReports();
        AddRibbonPageGroupJournals();
        AddRibbonPageGroupSubDirectories();

        _barButtonPartnerChangeRequest = new BarButtonItem
        {
            Content = CommonResources.SendDataTob2b,
            Glyph = ImageService.GetImage("Import_16.svg"),
            LargeGlyph = ImageService.GetImage("Import_32.svg")
        };
        _barButtonPartnerChangeRequest.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPartnerChangeRequest_ItemClick, this).Handler;
        _barManager.Items.Add(_barButtonPartnerChangeRequest);
        // The change-request button goes straight into the actions group, while the jump-to button
        // is also placed in the actions drop-down.
        _ribbonPageGroupActions.ItemLinks.Add(_barButtonPartnerChangeRequest.CreateLink());
        _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.Partners, false, CommonResources.JumpToDirectory, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);
        // The reports and journals drop-downs have empty captions and show only their icons.
        _barSubItemReports.Content = "";
        _barSubItemReports.Glyph = ImageService.GetImage("report_16.svg");
        _barSubItemReports.LargeGlyph = ImageService.GetImage("report_32.svg");

        _barSubItemJournals.Content = "";
        _barSubItemJournals.Glyph = ImageService.GetImage("journal_16.svg");
        _barSubItemJournals.LargeGlyph = ImageService.GetImage("journal_32.svg");

        _barButtonSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, true, TradeResources.MTRepSalesAnalysis, null, "report_16.svg", "report_32.svg");
        _barButtonSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);
        _barButtonPartnerCard = new BarButtonItem
        {
            Content = TradeResources.PartnerCard,
            Glyph = ImageService.GetImage("report_16.svg"),
            LargeGlyph = ImageService.GetImage("report_32.svg")
        };
        _barButtonPartnerCard.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPartnerCard_ItemClick, this).Handler;
        _barManager.Items.Add(_barButtonPartnerCard);
        // The partner card button gets two links, one in the reports group and one in the reports
        // drop-down. The drop-down link is merged as `Root`.
        _ribbonPageGroupReports.ItemLinks.Add(_barButtonPartnerCard.CreateLink());
        BarItemLink barItemLink = _barButtonPartnerCard.CreateLink();
        barItemLink.MergeType = BarItemMergeType.Root;
        _barSubItemReports.ItemLinks.Add(barItemLink);
        _barButtonPartnerRemains = new ReportBarButtonItem(DataProviderTypeSE.PartRemains, true, TradeResources.PartnerRemainsShort, null, "report_16.svg", "report_32.svg");
        _barButtonPartnerRemains.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);

        _barButtonPartnerTurn = new ReportBarButtonItem(DataProviderTypeSE.PartnersTurnOver, true, TradeResources.PartnerTurnShort, null, "report_16.svg", "report_32.svg");
        _barButtonPartnerTurn.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);

        _barButtonPartnerOpJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal, true, TradeResources.PartnerOpJournalShort, null, "report_16.svg", "report_32.svg");
        _barButtonPartnerOpJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);
        _barButtonDocumentsJournal = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, true, CommonResources.Documents, null, "journal_16.svg", "journal_32.svg");
        _barButtonDocumentsJournal.AddInBarSubItem(ref _ribbonPageGroupJournals, ref _barSubItemJournals);
        _barButtonPartAccInBank = new ReportBarButtonItem(DataProviderTypeSE.PartnerAccountsInBank, false, CommonResources.SettlementAccounts, null, "table_16.svg", "table_32.svg");
        _barButtonPartAccInBank.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
        _barButtonPartContracts = new ReportBarButtonItem(DataProviderTypeSE.PartContracts, false, CommonResources.Contracts, null, "report_16.svg", "report_32.svg");
        _barButtonPartContracts.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
        _barButtonPartnersMT = new ReportBarButtonItem(DataProviderTypeSE.PartnersMT, false, TradeResources.PartnersMTDirectory, null, "report_16.svg", "report_32.svg");
        _barButtonPartnersMT.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
    }

    /// <summary>
    /// Refreshes report parameters from the current partner code. Sales analysis also receives the
    /// begin and end dates of the hosting environment. The `PartnersMT` directory takes the code
    /// under the key `PartCode`.
    /// </summary>
    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();

        _barButtonJumpTo.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString()),
            new("ShowExtendedDialog", false.ToString())
        ];

        _barButtonSalesAnalysis.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString()),
            new("StartDate", Settings.HostingEnvironment.DateBegin.ToString()),
            new("EndDate", Settings.HostingEnvironment.DateEnd.ToString())
        ];
        _barButtonPartnerRemains.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonPartnerTurn.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonPartnerOpJournal.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonDocumentsJournal.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonPartAccInBank.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonPartContracts.PropertyWithValues =
        [
            new("PartnerCode", PO.Code.ToString())
        ];
        _barButtonPartnersMT.PropertyWithValues =
        [
            new("PartCode", PO.Code.ToString())
        ];
    }

    /// <summary>
    /// Creates the sub-directories group once, on the "other" ribbon page, creating that page first
    /// if needed. Later calls leave the existing group as it is.
    /// </summary>
    protected void AddRibbonPageGroupSubDirectories()
    {
        if (_ribbonPageOther == null)
        {
            AddOtherRibbonPage();
        }

        if (_ribbonPageGroupSubDirectories == null)
        {
            _ribbonPageGroupSubDirectories = new RibbonPageGroup
            {
                AllowCollapse = false,
            };
            _ribbonPageOther.Groups.Add(_ribbonPageGroupSubDirectories);
            _ribbonPageGroupSubDirectories.Caption = TradeResources.SubDirectories;
        }
    }

    /// <summary>
    /// Opens the partner account report for the code shown in the code editor, which may differ
    /// from the stored code while the user is editing.
    /// </summary>
    void BarButtonPartnerCard_ItemClick(object sender, ItemClickEventArgs e)
    {
        new PartnerTAccountReportViewer
        {
            PartnerCode = _code.Text
        }.Show();
    }

    /// <summary>
    /// Creates the journals group once, on the "other" ribbon page, following the same lazy pattern
    /// as the sub-directories group.
    /// </summary>
    protected void AddRibbonPageGroupJournals()
    {
        if (_ribbonPageOther == null)
        {
            AddOtherRibbonPage();
        }

        if (_ribbonPageGroupJournals == null)
        {
            _ribbonPageGroupJournals = new RibbonPageGroup
            {
                AllowCollapse = false,
            };
            _ribbonPageOther.Groups.Add(_ribbonPageGroupJournals);
            _ribbonPageGroupJournals.Caption = CommonResources.Journals;
        }
    }

    /// <summary>
    /// Fills the document from the editors into a throwaway store request, then requires a tax code
    /// and raises an error naming the empty field if it is blank.
    /// </summary>
    void BarButtonPartnerChangeRequest_ItemClick(object sender, ItemClickEventArgs e)
    {
        var sr = new StoreRequest();
        FillDocument(sr);

        if (string.IsNullOrWhiteSpace(PO.TaxCode))
        {
            throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.OptionsTaxCode));
        }
    }

    /// <summary>
    /// The "Partners" panel is updated for this partner's id alone, while every other panel is
    /// fully refreshed.
    /// </summary>
    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        if (dvp.IdvName() == "Partners")
        {
            dvp.Update(PO.Id);
        }
        else
        {
            dvp.Refresh();
        }
    }

}
