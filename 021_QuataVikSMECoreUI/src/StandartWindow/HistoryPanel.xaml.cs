/*
 * Code-behind of a panel that shows history items from a HistoryController in a DevExpress grid.
 * The controller's item list is the grid source, and its ItemsChanged event triggers a refresh
 * that selects the first visible row. Setting Categories adds one toggle button per category, and
 * toggling any of them rebuilds the grid filter from all checked buttons. A click on a row clears
 * its new-item flag. A double-click or a plain Enter passes the focused item to the hosting
 * environment, subject to a permission check on cloud SaaS systems.
 */
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI.StandartWindow;

/// <summary>
/// Истории НСИ.
/// </summary>
public partial class HistoryPanel
{
    private readonly HistoryController _controller;

    /// <summary>
    /// Maps category IDs to their descriptions. It is filled by the Categories setter.
    /// </summary>
    private Dictionary<HistoryItem.ItemCategory, HistoryCategory> _categories;

    /// <summary>
    /// Создает окно.
    /// </summary>
    /// <param name="controller">Контроллер истории.</param>
    public HistoryPanel(HistoryController controller)
    {
        InitializeComponent();

        _controller = controller;

        // The grid is bound to the controller's list itself, so RefreshGrid re-reads that list
        // instead of rebinding.
        xGrid.ItemsSource = controller.ItemsList;

        xView.UseLightweightTemplates = DevExpress.Xpf.Grid.UseLightweightTemplates.None;

        // Subscribing here means any change the controller reports refreshes the grid and
        // reselects the first row.
        _controller.ItemsChanged += RefreshGrid;

        Caption = Common.Resources.History;
        btnClearList.ToolTip = Common.Resources.ClearWord;
        btnClearList.Content = btnClearList.ToolTip;
        btnClearList.Glyph = ImageService.GetImage("delete_16.svg");
        xView.RowStyle = (Style) Resources[@"NewRowStyle"];
        xView.RowDoubleClick += new SafeEventHandler<DevExpress.Xpf.Grid.RowDoubleClickEventArgs>(RowClick).Handler;
        xView.MouseLeftButtonDown += new SafeEventHandler<System.Windows.Input.MouseButtonEventArgs>(View_MouseLeftButtonDown).Handler;
        xView.PreviewKeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(View_PreviewKeyDown).Handler;

        ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// Устанавливает набор категорий.
    /// </summary>
    public List<HistoryCategory> Categories
    {
        set
        {
            _categories = new Dictionary<HistoryItem.ItemCategory, HistoryCategory>();
            foreach (HistoryCategory category in value)
            {
                // Each category gets one check button whose Tag holds the category ID, which
                // FilterGrid1 later reads.
                var button = new DevExpress.Xpf.Bars.BarCheckItem();
                button.Glyph = ImageService.GetImage(category.Icon);
                button.Content = category.Caption;
                button.Tag = category.ID;
                CategoriesToolbar.Items.Add(button);
                // Dictionary.Add throws if the supplied list contains the same category ID twice.
                _categories.Add(category.ID, category);
                button.CheckedChanged += new SafeEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(FilterGrid1).Handler;
            }
            // The Icon column shows an image: its one-way binding passes the stored icon name
            // through HistoryIconToImage and the ColumnToImage template, and editing is turned
            // off.
            DevExpress.Xpf.Grid.GridColumn colTitle = xGrid.Columns["Icon"];
            var binding = new Binding("Icon");
            binding.Converter = new HistoryIconToImage();
            binding.Mode = BindingMode.OneWay;
            colTitle.Binding = binding;
            colTitle.CellTemplate = Resources[@"ColumnToImage"] as DataTemplate;
            colTitle.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            colTitle.AllowEditing = DefaultBoolean.False;
        }
    }

    /// <summary>
    /// Служебная. Конвертер, что перевод записи значка в формат для таблицы.
    /// </summary>
    public class HistoryIconToImage : IValueConverter
    {

        /// <summary>
        /// Конвертация из источника в формат для отображения.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null icon gives no image; any other value is looked up by its string form.
            if (value is null)
                return null;
            return ImageService.GetImage(value.ToString());
        }

        /// <summary>
        /// Конвертация из отображения в формат для источника.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The icon column binding is one-way, so this direction is not used there.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Обновление строк.
    /// </summary>
    internal void RefreshGrid()
    {
        xGrid.RefreshData();
        // Visible index 0 is the first row after sorting and filtering. An empty grid keeps its
        // current selection.
        if (xGrid.VisibleRowCount > 0)
            xGrid.SelectedItem = xGrid.GetRow(xGrid.GetRowHandleByVisibleIndex(0));
    }

    /// <summary>
    /// Обработчик нажатия кнопки очистки списка.
    /// </summary>
    public void ClearList(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        _controller.Clear();
    }

    /// <summary>
    /// Обработчик нажатия кнопки фильтрации.
    /// </summary>
    private void FilterGrid1(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        // Builds a criteria string from the checked buttons' tags; for example, tags A and B give
        // [Category] in ('A' ,'B'). With nothing checked the filter stays empty and all rows show.
        var filter = "";
        foreach (var item in CategoriesToolbar.Items)
        {
            if (item is DevExpress.Xpf.Bars.BarCheckItem)
            {
                var bi = (DevExpress.Xpf.Bars.BarCheckItem) item;
                if (System.Convert.ToBoolean(bi.IsChecked))
                {
                    if (filter == "")
                        filter = "[Category] in ('" + bi.Tag.ToString() + "'";
                    else
                        filter = filter + " ,'" + bi.Tag.ToString() + "'";
                }
            }
        }
        // The closing parenthesis is added only when at least one category was checked.
        if (filter != "")
            filter += ")";
        xGrid.FilterString = filter;
    }

    /// <summary>
    /// Метод обновления истории.
    /// </summary>
    public void UpdateItems()
    {
        _controller.RefreshItems();
        RefreshGrid();
    }

    /// <summary>
    /// Обработчик щелчка мыши на строке.
    /// </summary>
    private void View_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // Only a click on an actual row marks it as seen; a click outside any row yields the
        // invalid handle and is ignored.
        var rh = xView.GetRowHandleByMouseEventArgs(e);
        if (rh != DevExpress.Xpf.Grid.DataControlBase.InvalidRowHandle)
        {
            var objRow = (HistoryItem) xGrid.GetRow(rh);
            objRow.IsNewItem = false;
            // RefreshRow redraws the row so the row style reflects the cleared IsNewItem flag.
            xGrid.RefreshRow(rh);
        }
    }

    /// <summary>
    /// Обработка нажатия клавиш. Enter открывает выбранную запись.
    /// </summary>
    private void View_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        try
        {
            // Only Enter with no modifier keys opens the row. Setting Handled stops the grid from
            // also processing that Enter.
            if (e.Key == System.Windows.Input.Key.Enter && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None)
            {
                RowClickOrEnter();
                e.Handled = true;
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Обработчик щелчка мыши на строке.
    /// </summary>
	private void RowClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
    {
        RowClickOrEnter();
    }

    /// <summary>
    /// Щелчок по строке/нажатие Enter.
    /// </summary>
    private void RowClickOrEnter()
    {
        // Outside cloud SaaS the item always opens. Under SaaS the parameter service must allow
        // it; otherwise a message is shown.
        if (Settings.SystemType != SystemTypes.CloudSaaS || Settings.ParametersService.AllowOpFromHistoryPanel())
        {
            var item = xGrid.GetFocusedRow() as HistoryItem;
            if (item is not null)
                Dispatcher.Invoke(new Action<HistoryItem>(Settings.HostingEnvironment.HistoryItemClick), item);
        }
        else
        {
            _ = MessageBox.Show(Common.Resources.NotPermissionEditHistoryPanelRow);
        }
    }
}
