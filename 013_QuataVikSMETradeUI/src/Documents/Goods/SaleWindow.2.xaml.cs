/*
 * Constructor of the point-of-sale sale window, split into stages. In offline mode it first
 * refreshes the material cache. If the cache holds no cashier shift for the default cash desk, it
 * also stores extra POS permission parameters locally. In online mode it checks the working period
 * instead. It then requires a default storage and a default cash desk, builds one of three screen
 * layouts from the touch mode, and settles the VAT type, shift status text, exchange rates and
 * discount-calculator events. Finally it binds the goods grid to a fresh row list and, when
 * auto-save is on, resumes the last auto-saved sale and starts the auto-save timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.ECRConnector;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using QuataVik.TaxService;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Ardalis.SmartEnum;
using Definitions = QuataVik.SME.Trade.Common.Parameters.Definitions;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
	public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
	{
		private string _posTerminalID = "";
		private string _posTerminalAddress = "";
		private bool _baseButtonsPad = true;
		/// <summary>
		/// Chosen once when the window is created, from the current theme: a dark green-grey for
		/// the dark theme, a light green otherwise.
		/// </summary>
		private SolidColorBrush _remainBackgroundColor = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(61, 68, 63)) : new SolidColorBrush(Color.FromRgb(222, 240, 224));
		public SaleWindow(Window owner, string touchMode, bool fullScreen, double width, double height)
		{
			// Offline, the material cache is reloaded before anything else reads it.
			if (Settings.IsOffline)
			{
				TradeSettings.TradeCacheService.Material.Refresh(true, false);
				// The permission grants below run only when the cache has no cashier shift for
				// this cash desk.
				if (!TradeSettings.TradeCacheService.CashierShift.GetList(p => p.CashDesk == _defaultCash).Any())
				{
					// Maps parameter Ids to the string "True" (true.ToString()). A key is added
					// only for a parameter that currently reads false, so an already-granted
					// permission is never written again.
					Dictionary<short, string> keyValues = new();
					// Recording customer returns is granted only if the user may add at least one
					// of the two return document types.
					if (!TradeSettings.ParametersService.AllowPOSRecordReturnFromCustomer())
					{
						if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTBillReturn.Value).AllowAdd ||
						    Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTReturnFromCustomer.Value).AllowAdd)
							keyValues.Add(Definitions.AllowPOSRecordReturnFromCustomer.Id, true.ToString());
					}
					if (!TradeSettings.ParametersService.AllowPOSDeleteRow())
					{
						keyValues.Add(Definitions.AllowPOSDeleteRow.Id, true.ToString());
					}
					// Decreasing quantity is granted only when changing bill goods rows is itself
					// allowed.
					if (!TradeSettings.ParametersService.AllowPOSDecreaseQuantity() && TradeSettings.ParametersService.AllowChangeMTBillGoodRow())
					{
						keyValues.Add(Definitions.AllowPOSDecreaseQuantity.Id, true.ToString());
					}
					if (!TradeSettings.ParametersService.AllowPOSInputFromKeyboard())
					{
						keyValues.Add(Definitions.AllowPOSInputFromKeyboard.Id, true.ToString());
					}
					if (!TradeSettings.ParametersService.AllowPOSRemoveCard())
					{
						keyValues.Add(Definitions.AllowPOSRemoveCard.Id, true.ToString());
					}
					if (!TradeSettings.ParametersService.AllowPOSChooseBuyer())
					{
						keyValues.Add(Definitions.AllowPOSChooseBuyer.Id, true.ToString());
					}
					if (!TradeSettings.ParametersService.AllowPrintMTCheck())
					{
						keyValues.Add(Definitions.AllowPrintMTCheck.Id, true.ToString());
					}
					bool allowPOSChangePrice = TradeSettings.ParametersService.AllowPOSChangePrice();
					bool discountUse = TradeSettings.ParametersService.DiscountUse();
					bool allowChangeSalePrices = TradeSettings.ParametersService.AllowChangeSalePrices();
					bool allowChangeDiscountPrice = TradeSettings.ParametersService.AllowChangeDiscountPrice();
					bool alwaysCalcDiscountAuto = TradeSettings.ParametersService.AlwaysCalcDiscountAuto();
					// AlwaysCalcDiscountAuto forces automatic discount calculation even when
					// CalcDiscountAuto is off.
					bool calcDiscountAuto = TradeSettings.ParametersService.CalcDiscountAuto() || alwaysCalcDiscountAuto;
					if (!allowPOSChangePrice)
					{
						// Price change at the POS is granted in two cases. Discounts must be off
						// and sale prices changeable, or discounts on, discount prices changeable
						// and no automatic calculation. For example, discountUse true,
						// allowChangeDiscountPrice true and calcDiscountAuto false grants it.
						if ((!discountUse && allowChangeSalePrices) || (discountUse && allowChangeDiscountPrice && !calcDiscountAuto))
						{
							keyValues.Add(Definitions.AllowPOSChangePrice.Id, true.ToString());
						}
					}
					// New values are written to the local database, then parameters are refreshed
					// so later reads in this constructor see the grants.
					if (keyValues.Count > 0)
					{
						ApiParametersService.StoreValuesInLocalDB(keyValues);
						Settings.ParametersService.Refresh();
					}
				}
			}
			else
			{
				Settings.CommonCoreHelper.CheckWorkingPeriod(DateTime.Today.Date.ToDateOnly(), null);
			}
			// Both checks throw before InitializeComponent, so no window content is built when the
			// default storage or cash is missing.
			if (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.DefaultStorage()))
			{
				throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.Storage));
			}
			if (string.IsNullOrWhiteSpace(TradeSettings.ParametersService.DefaultCash()))
			{
				throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.Cash));
			}

			// Must run before any named element (grids, status bar, edits) is touched below.
			InitializeComponent();

			Owner = owner;
			TouchMode = touchMode;
			FullScreen = fullScreen;

			// Full screen places the window at the top-left corner and maximizes it. Otherwise the
			// caller's width and height are used and the window is centered.
			if (FullScreen)
			{
				Left = 0;
				Top = 0;
				WindowStartupLocation = WindowStartupLocation.Manual;
				WindowState = WindowState.Maximized;
			}
			else
			{
				Width = width;
				Height = height;
				WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}

			StatusBar.SetTurnedOnb2bquatavikDiscountServerIsVisibility(_connectTob2bquatavikDiscountServer);

			// The code entry box gets a fixed dark colour in the dark theme and the required-field
			// brush otherwise.
			CodeTextEdit.Background = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(73, 80, 75)) : Settings.RequiredBrush;
			WindowStyle = WindowStyle.None;

			// Plain touch mode puts a 300-wide button pad in column 3, spanning rows 3 to 5. It
			// also hides the barcode column and the touch-pad toggle, and collapses totals row 7.
			if (TouchMode == POSScreenModesSE.TouchScreen.Value)
			{
				SaleHeader.CloseTitleButton.Visibility = Visibility.Collapsed;
				MainGrid.ColumnDefinitions[3].Width = new GridLength(300);
				_saleTouchModeButtonsPadUserControl = new SaleTouchModeButtonsPadUserControl();
				Grid.SetRow(_saleTouchModeButtonsPadUserControl, 3);
				Grid.SetRowSpan(_saleTouchModeButtonsPadUserControl, 3);
				Grid.SetColumn(_saleTouchModeButtonsPadUserControl, 3);
				Grid.SetColumnSpan(TotalInfo, 3);
				MainGrid.RowDefinitions[5].Height = new GridLength(160);
				TotalInfo.Totals.RowDefinitions[7].Height = new GridLength(0);
				_saleTouchModeButtonsPadUserControl.Margin = new Thickness(0, 0, 12, 0);
				_saleTouchModeButtonsPadUserControl.VerticalAlignment = VerticalAlignment.Top;
				MainGrid.Children.Add(_saleTouchModeButtonsPadUserControl);
				BarCode.Visible = false;
				InnerView.ShowVerticalLines = false;
				InnerView.RowMinHeight = 35;
				BE_TouchPadChange.Visibility = Visibility.Collapsed;
			}
			else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
			{
				SaleHeader.CloseTitleButton.Visibility = Visibility.Visible;
				double screenWidth;
				// Full screen sizes the layout from the primary screen's width, otherwise from the
				// requested window width.
				if (fullScreen)
					screenWidth = System.Windows.Forms.Screen.PrimaryScreen!.Bounds.Width;
				else
					screenWidth = width;
				// The goods grid spans columns 0–2 and row 4 carries bonus info, code entry and
				// the touch-pad toggle side by side.
				Grid.SetColumn(GridControl, 0);
				Grid.SetColumnSpan(GridControl, 3);
				GridControl.Margin = new Thickness(GridControl.Margin.Left, 10, GridControl.Margin.Right, GridControl.Margin.Bottom);
				Grid.SetRow(BonusInfo, 4);
				Grid.SetColumn(BonusInfo, 0);
				BonusInfo.Margin = new Thickness(12, 5, 0, -50);
				Grid.SetRow(CodeTextEdit, 4);
				Grid.SetColumn(CodeTextEdit, 1);
				CodeTextEdit.Height = 40;
				CodeTextEdit.Margin = new Thickness(6, 8, 6, 10);
				BE_TouchPadChange.MinWidth = 70;
				BE_TouchPadChange.Height = 40;
				BE_TouchPadChange.Margin = new Thickness(-4, 8, 8, 2);
				Grid.SetRow(BE_TouchPadChange, 4);
				Grid.SetColumn(BE_TouchPadChange, 2);
				// Screens wider than 1680 keep totals in a wide layout with the total caption
				// visible. Narrower ones (e.g. 1366) move the total to its own 50-high row 7
				// spanning all four columns and hide the caption.
				if (screenWidth > 1680d)
				{
					TotalInfo.Totals.ColumnDefinitions[0].Width = GridLength.Auto;
					TotalInfo.Totals.ColumnDefinitions[2].Width = new GridLength(170);
					Grid.SetRow(TotalInfo.TB_Total, 6);
					TotalInfo.TB_Total.Margin = new Thickness(0, 0, 20, 0);
					TotalInfo.Totals.RowDefinitions[7].Height = new GridLength(0);
					Grid.SetColumn(TotalInfo.TB_TotalCaption, 3);
					Grid.SetRow(TotalInfo.TB_TotalCaption, 2);
					TotalInfo.TB_TotalCaption.Visibility = Visibility.Visible;
				}
				else
				{
					TotalInfo.Totals.ColumnDefinitions[0].Width = new GridLength(150);
					TotalInfo.Totals.ColumnDefinitions[1].Width = new GridLength(0);
					TotalInfo.Totals.ColumnDefinitions[2].Width = GridLength.Auto;
					TotalInfo.Totals.RowDefinitions[7].Height = new GridLength(50);
					Grid.SetColumnSpan(TotalInfo.TB_Discount, 2);
					Grid.SetColumn(TotalInfo.TB_Discount, 2);
					Grid.SetColumnSpan(TotalInfo.TB_Cash, 2);
					Grid.SetColumn(TotalInfo.TB_Cash, 2);
					Grid.SetColumnSpan(TotalInfo.TB_NoCash, 2);
					Grid.SetColumn(TotalInfo.TB_NoCash, 2);
					Grid.SetColumnSpan(TotalInfo.TB_CreditSale, 2);
					Grid.SetColumn(TotalInfo.TB_CreditSale, 2);
					Grid.SetColumnSpan(TotalInfo.TB_MustPay, 2);
					Grid.SetColumn(TotalInfo.TB_MustPay, 2);
					Grid.SetColumnSpan(TotalInfo.TB_FromPrePay, 2);
					Grid.SetColumn(TotalInfo.TB_FromPrePay, 2);
					Grid.SetColumnSpan(TotalInfo.TB_FromBonus, 2);
					Grid.SetColumn(TotalInfo.TB_FromBonus, 2);
					Grid.SetColumn(TotalInfo.TB_Total, 0);
					Grid.SetColumnSpan(TotalInfo.TB_Total, 4);
					Grid.SetRow(TotalInfo.TB_Total, 7);
					TotalInfo.TB_Total.Margin = new Thickness(0, 0, 7, 0);
					TotalInfo.TB_TotalCaption.Visibility = Visibility.Collapsed;
				}
				Grid.SetColumn(TotalInfo, 0);
				Grid.SetRow(TotalInfo, 5);
				TotalInfo.Margin = new Thickness(10, 54, 0, 10);
				TotalInfo.TB_Total.VerticalAlignment = VerticalAlignment.Center;
				TotalInfo.TB_Total.HorizontalAlignment = HorizontalAlignment.Right;
				TotalInfo.TB_Discount.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.DiscountCaptionStack.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_CashCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_NoCashCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_CreditSaleCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_FromPrepayCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_FromBonusCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_MustPayCaption.Margin = new Thickness(7, 0, 0, 0);
				TotalInfo.TB_Cash.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.TB_NoCash.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.TB_CreditSale.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.TB_FromPrePay.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.TB_FromBonus.Margin = new Thickness(0, 0, 7, 0);
				TotalInfo.TB_MustPay.Margin = new Thickness(0, 0, 7, 0);

				// Two button pads share row 5, columns 1–2. The alternate pad starts collapsed so
				// only one of them shows at a time.
				_saleTouchModeWithFavoritesButtonsPadUserControl = new SaleTouchModeWithFavoritesButtonsPadUserControl();
				Grid.SetRow(_saleTouchModeWithFavoritesButtonsPadUserControl, 5);
				Grid.SetColumn(_saleTouchModeWithFavoritesButtonsPadUserControl, 1);
				Grid.SetColumnSpan(_saleTouchModeWithFavoritesButtonsPadUserControl, 2);
				_saleTouchModeWithFavoritesButtonsPadUserControl.Margin = new Thickness(6, 0, 8, 12);
				MainGrid.Children.Add(_saleTouchModeWithFavoritesButtonsPadUserControl);

				_saleTouchModeWithFavoritesAltModeButtonsPadUserControl = new SaleTouchModeWithFavoritesAltModeButtonsPadUserControl();
				Grid.SetRow(_saleTouchModeWithFavoritesAltModeButtonsPadUserControl, 5);
				Grid.SetColumn(_saleTouchModeWithFavoritesAltModeButtonsPadUserControl, 1);
				Grid.SetColumnSpan(_saleTouchModeWithFavoritesAltModeButtonsPadUserControl, 2);
				_saleTouchModeWithFavoritesAltModeButtonsPadUserControl.Margin = new Thickness(6, 0, 8, 12);
				MainGrid.Children.Add(_saleTouchModeWithFavoritesAltModeButtonsPadUserControl);
				_saleTouchModeWithFavoritesAltModeButtonsPadUserControl.Visibility = Visibility.Collapsed;

				// The favorites pad is given the width to lay itself out, the AddFromFavorites
				// callback, the price list, the VAT type and today's date.
				_favoritesTouchPadControl = new FavoritesTouchPadControl(screenWidth, AddFromFavorites, _priceListType, _vatType, DateTime.Now.Date);
				Grid.SetColumn(_favoritesTouchPadControl, 3);
				Grid.SetRow(_favoritesTouchPadControl, 1);
				Grid.SetRowSpan(_favoritesTouchPadControl, 5);
				_favoritesTouchPadControl.Margin = new Thickness(5, 25, 7, 15);
				MainGrid.Children.Add(_favoritesTouchPadControl);

				BarCode.Visible = false;

				ItemCode.Visible = false;

				AccumulatedBonus.Visible = false;

				InnerView.ShowVerticalLines = false;
				InnerView.RowMinHeight = 35;

				// Width sets the favorites column. Below 1024 throws. From 1024 to 1279 the column
				// gets 350 (e.g. 1100). Under 1600 it gets 600, but only if the primary screen is
				// at least 1280 wide. Anything else gets 800.
				if (screenWidth < 1024)
					throw new ASException(Common.Resources.TouchScreenWithFavoritesMinSizeMustBe1024);
				else if (screenWidth >= 1024 && screenWidth < 1280)
					MainGrid.ColumnDefinitions[3].Width = new GridLength(350);
				else if (System.Windows.Forms.Screen.PrimaryScreen!.Bounds.Width >= 1280 && screenWidth < 1600)
					MainGrid.ColumnDefinitions[3].Width = new GridLength(600);
				else
					MainGrid.ColumnDefinitions[3].Width = new GridLength(800);
			}

			// Formatting conditions from CreateFormatingList are converted to grid conditions and
			// attached to the view one by one.
			foreach (var item in ConditionalFormattingHelper.ConvertConditions(CreateFormatingList()))
				InnerView.AddFormatCondition(item);

			// The discount and quantity plus/minus buttons on the material info panel are hidden
			// in every mode.
			MaterialInfo.BE_Discount.Visibility = 
				MaterialInfo.BE_QtyMinus.Visibility = 
					MaterialInfo.BE_QtyPlus.Visibility = Visibility.Collapsed;

			_docType = DocumentTypeSE.MTBill;
			// Retail VAT types "3" and "4" become "3", and "1", "2", "5" or empty become "5". Any
			// other value leaves _vatType as it was.
			switch (TradeSettings.ParametersService.VATTypeRetail())
			{
				case "3":
				case "4":
					_vatType = "3";
					break;
				case "1":
				case "2":
				case "5":
				case "":
					_vatType = "5";
					break;
			}
			// The fiscal register number is read from the cash cache row. It stays unchanged if
			// the cash desk is blank or not cached.
			if (!String.IsNullOrWhiteSpace(_defaultCash))
			{
				CashCacheRow? cashCacheRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);
				if (cashCacheRow is not null)
				{
					_ecrCRN = cashCacheRow.ECRCrn;
				}
			}

			SetNextDocumentNumber();
			StatusBar.TB_User.Text = Settings.LoginService.UserName;
			_currentShiftNum = CashierShiftHelper.GetOpenCashierShiftNumber();
			_shiftBeginDate = null;
			// The shift begin date is looked up only when an open shift number exists. The status
			// bar then shows "number, Start: date time", or "number : - : " without a date.
			if (!string.IsNullOrWhiteSpace(_currentShiftNum))
			{
				_shiftBeginDate = CashierShiftHelper.GetOpenCashierShiftBeginDate(_currentShiftNum);
			}
			if (_shiftBeginDate is not null)
			{
				StatusBar.TB_Shift.Text = _currentShiftNum + ", " + Common.Resources.Start + ": " + ((DateTime)_shiftBeginDate).FormatDDMMYY() + " " + ((DateTime)_shiftBeginDate).ToLongTimeString();
			}
			else
			{
				StatusBar.TB_Shift.Text = _currentShiftNum + " : - : ";
			}
			SetStatusBar_SaleConsultant(null);
			StatusBar.RefreshTime();
			ModifySaleConsultantCardButtonText(_saleConsultantCode);

			_timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 50), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);

			// An empty currency or "AMD" is normalised to "AMD" with rate 1 over base 1. Offline,
			// other currencies come from the cached current rates; if the cache has no row, rate 0
			// over base 1 is set. Online, they come from the trade service for the date parsed
			// from the status bar's time text.
			if (string.IsNullOrWhiteSpace(_currCode) || _currCode == "AMD")
			{
				_currCode = "AMD";
				_exchangeRate.Rate = 1;
				_exchangeRate.Base = 1;
			}
			else if (Settings.IsOffline)
			{
				var currentExchangeRateCacheRow = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_currCode, false);
				if (currentExchangeRateCacheRow is not null)
				{
					_exchangeRate.Rate = currentExchangeRateCacheRow.Rate;
					_exchangeRate.Base = currentExchangeRateCacheRow.Base;
				}
				else
				{
					_exchangeRate.Rate = 0;
					_exchangeRate.Base = 1;
				}
			}
			else
			{
				var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode, StatusBar.TB_Time.Text.ToDateOnly());
				if (exchangeRate is not null)
				{
					_exchangeRate.Rate = exchangeRate.Rate;
					_exchangeRate.Base = exchangeRate.Base;
				}
			}

			// The calculator raises events for discount messages and for adding gift goods, with
			// or without a selection step. These are wired to this window's handlers.
			_discountsCalculator = new Helpers.DiscountsCalculator(DocumentTypeSE.MTBill);
			_discountsCalculator.ShowMessageOnDiscount += ShowMessageOnDiscountButtonClick;
			_discountsCalculator.AddGiftGoodsToDoc += AddGiftGoodsToDoc;
			_discountsCalculator.SelectAndAddGiftGoodsToDoc += SelectAndAddGiftGoodsToDoc;

			if (!String.IsNullOrWhiteSpace(_discountPriceListType))
			{
				PriceTypeCacheRow? discountPriceType = TradeSettings.TradeCacheService.PriceType.GetItem(_discountPriceListType, false);
				if (discountPriceType is not null)
				{
					_discountPriceTypeRoundDegree = discountPriceType.Round;
				}

				// Fills the discount price list's VAT type and currency through out parameters.
				QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceListRowVATType(_discountPriceListType, out _discountPriceListVATType, out _discountPriceListCurr);
				// Starts at 1/1 and is replaced only when the price list currency differs from the
				// document currency and is not "AMD". Offline with no cached row, it stays 1/1.
				_discountPriceListExchangeRate.Rate = 1;
				_discountPriceListExchangeRate.Base = 1;
				if (_discountPriceListCurr != _currCode && _discountPriceListCurr != "AMD")
				{
					if (Settings.IsOffline)
					{
						var currentExchangeRateCacheRow = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_discountPriceListCurr, false);
						if (currentExchangeRateCacheRow is not null)
						{
							_discountPriceListExchangeRate.Rate = currentExchangeRateCacheRow.Rate;
							_discountPriceListExchangeRate.Base = currentExchangeRateCacheRow.Base;
						}
					}
					else if (_discountPriceListCurr != _currCode && _discountPriceListCurr != "AMD")
					{
						var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_discountPriceListCurr, StatusBar.TB_Time.Text.ToDateOnly());
						if (exchangeRate is not null)
						{
							_discountPriceListExchangeRate.Rate = exchangeRate.Rate;
							_discountPriceListExchangeRate.Base = exchangeRate.Base;
						}
					}
				}
			}

			// The price list's rounding degree is kept only when the price type is found in the
			// cache.
			if (!string.IsNullOrWhiteSpace(_priceListType))
			{
				PriceTypeCacheRow? priceType = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType, false);
				if (priceType is not null)
					_priceListTypeRoundDgr = priceType.Round;
			}

			_isFirstActivate = true;

			// A BindingList is used so that rows added or removed later update the grid without
			// rebinding.
			_materialsRowsList = new BindingList<BasePOSSaleWindow.SaleRow>();
			GridControl.ItemsSource = _materialsRowsList;

			InitPoleDisplay("");

			KeyGestureConfigs();

			AddNotXamlEventHandlers();

			// With auto-save on, an auto-saved document left in the local database is resumed into
			// this window. The timer then fires at AutoSaveInterval seconds, at background
			// priority.
			if (TradeSettings.ParametersService.AutoSave())
			{
				_lastAutoSavedDocument = (TradeDocument?)Settings.LocalDBDocumentService.GetLastAutoSavedDocument();
				if (_lastAutoSavedDocument is not null)
					ContinueAutoSavedSale();
				_autoSaveTimer = new DispatcherTimer(new TimeSpan(0, 0, TradeSettings.ParametersService.AutoSaveInterval()), DispatcherPriority.Background, AutoSaveEventHandler, Dispatcher);
			}

			// Runs last so the font settings also reach the pads and controls added to the grid
			// above.
			ASFontHelper.SetFontSettings(this);
		}
	}
}
