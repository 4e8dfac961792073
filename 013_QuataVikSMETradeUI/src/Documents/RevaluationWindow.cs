/*
 * Builds the editing window for a revaluation document: a header with date, number, currency,
 * comment and owner, plus three check boxes choosing whether cash desks, bank accounts and
 * partners are revalued. The ribbon gets a jump-to button under an actions sub-menu and three
 * journal report buttons under a journals sub-menu, and the jump-to and journal buttons are also
 * put on the toolbar. The report buttons carry parameters taken from the current document (PO),
 * refreshed when data is loaded and when the base asks for report properties. The new, after-save
 * and edit hooks reset defaults, clear the check boxes or set focus.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using Ardalis.SmartEnum;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.Documents;

[DocumentWindow(17)]
public class RevaluationWindow : TradeDocumentWindow<Revaluation>
{
    private DropDownControl _currCode;
    private ComboBoxEditExt _comment;
    private DropDownControl _owner;
    private CheckEditExt _revalCashes;
    private CheckEditExt _revalBankAccs;
    private CheckEditExt _revalPartner;

    private ReportBarButtonItem _barButtonJumpTo;
    private ReportBarButtonItem _barButtonPartnerOperationJournal;
    private ReportBarButtonItem _barButtonCashOperationJournal;
    private ReportBarButtonItem _barButtonBankOperationJournal;

    /// <summary>
    /// Created at declaration because they are passed by ref into AddInBarSubItem, so they must
    /// exist before any button is attached.
    /// </summary>
    private BarSubItem _barSubItemActions = new BarSubItem();
    private BarSubItem _barSubItemJournals = new BarSubItem();


    public RevaluationWindow() { }
    public RevaluationWindow(Revaluation doc) : base(doc) { }

    protected override void ConstructUI()
    {
        base.ConstructUI();

        var topGroup = AddLayoutGroup();
        _date = AddDateControl(topGroup, Definition.Fields[nameof(Revaluation.DocDate)]);
        // Leaves 10 units of space between the date and the number field on the same row.
        _date.Margin = new Thickness(0, 0, 10, 0);
        _docNum = AddButtonEditControl(topGroup, Definition.Fields[nameof(Revaluation.DocNum)]);
        _docNum.AllowMagicButton = true;
        _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
        // Handlers are wrapped by SafeDocumentEventHandler, and the magic button offers the next free
        // document numbers.
        _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
        _docNum.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
        _currCode = AddDropDownControl(null, Definition.Fields[nameof(Revaluation.CurrCode)], new QuataVik.SME.Core.UI.DropDowns.Currency(true, true, ""), false, true, HorizontalAlignment.Stretch);
        _comment = AddComboBoxControl(null, Definition.Fields[nameof(Revaluation.Comment)], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), HorizontalAlignment.Stretch);
        _owner = AddDropDownControl(null, Definition.Fields[nameof(Revaluation.Owner)], new UsersFilter(), false, true, HorizontalAlignment.Left);
        _owner.CodeWidth = 12;
        _owner.ShowComment = false;
        // Shrinks the code box to its minimum width, so with CodeWidth 12 and no comment shown the
        // owner field stays compact.
        _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
        // Non-admins lose the owner field when the parameter denies access to other owners'
        // documents. The cast assumes the field's parent is a LayoutItemWithRequired and would
        // throw InvalidCastException otherwise.
        if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
        { 
            ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
        }


        // Groups the three revaluation check boxes in a vertical group box that stretches to the
        // window width.
        var radioGroup = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical, "");
        radioGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
        _revalCashes = AddBooleanControl(radioGroup, Definition.Fields[nameof(Revaluation.IsRevalCashes)], HorizontalAlignment.Left, false);
        _revalBankAccs = AddBooleanControl(radioGroup, Definition.Fields[nameof(Revaluation.IsRevalBankAccs)], HorizontalAlignment.Left, false);
        _revalPartner = AddBooleanControl(radioGroup, Definition.Fields[nameof(Revaluation.IsRevalPartners)], HorizontalAlignment.Left, false);
    }
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        // Uses _barButtonJumpTo, which is only assigned in AddItemsToRibbon, so that method must
        // have run first or this throws NullReferenceException.
        _barButtonJumpTo.PropertyWithValues = [
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
            ];
    }
    protected override void AddToolbarItems()
    {
        base.AddToolbarItems();
        // Adds the jump-to button and the whole journals sub-menu to the toolbar, so both must
        // already be built by AddItemsToRibbon.
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar(glyph: "t_doc_JumpTo_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar(glyph: "t_report_16.svg"));
    }
    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();
        // The page groups are created first because the buttons below are added into
        // _ribbonPageGroupActions and _ribbonPageGroupReports by ref.
        CreateRibbonPageGroupActions();
        CreateRibbonPageGroupReports();
        // The first constructor argument picks the data provider the report opens, here the
        // all-documents journal.
        _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, QuataVik.SME.Common.Resources.JumpTo, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);
        _barButtonPartnerOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, QuataVik.SME.Trade.Common.Resources.PartnerOp, null, "report_16.svg", "report_32.svg");
        _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        _barButtonCashOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.CashOperations.Value, false, QuataVik.SME.Trade.Common.Resources.KassaOp, null, "report_16.svg", "report_32.svg");
        _barButtonCashOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        _barButtonBankOperationJournal = new ReportBarButtonItem(DataProviderTypeSE.BankOperations.Value, false, QuataVik.SME.Trade.Common.Resources.BankOpJournal, null, "report_16.svg", "report_32.svg");
        _barButtonBankOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
    }
    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();

        _barButtonJumpTo.PropertyWithValues = [
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString()),
            ];
        // Only the partner journal gets ShowLinks, passed as the string "True" from
        // true.ToString(); all three journals are filtered by this document's ISN.
        _barButtonPartnerOperationJournal.PropertyWithValues = [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
            new PropertyWithValue("ShowLinks", true.ToString()),
            ];
        _barButtonCashOperationJournal.PropertyWithValues = [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
            ];
        _barButtonBankOperationJournal.PropertyWithValues = [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
            ];
    }
    protected override void OnNew()
    {
        base.OnNew();
        // New documents default to the hosting environment's current date and to the logged-in
        // user as owner.
        _date.EditValue = Settings.HostingEnvironment.CurrentDate;
        _owner.Code = Settings.LoginService.UserName;
    }
    protected override void OnNewAfterSave()
    {
        // A fresh document object is assigned before the base runs, so base logic after save works
        // on an empty document rather than the one just saved.
        PO = new();
        base.OnNewAfterSave();

        // The check boxes are cleared explicitly, so a follow-up document starts with none of the
        // three revaluation targets selected.
        _revalCashes.IsChecked = false;
        _revalBankAccs.IsChecked = false;
        _revalPartner.IsChecked = false;
    }
    protected override void OnEdit()
    {
        base.OnEdit();
        // The number field becomes the control to receive focus when the window is activated for
        // editing.
        _setFocusOnActivation = _docNum;
    }

    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);

        // All four report buttons are enabled or disabled together with the base window's report
        // buttons.
        _barButtonJumpTo.IsEnabled = isEnabled;
        _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
        _barButtonCashOperationJournal.IsEnabled = isEnabled;
        _barButtonBankOperationJournal.IsEnabled = isEnabled;
    }

}
