/*
 * Shows one user's favorites in a grid, either as favorite materials or, in a groups-only mode, as
 * that user's favorite groups; the OnlyMaterials and OnlyGroups flags choose the mode. The
 * constructor attaches a MTFavoritesDataProvider and registers its parameters,
 * ApplyParametersToDataProvider copies the current flags, GroupCode and UserId into it, and
 * BeforeLoadData sets the directory type, visible columns and default sort for the mode before
 * each load. Rows are reordered by OrderNum with Ctrl+Shift+Up/Down or context functions: the
 * trade client swaps two order numbers on the server, and both rows are then refreshed in the
 * panel by key. A side panel offers links to a groups-only copy of this view and to a dialog that
 * stores the InFavoritesFirtsGroups setting used for sorting.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Представление данных "Избранные".
/// </summary>
public class MTFavorites : TradeDirectoryDataView<MTFavoritesDataProvider.DataRow, MTFavoritesDataProvider.Param>
{
    /// <summary>
    /// Null until the constructor body runs, so any read of DirectoryType before then falls back to
    /// the material directory type.
    /// </summary>
    private short? _dirType;
    /// <summary>
    /// Backing field for PreviewKeyDown, so one wrapper instance is reused for every subscription.
    /// </summary>
    private SafeEventHandler<KeyEventArgs> _previewKeyDow;

    /// <inheritdoc />
    public override short DirectoryType
    {
        get => _dirType ?? DirectoryTypeSE.MTFavoriteMaterial.Value;
    }

    /// <summary>
    /// Идентификатор пользователя, для которого отображается список.
    /// </summary>
    public int UserId {  get; set; }

    /// <summary>
    /// Имя пользователя, для которого отображается список.
    /// </summary>
    public string UserName {  get; set; }

    /// <summary>
    /// Отображается ли только группы.
    /// </summary>
    public bool OnlyGroups {  get; set; } = false;

    /// <summary>
    /// Отображается ли только МТР.
    /// </summary>
    public bool OnlyMaterials { get; set; } = true;

    /// <summary>
    /// Код группы.
    /// </summary>
    public string GroupCode { get; set; }

    /// <summary>
    /// Показывать цены.
    /// </summary>
    public bool ShowPrices { get; set; }

    /// <inheritdoc />
    public override bool AllowEditSelected => OnlyMaterials && AllowEdit;

    /// <summary>
    /// Created once and then reused, so the -= and += pair in BeforeLoadData both work on the same
    /// wrapper rather than a new one on each call.
    /// </summary>
    private SafeEventHandler<KeyEventArgs> PreviewKeyDown => _previewKeyDow ??= new SafeEventHandler<KeyEventArgs>(MTFavorites_PreviewKeyDown);

    /// <summary>
    /// .ctor.
    /// </summary>
    /// <param name="userID">Идентификатор пользователя.</param>
    public MTFavorites(int userID)
    {
        // Property initializers run before the constructor body, so OnlyMaterials is still true
        // here and this always picks MTFavoriteMaterial; BeforeLoadData recomputes it once an
        // object initializer has changed the flags.
        _dirType = OnlyMaterials ? DirectoryTypeSE.MTFavoriteMaterial.Value : DirectoryTypeSE.MTFavoritesGroup.Value;
        UserId = userID;
        DataProvider = new MTFavoritesDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
        // Registered with construction-time values (materials on, groups off, empty group code,
        // the given user); the values actually sent are copied in ApplyParametersToDataProvider.
        AddParameter("OnlyMaterials", SME.Common.Resources.Code, OnlyMaterials, "", true);
        AddParameter("OnlyGroups", SME.Common.Resources.Group, OnlyGroups, "", true);
        AddParameter("GroupCode", SME.Common.Resources.Group, string.Empty, "", true);
        AddParameter("UserId", SME.Common.Resources.User, UserId, "", true);
    }

    /// <inheritdoc />
    public override void BeforeLoadData(DataViewPanel dvp)
    {
        // Recomputed because the flags may change after construction; the groups-only view opened
        // by ShowFavoriteGroups has OnlyMaterials false and so gets MTFavoritesGroup.
        _dirType = OnlyMaterials ? DirectoryTypeSE.MTFavoriteMaterial.Value : DirectoryTypeSE.MTFavoritesGroup.Value;
        base.BeforeLoadData(dvp);
        // Key, flag and image columns are hidden in every mode.
        dvp.Set_ColumnVisible("MTID", false);
        dvp.Set_ColumnVisible("HasUnit", false);
        dvp.Set_ColumnVisible("HasPrice", false);
        dvp.Set_ColumnVisible("HasImage", false);
        dvp.Set_ColumnVisible("IsGroup", false);
        dvp.Set_ColumnVisible("HasHotKey", false);
        dvp.Set_ColumnVisible("UserID", false);
        // Unit columns only make sense for material rows, so they are hidden in the groups-only
        // view.
        dvp.Set_ColumnVisible("UnitCode", !OnlyGroups);
        dvp.Set_ColumnVisible("UnitBrief", !OnlyGroups);
        // FavType is shown only when both flags are false; in the materials view and in the groups
        // view every row is of one kind.
        dvp.Set_ColumnVisible("FavType", !OnlyMaterials && !OnlyGroups);
        dvp.Set_ColumnVisible("GroupCode", OnlyMaterials);
        dvp.Set_ColumnVisible("GroupCaption", OnlyMaterials);
        // Price needs both conditions: not groups-only and ShowPrices set.
        dvp.Set_ColumnVisible("Price", !OnlyGroups && ShowPrices);
        dvp.Set_ColumnVisible("ImgStr", false);
        // The default sort is applied only when the user has not sorted the grid, so a user's own
        // sort survives reloads.
        if (!dvp.IsSorted)
        {
            // Only when both flags are false does FavType sort first: descending when
            // InFavoritesFirtsGroups returns true, otherwise ascending; OrderNum then orders rows
            // within each kind.
            if (!OnlyGroups && !OnlyMaterials)
            {
                if (TradeSettings.ParametersService.InFavoritesFirtsGroups())
                {
                    dvp.Set_ColumnSortOrder("FavType", DevExpress.Data.ColumnSortOrder.Descending);
                }
                else
                {
                    dvp.Set_ColumnSortOrder("FavType", DevExpress.Data.ColumnSortOrder.Ascending);
                }
            }
            dvp.Set_ColumnSortOrder("OrderNum", DevExpress.Data.ColumnSortOrder.Ascending);
        }
        // Removing before adding keeps exactly one subscription when BeforeLoadData runs again on
        // the same panel.
        dvp.PreviewKeyDown -= PreviewKeyDown.Handler;
        dvp.PreviewKeyDown += PreviewKeyDown.Handler;
    }

    /// <inheritdoc />
    public override void InitContextFunctions()
    {
        // Up and Down are added in every mode, and their labels show the same shortcuts that
        // MTFavorites_PreviewKeyDown handles; the Groups function appears only in the materials
        // view.
        base.InitContextFunctions();
        TradeSettings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "MoveUp", SME.Common.Resources.Up + "\t\tCtrl+Shift+↑", MoveUp, "arrow_up_16.svg");
        TradeSettings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "MoveDown", SME.Common.Resources.Down + "\t\tCtrl+Shift+↓", MoveDown, "arrow_down_16.svg");
        if (OnlyMaterials)
        {
            TradeSettings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowFavoriteGroups", Common.Resources.Groups, ShowFavoriteGroups);
        }
    }

    /// <summary>
    /// Modifiers must equal Ctrl+Shift exactly, so Ctrl+Shift+Alt+Up does nothing; marking the
    /// event handled stops the arrow key from also reaching the grid as ordinary navigation.
    /// </summary>
    private void MTFavorites_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if(Keyboard.Modifiers == (ModifierKeys.Shift | ModifierKeys.Control) && e.Key == Key.Up)
        {
            e.Handled = true;
            MoveUp();
        }
        else if (Keyboard.Modifiers == (ModifierKeys.Shift | ModifierKeys.Control) && e.Key == Key.Down)
        {
            e.Handled = true;
            MoveDown();
        }
    }

    /// <summary>
    /// Swaps the focused row with the row whose OrderNum is exactly one less, e.g. focused 5 swaps
    /// with 4. The neighbour is found by number in ItemsSource, not by screen position, so a gap (3
    /// then 5) or a top row with no smaller number leaves the order unchanged. It also does nothing
    /// without a panel or a focused row.
    /// </summary>
    private void MoveUp()
    {
        if (TradeSettings.HostingEnvironment.CurrentViewPanel == null)
        {
            return;
        }
        try
        {
            var rows = TradeSettings.HostingEnvironment.CurrentViewPanel.InnerGrid().ItemsSource as System.Collections.Generic.IList<MTFavoritesDataProvider.DataRow>;
            MTFavoritesDataProvider.DataRow currentRow = TradeSettings.HostingEnvironment.CurrentViewPanel.FocusedRow() as MTFavoritesDataProvider.DataRow;
            if (currentRow != null)
            {
                MTFavoritesDataProvider.DataRow lastRow = rows.FirstOrDefault(p => p.OrderNum == currentRow.OrderNum - 1);
                if (lastRow != null)
                {
                    // The materials view swaps material positions; any other mode swaps group
                    // positions. Both calls get the user and the two order numbers.
                    if (OnlyMaterials)
                    {
                        TradeSettings.CreateTradeClient().Additional.SwapTwoMTs(currentRow.UserID, currentRow.OrderNum, lastRow.OrderNum);
                    }
                    else
                    {
                        TradeSettings.CreateTradeClient().Additional.SwapTwoFavGroups(currentRow.UserID, currentRow.OrderNum, lastRow.OrderNum);
                    }
                    // Each swapped row is passed to Update by its key. Material keys use MTID,
                    // unit code and user; group keys use MTID, MTCode and user, so that both rows
                    // show their new OrderNum.
                    if (OnlyMaterials)
                    {
                        var rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = lastRow.MTID,
                            MTUnitCode = lastRow.UnitCode,
                            UserID = lastRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                        rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = currentRow.MTID,
                            MTUnitCode = currentRow.UnitCode,
                            UserID = currentRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                    }
                    else
                    {
                        var rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = lastRow.MTID,
                            MTCode = lastRow.MTCode,
                            UserID = lastRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                        rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = currentRow.MTID,
                            MTCode = currentRow.MTCode,
                            UserID = currentRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A failing server swap or refresh is passed to ErrorHandler instead of escaping from
            // the key handler or the context function.
            TradeSettings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Mirror of MoveUp: swaps with the row whose OrderNum is exactly one greater, so the row with
    /// the highest number does not move.
    /// </summary>
    private void MoveDown()
    {
        if (TradeSettings.HostingEnvironment.CurrentViewPanel == null)
        {
            return;
        }
        try
        {
            var rows = TradeSettings.HostingEnvironment.CurrentViewPanel.InnerGrid().ItemsSource as System.Collections.Generic.IList<MTFavoritesDataProvider.DataRow>;
            MTFavoritesDataProvider.DataRow currentRow = TradeSettings.HostingEnvironment.CurrentViewPanel.FocusedRow() as MTFavoritesDataProvider.DataRow;
            if (currentRow != null)
            {
                MTFavoritesDataProvider.DataRow nextRow = rows.FirstOrDefault(p => p.OrderNum == currentRow.OrderNum + 1);
                if (nextRow != null)
                {
                    if (OnlyMaterials)
                    {
                        TradeSettings.CreateTradeClient().Additional.SwapTwoMTs(currentRow.UserID, currentRow.OrderNum, nextRow.OrderNum);
                    }
                    else
                    {
                        TradeSettings.CreateTradeClient().Additional.SwapTwoFavGroups(currentRow.UserID, currentRow.OrderNum, nextRow.OrderNum);
                    }
                    // Same key rules as in MoveUp: unit code for materials, MTCode for groups.
                    if (OnlyMaterials)
                    {
                        var rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = nextRow.MTID,
                            MTUnitCode = nextRow.UnitCode,
                            UserID = nextRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                        rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = currentRow.MTID,
                            MTUnitCode = currentRow.UnitCode,
                            UserID = currentRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                    }
                    else
                    {
                        var rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = nextRow.MTID,
                            MTCode = nextRow.MTCode,
                            UserID = nextRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                        rowKey = new MTFavoritesDataProvider.DataRow.MTFavoritesRowKey
                        {
                            MTID = currentRow.MTID,
                            MTCode = currentRow.MTCode,
                            UserID = currentRow.UserID
                        };
                        TradeSettings.HostingEnvironment.CurrentViewPanel.Update(rowKey);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A failure is passed to ErrorHandler, as in MoveUp.
            TradeSettings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Opens a separate groups-only view for the same user. The flags are set by the object
    /// initializer after the constructor, so BeforeLoadData and ApplyParametersToDataProvider see
    /// groups mode.
    /// </summary>
    private void ShowFavoriteGroups()
    {
        var view = new MTFavorites(UserId)
        {
            UserId = UserId,
            UserName = UserName,
            OnlyMaterials = false,
            OnlyGroups = true
        };
        view.Show();
    }

    /// <inheritdoc />
    protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
    {
        // The refresh flag from the base is discarded, and the grid is always refreshed after the
        // dialog.
        base.AddControlsInEditSelectedDialog(dialog, out bool _);
        doRefresh = true;

        MTFavoritesDataProvider.DataRow focusedRow = TradeSettings.HostingEnvironment.CurrentViewPanel.FocusedRow() as MTFavoritesDataProvider.DataRow;
        // Adds a GroupCode drop-down built for the focused row's user; AllowEditSelected is true
        // only in the materials view, so this runs for material rows.
        DialogChangeDemandControls.AddChangeDemandDropDownControl(dialog, "GroupCode", SME.Common.Resources.Group, new DropDown.MTFavorites(focusedRow.UserID, false, true));
    }

    /// <inheritdoc />
    protected override void ApplyParametersToDataProvider()
    {
        // Runs with the current property values, so flags set after construction reach the
        // provider, not the values registered in the constructor.
        ParametersProvider.OnlyMaterials = OnlyMaterials;
        ParametersProvider.OnlyGroups = OnlyGroups;
        ParametersProvider.GroupCode = GroupCode;
        ParametersProvider.UserId = UserId;
    }

    /// <inheritdoc />
    public override string Caption
    {
        // With no UserName the caption is the mode title alone; otherwise the name is appended in
        // brackets, e.g. "Title (Name)".
        get =>
            string.IsNullOrWhiteSpace(UserName) ? InnerCaption() : string.Format("{0} ({1})", InnerCaption(), UserName);
    }

    private string InnerCaption()
    {
        // Only OnlyGroups matters here; both the materials view and the mixed mode get the
        // favorites title.
        return OnlyGroups ? Common.Resources.FavoriteGroups : Common.Resources.MTFavorites;
    }

    /// <inheritdoc />
    public override string HelpId => nameof(MTFavorites);

    /// <inheritdoc />
    public override string Name => nameof(MTFavorites);

    /// <inheritdoc />
    public override bool AllowShowTransactions => !OnlyGroups;

    /// <inheritdoc />
    public override  bool ShowTransactionsOnOpen => !OnlyGroups;

    /// <inheritdoc />
    public override string TransactionsPanelCaption => Common.Resources.FavoriteGroups;

    /// <inheritdoc />
    public override Control CreateTransactionsControl()
    {
        // Builds a vertical group of two horizontal rows. The first has an info icon, a hint text
        // and a GroupList link that opens the groups-only view. The second has a settings hint and
        // an Open link that opens OpenGroupSettings.
        LayoutItem result = new();
        LayoutGroup sp = new()
        {
            Orientation = System.Windows.Controls.Orientation.Vertical,
            HorizontalAlignment = HorizontalAlignment.Left
        };
        LayoutGroup groupMtFav = new()
        {
            Orientation = System.Windows.Controls.Orientation.Horizontal,
            Margin = new Thickness(20, 10, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left
        };
        // lI, lastTB and textBlock are given new instances before each reuse, because a WPF
        // element can have only one parent.
        LayoutItemWithRequired lI;
        LayoutGroup groupGroupList;
        TextBlock lastTB;
        TextBlock textBlock = new()
        {
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Left
        };
        DevExpress.Xpf.Core.DXImage icon = new()
        {
            Width = 16,
            Height = 16,
            Source = ImageService.GetImage("Information_16.svg")
        };
        textBlock.Inlines.Add(Common.Resources.SelectedMTCanBeGroupedByGroup);
        lI = new()
        {
            Content = textBlock,
        };
        groupMtFav.Children.Add(icon);
        groupMtFav.Children.Add(lI);
        Hyperlink hyperlinkGroupList = new(new Run(Common.Resources.GroupList))
        {
            Tag = Common.Resources.GroupList,
            Name = "GroupList"
        };
        // A new wrapper is made for each link on every build of the panel.
        hyperlinkGroupList.Click += new SafeEventHandler<RoutedEventArgs>(NavigateMtFavGroups).Handler;
        lI = new();
        lastTB = new();
        lastTB.Inlines.Add(hyperlinkGroupList);
        lastTB.TextWrapping = TextWrapping.Wrap;
        lastTB.HorizontalAlignment = HorizontalAlignment.Left;
        lI.Content = lastTB;
        groupMtFav.Children.Add(lI);
        sp.Children.Add(groupMtFav);

        groupGroupList = new()
        {
            Orientation = System.Windows.Controls.Orientation.Horizontal,
            Margin = new Thickness(30, 10, 0, 0)
        };
        lI = new();
        textBlock = new()
        {
            TextWrapping = TextWrapping.Wrap,
        };
        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
        textBlock.Inlines.Add(Common.Resources.GroupsViewSettings);
        lI.Content = textBlock;
        groupGroupList.Children.Add(lI);
        Hyperlink hyperlinkOpen = new(new Run(SME.Common.Resources.Open))
        {
            Tag = SME.Common.Resources.Open,
            Name = "Open"
        };
        hyperlinkOpen.Click += new SafeEventHandler<RoutedEventArgs>(OpenGroupSettings).Handler;
        lI = new();
        lastTB = new();
        lastTB.Inlines.Add(hyperlinkOpen);
        lastTB.TextWrapping = TextWrapping.Wrap;
        lastTB.HorizontalAlignment = HorizontalAlignment.Left;
        lI.Content = lastTB;
        groupGroupList.Children.Add(lI);
        sp.Children.Add(groupGroupList);
        result.Content = sp;

        return result;
    }

    /// <summary>
    /// Shows a single checkbox loaded with this user's current value and saves it only when the
    /// dialog returns true; on cancel the setting stays as it was. The new value affects the
    /// default FavType sort on a later BeforeLoadData call for an unsorted grid.
    /// </summary>
    private void OpenGroupSettings(object sender, RoutedEventArgs e)
    {
        DialogWindow dlgMTFavorites = new()
        {
            Caption = Common.Resources.GroupsSettings
        };
        CheckEditExt cee = dlgMTFavorites.AddBooleanControl("ParamValue", Common.Resources.InFavoritesFirtsGroups);
        cee.IsChecked = TradeSettings.ParametersService.GetBoolParamFromService(Definitions.InFavoritesFirtsGroups, UserId);
        if (dlgMTFavorites.ShowDialog().Value)
        {
            TradeSettings.ParametersService.InFavoritesFirtsGroups_set(cee.IsChecked.Value, UserId, false);
        }
    }

    /// <summary>
    /// Same as ShowFavoriteGroups, with the signature needed for the hyperlink click.
    /// </summary>
    private void NavigateMtFavGroups(object sender, RoutedEventArgs e)
    {
        var view = new MTFavorites(UserId)
        {
            UserId = UserId,
            UserName = UserName,
            OnlyMaterials = false,
            OnlyGroups = true
        };
        view.Show();
    }

    /// <inheritdoc/>
    public override System.Windows.DataTemplate GetCardHeaderTemplate()
    {
        // Card templates are looked up by key in the application resources; the as-cast gives null
        // when the resource is not a DataTemplate.
        return System.Windows.Application.Current.Resources["GoodsCardHeaderTemplate"] as DataTemplate;
    }

    /// <inheritdoc/>
    public override DataTemplate GetCardTemplate()
    {
        return System.Windows.Application.Current.Resources["MTFavoriteCardTemplate"] as DataTemplate;
    }

    /// <inheritdoc/>
    public override DataTemplate GetCardPrintTemplate()
    {
        return System.Windows.Application.Current.Resources["GoodsCardPrintTemplate"] as DataTemplate;
    }

    /// <inheritdoc/>
    public override void Add()
    {
        // The materials view opens the material dialog in new mode; any other mode opens the group
        // dialog. The parent panel's Id is passed to the dialog through DVPId before it is shown.
        IDirectoryDialogWindow dialogWindow;
        if (OnlyMaterials)
        {
            dialogWindow = new Trade.UI.Directories.MTFavoriteMaterialDialogWindow(UserId, DialogWindowMode.NewMode);
        }
        else
        {
            dialogWindow = new Trade.UI.Directories.MTFavoritesGroupDialogWindow(UserId, DialogWindowMode.NewMode);
        }
        dialogWindow.DVPId = ParentViewPanel.Id;
        dialogWindow.ShowDialog();
    }
}
