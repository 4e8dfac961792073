// ReSharper disable once CheckNamespace

namespace QuataVik.SME.Core.UI.Report
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Printing;

    using QuataVik.SME.Common.Parameters;

    using DevExpress.XtraReports.UI;


    public class ReportGrid : XtraReport
    {
        internal DetailBand Detail;
        internal TopMarginBand TopMargin;
        internal BottomMarginBand BottomMargin;
        internal XRControlStyle XrControlStyle4;
        internal PageHeaderBand PageHeader;
        internal ReportHeaderBand ReportHeader;
        internal PageFooterBand PageFooter;
        internal XRControlStyle XrControlStyle5;
        internal XRControlStyle XrControlStyle6;
        internal XRControlStyle XrControlStyle7;
        internal XRControlStyle XrControlStyle8;

        [DefaultValue(false)]
        public bool IsPreview { get; set; } = false;

        #region Designer generated code
        public DetailBand RepDetail => Detail;

        public TopMarginBand RepTopMargin => TopMargin;

        public BottomMarginBand RepBottomMargin => BottomMargin;

        public PageHeaderBand RepPageHeader => PageHeader;

        public ReportHeaderBand RepHeader => ReportHeader;

        public PageFooterBand RepPageFooter => PageFooter;

        public ReportGrid()
        {
            InitializeComponent();
            BeforePrint += new BeforePrintEventHandler(new SafeEventHandler<CancelEventArgs>(ReportGrid_BeforePrint).Handler);
        }

        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            XrControlStyle4 = new DevExpress.XtraReports.UI.XRControlStyle();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            XrControlStyle5 = new DevExpress.XtraReports.UI.XRControlStyle();
            XrControlStyle6 = new DevExpress.XtraReports.UI.XRControlStyle();
            XrControlStyle7 = new DevExpress.XtraReports.UI.XRControlStyle();
            XrControlStyle8 = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Expanded = false;
            this.Detail.HeightF = 7.291667F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // Margins
            // 
            this.Margins.Left = 100;
            this.Margins.Right = 100;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 36.45833F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 48.95833F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // XrControlStyle4
            // 
            this.XrControlStyle4.BackColor = System.Drawing.Color.Gainsboro;
            this.XrControlStyle4.Name = "XrControlStyle4";
            this.XrControlStyle4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 12.5F;
            this.PageHeader.Name = "PageHeader";
            // 
            // ReportHeader
            // 
            this.ReportHeader.HeightF = 40.625F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.HeightF = 6.25F;
            this.PageFooter.Name = "PageFooter";
            // 
            // XrControlStyle5
            // 
            this.XrControlStyle5.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XrControlStyle5.Name = "XrControlStyle5";
            // 
            // XrControlStyle6
            // 
            this.XrControlStyle6.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.XrControlStyle6.BorderColor = System.Drawing.Color.Transparent;
            this.XrControlStyle6.Borders = (DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Top);
            this.XrControlStyle6.BorderWidth = 2F;
            this.XrControlStyle6.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.XrControlStyle6.Name = "XrControlStyle6";
            this.XrControlStyle6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // XrControlStyle7
            // 
            this.XrControlStyle7.Name = "XrControlStyle7";
            this.XrControlStyle7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // XrControlStyle8
            // 
            this.XrControlStyle8.Name = "XrControlStyle8";
            // 
            // Report
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
                this.Detail,
                this.TopMargin,
                this.BottomMargin,
                this.PageHeader,
                this.ReportHeader,
                this.PageFooter});

            this.Margins = new System.Drawing.Printing.Margins(100, 100, 36, 49);
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
                        this.XrControlStyle4,
                        this.XrControlStyle5,
                        this.XrControlStyle6,
                        this.XrControlStyle7,
                        this.XrControlStyle8});
            Version = "24.1";

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        public void Boolean_BeforePrint(object sender, PrintEventArgs e)
        {
            var cell = (XRTableCell)sender;
            string name = cell.Name.Substring(6);
            if (Convert.ToBoolean(GetCurrentColumnValue(name)))
            {
                cell.Text = "+";
                return;
            }
            cell.Text = "-";
        }

        public void AdjustBookmarks()
        {
            var nodes = PrintingSystem.Document.BookmarkNodes;
            for (var i = 1; i < nodes.Count;)
            {
                if (nodes[i].Text == nodes[i - 1].Text)
                {
                    nodes.RemoveAt(i - 1);
                    continue;
                }

                i++;
            }
        }

        private void ReportGrid_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Band band = null;
            var isPreview = ((ReportGrid)sender).IsPreview;

            foreach (var bandAsTopMargin in ((ReportGrid)sender).Bands)
            {
                if (bandAsTopMargin is TopMarginBand topMarginBand)
                    band = topMarginBand;
            }
            if (band is not null)
                XtraReportTemplate.PrintAsInfo(band, Name, Settings.ParametersService.CompanyName(), isPreview);
        }
    }
}
