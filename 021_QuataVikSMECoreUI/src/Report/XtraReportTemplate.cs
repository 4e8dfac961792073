// ReSharper disable once CheckNamespace
namespace QuataVik.SME.Core.UI.Report;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;

using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Core.UI.Services;

/// <summary>
/// Report with detail, top-margin and bottom-margin bands. Its static PrintAsInfo adds company-name
/// and product labels to any band, and ReportGrid calls it on its own top margin.
/// </summary>
public class XtraReportTemplate : XtraReport
{

    private readonly short _printModelType;
    private readonly ITemplateService _templateService;
    private DetailBand _detail;
    private TopMarginBand _topMargin;
    private BottomMarginBand _bottomMargin;

    /// <summary>
    /// Chains to the parameterless constructor first, so _templateService is resolved before it
    /// builds DataSource and supplies the display name.
    /// </summary>
    public XtraReportTemplate(short printModelType) : this()
    {
        _printModelType = printModelType;
        DataSource = _templateService.InitDesignerByDocumentType(_printModelType, out var reportName);
        DisplayName = reportName;
    }

    public XtraReportTemplate()
    {
        InitializeComponent();
        // GetRequiredService throws when no ITemplateService is registered.
        _templateService = Settings.ServiceProvider.GetRequiredService<ITemplateService>();
    }

    #region Designer generated code

    private void InitializeComponent()
    {
        _detail = new DetailBand();
        _topMargin = new TopMarginBand();
        _bottomMargin = new BottomMarginBand();

        ((ISupportInitialize)this).BeginInit();
        // 
        // Detail
        // 
        _detail.HeightF = 27.08333F;
        _detail.Name = "Detail";
        _detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        _detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        // 
        // TopMargin
        // 
        _topMargin.HeightF = 45.83333F;
        _topMargin.Name = "TopMargin";
        _topMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        _topMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        // 
        // BottomMargin
        // 
        _bottomMargin.HeightF = 34.375F;
        _bottomMargin.Name = "BottomMargin";
        _bottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
        _bottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
        // 
        // XtraReport1
        // 
        Bands.AddRange(new Band[] {
            _detail,
            _topMargin,
            _bottomMargin});
        Margins = new System.Drawing.Printing.Margins(100, 100, 46, 34);
        Version = "11.2";
        ((ISupportInitialize)this).EndInit();
    }

    #endregion

    /// <summary>
    /// Adds up to two labels on one line. The company label appears when repName is non-empty and
    /// its PrintInfo enables the company name. The product label appears when the general PrintInfo
    /// enables it and isPreview is true.
    /// </summary>
    public static void PrintAsInfo(Band reportBand, string repName, string companyName, bool isPreview)
    {
        XRLabel xrLbl;
        var printInfo = new PrintInfo("");
        float zreura = 0;
        var printAsInfo = printInfo.PrintASInfo;

        string fontFamily = Settings.FontFamily.Source;

        int count = reportBand.Controls.Count;
        // New labels go 5 units below the last existing control, or at 15 on an empty band; a last
        // control ending at 30 gives y = 35.
        var y = count == 0 ? 15 : reportBand.Controls[count - 1].BottomF + 5;
        if (!string.IsNullOrEmpty(repName))
        {
            var printCN = new PrintInfo(repName);
            if (printCN.PrintCompanyName)
            {
                var companyLabel = new XRLabel()
                {
                    Text = companyName,
                    TopF = y
                };
                // zreura becomes the product label's left edge, rounded to an int; it stays 0 when
                // no company label is added.
                zreura = companyLabel.RightF + 5;
                companyLabel.Font = new Font(fontFamily, 8);
                companyLabel.WidthF = 600;

                reportBand.Controls.Add(companyLabel);
            }
        }

        if (printAsInfo && isPreview)
        {
            xrLbl = new XRLabel()
            {
                Text = string.Format(Resources.PrintedByAsSystem, Settings.ProgramName) + Resources.PrintedByAsSystemWebPage,
                TopF = y,
                Left = Convert.ToInt32(System.Math.Round(zreura)),
                Font = new Font(fontFamily, 8),
                WidthF = 600,
            };
            reportBand.Controls.Add(xrLbl);
        }
    }

    /// <summary>
    /// Adds today's date to the bottom margin when PrintInfo enables dates; each call adds another
    /// label.
    /// </summary>
    private void PrintDate()
    {
        var printInfo = new PrintInfo("");

        if (printInfo.PrintDate)
        {
            XRLabel lblDate = new XRLabel()
            {
                Text = DateTime.Now.FormatDDMMYY(),
                Font = new Font(Settings.FontFamily.Source, 8),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.BottomLeft
            };

            _bottomMargin.Controls.Add(lblDate);
        }
    }
}
