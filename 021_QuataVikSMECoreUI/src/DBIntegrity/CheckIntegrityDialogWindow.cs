/*
 * Shows a dialog that lists the database integrity-check elements as tickable grid rows, all
 * ticked at first, and checks the ticked elements when the dialog is validated. The rows are built
 * from the smart enum's code and caption pairs and held in one BindingList. The grid displays that
 * list, and the validation and header-click handlers read and change it. On validation the ticked
 * codes go out as a single data processing request. An empty error list brings a success message
 * box; otherwise the errors are shown in a CheckIntegrityReport.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.AppManager;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Helpers;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DBIntegrity
{
    public class CheckIntegrityDialogWindow : DialogWindow
    {
        /// <summary>
        /// Being protected virtual, a derived dialog can override this to send the same request
        /// under another processing name.
        /// </summary>
        protected virtual string DprNameConst { get; } = "DBIntegrityCheck";
        private readonly BindingList<IntegrityElementRow> _integrityElementRows;
        private readonly DocumentGridControl _integrityElementsGrid;

        public CheckIntegrityDialogWindow() : base(Settings.HostingEnvironment)
        {
            Title = CommonResources.DataIntegrityChecking;
            HelpId = "AdminTools_DataIntegrity";

            ResizeMode = System.Windows.ResizeMode.CanResize;
            SizeToContent = System.Windows.SizeToContent.Manual;
            Width = SizeCalculator.Width(600);
            Height = SizeCalculator.Height(350);

            _integrityElementsGrid = AddGridControl("IntegrityElements");
            _integrityElementsGrid.AllowAdd = false;
            _integrityElementsGrid.AllowDelete = false;
            _integrityElementsGrid.AllowDuplicate = false;
            _integrityElementsGrid.ShowButtons = false;

            // Sorting is off for this column, and a click on its header is handled by
            // IntegrityElementsView_ColumnHeaderClick as a tick-all or untick-all toggle.
            var selected = _integrityElementsGrid.AddBooleanColumn("Selected", "");
            selected.Width = 50;
            selected.AllowSorting = DefaultBoolean.False;

            var caption = _integrityElementsGrid.AddStringColumn("IntegrityElementName", "", 100);
            caption.AllowEditing = DefaultBoolean.True;
            TableView view = _integrityElementsGrid.View;
            view.AllowMoveColumnToDropArea = false;
            view.IsColumnMenuEnabled = false;
            view.AllowSorting = false;
            view.AutoWidth = true;
            view.ColumnHeaderClick += new SafeEventHandler<ColumnHeaderClickEventArgs>(IntegrityElementsView_ColumnHeaderClick).Handler;

            // The list is kept in a field because both event handlers work on the same instance
            // the grid shows.
            _integrityElementRows = GetIntegrityElements();
            _integrityElementsGrid.ItemsSource = _integrityElementRows;

            WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(CheckIntegrityDialogWindow_WindowValidation).Handler;
        }

        private void CheckIntegrityDialogWindow_WindowValidation(object sender, DialogWindowValidationArgs e)
        {
            // If no row is ticked, validation fails and no request is sent.
            if (!_integrityElementRows.Any(x => x.Selected))
            {
                e.isValid = false;
                return;
            }

            var dprRquest = new DBCheckIntegrityRequest();
            foreach (var row in _integrityElementRows.Where(x => x.Selected))
                dprRquest.Elements.Add(Convert.ToInt16(row.IntegrityElement));

            var checkResult = DataProcessingRequestHelper.Execute<DBCheckIntegrityRequest, DBCheckIntegrityResponse>(
                DPRType.Other,
                DprNameConst,
                dprRquest);
            // A null result returns with no message, and isValid is not changed.
            if (checkResult == null)
                return;

            if (checkResult.ErrorMessages.Count == 0)
            {
                MessageBox.Show(CommonResources.OperationSucceeded, Settings.ProgramName);
                return;
            }

            // Each returned error group becomes a header section of the report, with its messages
            // listed under it.
            var report = new CheckIntegrityReport();
            foreach (var err in checkResult.ErrorMessages)
                report.AddError(err.Header, err.Errors);
            report.Show(false, true);
        }

        private static BindingList<IntegrityElementRow> GetIntegrityElements()
        {
            BindingList<IntegrityElementRow> integrityElementRows = new BindingList<IntegrityElementRow>();
            // Rows appear ordered by code rather than by caption.
            var elements = SmartEnumHelper.GetPartialSmartEnumCodeCaption(typeof(DBCheckIntegrityElementSE)).OrderBy(x => x.Code);
            foreach (CodeName codeCaption in elements)
                integrityElementRows.Add(new IntegrityElementRow(codeCaption.Code, codeCaption.Name));
            return integrityElementRows;
        }

        private void IntegrityElementsView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            // Clicks on other headers are ignored, as are clicks when the grid shows no rows.
            if (e.Column.FieldName != "Selected" || _integrityElementsGrid.Grid.VisibleRowCount == 0)
                return;
            // If every row is ticked, all are cleared; otherwise all are ticked. For example, with
            // 2 of 3 rows ticked, All is false, so newVal is true and all 3 rows end up ticked.
            var newVal = !_integrityElementRows.All(x => x.Selected);
            foreach (IntegrityElementRow row in _integrityElementRows)
                row.Selected = newVal;

            // IntegrityElementRow raises no change notifications, so the grid is refreshed to show
            // the new values.
            _integrityElementsGrid.Grid.RefreshData();
            // Marks the click as handled so the grid does not also apply its own header-click
            // behaviour.
            e.Handled = true;
        }

        /// <summary>
        /// One grid row. IntegrityElement holds the code sent in the request, and the constructor
        /// starts each row ticked.
        /// </summary>
        public class IntegrityElementRow
        {
            public bool Selected { get; set; }
            public string IntegrityElement { get; set; }
            public string IntegrityElementName { get; set; }

            public IntegrityElementRow(string code, string caption)
            {
                IntegrityElement = code;
                IntegrityElementName = caption;
                Selected = true;
            }
        }
    }
}
