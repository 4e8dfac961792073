/*
 * Shows a list of license keys in a read-only grid with Serial and customer name columns.
 * Double-clicking the grid or pressing the button opens an OnlineLicensesWindow for the focused
 * key, passing the access token given to the constructor. The base dialog's status text, OK and
 * Cancel buttons are hidden, so this window only shows the list and the one action button.
 */
namespace QuataVik.SME.Core.UI;

using System.Collections.Generic;
using System.Windows;

using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.LayoutControl;
using System.Windows.Controls;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.Cloud.Client;
using QuataVik.SME.Common.Helpers;

public class MoreLicenseKeysWindow : DialogWindow
{
    private DocumentGridControl _firstGrid;
    private Button _openKeyInfoButton;
    private readonly string _accessToken;

    public MoreLicenseKeysWindow(List<KeyInfoExt> licenseKeysInfosList, string accessToken)
        : base(null)
    {
        Title = Common.Resources.AvailableKeys;
        Width = 700;
        Height = 450;

        WindowStyle = WindowStyle.SingleBorderWindow;
        ShowIcon = false;
        SizeToContent = SizeToContent.Manual;
        WindowState = WindowState.Normal;
        _accessToken = accessToken;

        // These base dialog controls have no role in a list-only window, so they are collapsed.
        _txtStatus.Visibility = System.Windows.Visibility.Collapsed;
        _okButton.Visibility = System.Windows.Visibility.Collapsed;
        _cancelButton.Visibility = System.Windows.Visibility.Collapsed;

        AddLicenseKeysGridControl(licenseKeysInfosList);
        AddButtons();
    }


    private void AddLicenseKeysGridControl(List<KeyInfoExt> licenseKeysInfosList)
    {
        _firstGrid = AddGridControl("FirstGrid");
        // Every editing option is turned off, so the key list can be viewed but not changed.
        _firstGrid.AllowAdd = false;
        _firstGrid.AllowDelete = false;
        _firstGrid.AllowDrop = false;
        _firstGrid.AllowEdit = false;
        _firstGrid.AllowInsert = false;
        _firstGrid.ShowButtons = false;
        _firstGrid.View.AutoWidth = true;

        // A double-click anywhere on the grid uses the same handler as the button; the focused
        // row, not the click position, decides which key opens.
        _firstGrid.MouseDoubleClick += new SafeEventHandler<RoutedEventArgs>(SerialHyperlinkRequestNavigate).Handler;

        _firstGrid.ItemsSource = licenseKeysInfosList;

        DocumentGridColumn Serial = _firstGrid.AddStringColumn("Serial", Common.Resources.Serial, 10, true);
        Serial.ReadOnly = true;
        Serial.Width = 150;

        DocumentGridColumn CustomerName = _firstGrid.AddStringColumn("Customername", Common.Resources.CustomerName, 100, true);
        CustomerName.ReadOnly = true;
    }

    private void AddButtons()
    {
        LayoutGroupExt btnsLayout = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
        btnsLayout.HorizontalAlignment = HorizontalAlignment.Center;
        btnsLayout.VerticalAlignment = VerticalAlignment.Center;
        btnsLayout.Margin = new Thickness(0, 12, 0, 0);

        _openKeyInfoButton = AddButton(btnsLayout, "OpenKeyInfoButton", "", Common.Resources.ShowOnlineLicenses, "", "", false, HorizontalAlignment.Left, 16, 16);
        _openKeyInfoButton.VerticalAlignment = VerticalAlignment.Center;
        _openKeyInfoButton.Click += new SafeEventHandler<RoutedEventArgs>(SerialHyperlinkRequestNavigate).Handler;
    }

    private void SerialHyperlinkRequestNavigate(object sender, RoutedEventArgs e)
    {
        // With no focused row, for example an empty list, nothing happens; otherwise the licenses
        // window opens modally and this window waits until it closes.
        var focusedRow = _firstGrid.Grid.GetFocusedRow() as KeyInfoExt;
        if (focusedRow != null)
        {
            OnlineLicensesWindow licensesWindow = new OnlineLicensesWindow(focusedRow, _accessToken);
            licensesWindow.ShowDialog();
        }
    }
}
