/*
 * Shows a document in a DevExpress preview control inside a maximized window placed over an owner.
 * Page settings can optionally be restored from an XML file next to the source, and a printer can
 * be chosen. Two static helpers print a file through a preview control that is never shown: Print
 * calls the control's Print, and PrintDirect calls PrintDirect with an optional printer name.
 */
using DevExpress.Xpf.Printing;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI
{
    public class PreviewWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        public PreviewWindow(Window owner, object documentSource, string printerName = null, bool restorePageSettings = false)
        {
            Owner = owner;
            WindowState = WindowState.Maximized;

            var grid = new Grid();
            var docViewer = new DocumentPreviewControl
            {
                DocumentSource = documentSource,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };
            if (restorePageSettings)
            {
                // The XML path is the source's string form with ".xml" appended, e.g.
                // "invoice.prnx" becomes "invoice.prnx.xml", so this only makes sense when the
                // source is a file path.
                docViewer.Document.PageSettings.RestoreFromXml($"{documentSource}.xml");
            }
            // A null, empty or whitespace name leaves the printing system's current printer as it
            // is.
            if (!string.IsNullOrWhiteSpace(printerName))
            {
                docViewer.Document.PrintingSystem.PageSettings.PrinterName = printerName;
            }

            grid.Children.Add(docViewer);
            Content = grid;
        }

        public static void Print(string fileName)
        {
            DocumentPreviewControl documentControl = new DocumentPreviewControl();
            documentControl.DocumentSource = fileName;
            documentControl.Print();
        }

        public static void PrintDirect(string fileName, string printerName = null, bool restorePageSettings = false)
        {
            DocumentPreviewControl documentControl = new DocumentPreviewControl();
            documentControl.DocumentSource = fileName;
            if (restorePageSettings)
            {
                // Uses the same naming rule as the constructor: the file name with ".xml"
                // appended.
                documentControl.Document.PageSettings.RestoreFromXml(fileName + ".xml");
            }
            // printerName is passed on as given, including null.
            documentControl.PrintDirect(printerName);
        }

    }
}
