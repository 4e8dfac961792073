/*
 * Shows past sales documents in a grid filled from a drop-down view, with a receipt panel for the
 * selected row and print actions. On load, the drop-down view loads its data and the grid binds to
 * it. Every selection change, whether by click, arrow key or a filter picking the first visible
 * row, sends the row to the view model's command, which loads the full document. Printing goes
 * straight to the configured check template for bills and bill returns when one is set; otherwise
 * it opens a template picker whose button prints with the chosen copies and template.
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.OtherWindows;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewModels;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Views
{
    /// <summary>
    /// Interaction logic for SalesDocumentsHistoryWindow.xaml
    /// </summary>
    public partial class SalesDocumentsHistoryWindow : BaseThemedWindow
    {
        /// <summary>
        /// Supplies both the column definitions and the rows shown in the grid.
        /// </summary>
        private readonly IDropDownView _salesDocumentsDropDownView;
        private readonly SalesDocumentsHistoryViewModel? _salesDocumentsHistoryViewModel;

        public SalesDocumentsHistoryWindow(Window owner, string title, IDropDownView dropDownView)
        {
            this.InitializeComponent();
            this.Owner = owner;
            this.Title = title;
            _salesDocumentsDropDownView = dropDownView;
            // Read right after InitializeComponent; when it is null, the receipt, print and resize
            // handlers do nothing.
            _salesDocumentsHistoryViewModel = (SalesDocumentsHistoryViewModel?)DataContext;
            FillValues();
            ConstructUI();
            ASFontHelper.SetFontSettings(this);
        }

        private void FillValues()
        {
            AddColumn("DocDate", false);
            AddColumn("DocNum", false);
            AddColumn("ECRCheckNum", false);
            AddColumn("DocTypeName", false);
            // The four sum columns get footer totals, and the four columns above do not.
            AddColumn("Summ");
            AddColumn("SummaCash");
            AddColumn("SummaBank");
            AddColumn("SummaryOfOtherSums");
            SalesDocumentsGridControl.View.ShowSearchPanel(true);
        }

        /// <summary>
        /// Adds the list's column to the grid as the drop-down list shows it; a sum column also
        /// gets its footer total.
        /// </summary>
        private void AddColumn(string name, bool isSum = true)
        {
            var gridColumn = Mapper.Convert(_salesDocumentsDropDownView.Columns[name], _salesDocumentsDropDownView.GetColumnType);
            SalesDocumentsGridControl.Columns.Add(gridColumn);
            if (isSum)
            {
                SalesDocumentsTableView.ShowTotalSummary = true;
                // The total reuses the column's display format, so footer sums look like the
                // cells; the format is null when the column has no edit settings.
                SalesDocumentsGridControl.TotalSummary.Add(new GridSummaryItem { FieldName = gridColumn.FieldName, DisplayFormat = gridColumn.EditSettings?.DisplayFormat, SummaryType = DevExpress.Data.SummaryItemType.Sum });
            }
        }
        /// <summary>
        /// Replaces the grid's own search matching. A row stays visible when the search text is a
        /// case-sensitive substring of any text field, or, with commas stripped from both sides, of
        /// any sum field. Example: typing 1,250 searches for 1250, which matches a Summ value whose
        /// text is 1250.5.
        /// </summary>
        private void Grid_CustomRowFilter(object sender, DevExpress.Xpf.Grid.RowFilterEventArgs e)
        {
            if (sender is not GridControl gridControl) return;
            if (gridControl?.View is not TableView tableView) return;

            var searchString = tableView.SearchString;
            // A blank search returns without setting Handled, which leaves the row to the grid's
            // default filtering.
            if (string.IsNullOrWhiteSpace(searchString)) return;

            bool match = false;

            string[] allFields = new[] { "DocNum", "DocDate", "DocTypeName", "ECRCheckNum" };
            foreach (var field in allFields)
            {
                var value = gridControl.GetCellValueByListIndex(e.ListSourceRowIndex, field);
                if (value != null && value.ToString().Contains(searchString))
                {
                    match = true;
                    break;
                }
            }
            // Commas are stripped only after the text fields are checked, so those fields are
            // searched with the text as typed.
            searchString = searchString.Replace(",", "");
            // Для числових полів — перевірка на нормалізоване значення
            string[] numericFields = new[] { "Summ", "SummaCash", "SummaBank", "SummaryOfOtherSums" };
            foreach (var field in numericFields)
            {
                var value = gridControl.GetCellValueByListIndex(e.ListSourceRowIndex, field);
                if (value != null && value.ToString().Replace(",", "").Contains(searchString))
                {
                    match = true;
                    break;
                }
            }

            // Handled tells the grid to use this result instead of its own match.
            e.Visible = match;
            e.Handled = true;
        }

        private void ConstructUI()
        {
            SalesDocumentsTableView.RowStyle = StyleHelper.GetTableRowWithSelectionStyle();
            // Both parameters must allow printing, and the click handler checks them again.
            PrintButton.IsEnabled = Settings.ParametersService.AllowPrintMTCheck() && Settings.ParametersService.MTBillPrintBillShowButton();
        }

        private void ReloadReceiptUI()
        {
            if (_salesDocumentsHistoryViewModel != null)
            {
                // The selected item is cast to the drop-down row type, and nothing is loaded when
                // no row is selected.
                var selectedECRCheck = (ECRChecksListInsidePOSDataProvider.DataRow?)SalesDocumentsGridControl?.SelectedItem;

                if (selectedECRCheck != null)
                {
                    // Not awaited: the document loads in the background, and the command reports
                    // its own errors.
                    _salesDocumentsHistoryViewModel.ChangeSelectedDocumentCommand.ExecuteAsync(selectedECRCheck);
                }
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                Settings.ErrorHandler(Ex);
            }
        }
        private void PrintDocumentButton_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_salesDocumentsHistoryViewModel != null && _salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt != null && Settings.ParametersService.AllowPrintMTCheck() & Settings.ParametersService.MTBillPrintBillShowButton())
                {
                    // A bill with a check template, or a bill return with a return template,
                    // prints directly with one copy and no template code. Every other case opens
                    // the template picker.
                    if ((_salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt.DocTypeCode == DocumentTypeSE.MTBill.Value && !string.IsNullOrWhiteSpace(Settings.ParametersService.MTCheckTemplate())) ||
                        (_salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt.DocTypeCode == DocumentTypeSE.MTBillReturn.Value && !string.IsNullOrWhiteSpace(Settings.ParametersService.RetCheckTemplate())))
                    {
                        PrintDocument();
                    }
                    else
                    {
                        PrintDocumentInSelectedTemplateWithCount();
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void PrintTemplateSelectTouchDialogButton_Click(object sender, SaleWindowHelper.PrintButtonClickEventArgs e)
        {
            // Prints with the copy count and template chosen in the picker dialog.
            PrintDocument(e.PrintCopies, e.PrintTemplate);
        }

        private void SalesDocumentsGridControl_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            ReloadReceiptUI();
        }

        private void SalesDocumentsGridControl_FilterChanged(object sender, RoutedEventArgs e)
        {
            // Queued on the dispatcher so it runs after this handler and reads the filtered
            // VisibleItems. Selecting the first row then raises SelectedItemChanged, which reloads
            // the receipt.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (SalesDocumentsGridControl.VisibleItems.Count > 0)
                {
                    SalesDocumentsGridControl.SelectedItem = SalesDocumentsGridControl.VisibleItems[0];
                }
            }));
        }

        /// <summary>
        /// Up and Down are handled here to move focus and selection together, so each key press
        /// also reloads the receipt. Example: with row handle 4 focused, Down selects handle 5 if
        /// VisibleRowCount exceeds 5. On the last row with Down, or on handle 0 with Up, the key is
        /// left to the grid.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                // індекс потенційного наступного рядка
                if (SalesDocumentsGridControl.View is TableView view)
                {
                    var nextIndex = view.FocusedRowHandle + 1;

                    if (SalesDocumentsGridControl.VisibleRowCount > nextIndex)
                    {
                        var next = SalesDocumentsGridControl.GetRow(nextIndex);
                        SalesDocumentsGridControl.SelectedItem = next;
                        view.FocusedRowHandle = nextIndex;
                        e.Handled = true;
                    }
                }
            }
            else if (e.Key == Key.Up)
            {
                if (SalesDocumentsGridControl.View is TableView view)
                {
                    var prevIndex = view.FocusedRowHandle - 1;

                    if (prevIndex >= 0)
                    {
                        var prev = SalesDocumentsGridControl.GetRow(prevIndex);
                        SalesDocumentsGridControl.SelectedItem = prev;
                        view.FocusedRowHandle = prevIndex;
                        e.Handled = true;
                    }
                }
            }
        }
        #region BaseThemedWindow

        private void BaseThemedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Order matters: the view is prepared against the grid, then loaded, and only then
                // is Data bound. The final reload shows the receipt for any row already selected.
                _salesDocumentsDropDownView.BeforeLoadData(SalesDocumentsGridControl);
                _salesDocumentsDropDownView.LoadData(LoadSource.None);
                SalesDocumentsGridControl.ItemsSource = _salesDocumentsDropDownView.Data;
                ReloadReceiptUI();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                // A failed load is reported, and the window closes instead of staying open empty.
                Close();
            }
        }

        private void BaseThemedWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var height = e.NewSize.Height;

            if (_salesDocumentsHistoryViewModel != null)
            {
                // The view model derives the receipt list's maximum height from this window
                // height.
                _salesDocumentsHistoryViewModel.ConstrcutUI(height);
            }
        }

        #endregion BaseThemedWindow

        private void PrintDocumentInSelectedTemplateWithCount()
        {
            try
            {
                if (_salesDocumentsHistoryViewModel != null && _salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt != null)
                {
                    // Picks an XML-format template for the receipt's document type. The print
                    // handler is attached before the modal dialog opens, so its button can print
                    // while the dialog is shown.
                    Template template = new(_salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt.DocTypeCode, PrintTemplateFileFormatSE.XML);
                    var messageView = new PrintTemplateTouchGridControl(this, template);
                    messageView.ButtonClick += this.PrintTemplateSelectTouchDialogButton_Click;
                    messageView.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                Settings.ErrorHandler(Ex);
            }
        }

        private void PrintDocument(short printCopies = 1, string templateCode = "")
        {
            try
            {
                if (_salesDocumentsHistoryViewModel != null && _salesDocumentsHistoryViewModel.SelectedDocumentAsReceipt != null)
                {
                    // The receipt is only checked to exist; what gets printed is SelectedDocument,
                    // with one copy and an empty template code unless the picker supplied others.
                    PrintingHelper.PrintTradeDocument(_salesDocumentsHistoryViewModel.SelectedDocument, printCopies, templateCode);
                }
            }
            catch (Exception Ex)
            {
                Settings.ErrorHandler(Ex);
            }
        }

    }
}
