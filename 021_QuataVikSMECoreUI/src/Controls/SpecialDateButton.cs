/*
 * A small calendar-icon button placed beside one date editor, or beside a start and end editor
 * pair. A click builds a list of special dates, or of special periods when DatePeriodEndControl is
 * set, and shows it in a browser placed just under the button. After Show returns, the selected
 * row's caption is read. Its first eight characters give the date for DateControl and its last
 * eight the date for DatePeriodEndControl. Each eight-character part holds two-digit day, month
 * and year fields at positions 0, 3 and 6.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.Controls;

public class SpecialDateButton : Button
{
    private DateEditControl _date;
    public DateEditControl DateControl
    {
        get => _date;
        set
        {
            // The button's height is bound to the editor's ActualHeight, so it keeps the height of
            // the editor it sits next to.
            SetBinding(HeightProperty, new Binding("ActualHeight") { Source = value });
            _date = value;
        }
    }
    public DateEditControl DatePeriodEndControl { get; set; }

    private readonly DXImage _img;

    public SpecialDateButton()
    {
        _img = new DXImage { Source = ImageService.GetImage("calendar_day_simple_16.svg"), Width = 16, Height = 16, Margin = new Thickness(-10, 0, -10, 0), Stretch = Stretch.Uniform };
        Margin = new Thickness(-15, 0, 20, 0);
        Content = _img;
        UseLayoutRounding = true;
        Click += ClickEventHandler;
    }

    private void ClickEventHandler(object sender, RoutedEventArgs e)
    {
        ShowDatesMenu();
    }

    public void ShowDatesMenu()
    {
        // A read-only date editor blocks the menu, but a null DateControl does not.
        if (DateControl != null && DateControl.IsReadOnly) return;
        SmartEnum source = new(DatePeriodEndControl == null ? typeof(SpecialDatesSE) : typeof(SpecialPeriodsSE), null,
            false, '0', false, ValueMember.Code, CaptionMember.Caption, DatePeriodEndControl == null ? QuataVik.SME.Common.Resources.DateWord : QuataVik.SME.Common.Resources.Period);
        ModalBrowser browser = new(source);
        // If the screen position can't be found, the browser is never shown.
        if (!GetCoordinatesForPopup(out var top, out var left)) return;
        browser.Top = top;
        browser.Left = left;
        browser.Owner = Window.GetWindow(this);
        browser.Show();
        // A negative index means no row was chosen, so both editors stay unchanged.
        if (browser.SelectedRowIndex < 0) return;
        var caption = source.Data[browser.SelectedRowIndex].Caption;
        // Example: a caption beginning "01.02.24" sets DateControl to 1 February 2024.
        if (DateControl != null) DateControl.EditValue = DDMMYYToDate(caption.Left(8)).ToDateOnly();
        if (DatePeriodEndControl != null)
            DatePeriodEndControl.EditValue = DDMMYYToDate(caption.Right(8)).ToDateOnly();
    }

    private static DateTime DDMMYYToDate(string source)
    {
        var dd = int.Parse(source.Left(2));
        var mm = int.Parse(source.Substring(3, 2));
        // The year is always 2000 plus the two digits, so "99" becomes 2099. Text that isn't
        // numeric, or isn't a valid date, makes int.Parse or the DateTime constructor throw.
        var year = int.Parse(source.Substring(6, 2)) + 2000;
        return new DateTime(year, mm, dd);
    }

    private bool GetCoordinatesForPopup(out double top, out double left)
    {
        try
        {
            var point = PointToScreen(new Point(0, 0));
            // Converts device pixels to layout units. A control that isn't in a visual tree gives
            // null here, and reading Value then throws. The catch turns that into false.
            var coordinates = PresentationSource.FromVisual(this)?.CompositionTarget?.TransformFromDevice.Transform(point);
            top = coordinates.Value.Y + ActualHeight;
            left = coordinates.Value.X;
            return true;
        }
        catch (Exception)
        {
            top = 0;
            left = 0;
            return false;
        }
    }
}
