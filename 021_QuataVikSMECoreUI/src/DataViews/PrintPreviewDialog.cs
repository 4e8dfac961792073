/*
 * Shows a print dialog with three choices: which rows to print, which template to use, and whether
 * to insert page breaks. The constructor builds the three controls and sets their defaults from
 * whether selected rows are being printed. It then runs the mode check once, and again on every
 * mode change, so the page-break box always matches the mode. Callers read the answers through the
 * public properties.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using DevExpress.Xpf.Editors;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Core.UI.DataViews
{
    class PrintPreviewDialog : DialogWindow
    {
        #region fields

        readonly DropDownCommentControl _selectedPrintMode;
        readonly CheckEditExt _insertPageBreaks;
        readonly DropDownCommentControl _printTemplate;
        /// <summary>
        /// Kept so the template chosen in the drop-down can be turned back into its cache row.
        /// </summary>
        readonly IReadOnlyList<TemplatesCacheRow> _printTemplates;

        #endregion

        #region consts

        /// <summary>
        /// Keys under which each control is added to the dialog.
        /// </summary>
        const string _modeConst = "Mode";
        const string _templateConst = "Template";
        const string _breaksConst = "BREAKS";

        #endregion

        public PrintPreviewDialog(IReadOnlyList<TemplatesCacheRow> templates, TemplatesCacheRow defaultTemplate, bool isForSelectedRows)
        {
            _printTemplates = templates;
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize();

            Caption = Common.Resources.PrintPreview;

            _selectedPrintMode = AddDropDownCommentControl(_modeConst, Common.Resources.Print, new DropDowns.SmartEnum(typeof(PrintPreviewSelectedModeSE)), true);
            _selectedPrintMode.IsTextEditable = false;
            _printTemplate = AddDropDownCommentControl(_templateConst, Common.Resources.PrintTemplate, new DropDowns.Template(templates), false);
            _printTemplate.IsTextEditable = false;
            // If there is no default template, the caption is null and the field starts empty.
            _printTemplate.Text = defaultTemplate?.Caption;
            _insertPageBreaks = AddBooleanControl(_breaksConst, Common.Resources.InsertPageBreaks, false);

            _selectedPrintMode.Text = isForSelectedRows ? Common.Resources.SelectedRowsMode : Common.Resources.CurrentRowMode;
            // Current-row printing cannot be switched to selected rows, so the mode is locked and
            // focus goes to the template. Selected-row printing starts with page breaks checked.
            if (!isForSelectedRows)
            {
                _selectedPrintMode.IsReadOnly = true;
                SetFocusOnActivation = _printTemplate;
            }
            else
            {
                _insertPageBreaks.IsChecked = true;
            }

            _selectedPrintMode.EditValueChanged += new Controls.DropDownCommentControl.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(Mode_EditValueChanged).Handler);
            // Runs once here so that in current-row mode the page-break box starts read-only and
            // cleared.
            Mode_EditValueChanged();
        }

        /// <summary>
        /// Adapts the event signature to the parameterless check below.
        /// </summary>
        private void Mode_EditValueChanged(object? sender, EditValueChangedEventArgs e)
        {
            Mode_EditValueChanged();
        }

        void Mode_EditValueChanged()
        {
            // Returns early if the page-break control has not been created yet.
            if (_insertPageBreaks == null)
                return;

            // The mode is recognised by its displayed text. Current-row mode forces page breaks
            // off and locks them. Any other mode unlocks the box and keeps whatever it was set to.
            if (_selectedPrintMode.Text == Common.Resources.CurrentRowMode)
            {
                _insertPageBreaks.IsReadOnly = true;
                _insertPageBreaks.IsChecked = false;
            }
            else
                _insertPageBreaks.IsReadOnly = false;
        }

        /// <summary>
        /// Print Selected Rows
        /// </summary>
        public bool PrintSelectedRows => _selectedPrintMode.Text == Common.Resources.SelectedRowsMode;
        /// <summary>
        /// Insert Page Breaks
        /// </summary>
        public bool InsertPageBreaks => _insertPageBreaks.IsChecked!.Value;
        /// <summary>
        /// Print Template
        /// </summary>
        public TemplatesCacheRow PrintTemplate => _printTemplate.KeyValue is null ? _printTemplates[0] : _printTemplates.FirstOrDefault(p => p.Name == _printTemplate.KeyValue.ToString())!;
    }
}
