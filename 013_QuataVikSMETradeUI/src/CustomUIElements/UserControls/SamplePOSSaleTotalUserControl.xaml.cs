/*
 * Shows a sale's discount, amount to pay and total in a grid whose layout depends on the POS
 * screen mode, and shows the total as a grouped integer part plus a two-digit fraction. The
 * constructor builds the layout once, and BuildMainGrid also creates the hidden TB_Total editor.
 * TB_Total is public and never placed in the grid, so its value comes from code that holds this
 * control. Its change handler refreshes the two total text blocks and then calls the delegate
 * passed to the constructor, so the owner can react to the new total.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public partial class SamplePOSSaleTotalUserControl : UserControl
    {
        /// <summary>
        /// Created in BuildMainGrid, not in XAML, and never added to MainGrid; it holds the total
        /// as text, and its EditValueChanged event drives the visible total display.
        /// </summary>
        public TextEdit TB_Total;

        /// <summary>
        /// Set once in the constructor and called after every refresh of the total display.
        /// </summary>
        TotalSumChangedForOutsideDelegate _TotalSumChangedForOutsideDelegate;
        public SamplePOSSaleTotalUserControl(string posViewMode, TotalSumChangedForOutsideDelegate TotalSumChangedForOutsideDelegate)
        {
            // InitializeComponent must run first because BuildMainGrid positions the named XAML
            // elements; the delegate is stored before BuildMainGrid attaches TB_Total's handler,
            // which calls it.
            InitializeComponent();
            _TotalSumChangedForOutsideDelegate = TotalSumChangedForOutsideDelegate;
            BuildMainGrid(posViewMode);
            ASFontHelper.SetFontSettings(this);
        }
        /// <summary>
        /// Appends column and row definitions to MainGrid instead of replacing them, so it is meant
        /// to run once, as the constructor does; any mode other than SampleScreenWithFavorites
        /// takes the wide layout in the else branch.
        /// </summary>
        public void BuildMainGrid(string posMode)
        {
            // Favorites layout: four columns (auto caption, two separator-styled columns,
            // star-sized value column) and five rows, with discount in row 0, must-pay in row 2
            // and the total in the auto-height bottom row.
            if (posMode == SmartEnums.POSScreenModesSE.SampleScreenWithFavorites.Value)
            {
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSInsideControlMainGridSeparatorRowDefinition"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSInsideControlMainGridSeparatorRowDefinition"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Grid.SetRow(TB_DiscountCaption, 0);
                Grid.SetColumn(TB_DiscountCaption, 0);
                Grid.SetRow(TB_Discount, 0);
                Grid.SetColumn(TB_Discount, 3);

                Grid.SetRow(TB_MustPayCaption, 2);
                Grid.SetColumn(TB_MustPayCaption, 0);
                Grid.SetRow(TB_MustPay, 2);
                Grid.SetColumn(TB_MustPay, 3);

                // Here the total spans all four columns below the other fields, so its caption is
                // hidden; Hidden still reserves the caption's layout space.
                TB_TotalCaption.Visibility = Visibility.Hidden;
                Grid.SetRow(TotalGrid, 4);
                Grid.SetColumn(TotalGrid, 0);
                Grid.SetColumnSpan(TotalGrid, 4);
            }
            else
            {
                // Wide layout: seven columns, with captions in column 0, values in column 4 and
                // the total in the star-sized column 6, separated by separator-styled columns.
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto});
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Style = (Style)Application.Current.Resources["TouchModePrimaryFieldsSeparatorLineColumnDefintionStyle"] });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                // Row 0 is an auto row used only by the total caption; discount and must-pay sit
                // in star rows 1 and 3, and TotalGrid spans rows 1 to 3, so it is as tall as both
                // fields together.
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Style = (Style)Application.Current.Resources["SamplePOSInsideControlMainGridSeparatorRowDefinition"] });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });


                Grid.SetRow(TB_DiscountCaption, 1);
                Grid.SetColumn(TB_DiscountCaption, 0);
                Grid.SetRow(TB_Discount, 1);
                Grid.SetColumn(TB_Discount, 4);

                Grid.SetRow(TB_MustPayCaption, 3);
                Grid.SetColumn(TB_MustPayCaption, 0);
                Grid.SetRow(TB_MustPay, 3);
                Grid.SetColumn(TB_MustPay, 4);

                Grid.SetRow(TB_TotalCaption, 0);
                Grid.SetColumn(TB_TotalCaption, 6);
                Grid.SetRow(TotalGrid, 1);
                Grid.SetRowSpan(TotalGrid, 3);
                Grid.SetColumn(TotalGrid, 6);
            }

            // Text is set before the handler is attached, so this starting "0.00" does not reach
            // the delegate during construction.
            TB_Total = new TextEdit { Text = "0.00", Visibility = Visibility.Hidden };
            TB_Total.EditValueChanged += TB_Total_EditValueChanged;
        }

        /// <summary>
        /// Splits the total for display: for 1234.5 the cast gives 1234, shown as "1,234", and the
        /// fraction 0.5 times 100 gives 50, shown as ".50".
        /// </summary>
        private void TB_Total_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Convert.ToDecimal parses with the current culture and throws on text that is not a
            // number; the cast below throws OverflowException for totals outside the long range.
            decimal totalSum = Convert.ToDecimal(TB_Total.Text);
            long totalSumIntegerPart = (long)totalSum;
            decimal totalSumDecimalPart = totalSum - (decimal)totalSumIntegerPart;

            TotalIntPartOfTextBlock.Text = totalSumIntegerPart.ToString("#,##0");
            TotalDecimalPartOfTextBlock.Text = "." + ((totalSumDecimalPart * 100).ToString("00"));
            // Runs only after both text blocks show the new value.
            _TotalSumChangedForOutsideDelegate();
        }
    }
}
