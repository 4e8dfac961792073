/*
 * Turns presses on a touch number pad into `ButtonClick` events for whoever hosts the pad. The
 * digit keys, the "00" and "000" keys and the "." key each raise the event with a
 * `ButtonNumericClickEventArgs` that carries the key's text. Backspace and clear raise a plain
 * `ButtonClickEventArgs` that carries a command instead. The null-conditional invoke means presses
 * do nothing until a handler is attached. The `RedesignedHideLastRow` dependency property
 * collapses or restores the bottom button row and the separator row above it.
 */
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.UI.Helpers;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	/// <summary>
	/// Interaction logic for NumericTouchPadControl.xaml
	/// </summary>
    public partial class NumericTouchPadControl :UserControl
	{
        /// <summary>
        /// Handlers are typed to the base `ButtonClickEventArgs`, and numeric keys pass the derived
        /// `ButtonNumericClickEventArgs`, so a subscriber must check the runtime type to tell typed
        /// text from a command.
        /// </summary>
        public delegate void ButtonClickEventHandler(object sender, SaleWindowHelper.ButtonClickEventArgs e);
        public event ButtonClickEventHandler ButtonClick;
        /// <summary>
        /// The default is false, and WPF calls the changed callback only when the value actually
        /// changes. So a pad that stays at false never runs the restore branch and keeps the row
        /// settings from its XAML.
        /// </summary>
        public static readonly DependencyProperty RedesignedHideLastRowProperty = DependencyProperty.Register("RedesignedHideLastRow", typeof(bool), typeof(NumericTouchPadControl), new FrameworkPropertyMetadata(false, RedesignedHideLastRowPropertyChanged));
        public NumericTouchPadControl()
		{
			InitializeComponent();
            // Runs after `InitializeComponent`, when the XAML-built child elements already exist.
            ASFontHelper.SetFontSettings(this);
        }

        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("1"));
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("2"));
        }

        private void Button3_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("3"));
        }

        private void Button4_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("4"));
        }

        private void Button5_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("5"));
        }

        private void Button6_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("6"));
        }

        private void Button7_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("7"));
        }

        private void Button8_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("8"));
        }

        private void Button9_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("9"));
        }

        private void Button0_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("0"));
        }

        private void Button00_Click(object sender, RoutedEventArgs e)
        {
            // "00" and "000" are sent as one multi-character string, so a single press yields one
            // event rather than two or three digit events.
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("00"));
        }

        private void Button000_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("000"));
        }

        private void ButtonDot_Click(object sender, RoutedEventArgs e)
        {
            // The decimal key always sends ".", whatever the current culture's separator is.
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonNumericClickEventArgs("."));
        }

        private void ButtonBack_Click(object sender, RoutedEventArgs e)
        {
            // Backspace and clear send a command rather than text, so a subscriber reading only
            // numeric args will not see them.
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.BackSpace));
        }

        private void ButtonC_Click(object sender, RoutedEventArgs e)
        {
            ButtonClick?.Invoke(this, new SaleWindowHelper.ButtonClickEventArgs(SaleWindowHelper.ButtonCommands.C));
        }

        public bool RedesignedHideLastRow
        {
            get
            {
                return (bool)GetValue(RedesignedHideLastRowProperty);
            }
            set
            {
                SetValue(RedesignedHideLastRowProperty, value);
            }
        }

        /// <summary>
        /// This is the static callback named in the property metadata, so `d` is the pad whose
        /// value changed. True sets both row heights to zero, which collapses them. False does not
        /// write a height back; it reassigns the two row styles, which `FindResource` looks up by
        /// key in the application resources and throws on if the key is missing.
        /// </summary>
        public static void RedesignedHideLastRowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var clss = (NumericTouchPadControl)d;
            if ((bool)e.NewValue)
            {
                clss.GridLastRow.Height = new GridLength(0);
                clss.GridLastSpacingRowRow.Height = new GridLength(0);
            }
            else
            {
                clss.GridLastSpacingRowRow.Style = (Style)System.Windows.Application.Current.FindResource("TouchModePrimaryButtonsSeparatorRowDefintionStyle");
                clss.GridLastRow.Style = (Style)System.Windows.Application.Current.FindResource("TouchModePrimaryButtonRowDefintionStyle");
            }
        }
    }
}
