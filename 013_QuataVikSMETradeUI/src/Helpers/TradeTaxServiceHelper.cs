/*
 * Links tax-service documents to the trade program's own records through modal dialogs, from
 * either a chosen XML file or the e-invoicing API. AssignTaxInvNums creates
 * AssignTaxInvNumsDialog, which collects the options and then fills the caller's header list and
 * row list. For a file it does this through the list-taking AssignTaxInvNums or
 * AssignMTMoveInvNums; for the API it opens a submitted-documents view itself.
 * ImportReceivedTaxDocuments works the same way with ImportTaxInvoicesDialog: it gathers
 * documents, records supplier partners and bank accounts, and imports the documents. Both entry
 * points show a report only when rows were produced, and they send errors to
 * Settings.ErrorHandler.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.HelpClasses;
using static QuataVik.SME.Core.UI.TaxDocumentReportViewer;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.TaxService.Client;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Invoices;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using EnumF = QuataVik.TaxService.Enums;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Helpers;

/// <summary>
/// Extends TaxServiceHelper with trade-specific dialogs and static entry points; the nested dialog
/// classes call back into the static methods declared here.
/// </summary>
public class TradeTaxServiceHelper : TaxServiceHelper
{
    /// <summary>
    /// Each read of Client calls TradeSettings.CreateTradeClient rather than returning a stored
    /// field.
    /// </summary>
    protected override TradeClient Client => TradeSettings.CreateTradeClient();

    /// <summary>
    /// isAccDoc switches wording and processing from tax invoices to material-move accounting
    /// documents; isFAMove is not read in this method.
    /// </summary>
    public static void AssignTaxInvNums(bool isAccDoc = false, bool isFAMove = false)
    {
        List<string> repHeadersFooters = [];
        List<AssignTaxInvNumsRepRow> repRows = [];
        AssignTaxInvNumsDialog dialog = new();

        try
        {
            // The dialog fills both lists in place; after a file import the headers hold the file
            // name, then the assigned count, then the not-assigned count.
            if (dialog.PrepareAndShow(ref repHeadersFooters, ref repRows, isAccDoc))
            {
                // An empty header list means the e-invoicing path ran, and that path shows its own
                // window, or else nothing was loaded, so no report follows.
                if (repHeadersFooters.Count == 0)
                    return;

                var xmlFileName = repHeadersFooters[0];
                if (string.IsNullOrWhiteSpace(xmlFileName))
                    return;

                // A file with a name but no matching rows gets a warning whose text depends on the
                // document kind instead of an empty report.
                if (repRows.Count == 0)
                {
                    if (!isAccDoc)
                        MessageBox.Show(Resources.NoInvoiceInXML, Resources.AssignTaxInvNums, MessageBoxButton.OK, MessageBoxImage.Warning);
                    else
                        MessageBox.Show(Resources.NoMTMoveDocInXML, Resources.AssignTaxInvNums, MessageBoxButton.OK, MessageBoxImage.Warning);

                    return;
                }

                // The viewer reads the header entries by position, so the order built up in the
                // dialog and helper methods must be kept.
                AssignInvNumReportViewer reportViewer = new(repHeadersFooters, repRows, isAccDoc);
                reportViewer.Show(false, true);
            }
        }
        catch (Exception ex)
        {
            // Exceptions from the dialog or from the report viewer end up here; the caller is
            // never told about them.
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Options dialog for assigning tax numbers; its fields are kept so that the change and
    /// validation handlers can switch controls on and off after PrepareAndShow has built them.
    /// </summary>
    public class AssignTaxInvNumsDialog : TradeDialogWindow
    {
        private ButtonEditExt _path;
        private DropDownControl _importType;
        private DropDownControl _accType;
        private DateEditControl _date1, _date2;
        private TextEdit _buyerTin;
        private TextEdit _buyerName;
        private TextEdit _invSerialNumber;
        private CheckEditExt _assignInvNumToDocNum;
        /// <summary>
        /// Holds the path copied from the path editor once the dialog is accepted with the File
        /// source.
        /// </summary>
        private string _xmlFileName = "";

        /// <summary>
        /// Builds the controls, shows the dialog modally, and, if the user confirms, does the work
        /// at once, so the lists are already filled when it returns. It returns false only when the
        /// dialog is cancelled, and true even if processing raised an error.
        /// </summary>
        public bool PrepareAndShow(ref List<string> repHeadersFooters, ref List<AssignTaxInvNumsRepRow> repRows, bool isAccDoc = false)
        {
            // Both branches use the same help topic; only the caption changes.
            if (isAccDoc)
            {
                Caption = TradeResources.AssignMTMoveInvNums;
                HelpId = "Sale_Operations_SeriaNumbersSynchronization";
            }
            else
            {
                Caption = CommonResources.AssignTaxInvNums;
                HelpId = "Sale_Operations_SeriaNumbersSynchronization";
            }

            // The Name likely keys the values kept by the store-values button, so changing it may
            // lose the settings users have saved.
            Name = "AssignTaxInvNums";

            var layoutGroup = AddHorizontalLayoutGroup();
            AddStoreValuesButton(layoutGroup);

            // The import-source drop-down is created first, because the path editor's initial
            // read-only state below is computed from its current code.
            _importType = AddDropDownControl(layoutGroup, "ImportType",
                CommonResources.Import, new SmartEnum(typeof(TaxServiceSourceTypeSE)), true, false, true, true);

            // The handler is wrapped in SafeEventHandler and switches which fields are editable
            // whenever the source changes.
            _importType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ImportType_EditValueChanged).Handler);

            layoutGroup = AddHorizontalLayoutGroup();
            _path = AddButtonEditControl(layoutGroup, "InputPath", CommonResources.ImportFileSelection, 512, isRequired: false);
            _path.IsTextEditable = false;
            _path.AllowDefaultButton = true;
            // The path starts read-only unless the source already selected is File; the selection
            // handler updates it later.
            _path.IsReadOnly = _importType.Code != TaxServiceSourceTypeSE.File.ToString();
            _path.DefaultButtonClick += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(PathButton_Click).Handler);

            // The document-type choice matters only for e-invoicing; for accounting documents it
            // is forced to AccDocs and its layout item is hidden, so the user cannot change it.
            _accType = AddDropDownControl("ACCType", CommonResources.AccType,
                new SmartEnum(typeof(TaxDocTypeSE)), true, false, true, true);

            if (isAccDoc)
            {
                _accType.Code = Convert.ToString(TaxDocTypeSE.AccDocs.Value);
                ((LayoutItemWithRequired)_accType.Parent).Visibility = Visibility.Collapsed;
            }

            layoutGroup = AddHorizontalLayoutGroup();

            _date1 = AddDateControl(layoutGroup, "StartDate", CommonResources.DatePeriod, false, false, true, CommonResources.DatePeriodEnd);
            _date2 = AddDateControl(layoutGroup, "EndDate", "", false, false, true, CommonResources.DatePeriodEnd);
            AddSpecialDateButton(layoutGroup, _date1, _date2);

            _buyerTin = AddStringControl("BuyerTin", CommonResources.BuyerTaxCode, 20, false, false);
            _buyerName = AddStringControl("BuyerName", CommonResources.BuyerName, 255, false, false);
            _invSerialNumber = AddStringControl("InvSerialNumber", CommonResources.TaxSerialNumber, 11, false, false);

            // Defaults to checked, but choosing the e-invoicing source clears and disables it.
            _assignInvNumToDocNum = AddBooleanControl("AssignAccInvNumToDocNum", CommonResources.AssignTaxInvNumToDocNum, true);

            // Validation occurs when the 'Save' button is pressed.
            WindowValidation += new WindowValidationEventHandler(new SafeEventHandler<DialogWindowValidationArgs>(Validation).Handler);

            // ShowDialog returns a nullable bool, and Convert.ToBoolean treats a null result as
            // false, so both closing the window and Cancel lead to the else branch.
            if (Convert.ToBoolean(ShowDialog()))
            {
                try
                {
                    // The wait cursor stays on for the whole file parse or API call; it is reset
                    // in the catch, in the cancel path and before the final return.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Load the xml file.
                    if (_importType.Code == Convert.ToString(TaxServiceSourceTypeSE.File))
                    {
                        // Validation has already checked that this file exists, so the path is
                        // taken as usable.
                        _xmlFileName = Convert.ToString(_path.EditValue);

                        // The file name must go in first, because the helpers append the assigned
                        // and not-assigned counts after it and the report reads them by position.
                        repHeadersFooters.Add(_xmlFileName);

                        // Accounting documents are parsed from the XML here, while invoices go
                        // through LoadTaxDocuments and MapTaxDocuments in the base helper.
                        if (isAccDoc)
                            TradeTaxServiceHelper.AssignMTMoveInvNums(repHeadersFooters, repRows,
                                Convert.ToBoolean(_assignInvNumToDocNum.IsChecked), _xmlFileName);
                        else
                            TradeTaxServiceHelper.AssignTaxInvNums(repHeadersFooters, repRows,
                                Convert.ToBoolean(_assignInvNumToDocNum.IsChecked), _xmlFileName);
                    }
                    // Get invoices from e-Invoicing API.
                    else if (_importType.Code == Convert.ToString(TaxServiceSourceTypeSE.EInvoicing.Value)
                        && Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
                    {
                        // A forced accounting-document mode and an AccDocs type chosen from the
                        // drop-down both lead to the accounting-document view; every other type
                        // opens the invoice view.
                        if (isAccDoc || _accType.Code == Convert.ToString(TaxDocTypeSE.AccDocs.Value))
                        {
                            SubmittedAccDocs submittedAccDocsDialog = new()
                            {
                                ParamSubmitStartDate = _date1.EditValue,
                                ParamSubmitEndDate = _date2.EditValue,
                                ParamBuyerTIN = _buyerTin.Text,
                                ParamBuyerName = _buyerName.Text,
                                ParamTaxSerialNumber = _invSerialNumber.Text
                            };

                            // The view takes the dialog's period and buyer filters as parameters;
                            // nothing is added to the caller's lists, so the caller returns as
                            // soon as it finds them empty.
                            submittedAccDocsDialog.Show(false, true);
                        }
                        else
                        {
                            SubmittedTaxInvoices submittedTaxInvoicesDialog = new()
                            {
                                ParamSubmitStartDate = _date1.EditValue,
                                ParamSubmitEndDate = _date2.EditValue,
                                ParamBuyerTIN = _buyerTin.Text,
                                ParamBuyerName = _buyerName.Text,
                                ParamTaxSerialNumber = _invSerialNumber.Text
                            };

                            submittedTaxInvoicesDialog.Show(false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The cursor is reset before the error handler runs, so any message it shows
                    // appears with a normal cursor.
                    Mouse.OverrideCursor = null;
                    Settings.ErrorHandler(ex);
                }
            }
            else
            {
                // On cancel the lists stay empty and false tells the caller that nothing was done.
                Mouse.OverrideCursor = null;
                return false;
            }

            // Reached after both success and a handled error, so it can reset a cursor that is
            // already null.
            Mouse.OverrideCursor = null;

            return true;
        }

        /// <summary>
        /// Runs when the dialog is saved. It checks the date order, the existence of the import
        /// file and the three buyer and serial filters.
        /// </summary>
        private void Validation(object window, DialogWindowValidationArgs args)
        {
            DialogWindow dialog = (DialogWindow)window;

            // The period is checked only when both ends are set; an open-ended or empty period is
            // allowed.
            if (_date1.EditValue.HasValue)
                if (_date2.EditValue.HasValue)
                    ValidationService.ValidateWrongPeriod(_date1.EditValue.ToDateTime(), _date2.EditValue.ToDateTime());

            // Only the File source needs an existing file; for e-invoicing the path is ignored.
            if (_importType.Code == TaxServiceSourceTypeSE.File.Value.ToString()
                && !File.Exists(Convert.ToString(_path.EditValue)))
            {
                args.isValid = false;
                MessageBox.Show(string.Format(CommonResources.FileDoesNotExist, Convert.ToString(_path.EditValue)));
                // Clearing the bad path and moving focus to the editor makes the user pick the
                // file again before saving.
                _path.EditValue = "";
                args.SetFocusWhenInvalidSave = _path;
            }

            // The filter values are read through the dialog's indexer by control name, so these
            // keys must match the names given to AddStringControl above.
            ValidationService.OnlyOneNotEmpty(
                new List<(string Name, string Value)>
                {
                    new (CommonResources.BuyerTaxCode, (string)dialog["BuyerTin"]),
                    new (CommonResources.BuyerName, (string)dialog["BuyerName"]),
                    new (CommonResources.TaxSerialNumber, (string)dialog["InvSerialNumber"])
                }
            );
        }

        /// <summary>
        /// Opens the import-file picker filtered to .xml files; any exception from the picker just
        /// clears the path instead of reaching the user.
        /// </summary>
        private void PathButton_Click(object o, RoutedEventArgs args)
        {
            try
            {
                _path.EditValue = Settings.CommonCoreHelper.GetFileNameFromImportDialog(".xml", "XML Files (.xml)|*.xml");
            }
            catch (Exception)
            {
                _path.EditValue = string.Empty;
            }
        }

        /// <summary>
        /// Switches which controls are editable and required to match the chosen source, so that
        /// Validation and the required-field checks apply only to the inputs that the source uses.
        /// </summary>
        private void ImportType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The cases use when guards that compare the code against the smart-enum values; a
            // code matching neither case, including null, changes nothing.
            switch (_importType.Code)
            {
                // An empty code is treated like e-invoicing: the path is cleared and disabled, and
                // the period and document type become required.
                case string _ when (_importType.Code == Convert.ToString(TaxServiceSourceTypeSE.EInvoicing.Value) || _importType.Code == string.Empty):
                    _path.IsRequired = false;
                    _path.IsReadOnly = true;
                    _path.IsEnabled = false;
                    _path.DoValidate();
                    _path.Text = string.Empty;

                    _date1.IsReadOnly = false;
                    _date1.IsRequired = true;
                    _date2.IsReadOnly = false;
                    _date2.IsRequired = true;

                    // For e-invoicing the flag is cleared as well as disabled, so a value left
                    // over from a file import cannot reach the API path.
                    _assignInvNumToDocNum.IsChecked = false;
                    _assignInvNumToDocNum.IsEnabled = false;
                    _assignInvNumToDocNum.IsReadOnly = true;

                    _buyerName.IsEnabled = true;
                    _buyerName.IsReadOnly = false;

                    _buyerTin.IsEnabled = true;
                    _buyerTin.IsReadOnly = false;

                    _invSerialNumber.IsEnabled = true;
                    _invSerialNumber.IsReadOnly = false;

                    _accType.IsEnabled = true;
                    _accType.IsReadOnly = false;
                    _accType.IsRequired = true;
                    _accType.DoValidate();

                    break;
                // For a file source the path becomes required, and the API-only filters and dates
                // are locked because the file supplies the documents.
                case string _ when (_importType.Code == Convert.ToString(TaxServiceSourceTypeSE.File.Value)):
                    _path.IsEnabled = true;
                    _path.IsReadOnly = false;
                    _path.IsRequired = true;

                    // DoValidate is called after dropping the required flag, so any old
                    // required-field error on the date disappears at once.
                    _date1.IsReadOnly = true;
                    _date1.IsRequired = false;
                    _date1.DoValidate();

                    _date2.IsReadOnly = true;
                    _date2.IsRequired = false;
                    _date2.DoValidate();

                    _assignInvNumToDocNum.IsEnabled = true;
                    _assignInvNumToDocNum.IsReadOnly = false;

                    _buyerName.IsEnabled = false;
                    _buyerName.IsReadOnly = true;

                    _buyerTin.IsEnabled = false;
                    _buyerTin.IsReadOnly = true;

                    _invSerialNumber.IsEnabled = false;
                    _invSerialNumber.IsReadOnly = true;

                    _accType.IsEnabled = false;
                    _accType.IsReadOnly = true;
                    _accType.IsRequired = false;
                    _accType.DoValidate();

                    break;
            }
        }
    }

    /// <summary>
    /// Options dialog for importing received tax documents; unlike AssignTaxInvNumsDialog it only
    /// collects values, and ImportReceivedTaxDocuments reads them afterwards by control name.
    /// </summary>
    public class ImportTaxInvoicesDialog : TradeDialogWindow
    {
        private ButtonEditExt _path;
        private DropDownControl _importType;
        private DateEditControl _date1, _date2;
        private DateEditControl _supplyDate1, _supplyDate2;
        private CheckEditExt _importReceivedInvDocs, _importReceivedAccDocs;

        /// <summary>
        /// Builds the controls and shows the dialog modally; a null or false dialog result becomes
        /// false through Convert.ToBoolean.
        /// </summary>
        public bool PrepareAndShow()
        {
            Name = "ReceivedTaxInvImport";
            Caption = CommonResources.ReceivedTaxInvImport;
            HelpId = "Purchases_Operations_Import";

            var layoutGroup = AddHorizontalLayoutGroup();
            AddStoreValuesButton(layoutGroup);

            _importType = AddDropDownControl(layoutGroup, "ImportType",
                CommonResources.Import, new SmartEnum(typeof(TaxServiceSourceTypeSE)), true, false, true, true);

            _importType.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ImportType_EditValueChanged).Handler);

            layoutGroup = AddHorizontalLayoutGroup();
            _path = AddButtonEditControl(layoutGroup, "InputPath", CommonResources.ImportFileSelection, 512, isRequired: false);
            _path.IsTextEditable = false;
            _path.AllowDefaultButton = true;
            // The path starts read-only unless the current source is File, as in
            // AssignTaxInvNumsDialog.
            _path.IsReadOnly = _importType.Code != TaxServiceSourceTypeSE.File.ToString();
            _path.DefaultButtonClick += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(PathButton_Click).Handler);

            layoutGroup = AddHorizontalLayoutGroup();

            // The control names given here (StartDate, EndDate, SupplyStartDate, SupplyEndDate,
            // ImportReceivedInvDocs, ImportReceivedAccDocs, InputPath, ImportType) are the keys
            // that ImportReceivedTaxDocuments reads back, so renaming one breaks that reader.
            _date1 = AddDateControl(layoutGroup, "StartDate", TradeResources.SubmissionDatePeriod, false, false, true);
            _date2 = AddDateControl(layoutGroup, "EndDate", "", false, false, true);
            AddSpecialDateButton(layoutGroup, _date1, _date2);

            layoutGroup = AddHorizontalLayoutGroup();

            _supplyDate1 = AddDateControl(layoutGroup, "SupplyStartDate", TradeResources.SupplyDatePeriod, false, false, true);
            _supplyDate2 = AddDateControl(layoutGroup, "SupplyEndDate", "", false, false, true);
            AddSpecialDateButton(layoutGroup, _supplyDate1, _supplyDate2);

            // Both document kinds start checked; they are only used when importing from the API.
            _importReceivedInvDocs = AddBooleanControl("ImportReceivedInvDocs", CommonResources.TaxInvoices, true);
            _importReceivedAccDocs = AddBooleanControl("ImportReceivedAccDocs", CommonResources.TaxAccDocs, true);

            // Validation occurs when the 'Save' button is pressed.
            WindowValidation += new WindowValidationEventHandler(new SafeEventHandler<DialogWindowValidationArgs>(Validation).Handler);

            // Nothing is processed here; the caller reads the values after a true result.
            return Convert.ToBoolean(ShowDialog());
        }

        /// <summary>
        /// Checks that both the submission and supply periods are in order, that the file exists
        /// for a file import, and that at least one document kind is chosen for an API import.
        /// </summary>
        private void Validation(object dialog, DialogWindowValidationArgs args)
        {
            if (_date1.EditValue.HasValue)
                if (_date2.EditValue.HasValue)
                    ValidationService.ValidateWrongPeriod(_date1.EditValue.ToDateTime(), _date2.EditValue.ToDateTime());

            if (_supplyDate1.EditValue.HasValue)
                if (_supplyDate2.EditValue.HasValue)
                    ValidationService.ValidateWrongPeriod(_supplyDate1.EditValue.ToDateTime(), _supplyDate2.EditValue.ToDateTime());

            // The file check applies only to the File source, and a failed check clears the path
            // and moves focus to it.
            if (_importType.Code == Convert.ToString(TaxServiceSourceTypeSE.File.Value) 
                && !File.Exists(Convert.ToString(_path.EditValue)))
            {
                args.isValid = false;
                MessageBox.Show(string.Format(CommonResources.FileDoesNotExist, Convert.ToString(_path.EditValue)));
                _path.EditValue = "";
                args.SetFocusWhenInvalidSave = _path;
            }

            // Convert.ToBoolean turns an unset IsChecked into false.
            bool importReceivedInvDocs = Convert.ToBoolean(_importReceivedInvDocs.IsChecked);
            bool importReceivedAcctDocs = Convert.ToBoolean(_importReceivedAccDocs.IsChecked);
            
            // Having neither kind checked is an error only for e-invoicing; a file import ignores
            // the checkboxes.
            if (!importReceivedInvDocs && !importReceivedAcctDocs)
            {
                if (_importType.Code == TaxServiceSourceTypeSE.EInvoicing.Value.ToString())
                {
                    args.isValid = false;
                    throw new ASException(TradeResources.DocTypeNotSpecified);
                }
            }
        }

        /// <summary>
        /// Opens the .xml file picker; an exception clears the path.
        /// </summary>
        private void PathButton_Click(object o, RoutedEventArgs args)
        {
            try
            {
                _path.EditValue = Settings.CommonCoreHelper.GetFileNameFromImportDialog(".xml", "XML Files (.xml)|*.xml");
            }
            catch (Exception)
            {
                _path.EditValue = string.Empty;
            }
        }

        /// <summary>
        /// Matches AssignTaxInvNumsDialog's handler, but IsNullOrWhiteSpace lets null and
        /// whitespace codes count as e-invoicing, and the supply dates and document-kind checkboxes
        /// are the fields toggled.
        /// </summary>
        private void ImportType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // For e-invoicing the submission period is required, while the supply period is only
            // made editable.
            if (string.IsNullOrWhiteSpace(_importType.Code) || _importType.Code == TaxServiceSourceTypeSE.EInvoicing.Value.ToString())
            {
                _path.IsRequired = false;
                _path.IsReadOnly = true;
                _path.IsEnabled = false;
                _path.DoValidate();
                _path.Text = string.Empty;

                _date1.IsReadOnly = false;
                _date1.IsRequired = true;
                _date2.IsReadOnly = false;
                _date2.IsRequired = true;

                _supplyDate1.IsReadOnly = false;
                _supplyDate2.IsReadOnly = false;

                _importReceivedAccDocs.IsEnabled = true;
                _importReceivedAccDocs.IsReadOnly = false;

                _importReceivedInvDocs.IsEnabled = true;
                _importReceivedInvDocs.IsReadOnly = false;
            }
            else if (_importType.Code == TaxServiceSourceTypeSE.File.Value.ToString())
            {
                _path.IsEnabled = true;
                _path.IsReadOnly = false;
                _path.IsRequired = true;

                // For a file source the dates are locked and revalidated, so an earlier
                // required-field error clears.
                _date1.IsReadOnly = true;
                _date1.IsRequired = false;
                _date1.DoValidate();

                _date2.IsReadOnly = true;
                _date2.IsRequired = false;
                _date2.DoValidate();

                _supplyDate1.IsReadOnly = true;
                _supplyDate2.IsReadOnly = true;

                _importReceivedAccDocs.IsEnabled = false;
                _importReceivedAccDocs.IsReadOnly = true;

                _importReceivedInvDocs.IsEnabled = false;
                _importReceivedInvDocs.IsReadOnly = true;
            }
        }
    }

    /// <summary>
    /// Appends to lists supplied by the caller. The documents loaded from the file are matched to
    /// program records over the period from their earliest to their latest date. Each result
    /// becomes one row, and then the assigned and not-assigned counts are appended to the headers.
    /// </summary>
    public static void AssignTaxInvNums(List<string> repHeadersFooters, List<AssignTaxInvNumsRepRow> repRows, bool assignTaxInvNumToDocNum, string xmlFileName)
    {
        try
        {
            // A blank path leaves both lists as they were.
            if (string.IsNullOrWhiteSpace(xmlFileName))
                return;

            // Load all tax invoices from the file.
            List<TaxDocument> taxInvoices = LoadTaxDocuments(xmlFileName);

            if (taxInvoices.Count == 0)
                return;

            // Get minimum and maximum dates.
            (DateOnly, DateOnly) dates = GetTaxInvoicesMinAndMaxDates(taxInvoices);

            // The tuple gives the earliest date first and the latest date second; both are widened
            // to DateTime for the mapping call.
            DateOnly minDate = dates.Item1;
            DateOnly maxDate = dates.Item2;

            // Find the tax invoices documents, if it exists.
            TaxServiceResponse response = Settings.TaxServiceHelper.MapTaxDocuments(taxInvoices, minDate.ToDateTime(), maxDate.ToDateTime(), assignTaxInvNumToDocNum);

            // A response with no items adds no rows, but the counts are still appended below.
            foreach (var item in response.Items)
            {
                repRows.Add(BuildResultRow(item));
            }

            // The assigned count must come before the not-assigned count, because the report reads
            // header entries by position.
            repHeadersFooters.Add(Convert.ToString(response.AssignedCount));
            repHeadersFooters.Add(Convert.ToString(response.NotAssignedCount));
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Reads the material-move XML by hand instead of through LoadTaxDocuments and has no
    /// try/catch, so load or parse errors reach the caller. Unsigned AccountingDocument entries
    /// become not-assigned rows at once; signed entries are gathered into AccDoc objects and
    /// matched in a single FindMTMoveDocuments call.
    /// </summary>
    public static void AssignMTMoveInvNums(List<string> repHeadersFooters, List<AssignTaxInvNumsRepRow> repRows, bool assignAccInvNumToDocNum, string xmlFileName)
    {
        XmlDocument document = new();
        XmlNamespaceManager nsmgr = new(document.NameTable);
        // Every XPath below uses the ts prefix, so the prefix must be mapped to the document's
        // namespace or no node would be found.
        nsmgr.AddNamespace("ts", "http://www.taxservice.am/tp3/invoice/definitions");

        List<AccDoc> accDocs = [];
        AccDoc accDoc;
        DateTimeOffset dt;

        // Counts the unsigned documents, which never go to the service but must appear in the
        // not-assigned total.
        uint mtMoveDocs = 0;

        // Returns before loading, so a blank path never reaches XmlDocument.Load.
        if (string.IsNullOrWhiteSpace(xmlFileName))
            return;

        // XmlDocument.Load throws on a missing file or malformed XML.
        document.Load(xmlFileName);

        // Only direct children of the root element are read; matching entries nested deeper are
        // skipped.
        foreach (XmlNode xmlNode in document.DocumentElement.ChildNodes)
        {
            // An AccountingDocument element is unsigned, so it is reported as not assigned with
            // the NotSigned reason and no document numbers.
            if (xmlNode.NodeType == XmlNodeType.Element && xmlNode.Name == "AccountingDocument")
            {
                AssignTaxInvNumsRepRow repRow = new();

                XmlNode nested = xmlNode.SelectSingleNode("ts:GeneralInfo", nsmgr);

                if (nested != null)
                {
                    // Only the calendar part of the delivery date is kept; an unparseable date
                    // leaves the row's Date at its default.
                    XmlNode g = nested.SelectSingleNode("ts:DeliveryDate", nsmgr);

                    if (g != null)
                        if (DateTimeOffset.TryParse(g.InnerText, out dt))
                            repRow.Date = new DateTime(dt.Year, dt.Month, dt.Day);
                }

                // The trailing space is part of the value shown in the Assigned column.
                repRow.Assigned = Resources.No + " ";
                repRow.SeralNum_NotAssignReason = Resources.NotSigned;
                repRow.DocNumbers = "";

                // Example: two unsigned entries plus a service response with 4 not assigned give a
                // reported not-assigned total of 6.
                mtMoveDocs++;

                repRows.Add(repRow);
            }
            else if (xmlNode.NodeType == XmlNodeType.Element && xmlNode.Name == "SignedAccDocData")
            {
                // A signed entry supplies the submission date from its metadata and everything
                // else from Data/SignableData.
                accDoc = new ();

                XmlNode n = xmlNode.SelectSingleNode("ts:AccDocMetadata", nsmgr);

                if (n != null)
                {
                    // The variable n is reused for each lookup, so each null check applies only to
                    // the lookup just before it.
                    n = n.SelectSingleNode("ts:SubmissionDate", nsmgr);
                    if (n != null && DateTimeOffset.TryParse(n.InnerText, out dt))
                        accDoc.SubmissionDate = new DateOnly(dt.Year, dt.Month, dt.Day);
                }

                // Data is searched from the SignedAccDocData element itself, not from the metadata
                // node that n pointed to before.
                n = xmlNode.SelectSingleNode("ts:Data", nsmgr);
                if (n != null)
                {
                    XmlNode signableData = n.SelectSingleNode("ts:SignableData", nsmgr);

                    if (signableData != null)
                    {
                        // Without GeneralInfo the document is dropped entirely and is never sent
                        // to the service.
                        XmlNode nested = signableData.SelectSingleNode("ts:GeneralInfo", nsmgr);
                        if (nested != null)
                        {
                            // The delivery date becomes DocDate with the time removed, while
                            // SubmissionDate above is a DateOnly.
                            n = nested.SelectSingleNode("ts:DeliveryDate", nsmgr);
                            if (n != null && DateTimeOffset.TryParse(n.InnerText, out dt))
                                accDoc.DocDate = new DateTime(dt.Year, dt.Month, dt.Day);

                            // Number and series are read separately from InvoiceNumber; a missing
                            // part leaves that property unset.
                            n = nested.SelectSingleNode("ts:InvoiceNumber", nsmgr);
                            if (n != null)
                            {
                                XmlNode t = n.SelectSingleNode("ts:Number", nsmgr);
                                if (t != null)
                                    accDoc.TaxNumber = t.InnerText;

                                t = n.SelectSingleNode("ts:Series", nsmgr);
                                if (t != null)
                                    accDoc.TaxSeries = t.InnerText;
                            }

                            // The additional data is stored as raw inner text.
                            n = nested.SelectSingleNode("ts:AdditionalData", nsmgr);
                            if (n != null)
                                accDoc.AdditionalData = n.InnerText;

                            // GoodsInfo is found under SignableData, not under GeneralInfo.
                            XmlNode goodsInfo = signableData.SelectSingleNode("ts:GoodsInfo", nsmgr);

                            if (goodsInfo != null)
                            {
                                var goodsAndServices = goodsInfo.SelectNodes("ts:Good", nsmgr);
                                // RowCount counts every Good element, even one whose Amount is
                                // missing or cannot be parsed.
                                accDoc.RowCount = goodsAndServices.Count;

                                foreach (XmlNode xmlNode2 in goodsAndServices)
                                {
                                    n = xmlNode2.SelectSingleNode("ts:Amount", nsmgr);
                                    if (n != null)
                                    {
                                        // Amounts are parsed with the current culture. Example:
                                        // amounts 3 and 2.5 plus one unparseable amount give
                                        // RowCount 3 and TotalQuantity 5.5.
                                        if (decimal.TryParse(n.InnerText, out decimal d))
                                        {
                                            accDoc.TotalQuantity += d;
                                        }
                                    }
                                }
                            }

                            // The document is added whether or not GoodsInfo was present; without
                            // it, RowCount and TotalQuantity keep their defaults.
                            accDocs.Add(accDoc);
                        }
                    }
                }
            }
        }

        // Called even when no signed documents were found, so the counts still come from the
        // service response.
        var response = Settings.TaxServiceHelper.FindMTMoveDocuments(accDocs, assignAccInvNumToDocNum);

        foreach (var item in response.Items)
        {
            repRows.Add(BuildResultRow(item));
        }

        repHeadersFooters.Add(Convert.ToString(response.AssignedCount));
        // Unsigned documents are added to the service's not-assigned count, because the service
        // never saw them.
        repHeadersFooters.Add(Convert.ToString(response.NotAssignedCount + mtMoveDocs));
    }

    /// <summary>
    /// Shows the import dialog, then loads received documents from a file or from the API. For each
    /// supplier with a TIN it records partner data, imports the documents and shows a report. It
    /// returns true only when the report is shown.
    /// </summary>
    public static bool ImportReceivedTaxDocuments()
    {
        ImportTaxInvoicesDialog dialog = new();

        try
        {
            // The dialog only collects values; all processing happens in this method after it
            // closes.
            if (dialog.PrepareAndShow())
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Values are read through the dialog's indexer using the control names given in
                // ImportTaxInvoicesDialog.PrepareAndShow.
                string inputPath = Convert.ToString(dialog["InputPath"]);
                string importType = Convert.ToString(dialog["ImportType"]);
                bool importReceivedInvDocs = Convert.ToBoolean(dialog["ImportReceivedInvDocs"]);
                bool importReceivedAcctDocs = Convert.ToBoolean(dialog["ImportReceivedAccDocs"]);
                // The date controls hold nullable DateOnly values, so an empty date stays null
                // after conversion.
                DateTime? issuedDateStart = ((DateOnly?)dialog["StartDate"]).ToDateTime();
                DateTime? issuedDateEnd = ((DateOnly?)dialog["EndDate"]).ToDateTime();
                DateTime? supplyDateStart = ((DateOnly?)dialog["SupplyStartDate"]).ToDateTime();
                DateTime? supplyDateEnd = ((DateOnly?)dialog["SupplyEndDate"]).ToDateTime();

                List<TaxDocument> taxDocuments = [];

                List<string> repHeadersFooters = [];
                List<TaxDocumentRepRow> repRows = [];

                switch (importType)
                {
                    // The case guards compare the import type against the smart-enum values; both
                    // branches build headers as the source, then the not-imported count, then the
                    // imported count.
                    case var _ when (importType == TaxServiceSourceTypeSE.File.Value.ToString()):
                        // An empty path returns false without a report; the cursor is reset
                        // because the early return skips the reset further down.
                        if (string.IsNullOrEmpty(inputPath))
                        {
                            Mouse.OverrideCursor = null;
                            return false;
                        }

                        // The path goes first so the report can show it as the source.
                        repHeadersFooters.Add(inputPath);

                        // Load tax documents from xml file.
                        taxDocuments = LoadTaxDocuments(inputPath);

                        // Partner records are updated from each document before the import itself
                        // runs.
                        var tradeCache = TradeSettings.TradeCacheService;

                        foreach (var taxInvoice in taxDocuments)
                        {
                            // Buyer doesn't have TIN.
                            if (taxInvoice.BuyerHasNoTin)
                                continue;

                            // Documents whose buyer has no TIN are skipped before this lookup, so
                            // they add no partner data.
                            var partners = tradeCache.Partner.GetPartnersByTaxCode(taxInvoice.SupplierTIN);

                            // An unknown supplier TIN is stored together with its bank details;
                            // for a known one, only the bank account is stored against the first
                            // matching partner's code.
                            if (partners.Count == 0)
                            {
                                TradeDirectoryService.StorePartnerFromB2BData(taxInvoice.SupplierTIN, taxInvoice.SupplierBankAccountNumber, taxInvoice.SupplierBankName);
                            }
                            else
                            {
                                TradeDirectoryService.StorePartnerBankAccount(partners[0].PartCode, taxInvoice.SupplierBankAccountNumber, taxInvoice.SupplierBankName);
                            }
                        }

                        long ImportedCount;
                        long NotImportedCount;
                        // The not-imported count is added before the imported count, the reverse
                        // of the order used in the assignment report.
                        ImportReceivedTaxDocuments(out ImportedCount, out NotImportedCount, out repRows, ref taxDocuments);
                        repHeadersFooters.Add(NotImportedCount.ToString());
                        repHeadersFooters.Add(ImportedCount.ToString());

                        break;
                    // The API branch runs the same partner and import steps on documents fetched
                    // from the e-invoicing service.
                    case var _ when (importType == TaxServiceSourceTypeSE.EInvoicing.Value.ToString()):
                        // Stops with false when tax-service authentication does not complete.
                        if (!Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
                        {
                            Mouse.OverrideCursor = null;
                            return false;
                        }

                        // With no file, the report title takes the source slot in the headers.
                        repHeadersFooters.Add(Resources.ReceivedTaxInvImport);

                        // The period filters are passed as the dialog gives them; a null date is
                        // handed to the API unchanged.
                        LoadTaxDocuments(importReceivedInvDocs, importReceivedAcctDocs,
                                issuedDateStart, issuedDateEnd, supplyDateStart, supplyDateEnd,
                                ref taxDocuments);

                        var tradeCacheInner = TradeSettings.TradeCacheService;

                        // Same partner handling as the file branch, applied to the documents
                        // fetched from the API.
                        foreach (var taxInvoice in taxDocuments)
                        {
                            // Buyer doesn't have TIN.
                            if (taxInvoice.BuyerHasNoTin)
                                continue;

                            var partners = tradeCacheInner.Partner.GetPartnersByTaxCode(taxInvoice.SupplierTIN);

                            if (partners.Count == 0)
                            {
                                TradeDirectoryService.StorePartnerFromB2BData(taxInvoice.SupplierTIN, taxInvoice.SupplierBankAccountNumber, taxInvoice.SupplierBankName);
                            }
                            else
                            {
                                TradeDirectoryService.StorePartnerBankAccount(partners[0].PartCode, taxInvoice.SupplierBankAccountNumber, taxInvoice.SupplierBankName);
                            }
                        }

                        {
                            long InnerImportedCount;
                            long InnerNotImportedCount;
                            // The out parameter replaces repRows with the rows from the import.
                            ImportReceivedTaxDocuments(out InnerImportedCount, out InnerNotImportedCount, out repRows, ref taxDocuments);
                            repHeadersFooters.Add(InnerNotImportedCount.ToString());
                            repHeadersFooters.Add(InnerImportedCount.ToString());
                        }
                        break;
                }

                Mouse.OverrideCursor = null;

                // A blank first header means no source was recorded, so no report is shown.
                if (string.IsNullOrWhiteSpace(repHeadersFooters[0]))
                    return false;

                // No report rows means no document went through the import, which gets a warning
                // instead of an empty report.
                if (repRows.Count == 0)
                {
                    MessageBox.Show(Resources.NoImportedInv, Resources.ReceivedTaxInvImport, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                // The report viewer takes its source and counts from the header entries by
                // position.
                ImportReceivedTaxInvoiceRepViewer reportViewer = new(repHeadersFooters, repRows);
                reportViewer.Show(false, true);

                return true;
            }

            // Reached when the dialog is cancelled.
            return false;
        }
        catch (Exception ex)
        {
            // The cursor may still be in wait state from processing, so it is reset before the
            // error is shown.
            Mouse.OverrideCursor = null;
            Settings.ErrorHandler(ex);

            return false;
        }
    }

    /// <summary>
    /// Appends documents fetched from the e-invoicing API to the caller's list, invoices first and
    /// then accounting documents, each filtered by the issued and supply periods. The API returns
    /// list entries; each one is fetched in full by id from the client for its type and converted
    /// to a TaxDocument.
    /// </summary>
    private static void LoadTaxDocuments(bool importReceivedInvDocs, bool importReceivedAccDocs, DateTime? issuedDateStart, 
        DateTime? issuedDateEnd, DateTime? supplyDateStart, DateTime? supplyDateEnd, ref List<TaxDocument> taxDocuments)
    {
        // Get invoices.
        if (importReceivedInvDocs)
        {
            // The invoice list comes from the Invoice client, while the full documents come from
            // the Goods, Excise and Services clients.
            TaxDocsClient taxDocsClient = Settings.TaxService.Client.Invoice;

            // Use the received invoices from E-Invoicing API.
            var invoices = taxDocsClient.GetReceivedInvoices(issuedDateStart, issuedDateEnd, null, null, null,
                supplyDateStart, supplyDateEnd, EnumF.CorrectionState.None, EnumF.ApprovalState.None, 0, 0, "createdAt",
                false, null, null, null, EnumF.SupplierTaxRegime.None);

            // A null list from the API adds nothing.
            if (invoices != null)
            {
                foreach (var invoice in invoices)
                {
                    // The type is compared as a short against the smart-enum value; an invoice of
                    // any other type is skipped.
                    if ((short)invoice.InvoiceType == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Goods.Value))
                    {
                        // The two true flags are passed as given for every document type; a null
                        // result is skipped instead of being converted.
                        Good good = Settings.TaxService.Client.Goods.Get(invoice.Id, true, true);

                        // Only documents that were fetched successfully are converted and added,
                        // so the count added can be lower than the list length.
                        if (good != null)
                        {
                            var taxDocument = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(good);
                            taxDocuments.Add(taxDocument);
                        }
                    }
                    else if ((short)invoice.InvoiceType == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Excise.Value))
                    {
                        Excise excise = Settings.TaxService.Client.Excise.Get(invoice.Id, true, true);

                        if (excise != null)
                        {
                            var taxDocument = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(excise);
                            taxDocuments.Add(taxDocument);
                        }
                    }
                    else if ((short)invoice.InvoiceType == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Services.Value))
                    {
                        Service service = Settings.TaxService.Client.Services.Get(invoice.Id, true, true);

                        if (service != null)
                        {
                            var taxDocument = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(service);
                            taxDocuments.Add(taxDocument);
                        }
                    }
                }
            }
        }

        // Get accounting documents.
        if (importReceivedAccDocs)
        {
            // Use the received acct documents from E-Invoicing API.
            var accDocs = Settings.TaxService.Client.Invoice.GetReceivedAccDocs(issuedDateStart, issuedDateEnd,
                    null, null, null, supplyDateStart, supplyDateEnd, EnumF.CorrectionState.None, EnumF.ApprovalState.None, 0, 0, "createdAt", false,
                    null, null, null, EnumF.SupplierTaxRegime.None);

            // Accounting-document types other than goods and services are skipped.
            if (accDocs != null)
            {
                foreach (var accDoc in accDocs)
                {
                    // Goods and services accounting documents have their own clients, and
                    // ConvertTaxAccDocToTaxDocument turns them into the same TaxDocument model as
                    // the invoices.
                    if ((short)accDoc.AccDocType == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value))
                    {
                        QuataVik.TaxService.Models.AccDocs.AccDocGoods accDocGoods = Settings.TaxService.Client.AccDocGoods.Get(accDoc.Id, true, true);

                        if (accDocGoods != null)
                        {
                            var taxDocument = Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(accDocGoods);
                            taxDocuments.Add(taxDocument);
                        }
                    }
                    else if ((short)accDoc.AccDocType == Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value))
                    {
                        QuataVik.TaxService.Models.AccDocs.AccDocServices accDocServices = Settings.TaxService.Client.AccDocServices.Get(accDoc.Id, true, true);

                        if (accDocServices != null)
                        {
                            var taxDocument = Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(accDocServices);
                            taxDocuments.Add(taxDocument);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Imports the documents and counts the outcomes. succImpCount counts rows with Imported true
    /// and matchedCount counts rows with Imported false. For example, 5 rows with 3 imported give 3
    /// and 2.
    /// </summary>
    public static void ImportReceivedTaxDocuments(out long succImpCount, out long matchedCount, out List<TaxDocumentRepRow> repRows, ref List<TaxDocument> taxDocuments)
    {
        succImpCount = 0;
        matchedCount = 0;

        repRows = [];

        // An empty list skips the service call, leaving no rows and both counts at 0.
        if (taxDocuments.Count > 0)
        {
            repRows.AddRange(Settings.TaxServiceHelper.ImportTaxDocuments(taxDocuments));
        }

        // The counts come from the returned rows, not from the input, so a document that produces
        // no row is in neither count.
        succImpCount = repRows.Count(p => p.Imported == true);
        matchedCount = repRows.Count(p => p.Imported == false);
    }

    /// <summary>
    /// Recomputes a document's header totals from its specification rows and overwrites any totals
    /// it already had. If VAT, excise or fee is null, Convert.ToDecimal counts it as 0.
    /// </summary>
    public static void SetTotals(TaxDocument doc)
    {
        decimal totalVAT = 0;
        decimal totalExcise = 0;
        decimal totalPrice = 0;
        decimal totalEnvironmentalFee = 0;

        // An empty item list sets every total to 0.
        foreach (TaxDocument.SpecificationRow item in doc.Items)
        {
            totalPrice += item.Price;
            totalVAT += Convert.ToDecimal(item.VAT);
            totalExcise += Convert.ToDecimal(item.Excise);
            totalEnvironmentalFee += Convert.ToDecimal(item.EnvironmentalFee);
        }

        doc.TotalPrice = totalPrice;
        doc.TotalVAT = totalVAT;
        doc.TotalExcise = totalExcise;
        // Price is taken to include VAT and excise but not the environmental fee. Example: prices
        // 100 and 50, VAT 20 and 10, excise 5 and 0 give TotalPrice 150, TotalVAT 30, TotalExcise
        // 5 and TotalSumWithoutTaxes 115.
        doc.TotalSumWithoutTaxes = totalPrice - totalVAT - totalExcise;
        doc.TotalEnvironmentalFee = totalEnvironmentalFee;
    }
}
