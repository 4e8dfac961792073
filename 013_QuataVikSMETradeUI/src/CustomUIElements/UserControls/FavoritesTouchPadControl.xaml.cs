/*
 * Shows favourite goods and favourite groups as cards on a touch screen. Tapping a material card
 * passes its code and unit to the callback given by the owner. Tapping a group card swaps the grid
 * to that group's materials and shows the group caption, and the back button restores the top
 * level. The constructor fills two lists once, from the local cache when offline or from the
 * server otherwise. Card size, width and cards per row come from the registry, the screen width
 * and the cashier display mode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Models;
using QuataVik.SME.Trade.UI.SmartEnums;
using Param = QuataVik.SME.Trade.Client.Data.Directories.MTFavoritesDataProvider.Param;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
/// <summary>
/// Interaction logic for FavoritesTouchPadControl.xaml
/// </summary>
public partial class FavoritesTouchPadControl : UserControl
{
    public double CardViewWidth { get; private set; }
    /// <summary>
    /// Top-level cards: groups and ungrouped materials when offline, or the rows of the request
    /// with both flags off when online.
    /// </summary>
    private readonly List<FavoriteItem> _favoriteItemsList;
    /// <summary>
    /// Source filtered by GroupCode when a group card is opened.
    /// </summary>
    private readonly List<FavoriteItem> _favoriteMaterialsList;
    /// <summary>
    /// Called with the material code and the unit code of a tapped material card.
    /// </summary>
    private readonly Action<string, string> _funcAddFromFavorites;

    /// <summary>
    /// True only when the search panel is shown and keyboard focus is inside its search control; a
    /// missing search control yields false.
    /// </summary>
    public bool IsSearchPanelFocused
    {
        get
        {
            if (!CardView.ActualShowSearchPanel)
                return false;
            return CardView.SearchControl?.IsKeyboardFocusWithin == true;
        }
    }

    public FavoritesTouchPadControl(double screenWidth, Action<string, string> funcAddFromFavorites, string priceListType, string vATType, System.DateTime documentDate)
    {
        InitializeComponent();
        _favoriteItemsList = new List<FavoriteItem>();
        _favoriteMaterialsList = new List<FavoriteItem>();
        if (Settings.IsOffline)
        {
            var mtFavoritesGroups = TradeSettings.TradeCacheService.MTFavoriteGroup.GetList(null);
            IEnumerable<MTFavoriteCacheRow> mtFavoritesGroupsList = TradeSettings.TradeCacheService.MTFavorite.GetList(null);
            if (mtFavoritesGroupsList != null && mtFavoritesGroupsList.Any())
            {
                // Materials are shown in OrderNum order; an empty result is left as it is.
                mtFavoritesGroupsList = mtFavoritesGroupsList.OrderBy(mf => mf.OrderNum);
            }

            // This parameter only decides whether groups come before or after ungrouped materials
            // at the top level. Every material enters the materials list. A material with a blank
            // Group also gets its own top-level card, while one with a group is reachable only by
            // opening that group.
            if (Settings.ParametersService.InFavoritesFirtsGroups())
            {
                foreach (var row in mtFavoritesGroups)
                {
                    _favoriteItemsList.Add(new FavoriteItem(row));
                }

                foreach (var row in mtFavoritesGroupsList)
                {
                    _favoriteMaterialsList.Add(new FavoriteItem(row,  priceListType, vATType));
                    if (string.IsNullOrWhiteSpace(row.Group))
                        _favoriteItemsList.Add(new FavoriteItem(row,  priceListType, vATType));
                }
            }
            else
            {
                foreach (var row in mtFavoritesGroupsList)
                {
                    _favoriteMaterialsList.Add(new FavoriteItem(row,  priceListType, vATType));
                    if (string.IsNullOrWhiteSpace(row.Group))
                        _favoriteItemsList.Add(new FavoriteItem(row,  priceListType, vATType));
                }
                foreach (var row in mtFavoritesGroups)
                {
                    _favoriteItemsList.Add(new FavoriteItem(row));
                }
            }
        }
        else
        {
            // param asks for materials only and fills _favoriteMaterialsList, while paramMaterials
            // sets both flags to false and fills the top-level list.
            var param = new Param
            {
                UserId = Settings.LoginService.UserId,
                Date = documentDate.ToDateOnly(),
                VatType = vATType,
                OnlyMaterials = true,
                OnlyGroups = false,
                PriceType = priceListType,
            };
            var paramMaterials = new Param
            {
                UserId = Settings.LoginService.UserId,
                Date = documentDate.ToDateOnly(),
                VatType = vATType,
                OnlyGroups = false,
                OnlyMaterials = false,
                PriceType = priceListType,
            };
            var dataProvider = new MTFavoritesDataProvider(TradeSettings.CreateTradeClient());
            var groups = dataProvider.GetRows(paramMaterials);
            foreach (MTFavoritesDataProvider.DataRow item in groups)
            {
                _favoriteItemsList.Add(new FavoriteItem(item));
            }

            var materialsRows = dataProvider.GetRows(param);
            foreach (MTFavoritesDataProvider.DataRow item in materialsRows)
            {
                _favoriteMaterialsList.Add(new FavoriteItem(item));
            }
        }

        // The top-level list is shown first; the back button returns to this same list instance.
        FavoritsTouchGridControl.ItemsSource = _favoriteItemsList;
        _funcAddFromFavorites = funcAddFromFavorites;
        SetDefaultValuesAndStates(screenWidth);
        ASFontHelper.SetFontSettings(this);
    }

    private void SetDefaultValuesAndStates(double screenWidth)
    {
        // A positive stored CardSize wins. Otherwise the size follows the screen width: 1024–1279
        // gives 100, 1280–1439 gives 140, and anything else, including widths below 1024, gives
        // 150. For example, a width of 1366 gives 140.
        var cardSize = RegistryHelper.ReadDoubleFromRegistry("CardSize", @"Document Windows\POS", 0);
        if(cardSize<=0)
        {
            if (screenWidth >= 1024 && screenWidth < 1280)
            {
                cardSize = 100;
            }
            else if (screenWidth >= 1280 && screenWidth < 1440)
            {
                cardSize = 140;
            }
            else
            {
                cardSize = 150;
            }
        }
        CardView.CardLayout = DevExpress.Xpf.Grid.CardLayout.Rows;
        var touchMode = CashierDisplayInfo.GetInstance().TouchMode;
        // Width bands here run to 1599, unlike the size bands above. At a width of 1440 in touch
        // mode the size is 150 while the width is 137 with 4 cards per row. In any other display
        // mode CardViewWidth stays 0 and MaxCardCountInRow keeps its current value.
        if (touchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
        {
            if (screenWidth >= 1024 && screenWidth < 1280)
            {
                CardViewWidth = 102;
                CardView.MaxCardCountInRow = 3;
            }
            else if (screenWidth >= 1280 && screenWidth < 1600)
            {
                CardViewWidth = 137;
                CardView.MaxCardCountInRow = 4;
            }
            else
            {
                CardViewWidth = 148;
                CardView.MaxCardCountInRow = 5;
            }
        }
        else if (touchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
        {
            if (screenWidth >= 1024 && screenWidth < 1280)
            {
                CardViewWidth = 106;
                CardView.MaxCardCountInRow = 3;
            }
            else if (screenWidth >= 1280 && screenWidth < 1600)
            {
                CardViewWidth = 140;
                CardView.MaxCardCountInRow = 4;
            }
            else
            {
                CardViewWidth = 150;
                CardView.MaxCardCountInRow = 5;
            }
        }
        CardView.FixedSize = cardSize;
        CardView.CardHeaderTemplate = (DataTemplate)Application.Current.FindResource("GoodsCardHeaderTemplate");
        // Resizing is enabled together with wider vertical margins and a visible separator;
        // otherwise cards sit one unit apart with no separator.
        if (Settings.ParametersService.AllowCardViewSizeChange())
        {
            CardView.CardMargin = new Thickness(1, 3, 1, 3);
            CardView.AllowCardResizing = true;
            CardView.SeparatorThickness = 1;
        }
        else
        {
            CardView.CardMargin = new Thickness(1, 1, 1, 1);
            CardView.AllowCardResizing = false;
            CardView.SeparatorThickness = 0;
        }
    }

    private void BackButtonEdit_Click(object sender, RoutedEventArgs e)
    {
        // GroupName is non-blank only after ProcessEnter has opened a group, so pressing back at
        // the top level does nothing.
        if (!string.IsNullOrWhiteSpace(GroupName.Text))
        {
            FavoritsTouchGridControl.ItemsSource = _favoriteItemsList;
            GroupName.Text = "";
        }
    }

    private void DownButtonEdit_Click(object sender, RoutedEventArgs e)
    {
        FavoritsTouchGridControl.View.MoveNextPage();
    }

    private void UpButtonEdit_Click(object sender, RoutedEventArgs e)
    {
        FavoritsTouchGridControl.View.MovePrevPage();
    }

    private void FavoritsTouchGridControlPreview_MouseDown(object sender, MouseButtonEventArgs e)
    {
        DevExpress.Xpf.Grid.CardViewHitInfo hitInfo;
        try
        {
            // The row handle is captured now, and ProcessEnter runs later at ApplicationIdle
            // priority. The event ends up handled, so the grid does not process the press itself.
            // Any failure, including a failed cast of the original source, goes to
            // Settings.ErrorHandler.
            hitInfo = CardView.CalcHitInfo((DependencyObject)e.OriginalSource);
            if (hitInfo.InRow)
            {
                e.Handled = false;
                Dispatcher.BeginInvoke(new Action(() => ProcessEnter(hitInfo.RowHandle)),
                    DispatcherPriority.ApplicationIdle, null);

                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    private void ProcessEnter(int rowHnd)
    {
        // These two special handles, an empty list and any handle outside the list are all
        // ignored, because the handle is used directly as a list index.
        if (rowHnd == int.MinValue || rowHnd == int.MinValue + 3)
        {
            return;
        }
        // The cast holds because this class only ever assigns List<FavoriteItem> values to
        // ItemsSource.
        var rows = (List<FavoriteItem>)FavoritsTouchGridControl.ItemsSource;
        if (rows.Count == 0)
        {
            return;
        }
        if (rowHnd < 0 || rowHnd >= rows.Count)
        {
            return;
        }
        var row = rows[rowHnd];
        // FavType 1 adds a material, and FavType 2 opens a group; other values do nothing. For
        // example, tapping a group whose MTCode is G1 shows every material whose GroupCode is G1.
        // ToList builds a new list, so the top-level list is left intact for the back button.
        if (row.FavType == 1)
        {
            _funcAddFromFavorites(row.MTCode, row.UnitCode);
        }
        else if (row.FavType == 2)
        {
            FavoritsTouchGridControl.ItemsSource = _favoriteMaterialsList.Where(x => x.GroupCode == row.MTCode)
                .ToList();
            GroupName.Text = row.Caption;
        }
    }
}
