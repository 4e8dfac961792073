/*
 * Code-behind for the page setup dialog. Setting ReportKind configures the PageSetup control for
 * the host's current panel. The OK button saves its options before closing with a true result,
 * while Cancel closes with false and saves nothing. The labels, icon, font and owner come from
 * shared settings at construction.
 */
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.ImageService;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI;

/// <summary> Окно с графическими настройками печати </summary>
public partial class WndPageSetup
{
    private bool IsSpreadSheet { get; set; }

    public string ReportKind
    {
        get => PageSetup.ReportKind;
        set
        {
            if (Settings.HostingEnvironment.CurrentPanel is AsSpreadSheet)
                IsSpreadSheet = true;
            else
                IsSpreadSheet = false;

            // On a spreadsheet panel the kind gets an SPS_ prefix, so "Sales" becomes "SPS_Sales",
            // and the getter returns the prefixed form.
            PageSetup.ReportKind = IsSpreadSheet ? "SPS_" + value : value;
            PageSetup.ActivePanel = Settings.HostingEnvironment.CurrentPanel;
            PageSetup.FillSettings();
        }
    }

    public WndPageSetup()
    {
        InitializeComponent();
        Title = CommonResources.PreviewOptions;

        OkButton.Content = CommonResources.Ok;
        CancelButton.Content = CommonResources.Cancel;

        Owner = Settings.HostingEnvironment;
        Icon = GetImage("page_setup_16.svg", false, null, default, true);
        ASFontHelper.SetFontSettings(this);
    }

    private void Cancel_clicked(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }

    private void Ok_clicked(object sender, RoutedEventArgs e)
    {
        PageSetup.SaveOptions();
        DialogResult = true;
    }
}
