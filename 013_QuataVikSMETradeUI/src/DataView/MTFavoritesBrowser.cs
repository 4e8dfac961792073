/*
 * Provides a modal browser for favourite goods that shows either a grid or a three-per-row card
 * view. It lets the user drill from the top level into a group and back, and hands a chosen item's
 * code and unit to a caller-supplied callback. MTFavoritesBrowser only carries options and builds
 * MTFavoritesBrowserWindow in Show. The window turns a double-click, a matching hot key or, in
 * touch mode, a focus change into ProcessEnter. ProcessEnter reads the focused row and rebuilds
 * the list from the online or the cached provider. The window's position and the
 * close-after-select flag are kept in the current user's registry under the data view's name.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Holds the options a favourites window needs and creates a new window on each Show call.
    /// </summary>
    public class MTFavoritesBrowser : ModalBrowser
    {
        public readonly bool IsShowInTaskBar;
        public bool IsCardView;
        public readonly bool TouchMode;
        /// <summary>
        /// Receives the material code and unit code of the chosen item and is passed unchanged to
        /// the window.
        /// </summary>
        private Action<string, string> _funcAddFromFavorites;
        private readonly DateOnly _date;
        /// <summary>
        /// Price type and date are forwarded to the online provider only; the cached provider does
        /// not take them.
        /// </summary>
        private readonly string _priceType;

        public MTFavoritesBrowser(IDropDownView idv, Action<string, string> funcAddFromFavorites, string priceType, DateOnly date,
            bool showTree = false, bool showCardView = false, bool touchMode = false, bool isShowInTaskbar = true)
            : base(idv, showTree, true)
        {
            _funcAddFromFavorites = funcAddFromFavorites;
            IsShowInTaskBar = isShowInTaskbar;
            IsCardView = showCardView;
            TouchMode = touchMode;
            _priceType = priceType;
            _date = date;
        }

        /// <summary>
        /// Builds the window from the stored position, lookup value and selection, then shows it
        /// modally; the result is true on every path, whatever the user chose.
        /// </summary>
        public override bool Show(bool upClick = false)
        {
            var browserWindow = new MTFavoritesBrowserWindow(this, MultiSelect, Owner, _funcAddFromFavorites, _priceType, _date, upClick)
            {
                Left = Left,
                Top = Top,
                WindowStartupLocation = WindowStartupLocation,
                LookUpValue = LookUpValue,
                SelectedRowsIndexes = SelectedRows,
                ShowInTaskbar = IsShowInTaskBar
            };

            // Saved Left/Top are applied only when the start location is not Manual, so a position
            // set by the caller is not overwritten.
            if (browserWindow.WindowStartupLocation != WindowStartupLocation.Manual)
            {
                browserWindow.LoadRegistrySettings();
            }

            // Runs after the registry load, so any saved position is what gets moved into the work
            // area.
            MoveWindowIntoWorkArea(browserWindow);
            browserWindow.ShowDialog();

            return true;
        }
    }

    /// <summary>
    /// Runs the favourites dialog: builds the card view and checkbox, handles keys and focus, and
    /// swaps the list contents as the user navigates.
    /// </summary>
    public class MTFavoritesBrowserWindow : ModalBrowserWindow
    {
        /// <summary>
        /// True while the list is being cleared and refilled in touch mode; it makes focus changes
        /// during the rebuild reset focus instead of acting as taps.
        /// </summary>
        private bool _workingWithRows;
        private CardView _cardView;
        private readonly bool _touchMode;
        /// <summary>
        /// Set in the constructor and cleared by the first non-MinValue focus change in touch mode,
        /// which is treated as start-up rather than a tap.
        /// </summary>
        private bool rowHandleChangedFirstTime;
        private CheckEditExt _closeAfterSelect;
        private Action<string, string> _funcAddFromFavorites;
        private readonly DateOnly _date;
        private readonly string _priceType;

        /// <summary>
        /// Builds the card view in every case but installs it in the grid only when the browser
        /// asks for card view. The checkbox is always added to the buttons panel.
        /// </summary>
        public MTFavoritesBrowserWindow(MTFavoritesBrowser mb, bool multiSelect, Window owner,
            Action<string, string> funcAddFromFavorites, string priceType, DateOnly date, bool modeSearchPanel = false)
            : base(mb, multiSelect, owner, modeSearchPanel)
        {
            rowHandleChangedFirstTime = true;
            _funcAddFromFavorites = funcAddFromFavorites;
            _priceType = priceType;
            _date = date;
            _touchMode = mb.TouchMode;
            // Sorting, grouping, filtering and column headers are all disabled for cards, and the
            // expand button is hidden in touch mode.
            _cardView = new CardView
            {
                CardLayout = CardLayout.Rows,
                CardRowTemplateSelector = (DataTemplateSelector)Resources["mySelector"],
                PrintCellStyle = (Style)Resources["MyPrintEditStyle"],
                AllowCardResizing = true,
                ShowGroupPanel = false,
                ShowColumnHeaders = false,
                AllowColumnFiltering = false,
                AllowColumnMoving = false,
                AllowSorting = false,
                AllowGrouping = false,
                ShowCardExpandButton = !_touchMode,
                ScrollingMode = ScrollingMode.Smart,
                NavigationStyle = GridViewNavigationStyle.Row,
                AllowMoveColumnToDropArea = false,
                PrintAutoCardWidth = false,
                MaxCardCountInRow = 3,
                PrintCardMargin = new Thickness(5)
            };
            // Each application-level template replaces the card view default only when the lookup
            // returns something non-null.
            var tempCardTemplate = (DataTemplate)Application.Current.FindResource("MTFavoriteCardTemplate");
            if (tempCardTemplate != null)
            {
                _cardView.CardTemplate = tempCardTemplate;
            }
            var tempPringCardTemplate = (DataTemplate)Application.Current.FindResource("GoodsCardPrintTemplate");
            if (tempPringCardTemplate != null)
            {
                _cardView.PrintCardTemplate = tempPringCardTemplate;
            }
            var tempPringCardCardHeaderTemplate = (DataTemplate)Application.Current.FindResource("GoodsCardHeaderTemplate");
            if (tempPringCardCardHeaderTemplate != null)
            {
                _cardView.CardHeaderTemplate = tempPringCardCardHeaderTemplate;
            }

            // Handlers are wrapped in SafeEventHandler, as elsewhere in this window.
            _cardView.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(View_MouseDoubleClick).Handler;

            _cardView.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CardView_PreviewKeyDown).Handler;
            _cardView.KeyDown += new SafeEventHandler<KeyEventArgs>(CardView_KeyDown).Handler;
            _cardView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(CardView_FocusedRowHandleChanged).Handler;

            // The initial check state is true only when the stored registry string equals "1"; a
            // missing value defaults to "0", which means unchecked.
            _closeAfterSelect = new CheckEditExt
            {
                Name = "CloseAfterSelect",
                Margin = new Thickness(5, 5, 15, 5),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                UseLayoutRounding = true,
                Content = QuataVik.SME.Trade.Common.Resources.CloseAfterSelect,
                IsChecked = RegistryHelper.ReadStringFromRegistry("CloseAfterSelect", $"MB\\{mb.DataView.Name}", "0") == "1"
            };
            _closeAfterSelect.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CloseAfterSelect_EditValueChanged).Handler;

            Closing += new SafeEventHandler<CancelEventArgs>(ModalBrowserWindow_Closing).Handler;

            Grid.SetRow(_closeAfterSelect, 0);
            Grid.SetColumn(_closeAfterSelect, 3);
            _buttonsPanel.Children.Add(_closeAfterSelect);

            // Card view also fixes the window size at 635 by 520, which a registry load in Show
            // does not change, because that load restores only Left and Top.
            if (mb.IsCardView)
            {
                _grid.View = _cardView;
                Width = 635;
                Height = 520;
            }
        }

        /// <summary>
        /// Saves the flag as "1" or "0" under Settings.RegistryKey\MB\&lt;data view name&gt;, the
        /// same key where the window position is saved.
        /// </summary>
        private void CloseAfterSelect_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            using (var registryKey = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\MB\\" + _mb.DataView.Name))
            {
                registryKey.SetValue("CloseAfterSelect", _closeAfterSelect.IsChecked.Value ? "1" : "0");
            }
        }

        /// <summary>
        /// Lets the shared key handling run first; only keys it leaves unhandled are tried as hot
        /// keys for favourites.
        /// </summary>
        private void CardView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            View_PreviewKeyDown(sender, e);
            if (e.Handled)
            {
                return;
            }

            // ключ горячей клавиши
            string key = string.Empty;
            // Only a lone Ctrl or a lone Shift adds a prefix; Ctrl+Shift or Alt combinations leave
            // the key without a prefix.
            switch (Keyboard.Modifiers)
            {
                case ModifierKeys.Control:
                    key = "Ctrl+";
                    break;
                case ModifierKeys.Shift:
                    key = "Shift+";
                    break;
            }
            // Top-row digit keys are named D0 to D9, so the leading D is removed: Ctrl with D5
            // becomes "Ctrl+5", while NumPad5 keeps its name.
            string tempKey = e.Key.ToString();
            if (Regex.IsMatch(tempKey, @"^D[0-9]$"))
            {
                key += tempKey.Substring(1);
            }
            else
            {
                key += tempKey;
            }

            // сначала поищем строго совпадения по шаблону
            if (Regex.IsMatch(key, @"^(?!(Ctrl\+0|Shift\+((NumPad)[0-9])))(Ctrl\+|Shift\+){0,1}((NumPad){0,1}[0-9]|F([2356789]|11|12)|[A-Z])$"))
            {
                // Accepted keys are an optional Ctrl+ or Shift+ before a digit, a NumPad digit,
                // F2, F3, F5 to F9, F11, F12 or a single letter, except Ctrl+0 and Shift with a
                // NumPad digit. Visible rows are scanned in display order, and the first row whose
                // CommentMember text equals the key wins.
                for (int i = 0; i <= _grid.VisibleRowCount - 1; i++)
                {
                    int rowHnd = _grid.GetRowHandleByVisibleIndex(i);
                    int rowIndex = _grid.GetListIndexByRowHandle(rowHnd);

                    // Row handles are turned into list indexes first, because CommentMember is
                    // addressed by list index.
                    if (key == _mb.DataView.CommentMember(rowIndex))
                    {
                        _grid.View.FocusedRowHandle = rowHnd;
                        // In touch mode the focus change itself runs ProcessEnter through
                        // CardView_FocusedRowHandleChanged, so it is not called a second time
                        // here.
                        if (!_touchMode)
                        {
                            ProcessEnter();
                        }
                        e.Handled = true;

                        return;
                    }
                }
            }
        }

        private void CardView_KeyDown(object sender, KeyEventArgs e)
        {
            View_KeyDown(sender, e);
        }

        /// <summary>
        /// In touch mode each focus change acts as a tap; in other modes it only passes on to the
        /// shared handler.
        /// </summary>
        private void CardView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // int.MinValue is the value this class assigns to clear focus, so reaching it is not
            // treated as a selection.
            if (_grid.View.FocusedRowHandle == int.MinValue)
            {
                return;
            }
            // During a touch-mode rebuild any focus the grid sets is cleared at once, so the
            // refill cannot start another ProcessEnter.
            if (_workingWithRows)
            {
                _grid.View.FocusedRowHandle = int.MinValue;
                return;
            }

            if (_touchMode)
            {
                // The first focus change after opening only clears the current and selected items
                // and hides the status text. It opens nothing.
                if (rowHandleChangedFirstTime)
                {
                    // иначе при запуске FocusedRowHandle = -2147483647 для CurrentItem косячит обработка IsSelectedChanged и вылетает
                    _cardView.DataControl.CurrentItem = null;
                    _cardView.DataControl.SelectedItem = null;
                    rowHandleChangedFirstTime = false;
                    _txtStatus.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Focus is cleared after the tap is processed, so a later tap on the same card
                    // is again a focus change.
                    ProcessEnter();
                    _grid.View.FocusedRowHandle = int.MinValue;
                }
            }

            // Reached on every path except the two early returns.
            View_FocusedRowHandleChanged(sender, e);
        }

        /// <summary>
        /// Double-click opens or picks the focused item only outside touch mode, where focus
        /// changes already do this.
        /// </summary>
        protected void View_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!_touchMode)
            {
                ProcessEnter();
            }
        }

        /// <summary>
        /// Skips int.MinValue and one other fixed handle value; otherwise it branches on
        /// Settings.IsOffline to pick the cached or the online row source.
        /// </summary>
        protected void ProcessEnter()
        {
            int rowHnd = _grid.View.FocusedRowHandle;
            if (rowHnd == int.MinValue || rowHnd == -2147483645)
            {
                return;
            }

            if (Settings.IsOffline)
            {
                ProccesEnterInOfflineMode(rowHnd);
            }
            else
            {
                ProccesEnterInOnlineMode(rowHnd);
            }
        }

        /// <summary>
        /// Works in place on the grid's ItemsSource, which must be a list of
        /// MTFavoritesDataProvider.DataRow that allows Clear and Add.
        /// </summary>
        private void ProccesEnterInOnlineMode(int rowHnd)
        {
            var lstRows = (IList<MTFavoritesDataProvider.DataRow>)_grid.ItemsSource;
            if (lstRows.Count == 0)
            {
                return;
            }

            // The focused row handle is used directly as the list index.
            MTFavoritesDataProvider.DataRow selectedRow = lstRows[rowHnd];
            // FavType selects the action: 2 loads that row's group, 0 and 100 reload the top
            // level, and 1 returns the item to the caller. Any other value does nothing.
            switch (selectedRow.FavType)
            {
                // Group contents are loaded with OnlyMaterials true and the row's MTCode as
                // GroupCode, after a synthetic return row placed first.
                case 2:
                    _workingWithRows = _touchMode;
                    lstRows.Clear();
                    // The return row's FavType is 100 or 0, depending on the
                    // favourites-first-groups parameter. Both values reach the top-level case, so
                    // choosing it reloads the top level.
                    lstRows.Add(new MTFavoritesDataProvider.DataRow
                    {
                        MTID = -1,
                        ImgStr = "-1,",
                        MTCode = QuataVik.SME.Common.Resources.ExitWord,
                        Caption = QuataVik.SME.Trade.Common.Resources.ReturnMainLevel,
                        FavType = ParametersExtensions.InFavoritesFirtsGroups(Settings.ParametersService) ? (byte)100 : (byte)0
                    });

                    // A fresh provider and trade client are created for each navigation, and rows
                    // are added one at a time to the same list.
                    foreach (MTFavoritesDataProvider.DataRow datarow in new MTFavoritesDataProvider(TradeSettings.CreateTradeClient()).GetRows(
                        new MTFavoritesDataProvider.Param
                        {
                            UserId = Settings.LoginService.UserId,
                            GroupCode = selectedRow.MTCode,
                            OnlyMaterials = true,
                            PriceType = _priceType,
                            Date = _date
                        }))
                    {
                        lstRows.Add(datarow);
                    }
                    // Cleared after the refill, so the next focus change counts as a real tap
                    // again.
                    _workingWithRows = false;

                    break;
                // Top level is requested with OnlyMaterials false and no GroupCode, using the same
                // user, price type and date.
                case 0:
                case 100:
                    _workingWithRows = _touchMode;
                    lstRows.Clear();
                    foreach (MTFavoritesDataProvider.DataRow datarow in new MTFavoritesDataProvider(TradeSettings.CreateTradeClient()).GetRows(
                        new MTFavoritesDataProvider.Param
                        {
                            OnlyMaterials = false,
                            UserId = Settings.LoginService.UserId,
                            PriceType = _priceType,
                            Date = _date
                        }))
                    {
                        lstRows.Add(datarow);
                    }

                    _workingWithRows = false;
                    break;
                // The list is not changed here; the dialog closes only when the close-after-select
                // box is checked, and otherwise stays open for more picks.
                case 1:
                    _funcAddFromFavorites(selectedRow.MTCode, selectedRow.UnitCode);

                    if (_closeAfterSelect.IsChecked.Value)
                    {

                        DialogResult = true;
                        RaiseClosed();
                    }
                    break;
            }
        }

        /// <summary>
        /// Follows the same FavType rules as the online path, but the rows come from
        /// MTCachedFavoritesDataProvider, which takes no price type or date.
        /// </summary>
        private void ProccesEnterInOfflineMode(int rowHnd)
        {
            var lstRows = (IList<MTCachedFavoritesDataProvider.DataRow>)_grid.ItemsSource;
            if (lstRows.Count == 0)
            {
                return;
            }

            MTCachedFavoritesDataProvider.DataRow selectedRow = lstRows[rowHnd];
            switch (selectedRow.FavType)
            {
                case 2:
                    _workingWithRows = _touchMode;
                    lstRows.Clear();
                    lstRows.Add(new MTCachedFavoritesDataProvider.DataRow
                    {
                        MTID = -1,
                        ImgStr = "-1,",
                        MTCode = QuataVik.SME.Common.Resources.ExitWord,
                        Caption = QuataVik.SME.Trade.Common.Resources.ReturnMainLevel,
                        FavType = ParametersExtensions.InFavoritesFirtsGroups(Settings.ParametersService) ? (byte)100 : (byte)0
                    });

                    // Group contents come from the cache with the selected row's MTCode as
                    // GroupCode and OnlyMaterials true.
                    foreach (MTCachedFavoritesDataProvider.DataRow datarow in new MTCachedFavoritesDataProvider().GetRows(
                        new MTCachedFavoritesDataProvider.Param
                        {
                            UserId = Settings.LoginService.UserId,
                            GroupCode = selectedRow.MTCode,
                            OnlyMaterials = true
                        }))
                    {
                        lstRows.Add(datarow);
                    }
                    _workingWithRows = false;

                    break;
                case 0:
                case 100:
                    _workingWithRows = _touchMode;
                    lstRows.Clear();
                    foreach (MTCachedFavoritesDataProvider.DataRow datarow in new MTCachedFavoritesDataProvider().GetRows(
                        new MTCachedFavoritesDataProvider.Param
                        {
                            OnlyMaterials = false,
                            UserId = Settings.LoginService.UserId
                        }))
                    {
                        lstRows.Add(datarow);
                    }

                    _workingWithRows = false;
                    break;
                case 1:
                    _funcAddFromFavorites(selectedRow.MTCode, selectedRow.UnitCode);

                    if (_closeAfterSelect.IsChecked.Value)
                    {

                        DialogResult = true;
                        RaiseClosed();
                    }
                    break;
            }
        }

        /// <summary>
        /// Hides the base method, and with onlyPosition true it skips the base settings and
        /// restores only the position.
        /// </summary>
        public void LoadRegistrySettings(bool onlyPosition = false)
        {
            if (!onlyPosition)
            {
                base.LoadRegistrySettings();
            }

            // Uses the same key that ModalBrowserWindow_Closing writes. If the key is absent, the
            // current position stays.
            using (var registryKey = Registry.CurrentUser.OpenSubKey($"{Settings.RegistryKey}\\MB\\{_mb.DataView.Name}"))
            {
                if (registryKey != null)
                {
                    {
                        // A value that does not parse leaves that coordinate as it was; a missing
                        // value parses from the "0" default and moves the window to 0.
                        if (double.TryParse(registryKey.GetValue("Left", "0").ToString(), out var left))
                        {
                            Left = left;
                        }
                    }

                    {
                        if (double.TryParse(registryKey.GetValue("Top", "0").ToString(), out var top))
                        {
                            Top = top;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves Left and Top before the base closing logic runs; the key is created if it does not
        /// exist yet.
        /// </summary>
        protected new void ModalBrowserWindow_Closing(object sender, CancelEventArgs e)
        {
            using (var registryKey = Registry.CurrentUser.CreateSubKey($"{Settings.RegistryKey}\\MB\\{_mb.DataView.Name}"))
            {
                if (registryKey != null)
                {
                    // The double is stored as its string form and read back with double.TryParse
                    // in LoadRegistrySettings.
                    registryKey.SetValue("Left", Left);
                    registryKey.SetValue("Top", Top);
                }

                base.ModalBrowserWindow_Closing(sender, e);
            }
        }
    }
}
