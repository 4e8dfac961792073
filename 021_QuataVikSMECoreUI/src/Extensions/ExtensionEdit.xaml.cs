/*
 * Edits the tabs, groups and fields that extend a document or directory window, keeping them as
 * three flat lists shown in three grids, where each group or field points at its parent through
 * its Tab or Group value. LoadExtensionGrids flattens a tree of UITab, UIGroup and UIField
 * elements into these lists. UpdateGridSources clears them on request and pins the window's system
 * pages to the top of the tab list. The grid event handlers keep related cells consistent while
 * the user edits. Validate belongs before CreateDocumentExtension, because rebuilding the tree
 * silently skips rows with blank codes or unknown parents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation.Native;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DropDowns.MetaData;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.MetaData.DocumentExtension;
using QuataVik.SME.Core.UI.MetaData.UI_Definition;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using UIElement = QuataVik.SME.Core.UI.MetaData.UIElement;

namespace QuataVik.SME.Core.UI.Extensions
{
    public partial class ExtensionEdit
    {
        /// <summary>
        /// Character count passed to SizeCalculator.WidthForString to get the shared width of the
        /// code, caption, page and group columns in the group and field grids.
        /// </summary>
        private const short _extensionFieldGridColumnLength = 10;
        private readonly StringResources _stringResourcesView;
        /// <summary>
        /// Maps each system page's caption ID to its header, as returned by the window created in
        /// UpdateGridSources. It is null until that method finds a window, and SetTabCaption reads
        /// it for system tabs.
        /// </summary>
        private Dictionary<string, string> _systemPages;
        private readonly Window _owner;
        private readonly bool _allowAddTabs;
        /// <summary>
        /// Drop-down source for the Page columns of the group and field grids. It is created only
        /// when pages may be added, and UpdateGridSources replaces its data provider with the
        /// current tab captions.
        /// </summary>
        private readonly SingleElements _pagesSingleElements;
        private bool _isReadOnly;
        internal bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                // The state is pushed to all three grids before the backing field is stored.
                SetReadOnlyState(value);
                _isReadOnly = value;
            }
        }

        /// <summary>
        /// Flat rows for the three grids. A field or group names its parent through its Tab or
        /// Group value rather than by nesting, and CreateDocumentExtension rebuilds the nesting
        /// from those values.
        /// </summary>
        private readonly ObservableCollection<ExtensionField> _extensionFields = [];
        private readonly ObservableCollection<TabDescription> _extensionTabs = [];
        private readonly ObservableCollection<UIGroupDescription> _extensionGroups = [];

        /// <summary>
        /// allowAddPages decides whether the tab grid and the Page columns exist at all; owner
        /// becomes the parent of the dialogs opened from the grids and the target of status-bar
        /// text.
        /// </summary>
        public ExtensionEdit(bool allowAddPages, Window owner = null)
        {
            _owner = owner;
            _allowAddTabs = allowAddPages;
            InitializeComponent();
            _stringResourcesView = new StringResources();
            // The group and field grids are always wired up; the tab grid is wired up only when
            // pages may be added, and otherwise its layout is collapsed.
            InitializeGrid(_extensionGroupsGrid, _extensionGroups);
            InitializeGrid(_extensionFieldsGrid, _extensionFields);
            if (allowAddPages)
            {
                // Must be built before PopulateGroupGridColumns and PopulateFieldsGridColumns run,
                // since both use it as the Page column source. The tab collection is still empty
                // here; UpdateGridSources supplies the real captions later.
                _pagesSingleElements = new SingleElements(Common.Resources.Pages, _extensionTabs.Select(el => el.CaptionId));
                InitializeGrid(_extensionTabsGrid, _extensionTabs);
                PopulateTabGridColumns();
            }
            else
            {
                _extensionTabsLayout.Visibility = Visibility.Collapsed;
            }
            PopulateGroupGridColumns();
            PopulateFieldsGridColumns();
        }

        // Инициализация
        #region Initialize Grid

        internal void InitializeGrid(DocumentGridControl gridControl, object itemSource)
        {
            // Every grid gets the same setup: rows can be moved but not duplicated, MoveRowsUpDown
            // applies moves to the backing collection, and status text goes to the owner dialog.
            gridControl.ItemsSource = itemSource;
            gridControl.MinHeight = 150;
            gridControl.AllowDuplicate = false;
            gridControl.ButtonDuplicate.IsVisible = false;
            gridControl.AllowMoveUp = true;
            gridControl.AllowMoveDown = true;
            gridControl.MovingRowUp += ExtensionGrids_MovingRowUp;
            gridControl.MovingRowDown += ExtensionGrids_MovingRowDown;
            gridControl.View.ShowGridMenu += View_ShowGridMenu;
            gridControl.WriteToStatusBarForCurrentRow += GridControl_WriteToStatusBarForCurrentRow;
        }

        private void View_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Only the column header menu is trimmed; other menu types keep their items.
            if (e.MenuType != GridMenuType.Column)
            {
                return;
            }

            // Hides every standard column menu item except the search panel entry, then hides the
            // added buttons and separators, so the header menu offers only the search panel.
            e.Items.Where(el => el.Name != "SearchPanel").ForEach(row => row.IsVisible = false);
            foreach (IBarManagerControllerAction action in e.Customizations)
            {
                if (action is BarButtonItem item)
                {
                    item.IsVisible = false;
                }
                else if (action is BarItemLinkSeparator separatorItem)
                {
                    separatorItem.IsVisible = false;
                }
            }
        }
        #endregion Initialize Grid

        // Валидации и создание UIElements
        #region Validations, create UIElements

        internal (Dictionary<string, DataItem>, List<UITab>, List<UIElement>) CreateDocumentExtension()
        {
            Dictionary<string, DataItem> dataItems = [];
            List<UITab> tabs = [];
            List<UIElement> elements = [];

            // The first pass collects one DataItem per field, keyed by the item's name, so the
            // groups and fields built below can look their items up by code. The field's caption
            // ID is copied onto the item. TryAdd keeps the first item when two names collide, and
            // fields without a data item are left out.
            foreach (ExtensionField field in _extensionFields)
            {
                if (field.UIDataItem != null)
                {
                    DataItem dataItem = field.UIDataItem.Item;
                    dataItem.CaptionId = field.CaptionId;
                    dataItems.TryAdd(dataItem.Name, dataItem);
                }
            }

            foreach (TabDescription tabDesc in _extensionTabs)
            {
                // Tabs with a blank caption ID are skipped here; Validate rejects them beforehand.
                if (!string.IsNullOrWhiteSpace(tabDesc.CaptionId))
                {
                    UITab tab = new()
                    {
                        CaptionId = tabDesc.CaptionId
                    };
                    // Only groups and fields placed directly on this tab are taken. Nested groups
                    // have an empty Tab and are reached through CreateUIGroup's recursion. On a
                    // tab, groups are added ahead of loose fields.
                    List<UIGroupDescription> groups = _extensionGroups.Where(g => g.Tab == tabDesc.CaptionId).ToList();
                    List<ExtensionField> tabFields = _extensionFields.Where(f => f.Tab == tabDesc.CaptionId).ToList();
                    foreach (UIGroupDescription group in groups)
                    {
                        UIGroup groupElement = CreateUIGroup(group, dataItems);
                        if (groupElement != null)
                        {
                            tab.Elements.Add(groupElement);
                        }
                    }

                    foreach (ExtensionField fieldDesc in tabFields)
                    {
                        UIField field = CreateUIField(fieldDesc, dataItems);
                        if (field != null)
                        {
                            tab.Elements.Add(field);
                        }
                    }

                    // An empty system page is dropped, while a user-added page is kept even with
                    // no elements. For example, a new page with no rows pointing at it still
                    // appears in the result.
                    if (tab.Elements.Count > 0 || !tabDesc.IsSystem)
                    {
                        tabs.Add(tab);
                    }
                }
            }

            // Top-level elements are those with neither a tab nor a parent group. Anything with a
            // parent is emitted only beneath that parent, so a field whose Group names no existing
            // group does not appear at all.
            List<UIGroupDescription> collapsedGroups = _extensionGroups.Where(group => string.IsNullOrWhiteSpace(group.Tab) && string.IsNullOrWhiteSpace(group.Group)).ToList();
            List<ExtensionField> collapsedFields = _extensionFields.Where(field => string.IsNullOrWhiteSpace(field.Tab) && string.IsNullOrWhiteSpace(field.Group)).ToList();
            foreach (UIGroupDescription collapsedGroup in collapsedGroups)
            {
                UIGroup collapsedGroupElement = CreateUIGroup(collapsedGroup, dataItems);
                if (collapsedGroupElement != null)
                {
                    elements.Add(collapsedGroupElement);
                }
            }

            foreach (ExtensionField fieldDesc in collapsedFields)
            {
                UIField collapsedFieldElement = CreateUIField(fieldDesc, dataItems);
                if (collapsedFieldElement != null)
                {
                    elements.Add(collapsedFieldElement);
                }
            }

            // For example, group UD_Main with Tab Page1 plus field UD_Sum with Group UD_Main give
            // tab Page1 holding UIGroup UD_Main, which holds UIField UD_Sum, and an empty element
            // list.
            return (dataItems, tabs, elements);
        }

        /// <summary>
        /// Checks tabs, then groups, then fields, and stops at the first problem, returning its
        /// message and the grid that holds the offending row. On success both out values are null.
        /// </summary>
        internal bool Validate(out string errorMessage, out System.Windows.Controls.Control errorControl)
        {
            errorMessage = null;
            errorControl = null;
            foreach (TabDescription tab in _extensionTabs)
            {
                if (string.IsNullOrWhiteSpace(tab.CaptionId))
                {
                    errorMessage = string.Format(Common.Resources.GridHasRowsWithEmptyCode, Common.Resources.Pages);
                    errorControl = _extensionTabsGrid;
                    return false;
                }
                // Each row counts every row with the same caption ID. For example, two tabs with
                // ID P1 make the first of them report P1 as repeated.
                if (_extensionTabs.Count(item => item.CaptionId == tab.CaptionId) > 1)
                {
                    errorMessage = string.Format(Common.Resources.ColNumRepeatedInTable, Common.Resources.Name, Common.Resources.Pages, tab.CaptionId,
                        tab.CaptionId);
                    errorControl = _extensionTabsGrid;
                    return false;
                }
            }

            foreach (UIGroupDescription group in _extensionGroups)
            {
                if (string.IsNullOrWhiteSpace(group.Name))
                {
                    errorMessage = string.Format(Common.Resources.GridHasRowsWithEmptyCode, Common.Resources.Groups);
                    errorControl = _extensionGroupsGrid;
                    return false;
                }
                if (_extensionGroups.Count(item => item.Name == group.Name) > 1)
                {
                    errorMessage = string.Format(Common.Resources.ColNumRepeatedInTable, Common.Resources.Name, Common.Resources.Groups, group.Name,
                        group.Name);
                    errorControl = _extensionGroupsGrid;
                    return false;
                }
                // A group's Tab must name an existing tab caption, and its Group must name an
                // existing group. Blank values pass, since top-level groups have neither.
                if (!IsValueParentValid(group.Name, Common.Resources.Groups, Common.Resources.Page, group.Tab, Common.Resources.Pages, _extensionTabs, out errorMessage))
                {
                    errorControl = _extensionGroupsGrid;
                    return false;
                }
                if (!IsValueParentValid(group.Name, Common.Resources.Groups, Common.Resources.Group, group.Group, Common.Resources.Groups, _extensionGroups, out errorMessage))
                {
                    errorControl = _extensionGroupsGrid;
                    return false;
                }
            }

            foreach (ExtensionField field in _extensionFields)
            {
                // This is checked before the code, so a field with no configured type is reported
                // even when its code is blank. fieldNumber is the 1-based row position; the third
                // row gives 3.
                if (field.UIDataItem == null || !field.UIDataItem.IsConfigured)
                {
                    int fieldNumber = _extensionFields.IndexOf(field) + 1;
                    errorMessage = string.Format(Common.Resources.DocExtensionFieldTypeNotConfigured, Common.Resources.Fields, field.Name, fieldNumber);
                    errorControl = _extensionFieldsGrid;
                    return false;
                }
                if (string.IsNullOrWhiteSpace(field.Name))
                {
                    errorMessage = string.Format(Common.Resources.GridHasRowsWithEmptyCode, Common.Resources.Fields);
                    errorControl = _extensionFieldsGrid;
                    return false;
                }
                if (_extensionFields.Count(item => item.Name == field.Name) > 1)
                {
                    errorMessage = string.Format(Common.Resources.ColNumRepeatedInTable, Common.Resources.Name, Common.Resources.Fields, field.Name,
                        field.Name);
                    errorControl = _extensionFieldsGrid;
                    return false;
                }
                // A field's parent group and page must exist in the group and tab grids; blank
                // values pass.
                if (!IsValueParentValid(field.Name, Common.Resources.Fields, Common.Resources.Group, field.Group, Common.Resources.Groups, _extensionGroups, out errorMessage))
                {
                    errorControl = _extensionFieldsGrid;
                    return false;
                }
                if (!IsValueParentValid(field.Name, Common.Resources.Fields, Common.Resources.Page, field.Tab, Common.Resources.Pages, _extensionTabs, out errorMessage))
                {
                    errorControl = _extensionFieldsGrid;
                    return false;
                }
            }
            
            return true;
        }
        #endregion Validations, create UIElements

        // Tab
        #region Tabs

        private void PopulateTabGridColumns()
        {
            // The caption ID picked from string resources fills the read-only Header column
            // through View_CellValueChanged and SetTabCaption. IsSystem is set only by
            // UpdateGridSources, never by the user.
            _extensionTabsGrid.AddDropDownColumn(nameof(TabDescription.CaptionId), Common.Resources.CaptionId, _stringResourcesView, true);
            _extensionTabsGrid.View.CellValueChanged += View_CellValueChanged;
            _extensionTabsGrid.AddStringColumn(nameof(TabDescription.Header), Common.Resources.Name, 50).ReadOnly = true;
            _extensionTabsGrid.AddBooleanColumn(nameof(TabDescription.IsSystem), Common.Resources.System).ReadOnly = true;
            _extensionTabsGrid.AddingRow += ExtensionTabsGrid_AddingRow;
            // Lets the delete button follow the focused row, so system pages cannot be deleted
            // from the grid.
            _extensionTabsGrid.Grid.CurrentItemChanged += Grid_CurrentItemChanged;
        }

        private void Grid_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // When the new current item is not a tab row, for example null, the button keeps its
            // previous state.
            if (e.NewItem is TabDescription tabDescr)
            {
                if (tabDescr.IsSystem)
                {
                    _extensionTabsGrid.ButtonDelete.IsEnabled = false;
                    return;
                }
                _extensionTabsGrid.ButtonDelete.IsEnabled = true;
            }
        }

        // Добавление имени закладки в грид
        private void SetTabCaption(TabDescription tabDescription)
        {
            // System pages take their header from the window's page map and keep their old header
            // when the ID is missing from it. Other tabs take the caption of the matching string
            // resource, or an empty header when none matches.
            if (tabDescription.IsSystem)
            {
                if (_systemPages.TryGetValue(tabDescription.CaptionId, out string captionName))
                {
                    tabDescription.Header = captionName;
                }
            }
            else
            {
                var row = _stringResourcesView.GetRowByValue(tabDescription.CaptionId);
                tabDescription.Header = row == null ? "" : row.Caption;
            }
        }
        #endregion Tabs

        // Группы
        #region Groups

        private void PopulateGroupGridColumns()
        {
            // Width fitting a 10-character string, shared by the code, caption, page and
            // parent-group columns.
            double width = SizeCalculator.WidthForString(_extensionFieldGridColumnLength);
            var nameColumn = _extensionGroupsGrid.AddStringColumn(nameof(UIGroupDescription.Name), Common.Resources.Code, 50);
            nameColumn.Width = width;
            nameColumn.CellTemplate = (DataTemplate)Settings.GenericResources["ExtensionFieldCodeTemplate"];
            var captionIdColumn = _extensionGroupsGrid.AddDropDownColumn(nameof(UIGroupDescription.CaptionId), Common.Resources.CaptionId, _stringResourcesView, true);
            captionIdColumn.Width = width;
            // The Page column exists only when pages may be added; GroupView_CellValueChanged
            // checks the same flag before touching it.
            if (_allowAddTabs)
            {
                var tabColumn = _extensionGroupsGrid.AddDropDownColumn(nameof(UIGroupDescription.Tab), Common.Resources.Page, _pagesSingleElements);
                tabColumn.Width = width;
            }
            // The parent-group column handles its own drop-down click:
            // ExtensionGroupsGrid_ClickDropDown opens a browser over the other groups instead of
            // using a fixed list.
            DocumentGridColumn isCollapsedColumn = _extensionGroupsGrid.AddDropDownColumn(nameof(UIGroupDescription.Group), Common.Resources.ParentGroup, 10, glyphKind: GlyphKind.Regular);
            isCollapsedColumn.Width = width;
            isCollapsedColumn.IsOwnProcessingClickDropDown = true;
            _extensionGroupsGrid.AddingRow += ExtensionGroupsGrid_AddingRow;
            _extensionGroupsGrid.ClickDropDown += ExtensionGroupsGrid_ClickDropDown;
            _extensionGroupsGrid.View.CellValueChanged += GroupView_CellValueChanged;
        }
        #endregion Groups

        // Fields
        #region Fields

        private void PopulateFieldsGridColumns()
        {
            double width = SizeCalculator.WidthForString(_extensionFieldGridColumnLength);
            var nameColumn = _extensionFieldsGrid.AddStringColumn(nameof(ExtensionField.Name), Common.Resources.Code, 10);
            nameColumn.CellTemplate = (DataTemplate) Settings.GenericResources["ExtensionFieldCodeTemplate"];
            _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.CaptionId), Common.Resources.CaptionId, _stringResourcesView, true).Width =
                SizeCalculator.WidthForString(_extensionFieldGridColumnLength);
            // Type and drop-down type each get an extra edit button. The first opens the data
            // item's attribute dialog and the second the dialog for the field's drop-down, both
            // for the current row only.
            var typeColumn = _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.Type), Common.Resources.Type, new SmartEnum(typeof(FieldTypeSE)));
            var editAttributesButton6 = (CommandButtonInfo)typeColumn.AddAdditionalButton("t_edit_16.svg", Common.Resources.EditAttributes);
            editAttributesButton6.Click += new SafeEventHandler<RoutedEventArgs>(EditAttributesButton_Click).Handler;
            typeColumn.Width = width;
            var dropDownType = _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.DropDownType), Common.Resources.DropDown, new SmartEnum(typeof(DropDownControlTypeSE)));
            var editAttributesButton7 = (CommandButtonInfo) dropDownType.AddAdditionalButton("t_edit_16.svg", Common.Resources.EditAttributes);
            editAttributesButton7.Click += new SafeEventHandler<RoutedEventArgs>(FieldDropDownEdit_Click).Handler;
            dropDownType.Width = SizeCalculator.WidthForString(_extensionFieldGridColumnLength);
            _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.HorizontalAlignmentName), Common.Resources.HorizontalAlignment, new SingleElements(Common.Resources.HorizontalAlignment, DataItemHelper.DataItemHorizontalAlignmentList)).Width = width;
            _extensionFieldsGrid.AddBooleanColumn(nameof(ExtensionField.ShowInMobile), Common.Resources.ShowInMobile);
            _extensionFieldsGrid.AddBooleanColumn(nameof(ExtensionField.HideCaption), Common.Resources.HideCaption);
            _extensionFieldsGrid.AddBooleanColumn(nameof(ExtensionField.StoreValue), Common.Resources.StoreValue);
            if (_allowAddTabs)
            {
                _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.Tab), Common.Resources.Page, _pagesSingleElements).Width = width;
            }
            // The Group column's choices are the names of the group rows.
            _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionField.Group), Common.Resources.Group, new SingleElements(Common.Resources.Groups, _extensionGroups.Select(el => el.Name))).Width = width;
            _extensionFieldsGrid.AddingRow += ExtensionGrid_AddingRow;
            // ShowingEditor decides per row which cells may be edited. CellValueChanged keeps the
            // field's data item and drop-down in step with the edited cells.
            _extensionFieldsGrid.View.ShowingEditor += new SafeEventHandler<ShowingEditorEventArgs>(ExtensionFieldsView_ShowingEditor).Handler;
            _extensionFieldsGrid.View.CellValueChanged += FieldView_CellValueChanged;
        }
        #endregion Fields

        // Обработчики в ExtensionEdit
        #region Event Handlers

        internal void LoadExtensionGrids(List<UITab> tabs, List<UIElement> elements)
        {
            // Tabs в гриды закладок и элементов
            if (tabs != null)
            {
                // Each tab becomes a tab row, and its direct groups and fields become rows whose
                // Tab is the tab's caption ID. Rows are appended to whatever the collections hold,
                // so loading twice without UpdateGridSources clearing them in between gives
                // duplicate rows.
                foreach (UITab tab in tabs)
                {
                    TabDescription tabDescr = new()
                    {
                        CaptionId = tab.CaptionId
                    };

                    _extensionTabs.Add(tabDescr);
                    if (tab.Elements.Count > 0)
                    {
                        foreach (UIElement tabEl in tab.Elements)
                        {
                            switch (tabEl)
                            {
                                case UIGroup tabGroup:
                                    InitGroupElements(tabGroup, tab.CaptionId);
                                    break;
                                case UIField tabField:
                                    _extensionFields.Add(new ExtensionField(tabField, tab.CaptionId));
                                    break;
                            }
                        }
                    }
                }
            }
            // UIElements не на закладках в гриды групп и элементов
            if (elements != null)
            {
                // Elements outside any tab become rows with no Tab, and groups recurse through
                // InitGroupElements with no parent.
                foreach (UIElement element in elements)
                {
                    switch (element)
                    {
                        case UIGroup group:
                            InitGroupElements(group);
                            break;
                        case UIField field:
                            _extensionFields.Add(new ExtensionField(field));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Flattens one group and its subtree. The group row keeps its tab and parent group, and
        /// its fields point at it through Group only. Nested groups recurse with this group as
        /// parent and an empty tab, so only top-level groups carry a Tab value.
        /// </summary>
        private void InitGroupElements(UIGroup group, string parentTab = "", string parentGroup = "")
        {
            // CaptionId falls back to the group's Caption when the group has no caption ID.
            _extensionGroups.Add(new UIGroupDescription
            {
                Name = group.Name,
                CaptionId = !string.IsNullOrWhiteSpace(group.CaptionId) ? group.CaptionId : group.Caption,
                IsCollapsed = group.IsCollapsed,
                IsCollapsible = group.IsCollapsible,
                IsHorizontal = group.IsHorizontal,
                Tab = parentTab,
                Group = parentGroup
            });

            if (group.Elements.Count > 0)
            {
                foreach (UIElement groupEl in group.Elements)
                {
                    switch (groupEl)
                    {
                        case UIField field:
                            _extensionFields.Add(new ExtensionField(field, groupCaption: group.Name));
                            break;
                        case UIGroup innerGroup:
                            InitGroupElements(innerGroup, parentGroup: group.Name);
                            break;
                    }
                }
            }
        }
        #endregion Event Handlers

        // Создание UIElement
        #region Create UIElements

        private UIGroup CreateUIGroup(UIGroupDescription groupDesc, Dictionary<string, DataItem> dataItems)
        {
            // A group with a blank code is skipped, and so is everything nested under it.
            if (string.IsNullOrWhiteSpace(groupDesc.Name))
            {
                return null;
            }

            var groupElement = new UIGroup()
            {
                Name = groupDesc.Name,
                CaptionId = groupDesc.CaptionId,
                IsHorizontal = groupDesc.IsHorizontal,
                IsCollapsible = groupDesc.IsCollapsible,
                IsCollapsed = groupDesc.IsCollapsed
            };

            // Children are found by matching their Group value to this group's code. Fields are
            // added before nested groups, the reverse of the order on a tab.
            List<UIGroupDescription> groups = _extensionGroups.Where(group => group.Group == groupDesc.Name).ToList();
            List<ExtensionField> fields = _extensionFields.Where(field => field.Group == groupDesc.Name).ToList();
            foreach (ExtensionField fieldDesc in fields)
            {
                UIField field = CreateUIField(fieldDesc, dataItems);
                if (field != null)
                {
                    groupElement.Elements.Add(field);
                }
            }

            foreach (UIGroupDescription innerGroup in groups)
            {
                UIGroup groupItem = CreateUIGroup(innerGroup, dataItems);
                if (groupItem != null)
                {
                    groupElement.Elements.Add(groupItem);
                }
            }

            return groupElement;
        }

        private UIField CreateUIField(ExtensionField fieldDesc, Dictionary<string, DataItem> dataItems)
        {
            // A field yields nothing when its code is blank, when it has no data item, or when
            // dataItems has no item under its code.
            if (string.IsNullOrWhiteSpace(fieldDesc.Name) || fieldDesc.UIDataItem?.Item == null)
            {
                return null;
            }

            DataItem dataItem;
            // Items are keyed by DataItem.Name, so this lookup by field code relies on
            // FieldView_CellValueChanged copying each code edit into the item's name. When two
            // fields share a code, both get the item stored first.
            bool dataItemExists = dataItems.TryGetValue(fieldDesc.Name, out dataItem);
            if (!dataItemExists)
            {
                return null;
            }

            UIField field = new()
            {
                Name = fieldDesc.Name,
                DataItem = dataItem,
                DropDownItem = fieldDesc.DropDownItem,
                CaptionId = fieldDesc.CaptionId,
                HideCaption = fieldDesc.HideCaption,
                HorizontalAlignment = fieldDesc.HorizontalAlignment,
                ShowInMobile = fieldDesc.ShowInMobile,
                StoreValue = fieldDesc.StoreValue
            };

            return field;
        }
        #endregion Create UIElements

        #region Update Sources

        public void UpdateGridSources(short poTypeDef, short poType, bool updateExtendedItemsGrids = true)
        {
            // System pages are read again on each call. With updateExtendedItemsGrids false, the
            // user rows stay and only the system pages are merged in again.
            _systemPages?.Clear();
            if (updateExtendedItemsGrids)
            {
                _extensionTabs.Clear();
                _extensionFields.Clear();
                _extensionGroups.Clear();
            }

            IPOWindow source;
            // The window is created only to read its page map: directory types go through the
            // directory service, and every other type through the document service.
            if (poTypeDef == POTypeSE.Directory.Value)
            {
                var service = Settings.ServiceProvider.GetRequiredService<IDirectoryService>();
                source = service.CreatePOWindow(poType);
            }
            else
            {
                var service = Settings.ServiceProvider.GetRequiredService<IDocumentService>();
                source = service.CreateWindow(poType);
            }
            if (source != null)
            {
                _systemPages = source.GetTabs();
                if (_systemPages != null)
                {
                    // Walking the pages in reverse and placing each at index 0 leaves them at the
                    // top in dictionary order. For pages A and B and rows [X, B], B is moved to 0,
                    // giving [B, X]; then A is inserted, giving [A, B, X]. An existing row keeps
                    // its values and is marked as a system row.
                    foreach (var item in _systemPages.Reverse())
                    {
                        TabDescription tabDescr = _extensionTabs.FirstOrDefault(el => el.CaptionId == item.Key);
                        if (tabDescr == null)
                        {
                            _extensionTabs.Insert(0, new TabDescription { CaptionId = item.Key, Header = item.Value, IsSystem = true });
                        }
                        else
                        {
                            _extensionTabs.Move(_extensionTabs.IndexOf(tabDescr), 0);
                            tabDescr.IsSystem = true;
                        }
                    }
                }
                // Headers are refreshed for every tab, and the Page drop-down of the group and
                // field grids is rebuilt from the current tab captions.
                _extensionTabs.ForEach(SetTabCaption);

                _pagesSingleElements.DataProvider = new Core.UI.DropDownsData.SingleElementsDataProvider(Common.Resources.Pages, _extensionTabs.Select(el => el.CaptionId));
                _pagesSingleElements.ReloadRows();
            }
        }
        #endregion Update Sources

        private void ExtensionFieldsView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // Runs before a cell editor opens and sets the column's read-only flag from the
            // current row, since one flag covers the column for all rows.
            if (_extensionFieldsGrid.Grid.CurrentItem is ExtensionField descr)
            {
                if (e.Column.FieldName == nameof(ExtensionField.Type))
                {
                    // Type and horizontal alignment never get an inline editor.
                    e.Cancel = true;
                }
                else if (e.Column.FieldName == nameof(ExtensionField.DropDownType))
                {
                    // A drop-down type is editable only for fields of type String.
                    _extensionFieldsGrid.Grid.Columns[nameof(ExtensionField.DropDownType)].ReadOnly = descr.Type != "String";
                }
                else if (e.Column.FieldName == nameof(ExtensionField.HorizontalAlignmentName))
                {
                    e.Cancel = true;
                }
                // Group and Tab exclude each other: a field placed on a tab cannot pick a group,
                // and a field in a group cannot pick a tab.
                if (e.Column.FieldName == nameof(ExtensionField.Group))
                {
                    _extensionFieldsGrid.Grid.Columns[nameof(ExtensionField.Group)].ReadOnly = !string.IsNullOrWhiteSpace(descr.Tab);
                }
                else if (e.Column.FieldName == nameof(ExtensionField.Tab))
                {
                    _extensionFieldsGrid.Grid.Columns[nameof(ExtensionField.Tab)].ReadOnly = !string.IsNullOrWhiteSpace(descr.Group);
                }
            }
        }

        private void FieldView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (_extensionFieldsGrid.Grid.CurrentItem is ExtensionField descr)
            {
                // Null cell values become empty strings, so the comparisons below never see null.
                var newValue = e.Value?.ToString() ?? "";
                var oldValue = e.OldValue?.ToString() ?? "";
                if (e.Column.FieldName == nameof(ExtensionField.Name) && descr.UIDataItem != null)
                {
                    // Keeps the data item's name equal to the field code, which CreateUIField
                    // needs for its lookup.
                    descr.UIDataItem.Item.Name = newValue;
                }
                else if (e.Column.FieldName == nameof(ExtensionField.CaptionId) && descr.UIDataItem != null)
                {
                    descr.UIDataItem.Item.CaptionId = descr.CaptionId;
                }
                else if (e.Column.FieldName == nameof(ExtensionField.Type))
                {
                    if (!newValue.Equals(oldValue))
                    {
                        // A changed type replaces the data item with a new one for that type,
                        // dropping the attributes set on the old one. Any type other than String
                        // also clears the drop-down, matching the editor rule that only String
                        // fields have one.
                        descr.UIDataItem = DataItemHelper.GetUIDataItem(DataItemHelper.GetDataItem(newValue));
                        if (!newValue.Equals("String"))
                        {
                            descr.DropDownItem = null;
                            descr.DropDownType = "";
                        }
                    }
                }
                else if (e.Column.FieldName == nameof(ExtensionField.DropDownType))
                {
                    // A blank choice clears the drop-down. A changed choice builds a new one and
                    // sets the matching flag for DropDownComment, MultiSelect or FileDialog. An
                    // unchanged value keeps the existing settings.
                    if (string.IsNullOrWhiteSpace(newValue))
                    {
                        descr.DropDownItem = null;
                    }
                    else
                    {
                        if (!newValue.Equals(oldValue))
                        {
                            descr.DropDownItem = new DropDown(newValue);
                            if (newValue == "DropDownComment")
                                descr.DropDownItem.IsDropDownComment = true;
                            else if (newValue == "MultiSelect")
                                descr.DropDownItem.IsMultiSelect = true;
                            else if (newValue == "FileDialog")
                                descr.DropDownItem.IsFileDialog = true;
                        }
                    }
                }
                else if (e.Column.FieldName == nameof(ExtensionField.Group) && _allowAddTabs)
                {
                    // The Tab column exists only when pages may be added, hence the flag in the
                    // condition above. Choosing a group locks Tab, and clearing the group unlocks
                    // it.
                    var tabColumn = _extensionFieldsGrid.Grid.Columns[nameof(ExtensionField.Tab)];
                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        tabColumn.ReadOnly = true;
                    }
                    else
                    {
                        tabColumn.ReadOnly = false;
                    }
                }
                else if (e.Column.FieldName == nameof(ExtensionField.Tab))
                {
                    // Choosing a tab locks Group, and clearing the tab unlocks it.
                    var groupColumn = _extensionFieldsGrid.Grid.Columns[nameof(ExtensionField.Group)];
                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        groupColumn.ReadOnly = true;
                    }
                    else
                    {
                        groupColumn.ReadOnly = false;
                    }
                }
            }
        }

        private void GroupView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // For group rows, a parent group locks the Tab column, the same rule as for fields;
            // the flag keeps the code away from a Tab column that was never added.
            if (_extensionGroupsGrid.Grid.CurrentItem is UIGroupDescription groupDescr
                && e.Column.FieldName == nameof(UIGroupDescription.Group) && _allowAddTabs)
            {
                var tabColumn = _extensionGroupsGrid.Grid.Columns[nameof(UIGroupDescription.Tab)];
                if (!string.IsNullOrWhiteSpace(e.Value?.ToString()))
                {
                    tabColumn.ReadOnly = true;
                }
                else
                {
                    tabColumn.ReadOnly = false;
                }
            }
        }

        private void EditAttributesButton_Click(object sender, RoutedEventArgs e)
        {
            // Acts only on the current row, and only once a type has given it a data item.
            if (_extensionFieldsGrid.Grid.CurrentItem is ExtensionField field && field.UIDataItem != null)
            {
                field.UIDataItem.ShowAttributeDialog(_owner);
            }
        }

        private void FieldDropDownEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_extensionFieldsGrid.Grid.CurrentItem is ExtensionField field && field.DropDownItem != null)
            {
                // Nothing opens while no drop-down type is set, because DropDownItem is null then.
                new DropDownItemDialogWindow(field.DropDownItem, _owner).ShowDialog();
            }
        }

        private void ExtensionGroupsGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            if (e.Column.FieldName == nameof(UIGroupDescription.Group))
            {
                var groupRow = _extensionGroupsGrid.Grid.CurrentItem as UIGroupDescription;
                if (groupRow != null)
                {
                    // The choices are every other named group; the current group is left out so it
                    // cannot be its own parent.
                    SingleElements singleElements = new(Common.Resources.Groups, _extensionGroups.Where(el => el.Name != null && !el.Name.Equals(groupRow.Name))?.Select(el => el.Name));
                    var modalBrowser = new ModalBrowser(singleElements)
                    {
                        Top = e.Top,
                        Left = e.Left,
                        Owner = _owner
                    };
                    var valSelected = modalBrowser.Show();
                    if (valSelected)
                    {
                        // SelectedRowIndex indexes the browser's Data rows. The focused row is
                        // refreshed so the grid shows the value set directly on the object.
                        groupRow.Group = singleElements.Data[modalBrowser.SelectedRowIndex].Name;
                        _extensionGroupsGrid.Grid.RefreshRow(_extensionGroupsGrid.View.FocusedRowHandle);
                    }
                }
            }
        }

        private void ExtensionTabsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // New rows are appended to the backing collection, and the grid is told their index,
            // which is the last one.
            _extensionTabs.Add(new TabDescription());
            e.RowNumber = _extensionTabs.Count - 1;
        }

        private void ExtensionGroupsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            // Groups and fields start with the code prefix UD_. Tabs start blank and need a
            // caption ID before Validate passes.
            _extensionGroups.Add(new UIGroupDescription { Name = "UD_" });
            e.RowNumber = _extensionGroups.Count - 1;
        }

        private void ExtensionGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            _extensionFields.Add(new ExtensionField { Name = "UD_" });
            e.RowNumber = _extensionFields.Count - 1;
        }

        private void ExtensionGrids_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            MoveRowsUpDown(e.DocumentGrid.Name, e.RowHandle, true);
        }

        private void ExtensionGrids_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
        {
            MoveRowsUpDown(e.DocumentGrid.Name, e.RowHandle, false);
        }

        /// <summary>
        /// Dispatches by grid name, since all three grids share the same move handlers.
        /// </summary>
        private void MoveRowsUpDown(string gridName, int rowHandle, bool isUp)
        {
            if (gridName.Equals(_extensionFieldsGrid.Name))
            {
                MoveFieldsRowUpDown(rowHandle, isUp);
            }
            else if (gridName.Equals(_extensionGroupsGrid.Name))
            {
                MoveGroupsRowUpDown(rowHandle, isUp);
            }
            else if (gridName.Equals(_extensionTabsGrid.Name))
            {
                MoveTabsRowUpDown(rowHandle, isUp);
            }
        }

        private void MoveFieldsRowUpDown(int rowHandle, bool isDirectionUp)
        {
            // Row handles equal collection indices only while the grid shows every row, so moves
            // are ignored while rows are hidden. For example, handle 2 moved up is removed at 2
            // and reinserted at 1.
            if (_extensionFieldsGrid.Grid.VisibleRowCount == _extensionFields.Count)
            {
                if (_extensionFieldsGrid.Grid.GetRow(rowHandle) is ExtensionField row)
                {
                    _extensionFields.RemoveAt(rowHandle);
                    _extensionFields.Insert(isDirectionUp ? rowHandle - 1 : rowHandle + 1, row);
                }
            }
        }

        private void MoveGroupsRowUpDown(int rowHandle, bool isUp)
        {
            if (_extensionGroupsGrid.Grid.VisibleRowCount == _extensionGroups.Count)
            {
                if (_extensionGroupsGrid.Grid.GetRow(rowHandle) is UIGroupDescription row)
                {
                    _extensionGroups.RemoveAt(rowHandle);
                    _extensionGroups.Insert(isUp ? rowHandle - 1 : rowHandle + 1, row);
                }
            }
        }

        private void MoveTabsRowUpDown(int rowHandle, bool isDirectionUp)
        {
            // Same index rule as for fields; a moved system tab keeps its IsSystem flag, since the
            // same object is reinserted.
            if (_extensionTabsGrid.Grid.VisibleRowCount == _extensionTabs.Count)
            {
                if (_extensionTabsGrid.Grid.GetRow(rowHandle) is TabDescription row)
                {
                    _extensionTabs.RemoveAt(rowHandle);
                    _extensionTabs.Insert(isDirectionUp ? rowHandle - 1 : rowHandle + 1, row);
                }
            }
        }

        private void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only a change of caption ID refreshes the header.
            if (_extensionTabsGrid.Grid.CurrentItem is TabDescription tabDescr && e.Column.FieldName == nameof(TabDescription.CaptionId))
            {
                SetTabCaption(tabDescr);
            }
        }

        private void GridControl_WriteToStatusBarForCurrentRow(object sender, string msg)
        {
            // Status text is dropped unless the owner is a DialogWindow.
            if (_owner is DialogWindow window)
            {
                window.WriteToStatusBar(msg);
            }
        }

        private void SetReadOnlyState(bool isReadOnly)
        {
            // All three grids switch together, including the tab grid when its layout is
            // collapsed.
            _extensionTabsGrid.IsReadOnly = isReadOnly;
            _extensionGroupsGrid.IsReadOnly = isReadOnly;
            _extensionFieldsGrid.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Succeeds when parentValue is blank or some row matches it; group rows match on Name and
        /// other rows on CaptionId. For example, a group with Tab Page2 while only Page1 exists
        /// fails. The message is built from the parent grid, the child grid, the child code, the
        /// column and the missing value.
        /// </summary>
        private bool IsValueParentValid(string childCode, string childGridCaption, string columnName, string parentValue, string parentGridCaption, IEnumerable<UIElementDescription> rows, out string errorMessage)
        {
            if (!string.IsNullOrWhiteSpace(parentValue)
                    && !rows.Any(item => item is UIGroupDescription groupItem ? groupItem.Name.Equals(parentValue) : item.CaptionId.Equals(parentValue)))
            {
                errorMessage = string.Format(Common.Resources.ValueNotExistsInGrid, parentGridCaption, childGridCaption, childCode, columnName, parentValue);
                return false;
            }
            
            // The out value is reset on success, so a passing check leaves no earlier message in
            // Validate's errorMessage.
            errorMessage = null;
            return true;
        }
    }
}
