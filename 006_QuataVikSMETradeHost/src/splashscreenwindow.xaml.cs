/*
 * Fills the splash window's text with a version label and a year count taken from the current
 * local date, then applies shared font settings.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Trade.Host;

public partial class SplashScreenWindow : DevExpress.Xpf.Core.SplashScreenWindow
{
    public SplashScreenWindow()
    {
        InitializeComponent();
        AppInfo.Text = $"{QuataVik.SME.Common.Resources.Version} {Settings.AppVersionString}";
        var dateTimeNow = DateTime.Now;
        // The count goes up each May: in March 2024 it is 2024 - 1987 - 1 = 36, and from May 2024
        // it is 37.
        var yearNumber = dateTimeNow.Year - 1987;
        if (dateTimeNow.Month < 5) yearNumber--;
        YearNumber.Text = yearNumber.ToString();
        ASFontHelper.SetFontSettings(this);
    }
}
