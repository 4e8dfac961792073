/*
 * Opens the point-of-sale sale window and prepares its state before the first sale. When offline
 * with no open shift for the default cash desk, the constructor first stores a set of POS
 * permission parameters locally. It then checks that a default storage and a default cash are
 * configured, lays out the window for the chosen touch mode, and resolves VAT type, exchange rates
 * and price rounding. Finally it wires the discount calculator, binds an empty row list to the
 * goods grid and, when auto-save is enabled, resumes the last auto-saved sale and starts the
 * auto-save timer. ConstructSaleTouchModeUI builds the three-column, nine-row layout and places
 * the controls in it.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;
using ParametersExtensions = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region Events


        private event RowInfoChangedEventHandler RowInfoChangedEvent;

        /// <summary>
        /// The only handler attached in this code is OnClearPaymentButtonClick, added by
        /// RegisterBeforeConstructingUIEventHandlers, so raising this event runs the clear-payment
        /// handling.
        /// </summary>
        private event TotalSumChangedForOutsideDelegate TotalSumChangedForOutsideEvent;

        #endregion

        private SamplePOSSaleTouchModeButtonsPadUserControl _saleTouchModeButtonsPadUserControl;
        /// <summary>
        /// These two controls are created with the window, so they already exist when the
        /// touch-mode layout adds them to MainGrid; the other control fields stay null until the
        /// layout code assigns them.
        /// </summary>
        private SamplePOSSaleableGoodInfoUserControl _modernPOSSaleableGoodInfoUserControl = new SamplePOSSaleableGoodInfoUserControl();
        private SamplePOSSaleDiscountInfoUserControl _modernPOSSaleDiscountInfoUserControl = new SamplePOSSaleDiscountInfoUserControl();
        /// <summary>
        /// ConstructSaleTouchModeUI passes this field to the buttons pad constructor, so it must be
        /// assigned before that call (after ConstructCommonUIControls).
        /// </summary>
        private SamplePOSSalePaymentMehtodsPadUserControl _modernPOSSalePaymentMehtodsPadUserControl;
        private FavoritesTouchPadControl _favoritesTouchPadControl;
        private POSSearchPanelControl _posSearchPanelControl;
        private SamplePOSSaleTotalUserControl _modernPOSSaleTotalUserControl;

        /// <summary>
        /// Step order matters here: the offline parameter fix-up and the storage and cash checks
        /// run before InitializeComponent, so a missing default storage or cash throws before any
        /// UI is built.
        /// </summary>
        public SamplePOSSaleWindow(Window owner, string touchMode, bool fullScreen, double width, double height)
        {
            if (Settings.IsOffline)
            {
                // Offline, the material cache is refreshed first; permissions are then patched
                // only when no cashier shift in the cache belongs to _defaultCash.
                TradeSettings.TradeCacheService.Material.Refresh(true, false);
                var openShifts = TradeSettings.TradeCacheService.CashierShift.GetList(p => p.CashDesk == _defaultCash);
                if (!openShifts.Any())
                {
                    // Keys are parameter ids cast to short, and every value is true.ToString(),
                    // which is "True"; a key is added only when the matching parameter currently
                    // reads false.
                    Dictionary<short, string> localInfo = new Dictionary<short, string>();
                    // Returns from customer are enabled locally only if the user may add either an
                    // MTBillReturn or an MTReturnFromCustomer document.
                    if (!ParametersExtensions.AllowPOSRecordReturnFromCustomer(Settings.ParametersService))
                    {
                        var hasRecordReturnFromCustomerPermission = Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTBillReturn.Value).AllowAdd ||
                    Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTReturnFromCustomer.Value).AllowAdd;
                        if (hasRecordReturnFromCustomerPermission)
                        {
                            localInfo.Add((short)Definitions.AllowPOSRecordReturnFromCustomer.Id, true.ToString());
                        }
                    }

                    if (!ParametersExtensions.AllowPOSDeleteRow(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPOSDeleteRow.Id, true.ToString());
                    }
                    // Decreasing quantity is granted only when changing MTBill good rows is also
                    // allowed.
                    if (!ParametersExtensions.AllowPOSDecreaseQuantity(Settings.ParametersService) && ParametersExtensions.AllowChangeMTBillGoodRow(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPOSDecreaseQuantity.Id, true.ToString());
                    }
                    if (!ParametersExtensions.AllowPOSInputFromKeyboard(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPOSInputFromKeyboard.Id, true.ToString());
                    }
                    if (!ParametersExtensions.AllowPOSRemoveCard(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPOSRemoveCard.Id, true.ToString());
                    }
                    if (!ParametersExtensions.AllowPOSChooseBuyer(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPOSChooseBuyer.Id, true.ToString());
                    }
                    if (!ParametersExtensions.AllowPrintMTCheck(Settings.ParametersService))
                    {
                        localInfo.Add((short)Definitions.AllowPrintMTCheck.Id, true.ToString());
                    }
                    var allowPOSChangePrice = ParametersExtensions.AllowPOSChangePrice(Settings.ParametersService);
                    var discountUse = ParametersExtensions.DiscountUse(Settings.ParametersService);
                    var allowChangeSalePrices = ParametersExtensions.AllowChangeSalePrices(Settings.ParametersService);
                    var allowChangeDiscountPrice = ParametersExtensions.AllowChangeDiscountPrice(Settings.ParametersService);
                    var calcDiscountAuto = ParametersExtensions.AlwaysCalcDiscountAuto(Settings.ParametersService) || ParametersExtensions.CalcDiscountAuto(Settings.ParametersService);
                    if (!allowPOSChangePrice)
                    {
                        // Because && binds tighter than ||, this reads (no discounts and sale
                        // prices editable) or (discounts used, discount price editable and no
                        // automatic discount calculation). Example: discountUse true,
                        // allowChangeDiscountPrice true, calcDiscountAuto true gives false, so
                        // price change stays off.
                        if (!discountUse && allowChangeSalePrices || (discountUse && allowChangeDiscountPrice && !calcDiscountAuto))
                        {
                            localInfo.Add((short)Definitions.AllowPOSChangePrice.Id, true.ToString());
                        }
                    }

                    // Values are written and parameters refreshed only when something was added,
                    // so the checks further down read the updated values.
                    if (localInfo.Count != 0)
                    {
                        ApiParametersService.StoreValuesInLocalDB(localInfo);
                        Settings.ParametersService.Refresh();
                    }
                }
            }
            else
            {
                // Online, the working period is checked for today's date instead.
                Settings.CommonCoreHelper.CheckWorkingPeriod(DateTime.Today.Date.ToDateOnly());
            }

            if (string.IsNullOrWhiteSpace(ParametersExtensions.DefaultStorage(Settings.ParametersService)))
            {
                // The message is CommonResources.FieldIsEmpty formatted with the name of the
                // missing field.
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Storage));
            }

            if (string.IsNullOrWhiteSpace(ParametersExtensions.DefaultCash(Settings.ParametersService)))
            {
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Cash));
            }

            InitializeComponent();
            this.Owner = owner;

            TouchMode = touchMode;
            FullScreen = fullScreen;

            // The handler is attached before the layout is built, so it is in place before any
            // layout code runs.
            RegisterBeforeConstructingUIEventHandlers();
            // Full screen maximizes the window from the top-left corner; otherwise the given width
            // and height are used and the window is centered.
            if (FullScreen)
            {
                Left = 0;
                Top = 0;
                WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                WindowState = WindowState.Maximized;
            }
            else
            {
                Width = width;
                Height = height;
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            }

            // The discount-server indicator in the status bar follows
            // _connectTob2bquatavikDiscountServer.
            StatusBar.SetTurnedOnb2bquatavikDiscountServerIsVisibility(_connectTob2bquatavikDiscountServer);

            double screenWidth;
            if (FullScreen)
            {
                // Screen comes from System.Windows.Forms, so this is the primary monitor's pixel
                // width; in windowed mode the requested width is used.
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
            }
            else
            {
                screenWidth = Width;
            }

            // A touch mode matching neither value builds no layout here, and no controls are
            // placed in MainGrid.
            if (TouchMode == POSScreenModesSE.SampleScreen.Value) 
            {
                ConstructSaleTouchModeUI(screenWidth);                
            }
            else if (TouchMode == POSScreenModesSE.SampleScreenWithFavorites.Value) 
            {
                ConstructSaleTouchModeWithFavoritesUI(screenWidth);
            }

            // Each converted formatting condition is added to the goods grid's table view.
            foreach (var formatCondition in ConditionalFormattingHelper.ConvertConditions(CreateFormatingList()))
            {
                MaterialsGridTableView.AddFormatCondition(formatCondition);
            }

            _docType = DocumentTypeSE.MTBill;
            // Mapping: "3" or "4" become "3"; "1", "2", "5" or "" become "5"; any other value
            // leaves _vatType unchanged.
            switch (ParametersExtensions.VATTypeRetail(Settings.ParametersService))
            {
                case "3":
                case "4": _vatType = "3"; break;
                case "1":
                case "2":
                case "5":
                case "": _vatType = "5"; break;
                default: break;
            }
            // The ECR CRN is taken from the cached cash record when one exists; otherwise _ecrCRN
            // keeps its current value.
            if (!string.IsNullOrWhiteSpace(_defaultCash))
            {
                var cash = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash);
                if (cash != null)
                {
                    _ecrCRN = cash.ECRCrn;
                }
            }

            SetNextDocumentNumber();
            SamplePOSSaleHeader.UserNameTextBlock.Text = Settings.LoginService.UserDescription;

            _currentShiftNum = CashierShiftHelper.GetOpenCashierShiftNumber();
            _shiftBeginDate = null;
            // The begin date is looked up only when a shift number exists.
            if (!string.IsNullOrWhiteSpace(_currentShiftNum))
                _shiftBeginDate = CashierShiftHelper.GetOpenCashierShiftBeginDate(_currentShiftNum);

            // With no begin date, the status bar shows the shift number followed by " : - : ".
            if (_shiftBeginDate != null)
                StatusBar.TB_Shift.Text = _currentShiftNum + ", " + QuataVik.SME.Trade.Common.Resources.Start + ": " + ((DateTime)_shiftBeginDate).FormatDDMMYY() + " " + ((DateTime)_shiftBeginDate).ToLongTimeString();
            else
                StatusBar.TB_Shift.Text = _currentShiftNum + " : - : ";

            SetStatusBar_SaleConsultant(null);

            StatusBar.RefreshTime();
            // This DispatcherTimer constructor starts the timer at once, so TimerEventHandler runs
            // every 50 ms on this window's dispatcher.
            _timer = new DispatcherTimer(new TimeSpan(50 * TimeSpan.TicksPerMillisecond), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);

            // An empty currency is treated as AMD with a rate of 1 over a base of 1.
            if (String.IsNullOrWhiteSpace(_currCode) || _currCode == "AMD")
            {
                _currCode = "AMD";
                _exchangeRate.Rate = 1;
                _exchangeRate.Base = 1;
            }
            else
            {
                if (Settings.IsOffline)
                {
                    var rate = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_currCode);
                    if (rate != null)
                    {
                        _exchangeRate.Rate = rate.Rate;
                        _exchangeRate.Base = rate.Base;
                    }
                    else
                    {
                        // Offline with no cached rate, Rate becomes 0 and Base 1.
                        _exchangeRate.Rate = 0;
                        _exchangeRate.Base = 1;
                    }
                }
                else
                {
                    // The rate date comes from the status bar time text, so StatusBar.RefreshTime
                    // above must run first. If the service returns null, the previous rate values
                    // stay.
                    var erRow = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode, StatusBar.TB_Time.Text.ToDateOnly());
                    if (erRow != null)
                    {
                        _exchangeRate.Rate = erRow.Rate;
                        _exchangeRate.Base = erRow.Base;
                    }
                }
            }

            // The calculator is built for MTBill and reports back through three handlers: a
            // discount message, adding gift goods, and selecting gift goods to add.
            _discountsCalculator = new DiscountsCalculator(DocumentTypeSE.MTBill);
            _discountsCalculator.ShowMessageOnDiscount += new DiscountsCalculator.ShowMessageOnDiscountEventHandler(ShowMessageOnDiscountButtonClick);
            _discountsCalculator.AddGiftGoodsToDoc += new DiscountsCalculator.AddGiftGoodsToDocEventHandler(AddGiftGoodsToDoc);
            _discountsCalculator.SelectAndAddGiftGoodsToDoc += new DiscountsCalculator.SelectAndAddGiftGoodsToDocEventHandler(SelectAndAddGiftGoodsToDoc);

            // For the discount price list, the rounding degree, VAT type and currency are read.
            // The exchange rate is reset to 1/1 and replaced only when the list currency differs
            // from both the document currency and AMD.
            if (!String.IsNullOrWhiteSpace(_discountPriceListType))
            {
                var pt = TradeSettings.TradeCacheService.PriceType.GetItem(_discountPriceListType);
                if (pt != null)
                {
                    _discountPriceTypeRoundDegree = pt.Round;
                }
                PriceHelper.GetPriceListRowVATType(_discountPriceListType, out _discountPriceListVATType, out _discountPriceListCurr);
                _discountPriceListExchangeRate.Rate = 1;
                _discountPriceListExchangeRate.Base = 1;
                if (_discountPriceListCurr != _currCode && _discountPriceListCurr != "AMD")
                {
                    if (Settings.IsOffline)
                    {
                        var rate = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_discountPriceListCurr);
                        if (rate != null)
                        {
                            _discountPriceListExchangeRate.Rate = rate.Rate;
                            _discountPriceListExchangeRate.Base = rate.Base;
                        }
                    }
                    else
                    {
                        if ((_discountPriceListCurr != _currCode && _discountPriceListCurr != "AMD"))
                        {
                            var erRow = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_discountPriceListCurr, StatusBar.TB_Time.Text.ToDateOnly());
                            if (erRow != null)
                            {
                                _discountPriceListExchangeRate.Rate = erRow.Rate;
                                _discountPriceListExchangeRate.Base = erRow.Base;
                            }
                        }
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(_priceListType))
            {
                var pt = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType);
                if (pt != null)
                {
                    // The rounding degree of the main price list is kept only when its price type
                    // is found in the cache.
                    _priceListTypeRoundDgr = pt.Round;
                }
            }

            _isFirstActivate = true;
            // A BindingList raises change notifications, so rows added or removed later show in
            // MaterialsGridControl without rebinding.
            _materialsRowsList = new BindingList<SaleRow>();
            MaterialsGridControl.ItemsSource = _materialsRowsList;

            InitPoleDisplay("");
            KeyGestureConfigs();
            AddNotXamlEventHandlers();

            if (QuataVik.SME.Common.Parameters.ParametersExtensions.AutoSave(Settings.ParametersService))
            {
                // The last auto-saved document is cast to TradeDocument; when one exists, the sale
                // continues from it before the timer is created.
                _lastAutoSavedDocument = (TradeDocument)Settings.LocalDBDocumentService.GetLastAutoSavedDocument();
                if (_lastAutoSavedDocument != null)
                {
                    ContinueAutoSavedSale();
                }

                // The interval parameter is in seconds; for example, 30 gives a 30 s timer. It
                // runs at Background priority and, like the clock timer, starts as soon as it is
                // constructed.
                _autoSaveTimer = new DispatcherTimer(
                    new TimeSpan(QuataVik.SME.Common.Parameters.ParametersExtensions.AutoSaveInterval(Settings.ParametersService) * TimeSpan.TicksPerSecond),
                    DispatcherPriority.Background,
                    AutoSaveEventHandler,
                    Dispatcher);
            }

            // Font settings are applied last, after every control has been created and placed.
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// Attaches OnClearPaymentButtonClick to TotalSumChangedForOutsideEvent; the constructor
        /// calls it before either layout is built.
        /// </summary>
        private void RegisterBeforeConstructingUIEventHandlers()
        {
            TotalSumChangedForOutsideEvent += new TotalSumChangedForOutsideDelegate(OnClearPaymentButtonClick);
        }

        /// <summary>
        /// Builds three columns (star width, spacing, fixed 400) and nine rows in which rows 0, 2,
        /// 4 and 8 size to content, row 6 takes the remaining height, and odd rows are spacers.
        /// Controls are then created and placed: the discount info at row 2 and the search panel at
        /// row 4 of the right column, the totals at row 8 on the left, and the buttons pad over
        /// rows 6 to 8 on the right.
        /// </summary>
        private void ConstructSaleTouchModeUI(double screenWidth)
        {
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(_columnMainSpacing) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(400) });


            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto});
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) }); //Spacing
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) }); //Spacing
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) }); //Spacing
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(_rowMainSpacing) }); //Spacing
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            ConstructCommonUIControls();

            // The payment methods pad is handed to the buttons pad, so ConstructCommonUIControls
            // must run first.
            _saleTouchModeButtonsPadUserControl = new SamplePOSSaleTouchModeButtonsPadUserControl(_modernPOSSalePaymentMehtodsPadUserControl);            

            SetCommonPlacesOfControls();
            Grid.SetRow(_modernPOSSaleDiscountInfoUserControl, 2);
            Grid.SetColumn(_modernPOSSaleDiscountInfoUserControl, 2);
            MainGrid.Children.Add(_modernPOSSaleDiscountInfoUserControl);

            Grid.SetRow(_posSearchPanelControl, 4);
            Grid.SetColumn(_posSearchPanelControl, 2);
            MainGrid.Children.Add(_posSearchPanelControl);

            // The goods grid spans three rows, so it covers a spacer between two content rows.
            Grid.SetRowSpan(MaterialsGridControl, 3);
            // The totals control's own second column is narrowed to 4 for this layout.
            _modernPOSSaleTotalUserControl.MainGrid.ColumnDefinitions[1].Width = new GridLength(4);
            Grid.SetRow(_modernPOSSaleTotalUserControl, 8);
            Grid.SetColumn(_modernPOSSaleTotalUserControl, 0);
            MainGrid.Children.Add(_modernPOSSaleTotalUserControl);

            Grid.SetRow(_saleTouchModeButtonsPadUserControl, 6);
            Grid.SetRowSpan(_saleTouchModeButtonsPadUserControl, 3);
            Grid.SetColumn(_saleTouchModeButtonsPadUserControl, 2);
            MainGrid.Children.Add(_saleTouchModeButtonsPadUserControl);

            // Screen-width-dependent sizing runs last, after all controls are added to MainGrid.
            SetScreenDependedControlsProperties(screenWidth);
        }
    }
}
