/*
 * Builds the window's form at run time: each Add method creates a DevExpress control and places it
 * in the given layout group, or in the root _layoutControl when the group is null. Editors and
 * buttons first go through AddLayoutItem, which wraps the control in a LayoutItemWithRequired,
 * optionally beside a help icon. They then go through AddControl, which names the control, records
 * a ControlDescriptor in Controls, seeds the focus targets and hooks ControlValueChanged for
 * BaseEdit controls. Buttons are also collected in _addedButtons, dialog-mode grids in
 * _addedGridsWithSupportDialogMode and tab items in TabControls. The caption getter and setter
 * find controls in Controls, so they only work after AddControl has registered them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using SmartEnums_FeatureStatusTypeSE = QuataVik.SME.Core.UI.SmartEnums.FeatureStatusTypeSE;

namespace QuataVik.SME.Core.UI.PersistableObject
{

	public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, INotifyPropertyChanged where T : QuataVik.SME.Common.Models.PersistableObject, new()
	{

		/// <summary>
		/// добавить кнопку
		/// при установке glyphAlignment = Dock.Right более подходит horizontalAlignment = HorizontalAlignment.Right, 
		/// </summary>
		public SimpleButton AddSimpleButton(LayoutGroup container, double glyphHeight, double glyphWidth, string imageURI = "", string caption = "", string labelCaption = "", string tooltip = "", bool isTabStop = false, Dock glyphAlignment = Dock.Top, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double glyphToContentOffset = 0, string name = "")
		{
			// The name is set before AddControl runs, so AddControl keeps it; with the default
			// empty name, AddControl falls back to the empty data item name and the button stays
			// unnamed.
			var button = new SimpleButton {Name = name};
			LayoutItemWithRequired li = AddLayoutItem(container, button, horizontalAlignment);
			// An empty data item name is passed, so the button is registered for caption and focus
			// handling but tied to no data field; labelCaption becomes the layout item label.
			AddControl(button, labelCaption, li, "", container);
			// Only an empty or null tooltip is skipped here, whereas the split and drop-down
			// variants also skip whitespace-only tooltips.
			if (!string.IsNullOrEmpty(tooltip)) 
			{
				button.ToolTip = tooltip;
			}
			button.IsTabStop = isTabStop;
			button.Margin = new Thickness(2, 0, 0, 2);
			button.Content = caption;
			button.GlyphToContentOffset = glyphToContentOffset;
			button.Glyph = ImageService.GetImage(imageURI);
			button.GlyphHeight = glyphHeight;
			button.GlyphWidth = glyphWidth;
			button.GlyphAlignment = glyphAlignment;
			// The list is created lazily and shared by all three button builders, so it stays null
			// until the first button of any kind is added.
			if (_addedButtons == null)
			{
				_addedButtons = new List<Button>();
			}
			_addedButtons.Add(button);
			return button;
		}
	 
		/// <summary>
		/// Unlike AddSimpleButton, content and popup are fully built before the button is placed in
		/// the layout. A blank imageURI gives a text-only button; otherwise the content is an image
		/// followed by an optional caption.
		/// </summary>
		public SplitButton AddSplitButton(LayoutGroup container, string imageURI = "", string caption = "" , string labelCaption = "", string tooltip = "", bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double imgWidth = 16, double imgHeight = 16, IEnumerable<IBarItem> popupItems = null, bool showGlyphsInPopupMenu = true, string name = "")
		{
			var button = new SplitButton
						{
							Name = name, 
							IsTabStop = isTabStop, 
							ArrowPadding = new Thickness(2, 0, 2, 0)
						};
			if (!string.IsNullOrWhiteSpace(tooltip))
			{
				button.ToolTip = tooltip;
			}
			if (string.IsNullOrWhiteSpace(imageURI))
			{
				button.Content = caption;
			}
			else
			{
			 
				// Negative left and right margins (-10 and -3) pull the image panel into the
				// button's own padding so the glyph sits closer to the edges.
				var stk = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-10, 0, -3, 0)};
				stk.Children.Add(new DXImage {Source = ImageService.GetImage(imageURI), Width = imgWidth, Height = imgHeight});
				if (!string.IsNullOrWhiteSpace(caption))
				{
					// A 3-pixel left margin separates the caption from the image; a blank caption
					// leaves only the image.
					stk.Children.Add(new TextBlock{ Text = caption, Margin = new Thickness(3, 0, 0, 0) });
				}
				button.Content = stk;
			}
			// With null popupItems no popup content is set at all; otherwise items are added in
			// enumeration order to one PopupMenu, whose glyph visibility is set through the
			// BarManager attached property.
			if (popupItems != null)
			{
				var popupMenuControl = new PopupMenu();
				BarManager.SetShowGlyphsInPopupMenus(popupMenuControl, showGlyphsInPopupMenu);
				foreach (var item in popupItems)
				{
					popupMenuControl.Items.Add(item);
				}
				button.PopupContent = popupMenuControl;
			}
			LayoutItemWithRequired li = AddLayoutItem(container, button, horizontalAlignment);
			AddControl(button, labelCaption, li, "", container);
			if (_addedButtons == null)
			{
				_addedButtons = new List<Button>();
			}

			_addedButtons.Add(button);
			return button;
		}

		/// <summary>
		/// добавить кнопку с выпадающим меню
		/// </summary>
		/// <param name="imageURI">картинка</param>
		/// <param name="caption">заголовк кнопки</param>
		/// <param name="labelCaption">текст для лэйбла</param>
		/// <param name="tooltip">текст всплывающей подсказки для кнопки</param>
		/// <param name="isTabStop">возможно ли переключение таба</param>
		/// <param name="horizontalAlignment">выравнивание</param>
		/// <param name="imgWidth">ширина картинки</param>
		/// <param name="imgHeight">длина картинки</param>
		/// <param name="popupItems">выпадающий список</param>
		/// <param name="showGlyphsInPopupMenu">показывать ли картинки в составе кнопки с выпадающим меню</param>
		public DropDownButton AddDropDownButton(LayoutGroup container, string imageURI = "", string caption = "", string labelCaption = "", string tooltip = "", bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, double imgWidth = 16, double imgHeight = 16, IEnumerable<IBarItem> popupItems = null, bool showGlyphsInPopupMenu = true)
		{
			// Same construction as AddSplitButton but with no name parameter, so AddControl leaves
			// the button unnamed because the data item name is empty.
			var button = new DropDownButton() { IsTabStop = isTabStop, ArrowPadding = new Thickness(2, 0, 2, 0) };      // некрасивая рамка и настройка для DXImage
			if (!string.IsNullOrWhiteSpace(tooltip))
			{
				button.ToolTip = tooltip;
			}
			if (string.IsNullOrWhiteSpace(imageURI))
			{
				button.Content = caption;
			}
			else
			{

				var stk = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(-10, 0, -3, 0) };
				stk.Children.Add(new DXImage { Source = ImageService.GetImage(imageURI), Width = imgWidth, Height = imgHeight });
				if (!string.IsNullOrWhiteSpace(caption))
				{
					stk.Children.Add(new TextBlock { Text = caption, Margin = new Thickness(3, 0, 0, 0) });
				}
				button.Content = stk;
			}
			if (popupItems != null)
			{
				var popupMenuControl = new PopupMenu();
				BarManager.SetShowGlyphsInPopupMenus(popupMenuControl, showGlyphsInPopupMenu);
				foreach (IBarItem item in popupItems)
				{
					popupMenuControl.Items.Add(item);
				}
				button.PopupContent = popupMenuControl;
			}
			LayoutItemWithRequired li = AddLayoutItem(container, button, horizontalAlignment);
			AddControl(button, labelCaption, li, "", container);
			if (_addedButtons == null)
			{
				_addedButtons = new List<Button>();
			}

			_addedButtons.Add(button);
			return button;
		}

		/// <summary>
		/// Linear search by reference over the registered descriptors; the first match wins, and an
		/// unregistered control throws InvalidOperationException.
		/// </summary>
		protected string Get_ControlCaption(Control myControl)
		{
			foreach (ControlDescriptor cd in Controls)
			{
				if (cd.Control == myControl)
				{
					return cd.Caption;
				}
			}
			throw new InvalidOperationException("Invalid control");
		}

		/// <summary>
		/// Updates both the descriptor caption and the visible layout label. Controls registered
		/// without a layout item, such as grids from AddGrid, only get the descriptor caption
		/// changed.
		/// </summary>
		protected void Set_ControlCaption(Control myControl, string value)
		{
			foreach (ControlDescriptor cd in Controls)
			{
				if (cd.Control == myControl)
				{
					cd.Caption = value;
					if (cd.LayoutItem != null) cd.LayoutItem.Label = value;
					return;
				}
			}
			throw new InvalidOperationException("Invalid control");
		}

		/// <param name="helpText">Всплывающий текст с подсказкой (пока для комбобоксов и боксов с выпадающим списком)</param>
		public DropDownCommentControl AddDropDownCommentControl(LayoutGroup container, FieldDefinition fieldDefinition, IDropDownView idv, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
		{
			// The cast throws InvalidCastException for any definition that is not a
			// StringFieldDefinition. The field name is used as the data item name, and the control
			// name replaces dots, e.g. "Customer.Code" becomes "Customer_Code".
			var stringFieldDefinition = (StringFieldDefinition)fieldDefinition;
			return AddDropDownCommentControl(container, stringFieldDefinition.Caption, stringFieldDefinition.IsRequired,
											 idv, stringFieldDefinition.Length, horizontalAlignment,
											 stringFieldDefinition.Name, stringFieldDefinition.Name.Replace('.', '_'), isNew, helpText);
		}

		/// <param name="helpText">Всплывающий текст с подсказкой (пока для комбобоксов и боксов с выпадающим списком)</param>
		protected DropDownCommentControl AddDropDownCommentControl(LayoutGroup container, string caption, bool isRequired, IDropDownView idv, short length = 50, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
		{
			var dd = new DropDownCommentControl {Name = name}; 
			// A non-empty helpText makes AddLayoutItem put the layout item and a help icon side by
			// side in their own horizontal group.
			LayoutItemWithRequired li = AddLayoutItem(container, dd, horizontalAlignment, isNew, helpText);
			AddControl(dd, caption, li, dataItemName, container);
			CommonEventHandlers.AddIsRequiredBinding(dd, li);
			// The effective required flag comes from GetIsRequired, given the control name and the
			// definition's flag, after the required binding to the layout item is attached.
			dd.IsRequired = GetIsRequired(name, isRequired);
			dd.DataView = idv;
			dd.MaxLength = length;
			dd.MinWidth = 5;			
			dd.Owner = this;
			dd.Text = "";
			// A fixed width from the field length is applied only when not stretching; a stretched
			// control fills its layout cell instead.
			if (horizontalAlignment != HorizontalAlignment.Stretch)
			{
				dd.Width = SizeCalculator.WidthForString(length);
			}
			// The inner code editor, not the composite control, is what gets registered for tab
			// validation.
			TabValidationHelper.RegisterControl(dd.InnerCodeEdit);
			// Browsing and value changes are routed to the window's drop-down handlers; the value
			// handler is wrapped in SafeEventHandler.
			dd.BrowseEnd += DropDownBrowseEnd;
			dd.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DropDownValueChanged).Handler;
			return dd;
		}

		/// <param name="helpText">Всплывающий текст с подсказкой (пока для комбобоксов и боксов с выпадающим списком)</param>
		public ComboBoxEditExt AddComboBoxControl(LayoutGroup container, FieldDefinition definition, IEnumerable<string> itemsSource, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
		{
			// Same cast rule as the drop-down overload: a non-string definition throws
			// InvalidCastException.
			var stringFieldDefinition = (StringFieldDefinition)definition;

			return AddComboBoxControl(container, stringFieldDefinition.Caption, stringFieldDefinition.Length, stringFieldDefinition.IsRequired, itemsSource, horizontalAlignment,
									  stringFieldDefinition.Name, stringFieldDefinition.Name.Replace('.', '_'), isNew, helpText);

		}

		/// <param name="helpText">Всплывающий текст с подсказкой (пока для комбобоксов и боксов с выпадающим списком)</param>
		public ComboBoxEditExt AddComboBoxControl(LayoutGroup container, string caption, short length, bool isRequired, IEnumerable<string> itemsSource, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
		{
			var comboBoxEdit = new ComboBoxEditExt{Name = name};
			LayoutItemWithRequired li = AddLayoutItem(container, comboBoxEdit, horizontalAlignment, isNew, helpText);
			AddControl(comboBoxEdit, caption, li, dataItemName, container);
			CommonEventHandlers.AddIsRequiredBinding(comboBoxEdit, li);			
			comboBoxEdit.IsRequired = GetIsRequired(name, isRequired);
			comboBoxEdit.MaxLength = length;
			comboBoxEdit.MinWidth = 5;
			// The items source is assigned by reference as given; the combo keeps whatever
			// collection the caller passes.
			comboBoxEdit.ItemsSource = itemsSource;
			if (horizontalAlignment != HorizontalAlignment.Stretch)
			{
				comboBoxEdit.Width = SizeCalculator.WidthForString(length);
			}
			TabValidationHelper.RegisterControl(comboBoxEdit);

			return comboBoxEdit;
		}

		public PopupColorEditExt AddColorControl(LayoutGroup container, string caption, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string name = "", bool isNew = false, string helpText = "")
		{
			var colorEdit = new PopupColorEditExt { Name = name };
			LayoutItemWithRequired li = AddLayoutItem(container, colorEdit, horizontalAlignment, isNew, helpText);
			AddControl(colorEdit, caption, li, "", container);
			// Color editors get a read-only binding to the layout item instead of a required
			// binding, and no IsRequired value is set.
			CommonEventHandlers.AddIsReadonlyBinding(colorEdit, li);			
			if (horizontalAlignment != HorizontalAlignment.Stretch)
			{
				// The width is that of a nine-character string regardless of the current value.
				colorEdit.Width = SizeCalculator.WidthForString(9);
			}
			// Color changes reuse DropDownValueChanged, the same handler the drop-down comment
			// control uses.
			colorEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DropDownValueChanged).Handler;
			TabValidationHelper.RegisterControl(colorEdit);

			return colorEdit;
		}

		public ImageEdit AddImageControl(LayoutGroup container, double height = 120, double width = 120,
										 bool isTabStop = false, bool showBorder = true, bool showMenu = true,
										 ShowMenuMode showMenuMode = ShowMenuMode.Always,
										 ShowLoadDialogOnClickMode showLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Always,
										 Stretch stretch = Stretch.Uniform, VerticalAlignment verticalAlignment = VerticalAlignment.Top, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string name = "")
		{
			// Every display and loading option is set in the initializer, before the control is
			// placed in the layout.
			var imgControl = new ImageEdit {Name = name, ShowMenu = showMenu, ShowMenuMode = showMenuMode, ShowLoadDialogOnClickMode = showLoadDialogOnClickMode,IsTabStop = isTabStop, Height = height, Width = width, Stretch = stretch, ShowBorder = showBorder };
			LayoutItemWithRequired li = AddLayoutItem(container, imgControl, horizontalAlignment);
			// AddLayoutItem has just forced the control itself to vertical center, so the
			// requested alignment is applied to the layout item instead.
			li.VerticalAlignment = verticalAlignment;
			// The image gets an empty label and no data item name.
			AddControl(imgControl, "", li, "", container);			
			return imgControl;
		}

		public DocumentGridControl AddGrid(LayoutGroup container, GridDefinition gridDefinition, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, bool isSupportDialogMode = false)
		{
			// The definition name is passed both as the data item name and, with dots replaced by
			// underscores, as the control name.
			return AddGrid(container, gridDefinition.Caption, horizontalAlignment, verticalAlignment, isSupportDialogMode, gridDefinition.Name, gridDefinition.IsRequired, gridDefinition.Name.Replace('.', '_'));
		}

		public DocumentGridControl AddGrid(LayoutGroup container, string caption, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, bool isSupportDialogMode = false, string dataItemName = "", bool isRequired = false, string name = "")
		{
			// Grids bypass AddLayoutItem: the grid is added directly to the container, so it has
			// no label, and the caption is shown only through Caption and ToolTip.
			var grid = new DocumentGridControl(isSupportDialogMode);
			if (container == null)
			{
				_layoutControl.Children.Add(grid);
			}
			else
			{
				container.Children.Add(grid);
			}
			grid.HorizontalAlignment = horizontalAlignment;			
			grid.VerticalAlignment = verticalAlignment;			
			grid.Owner = this;
			grid.ToolTip = caption;
			grid.Caption = caption;
			// Status-bar updates, Escape and Ctrl+Enter from the grid are forwarded to the window;
			// the last two are wrapped in SafeEventHandler.
			grid.WriteToStatusBarForCurrentRow += WriteToStatusBarForCurrentRow;
			grid.EscapePressed += new SafeEventHandler<EventArgs>(OnGridEscapePressed).Handler;
			grid.ControlEnterPressed += new SafeEventHandler<EventArgs>(OnGridControlEnterPressed).Handler;
			// The name is assigned before AddControl, so AddControl keeps it unless it is blank.
			grid.Name = name;

			grid.IsRequired = isRequired;
			// A null layout item is passed, so AddControl sets no label for the grid.
			AddControl(grid, caption, null, dataItemName, container);
			TabValidationHelper.RegisterControl(grid);
			// Only grids created with dialog-mode support are tracked, in a list created on first
			// use.
			if (isSupportDialogMode)
			{
				if (_addedGridsWithSupportDialogMode == null)
				{
					_addedGridsWithSupportDialogMode = new List<DocumentGridControl>();
				}
				_addedGridsWithSupportDialogMode.Add(grid);
			}
			// Cell edits are hooked on the grid's view rather than on the grid, after registration
			// is complete.
			grid.View.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(GridCellValueChanged).Handler;
			return grid;
		}

		/// <summary>
		/// добавить бэнд (группу колонок) к гриду
		/// </summary>
		/// <param name="caption">видимый заголовок на гриде</param>
		public GridControlBand AddGridBand(DocumentGridControl grid, string name, string caption = "")
		{
			// Bands are appended to the view's grid, so the order of calls decides the order of
			// the bands.
			var gridControlBand = new GridControlBand { Name = name, Header = caption, Visible = true };
			grid.View.Grid.Bands.Add(gridControlBand);

			return gridControlBand;
		}

		/// <param name="helpText">Всплывающий текст с подсказкой (пока для комбобоксов и боксов с выпадающим списком)</param>
		protected internal LayoutItemWithRequired AddLayoutItem(LayoutGroup container, Control myControl, HorizontalAlignment horizontalAlignment, bool isNew = false, string helpText = "")
		{
			// Every control passed in is forced to vertical centering inside its layout item.
			myControl.VerticalAlignment = VerticalAlignment.Center;

			var li = new LayoutItemWithRequired(isNew) { HorizontalAlignment = horizontalAlignment, Content = myControl };

			LayoutGroup stackPanel = null;
			// With help text, both the layout item and a 16x16 help icon carrying the text as
			// tooltip go into a horizontal group. That group, not the item, is added to the
			// container, yet the item is still returned so callers can set its label and bindings.
			if (!string.IsNullOrWhiteSpace(helpText))
			{
				stackPanel = new LayoutGroup {Orientation = Orientation.Horizontal};
				var helpImage = new DXImage() {Margin = new Thickness(10, 0, 0, 0), Source = ImageService.GetImage("help_16.svg"), Width = 16, Height = 16, ToolTip = helpText};
				stackPanel.Children.Add(li);
				stackPanel.Children.Add(helpImage);
			}

			// A null container means the root layout control, the same rule every Add method
			// follows.
			if (container == null)
			{
				if (stackPanel == null)
				{
					_layoutControl.Children.Add(li);
				}
				else
				{
					_layoutControl.Children.Add(stackPanel);
				}
			}
			else
			{
				if (stackPanel == null)
				{
					container.Children.Add(li);
				}
				else
				{
					container.Children.Add(stackPanel);
				}
			}
			return li;
		}

		/// <summary>
		/// Создать и добавить группу интерфейсных элементов
		/// стандартные параметры группы:
		/// LayoutGroupView view = LayoutGroupView.GroupBox,
		/// Orientation orientation = Orientation.Vertical,
		/// </summary>
		/// <param name="orientation">вертикальное или горизонтальное расположение элементов в группе</param>
		/// <param name="header">заголовок группы</param>
		public LayoutGroupExt AddLayoutGroup(LayoutGroup container = null, LayoutGroupView view = LayoutGroupView.GroupBox, Orientation orientation = Orientation.Vertical, string header = "")
		{
			// A blank header leaves the group without a header.
			var lgp = new LayoutGroupExt {View = view, Orientation = orientation};
			if (!string.IsNullOrWhiteSpace(header))
			{
				lgp.Header = header;
			}
			if (container == null)
			{
				_layoutControl.Children.Add(lgp);
			}
			else
			{
				container.Children.Add(lgp);
			}
			return lgp;
		}

		public DXTabControl AddTabControl(LayoutGroup container = null)
		{
			var tabControl = new DXTabControl();
			// The first tab control created becomes the general tab control; later ones never
			// replace it.
			if (_generalTabControl == null)
			{
				_generalTabControl = tabControl;
			}
			if (container == null)
			{
				_layoutControl.Children.Add(tabControl);
			}
			else
			{
				container.Children.Add(tabControl);
			}
			return tabControl;
		}

		public LayoutGroup AddTabbedGroup(DXTabControl tc, string header, string name = "", string prefix="Tab", SmartEnums_FeatureStatusTypeSE featureStatus = null)
		{
			var ti = new DXTabItem();
			tc.Items.Add(ti);
			ti.Header = header;

			// Only a non-null status other than Regular is stored in Tag, so regular tabs keep a
			// null Tag.
			if (featureStatus != null && featureStatus != QuataVik.SME.Core.UI.SmartEnums.FeatureStatusTypeSE.Regular)
			{
				ti.Tag = featureStatus;
			}

			if (!string.IsNullOrWhiteSpace(name))
			{
				// For example, name "Main" with the default prefix gives "Tab_Main", a blank
				// prefix gives "Main", and a blank name leaves the tab unnamed.
				ti.Name = string.IsNullOrWhiteSpace(prefix) ? name : prefix + "_" + name;
			}
			ti.HeaderTemplate = (DataTemplate) Settings.GenericResources["TabHeader"];
			// PreviewKeyDown tunnels, so this handler sees Enter before any control inside the tab
			// does.
			ti.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(OnKeyDownEnterMoveNextTabItem).Handler;
			// The returned layout control is the container callers pass to later Add calls to fill
			// this tab.
			var all = new LayoutControl
			{
				// отрицательные отступы завязаны на текущий дефаултный стиль темы, чтобы слегка исправить визуальные дыры по краям
				Margin = Settings.IsWin11Theme ? new Thickness(-8,-8, -8, -8) :  new Thickness(-15, -15, -15, -15),
				Orientation = Orientation.Vertical
			};

			ti.Content = all;
			TabControls.Add(ti);

			return all;
		}

		/// <summary>
		/// Plain Enter on a tab whose content holds no keyboard focus moves focus to the first
		/// element and swallows the key. When focus is already inside, Enter passes through
		/// untouched. The content cast holds for tabs built by AddTabbedGroup; other content would
		/// throw InvalidCastException.
		/// </summary>
		public void OnKeyDownEnterMoveNextTabItem(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
			{
				if (sender is DXTabItem ti)
				{
					if (!((LayoutGroup)ti.Content).IsKeyboardFocusWithin)
					{
						ti.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// The central registration step every builder calls, and what the caption getter and
		/// setter rely on to find a control.
		/// </summary>
		protected void AddControl(Control control, string caption, LayoutItemWithRequired li, string dataItemName = "", LayoutGroup container = null)
		{
			// A blank name falls back to the data item name with dots replaced, e.g. "Order.Date"
			// becomes "Order_Date"; an empty data item name leaves the name empty.
			if (string.IsNullOrWhiteSpace(control.Name))
			{
				control.Name = dataItemName.Replace('.', '_');
			}
			var cd = new ControlDescriptor
					 {
						 Control = control,
						 Caption = caption,
						 LayoutItem = li,
						 Name = control.Name,
						 DataItemName = dataItemName,
					 };
			// Grids pass no layout item, so only controls placed through AddLayoutItem get a
			// visible label.
			if (li != null)
				li.Label = caption;
			Controls.Add(cd);
			// Both focus targets are set only while still null, so the first control registered
			// wins both.
			if (_setFocusOnActivation == null)
			{
				_setFocusOnActivation = control;
			}
			if (_setFocusAfterInvalidSave == null)
			{
				_setFocusAfterInvalidSave = control;
			}
			// Every BaseEdit editor reports changes to ControlValueChanged through
			// SafeEventHandler, in addition to any handler its own builder attaches.
			if (control is BaseEdit baseEdit)
			{
				baseEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ControlValueChanged).Handler;
			}
		}
	}
}
