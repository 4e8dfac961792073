/*
 * Fills the sale status bar. It sets resource captions in the constructor, toggles the
 * discount-server notice, shows a clock to the minute and exposes the grid row info text.
 * RefreshTime cuts the current time down to the whole minute and writes it only when that is more
 * than one minute past _lastUpdatedTime.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using System;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
       public partial class SamplePOSSaleStatusBarUserControl : UserControl
       {
              #region Fields

              /// <summary>
              /// The start value lies far in the past, so the first RefreshTime always passes its
              /// minute check.
              /// </summary>
              private DateTime _lastUpdatedTime = new DateTime(2000, 1, 1);

              #endregion

              #region .Ctor

              public SamplePOSSaleStatusBarUserControl()
              {
                     InitializeComponent();

                     // The trailing space separates each caption from the value shown after it.
                     TB_QTYCaption.Text = SME.Common.Resources.SummaryCnt + " ";
                     TB_ShiftCaption.Text = Common.Resources.CashierShiftNumShort + " ";
                     TB_TurnedOnb2bquatavikDiscountServer.Text = Common.Resources.TurnedOnb2bquatavikDiscountServer;

                     ASFontHelper.SetFontSettings(this);
              }

              #endregion

              #region .Methods

              public void SetTurnedOnb2bquatavikDiscountServerIsVisibility(bool turnedOnb2bquatavikDiscountServerIsVisible)
              {
                     // false collapses the notice, so it takes no space in the bar.
                     if (turnedOnb2bquatavikDiscountServerIsVisible) TB_TurnedOnb2bquatavikDiscountServer.Visibility = System.Windows.Visibility.Visible;
                     else TB_TurnedOnb2bquatavikDiscountServer.Visibility = System.Windows.Visibility.Collapsed;
              }

              public void RefreshTime()
              {
                     var dateNow = DateTime.Now;
                     // Seconds and smaller units are dropped; for example, 14:37:52 becomes
                     // 14:37:00.
                     var date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, dateNow.Minute, 0);
                     // The comparison is strict, so a gap of exactly one minute does not update
                     // the text.
                     if (date.Subtract(_lastUpdatedTime).TotalMinutes > 1)
                     {
                            TB_Time.Text = date.ToString("dd/MM/yy HH:mm");
                     }
              }

              #endregion

              #region .Properties

              /// <summary>
              /// Reads and writes TB_GridRowInfo.Text directly, with no separate stored copy.
              /// </summary>
              public string GridRowInfo
              {
                     get { return TB_GridRowInfo.Text; }
                     set { TB_GridRowInfo.Text = value; }
              }

              #endregion
       }
}
