/*
 * Page setup panel that loads print options from a PrintInfo into its editors and writes them
 * back. The host sets ActivePanel and ReportKind, then calls FillSettings, which creates PI for
 * that ReportKind and adapts the controls to the panel type. After the user edits, SaveOptions
 * copies every editor back into the same PI and calls its StoreSettings. The constructor only
 * applies fonts, styles, masks and localized captions, so it needs no host state.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Report;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Navigation;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Interaction logic for AsPageSetup.xaml
    /// </summary>
    public partial class AsPageSetup : UserControl
    {
        /// <summary>
        /// FillSettings creates a new instance on each call. SaveOptions writes into whatever
        /// instance is here, so if neither FillSettings nor an assignment ran first it is null and
        /// SaveOptions throws a NullReferenceException.
        /// </summary>
        public PrintInfo PI { get; set; }
        /// <summary>
        /// Only its runtime type is read. DataViewPanel, AsReportViewer and AsSpreadSheet change
        /// which options FillSettings shows or enables, and any other object, or null, gets the
        /// default layout.
        /// </summary>
        public object ActivePanel { get; set; }
        /// <summary>
        /// Passed to the PrintInfo constructor. When null or whitespace the AS info option is
        /// shown, otherwise it is hidden.
        /// </summary>
        public string ReportKind { get; set; } = string.Empty;
        public AsPageSetup()
        {
            InitializeComponent();
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize();
            // All four margin editors share this popup calculator style and the same mask below,
            // which MaskUseAsDisplayFormat also applies while not editing.
            var popupCalcEditorResourceStyle = (Style)Settings.GenericResources["PopupCalcEditStyle"];
            txtMarginsLeft.Style = popupCalcEditorResourceStyle;
            txtMarginsRight.Style = popupCalcEditorResourceStyle;
            txtMarginsTop.Style = popupCalcEditorResourceStyle;
            txtMarginsBottom.Style = popupCalcEditorResourceStyle;
            gbPaperOrientation.Header = QuataVik.SME.Common.Resources.PaperOrientation;
            txtPortrait.Text = QuataVik.SME.Common.Resources.PaperPortrait;
            txtLandscape.Text = QuataVik.SME.Common.Resources.PaperLandscape;
            gbMargins.Header = QuataVik.SME.Common.Resources.PaperMargins;
            txtMarginsLeft.Mask = DecimalExtension.GetCurrencyFormat(2,1);
            txtMarginsLeft.MaskUseAsDisplayFormat = true;
            MarginsLeft.Label = QuataVik.SME.Common.Resources.MarginLeft;
            txtMarginsRight.Mask = DecimalExtension.GetCurrencyFormat(2,1);
            txtMarginsRight.MaskUseAsDisplayFormat = true;
            MarginsRight.Label = QuataVik.SME.Common.Resources.MarginRight;
            MarginsTop.Label = QuataVik.SME.Common.Resources.MarginTop;
            txtMarginsTop.Mask = DecimalExtension.GetCurrencyFormat(2,1);
            txtMarginsTop.MaskUseAsDisplayFormat = true;
            MarginsBottom.Label = QuataVik.SME.Common.Resources.MarginBottom;
            txtMarginsBottom.Mask = DecimalExtension.GetCurrencyFormat(2,1);
            txtMarginsBottom.MaskUseAsDisplayFormat = true;
            CompanyName.Content = QuataVik.SME.Common.Resources.ShowCompanyName;
            AsInfo.Content = QuataVik.SME.Common.Resources.ShowAsInfoInPrint;
            ShowLines.Content = QuataVik.SME.Common.Resources.ShowLinesInPrintForms;
            gbPrintTitle.Header = QuataVik.SME.Common.Resources.OptionPrintHeader;
            PrintTitleAlways.Content = QuataVik.SME.Common.Resources.PrintTitleAlways;
            PrintTitleIfOpen.Content = QuataVik.SME.Common.Resources.PrintTitleIfOpen;
            PrintTitleDoNotPrint.Content = QuataVik.SME.Common.Resources.PrintTitleDoNotPrint;
            PrintDate.Content = QuataVik.SME.Common.Resources.OptionPrintDate;
            FitToPage.Content = QuataVik.SME.Common.Resources.FitToPage;
            PrintFilter.Content = QuataVik.SME.Common.Resources.PrintFilterCondition;
            BreakPages.Content = QuataVik.SME.Common.Resources.PrintEnablePageBreaks;
            PrintPageNumbers.Content = QuataVik.SME.Common.Resources.OptionPrintPageNumbers;
            Scale.Label = QuataVik.SME.Common.Resources.ScalePercent;
        }

        /// <summary>
        /// Must run before SaveOptions and again whenever ActivePanel or ReportKind changes, since
        /// it rebuilds PI from ReportKind and discards any earlier instance.
        /// </summary>
        public void FillSettings()
        {
            var isTableView = ActivePanel is DataViewPanel;
            var isReportViewer = ActivePanel is AsReportViewer;
            var isSpreadsheet = ActivePanel is AsSpreadSheet;
            PI = new PrintInfo(ReportKind);
            // Spreadsheets offer a scale percentage instead of fit-to-page and disable the
            // always-print-title option; other panels get the reverse.
            if (isSpreadsheet)
            {
                Scale.Visibility = Visibility.Visible;
                FitToPage.Visibility = Visibility.Collapsed;
                PrintTitleAlways.IsEnabled = false;
                PrintTitleAlways.IsChecked = false;
            }
            else
            {
                Scale.Visibility = Visibility.Collapsed;
                FitToPage.Visibility = Visibility.Visible;
                PrintTitleAlways.IsEnabled = true;
            }
            FitToPage.IsChecked = PI.FitToPage;
            gbPrintTitle.Visibility = Visibility.Visible;
            // PI stores margins as floats and the editors show them as doubles. SaveOptions
            // converts them back with Convert.ToSingle, so 12.5 round-trips unchanged.
            txtMarginsLeft.EditValue = Convert.ToDouble(PI.MarginLeft);
            txtMarginsRight.EditValue = Convert.ToDouble(PI.MarginRight);
            txtMarginsTop.EditValue = Convert.ToDouble(PI.MarginTop);
            txtMarginsBottom.EditValue = Convert.ToDouble(PI.MarginBottom);
            BreakPages.IsChecked = Convert.ToBoolean(PI.EnablePageBreaks);
            // Page breaks can be toggled for every panel type except the table view.
            BreakPages.IsEnabled = !isTableView;
            var title = PI.PrintHeader;
            PrintFilter.IsChecked = PI.PrintFilterCondition;
            // Exactly one title option is checked only when PrintHeader is one of these three
            // strings; any other value leaves all three unchecked.
            PrintTitleAlways.IsChecked = title == "Always";
            PrintTitleDoNotPrint.IsChecked = title == "DoNotPrint";
            PrintTitleIfOpen.IsChecked = title == "PrintIfOpen";
            if (isReportViewer)
            {
                // Report viewers hide the filter option, but SaveOptions still saves its checked
                // state from PI.
                PrintFilter.Visibility = Visibility.Collapsed;
            }
            PrintTitleDoNotPrint.IsEnabled = true;
            PrintTitleIfOpen.IsEnabled = true;
            PrintDate.IsChecked = PI.PrintDate;
            PrintPageNumbers.IsChecked = PI.PrintPageNumbers;
            chkPortrait.IsChecked = PI.PaperOrientation == "Portrait";
            // Any orientation other than "Portrait", including null, shows as landscape.
            chkLandscape.IsChecked = PI.PaperOrientation != "Portrait";
            AsInfo.Visibility = string.IsNullOrWhiteSpace(ReportKind) ? Visibility.Visible : Visibility.Collapsed;
            ShowLines.Visibility = Visibility.Visible;
            AsInfo.IsChecked = PI.PrintASInfo;
            ShowLines.IsChecked = PI.ShowLines;
            CompanyName.IsChecked = PI.PrintCompanyName;
            txtScale.EditValue = PI.ScalePercent;
        }

        public void SaveOptions()
        {
            // IsChecked is a nullable bool, and Convert.ToBoolean turns null into false, so an
            // undetermined portrait box saves as "Landscape".
            if (Convert.ToBoolean(chkPortrait.IsChecked))
            {
                PI.PaperOrientation = "Portrait";
            }
            else
            {
                PI.PaperOrientation = "Landscape";
            }
            // An empty editor gives a null EditValue, which Convert.ToSingle turns into 0.
            PI.MarginLeft = Convert.ToSingle(txtMarginsLeft.EditValue);
            PI.MarginRight = Convert.ToSingle(txtMarginsRight.EditValue);
            PI.MarginTop = Convert.ToSingle(txtMarginsTop.EditValue);
            PI.MarginBottom = Convert.ToSingle(txtMarginsBottom.EditValue);
            // The checks run in order, so if more than one box reports checked the last one wins.
            // If none is checked, PrintHeader keeps its current value.
            if (Convert.ToBoolean(PrintTitleAlways.IsChecked))
            {
                PI.PrintHeader = "Always";
            };
            if (Convert.ToBoolean(PrintTitleDoNotPrint.IsChecked))
            {
                PI.PrintHeader = "DoNotPrint";
            };
            if (Convert.ToBoolean(PrintTitleIfOpen.IsChecked))
            {
                PI.PrintHeader = "PrintIfOpen";
            };
            PI.PrintDate = Convert.ToBoolean(PrintDate.IsChecked);
            PI.PrintPageNumbers = Convert.ToBoolean(PrintPageNumbers.IsChecked);
            PI.FitToPage = Convert.ToBoolean(FitToPage.IsChecked);
            PI.EnablePageBreaks = Convert.ToBoolean(BreakPages.IsChecked);
            PI.PrintFilterCondition = Convert.ToBoolean(PrintFilter.IsChecked);
            PI.PrintASInfo = Convert.ToBoolean(AsInfo.IsChecked);
            PI.ShowLines = Convert.ToBoolean(ShowLines.IsChecked);
            PI.PrintCompanyName = Convert.ToBoolean(CompanyName.IsChecked);
            // For a fractional numeric value Convert.ToInt32 rounds ties to the even integer, so
            // 86.5 becomes 86 and 87.5 becomes 88; null becomes 0.
            int scale = Convert.ToInt32(txtScale.EditValue);
            PI.ScalePercent = scale;
            // Called last so it sees every field set above.
            PI.StoreSettings();
        }
    }
}
