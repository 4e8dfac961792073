/*
 * Fills the status bar of the sale window. The constructor writes the localized captions. The host
 * then sets the grid row text through GridRowInfo, shows or collapses the discount-server notice,
 * and calls RefreshTime to update the clock text. Nothing here runs on a timer, so the time text
 * changes only when RefreshTime is called.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common;
using System.Windows.Controls;
using System;
using QuataVik.SME.Trade.Common;
using System.Windows;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{

    public partial class SaleStatusBarUserControl : UserControl
    {
        /// <summary>
        /// Reference point for RefreshTime; because it lies far in the past, the first call writes
        /// the time.
        /// </summary>
        private DateTime _lastUpdatedTime = new DateTime(2000, 1, 1);

        public SaleStatusBarUserControl()
        {
            InitializeComponent();

            TB_QTYCaption.Text = SME.Common.Resources.SummaryCnt + " ";
            TB_SaleConsultantCaption.Text = SME.Trade.Common.Resources.SalesConsultant + ": ";
            TB_ShiftCaption.Text = SME.Trade.Common.Resources.CashierShiftNumShort + " ";
                // Hidden or shown later through SetTurnedOnb2bquatavikDiscountServerIsVisibility;
                // the constructor only sets its caption.
                TB_TurnedOnb2bquatavikDiscountServer.Text = SME.Trade.Common.Resources.TurnedOnb2bquatavikDiscountServer;
            ASFontHelper.SetFontSettings(this);
        }

        public void SetTurnedOnb2bquatavikDiscountServerIsVisibility(bool turnedOnb2bquatavikDiscountServerIsVisible)
        {
            if (turnedOnb2bquatavikDiscountServerIsVisible)
            {
                TB_TurnedOnb2bquatavikDiscountServer.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Collapsed rather than Hidden, so the notice gives up its layout space while it
                // is off.
                TB_TurnedOnb2bquatavikDiscountServer.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        public string GridRowInfo
        {
            get { return TB_GridRowInfo.Text; }
            set
            {
                TB_GridRowInfo.Text = value;
            }
        }

        public void RefreshTime()
        {
            DateTime curTime = DateTime.Now;
            // Seconds and smaller parts are dropped, so 14:37:52 becomes 14:37:00 and the text
            // shows whole minutes only.
            curTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, curTime.Minute, 0);
            if (curTime.Subtract(_lastUpdatedTime).TotalMinutes > 1)
            {
                TB_Time.Text = curTime.ToString("dd/MM/yy HH:mm");
            }
        }
    }
}
