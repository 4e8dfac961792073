/*
 * Builds a spreadsheet panel on top of RibbonSupportedPanelBase. BuildBarManagerItems registers
 * export buttons, a report-details check item and a current-row status item by name.
 * BuildBarManagerUI lays out a DockPanel holding bar containers, a ribbon status bar, a formula
 * bar and a SpreadsheetControl that shares the panel's BarManager. CreateMainPage builds the Home
 * ribbon page by referring to bar items through string names, so each name must match an item
 * registered under that name. FindRibbon is a standalone depth-first search of the visual tree for
 * a RibbonControl.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Services;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Derived panels can use _formulaBar and _mainDocument only after BuildBarManagerUI has run,
    /// because that is the only place here where they are assigned.
    /// </summary>
    public class SpreadSheetRibbonSupportedPanel : RibbonSupportedPanelBase
    {
        protected SpreadsheetFormulaBarControl _formulaBar;
        protected SpreadsheetControl _mainDocument;

        /// <summary>
        /// Items and links are merged by name, so every item in this class is created and
        /// referenced through a string name.
        /// </summary>
        public override MergingType BarItemMergingType => MergingType.WithName;

        public SpreadSheetRibbonSupportedPanel() : base(false)
        {
        }

        protected override void BuildBarManagerItems()
        {
            base.BuildBarManagerItems();

            // Only the Word export gets a keyboard shortcut (Ctrl+F7). The returnNullOnNotFound
            // argument asks the image lookup for null instead of an image when an icon is absent.
            ExportDocumentWordBarButtonItem = AddBarButtonItem("bExportDocumentWord", CommonResources.ExportToWord, ImageService.GetImage("doc_export_word_16.svg", returnNullOnNotFound: true), ImageService.GetImage("doc_export_word_32.svg", returnNullOnNotFound: true), new KeyGesture(Key.F7, ModifierKeys.Control));
            ExportDocumentPDFBarButtonItem = AddBarButtonItem("bExportDocumentPDF", CommonResources.ExportToPDF, ImageService.GetImage("doc_export_pdf_16.svg", returnNullOnNotFound: true), ImageService.GetImage("doc_export_pdf_32.svg", returnNullOnNotFound: true));

            _bExportPDF = AddBarButtonItem("bExportPDF", CommonResources.ExportToPDF, ImageService.GetImage("table_export_pdf_16.svg", returnNullOnNotFound: true), ImageService.GetImage("table_export_pdf_32.svg", returnNullOnNotFound: true));
            _bExportDocumentXML = AddBarButtonItem("bExportDocumentXML", CommonResources.ExportToXML, ImageService.GetImage("doc_export_xml_16.svg", returnNullOnNotFound: true), ImageService.GetImage("doc_export_xml_32.svg", returnNullOnNotFound: true));

            _chkReportDetails = AddBarCheckItem("chkReportDetails", CommonResources.ReportDetails, ImageService.GetImage("table_show_details_16.svg", returnNullOnNotFound: true), ImageService.GetImage("table_show_details_32.svg", returnNullOnNotFound: true));
            // The name statusBarCurrentRow is what the status-bar link added in BuildBarManagerUI
            // refers to, so the two strings must stay identical.
            _statusBarCurrentRow = AddBarStaticItem("statusBarCurrentRow");
            // Keeps the row indicator at least 150 wide and lets it stretch to fill free
            // status-bar space.
            _statusBarCurrentRow.ItemMinWidth = 150;
            _statusBarCurrentRow.AutoSizeMode = BarItemAutoSizeMode.Fill;
            _statusBarCurrentRow.ContentAlignment = HorizontalAlignment.Center;
            _statusBarCurrentRow.Focusable = false;

        }

        protected override void BuildBarManagerUI()
        {
            base.BuildBarManagerUI();

            // With LastChildFill, the last child added fills the remaining area. The spreadsheet
            // is added last so that it takes all space left by the docked bars.
            var appPanel = new DockPanel
            {
                LastChildFill = true,
                UseLayoutRounding = true
            };

            // The DockPanel becomes the BarManager's content, so every control below lives inside
            // the bar manager.
            BarManager.Child = appPanel;

            var containerLeftBarManager = new BarContainerControl
            {
                Focusable = false,
                Orientation = Orientation.Vertical,
                UseLayoutRounding = true
            };
            DockPanel.SetDock(containerLeftBarManager, Dock.Left);
            appPanel.Children.Add(containerLeftBarManager);

            var containerTopBarManager = new BarContainerControl
            {
                Focusable = false
            };
            // The DockPanel stacks children in the order they are added. Because this container is
            // docked Bottom before the status bar, it takes the lowest strip and the status bar
            // sits above it.
            DockPanel.SetDock(containerTopBarManager, Dock.Bottom);
            appPanel.Children.Add(containerTopBarManager);

            RibbonStatusBar = new RibbonStatusBarControl
            {
                Focusable = false,
                Visibility = Visibility.Visible,
                IsSizeGripVisible = false
            };
            // Places the row indicator registered in BuildBarManagerItems on the left side of the
            // status bar by referring to its item name.
            RibbonStatusBar.LeftItemLinks.Add(new BarStaticItemLink
            {
                BarItemName = "statusBarCurrentRow",
                MergeType = BarItemMergeType.Remove
            });
            DockPanel.SetDock(RibbonStatusBar, Dock.Bottom);
            appPanel.Children.Add(RibbonStatusBar);

            // The formula bar starts collapsed, and its -1 margin pulls it over the surrounding
            // edges.
            _formulaBar = new SpreadsheetFormulaBarControl()
            {
                Margin = new Thickness(-1),
                Padding = new Thickness(0),
                IsExpanded = false
            };
            DockPanel.SetDock(_formulaBar, Dock.Top);
            appPanel.Children.Add(_formulaBar);

            // The spreadsheet uses the panel's BarManager and ribbon-style command bars, so its
            // commands are hosted by the same bar infrastructure as the panel's own items.
            _mainDocument = new SpreadsheetControl
            {
                CommandBarStyle = CommandBarStyle.Ribbon,
                ReadOnly = false,
                BarManager = BarManager
            };
            // Binds the formula bar to this spreadsheet so it shows and edits that control's
            // cells.
            _formulaBar.SpreadsheetControl = _mainDocument;
            // No Dock is set because, as the last child, it fills the remaining area.
            appPanel.Children.Add(_mainDocument);

       }

        /// <summary>
        /// Returns the page without attaching it to a ribbon, so the caller must add it. As a side
        /// effect it stores the Records and Document groups in properties that derived panels can
        /// reach.
        /// </summary>
        protected RibbonPage CreateMainPage()
        {
            RibbonPage ribbonPageHome = new RibbonPage
            {
                Name = "RibbonPageHome",
                Caption = CommonResources.Home,
                MergeType = RibbonMergeType.Repeated,
                CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"],
            IsSelected = true };

            #region Page 1
            RibbonPageGroupRecords = CreateRibbonPageGroup(ribbonPageHome, "RibbonPageGroupRecords", CommonResources.Records, ImageService.GetImage("add_small_32.svg"), false);
            AddLink(RibbonPageGroupRecords, "bDataViewAdd", RibbonItemStyles.Large);
            AddLink(RibbonPageGroupRecords, "bDataViewEdit");
            AddLink(RibbonPageGroupRecords, "bDataViewDelete");
            AddLink(RibbonPageGroupRecords, "bDataViewCreateCopy");

            // This group can't collapse and merges by name.
            var ribbonPageGroupDataView = CreateRibbonPageGroup(ribbonPageHome, "RibbonPageGroupDataView", CommonResources.DataView,
                ImageService.GetImage("table_16.svg"), false);
            ribbonPageGroupDataView.AllowCollapse = false;
            ribbonPageGroupDataView.MergeType = RibbonMergeType.Name;
            AddLink(ribbonPageGroupDataView, "bShowDataViewDialog", RibbonItemStyles.Large);
            AddLink(ribbonPageGroupDataView, "bRefreshDataView");
            AddCheckItemLink(ribbonPageGroupDataView, "chkReportDetails");

            var ribbonPageGroupPrint = CreateRibbonPageGroup(ribbonPageHome, "RibbonPagePrint", CommonResources.Print,
                ImageService.GetImage("print_16.svg"), false);
            ribbonPageGroupPrint.AllowCollapse = false;
            AddLink(ribbonPageGroupPrint, "bPrintPreview", RibbonItemStyles.Large);
            AddLink(ribbonPageGroupPrint, "bPrint");
            AddLink(ribbonPageGroupPrint, "bPrintOptions");

            RibbonPageGroupDocument = CreateRibbonPageGroup(ribbonPageHome, "RibbonPageGroupDocument", CommonResources.Documents,
                ImageService.GetImage("print_16.svg"), false);
            RibbonPageGroupDocument.AllowCollapse = false;
            RibbonPageGroupDocument.MergeType = RibbonMergeType.Name;
            // bExportDocumentExcel is linked both here and in the Export group, so the same item
            // shows up twice on the page.
            AddLink(RibbonPageGroupDocument, "bDataViewDocument");
            AddLink(RibbonPageGroupDocument, "bExportDocumentExcel");
            AddLink(RibbonPageGroupDocument, "bDocumentHistory");


            var ribbonPageGroupExport = CreateRibbonPageGroup(ribbonPageHome, "RibbonPageGroupExport", CommonResources.Export);
            ribbonPageGroupExport.AllowCollapse = false;
            AddLink(ribbonPageGroupExport, "bExportDocumentWord", RibbonItemStyles.Default);
            AddLink(ribbonPageGroupExport, "bExportDocumentExcel", RibbonItemStyles.Default);
            AddLink(ribbonPageGroupExport, "bExportDocumentXML", RibbonItemStyles.Default);
            AddLink(ribbonPageGroupExport, "bExportDocumentPDF", RibbonItemStyles.Default);
            // bExportToExcel is added through AddSubLink, while the other export items use
            // AddLink.
            AddSubLink(ribbonPageGroupExport, "bExportToExcel", RibbonItemStyles.Default);
            AddLink(ribbonPageGroupExport, "bExportPDF", RibbonItemStyles.Default);


            #endregion

            return ribbonPageHome;
        }

        /// <summary>
        /// This method goes through the children of the owner until it finds the RibbonControl
        /// </summary>
        /// <param name="el">start DependencyObject instance</param>
        /// <returns>RibbonControl or null</returns>
        public static RibbonControl FindRibbon(DependencyObject el)
        {
            // A leaf returns null at once. The start element itself is never tested, only its
            // descendants.
            if (VisualTreeHelper.GetChildrenCount(el) == 0)
                return null;
            // Searches depth-first: each child is tested before its own subtree, and a child's
            // whole subtree is searched before the next sibling. For example, if child 0 has a
            // ribbon nested deep below it and child 1 is itself a ribbon, the nested ribbon under
            // child 0 is returned.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(el); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(el, i);
                RibbonControl result = child as RibbonControl;
                if (result != null)
                    return result;
                result = FindRibbon(child);
                if (result != null)
                    return result;
            }
            // Reached when no descendant in any branch is a RibbonControl.
            return null;
        }



    }
}
