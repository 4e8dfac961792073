/*
 * Builds the screen of a touch-mode sale window that has a favorites panel, scales its fonts and
 * spacing to the screen width, and sets up row formatting and hot-key commands.
 * ConstructSaleTouchModeWithFavoritesUI drives the layout. It defines the MainGrid rows and
 * columns, creates the shared controls through ConstructCommonUIControls, places them with
 * SetCommonPlacesOfControls and nested grids, and then calls the width-based sizing method. The
 * layout and sizing methods share the _columnMainSpacing and _rowMainSpacing fields and the total
 * control. AddNotXamlEventHandlers and the sizing methods must run after the controls they touch
 * have been created.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region CustomElementsMethods

        #region TouchModeWithFavorites

        #region Screen Constructing

        /// <summary>
        /// Widths below 1024 throw an ASException. Otherwise MainGrid gets three columns
        /// (stretching content, a spacing gap and a fixed-width favorites column) and seven rows:
        /// header, gap, good info, gap, stretching materials grid, gap, and the bottom block. The
        /// spacing fields are read here when the GridLength values are made, so the values they
        /// hold now are fixed into the grid. The favorites sizing call at the end changes the
        /// fields only for anything that reads them later.
        /// </summary>
        private void ConstructSaleTouchModeWithFavoritesUI(double screenWidth)
        {
            // Column 0 takes all width left over after the gap and the favorites column.
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(_columnMainSpacing) });

            //Calculating favorites column
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // Checked only after the favorites column has been added to MainGrid, so a too-narrow
            // screen throws with a partly built grid.
            if (screenWidth < 1024)
            {
                throw new ASException(TradeResources.TouchScreenWithFavoritesMinSizeMustBe1024);
            }
            // A width from 1024 up to but not including 1280 gives the favorites column 350 units.
            // Wider screens fall through to the 600 or 800 unit branches below.
            if (screenWidth >= 1024 && screenWidth < 1280)
            {
                MainGrid.ColumnDefinitions[2].Width = new GridLength(350);
            }
            else
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 1280 && screenWidth < 1600)
            {
                MainGrid.ColumnDefinitions[2].Width = new GridLength(600);
            }
            else
            {
                MainGrid.ColumnDefinitions[2].Width = new GridLength(800);
            }

            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });

            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });

            // This star row holds the materials grid and absorbs any height not taken by the auto
            // rows and gaps.
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });

            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Must run before the placement and sizing steps below, because they use the search,
            // total and payment controls that it creates.
            ConstructCommonUIControls();
            // The favorites pad gets the screen width, AddFromFavorites as its callback, the
            // current price-list and VAT types, and today's local date with the time part cut to
            // midnight.
            _favoritesTouchPadControl = new FavoritesTouchPadControl(screenWidth, AddFromFavorites, _priceListType, _vatType, DateTime.Now.Date);
            // Created before SetCommonPlacesOfControls and the nested grids so it can be placed in
            // the right-hand column.
            _saleTouchModeButtonsPadUserControl = new SamplePOSSaleTouchModeButtonsPadUserControl(null);

            SetCommonPlacesOfControls();


            #region RightGrid

            // Despite its name, this grid sits in MainGrid row 6, column 0, under the materials
            // grid. It splits into a stretching left part, a gap and a fixed 356-unit part on the
            // right.
            Grid rightGrid = new Grid();
            Grid.SetRow(rightGrid, 6);
            Grid.SetColumn(rightGrid, 0);
            rightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            rightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(_columnMainSpacing) });
            rightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(356) });
            MainGrid.Children.Add(rightGrid);

            #region Left grid

            // Column 0 of rightGrid holds, from top to bottom, the discount info (row 0), payment
            // methods (row 2) and total (row 4), with gap rows between them.
            Grid leftGrid = new Grid();
            Grid.SetColumn(leftGrid, 0);
            leftGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            leftGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });

            leftGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            leftGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });
            leftGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            rightGrid.Children.Add(leftGrid);

            Grid.SetRow(_modernPOSSaleDiscountInfoUserControl, 0);
            leftGrid.Children.Add(_modernPOSSaleDiscountInfoUserControl);
            
            Grid.SetRow(_modernPOSSalePaymentMehtodsPadUserControl, 2);
            leftGrid.Children.Add(_modernPOSSalePaymentMehtodsPadUserControl);

            // Narrows the second column of the total control's own grid to 4 units. This needs
            // that inner grid to have at least two columns, or the indexer throws.
            _modernPOSSaleTotalUserControl.MainGrid.ColumnDefinitions[1].Width = new GridLength(4);
            Grid.SetRow(_modernPOSSaleTotalUserControl, 4);
            leftGrid.Children.Add(_modernPOSSaleTotalUserControl);

            #endregion

            #region Right grid

            // Column 2 of rightGrid (356 units wide) holds the search panel on top and the touch
            // buttons pad in the stretching row below it.
            Grid centerRightGrid = new Grid();
            Grid.SetColumn(centerRightGrid, 2);
            centerRightGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            centerRightGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) });
            centerRightGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            rightGrid.Children.Add(centerRightGrid);

            Grid.SetRow(_posSearchPanelControl, 0);
            centerRightGrid.Children.Add(_posSearchPanelControl);

            Grid.SetRow(_saleTouchModeButtonsPadUserControl, 2);
            centerRightGrid.Children.Add(_saleTouchModeButtonsPadUserControl);


            #endregion

            #region Favorites
            // Placed in MainGrid column 2 from row 2 with a span of 5, so the favorites pad covers
            // rows 2 to 6. Its top lines up with the good-info row, and it runs down beside the
            // materials grid and the bottom block. The header spans all three columns and stays
            // above it.
            Grid.SetRow(_favoritesTouchPadControl, 2);
            Grid.SetRowSpan(_favoritesTouchPadControl, 5);
            Grid.SetColumn(_favoritesTouchPadControl, 2);
            MainGrid.Children.Add(_favoritesTouchPadControl);
            #endregion

            #endregion

            // Runs last because it changes font sizes on the total control, which only exists
            // after ConstructCommonUIControls.
            SetScreenDependedControlsPropertiesForFavorites(screenWidth);


            #region hiding for sample

            // Hidden, unlike Collapsed, keeps the button's layout slot, so the pad's columns keep
            // their positions.
            _saleTouchModeButtonsPadUserControl.ButtonMTFavorites.Visibility = Visibility.Hidden;
            ItemCode.Visible = false;
            // Stretches the other button over three columns of the pad grid.
            Grid.SetColumnSpan(_saleTouchModeButtonsPadUserControl.ButtonOther, 3);

            _modernPOSSaleDiscountInfoUserControl.VerticalAlignment = VerticalAlignment.Top;
            _modernPOSSalePaymentMehtodsPadUserControl.VerticalAlignment = VerticalAlignment.Center;
            _modernPOSSaleTotalUserControl.VerticalAlignment = VerticalAlignment.Bottom;

            #endregion
        }

        /// <summary>
        /// Creates the search panel, total control and payment methods pad, then hooks up the
        /// search box and good-info handlers. _modernPOSSaleableGoodInfoUserControl is not created
        /// here, so it must already exist before this runs, or the subscriptions below fail.
        /// </summary>
        private void ConstructCommonUIControls()
        {
            _posSearchPanelControl = new POSSearchPanelControl(Owner);
            // TouchMode is passed to the total control along with TotalSumChangedForOutsideEvent
            // as its callback.
            _modernPOSSaleTotalUserControl = new SamplePOSSaleTotalUserControl(TouchMode, TotalSumChangedForOutsideEvent);
            _modernPOSSalePaymentMehtodsPadUserControl = new SamplePOSSalePaymentMehtodsPadUserControl(TouchMode);

            _posSearchPanelControl.VerticalAlignment = VerticalAlignment.Top;

            _modernPOSSaleableGoodInfoUserControl.ButtonClick += MaterialInfo_ButtonClick;
            // Both key-down and preview text input of the code search box are handled, so typed
            // text can be checked before it reaches the box.
            _posSearchPanelControl.CodeSearchTextEdit.KeyDown += CodeTextEdit_KeyDown;
            _posSearchPanelControl.CodeSearchTextEdit.PreviewTextInput += CodeTextEdit_PreviewTextInput;

            // Collapsed removes the discount, quantity minus and plus, and quantity buttons from
            // layout completely, so they take no space.
            _modernPOSSaleableGoodInfoUserControl.BE_Discount.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.BE_QtyMinus.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.BE_QtyPlus.Visibility = Visibility.Collapsed;
            _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Positions the header, the good-info control and the materials grid in MainGrid. Only the
        /// good-info control is added to Children here; the header and materials grid only get
        /// their row and column set.
        /// </summary>
        private void SetCommonPlacesOfControls()
        {
            #region Top grid

            Grid.SetRow(SamplePOSSaleHeader, 0);
            Grid.SetColumn(SamplePOSSaleHeader, 0);
            // Spanning 3 columns lets the header cover the content, gap and favorites columns.
            Grid.SetColumnSpan(SamplePOSSaleHeader, 3);

            Grid.SetRow(_modernPOSSaleableGoodInfoUserControl, 2);
            Grid.SetColumn(_modernPOSSaleableGoodInfoUserControl, 0);
            MainGrid.Children.Add(_modernPOSSaleableGoodInfoUserControl);

            Grid.SetRow(MaterialsGridControl, 4);
            Grid.SetColumn(MaterialsGridControl, 0);

            #endregion
        }

        /// <summary>
        /// Sets font sizes and spacing for the total control on a screen without favorites. The
        /// bands are: below 1024 throws; 1024–1151 gives fonts 20, total 42/24 and spacing 5/7;
        /// 1152–1280 gives 24, 54/36 and 5/7; 1281–1366 gives 26, 64/42 and 6/8; above 1366 gives
        /// 30, 76/54 and 10/10. A NaN width fails every comparison, so it neither throws nor
        /// changes anything.
        /// </summary>
        private void SetScreenDependedControlsProperties(double screenWidth)
        {
            if (screenWidth < 1024)
            {
                throw new ASException(TradeResources.POSWindowMinimumSizeMustBe1024);
            }
            // Each band sets the same six text sizes: the must-pay and discount values with their
            // captions get one size, and the whole and decimal parts of the total each get their
            // own larger size.
            if (screenWidth >= 1024 && screenWidth < 1152)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 42;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 24;
                _columnMainSpacing = 5;
                _rowMainSpacing = 7;
            }
            else
                if (screenWidth >= 1152 && screenWidth <= 1280)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 54;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 36;
                _columnMainSpacing = 5;
                _rowMainSpacing = 7;
            }
            else
                    if (screenWidth > 1280 && screenWidth <= 1366)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 26;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 26;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 26;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 26;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 64;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 42;
                _columnMainSpacing = 6;
                _rowMainSpacing = 8;
            }
            else
                        if (screenWidth > 1366)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 30;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 76;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 54;
                _columnMainSpacing = 10;
                _rowMainSpacing = 10;
            }
        }

        /// <summary>
        /// This is the favorites-mode version of the sizing table, with more bands. The bands are:
        /// 1024–1151 gives 20, 42/24 and spacing 4/7; 1152–1279 gives 24, 54/36 and 5/7; 1280–1359
        /// gives 20, 45/28 and 4/7; 1360–1439 gives 22, 50/32 and 5/7; 1440–1679 gives 24, 54/36
        /// and 10/10; from 1680 it gives 30, 76/54 and 10/10. For example, a width of 1366 gives
        /// captions of 22 and a total of 50/32, while the plain table gives 26 and 64/42 for the
        /// same width.
        /// </summary>
        private void SetScreenDependedControlsPropertiesForFavorites(double screenWidth)
        {
            if (screenWidth < 1024)
            {
                throw new ASException(TradeResources.TouchScreenWithFavoritesMinSizeMustBe1024);
            }
            if (screenWidth >= 1024 && screenWidth < 1152)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 42;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 24;
                _columnMainSpacing = 4;
                _rowMainSpacing = 7;
            }
            else
                if (screenWidth >= 1152 && screenWidth < 1280)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 54;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 36;
                _columnMainSpacing = 5;
                _rowMainSpacing = 7;
            }
            else
                    if (screenWidth >= 1280 && screenWidth < 1360)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 20;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 20;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 45;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 28;
                _columnMainSpacing = 4;
                _rowMainSpacing = 7;
            }
            else
                        if (screenWidth >= 1360 && screenWidth < 1440)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 22;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 22;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 22;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 22;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 50;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 32;
                _columnMainSpacing = 5;
                _rowMainSpacing = 7;
            }
            else
                            if (screenWidth >= 1440 && screenWidth < 1680)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 24;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 24;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 54;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 36;
                _columnMainSpacing = 10;
                _rowMainSpacing = 10;
            }
            else
                                if (screenWidth >= 1680)
            {
                _modernPOSSaleTotalUserControl.TB_MustPay.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_Discount.FontSize = 30;
                _modernPOSSaleTotalUserControl.TB_DiscountCaption.FontSize = 30;
                _modernPOSSaleTotalUserControl.TotalIntPartOfTextBlock.FontSize = 76;
                _modernPOSSaleTotalUserControl.TotalDecimalPartOfTextBlock.FontSize = 54;
                _columnMainSpacing = 10;
                _rowMainSpacing = 10;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Subscribes handlers that are not wired in XAML: the row-info event, focus, row-change
        /// and click handlers of the materials grid view, and the two button pads. Both pads share
        /// SaleTouchButtonsPadUserControl_ButtonClick. The pads must exist before this runs. Each
        /// call adds the handlers again, so calling it twice makes every handler fire twice.
        /// </summary>
        private void AddNotXamlEventHandlers()
        {
            RowInfoChangedEvent += OnRowInfoChanged;

            MaterialsGridTableView.FocusedRowHandleChanged += InnerView_FocusedRowHandleChanged;
            MaterialsGridTableView.GotFocus += InnerView_GotFocus;
            MaterialsGridTableView.MouseLeftButtonUp += InnerView_MouseLeftButtonUp;

            _saleTouchModeButtonsPadUserControl.ButtonClick += SaleTouchButtonsPadUserControl_ButtonClick;
            _modernPOSSalePaymentMehtodsPadUserControl.ButtonClick += SaleTouchButtonsPadUserControl_ButtonClick;
        }


        #endregion



        /// <summary>
        /// Returns the conditional formats for the materials grid. The list always has a gift icon
        /// on the ItemCode cell of rows where IsGift is true. With _useMarking set, it also gets
        /// two Quantity cell icons, one for markable rows and one for rows with a marking mismatch,
        /// giving three entries in place of one.
        /// </summary>
        private List<AsFormatting> CreateFormatingList()
        {
            var userDefinedFormat = new UserDefinedFormat() { IconUri = "gift_small_16.svg" };
            var itemcodeformatting = new AsCondititionFormat()
            {
                Expression = "[IsGift] = True",
                FieldName = "ItemCode", FormatName = "Custom",
                ApplyToRow = false,
                CustomFormat = userDefinedFormat,
                IsFixed = false
            };
            // The gift format keeps the first UserDefinedFormat object. Reassigning
            // userDefinedFormat below points the variable at new objects and leaves the one
            // already stored in this format unchanged.
            var list = new List<AsFormatting>() { itemcodeformatting };
            if (_useMarking)
            {
                userDefinedFormat = new UserDefinedFormat() { IconUri = "datamatrix_blue_16.svg" };
                // Marks the Quantity cell of markable rows. Unlike the gift format, it is fixed,
                // and it is applied to the cell rather than the whole row.
                var markableformatting = new AsCondititionFormat()
                {
                    Expression = "[IsRowMarkable] = True",
                    FieldName = "Quantity", FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = userDefinedFormat,
                    IsFixed = true
                };
                list.Add(markableformatting);
                userDefinedFormat = new UserDefinedFormat() { IconUri = "datamatrix_red_16.svg" };
                // Both marking formats target Quantity, so a row that is markable and has a
                // mismatch meets both conditions. Which icon shows then depends on how the grid
                // applies the list, which is outside this code.
                var mismatchformatting = new AsCondititionFormat()
                {
                    Expression = "[MarkingHasMismatch] = True",
                    FieldName = "Quantity",
                    FormatName = "Custom",
                    ApplyToRow = false,
                    CustomFormat = userDefinedFormat,
                    IsFixed = true
                };
                list.Add(mismatchformatting);
            }
            return list;
        }

        #region hot Keys
        /// <summary>
        /// Fills the gesture-to-command map first and only then calls UpdateKeyGestures.
        /// </summary>
        private void KeyGestureConfigs()
        {
            FillButtonCommandByKeyGesture();
            UpdateKeyGestures();
        }

        /// <summary>
        /// Maps each hot key read from the parameter service to a sale window command, using
        /// indexer assignment. A key that is already present is overwritten, not rejected. If two
        /// settings return the same gesture, the later line wins. For example, if the cash and
        /// card-payment hot keys are set to the same key, that key ends up mapped to NotCash.
        /// </summary>
        private void FillButtonCommandByKeyGesture()
        {
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillInputValueHotKey()] = SaleWindowHelper.ButtonCommands.FocusOnInputField;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillSummaCashHotKey()] = SaleWindowHelper.ButtonCommands.Cash;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillPlCardPaymentHotKey()] = SaleWindowHelper.ButtonCommands.NotCash;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillSalePriceHotKey()] = SaleWindowHelper.ButtonCommands.Price;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillBarCodeEnterHotKey()] = SaleWindowHelper.ButtonCommands.BarCode;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillCodeEnterHotKey()] = SaleWindowHelper.ButtonCommands.Code;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillMTListLikeNameHotKey()] = SaleWindowHelper.ButtonCommands.SelectMT;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillQtyEnterHotKey()] = SaleWindowHelper.ButtonCommands.QTY;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillPrintBillHotKey()] = SaleWindowHelper.ButtonCommands.PrintWithCount;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillPrintECRCheckHotKey()] = SaleWindowHelper.ButtonCommands.PrintCheck;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillFavoritesHotKey()] = SaleWindowHelper.ButtonCommands.MTFavorites;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.MTBillErasePaymentsHotKey()] = SaleWindowHelper.ButtonCommands.ClearPayment;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.POSContinueHotKey()] = SaleWindowHelper.ButtonCommands.Continue;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.POSDeferSaleHotKey()] = SaleWindowHelper.ButtonCommands.Defer;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.POSReturnHotKey()] = SaleWindowHelper.ButtonCommands.Return;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.POSPartnerCardHotKey()] = SaleWindowHelper.ButtonCommands.Card;
            _buttonCommandByKeyGesturesDictionary[Settings.ParametersService.UnitCodeSwitchHotKey()] = SaleWindowHelper.ButtonCommands.QtyUnit;
        }
        #endregion
    }
}
