/*
 * Provides the edit window for employee directory records by overriding hooks of the generic
 * directory document window. ConstructUI adds a code editor with a "magic" button, text fields for
 * name, address, phone, passport and employee card, and a sales-consultant check box, each bound
 * to a field definition. The ribbon gets a Journals group on the "other" page holding a
 * documents-journal report button filtered by this employee's code, and the same journals sub-menu
 * is also linked into the toolbar. Card-reader and scanner input both go through one routine that
 * writes a valid card's number into the employee-card field.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using System.Windows;
using System.Windows.Controls;
using static QuataVik.SME.Core.UI.Constants.ImageURIs;
using QuataVik.SME.Core.UI.Enums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directories
{
    [DirectoryDocumentWindow(Trade.Common.SmartEnums.DirectoryTypeSE.EmployeeConst)]
    public class EmployeeDocumentWindow : DirectoryDocumentWindow<Employee>
    {
        private TextEditExt _fullName;
        private TextEditExt _phone;
        private TextEditExt _passportNumber;
        private TextEditExt _address;
        private TextEditExt _employeeCard;
        private CheckEditExt _isSalesConsultant;

        private RibbonPageGroup _ribbonPageGroupJournals;
        private ReportBarButtonItem _barButtonDocumentsJournal;
        /// <summary>
        /// Created at its declaration, unlike the other ribbon fields, because both AddToolbarItems
        /// and AddItemsToRibbon use it and AddInBarSubItem receives it by ref, so it must already
        /// exist whichever hook runs first.
        /// </summary>
        private BarSubItem _barSubItemJournals = new BarSubItem();

        /// <summary>Ширина окна при открытии</summary>
        protected override double WidthValue { get { return 600; } }
        /// <summary>Высота окна при открытии</summary>
        protected override double HeightValue { get { return 720; } }
        protected override bool WriteInHistory => true;

        public EmployeeDocumentWindow() : base() { }
        public EmployeeDocumentWindow(Employee doc) : base(doc) { }

        protected override void ConstructUI()
        {
            base.ConstructUI();

            // _code is declared in the base class; SetControlsReadonly later locks it once the
            // record is stored.
            _code = AddButtonEditControl(null, Definition.Fields["Code"], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;

            _fullName = AddStringControl(null, Definition.Fields["Name"], HorizontalAlignment.Stretch);
            _address = AddStringControl(null, Definition.Fields["Address"], HorizontalAlignment.Stretch);
            _phone = AddStringControl(null, Definition.Fields["Phone"], HorizontalAlignment.Stretch);
            _passportNumber = AddStringControl(null, Definition.Fields["Passport"], HorizontalAlignment.Stretch);
            _employeeCard = AddStringControl(null, Definition.Fields["EmployeeCard"], HorizontalAlignment.Stretch);
            _isSalesConsultant = AddBooleanControl(null, Definition.Fields["IsSalesConsultant"]);
        }

        /// <summary>
        /// After a save that starts a new record, the five text fields are cleared so the next
        /// employee starts blank; the sales-consultant check box is not reset here.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            _fullName.Text = "";
            _address.Text = "";
            _phone.Text = "";
            _passportNumber.Text = "";
            _employeeCard.Text = "";
        }

        protected override void OnEdit()
        {
            base.OnEdit();

            // When editing starts, focus goes to the full name field on activation.
            _setFocusOnActivation = _fullName;
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // In print view the base read-only state is kept and the code rule below is skipped.
            if (_viewMode == WindowViewMode.Print) return;

            // The code stays editable only until the record is stored, so an existing employee's
            // code cannot be changed from this window.
            _code.IsReadOnly = StoredInDb;
        }

        protected override void AfterStore(DirStoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // Refreshes the list row for this employee, keyed by its Id.
            dvp.Update(PO.Id);
        }

        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar(TJournal16));
        }

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            AddRibbonPageGroupJournals();

            // The sub-menu shows only its glyphs, with no caption text.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage(Journal16);
            _barSubItemJournals.LargeGlyph = ImageService.GetImage(Journal32);

            // Report button for the all-documents journal data provider; AddInBarSubItem then
            // places it in the journals group and sub-menu.
            _barButtonDocumentsJournal = new ReportBarButtonItem((short)Trade.Common.SmartEnums.DataProviderTypeSE.AllDocumentsJournal, true, CommonResources.DocumentsJournal);
            _barButtonDocumentsJournal.AddInBarSubItem(ref _ribbonPageGroupJournals, ref _barSubItemJournals);
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // The journal is filtered by EmplCode set to this employee's code as a string, re-read
            // each time the report buttons are prepared.
            _barButtonDocumentsJournal.PropertyWithValues = new() { new("EmplCode", this.PO.Code.ToString()) };
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonDocumentsJournal.IsEnabled = isEnabled;
        }

        private void AddRibbonPageGroupJournals()
        {
            // The "other" ribbon page must exist before a group can be added to it.
            if (_ribbonPageOther is null)
                AddOtherRibbonPage();

            // The group is created only once, so a repeated call does not add a duplicate group.
            if (_ribbonPageGroupJournals is null)
            {
                _ribbonPageGroupJournals = new RibbonPageGroup() { AllowCollapse = false };
                _ribbonPageOther.Groups.Add(_ribbonPageGroupJournals);
                _ribbonPageGroupJournals.Caption = QuataVik.SME.Common.Resources.Journals;
            }
        }

        public override void OnMagneticCardReader(string cardData)
        {
            ReadMagneticCard(cardData);
        }

        public override void OnScanner(string scannerData)
        {
            ReadMagneticCard(scannerData);
        }

        /// <summary>
        /// Card and scanner data are checked with MCRInfo first; data it rejects is ignored and the
        /// employee-card field keeps its value.
        /// </summary>
        private void ReadMagneticCard(string cardData)
        {
            if (MCRInfo.GetInstance().IsValidCard(cardData))
            {
                string cardNumber = MCRInfo.GetInstance().GetCardNumber(cardData);
                _employeeCard.EditValue = cardNumber;
            }
        }
    }
}
