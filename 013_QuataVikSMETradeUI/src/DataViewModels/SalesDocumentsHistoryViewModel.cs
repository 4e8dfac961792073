/*
 * Holds the state behind the sales-documents history window: the chosen document, a receipt built
 * from it, and the height the receipt list may take. The window calls ConstrcutUI on every resize
 * and runs the toolkit-generated ChangeSelectedDocumentCommand when the grid selection changes.
 * That command loads the full document and sets SelectedDocumentAsReceipt and SelectedDocument
 * together.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.UI.DataViewModels
{
    public partial class SalesDocumentsHistoryViewModel : ObservableObject
    {
        /// <summary>
        /// Height of the receipt panel outside its list; it is subtracted from the window height to
        /// size the list.
        /// </summary>
        private const double InsideReceiptNotListViewHeight = 460;

        [ObservableProperty]
        private MTBillDocumentReceipt _selectedDocumentAsReceipt;

        public Common.Models.Documents.TradeDocument SelectedDocument { get; set; }

        [ObservableProperty]
        private double _receiptListViewMaxHeight;

        [ObservableProperty]
        private double _windowCurrentHeight;

        public SalesDocumentsHistoryViewModel()
        {
            ReceiptListViewMaxHeight = 350;
        }

        public void ConstrcutUI(double windowCurrentHeight)
        {
            // Example: a 900-unit window gives 440, while a window under 460 gives a negative
            // value, which is passed on unclamped.
            ReceiptListViewMaxHeight = windowCurrentHeight - InsideReceiptNotListViewHeight;
        }

        [RelayCommand]
        public async Task ChangeSelectedDocument(ECRChecksListInsidePOSDataProvider.DataRow selectedDataRow)
        {
            try
            {
                // A null row leaves both the receipt and the selected document unchanged.
                if (selectedDataRow != null)
                {
                    // The load runs on a pool thread so the window stays responsive, and the rest
                    // of the method resumes on the caller's context.
                    var tradeDocument = await Task.Run(() => Settings.DocumentService.Load(selectedDataRow.ISN, selectedDataRow.DocType));

                    if (tradeDocument is Common.Models.Documents.MTBill mtBill)
                    {
                        SelectedDocumentAsReceipt = new MTBillDocumentReceipt(mtBill);
                        SelectedDocument = mtBill;
                    }
                    else if (tradeDocument is Common.Models.Documents.MTBillReturn mtBillReturn)
                    {
                        SelectedDocumentAsReceipt = new MTBillDocumentReceipt(mtBillReturn);
                        SelectedDocument = mtBillReturn;
                    }
                    else if (tradeDocument is Common.Models.Documents.MTReturnFromCustomer returnFromCustomer)
                    {
                        SelectedDocumentAsReceipt = new MTBillDocumentReceipt(returnFromCustomer);
                        SelectedDocument = returnFromCustomer;
                    }
                    else
                    {
                        // Other document types clear the receipt but leave SelectedDocument
                        // pointing at the previously loaded document.
                        SelectedDocumentAsReceipt = new MTBillDocumentReceipt();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Load failures go to the error handler instead of leaving the command's task
                // faulted.
                Settings.ErrorHandler(Ex);
            }
        }
    }
}
