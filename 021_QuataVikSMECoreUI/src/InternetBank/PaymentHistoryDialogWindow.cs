/*
 * Shows a read-only dialog listing document history rows in a grid, one column per row property:
 * date, operation, user name, application type, location, device model and operating system. The
 * caller's list is bound as the grid's item source, so rows appear in the order given.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using System.Collections.Generic;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.InternetBank
{
    public class PaymentHistoryDialogWindow : DialogWindow
    {
        /// <summary>
        /// Base is given null instead of a hosting environment.
        /// </summary>
        public PaymentHistoryDialogWindow(List<DocumentHistoryRow> list)
            : base(null)
        {
            Title = CommonResources.History;
            Height = 450;
            Width = 700;
            WindowStyle = WindowStyle.SingleBorderWindow;
            ShowIcon = false;
            // The status text is hidden, since nothing here reports status.
            _txtStatus.Visibility = Visibility.Collapsed;
            SizeToContent = SizeToContent.Manual;
            WindowState = WindowState.Normal;
            List<DocumentHistoryRow> dataRows = list;
            // Adding, deleting, dragging, editing and the row buttons are turned off, so the grid
            // only displays rows.
            var grd = AddGridControl("HistoryGrod");
            grd.AllowAdd = false;
            grd.AllowDelete = false;
            grd.AllowDrop = false;
            grd.AllowEdit = false;
            grd.ShowButtons = false;
            grd.View.AutoWidth = true;
            // Each column binds to the row property named by its first argument and is marked
            // read-only.
            grd.AddStringColumn("OperationDate", CommonResources.DateWord, 7).ReadOnly = true;
            grd.AddStringColumn("DisplayOperationType", CommonResources.Operation, 15).ReadOnly = true;
            grd.AddStringColumn("UserName", CommonResources.LoginName, 7).ReadOnly = true;
            grd.AddStringColumn("DisplaySystemType", CommonResources.ApplicationType, 10).ReadOnly = true;
            grd.AddStringColumn("Location", CommonResources.Country, 10).ReadOnly = true;
            grd.AddStringColumn("DeviceModel", CommonResources.DeviceModel, 10).ReadOnly = true;
            grd.AddStringColumn("DevicePlatform", CommonResources.OperatingSystem, 10).ReadOnly = true;
            grd.ItemsSource = dataRows;
        }
    }
}
