/*
 * Builds the touch-mode button pad of the sale screen and turns each button press into a
 * ButtonClick event carrying a ButtonCommands value, leaving the action to subscribers. The
 * constructor first stacks the operation buttons, an optional payment methods pad and the document
 * saving buttons into MainGrid rows. It then sets captions and enabled states from
 * Settings.ParametersService, and finally applies font settings. Settings are read only at
 * construction, so later setting changes do not update the buttons.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows;
using System.Windows.Controls;

using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public partial class SamplePOSSaleTouchModeButtonsPadUserControl : UserControl
    {
        /// <summary>
        /// Subscribers receive the pad as sender and a command that identifies which button was
        /// pressed.
        /// </summary>
        public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);
        public event ButtonClickEventHandler ButtonClick;

        /// <summary>
        /// The payment methods pad may be null; it is then left out of the layout entirely.
        /// </summary>
        public SamplePOSSaleTouchModeButtonsPadUserControl(SamplePOSSalePaymentMehtodsPadUserControl modernPOSSalePaymentMehtodsPadUserControl)
        {
            InitializeComponent();
            ConstructUIControlsPlaces(modernPOSSalePaymentMehtodsPadUserControl);
            SetDefaultValuesAndStates();
            ASFontHelper.SetFontSettings(this);
        }
        private void ConstructUIControlsPlaces(SamplePOSSalePaymentMehtodsPadUserControl modernPOSSalePaymentMehtodsPadUserControl)
        {
            // With a pad there are five rows: the pad sits in the star row 2, taking the leftover
            // height between two separator rows, and the button blocks sit in auto rows 0 and 4.
            if (modernPOSSalePaymentMehtodsPadUserControl != null)
            {
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSSaleWindowPrimaryButtonsBlocksSeparatorRowsDefintionStyle"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSSaleWindowPrimaryButtonsBlocksSeparatorRowsDefintionStyle"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Grid.SetRow(OperationButtonsGrid, 0);
                Grid.SetRow(modernPOSSalePaymentMehtodsPadUserControl, 2);
                Grid.SetRow(DocumentSavingButtonsGrid, 4);

                // The pad is created by the caller and only added here as a child of MainGrid,
                // after its row is set.
                MainGrid.Children.Add(modernPOSSalePaymentMehtodsPadUserControl);
            }
            else
            {
                // Without a pad, star row 1 stays empty and pushes the saving buttons to the
                // bottom, with one separator row just above them.
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSSaleWindowPrimaryButtonsBlocksSeparatorRowsDefintionStyle"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Grid.SetRow(OperationButtonsGrid, 0);
                Grid.SetRow(DocumentSavingButtonsGrid, 3);
            }
        }

        private void SetDefaultValuesAndStates()
        {
            // The card caption joins two resource strings with a space.
            ButtonCardCaption.Text = QuataVik.SME.Trade.Common.Resources.Buyers + " " + QuataVik.SME.Trade.Common.Resources.Card;

            // When saving also prints to the ECR, the save caption names both actions, the
            // separate ECR check button is hidden, and PrintButton spans three columns instead of
            // one.
            if (Settings.ParametersService.SaveAndPrintECR())
            {
                ButtonSaveCaption.Text = $"{QuataVik.SME.Common.Resources.SetDocProcess} + {QuataVik.SME.Common.Resources.Print} {QuataVik.SME.Common.Resources.ECRC}";
                PrintECRCheckButton.Visibility = Visibility.Hidden;
                Grid.SetColumnSpan(PrintButton, 3);
            }
            else
            {
                // Otherwise the ECR check button is shown and PrintButton covers one column.
                ButtonSaveCaption.Text = QuataVik.SME.Common.Resources.SetDocProcess;
                PrintECRCheckButton.Visibility = Visibility.Visible;
                Grid.SetColumnSpan(PrintButton, 1);
            }

            // Settings disable buttons rather than hide them; PrintButton needs both print
            // settings to be true.
            PrintButton.IsEnabled = Settings.ParametersService.AllowPrintMTCheck() && Settings.ParametersService.MTBillPrintBillShowButton();
            PrintECRCheckButton.IsEnabled = Settings.ParametersService.MTBillPrintECRCheckShowButton();
            ButtonReturn.IsEnabled = Settings.ParametersService.MTBillReturnBillShowButton();
            ButtonMTFavorites.IsEnabled = Settings.ParametersService.MTBillFavoritesShowButton();
            ButtonContinue.IsEnabled = Settings.ParametersService.POSContinueShowButton();
            ButtonDefer.IsEnabled = Settings.ParametersService.POSDeferSaleShowButton();
            ButtonCard.IsEnabled = Settings.ParametersService.POSPartnerCardShowButton();
        }

        /// <summary>
        /// Each handler raises ButtonClick with its own command, and with no subscribers the
        /// null-conditional call does nothing; PrintButton sends PrintWithCount, while PrintCheck
        /// belongs to the ECR check button.
        /// </summary>
        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.PrintWithCount));
        }
        private void PrintECRCheckButton_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.PrintCheck));
        }
        private void ButtonReturn_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Return));
        }

        private void ButtonDefer_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Defer));
        }
        private void ButtonContinue_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Continue));
        }
        private void ButtonCard_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Card));
        }
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Save));
        }

        private void ButtonMTFavorites_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.MTFavorites));
        }
        /// <summary>
        /// ButtonSelectMT and ButtonOther are not checked in SetDefaultValuesAndStates, so this
        /// code never changes their enabled state.
        /// </summary>
        private void ButtonSelectMT_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.SelectMT));
        }
        private void ButtonOther_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new ButtonClickEventArgs(ButtonCommands.Other));
        }
    }
}
