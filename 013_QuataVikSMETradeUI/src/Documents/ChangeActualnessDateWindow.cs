/*
 * A dialog for changing the stored actualness date, a general trade parameter, with options for
 * reprocessing the documents between the old and new dates. The constructor builds the form: a
 * date editor filled from the stored value, two checkboxes, two drop-downs and a grid of document
 * types with a Selected checkbox. On validation, moving the date backward saves it at once. Moving
 * it forward sends the chosen options and selected types in a DocumentsReProcess request, and the
 * date is saved only when no errors come back. ResultDialog tells the caller whether the date was
 * saved, and ReportErrorList holds any errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.DPR;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DocDefinition = QuataVik.SME.Common.Documents.DocDefinition;
using Resources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Core.UI.DropDowns;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
    public class ChangeActualnessDateWindow : DialogWindow
    {
        /// <summary>
        /// Reset to false at the start of every validation; it becomes true only right after
        /// ActualnessDate_set succeeds.
        /// </summary>
        public bool ResultDialog;

        private readonly DateEditControl _actualnessDate;

        private readonly CheckEditExt _bringIncomesToDayStart;

        private readonly CheckEditExt _bringExpensesToDayEnd;

        private readonly DropDownControl _bringComplectationsType;

        private readonly DropDownControl _bringMovesType;

        private readonly DocumentGridControl _documentsGrid;

        private readonly DocumentGridColumn _selectedCol;

        private readonly DocumentGridColumn _docTypeCaption;

        private readonly TableView _documentsView;

        /// <summary>
        /// Assigned only when reprocessing returns errors; otherwise it keeps whatever value it had
        /// before.
        /// </summary>
        public EnumerateErrorsReportViewer? ReportErrorList { get; set; }

        /// <summary>
        /// Serves as the grid's ItemsSource, so the selection helpers change these rows directly
        /// and then refresh the grid.
        /// </summary>
        private readonly BindingList<DocumentsRow> _documentsRows;

        public ChangeActualnessDateWindow()
            : base(null)
        {
            _documentsRows = [];
            // Limits the dialog's height to the working area of the primary screen.
            MaxHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            HelpId = "ChangeActualnessDate";
            Caption = TradeResources.ChangeActualnessDate;

            _actualnessDate = AddDateControl("_actualnessDate", TradeResources.ActualnessDate);
            // Starts from the stored parameter, converted from its YYYYMMDD form into a date.
            _actualnessDate.EditValue = TradeSettings.ParametersService.GetGeneralValue(Common.Parameters.Definitions.ActualnessDate.Id).YYYYMMDDToDateOnly();
            _bringIncomesToDayStart = AddBooleanControl("_bringIncomesToDayStart", TradeResources.BringIncomesToDayBegin);
            _bringExpensesToDayEnd = AddBooleanControl("_bringExpensesToDayEnd", TradeResources.BringExpensesToDayEnd);
            // Both drop-downs draw their choices from ChangeDocOrderNumTypesSE; their selected
            // Code is sent as BringComplectationsType and BringMovesType.
            _bringComplectationsType = AddDropDownControl("_bringComplectationsType", TradeResources.DocMTComplectation, new SmartEnum(typeof(ChangeDocOrderNumTypesSE)));
            _bringMovesType = AddDropDownControl("_bringMovesType", TradeResources.DocMTMove, new SmartEnum(typeof(ChangeDocOrderNumTypesSE)));

            var processGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.GroupBox, TradeResources.ProcessUnprocessed);
            processGroup.HorizontalAlignment = HorizontalAlignment.Center;

            _documentsGrid = AddGridControl(processGroup, "Documents");
            _documentsGrid.Width = SizeCalculator.Width(450);
            _documentsGrid.Height = SizeCalculator.Height(450);
            _documentsGrid.AllowAdd = false;
            _documentsGrid.AllowDelete = false;
            _documentsGrid.AllowDuplicate = false;
            _documentsGrid.ShowButtons = false;
            // A type becomes a row only when its definition resolves, is a TradeDocDefinition and
            // has ChangingActualnessDate set; all others are skipped silently. New rows start
            // unselected.
            foreach (var item in DocumentTypeSE.List)
            {
                if (Core.UI.Services.DefinitionMappingsService.TryResolveDocumentDefinition(item.Value, out DocDefinition? DocDef))
                {
                    if (DocDef is TradeDocDefinition TradeDocDef)
                    {
                        if (TradeDocDef.ChangingActualnessDate)
                        {
                            _documentsRows.Add(new DocumentsRow { DocTypeCaption = item.Caption, DocType = item.Value });
                        }
                    }
                }
            }

            _documentsGrid.ItemsSource = _documentsRows;
            _documentsView = _documentsGrid.View;
            _documentsView.AllowMoveColumnToDropArea = false;
            _documentsView.IsColumnMenuEnabled = false;
            _documentsView.AllowSorting = false;
            _documentsView.CellValueChanging += new SafeEventHandler<CellValueChangedEventArgs>(DocumentsView_CellValueChanging).Handler;
            _documentsView.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DocumentsView_PreviewKeyDown).Handler;
            _documentsView.ColumnHeaderClick += new SafeEventHandler<ColumnHeaderClickEventArgs>(DocumentsView_ColumnHeaderClick).Handler;

            // Grid columns bind by property name, so "Selected" and "DocTypeCaption" must match
            // the DocumentsRow properties; the checkbox column has an empty header.
            _selectedCol = _documentsGrid.AddBooleanColumn("Selected", string.Empty);
            _selectedCol.Width = 50;
            _selectedCol.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
            _docTypeCaption = _documentsGrid.AddStringColumn("DocTypeCaption", QuataVik.SME.Common.Resources.Document, 50);
            // Making the caption read-only leaves Selected as the only editable cell.
            _docTypeCaption.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(ChangeActualnessDateWindow_WindowValidation).Handler;
        }

        private void ChangeActualnessDateWindow_WindowValidation(object window, DialogWindowValidationArgs args)
        {
            try
            {
                // Set first so that an early return or an exception leaves the result false.
                this.ResultDialog = false;
                var actualnessDate = _actualnessDate.EditValue!.Value;
                var bringIncomesToDayBegin = (bool)_bringIncomesToDayStart.IsChecked!;
                var bringExpensesToDayEnd = (bool)_bringExpensesToDayEnd.IsChecked!;
                var oldActualnessDate = TradeSettings.ParametersService.ActualnessDate()!.Value;
                // Commits a checkbox that is still being edited, so its value reaches
                // _documentsRows before the selection is read.
                _documentsGrid.View.CommitEditing();
                // This and any later exception in the try block goes to the catch, which marks
                // validation failed.
                CommonCoreHelper.CheckWorkingPeriod(actualnessDate, "ActualnessDate");
                // A backward move only saves the date; the grid selection and the bring options
                // are ignored. For example, going from the 10th back to the 1st of the same month
                // calls ActualnessDate_set directly.
                if (actualnessDate < oldActualnessDate)
                {
                    TradeSettings.ParametersService.ActualnessDate_set(actualnessDate);
                    this.ResultDialog = true;
                    return;
                }

                // When the dates are equal, neither branch runs, nothing is saved and ResultDialog
                // stays false.
                if (actualnessDate > oldActualnessDate)
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    // Collects the DocType codes of the checked rows. If none are checked, an
                    // empty list is sent.
                    List<short> selectedDocuments = [];

                    foreach (var document in _documentsRows)
                    {
                        if (document.Selected)
                        {
                            selectedDocuments.Add(document.DocType);
                        }
                    }

                    var param = new DocumentsReProcessParam
                    {
                        EndActualnessDate = actualnessDate,
                        BringIncomesToDayBegin = bringIncomesToDayBegin,
                        BringExpensesToDayEnd = bringExpensesToDayEnd,
                        BringComplectationsType = _bringComplectationsType.Code,
                        BringMovesType = _bringMovesType.Code,
                        DocTypes = selectedDocuments,
                    };
                    // A synchronous data processing request; its Errors collection decides whether
                    // the new date is kept.
                    var paramsDocumentReProcess = DataProcessingRequestHelper.Execute<DocumentsReProcessParam, DocumentsReProcessResult>(DPRType.Other, "DocumentsReProcess", param, 1);
                    // On errors the date is not saved. Each error goes into a report titled with
                    // the old and new dates in DDMMYY form, and the parameters are reloaded from
                    // the service.
                    if (paramsDocumentReProcess.Errors.Count > 0)
                    {
                        ReportErrorList = new EnumerateErrorsReportViewer($"{TradeResources.ChangeActualnessDate}  {oldActualnessDate.FormatDDMMYY()} -> {actualnessDate.FormatDDMMYY()}", "ShowChangeActualnessDateErrors");
                        foreach (var error in paramsDocumentReProcess.Errors)
                        {
                            ReportErrorList.AddError(error.Key, error.Value);
                        }

                        TradeSettings.ParametersService.Refresh();
                        this.ResultDialog = false;
                    }
                    else
                    {
                        TradeSettings.ParametersService.ActualnessDate_set(actualnessDate);
                        this.ResultDialog = true;
                    }
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                // Reports the exception, keeps the dialog from accepting the input and puts focus
                // back on the date field.
                ErrorHandler(ex, true);
                args.isValid = false;
                args.SetFocusWhenInvalidSave = _actualnessDate;
                this.ResultDialog = false;
            }
        }

        /// <summary>
        /// Commits on every change, so a checkbox click updates its DocumentsRow at once, and then
        /// redraws that row.
        /// </summary>
        private void DocumentsView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            _documentsGrid.View.CommitEditing();
            _documentsGrid.Grid.RefreshRow(e.RowHandle);
        }

        /// <summary>
        /// Numpad or main-keyboard shortcuts: * inverts the selection, + selects all rows, - clears
        /// all rows, and F1 without modifiers opens help for this dialog's HelpId.
        /// </summary>
        private void DocumentsView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Multiply)
            {
                InvertSelection();
                e.Handled = true;
                return;
            }

            if (e.Key == Key.OemPlus || e.Key == Key.Add)
            {
                SelectOrDeselectAll(true);
                e.Handled = true;
                return;
            }

            if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
            {
                SelectOrDeselectAll(false);
                e.Handled = true;
                return;
            }

            if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.F1)
            {
                HostingEnvironment.ShowHelp(HelpId);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clicking the checkbox column header inverts the selection instead of sorting by it. This
        /// happens only when rows are visible, and the click is marked handled.
        /// </summary>
        private void DocumentsView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            if (ReferenceEquals(e.Column, _selectedCol) && _documentsGrid.Grid.VisibleRowCount > 0)
            {
                InvertSelection();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Does nothing when the Selected column is not editable. DocumentsRow raises no change
        /// notifications, so after flipping each row the whole grid has to be refreshed by
        /// RefreshData.
        /// </summary>
        private void InvertSelection()
        {
            if (_selectedCol.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
            {
                foreach (var row in _documentsRows)
                {
                    row.Selected = !row.Selected;
                }
                _documentsView.CommitEditing();
                _documentsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Sets every row to isSelect, with the same editability check and full refresh as
        /// InvertSelection.
        /// </summary>
        private void SelectOrDeselectAll(bool isSelect)
        {
            if (_selectedCol.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
            {
                foreach (var row in _documentsRows)
                {
                    row.Selected = isSelect;
                }
                _documentsView.CommitEditing();
                _documentsGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// One grid row per eligible document type. Its property names are the grid's field names,
        /// and DocType holds the code sent for reprocessing.
        /// </summary>
        private class DocumentsRow
        {
            public bool Selected { get; set; }

            public string DocTypeCaption { get; set; } = string.Empty;

            public short DocType { get; set; }
        }
    }
}
