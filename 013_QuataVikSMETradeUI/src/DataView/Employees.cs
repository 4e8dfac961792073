/*
 * Shows the employees directory in a grid that has a parameter dialog and row actions. Two
 * parameters, an employee code and an extended flag, live in the view's Parameters collection. The
 * nested DataViewDialog edits them and ApplyParametersToDataProvider copies them into the
 * provider. The extended flag also decides whether the audit columns are shown before each load.
 * When a row is focused, the context menu offers ID-card printing and, with journal view
 * permission, the employee's documents. Printing copies the chosen rows into cache rows and hands
 * them to a private dialog that picks a template and opens a print preview.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Models;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10026)]
public class Employees : TradeDirectoryDataView<EmployeesWithLogDataProvider.DataRow, EmployeesWithLogDataProvider.Param>
{
    #region Properties

    public override short DirectoryType
    {
        get { return DirectoryTypeSE.Employee; }
    }

    protected override bool IsPOWindow => true;
    /// <summary>
    /// Read from the parameters service each time the property is accessed, so a changed setting
    /// applies without recreating the view.
    /// </summary>
    public override bool AllowEditCodeOfDirectories => Settings.ParametersService.AllowEditCodeOfDirectories();
    #endregion

    #region Ctor
    public Employees()
    {
        DataProvider = new EmployeesWithLogDataProvider(TradeSettings.CreateTradeClient());
        // These keys are the ones the EmployeeCode and Extended properties index into. They start
        // as an empty code and false.
        AddParameter("EmployeeCode", Resources.Employee, string.Empty);
        AddParameter("ShowExtended", Resources.Extended, false);

        FillColumnsFromDataProvider();
    }
    #endregion

    #region Overrides of View<DataRow,Param>
    public override string HelpId
    {
        get { return "Sales_Lists_Employees"; }
    }

    public override bool DialogSupported
    {
        get { return true; }
    }
    #endregion

    #region Overrides

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);

        // EmployeeID is hidden on every load. The three audit columns below follow the Extended
        // flag, so unchecking it hides them again on the next load.
        dvp.Set_ColumnVisible("EmployeeID", false);
        dvp.Set_ColumnVisible("UserName", Extended);
        dvp.Set_ColumnVisible("ChangeDate", Extended);
        dvp.Set_ColumnVisible("CreationDate", Extended);
        // A default sort by EmployeeCode is applied only when the panel has no sort of its own.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("EmployeeCode", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();

        // Without a focused row neither action is added. With one, printing is always offered, and
        // documents only when the all-documents journal allows viewing.
        if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
        {
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "PrintEmplIDCard", Common.Resources.PrintIDCard,
                PrintEmplIDCard);
            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.AllDocumentsJournal).AllowView)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowEmployeeDocuments", Resources.Documents, ShowEmployeeDocuments, "journal_16.svg");
            }
        }
    }
    #endregion

    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
    {
        return new DataViewDialog(this, useParamValues, isRefreshMode);
    }

    /// <summary>
    /// Runs with the values currently in Parameters, so the dialog's ApplyParams must have written
    /// them first for a change to reach the provider.
    /// </summary>
    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.EmployeeCode = EmployeeCode;
        ParametersProvider.ShowExtended = Extended;
    }

    #region Properties

    public string EmployeeCode
    {
        // The stored value is cast directly to string, so the parameter must hold a string or
        // null.
        get => (string)Parameters["EmployeeCode"].Value;
        set => Parameters["EmployeeCode"].Value = value;
    }

    public bool Extended
    {
        // Convert.ToBoolean turns a null value into false and also accepts the strings "True" and
        // "False".
        get => Convert.ToBoolean(Parameters["ShowExtended"].Value);
        set => Parameters["ShowExtended"].Value = value;
    }
    #endregion
    #region Context Functions

    private void ShowEmployeeDocuments()
    {
        // The focused row is cast to this view's row type. A null result means nothing is focused,
        // and then no journal is opened.
        EmployeesWithLogDataProvider.DataRow emplRow = (EmployeesWithLogDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (emplRow != null)
        {
            // The journal is limited to the focused employee's code and to the hosting
            // environment's current begin and end dates.
            new AllDocumentsJournalDataView
            {
                EmplCode = emplRow.EmployeeCode,
                StartDate = Settings.HostingEnvironment.DateBegin,
                EndDate = Settings.HostingEnvironment.DateEnd
            }.Show(true, true);
        }
    }

    private void PrintEmplIDCard()
    {
        List<EmployeesWithLogDataProvider.DataRow> selectedEmployees = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<EmployeesWithLogDataProvider.DataRow>();
        List<EmployeeCacheRow> idCardEmployees = [];
        // Only the listed fields are copied into each EmployeeCacheRow. The list keeps the order
        // of the rows returned by the panel.
        foreach (EmployeesWithLogDataProvider.DataRow emplRow in selectedEmployees)
        {
            EmployeeCacheRow employee = new EmployeeCacheRow
            {
                Id = emplRow.EmployeeID,
                EmployeeCode = emplRow.EmployeeCode,
                Caption = emplRow.Caption,
                Address = emplRow.Address,
                Phone = emplRow.Phone,
                Passport = emplRow.Passport,
                EmployeeCard = emplRow.EmployeeCard,
                IsSalesConsultant = emplRow.IsSalesConsultant
            };
            idCardEmployees.Add(employee);
        }

        // The window receives this list itself and may replace its content with a different
        // employee before printing.
        PrintEmplIDCardWindow dlg = new PrintEmplIDCardWindow(idCardEmployees);
        dlg.Invoke();
    }
    #endregion

    #region DataView Dialog Window

    /// <summary>
    /// Parameter dialog for the view. The constructor builds the controls from the view's values,
    /// and ApplyParams writes the user's choices back into them.
    /// </summary>
    class DataViewDialog : DataViewParametersDialogWindow
    {
        #region Constructor
        public DataViewDialog(Employees dataView, bool useParamValues, bool isRefreshMode)
            : base(dataView)
        {
            _dataView = dataView;

            Caption = _dataView.Caption;

            LayoutGroupExt mainLayoutGroup = AddHorizontalLayoutGroup();
            // The store-values button is left out when the dialog is opened to refresh an already
            // loaded view.
            if (!isRefreshMode)
            {
                AddStoreValuesButton(mainLayoutGroup);
            }

            _employee = AddDropDownControl(mainLayoutGroup, "EmployeeCode", CommonResources.Employee, new DropDown.Employees(false));
            // When useParamValues is false the dialog opens blank, with an empty code and the box
            // unchecked, whatever the stored parameters hold.
            _employee.Code = useParamValues ? _dataView.EmployeeCode : string.Empty;
            _extended = AddBooleanControl("ShowExtended", CommonResources.Extended, false);
            _extended.IsChecked = useParamValues && _dataView.Extended;
        }
        #endregion

        #region overrided methods

        public override void ApplyParams(bool useParamValues, bool isRefreshMode)
        {
            _dataView.EmployeeCode = _employee.Code;
            _dataView.Extended = _extended.IsChecked.Value;
        }
        #endregion

        #region Data and Variables

        private readonly Employees _dataView;
        private readonly DropDownControl _employee;
        private readonly CheckEditExt _extended;
        #endregion
    }
    #endregion

    #region Private Windows

    /// <summary>
    /// Modal dialog that picks an ID-card template, and for zero or one employee lets the user
    /// choose the employee, then opens a print preview.
    /// </summary>
    private class PrintEmplIDCardWindow : DialogWindow
    {

        #region Private Members

        private DropDownControl _template;
        private DropDownControl _employee;
        private readonly List<EmployeeCacheRow> _selectedEmployees;
        /// <summary>
        /// Code of the preselected employee, compared after the dialog closes to see whether the
        /// user picked someone else.
        /// </summary>
        private string _employeeCode;
        #endregion

        #region Constructors


        public PrintEmplIDCardWindow(List<EmployeeCacheRow> selectedContracts) : base()
        {
            _selectedEmployees = selectedContracts;
            _employeeCode = string.Empty;
        }

        #endregion

        #region main Layout controls

        internal void Invoke()
        {
            Caption = Common.Resources.PrintIDCard;
            Name = "DlgPrintIDCard";
            HelpId = "Sales_Lists_Employees_PrintIDCard";
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            LayoutGroupExt mainLayoutGroup = AddHorizontalLayoutGroup();
            // With several employees no employee drop-down is built. With zero or one it is built,
            // and prefilled only when exactly one was passed. Setting mainLayoutGroup to null
            // means the template drop-down below is added with a null group.
            if (_selectedEmployees.Count > 1)
            {
                AddStoreValuesButton(mainLayoutGroup);
            }
            else
            {
                _employee = AddDropDownControl(mainLayoutGroup, "EmployeeCode", CommonResources.Employee, new DropDown.Employees(false), true, false, false, true, 12);
                AddStoreValuesButton(mainLayoutGroup);
                mainLayoutGroup = null;
                if (_selectedEmployees.Count == 1)
                {
                    _employeeCode = _selectedEmployees[0].EmployeeCode;
                    _employee.Code = _employeeCode;
                }
            }

            // The template list is limited to the ID-card document type, whose enum value is
            // parsed from its string form into a short.
            _template = AddDropDownControl(mainLayoutGroup, "Template", CommonResources.PrintTemplate, new Core.UI.DropDowns.Template(short.Parse(PrintTemplateDocumentTypeSE.IDCard)), true, false, true, true);

            SetFocusOnActivation = _template;

            // Printing happens only when the dialog is confirmed, meaning ShowDialog returns true.
            if (ShowDialog().Value)
            {
                // If the drop-down changed, for example a preselected "A" switched to "B", the
                // list is replaced by B's entry from the employee cache. If the cache has no such
                // code, the original list is printed unchanged.
                if (_selectedEmployees.Count <= 1 && _employeeCode != _employee.Code)
                {
                    EmployeeCacheRow employee = TradeSettings.TradeCacheService.Employee.GetItem(_employee.Code);
                    if (employee != null)
                    {
                        _selectedEmployees.Clear();
                        _selectedEmployees.Add(employee);
                    }
                }
                PrintIDCard();
            }
        }

        private void PrintIDCard()
        {
            // The prefix and suffix printed on the cards come from the MCRInfo instance, read at
            // print time.
            EmployeeIDCard printableElement = new EmployeeIDCard
            {
                Caption = Common.Resources.PrintIDCard,
                EmployeeList = _selectedEmployees,
                Prefix = MCRInfo.GetInstance().Prefix,
                Suffix = MCRInfo.GetInstance().Suffix

            };

            // The substitution service is resolved from the service provider on each print and
            // previews the element with the chosen template code.
            ITemplateSubstitutionService templateService = Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>();
            templateService.PrintPreview(printableElement, SME.Common.Enums.PrintMode.PrintPreview, _template.Code);
        }
        #endregion
    }
    #endregion
}
