/*
 * Edits one discount directory record in a WPF window. ConstructUI builds the layout once,
 * LoadDataToControls copies the stored record in PO into the controls, and FillDocument copies the
 * controls back into PO before saving. The usage-method drop-down controls which application
 * fields are shown and required. The condition-type drop-down controls the condition limit's mask
 * and the accumulation fields, and both work through EditValueChanged handlers. The discount scale
 * lives in an observable collection of nested row objects bound to a grid. Per-weekday time
 * windows live in a dictionary keyed 1 to 7, which a modal dialog edits and a summary text block
 * displays.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Constants;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.DropDown;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core;
using DevExpress.XtraEditors.DXErrorProvider;
using QuataVik.SME.Trade.Client.Data.Directories;
using Segments = QuataVik.SME.Trade.UI.DropDown.Segments;

 namespace QuataVik.SME.Trade.UI.Directories;

[DirectoryDocumentWindow(4)]
public partial class DiscountDocumentWindow : DirectoryDocumentWindow<Common.Models.Directories.Discount>
{
   public partial class DiscountScaleRow: DocumentGridRow
   {
      /// <summary>
      /// The toolkit generates a public BeginAmount property with change notification from this
      /// field. The grid column and the copy code in LoadDataToControls and FillDocument work
      /// through that generated property, not the field.
      /// </summary>
      [ObservableProperty]
      private decimal beginAmount;

      /// <summary>
      /// Upper bound of the amount band. DiscountScaleGrid_AddingRow reuses the last row's value as
      /// the next row's BeginAmount.
      /// </summary>
      [ObservableProperty]
      private decimal endAmount;

      /// <summary>
      /// Percent applied inside this band. ValidatePercent checks it against 100.
      /// </summary>
      [ObservableProperty]
      private decimal discountScalePercent;
      
      /// <summary>
      /// A static constructor runs once per type, so the validator is registered a single time for
      /// every DiscountScaleRow instead of once per row.
      /// </summary>
      static DiscountScaleRow()
      {
         // Maps the "Percent" key to ValidatePercent and casts the base DocumentGridRow back to
         // this row type before the check.
         RegisterPropertyValidators(typeof(DiscountScaleRow), false, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
         {
            {"Percent", (row, info) => ValidatePercent((DiscountScaleRow)row, info)}
         });
      }
      
      /// <summary>
      /// Raises a critical error only when the scale percent is above 100. For example, 120 becomes
      /// a critical error with the PercentLessHundred text, while exactly 100 passes. Only the
      /// upper bound is checked here.
      /// </summary>
      private static void ValidatePercent(DiscountScaleRow row, ErrorInfo info)
      {
         // An info already marked critical is left untouched, so an earlier critical message is
         // not overwritten by this one.
         if (info.ErrorType != ErrorType.Critical && row.DiscountScalePercent > 100M)
         {
            info.ErrorType = ErrorType.Critical;
            info.ErrorText = SME.Common.Resources.PercentLessHundred;
         }
      }
   }
   
   #region Fields

   /// <summary>
   /// Gets keyboard focus when the window opens for editing, through OnEdit, and is blanked by
   /// OnNewAfterSave.
   /// </summary>
   private TextEditExt _name;
   private DropDownControl _discountGroup;

   private DateEditControl _dateStart;
   private DateEditControl _dateEnd;
   
   private CheckEditExt _isActive;

   /// <summary>
   /// Priority uses a spin editor built by hand in ConstructUI, not a definition-driven control, so
   /// its layout item is created and kept separately.
   /// </summary>
   private LayoutItemWithRequired _priorityLayoutItem;
   /// <summary>
   /// Limited to whole numbers from 0 to 99 by the editor, so the byte cast in FillDocument always
   /// fits.
   /// </summary>
   private SpinEditExt _prioritySpinEdit;

   private DropDownControl _storage;

   private DropDownControl _docType;
   private DropDownControl _useType;

   private DropDownControl _giftGood;

   /// <summary>
   /// These four numeric editors are shown, hidden and made required by UseType_EditValueChanged
   /// through their parent layout items.
   /// </summary>
   private PopupCalcEditExt _discountPercent;
   private PopupCalcEditExt _discountAmount;
   private PopupCalcEditExt _giftQuantity;
   private PopupCalcEditExt _giftDiscountPercent;

   private CheckEditExt _isDistrInProportion;
   private CheckEditExt _isMultiple;
   private CheckEdit _selectGift;

   private DropDownControl _discountPriceType;

   private MemoEditControl _message;

   /// <summary>
   /// Layout item for the include/exclude combo of the application segment. It is collapsed
   /// together with the segment drop-down, its button and the hint row when usage code "6" is
   /// chosen.
   /// </summary>
   private LayoutItemWithRequired _segmentLayoutItem;
   private DropDownControl _segmentDropDown;
   private ComboBoxExt _segmentNegation;
   private Button _openList;
   
   /// <summary>
   /// Hint row holding an icon and _segmentInfo. SegmentNegation_SelectionChanged swaps its text
   /// between the include and exclude wording.
   /// </summary>
   private LayoutGroup _segmentInformation;

   /// <summary>
   /// Changing this drop-down resets the condition limit to zero and picks a new limit mask in
   /// ConditionType_EditValueChanged.
   /// </summary>
   private DropDownControl _conditionType;
   private PopupCalcEditExt _conditionLimit;
   private DateEditControl _conditionDateStart;
   private DateEditControl _conditionDateEnd;
   private CheckEditExt _conditionIncludeCurrentSale;
   
   private DropDownControl _conditionPartnerGroup;
   
   private CheckEditExt _isBirthDayDiscount;
   /// <summary>
   /// Both birthday day-count editors start read-only with their layout items collapsed. Only
   /// IsBirthDayDiscount_EditValueChanged unlocks and shows them.
   /// </summary>
   private SpinEditExt _beforBDaySpinEdit;
   private SpinEditExt _afterBDaySpinEdit;
   private LayoutItemWithRequired _beforBDayLayoutItem;
   private LayoutItemWithRequired _afterBDayLayoutItem;

   /// <summary>
   /// One horizontal row holds the use-days-and-hours check box, the "..." button that opens the
   /// dialog, and the summary text.
   /// </summary>
   private LayoutGroup _conditionDaysHoursLayoutGroup;
   private CheckEditExt _conditionDaysHoursCheckEdit;
   private Button _conditionDaysHoursButton;
   private TextBlock _conditionDaysHoursTextBlock;
   /// <summary>
   /// Saved per-day time windows keyed by day numbers 1 to 7. The dialog reads and writes it,
   /// ConditionDaysHours_Change summarizes it, and FillDocument hands this same instance to
   /// PO.DiscountCondition.DaysHours.
   /// </summary>
   private Dictionary<int, Common.Models.Directories.Discount.ConditionDaysAndHours> _daysHoursConditionDictionary;
   /// <summary>
   /// Controls of the most recently opened days-and-hours dialog, keyed by the same day numbers. It
   /// is cleared and rebuilt on every opening and scanned by Active_Edit.
   /// </summary>
   private Dictionary<int, DaysHoursDiscountControls> _daysHoursControlsDictionary;

   private CheckEditExt _useExtenstion;
   private LayoutItemWithRequired _conditionSegmentLayoutItem;
   private DropDownControl _conditionSegmentDropDown;
   private ComboBoxExt _conditionSegmentNegation;
   private Button _conditionSegmentOpenList;
   private MemoEditControl _description;
   
   /// <summary>
   /// Hint row under the usage method. It is shown only for usage codes "1", "2" and "3", each with
   /// its own resource text.
   /// </summary>
   private LayoutGroup _informationLayoutGroup;
   private TextBlock _informationTextBlock;

   private TextBlock _segmentInfo;
   /// <summary>
   /// Hint row under the condition type, shown only for condition code "2".
   /// </summary>
   private LayoutGroup _conditionInformation;
   private TextBlock _conditionInfo;
   
   /// <summary>
   /// Holds the condition period dates and the include-current-sale flag. It is visible only for
   /// condition code "2", and FillDocument saves these fields only for the accumulative sale sum
   /// type.
   /// </summary>
   private LayoutGroup _accumulative;

   private DocumentGridControl _discountScaleGrid;
   private TableView _discountScaleTableView;
   /// <summary>
   /// Backing collection for the scale grid. The grid add and duplicate handlers append to it,
   /// LoadDataToControls refills it, and FillDocument copies it into PO.DiscountScale only for
   /// usage code "2".
   /// </summary>
   private ObservableCollection<DiscountScaleRow> _discountScale;
   #endregion
   
   protected override double WidthValue { get; } = 780;
   protected override double HeightValue { get; } = 700;
   
   #region Constructors

   /// <summary>
   /// Passes no record to the base window.
   /// </summary>
   public DiscountDocumentWindow() : base()
   {
   }

   /// <summary>
   /// Opens the window on the discount record passed to the base.
   /// </summary>
   public DiscountDocumentWindow(Common.Models.Directories.Discount doc)
      : base(doc)
   {
   }
   
   #endregion

   #region Override Methods

   /// <summary>
   /// Creates every control in display order and attaches the change handlers. Every field used by
   /// the handlers, LoadDataToControls and FillDocument is assigned here, so this has to run before
   /// any of them.
   /// </summary>
   protected override void ConstructUI()
   {
      base.ConstructUI();

      // A horizontal group keeps the code and the active flag on one line.
      var lg01 = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
      
      _code = AddButtonEditControl(lg01, Definition.Fields["Code"]);
      // The magic button on the code editor is labelled by the CodeNextNumbers tooltip text.
      _code.AllowMagicButton = true;
      _code.MagicToolTip = SME.Common.Resources.CodeNextNumbers;
      _isActive = AddBooleanControl(lg01, Definition.Fields["IsActive"]);
      
      _name = AddStringControl(null, Definition.Fields["Name"], HorizontalAlignment.Stretch);
      
      _discountGroup = AddDropDownControl(null, Definition.Fields["DiscountGroupCode"], new DropDown.DiscountGroups(""), false, true);
      
      var lg02 = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal);
      
      _dateStart = AddDateControl(lg02, Definition.Fields["StartDate"]);
      _dateEnd = AddDateControl(lg02, Definition.Fields["EndDate"]);
      _dateEnd.Name = "Discount_Period_End";
      
      // The spin editor is created here rather than from Definition.Fields: whole-number steps
      // from 0 to 99 with a starting value of 0. It is then wrapped in its own layout item and
      // registered through AddControl with the Priority caption.
      _prioritySpinEdit = new SpinEditExt
      {
         IsFloatValue = false,
         MinValue = 0,
         MaxValue = 99,
         IsReadOnly = false,
         MinWidth = 50,
         EditValue = 0,
         Value = 0,
         Name = "Priority"
      };
      _priorityLayoutItem = AddLayoutItem(null, _prioritySpinEdit, System.Windows.HorizontalAlignment.Left);
      AddControl(_prioritySpinEdit, Common.Resources.Priority, _priorityLayoutItem);
      
      _docType = AddSmartEnumDropDownControl(null, Definition.Fields["DiscountDocType"], false, true);
      _storage = AddDropDownControl(null, Definition.Fields["Storage"], new Storages(), false, true);
      
      // Group box holding everything about how the discount is applied. UseType_EditValueChanged
      // shows and hides its children.
      var lg04 = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical, Common.Resources.Application);
      lg04.HorizontalAlignment = HorizontalAlignment.Stretch;
      
      
      _useType = AddDropDownControl(lg04, Definition.Fields["UseType"], new SmartEnum(typeof(UsageMethodsSE)), false, true, HorizontalAlignment.Stretch);
      // From here on, every change of usage method reruns the show-and-require logic.
      _useType.EditValueChanged += UseType_EditValueChanged;
      // Starts with the GoodsFilter list. Usage code "10" switches it to Complects, and code "9"
      // switches it back.
      _giftGood = AddDropDownControl(lg04, Definition.Fields["GiftGoodCode"], new GoodsFilter(), false, true, HorizontalAlignment.Stretch);

      _informationTextBlock = new TextBlock
      {
         Text = string.Empty,
         Foreground = ColorsAS.Foreground.BlueBrush,
         TextWrapping = TextWrapping.Wrap,
         FontWeight = FontWeights.Thin
      };

      // Each hint row gets its own DXImage, created again for the segment and condition hint rows
      // below, because a WPF element can have only one visual parent.
      DXImage imgInformation = new DXImage { Width = 16, Height = 16, Source = ImageService.GetImage("information_16.svg") };

      _informationLayoutGroup = AddLayoutGroup(lg04, LayoutGroupView.Group, Orientation.Horizontal);
      _informationLayoutGroup.Height = 20;
      _informationLayoutGroup.Padding = new Thickness(12, 2, 0, 2);
      
      _informationLayoutGroup.Children.Add(imgInformation);
      _informationLayoutGroup.Children.Add(_informationTextBlock);
      
      
      // Scale grid with three number columns of width 200 and a fixed view height of 120. Its
      // ItemsSource is assigned only in LoadDataToControls.
      _discountScaleGrid = AddGrid(lg04, Definition.Grids["DiscountScale"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
      _discountScaleTableView = _discountScaleGrid.View;
      _discountScaleGrid.View.Height = 120;
      _discountScaleGrid.AddNumberColumn(Definition.Grids["DiscountScale"].Columns["BeginAmount"]).Width = 200;
      _discountScaleGrid.AddNumberColumn(Definition.Grids["DiscountScale"].Columns["EndAmount"]).Width = 200;
      _discountScaleGrid.AddNumberColumn(Definition.Grids["DiscountScale"].Columns["DiscountScalePercent"]).Width = 200;
      _discountScale = [];
      // New and duplicated grid rows are added to _discountScale by these handlers, which also
      // report the row's index back to the grid.
      _discountScaleGrid.AddingRow += DiscountScaleGrid_AddingRow;
      _discountScaleGrid.DuplicatingRow += DiscountScaleGrid_DuplicatingRow;
      
      _discountPercent = AddNumericControl(lg04, Definition.Fields["Percent"], true);
      
      _discountAmount = AddNumericControl(lg04, Definition.Fields["Amount"], true);
      var lgp = AddLayoutGroup(lg04, LayoutGroupView.Group, Orientation.Horizontal);
      _giftQuantity = AddNumericControl(lgp, Definition.Fields["GiftQuantity"], true);
      _giftDiscountPercent = AddNumericControl(lgp, Definition.Fields["GiftDiscountPercent"], true);
      _giftDiscountPercent.Name = "GiftDiscountPercent";
      _selectGift = AddBooleanControl(lg04, Definition.Fields["SelectGift"]);
      _isDistrInProportion = AddBooleanControl(lg04, Definition.Fields["IsDistrInProportion"]);
      _isMultiple = AddBooleanControl(lg04, Definition.Fields["IsMultiple"]);
      
      _discountPriceType = AddDropDownControl(lg04, Definition.Fields["PriceType"], new DropDown.PriceTypes(""), false, true);
      
      _message = AddMemoControl(lg04, Definition.Fields["Message"]);
      
      // Item template shared by both include/exclude combos. It is built in code as a vertical
      // StackPanel with one TextBlock whose text and tooltip are both bound to Name.
      var dataTemplate = new DataTemplate(typeof(CodeName));
      
      var stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));
      stackPanelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
      var firstTextBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
      firstTextBlockFactory.SetBinding(TextBlock.TextProperty, new Binding("Name"));
      firstTextBlockFactory.SetBinding(ToolTipProperty, new Binding("Name"));
      
      stackPanelFactory.AppendChild(firstTextBlockFactory);
      
      dataTemplate.VisualTree = stackPanelFactory;

      // Item order matters: index 0 is Include and index 1 is Exclude. SegmentNegation is saved as
      // SelectedIndex equal to 1 and restored the same way. Both negation combos share this one
      // list and template.
      List<CodeName> clIncluse = [
         new CodeName{Code = "0", Name = Common.Resources.Include},
         new CodeName{Code = "1", Name = Common.Resources.Exclude}
      ];
      var lg09 = AddLayoutGroup(lg04, LayoutGroupView.Group, Orientation.Horizontal);
      
      _segmentNegation = new ComboBoxExt{ ItemsSource = clIncluse, Width = 90, ItemTemplate = dataTemplate, Name = "Segment_Negation"};
      _segmentLayoutItem = AddLayoutItem(lg09, _segmentNegation, System.Windows.HorizontalAlignment.Left);
      AddControl(_segmentNegation, Common.Resources.Segment, _segmentLayoutItem);
      // Only the application combo has this handler, which swaps the hint text below it. The
      // condition combo has no hint of its own.
      _segmentNegation.SelectionChanged += SegmentNegation_SelectionChanged;
      _segmentDropDown = AddDropDownControl(lg09, Definition.Fields["Segment"], new Segments(), false, false);
      _segmentDropDown.Name = "Segment_Application";
      // The open-list button shows the goods of the chosen application segment and does nothing
      // while no segment is chosen.
      _openList = AddButton(lg09, null, Common.Resources.OpenList, null, Common.Resources.OpenList);
      _openList.Click += OpenList_Click;
      
      _segmentInfo = new TextBlock
      {
         Text = Common.Resources.SegmentInformation,
         Foreground = ColorsAS.Foreground.BlueBrush,
         TextWrapping = TextWrapping.Wrap,
         FontWeight = FontWeights.Thin
      };
      
      imgInformation = new DXImage { Width = 16, Height = 16, Source = ImageService.GetImage("information_16.svg") };
      
      _segmentInformation = AddLayoutGroup(lg04, LayoutGroupView.Group, Orientation.Horizontal);
      _segmentInformation.MinHeight = 16;
      // The hint row's height is pinned to its 16-unit minimum, and the bottom padding of 28 adds
      // the space beneath it.
      _segmentInformation.Height = _segmentInformation.MinHeight;
      _segmentInformation.Padding = new Thickness(12, 0, 12, 28);
      
      _segmentInformation.Children.Add(imgInformation);
      _segmentInformation.Children.Add(_segmentInfo);
      
      var lg05 = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical, Common.Resources.Conditions);
      lg05.HorizontalAlignment = HorizontalAlignment.Stretch;
      // Condition controls are bound to sub-definitions of the DiscountCondition field, reached by
      // casting it to ConditionDefinition, rather than to top-level fields.
      _conditionType = AddSmartEnumDropDownControl(lg05, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).Type, false, true);
      _conditionType.EditValueChanged += ConditionType_EditValueChanged;
      // The mask and precision set here are later replaced by ChangeConditionLimitMask when the
      // condition type changes.
      _conditionLimit = AddNumericControl(lg05, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).Limit, true);

      // Outer vertical group, so the date pair and the include-current-sale flag are shown or
      // collapsed as one unit.
      _accumulative = AddLayoutGroup(lg05, LayoutGroupView.Group, Orientation.Vertical);
      var lgAccumulative = AddLayoutGroup(_accumulative, LayoutGroupView.Group, Orientation.Horizontal);
      _conditionDateStart = AddDateControl(lgAccumulative, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).ConditionStart);
      _conditionDateEnd = AddDateControl(lgAccumulative, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).ConditionEnd);
      _conditionDateEnd.Name = "DiscountCondition_Period_End";
      _conditionIncludeCurrentSale = AddBooleanControl(_accumulative, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).IncludeCurrentSale);

      var lg10 = AddLayoutGroup(lg05, LayoutGroupView.Group, Orientation.Horizontal);
      _conditionSegmentNegation = new ComboBoxExt{ ItemsSource = clIncluse, Width = 90, ItemTemplate = dataTemplate, Name = "Condition_Segment_Negation"};
      _conditionSegmentLayoutItem = AddLayoutItem(lg10, _conditionSegmentNegation, System.Windows.HorizontalAlignment.Left);
      AddControl(_conditionSegmentNegation, Common.Resources.Segment, _conditionSegmentLayoutItem);

      _conditionSegmentDropDown = AddDropDownControl(lg10, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).Segment, new Segments(), false, false);
      _conditionSegmentDropDown.Name = "Segment_Condition";
      _conditionSegmentOpenList = AddButton(lg10, null, Common.Resources.OpenList, null, Common.Resources.OpenList);
      _conditionSegmentOpenList.Click += ConditionSegmentOpenList_Click;

      _conditionPartnerGroup = AddDropDownControl(lg05, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).PartnerGroup, new PartnerGroups(), false, true);
      
      _isBirthDayDiscount = AddBooleanControl(lg05, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).IsBirthDayDiscount);
      _isBirthDayDiscount.EditValueChanged += IsBirthDayDiscount_EditValueChanged;
      // Read-only until the birthday flag is checked. Brushes.Black keeps the value text in a
      // fixed colour while it is locked.
      _beforBDaySpinEdit = new SpinEditExt
      {
         IsFloatValue = false,
         MinValue = 0,
         MaxValue = 99,
         IsReadOnly = true,
         MinWidth = 50,
         EditValue = 0,
         Foreground = Brushes.Black,
         Name = "Befor_Birthday_Days"
      };
      _beforBDayLayoutItem = AddLayoutItem(lg05, _beforBDaySpinEdit, System.Windows.HorizontalAlignment.Left);
      AddControl(_beforBDaySpinEdit, Common.Resources.BeforBDay, _beforBDayLayoutItem);
      
      
      _afterBDaySpinEdit = new SpinEditExt
      {
         IsFloatValue = false,
         MinValue = 0,
         MaxValue = 99,
         IsReadOnly = true,
         MinWidth = 50,
         EditValue = 0,
         Foreground = Brushes.Black,
         Name = "After_Birthday_Days"
      };
      _afterBDayLayoutItem = AddLayoutItem(lg05, _afterBDaySpinEdit, System.Windows.HorizontalAlignment.Left);
      AddControl(_afterBDaySpinEdit, Common.Resources.AfterBDay, _afterBDayLayoutItem);

      // Collapsed at start so a new window shows no birthday fields until the flag is checked.
      _afterBDayLayoutItem.Visibility = Visibility.Collapsed;
      _beforBDayLayoutItem.Visibility = Visibility.Collapsed;

      // Both dictionaries start empty, so the dialog and the summary work on a new record before
      // anything is loaded.
      _daysHoursConditionDictionary = [];
      _daysHoursControlsDictionary = [];
      
      _conditionDaysHoursLayoutGroup = AddLayoutGroup(lg05, LayoutGroupView.Group, Orientation.Horizontal);
      // This check box only decides whether the summary text is shown. The time windows themselves
      // are edited through the "..." button.
      _conditionDaysHoursCheckEdit = AddBooleanControl(_conditionDaysHoursLayoutGroup, Definition.Fields["UseDayHours"]);
      _conditionDaysHoursCheckEdit.EditValueChanged += ConditionDaysHours_EditValueChanged;
      _conditionDaysHoursButton = AddButton(_conditionDaysHoursLayoutGroup, null, "...", null, Common.Resources.DiscountDaysHours);
      _conditionDaysHoursButton.Click += ConditionDaysHours_Click;
      // Makes the "..." button reachable with the Tab key.
      _conditionDaysHoursButton.IsTabStop = true;
      // The summary can list up to seven days on one line, so it trims at a word with an ellipsis
      // instead of wrapping.
      _conditionDaysHoursTextBlock = new TextBlock
      {
         Text = string.Empty,
         FontWeight = FontWeights.Thin,
         VerticalAlignment = VerticalAlignment.Center,
         TextTrimming = TextTrimming.WordEllipsis
      };
      _conditionDaysHoursLayoutGroup.Children.Add(_conditionDaysHoursTextBlock);

      _conditionInfo = new TextBlock
      {
         Text = string.Empty,
         Foreground = ColorsAS.Foreground.BlueBrush,
         TextWrapping = TextWrapping.Wrap,
         FontWeight = FontWeights.Thin
      };

      imgInformation = new DXImage { Width = 16, Height = 16, Source = ImageService.GetImage("information_16.svg") };

      _conditionInformation = AddLayoutGroup(lg05, LayoutGroupView.Group, Orientation.Horizontal);
      _conditionInformation.Height = 20;
      _conditionInformation.Padding = new Thickness(12, 2, 0, 2);
      
      _conditionInformation.Children.Add(imgInformation);
      _conditionInformation.Children.Add(_conditionInfo);
      
      
      var lgUseExt = AddLayoutGroup(lg05, LayoutGroupView.Group, Orientation.Horizontal);
      _useExtenstion = AddBooleanControl(lgUseExt, ((ConditionDefinition)Definition.Fields["DiscountCondition"]).UseExtension);
      // Toggling the use-extension box runs UseExtension_EditValueChanged. The value itself is
      // read in FillDocument.
      _useExtenstion.EditValueChanged += UseExtension_EditValueChanged;

      _description = AddMemoControl(null, Definition.Fields["Description"], HorizontalAlignment.Stretch);
   }

   /// <summary>
   /// New scale rows continue from the previous band. If the last row ends at 1000, the new row
   /// begins at 1000, with the end amount and percent left at 0. In an empty collection the begin
   /// amount stays 0. The row is always appended, and its index is the last position.
   /// </summary>
   private void DiscountScaleGrid_AddingRow(object? sender, DocumentGridAddingRowEventArgs e)
   {
      DiscountScaleRow discount = new DiscountScaleRow();

      if (_discountScale.Count>0) discount.BeginAmount = _discountScale[^1].EndAmount;  
      
      _discountScale.Add(discount);
      e.RowNumber = _discountScale.Count - 1;
   }
   
   private void DiscountScaleGrid_DuplicatingRow(object? sender, DocumentGridDuplicatingRowEventArgs e)
   {
      // Gets the row under the handle from the grid. Nothing is added when the grid returns no
      // row.
      DiscountScaleRow? scaleRow = (DiscountScaleRow)_discountScaleGrid.Grid.GetRow(e.RowHandle);
      if (scaleRow != null)
      {
         DiscountScaleRow newScaleRow = new ();
         // Clone copies the source values into the fresh row. The copy is appended at the end of
         // the collection, not placed next to its source.
         scaleRow.Clone(newScaleRow);
         
         _discountScale.Add(newScaleRow);
         e.NewRowNumber = _discountScale.Count - 1;
      }
   }

   /// <summary>
   /// Reset-then-enable: every usage-specific control is first hidden and made optional, and the
   /// segment row is made visible. The switch then reveals and requires only what the chosen usage
   /// code needs. For example, code "7" shows a required amount and the IsMultiple box. A code not
   /// listed leaves all of them hidden.
   /// </summary>
   private void UseType_EditValueChanged(object? sender, EditValueChangedEventArgs e)
   {
      _informationLayoutGroup.Visibility = Visibility.Collapsed;
      
      _discountScaleGrid.Visibility = Visibility.Collapsed;
      _discountScaleGrid.IsRequired = false;
      
      ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Collapsed;
      _discountPercent.IsRequired = false;
      
      ((LayoutItemWithRequired)_discountAmount.Parent).Visibility = Visibility.Collapsed;
      _discountAmount.IsRequired = false;
      
      ((LayoutItemWithRequired)_giftQuantity.Parent).Visibility = Visibility.Collapsed;
      _giftQuantity.IsRequired = false;
      
      ((LayoutItemWithRequired)_giftDiscountPercent.Parent).Visibility = Visibility.Collapsed;
      _giftDiscountPercent.IsRequired = false;

      ((LayoutItemWithRequired)_isDistrInProportion.Parent).Visibility = Visibility.Collapsed;
      
      ((LayoutItemWithRequired)_isMultiple.Parent).Visibility = Visibility.Collapsed;
      ((LayoutItemWithRequired)_selectGift.Parent).Visibility = Visibility.Collapsed;

      ((LayoutItemWithRequired)_discountPriceType.Parent).Visibility = Visibility.Collapsed;
      _discountPriceType.IsRequired = false;
      
      ((LayoutItemWithRequired)_message.Parent).Visibility = Visibility.Collapsed;
      _message.IsRequired = false;

      // The segment row is the one part shown by default. Only usage code "6" collapses it again.
      _segmentLayoutItem.Visibility = Visibility.Visible;
      ((LayoutItemWithRequired)_segmentDropDown.Parent).Visibility = Visibility.Visible;
      ((LayoutItemWithRequired)_openList.Parent).Visibility = Visibility.Visible;
      _segmentInformation.Visibility = Visibility.Visible;

      ((LayoutItemWithRequired)_giftGood.Parent).Visibility = Visibility.Collapsed;
      _giftGood.IsRequired = false;
      
      switch (_useType.Code)
      {
         // Codes "1" to "3" only show a hint text. Code "2" also shows the scale grid and makes it
         // required.
         case "1":
            _informationLayoutGroup.Visibility = Visibility.Visible;
            _informationTextBlock.Text = Common.Resources.GoodDiscountPercentInformation;
            break;
         case "2":
            _informationLayoutGroup.Visibility = Visibility.Visible;
            _informationTextBlock.Text = Common.Resources.ScaleInformation;
            _discountScaleGrid.Visibility = Visibility.Visible;
            _discountScaleGrid.IsRequired = true;
            break;
         case "3":
            _informationLayoutGroup.Visibility = Visibility.Visible;
            _informationTextBlock.Text = Common.Resources.PartnerCardInformation;
            break;
         case "4":
            ((LayoutItemWithRequired)_discountPriceType.Parent).Visibility = Visibility.Visible;
            _discountPriceType.IsRequired = true;
            break;
         case "5":
            ((LayoutItemWithRequired)_discountPercent.Parent).Visibility = Visibility.Visible;
            _discountPercent.IsRequired = true;
            break;
         case "6":
            ((LayoutItemWithRequired)_message.Parent).Visibility = Visibility.Visible;
            _message.IsRequired = true;
            _segmentLayoutItem.Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_segmentDropDown.Parent).Visibility = Visibility.Collapsed;
            ((LayoutItemWithRequired)_openList.Parent).Visibility = Visibility.Collapsed;
            _segmentInformation.Visibility = Visibility.Collapsed;
            break;
         case "7":
            ((LayoutItemWithRequired)_discountAmount.Parent).Visibility = Visibility.Visible;
            _discountAmount.IsRequired = true;
            ((LayoutItemWithRequired)_isMultiple.Parent).Visibility = Visibility.Visible;
            break;
         case "8":
            ((LayoutItemWithRequired)_giftQuantity.Parent).Visibility = Visibility.Visible;
            _giftQuantity.IsRequired = true;
            ((LayoutItemWithRequired)_giftDiscountPercent.Parent).Visibility = Visibility.Visible;
            _giftDiscountPercent.IsRequired = true;
            ((LayoutItemWithRequired)_isDistrInProportion.Parent).Visibility = Visibility.Visible;
            ((LayoutItemWithRequired)_isMultiple.Parent).Visibility = Visibility.Visible;
            break;
         case "9":
            ((LayoutItemWithRequired)_giftQuantity.Parent).Visibility = Visibility.Visible;
            _giftQuantity.IsRequired = true;
            ((LayoutItemWithRequired)_giftGood.Parent).Visibility = Visibility.Visible;
            // Code "9" restores the GoodsFilter list, because code "10" may have replaced it with
            // Complects.
            _giftGood.DataView = new GoodsFilter();
            _giftGood.IsRequired = true;
            ((LayoutItemWithRequired)_isMultiple.Parent).Visibility = Visibility.Visible;
            break;
         case "10":
            ((LayoutItemWithRequired)_giftGood.Parent).Visibility = Visibility.Visible;
            // Clears any good picked earlier before switching the list to Complects, so a good
            // chosen from the goods filter does not stay selected. Gift quantity is set to 1, the
            // same value FillDocument saves for this code.
            _giftGood.Code = "";
            _giftGood.DataView = new Complects("");
            _giftGood.IsRequired = true;
            _giftQuantity.Value = 1;
            ((LayoutItemWithRequired)_isMultiple.Parent).Visibility = Visibility.Visible;
            ((LayoutItemWithRequired)_selectGift.Parent).Visibility = Visibility.Visible;
            break;
      }
   }
   
   /// <summary>
   /// Every type change zeroes the limit and hides the hint. Codes "1" and "2" then get
   /// ChangeConditionLimitMask(16, 2), and codes "3" and "4" get (13, 3). Only "2" shows the
   /// accumulation fields and its hint.
   /// </summary>
   private void ConditionType_EditValueChanged(object? sender, EditValueChangedEventArgs e)
   {
      _conditionLimit.EditValue = 0M;
      _conditionInformation.Visibility = Visibility.Collapsed;
      
      switch (_conditionType.Code)
      {
         case "1":
            _accumulative.Visibility = Visibility.Collapsed;
            ChangeConditionLimitMask(16, 2);
            break;
         case "2":
            _accumulative.Visibility = Visibility.Visible;
            ChangeConditionLimitMask(16, 2);
            _conditionInformation.Visibility = Visibility.Visible;
            _conditionInfo.Text = (Common.Resources.DiscountAccumulativeCondition);
            break;
         case "4":
         case "3":
            _accumulative.Visibility = Visibility.Collapsed;
            ChangeConditionLimitMask(13, 3);
            break;
      }    
      
      // IsMultiple is locked and unchecked for the accumulative sale sum and one-time sale row
      // quantity types. FillDocument therefore saves false for it under those types.
      _isMultiple.IsReadOnly = _conditionType.Code == DiscountConditionTypesSE.AccumulativeSaleSumma.Value|| _conditionType.Code == DiscountConditionTypesSE.OneTimeSaleRowQuantity.Value;
      if (_isMultiple.IsReadOnly) _isMultiple.IsChecked = false;
      if (_selectGift.IsReadOnly) _selectGift.IsChecked = false;
   }   
   
   /// <summary>
   /// The mask comes from GetCurrencyFormat for the given length at the given precision. Precision
   /// is set from the same argument, so the two stay in step.
   /// </summary>
   private void ChangeConditionLimitMask(short length, short precision)
   {
      _conditionLimit.Mask = length.GetCurrencyFormat(precision);
      _conditionLimit.Precision = precision;
   }
   
   /// <summary>
   /// Opens a non-modal GoodsBySegments window for the application segment. An empty or whitespace
   /// code opens nothing.
   /// </summary>
   private void OpenList_Click(object sender, RoutedEventArgs e)
   {
      if (!string.IsNullOrWhiteSpace(_segmentDropDown.Code))
      {
         new GoodsBySegments() {SegmentCode = _segmentDropDown.Code}.Show();
      }
   }
   
   /// <summary>
   /// Same as OpenList_Click, but for the condition segment drop-down.
   /// </summary>
   private void ConditionSegmentOpenList_Click(object sender, RoutedEventArgs e)
   {
      if (!string.IsNullOrWhiteSpace(_conditionSegmentDropDown.Code))
      {
         new GoodsBySegments() {SegmentCode = _conditionSegmentDropDown.Code}.Show();
      }
   }
   
   /// <summary>
   /// Index 1, Exclude, shows the negation hint. Any other index, including -1 when nothing is
   /// selected, shows the default segment hint.
   /// </summary>
   private void SegmentNegation_SelectionChanged(object sender, SelectionChangedEventArgs e)
   {
      if (_segmentNegation.SelectedIndex == Convert.ToInt32("1"))
      {
         _segmentInfo.Text = Common.Resources.SegmentNegationInformation;
      }
      else
      {
         _segmentInfo.Text = Common.Resources.SegmentInformation;
      }
   }

   /// <summary>
   /// When checked, both day-count editors are shown and unlocked. When unchecked, they are hidden
   /// and locked but keep their values, which FillDocument still saves.
   /// </summary>
   private void IsBirthDayDiscount_EditValueChanged(object? sender, EditValueChangedEventArgs e)
   {
      if (_isBirthDayDiscount.IsChecked.Value)
      {
         _beforBDayLayoutItem.Visibility = Visibility.Visible;
         _afterBDayLayoutItem.Visibility = Visibility.Visible;
         _beforBDayLayoutItem.IsEnabled = true;
         _afterBDayLayoutItem.IsEnabled = true;
         _beforBDaySpinEdit.IsReadOnly = false;
         _afterBDaySpinEdit.IsReadOnly = false;
      }
      else
      {
         _beforBDayLayoutItem.Visibility = Visibility.Collapsed;
         _afterBDayLayoutItem.Visibility = Visibility.Collapsed;
         _beforBDaySpinEdit.IsReadOnly = true;
         _afterBDaySpinEdit.IsReadOnly = true;
      }
   }

   /// <summary>
   /// Day numbers 1 to 7 serve as dictionary keys and as suffixes of the dialog control names. The
   /// dialog builder and the validator both iterate this list, so they agree on those names.
   /// </summary>
   private List<short> GetWeekDays()
   {
      return [1, 2, 3, 4, 5, 6, 7];
   }
   
   /// <summary>
   /// Builds a fresh dialog on each click: one row per day with an active box and two start/end
   /// time pairs. Saved values are loaded into the controls. Only when the dialog returns true are
   /// they copied back, IsChanged set and the summary refreshed. Cancelling leaves
   /// _daysHoursConditionDictionary as it was.
   /// </summary>
   private void ConditionDaysHours_Click(object sender, RoutedEventArgs e)
   {
      var parametersDialog = new DialogWindow()
      {
         Name = "DiscountDaysAndHours",
         Caption = Common.Resources.DiscountDaysHours,
         Owner = this
      };
      // The validator runs when the dialog is confirmed. It reads controls by the day-suffixed
      // names given below.
      parametersDialog.WindowValidation += ParametersDialogValidation;
      
      // Cleared because the previous dialog's controls belong to a window that has already closed.
      _daysHoursControlsDictionary.Clear();
      
      foreach (var dayOfWeek in GetWeekDays())
      {
         DaysHoursDiscountControls daysHoursDiscountControls = new DaysHoursDiscountControls();
         
         daysHoursDiscountControls.Lg = parametersDialog.AddHorizontalLayoutGroup(null);
         // Names such as DayOfWeek3 or FirstStartTime3 are the keys ParametersDialogValidation
         // uses to read values back from the dialog.
         daysHoursDiscountControls.Active = parametersDialog.AddBooleanControl(daysHoursDiscountControls.Lg,
            $"DayOfWeek{dayOfWeek}",
            SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false));
         daysHoursDiscountControls.FirstStartTime =
            parametersDialog.AddTimeControl(daysHoursDiscountControls.Lg, $"FirstStartTime{dayOfWeek}", "");
         daysHoursDiscountControls.FirstEndTime =
            parametersDialog.AddTimeControl(daysHoursDiscountControls.Lg, $"FirstEndTime{dayOfWeek}", "");
         daysHoursDiscountControls.SecondStartTime =
            parametersDialog.AddTimeControl(daysHoursDiscountControls.Lg, $"SecondStartTime{dayOfWeek}", "");
         daysHoursDiscountControls.SecondEndTime =
            parametersDialog.AddTimeControl(daysHoursDiscountControls.Lg, $"SecondEndTime{dayOfWeek}", "");
         
         _daysHoursControlsDictionary.Add(dayOfWeek, daysHoursDiscountControls);
      }
      
      // Time fields are editable only when the day's active box is checked and the window is not
      // read-only. Active_Edit is attached before the saved values are loaded, so a checked day
      // loaded later gets the same rule applied.
      foreach (var dayHours in _daysHoursControlsDictionary)
      {
         dayHours.Value.Active.EditValueChanged += Active_Edit;
         dayHours.Value.Active.Margin = new Thickness(0, 0, 20, 0);
         dayHours.Value.FirstEndTime.Margin = new Thickness(0, 0, 30, 0);
         dayHours.Value.Active.IsReadOnly = _isReadOnly;
         if (dayHours.Value.Active.IsChecked.Value == true && !_isReadOnly)
         {
            dayHours.Value.FirstStartTime.IsReadOnly = false;
            dayHours.Value.FirstEndTime.IsReadOnly = false;
            dayHours.Value.SecondStartTime.IsReadOnly = false;
            dayHours.Value.SecondEndTime.IsReadOnly = false;
         }
         else
         {
            dayHours.Value.FirstStartTime.IsReadOnly = true;
            dayHours.Value.FirstEndTime.IsReadOnly = true;
            dayHours.Value.SecondStartTime.IsReadOnly = true;
            dayHours.Value.SecondEndTime.IsReadOnly = true;
         }
      }
      
      // Copies the saved windows into the new controls, converting each TimeSpan to text with
      // ToString.
      ConvertDaysHoursDictionaryToControl(ref _daysHoursControlsDictionary, _daysHoursConditionDictionary);
      
      if (parametersDialog.ShowDialog() == true)
      {
         ConvertDaysHoursControlToDictionary(_daysHoursControlsDictionary, ref _daysHoursConditionDictionary);
         IsChanged = true;
         ConditionDaysHours_Change();
      }
   }

   /// <summary>
   /// For each saved day, writes the active flag and the four times into the controls with the same
   /// key. Days with no saved entry keep the state set while the dialog was built.
   /// </summary>
   private void ConvertDaysHoursDictionaryToControl(ref Dictionary<int, DaysHoursDiscountControls> controlDict, 
      Dictionary<int, Common.Models.Directories.Discount.ConditionDaysAndHours> source)
   {
      foreach (var day in source)
      {
         if (!controlDict.TryGetValue(day.Key , out var control))
         {
            control = new DaysHoursDiscountControls();
            controlDict.Add(day.Key , control);
         }

         control.Active.EditValue = day.Value.Active;
         control.FirstStartTime.EditValue = day.Value.FirstStartTime.ToString();
         control.FirstEndTime.EditValue = day.Value.FirstEndTime.ToString();
         control.SecondStartTime.EditValue = day.Value.SecondStartTime.ToString();
         control.SecondEndTime.EditValue = day.Value.SecondEndTime.ToString();
      }
   }
   
   /// <summary>
   /// The reverse copy: each dialog row updates its ConditionDaysAndHours entry, or adds one if the
   /// key is missing. Existing entries are changed in place, so anything else holding this
   /// dictionary sees the new values.
   /// </summary>
   private void ConvertDaysHoursControlToDictionary(Dictionary<int, DaysHoursDiscountControls> controlDict, 
      ref Dictionary<int, Common.Models.Directories.Discount.ConditionDaysAndHours> source)
   {
      foreach (var day in controlDict)
      {
         if (!source.TryGetValue(day.Key , out var control))
         {
            control = new Common.Models.Directories.Discount.ConditionDaysAndHours();
            source.Add(day.Key , control);
         }

         // Convert.ToBoolean turns a null IsChecked into false.
         control.Active = Convert.ToBoolean(day.Value.Active.IsChecked);
         control.FirstStartTime = day.Value.FirstStartTime.TimeSpanValue;
         control.FirstEndTime = day.Value.FirstEndTime.TimeSpanValue;
         control.SecondStartTime = day.Value.SecondStartTime.TimeSpanValue;
         control.SecondEndTime = day.Value.SecondEndTime.TimeSpanValue;
      }
   }
   
   /// <summary>
   /// Reapplies the read-only rule to all seven days, not just the one toggled. The sender is not
   /// used.
   /// </summary>
   private void Active_Edit(object? sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
   {
      foreach (var dayHours in _daysHoursControlsDictionary)
      {
         if (dayHours.Value.Active.IsChecked.Value == true && !_isReadOnly)
         {
            dayHours.Value.FirstStartTime.IsReadOnly = false;
            dayHours.Value.FirstEndTime.IsReadOnly = false;
            dayHours.Value.SecondStartTime.IsReadOnly = false;
            dayHours.Value.SecondEndTime.IsReadOnly = false;
         }
         else
         {
            dayHours.Value.FirstStartTime.IsReadOnly = true;
            dayHours.Value.FirstEndTime.IsReadOnly = true;
            dayHours.Value.SecondStartTime.IsReadOnly = true;
            dayHours.Value.SecondEndTime.IsReadOnly = true;
         }
      }
   }
   
   /// <summary>
   /// Rebuilds the summary from the saved dictionary. Each active day with at least one filled
   /// period adds its day name and periods, using the first five characters of each time. For
   /// example, 09:00:00 to 12:30:00 becomes " (09:00-12:30)". An unchecked box or a null dictionary
   /// leaves the text empty.
   /// </summary>
   private void ConditionDaysHours_Change()
   {
      _conditionDaysHoursTextBlock.Text = string.Empty;
      
      if (_conditionDaysHoursCheckEdit.IsChecked.Value && _daysHoursConditionDictionary != null)
      {
         string daysOfWeek = string.Empty;
         foreach (var item in _daysHoursConditionDictionary)
         {
            string timePeriods = string.Empty;
            
            if (item.Value.Active)
            {
               // Restarted for each active day, so the string holds one day at a time. The text
               // block is what accumulates across days.
               daysOfWeek = $" {SME.Common.Extensions.DateExtension.DayOfWeekName(item.Key, true, false)}";

               if (item.Value.FirstStartTime != null)
               {
                  // A period is skipped when its start text equals the same blank-pattern literal
                  // that ParametersDialogValidation treats as an empty field.
                  if (item.Value.FirstStartTime.ToString() != "  :  ")
                  {
                     timePeriods = timePeriods + $" ({item.Value.FirstStartTime.ToString().Substring(0, 5)}-{item.Value.FirstEndTime.ToString().Substring(0, 5)})";
                  }
               }
               if (item.Value.SecondStartTime != null)
               {
                  if (item.Value.SecondStartTime.ToString() != "  :  ")
                  {
                     timePeriods = timePeriods + $" ({item.Value.SecondStartTime.ToString().Substring(0, 5)}-{item.Value.SecondEndTime.ToString().Substring(0, 5)})";
                  }
               }
            }
            
            // Inactive days and days without any filled period add nothing to the summary.
            if (!string.IsNullOrWhiteSpace(timePeriods))
            {
               daysOfWeek += timePeriods;
               _conditionDaysHoursTextBlock.Text += daysOfWeek;
            }
         }
      }
   }

   /// <summary>
   /// Runs on dialog confirmation, with each day checked in order. A period must have both ends
   /// filled or neither, otherwise an ASException names the missing end, the day and the period
   /// number. When both ends are present and parse, an end earlier than the start fails. For
   /// example, 18:00 to 09:00 fails, while equal times pass.
   /// </summary>
   private void ParametersDialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
   {
      TimeSpan timeSpanStart = new (), timeSpanEnd = new ();
      TimeSpan timeSpanValue;
      
      foreach (var dayOfWeek in GetWeekDays())
      {
         // The blank-pattern literal is what this validator treats as an empty time field.
         if (dialog[$"FirstStartTime{dayOfWeek}"].ToString() == "  :  ")
         {
            if (dialog[$"FirstEndTime{dayOfWeek}"].ToString() != "  :  ")
            {
               throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.BeginOfPeriodShort) + $", {SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}, {SME.Common.Resources.Period.ToLower()} 1");
            }
         }
         
         if (dialog[$"FirstStartTime{dayOfWeek}"].ToString() != "  :  ")
         {
            if (dialog[$"FirstEndTime{dayOfWeek}"].ToString() == "  :  ")
            {
               throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.EndOfPeriodShort) + $", {SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}, {SME.Common.Resources.Period.ToLower()} 1");
            }
         }
         
         if (dialog[$"SecondStartTime{dayOfWeek}"].ToString() == "  :  ")
         {
            if (dialog[$"SecondEndTime{dayOfWeek}"].ToString() != "  :  ")
            {
               throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.BeginOfPeriodShort) + $", {SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}, {SME.Common.Resources.Period.ToLower()} 2");
            }
         }
         
         if (dialog[$"SecondStartTime{dayOfWeek}"].ToString() != "  :  ")
         {
            if (dialog[$"SecondEndTime{dayOfWeek}"].ToString() == "  :  ")
            {
               throw new ASException(String.Format(SME.Common.Resources.FieldIsEmpty, SME.Common.Resources.EndOfPeriodShort) + $", {SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}, {SME.Common.Resources.Period.ToLower()} 2");
            }
         }
         
         if (dialog[$"FirstStartTime{dayOfWeek}"] != null)
         {
            if (dialog[$"FirstEndTime{dayOfWeek}"] != null)
            {
               // TryParse leaves the stored start unchanged when the text does not parse, so no
               // exception comes from a malformed time here.
               if (TimeSpan.TryParse(dialog[$"FirstStartTime{dayOfWeek}"].ToString(), out timeSpanValue))
               {
                  timeSpanStart = timeSpanValue;
               }
               if (TimeSpan.TryParse(dialog[$"FirstEndTime{dayOfWeek}"].ToString(), out timeSpanValue))
               {
                  timeSpanEnd = timeSpanValue;
               }
               // Only a strictly earlier end is rejected.
               if (timeSpanEnd < timeSpanStart)
               {
                  throw new ASException(String.Format(Common.Resources.WrongTimePeriod, $"{SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}") + $", {SME.Common.Resources.Period.ToLower()} 1");
               }
            }
         }

         if (dialog[$"SecondStartTime{dayOfWeek}"] != null)
         {
            if (dialog[$"SecondEndTime{dayOfWeek}"] != null)
            {
               if (TimeSpan.TryParse(dialog[$"SecondStartTime{dayOfWeek}"].ToString(), out timeSpanValue))
               {
                  timeSpanStart = timeSpanValue;
               }
               if (TimeSpan.TryParse(dialog[$"SecondEndTime{dayOfWeek}"].ToString(), out timeSpanValue))
               {
                  timeSpanEnd = timeSpanValue;
               }
               if (timeSpanEnd < timeSpanStart)
               {
                  throw new ASException(String.Format(Common.Resources.WrongTimePeriod, $"{SME.Common.Extensions.DateExtension.DayOfWeekName(dayOfWeek, false, false)}") + $", {SME.Common.Resources.Period.ToLower()} 2");
               }
            }
         }
      }
   }

   /// <summary>
   /// Toggling the use-days-and-hours box shows or clears the summary text.
   /// </summary>
   private void ConditionDaysHours_EditValueChanged(object? sender, EditValueChangedEventArgs e)
   {
      ConditionDaysHours_Change();
   }

   private void UseExtension_EditValueChanged(object? sender, EditValueChangedEventArgs e)
   {
      _ = _useExtenstion.IsChecked.Value;
   }
   #endregion

   #region Protected Methods

   /// <summary>
   /// Calls the base first, then copies the controls specific to this window into PO.
   /// </summary>
   protected override void FillDocument(DirStoreRequest sr)
   {
      base.FillDocument(sr);
      
      // The editor limits priority to 0 to 99, so the byte cast is always in range.
      PO.Priority = (byte)_prioritySpinEdit.Value;
      
      PO.Segment = _segmentDropDown.Code;
      // Exclude is index 1 in the shared include/exclude list.
      PO.SegmentNegation = _segmentNegation.SelectedIndex == Convert.ToInt32("1");

      // GiftGoodID is looked up by code in the trade material cache. It is left unchanged when the
      // code is empty or the cache returns no row.
      if ( !string.IsNullOrWhiteSpace(_giftGood.Code))
      {
         MaterialCacheRow? matMaterial = TradeSettings.TradeCacheService.Material.GetItem(_giftGood.Code, false);
         if (matMaterial != null)
            PO.GiftGoodID = matMaterial.Id;
      }

      // Percent, Amount, GiftQuantity, IsMultiple, PriceType, Message and the scale are cleared
      // first. The switch then fills only what the current usage code uses, so values entered
      // under another usage method are not saved.
      PO.DiscountScale.Clear();
      
      PO.Percent  = 0;
      PO.Amount = 0;
      PO.GiftQuantity = 0;
      PO.IsMultiple = false;
      PO.PriceType = string.Empty;
      PO.Message = string.Empty;
      
      PO.UseDayHours = Convert.ToBoolean(_conditionDaysHoursCheckEdit.IsChecked);
      
      switch (PO.UseType)
      {
         // Scale rows are copied field by field into model rows, in collection order.
         case "2": //Scale
         {
            foreach (var item in _discountScale)
            {
               PO.DiscountScale.Add(new Common.Models.Directories.Discount.DiscountScaleRow()
               {
                  BeginAmount = item.BeginAmount,
                  EndAmount = item.EndAmount,
                  DiscountScalePercent = item.DiscountScalePercent
               });
            }
            break;
         }
         case "4":
            PO.PriceType = _discountPriceType.Code;
            break;
         case "5":
            PO.Percent = _discountPercent.Value;
            break;
         case "6":
            PO.Message = _message.Text;
            break;
         case "7":
            PO.Amount = _discountAmount.Value;
            PO.IsMultiple = _isMultiple.IsChecked.Value;
            break;
         case "8":
            PO.GiftQuantity = _giftQuantity.Value;
            PO.GiftDiscountPercent = _giftDiscountPercent.Value;
            PO.IsDistrInProportion = _isDistrInProportion.IsChecked.Value;
            PO.IsMultiple = _isMultiple.IsChecked.Value;
            break;
         case "9":
            PO.GiftQuantity = _giftQuantity.Value;
            PO.IsMultiple = _isMultiple.IsChecked.Value;
            break;
         case "10":
            // Code "10" always saves a quantity of 1, whatever the editor shows.
            PO.GiftQuantity = 1;
            PO.IsMultiple = _isMultiple.IsChecked.Value;
            PO.SelectGift = _selectGift.IsChecked.Value;
            break;
      }
      // A new condition object is built on each save. Fields not assigned below are whatever a
      // fresh DiscountCondition holds.
      PO.DiscountCondition = new ();
      PO.DiscountCondition.Type = _conditionType.Code;
      PO.DiscountCondition.Limit = _conditionLimit.Value;
      
      // The condition period and include-current-sale flag are saved only for the accumulative
      // sale sum type, matching the group shown for condition code "2".
      if (PO.DiscountCondition.Type ==  DiscountConditionTypesSE.AccumulativeSaleSumma)
      {
         PO.DiscountCondition.ConditionStart = _conditionDateStart.EditValue;
         PO.DiscountCondition.ConditionEnd = _conditionDateEnd.EditValue;
         PO.DiscountCondition.IncludeCurrentSale = _conditionIncludeCurrentSale.IsChecked.Value;
      }
      PO.DiscountCondition.PartnerGroup = _conditionPartnerGroup.Code;
      PO.DiscountCondition.IsBirthDayDiscount = _isBirthDayDiscount.IsChecked.Value;
      // Birthday day counts are saved even when the birthday flag is unchecked. Both fit in a byte
      // because the editors stop at 99.
      PO.DiscountCondition.BeforBDay = (byte)_beforBDaySpinEdit.Value;
      PO.DiscountCondition.AfterBDay = (byte)_afterBDaySpinEdit.Value;
      PO.DiscountCondition.Segment = _conditionSegmentDropDown.Code;
      PO.DiscountCondition.SegmentNegation = _conditionSegmentNegation.SelectedIndex == Convert.ToInt32("1");
      // The same dictionary instance is stored, not a copy, so later dialog edits change what
      // PO.DiscountCondition.DaysHours refers to.
      PO.DiscountCondition.DaysHours = _daysHoursConditionDictionary;
      PO.DiscountCondition.UseExtension = _useExtenstion.IsChecked.Value;
      PO.DiscountCondition.DaysHours = _daysHoursConditionDictionary;
   }

   /// <summary>
   /// Calls the base first, then fills the controls specific to this window from PO.
   /// </summary>
   protected override void LoadDataToControls()
   {
      base.LoadDataToControls();

      _prioritySpinEdit.Value = PO.Priority;
      
      // The collection is rebuilt from PO.DiscountScale and then bound to the grid as its
      // ItemsSource.
      _discountScale.Clear();
      foreach (var scale in PO.DiscountScale)
      {
         _discountScale.Add(new DiscountScaleRow()
         {
            BeginAmount = scale.BeginAmount,
            EndAmount = scale.EndAmount,
            DiscountScalePercent = scale.DiscountScalePercent
         });
      }
      _discountScaleGrid.ItemsSource = _discountScale;

      // SegmentNegation true selects index 1, Exclude. False selects index 0, Include.
      if (PO.SegmentNegation)
      {
         _segmentNegation.SelectedIndex = Convert.ToInt32("1");
      }
      else
      {
         _segmentNegation.SelectedIndex = Convert.ToInt32("0");
      }
      
      // The limit is assigned after the type, because a type change that reaches
      // ConditionType_EditValueChanged resets the limit to zero.
      _conditionType.Code = PO.DiscountCondition.Type;
      _conditionLimit.EditValue = PO.DiscountCondition.Limit;
      _conditionDateStart.EditValue = PO.DiscountCondition.ConditionStart;
      _conditionDateEnd.EditValue = PO.DiscountCondition.ConditionEnd;
      _conditionIncludeCurrentSale.EditValue = PO.DiscountCondition.IncludeCurrentSale;

      _conditionPartnerGroup.Code = PO.DiscountCondition.PartnerGroup;
      _conditionSegmentDropDown.Code = PO.DiscountCondition.Segment;
      
      if (PO.DiscountCondition.SegmentNegation)
      {
         _conditionSegmentNegation.SelectedIndex = Convert.ToInt32("1");
      }
      else
      {
         _conditionSegmentNegation.SelectedIndex = Convert.ToInt32("0");
      }
      
      _isBirthDayDiscount.IsChecked = PO.DiscountCondition.IsBirthDayDiscount;
      _beforBDaySpinEdit.Value = PO.DiscountCondition.BeforBDay;
      _afterBDaySpinEdit.Value = PO.DiscountCondition.AfterBDay;
      // A null DaysHours leaves the current dictionary and summary as they were. Otherwise the
      // stored dictionary itself becomes the working one and the summary is rebuilt from it.
      if (PO.DiscountCondition.DaysHours != null)
      {
         _daysHoursConditionDictionary = PO.DiscountCondition.DaysHours;
         ConditionDaysHours_Change();
      }

      _useExtenstion.IsChecked = PO.DiscountCondition.UseExtension;
      
   }

   /// <summary>
   /// Sets today's date as the start date. Default usage method and condition type are set only
   /// when not in NewAfterSave mode, because OnNewAfterSave sets them itself.
   /// </summary>
   protected override void OnNew()
   {
      base.OnNew();

      _dateStart.EditValue = HostingEnvironment.CurrentDate;

      if (_viewMode != WindowViewMode.NewAfterSave)
      {
         // Starting values for a new record: the good-discount-percent usage method and the
         // one-time sale sum condition.
         _useType.Code = UsageMethodsSE.GoodDiscountPercent.Value;
         _conditionType.Code = DiscountConditionTypesSE.OneTimeSaleSumma.Value;
      }
   }

   /// <summary>
   /// After a save, puts every control specific to this window back to starting values for the next
   /// record. The record is active, the gift discount percent starts at 100, and the other numbers
   /// start at 0.
   /// </summary>
   protected override void OnNewAfterSave()
   {
      base.OnNewAfterSave();

      _name.EditValue = "";
      _discountGroup.Code = "";

      _dateStart.EditValue = HostingEnvironment.CurrentDate;
      _dateEnd.EditValue = null;
      
      _isActive.IsChecked = true;

      _prioritySpinEdit.EditValue = 0M;

      _storage.Code = "";

      _docType.Code = "";
      _useType.Code = UsageMethodsSE.GoodDiscountPercent.Value;
      _giftGood.Code = "";

      _discountPercent.EditValue = 0M;

      _discountAmount.EditValue = 0M;

      _giftQuantity.EditValue = 0M;
      _giftDiscountPercent.EditValue = 100M;

      _isDistrInProportion.IsChecked = false;

      _isMultiple.IsChecked = false;
      _selectGift.IsChecked = false;

      _discountPriceType.Code = "";

      _message.Text = "";

      _segmentDropDown.Code = "";
      _segmentNegation.SelectedIndex = Convert.ToInt32("0");
      // Clearing the collection empties the grid, and RefreshData redraws it.
      _discountScale.Clear();
      _discountScaleGrid.Grid.RefreshData();
      
      _conditionType.Code = DiscountConditionTypesSE.OneTimeSaleSumma.Value;
      _conditionLimit.EditValue = 0M;
      // Condition dates get the default DateOnly value, not null as used for the main end date.
      _conditionDateStart.EditValue = new DateOnly();
      _conditionDateEnd.EditValue = new DateOnly();
      _conditionIncludeCurrentSale.IsChecked = false;

      _conditionPartnerGroup.Code = "";

      _conditionSegmentDropDown.Code = "";
      _conditionSegmentNegation.SelectedIndex = Convert.ToInt32("0");
      
      _isBirthDayDiscount.IsChecked = false;
      _beforBDaySpinEdit.EditValue = 0M;
      _afterBDaySpinEdit.EditValue = 0M;

      _description.Text = "";
   }
   
   protected override void OnEdit()
   {
      base.OnEdit();

      // Sends focus to the name field when the window opens for editing.
      _setFocusOnActivation = _name;
   }
   
   /// <summary>
   /// Lookup windows keep the base read-only state. Otherwise the code is locked only when editing
   /// a saved record. For example, Edit mode with a Draft state gives isNotSaved true and isEdit
   /// false, so the code stays editable.
   /// </summary>
   protected override void SetControlsReadonly()
   {
      base.SetControlsReadonly();

      if (_viewMode == WindowViewMode.Lookup)
         return;

      var isNotSaved = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
      var isEdit = _viewMode == WindowViewMode.Edit && !isNotSaved;

      _code.IsReadOnly = isEdit;
   }

   protected override void UpdateDataViewPanel(DataViewPanel dvp)
   {
      base.UpdateDataViewPanel(dvp);

      // The data view panel is updated with the code as currently typed in the editor.
      dvp.Update(_code.EditText   );
   }
   #endregion
}
