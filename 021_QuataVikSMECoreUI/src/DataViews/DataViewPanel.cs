/*
 * Hosts one IDataView in a grid panel: the constructor builds the category and context ribbons,
 * adds two hidden unbound columns, picks a card, tree or table view, reads the filter settings,
 * fills columns, details and layouts, and then attaches every grid and panel handler through
 * SafeEventHandler. Magnetic card, scanner and F2 input go straight to the IDataView. Unbound
 * column expressions edited in the grid's expression editor are written back to the
 * UnboundColumnsService when that editor unloads. The view must be chosen before the selection
 * mode is set and before the expression editor handler is attached, because both act on Grid.View
 * as it stands then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.ExpressionEditor;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using GridColumn = DevExpress.Xpf.Grid.GridColumn;
using ListBox = System.Windows.Controls.ListBox;
using UIElement = System.Windows.UIElement;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
	{
		/// <summary>
		/// Shared by all panels: each constructor copies the current value into Id and then
		/// increments it, so the first panel gets 1 and the second gets 2.
		/// </summary>
		private static int _idCounter = 1;

        private string _defaultLayout = "";
        private string _currentLayout = "";
		/// <summary>
		/// Cache of unbound expressions keyed by column name; ExpressionControl_Unloaded only
		/// updates names already present and never adds new ones.
		/// </summary>
		private readonly Dictionary<string, string> _unboundExpressions = new Dictionary<string, string>();
		/// <summary>
		/// The constructor replaces this set with a fresh empty one, so each panel starts with no
		/// selected rows.
		/// </summary>
		internal HashSet<int> selectedRows = new HashSet<int>();		

		public IDataView IDV { get; private set; }
        private int _visibleSelectedCount = 0;
		public AsRibbon CategoryRibbon { get; set; }
		public AsRibbon ContextRibbon { get; set; }

		/// <summary>
		/// Возвращает табличное отображение в режиме просмотра
		/// </summary>
		public MyTableView GridView { get; private set; }
		
		/// <summary>
		/// Возвращает представление карточек в режиме просмотра
		/// </summary>
		private CardView CardView { get; set; }

		/// <summary>
		/// Возвращает иерархическое отображение в режиме просмотра
		/// </summary>
		public MyTreeView TreeView { get; private set; }

        private PopupMenu _shownGridMenu;
		private string _defaultFunction;
		private readonly string _idvFilterString;

		/// <summary>
		/// Set once in the constructor from _idCounter.
		/// </summary>
		public readonly int Id;
		private bool _columnsWidthRestoredFromRegister;
		private readonly Dictionary<string, DwpMenuItem> _dwpFunctions = new Dictionary<string, DwpMenuItem>();

		internal RefreshType InRefresh { get; set; }
        private System.Collections.Generic.List<SelectByConditionGridRow> _selectConditionList;

        public bool ShowTransactionsMode;
        public Control TransactionsControl { get; set; }
        
        /// <summary>
        /// These device and key hooks forward their input unchanged to the wrapped IDataView; being
        /// virtual, a subclass can intercept them first.
        /// </summary>
        public virtual void OnMagneticCardReader(string mcrData)
		{
			IDV.OnMagneticCardReader(mcrData);
		}

		public virtual void OnScanner(string scannerData)
		{
			IDV.OnScanner(scannerData);
		}

		public virtual void OnF2()
		{
			IDV.OnF2();
		}
		
		public static readonly DependencyProperty HeaderImageProperty =
		DependencyProperty.Register("HeaderImage", typeof(ImageSource), typeof(DataViewPanel));

		/// <summary>
		/// When no local value has been set, the getter falls back to IDV.HeaderImage; the setter
		/// raises PropertyChanged under the name "ImageSource" before storing the value, so a
		/// handler that reads the property during the event still sees the old image.
		/// </summary>
		public ImageSource HeaderImage
		{
			get
			{
				if (GetValue(HeaderImageProperty) == null)
				{
					return IDV.HeaderImage;
				}
				return (ImageSource)GetValue(HeaderImageProperty);
			}
			set
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ImageSource"));
				SetValue(HeaderImageProperty, value);
			}
		}

		public static readonly DependencyProperty SelectedFilterProperty =
		DependencyProperty.Register("SelectedFilter", typeof(bool), typeof(DataViewPanel));
		/// <summary>
		/// A bool dependency property defaults to false, so the null check in the getter only
		/// guards the cast.
		/// </summary>
		public bool SelectedFilter
		{
			get
			{
				if (GetValue(SelectedFilterProperty) == null)
				{
					return false;
				}
				return (bool)GetValue(SelectedFilterProperty);
			}
			set
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedFilter"));
				SetValue(SelectedFilterProperty, value);
			}
		}

		/// <summary>
		/// Registered as a class handler for all ListBoxes, but it acts only on one named "List".
		/// Focus on an item selects that item and moves focus into its first nested TextBox. Focus
		/// on a TextBox keeps the caret visible even when the box is read-only. Any other list
		/// leaves the event unhandled.
		/// </summary>
		private static void OnListGotFocus(object sender, RoutedEventArgs e)
		{
			var source = (DependencyObject)e.OriginalSource;
			if (((ListBox)sender).Name != "List")
			{
				e.Handled = false;
				return;
			}

			if (source is ListBoxItem item)
			{
				item.IsSelected = true;
				var childTextBox = FindChildTextBox(item);
				if (childTextBox != null)
				{
					childTextBox.Focus();
					e.Handled = true;
				}
			}
			else if (source is System.Windows.Controls.TextBox textBox)
			{
				textBox.IsReadOnlyCaretVisible = true;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Depth-first search that returns the first TextBox in visual-tree order, or null for a
		/// leaf. An exception while reading one child is swallowed and the search moves on to the
		/// next child.
		/// </summary>
		private static System.Windows.Controls.TextBox FindChildTextBox(DependencyObject el)
		{
			if (VisualTreeHelper.GetChildrenCount(el) == 0)
			{
				return null;
			}

			for (var i = 0; i <= VisualTreeHelper.GetChildrenCount(el) - 1; i++)
			{
				try
				{
					var child = VisualTreeHelper.GetChild(el, i);
					if (child is System.Windows.Controls.TextBox textBox)
					{
						return textBox;
					}

					var nestedTextBox = FindChildTextBox(child);
					if (nestedTextBox != null)
					{
						return nestedTextBox;
					}
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		private bool _treeViewIsDefault;
		private readonly bool _isFilterPopupModeExcel;
        private readonly bool _isAutoFilterRowOldStyle;

        private System.Collections.Generic.List<GridLayoutItem> _arrLayouts;
        private System.Collections.Generic.List<GridLayoutItem> _arrLayoutsGroupBy;
        private DataViewBase _defaultView;
		private bool _panelIsLoaded;
		private bool _selectByKeyboard;
		private int _showGridMenu_qnt;
		private object _currentCellValue;
		private string _currentCellDisplayText;
		private string _currentColumnName;
		private bool _isInGrid;
		private SerializableGroupingInfo _columnsGroupingInfo;
		private List<AsChart> _chartsList;
		private bool _isInFilterPanel;
		private bool _rowSelectedChanged;
		private int _selectedRowHandle;

        /// <summary>
        /// Adds a coerce callback to the Fixed property of GridColumn: the column whose field name
        /// is "DX$CheckboxSelectorColumn" always comes out as FixedStyle.Left, whatever is
        /// requested, and every other column keeps the value it was given.
        /// </summary>
        static DataViewPanel()
		{
			DevExpress.Xpf.Grid.BaseColumn.FixedProperty.OverrideMetadata(typeof(GridColumn),
																		  new FrameworkPropertyMetadata(null,
																			  (d, value) =>
																			  {
																				  if (((GridColumn)d).FieldName == "DX$CheckboxSelectorColumn")
																				  {
																					  return FixedStyle.Left;
																				  }
																				  return value;
																			  }));
		}
        private string _groupingInfoJson = "";
        /// <summary>
        /// Order matters here: the ribbons exist before the IDataView fills its functions, the
        /// hidden columns exist before a view is chosen, and the view is chosen before selection
        /// mode, columns, filter and event wiring.
        /// </summary>
        public DataViewPanel(IDataView idv)
        {
            string headerText = "";
            ImageSource largeGlyph = null;
            ImageSource Glyph = null;

			IDV = idv;
            selectedRows = new HashSet<int>();
            FloatOnDoubleClick = false;
			AllowDrag = true;

            InitializeComponent();
            DataContext = idv;
			InRefresh = RefreshType.None;

			Focusable = true;

			if (!Settings.ShowTransactionsSupport())
			{
				RibbonPageGroupDocument.ItemLinks.Remove(ShowTransactionsCheckItem.CreateLink());
			}

			_columnsWidthRestoredFromRegister = false;

			RibbonControl.SelectedPageOnMerging = SelectedPageOnMerging.ParentSelectedPage;

			// The class handler covers every ListBox in the application, not only this panel, and
			// OnListGotFocus filters by name.
			EventManager.RegisterClassHandler(typeof(ListBox), UIElement.GotFocusEvent,
				new RoutedEventHandler(OnListGotFocus));

			// Toolbar links are set to Merge so they combine with the host ribbon's toolbar
			// instead of being added alongside it.
			foreach (var link in RibbonControl.ToolbarItemLinks)
			{
				link.MergeType = BarItemMergeType.Merge;
			}

			// If the settings service throws, the old-style auto filter row is treated as off; the
			// filter popup mode further down falls back to the Excel style instead.
			try
			{
				_isAutoFilterRowOldStyle = Settings.ParametersService.AutoFilterRowOldStyle();
			}
			catch
			{
				_isAutoFilterRowOldStyle = false;
			}
			Settings.HostingEnvironment.CurrentViewPanel = this;
			AllowRestore = false;
			
			Id = _idCounter;
			_idCounter++;

			CategoryRibbon = new AsRibbon();
			ContextRibbon = new AsRibbon();
			_defaultFunction = "";
			// Both ribbons are created before idv.InitPanelRibbonFunctions runs and are flagged
			// FillingCompleted only after it returns.
			idv.InitPanelRibbonFunctions();
			CategoryRibbon.FillingCompleted = true;
			ContextRibbon.FillingCompleted = true;
			if (CategoryRibbon != null)
			{
				CategoryRibbon.Caption = Caption;
			}

			// The IDataView can override the transactions toggle's caption and glyphs; an empty
			// caption or a null image keeps the toggle's existing value.
			IDV.TransactionsPanelRibbonSettings(ref headerText, ref Glyph, ref largeGlyph);


			if (!string.IsNullOrEmpty(headerText))
				ShowTransactionsCheckItem.Content = headerText;

			if (Glyph != null)
				ShowTransactionsCheckItem.Glyph = Glyph;

			if (largeGlyph != null)
				ShowTransactionsCheckItem.LargeGlyph = largeGlyph;


			// No columns are generated from the data source; the hidden columns added next and
			// PopulateColumns supply them all.
			Grid.AutoGenerateColumns = AutoGenerateColumnsMode.None;

			AddSelectionAndLeafColumn();

			// Card view wins when its toggle is checked and the IDataView allows it. Tree view
			// also needs TreeViewAllowed, non-blank key and parent field names, and
			// _treeViewIsDefault, which that call sets. Every other case, including an allowed
			// tree that is not the default, gets the table view.
			if (_cmdCardView.IsChecked.Value && idv.CardViewAllowed())
			{
				InitCardView(idv);
			}
			else if (idv.TreeViewAllowed(ref _treeViewIsDefault) &&
				!string.IsNullOrWhiteSpace(idv.KeyFieldName().Trim()) &&
				!string.IsNullOrWhiteSpace(idv.ParentFieldName().Trim()))
			{
				if (_treeViewIsDefault)
				{
					InitTreeView(idv);
				}
				else
				{
					InitView(idv);
				}
			}
			else
			{
				InitView(idv);
			}

			// Table and tree views allow selecting several rows; any other view, such as the card
			// view, selects one row at a time.
			if (Grid.View == GridView || Grid.View == TreeView)
			{
				Grid.SelectionMode = MultiSelectMode.MultipleRow;
			}
			else
			{
				Grid.SelectionMode = MultiSelectMode.Row;
			}

			try
			{
				_isFilterPopupModeExcel = Settings.ParametersService.FilterPopupModeExcel();
			}
			catch
			{
				_isFilterPopupModeExcel = true;
			}

			PopulateColumns();

			if (idv.ColHeadersIn2Lines)
			{
				ColumnHeadersShowIn2Lines = idv.ColHeadersIn2Lines;
			}

			var dp = new FlowDocument {FontFamily = Settings.FontFamily};
			DetailsPanelSc.Document = dp;
			dp.FontSize = 3;

			FillDetail();
            SetBarStates();
			HeaderImage = idv.HeaderImage;

			// The IDataView's filter is applied only when non-empty and is kept in
			// _idvFilterString as the initial filter.
			if (!string.IsNullOrEmpty(idv.FilterString))
			{
				_idvFilterString = idv.FilterString;
				Grid.FilterString = _idvFilterString;
			}

            
            LoadLayouts();


			// Each handler is wrapped in SafeEventHandler before it is attached, and the grid
			// handlers go on only after the grid view is chosen.
			GotFocus += new SafeEventHandler<RoutedEventArgs>(DataViewPanel_GotFocus).Handler;
            Loaded += new SafeEventHandler<RoutedEventArgs>(DataViewPanel_Loaded).Handler;
			PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DataViewPanel_PreviewKeyDown).Handler;
            PreviewMouseWheel += new SafeEventHandler<MouseWheelEventArgs>(DataViewPanel_PreviewMouseWheel).Handler;
			Unloaded += new SafeEventHandler<RoutedEventArgs>(DataViewPanel_Unloaded).Handler;

			Grid.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(Grid_PreviewKeyDown).Handler;
			Grid.PropertyChanged += new SafeEventHandler<PropertyChangedEventArgs>(Grid_PropertyChanged).Handler;
			Grid.GroupRowCollapsed += new SafeEventHandler<DevExpress.Xpf.Grid.RowEventArgs>(Grid_GroupRowCollapsed).Handler;
			Grid.GroupRowExpanded += new SafeEventHandler<DevExpress.Xpf.Grid.RowEventArgs>(Grid_GroupRowExpanded).Handler;
			Grid.SelectionChanged += new SafeEventHandler<GridSelectionChangedEventArgs>(Grid_SelectionChanged).Handler;
			Grid.PreviewKeyUp += new SafeEventHandler<KeyEventArgs>(Grid_PreviewKeyUp).Handler;
			Grid.PreviewMouseDown += new SafeEventHandler<MouseButtonEventArgs>(Grid_PreviewMouseDown).Handler;
			Grid.StartGrouping += new SafeEventHandler<RoutedEventArgs>(Grid_StartGrouping).Handler;
			Grid.EndGrouping += new SafeEventHandler<RoutedEventArgs>(Grid_EndGrouping).Handler;
			Grid.FilterChanged += new SafeEventHandler<RoutedEventArgs>(Grid_FilterChanged).Handler;
			DetailLayoutManager.DockItemClosing += new SafeEventHandler<DevExpress.Xpf.Docking.Base.ItemCancelEventArgs>(DetailLayoutManager_DockItemClosing).Handler;
			DetailLayoutManager.ShowingMenu += new SafeEventHandler<DevExpress.Xpf.Docking.Base.ShowingMenuEventArgs>(DetailLayoutManager_ShowingMenu).Handler;
			Grid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(Grid_CustomUnboundColumnData).Handler;
			DetailsPanel.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DetailsPanel_PreviewKeyDown).Handler;

            // Attached to whichever view Grid.View holds at this point, so a view set later does
            // not get this handler.
            Grid.View.UnboundExpressionEditorCreated += new SafeEventHandler<UnboundExpressionEditorEventArgs>(View_UnboundExpressionEditorCreated).Handler;

            // The transactions control is created only when the IDataView allows transactions. The
            // toggle starts checked when the IDataView asks to show them on open. Both totals
            // panels share the IDataView's caption and the PanelsHeader template.
            if (Settings.ShowTransactionsSupport())
			{
				if (idv.AllowShowTransactions)
				{
					TransactionsControl = idv.CreateTransactionsControl();
				}
				if (idv.ShowTransactionsOnOpen)
                {
                    ShowTransactionsCheckItem.IsChecked = true;
                }

				var headerTemplate = (DataTemplate)Resources["PanelsHeader"];
				TotalsPanel.Caption = idv.TransactionsPanelCaption;
				TotalsPanel.CaptionTemplate = headerTemplate;
				TotalsPanelRight.Caption = idv.TransactionsPanelCaption;
				TotalsPanelRight.CaptionTemplate = headerTemplate;
				DetailsPanel.CaptionTemplate = headerTemplate;
			}
            
			AddSelectorColumnStyle();
        }
		
		/// <summary>
		/// Converts the IDataView's conditions and adds them to the table or tree view, whichever
		/// is active; a card view gets none, and a null or empty list does nothing.
		/// </summary>
		public void AddConditionalFormattingToView()
		{
			if (IDV.ConditionalFormattingList?.Count > 0)
			{
				var conditionalFormattings = ConditionalFormattingHelper.ConvertConditions(IDV.ConditionalFormattingList);
				foreach (var condition in conditionalFormattings)
				{
						if (Grid.View == GridView)
						{
							GridView.FormatConditions.Add(condition);
						}
						else if (Grid.View == TreeView)
						{
							TreeView.FormatConditions.Add(condition);
						}
				}
			}
		}

		/// <summary>
		/// Under the Win11 theme, registers the selector style as the implicit style for every
		/// GridColumn in this panel's resources.
		/// </summary>
		private void AddSelectorColumnStyle()
		{
			if (Settings.IsWin11Theme)
				Resources.Add(typeof(GridColumn), (Style)Resources["CheckboxSelectorColumStyle"]);
		}

		/// <summary>
		/// Switches the editor to auto-complete and stores the column name in the control's Tag so
		/// the Unloaded handler can find the column again. The loop runs from the end and removes
		/// only the last context column with a blank name. Columns whose Tag is null get the
		/// Unloaded handler that writes the expression back.
		/// </summary>
		private void View_UnboundExpressionEditorCreated(object sender, UnboundExpressionEditorEventArgs e)
		{
			e.ExpressionEditorMode = DevExpress.Xpf.Editors.ExpressionEditor.ExpressionEditorMode.AutoComplete;

			var control = e.AutoCompleteExpressionEditorControl as ExpressionEditorControl;
			control.Tag = e.Column.Name;

			control.FontFamily = Settings.FontFamily;
			for (var i = control.Context.Columns.Count - 1; i >= 0; i--)
			{
				if (string.IsNullOrWhiteSpace(control.Context.Columns[i].Name))
				{
					control.Context.Columns.RemoveAt(i);
					break;
				}
			}

			if (((MyGridColumn)e.Column).Tag == null)
			{
				control.Unloaded += ExpressionControl_Unloaded;
			}
		}

		/// <summary>
		/// Looks up the edited column by the stored name and its saved definition by DataViewGroup
		/// and name. Only when a definition exists and the expression differs is it updated and
		/// stored, with the cache refreshed if it holds that name. The handler then detaches
		/// itself, so it runs once per editor.
		/// </summary>
		private void ExpressionControl_Unloaded(object sender, RoutedEventArgs e)
		{
			var control = (ExpressionEditorControl)sender;
			var unboundColumn = Grid.Columns[control.Tag.ToString()];
			var unboundColumn0 = Settings.UnboundColumnsService.Get(IDV.DataViewGroup, unboundColumn.Name);
			if (unboundColumn0 != null && unboundColumn.UnboundExpression != unboundColumn0.Expression)
			{
				unboundColumn0.Expression = unboundColumn.UnboundExpression;
				Settings.UnboundColumnsService.Store(unboundColumn0);
				if (_unboundExpressions.ContainsKey(unboundColumn0.Name))
				{
					_unboundExpressions[unboundColumn0.Name] = unboundColumn.UnboundExpression;
				}
			}
			control.Unloaded -= ExpressionControl_Unloaded;
		}

		private const string _selectedColumnName = "Selected";
		private const string _isLeafColumnName = "IsLeaf";
		/// <summary>
		/// Adds two hidden unbound Boolean columns, "Selected" and "IsLeaf", each 22 wide and kept
		/// out of the column chooser. "Selected" is fixed left, excluded from printing, and cannot
		/// be sorted, grouped, resized or moved; "IsLeaf" is read-only. Their values are not bound
		/// to data, so the grid asks for them through CustomUnboundColumnData.
		/// </summary>
		private void AddSelectionAndLeafColumn()
		{
			MyGridColumn checkCol = new MyGridColumn
			{
				Name = _selectedColumnName,
				Width = 22,
				Header = QuataVik.SME.Common.Resources.RowSelection,
				FieldName = _selectedColumnName,
				AllowPrinting = false,
				FixedWidth = true,
				UnboundType = UnboundColumnType.Boolean,
				AllowSorting = DefaultBoolean.False,
				AllowGrouping = DefaultBoolean.False,
				AllowResizing = DefaultBoolean.False,
				AllowMoving = DefaultBoolean.False,
				FilterPopupMode = FilterPopupMode.CheckedList,
				Fixed = FixedStyle.Left,
				Visible = false,
				ColumnChooserHeaderCaption = QuataVik.SME.Common.Resources.RowSelection
			};
			// ShowInColumnChooser is set after the column joins the grid, as for the second column
			// below.
			Grid.Columns.Add(checkCol);
			checkCol.ShowInColumnChooser = false;

			checkCol = new MyGridColumn
			{
				Name = _isLeafColumnName,
				Width = 22,
				Header = "",
				FieldName = _isLeafColumnName,
				ReadOnly = true,
				UnboundType = UnboundColumnType.Boolean
			};
			Grid.Columns.Add(checkCol);
			checkCol.Visible = false;
			checkCol.ShowInColumnChooser = false;
		}
		
		/// <summary>
		/// Creates the table view only on the first call and reuses it afterwards, so its five
		/// handlers are attached once; every call makes it the grid's active view. The checkbox
		/// selector is 25 wide under Win11 and 22 otherwise, and its header template follows the
		/// same theme test.
		/// </summary>
		private void InitView(IDataView idv)
		{
			if (GridView == null)
			{
				GridView = new MyTableView
				{
                    ShowCriteriaInAutoFilterRow = !_isAutoFilterRowOldStyle,
					GroupValueTemplate = (DataTemplate)Resources["GroupRowHeaderTemplate"],
					Name = "MyTableView",
					SearchPanelParseMode = DevExpress.Xpf.Editors.SearchPanelParseMode.Mixed,
					AllowFixedGroups = DefaultBoolean.True,
					AllowMergedGrouping = true,
					NavigationStyle = GridViewNavigationStyle.Row,
					UseLightweightTemplates = UseLightweightTemplates.All,
					CellStyle = (Style)Resources["CellStyle"],
					AutoFilterRowCellStyle = (Style)Resources["AutoFilterCellStyle"],
					PrintColumnHeaderStyle = (Style)Resources["PrintColumnHeaderStyle"],
					
					IDV = idv,
					DVP = this,

					IsRowCellMenuEnabled = true,
					IsTotalSummaryMenuEnabled = true,
					IsGroupPanelMenuEnabled = true,
					ShowCheckBoxSelectorColumn = true,
					CheckBoxSelectorColumnWidth = Settings.IsWin11Theme ? 25 : 22,
					ShowCheckBoxSelectorInGroupRow = true,
					AllowConditionalFormattingMenu = true,
					ShowFocusedRectangle = true,
					ShowGroupPanel = false,
					ShowGroupedColumns = true,
					ShowTotalSummary = true,
					AllowBestFit = true,
					BestFitMaxRowCount = 50,
					SearchPanelPosition = SearchPanelPosition.Column,
					SearchPanelAllowFilter = true,
					GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns,
					GroupRowStyle = (Style)Resources["GroupGridRowContentStyle"],
					RowStyle = (Style)Resources["RowStyle"],
					AllowFormatConditionFiltersMenu = false,
					AllowFixedColumnMenu = true
				};

				if (Settings.IsWin11Theme)
				{
					GridView.CheckBoxSelectorColumnHeaderTemplate = (DataTemplate)Resources["SelectorColumnHeaderWin11Template"];
				}
				else
				{
					GridView.CheckBoxSelectorColumnHeaderTemplate = (DataTemplate)Resources["SelectorColumnHeaderTemplate"];
				}

				GridView.ShowFilterPopup += new SafeEventHandler<FilterPopupEventArgs>(TableView_ShowFilterPopup).Handler;
				GridView.RowDoubleClick += new SafeEventHandler<RowDoubleClickEventArgs>(GridRow_MouseDoubleClick).Handler;
				GridView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(TableView_FocusedRowHandleChanged).Handler;
				GridView.ShowGridMenu += new SafeEventHandler<GridMenuEventArgs>(ShowTotalGridMenu).Handler;
				GridView.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(Grid_ContextMenuOpening).Handler;
			}

			Grid.View = GridView;
		}
	}
}
