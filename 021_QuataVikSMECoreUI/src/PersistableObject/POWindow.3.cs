/*
 * Builds the editors on a persistable-object window. Each Add*Control overload creates an editor,
 * wraps it in a layout item inside the given LayoutGroup, and attaches the caption and data
 * binding name through AddControl. It then binds the layout item's required (or read-only) marker,
 * sets the editor's own limits and width, and registers it with TabValidationHelper. Overloads
 * that take a FieldDefinition read caption, required flag, length and name from it and forward to
 * the string-based overload. GetIsRequired combines the definition's required flag with per-user
 * validators from the document-extension cache, so a field's required state can differ per
 * logged-in user.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models.Documents;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Validation.Native;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using DevExpress.Xpf.LayoutControl;
using DevExpress.XtraReports.UI;
using Button = System.Windows.Controls.Button;
using ButtonInfo = DevExpress.Xpf.Editors.ButtonInfo;
using Control = System.Windows.Controls.Control;
using CheckEdit = QuataVik.SME.Core.UI.Controls.CheckEditExt;
using TextEdit = QuataVik.SME.Core.UI.Controls.TextEditExt;
using ButtonEdit = QuataVik.SME.Core.UI.Controls.ButtonEditExt;
using CalcEdit = QuataVik.SME.Core.UI.Controls.PopupCalcEditExt;
using ComboBoxEdit = DevExpress.Xpf.Editors.ComboBoxEdit;
using QuataVik.SME.Common.Models.Caches;
using DevExpress.Xpf.Grid.TreeList;
using System.Net.Http;
using System.Windows.Threading;
using QuataVik.SME.Common.Printing;
using DevExpress.Data.Filtering;

namespace QuataVik.SME.Core.UI.PersistableObject
{
    public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, INotifyPropertyChanged

        where T : QuataVik.SME.Common.Models.PersistableObject, new()
    {
        /// <summary>
        /// Text editor for string fields; length is both the MaxLength limit and the width basis
        /// unless the item stretches. The order is the same in every builder here: create, lay out,
        /// AddControl, bind the required marker, then set properties.
        /// </summary>
        public TextEdit AddStringControl(LayoutGroup container, string caption, bool isRequired, short length, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new TextEdit { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            // Per-user validators can make an optional field required, but they cannot clear a
            // required flag that comes from the caller.
            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.MaxLength = length;

            // A small MinWidth keeps the editor visible when the layout squeezes it; a fixed Width
            // is set only for non-stretching items, so a stretched editor fills its column.
            editor.MinWidth = 5;
            if (horizontalAlignment != HorizontalAlignment.Stretch)
                editor.Width = SizeCalculator.WidthForString(length);
            TabValidationHelper.RegisterControl(editor);
            return editor;
        }

        /// <summary>
        /// Returns true at once when the caller's flag is set. Otherwise it looks up the validators
        /// for this document type and uses the first one whose FieldName equals the control name.
        /// The FieldDefinition overloads pass names with dots turned into underscores, so the
        /// validator's FieldName must use that form.
        /// </summary>
        private bool GetIsRequired(string name, bool isSystemRequired)
        {
            if (isSystemRequired)
            {
                return true;
            }

            // The cache key pairs the window definition's POTypeDef and POType; a missing entry or
            // an empty validator list leads to false.
            var docCache = Settings.CoreCacheService.DocumentExtensions
                .GetItem(new DocumentExtensionKey(Definition.POTypeDef, Definition.POType));
            var fieldValidator = docCache?.DocumentValidators?.FirstOrDefault(p => p.FieldName == name);
            if (fieldValidator != null)
            {
                // A validator with a blank UserIds list is not applied here, so the method returns
                // false for it.
                if (!string.IsNullOrWhiteSpace(fieldValidator.UserIds))
                {
                    // Any is true when the current user's id is in the comma-separated list;
                    // entries that do not parse as integers are skipped. Except reverses the
                    // match: with UserIds "3,7" and user 7, Except false gives true != false and
                    // returns IsRequired, while Except true gives true != true and falls through
                    // to false. For user 5 the cases swap.
                    if (fieldValidator.UserIds.Split(',').Any(el =>
                            int.TryParse(el, out int id) && id == Settings.LoginService.UserId) !=
                        fieldValidator.Except)
                        return fieldValidator.IsRequired;

                }
            }

            return false;
        }

        /// <summary>
        /// The cast throws if the definition is not a StringFieldDefinition. The field name goes
        /// through unchanged as the data item name, and with dots turned into underscores as the
        /// control name: "Customer.Code" becomes "Customer_Code". WPF element names may not contain
        /// dots.
        /// </summary>
        public ButtonEdit AddButtonEditControl(LayoutGroup container, FieldDefinition definition, short estimatedButtonsCount = 1, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            bool isNew = false, string helpText = "")
        {
            var stringDefinition = (StringFieldDefinition)definition;
            return AddButtonEditControl(container, stringDefinition.Caption, stringDefinition.IsRequired, stringDefinition.Length, estimatedButtonsCount, horizontalAlignment, stringDefinition.Name, 
                stringDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// A string editor with side buttons. Buttons are added later with
        /// AddButtonInfoToButtonEdit, so the caller only estimates their number here to size the
        /// field.
        /// </summary>
        public ButtonEdit AddButtonEditControl(LayoutGroup container, string caption, bool isRequired, short length, short estimatedButtonsCount = 1, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new ButtonEdit { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.MaxLength = length;

            editor.MinWidth = 5;
            // Owner gives the editor a reference back to this window.
            editor.Owner = this;

            // Each expected button adds 20 units to the text width. For example, with
            // estimatedButtonsCount 2 the editor gets WidthForString(length) + 40.
            if (horizontalAlignment != HorizontalAlignment.Stretch)
                editor.Width = SizeCalculator.WidthForString(length) + 20 * estimatedButtonsCount;
            TabValidationHelper.RegisterControl(editor);
            return editor;
        }

        /// <summary>
        /// Appends one button to the editor's Buttons collection and returns it so the caller can
        /// attach a click handler. Content is set only when given, so a null content leaves the
        /// glyph as the button's look.
        /// </summary>
        public ButtonInfo AddButtonInfoToButtonEdit(ButtonEdit buttonEdit, GlyphKind glyph, string tooltip = "", object content = null)
        {
            var buttonInfo = new ButtonInfo
            {
                GlyphKind = glyph,
                ToolTip = tooltip
            };
            if (content != null)
            {
                buttonInfo.Content = content;
            }

            buttonEdit.Buttons.Add(buttonInfo);
            return buttonInfo;
        }

        /// <summary>
        /// Same string-definition cast and name conversion as the ButtonEdit overload, forwarded to
        /// the memo builder.
        /// </summary>
        public MemoEditControl AddMemoControl(LayoutGroup container, FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            bool isNew = false, string helpText = "")
        {
            var stringDefinition = (StringFieldDefinition)definition;
            return AddMemoControl(container, stringDefinition.Caption, stringDefinition.IsRequired, stringDefinition.Length, horizontalAlignment, stringDefinition.Name, 
                stringDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Multi-line text editor. Unlike the single-line editors it receives the caption a second
        /// time as DropDownCaption, and it keeps a larger MinWidth of 32.
        /// </summary>
        public MemoEditControl AddMemoControl(LayoutGroup container, string caption, bool isRequired, short length, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new MemoEditControl { Name = name};
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.MaxLength = length;
            editor.Owner = this;
            editor.DropDownCaption = caption;

            editor.MinWidth = 32;
            if (horizontalAlignment != HorizontalAlignment.Stretch)
                editor.Width = SizeCalculator.WidthForString(length);
            TabValidationHelper.RegisterControl(editor);
            return editor;
        }

        /// <summary>
        /// Date fields accept any FieldDefinition, because only Caption, IsRequired and Name are
        /// read.
        /// </summary>
        public DateEditControl AddDateControl(LayoutGroup container, FieldDefinition definition, bool useLongDate = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            bool isNew = false, string helpText = "")
        {
            return AddDateControl(container, definition.Caption, definition.IsRequired, useLongDate, horizontalAlignment, definition.Name, 
                definition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// The width always comes from the date format, even for stretching items. The long or
        /// short choice drives both UseLongDate and WidthForDate, so both must use the same flag.
        /// </summary>
        public DateEditControl AddDateControl(LayoutGroup container, string caption, bool isRequired, bool useLongDate = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new DateEditControl {Name = name};
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.UseLongDate = useLongDate;
            editor.IsRequired = GetIsRequired(name, isRequired);

            editor.Width = SizeCalculator.WidthForDate(useLongDate);
            TabValidationHelper.RegisterControl(editor);

            // Changes go to ControlValueChanged through a SafeEventHandler wrapper. The string,
            // memo and numeric editors above do not subscribe a handler here.
            editor.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ControlValueChanged).Handler;

            return editor;
        }

        /// <summary>
        /// Forwards caption, required flag and name from the definition, in the same form as the
        /// date overload.
        /// </summary>
        public TimeEditControl AddTimeControl(LayoutGroup container, FieldDefinition definition, bool showSeconds = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
            bool isNew = false, string helpText = "")
        {
            return AddTimeControl(container, definition.Caption, definition.IsRequired, showSeconds, horizontalAlignment, definition.Name,
                definition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Width comes from WidthForTime with the same showSeconds flag that sets ShowSeconds, so a
        /// field showing seconds gets the wider size.
        /// </summary>
        public TimeEditControl AddTimeControl(LayoutGroup container, string caption, bool isRequired, bool showSeconds = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new TimeEditControl { Name = name};
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.ShowSeconds = showSeconds;
            editor.IsRequired = GetIsRequired(name, isRequired);

            editor.Width = SizeCalculator.WidthForTime(showSeconds);
            TabValidationHelper.RegisterControl(editor);

            editor.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(ControlValueChanged).Handler;

            return editor;
        }

        /// <summary>
        /// Forwards to the exchange-rate builder; no cast is needed because only common definition
        /// members are used.
        /// </summary>
        public ExchangeRateControl AddExchangeRateControl(LayoutGroup container, FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            bool isNew = false, string helpText = "")
        {
            return AddExchangeRateControl(container, definition.Caption, definition.IsRequired, horizontalAlignment, definition.Name, 
                definition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// A composite editor with a base part and a rate part. Each inner editor is registered for
        /// tab validation on its own, and changes arrive as RateEditValueChangedEventArgs in
        /// ExchRateChanged.
        /// </summary>
        public ExchangeRateControl AddExchangeRateControl(LayoutGroup container, string caption, bool isRequired, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new ExchangeRateControl { Name = name};
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            TabValidationHelper.RegisterControl(editor.InnerBaseControl);
            TabValidationHelper.RegisterControl(editor.InnerRateControl);

            editor.EditValueChanged += new SafeEventHandler<RateEditValueChangedEventArgs>(ExchRateChanged).Handler;
            return editor;
        }

        /// <summary>
        /// An explicit name wins; otherwise it is derived from the definition name with dots turned
        /// into underscores. The cast throws for definitions that are not NumberFieldDefinition.
        /// </summary>
        public CalcEdit AddNumericControl(LayoutGroup container, FieldDefinition definition, bool useCurrencyFormat = true, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            string name = "", bool isNew = false, string helpText = "")
        {
            var numDef = (NumberFieldDefinition)definition;

            if (string.IsNullOrWhiteSpace(name))
            {
                name = numDef.Name.Replace('.', '_');
            }

            // When precision is defined in a parameter, both length and precision are read through
            // Settings.ParametersService at build time instead of from the definition.
            // IsNonNegative is inverted into allowNegativeNumbers in both branches, and the
            // definition's Type becomes the edit value type.
            if (numDef.PrecisionDefinedInParam)
                return AddNumericControl(container, numDef.Caption, numDef.IsRequired, numDef.LengthFromParam(Settings.ParametersService), numDef.PrecisionFromParam(Settings.ParametersService),
                    !numDef.IsNonNegative, useCurrencyFormat, horizontalAlignment, numDef.Name, numDef.Type, name, isNew, helpText);

            return AddNumericControl(container, numDef.Caption, numDef.IsRequired, numDef.Length, numDef.Precision, !numDef.IsNonNegative, useCurrencyFormat, horizontalAlignment, numDef.Name,
                numDef.Type, name, isNew, helpText);
        }

        /// <summary>
        /// Numeric calculator editor. The mask is built from length and precision, as a currency or
        /// plain number format, and precision is also set on the editor itself, so both should come
        /// from the same pair.
        /// </summary>
        public CalcEdit AddNumericControl(LayoutGroup container, string caption, bool isRequired, short length, short precision = 0, bool allowNegativeNumbers = false, bool useCurrencyFormat = true, 
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", Type editValueType = null, string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new CalcEdit { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.AllowNegativeNumbers = allowNegativeNumbers;
            editor.Mask = useCurrencyFormat ? DecimalExtension.GetCurrencyFormat(length, precision) : DecimalExtension.GetNumberFormat(length, precision);
            editor.Precision = precision;
            // Width depends only on length and ignores horizontalAlignment, unlike the string
            // editors.
            editor.Width = SizeCalculator.WidthForNumber(length);
            // Without an explicit type the editor keeps its default EditValueType.
            if (editValueType != null)
                editor.EditValueType = editValueType;
            TabValidationHelper.RegisterControl(editor);
            return editor;
        }

        /// <summary>
        /// Boolean fields take no required flag; the definition's IsRequired is not forwarded.
        /// </summary>
        public CheckEdit AddBooleanControl(LayoutGroup container, FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            bool isThreeState = false, bool isNew = false, string helpText = "")
        {
            return AddBooleanControl(container, definition.Caption, horizontalAlignment, isThreeState, definition.Name, 
                definition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Check box builder. It binds the layout item's read-only state instead of the required
        /// marker, and it does not register with TabValidationHelper.
        /// </summary>
        public CheckEdit AddBooleanControl(LayoutGroup container, string caption, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isThreeState = false, 
            string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new CheckEdit { Name = name};
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsReadonlyBinding(editor, layoutItem);

            editor.Focusable = true;
            // The box starts unchecked, so it shows a defined state before any data arrives. When
            // isThreeState is true, the null third state is still possible later.
            editor.IsChecked = false;
            editor.IsThreeState = isThreeState;
            
            // Only the Checked event is subscribed, so CheckEditChanged is wired to the transition
            // into the checked state.
            editor.Checked += new SafeEventHandler<RoutedEventArgs>(CheckEditChanged).Handler;

            return editor;
        }

        /// <summary>
        /// Builds a drop-down over the tree given by the definition's TreeId; OnlyLeaf is passed
        /// through to the view. When fieldWithCaption is false, an empty caption is sent on.
        /// </summary>
        public DropDownControl AddTreeDropDownControl(LayoutGroup container, FieldDefinition fieldDefinition, bool allowAdditionButtons = false, bool fieldWithCaption = true,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            var treeDefinition = (TreeNodeFieldDefinition)fieldDefinition;

            return AddDropDownControl(container, fieldWithCaption ? treeDefinition.Caption : "", treeDefinition.IsRequired,
                new TreeNodes(treeDefinition.TreeId, "", true, true, true, treeDefinition.OnlyLeaf, true), allowAdditionButtons, horizontalAlignment, fieldDefinition.Name,
                fieldDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Builds a drop-down over a smart-enum type, passing the definition's allowed Values and
        /// ValueMember to the view.
        /// </summary>
        public DropDownControl AddSmartEnumDropDownControl(LayoutGroup container, FieldDefinition fieldDefinition, bool allowAdditionButtons = false, bool fieldWithCaption = true,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            var enumDefinition = (SmartEnumFieldDefinition)fieldDefinition;

            return AddDropDownControl(container, fieldWithCaption ? enumDefinition.Caption : "", enumDefinition.IsRequired,
                new DropDowns.SmartEnum(enumDefinition.SmartEnumType,
                enumDefinition.Values, false, '0', false, enumDefinition.ValueMember), allowAdditionButtons, horizontalAlignment, fieldDefinition.Name,
                fieldDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Generic definition overload: the caller supplies the data view, and only caption,
        /// required flag and name come from the definition.
        /// </summary>
        public DropDownControl AddDropDownControl(LayoutGroup container, FieldDefinition fieldDefinition, IDropDownView idv, bool allowAdditionButtons = false, bool fieldWithCaption = true,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            return AddDropDownControl(container, fieldWithCaption ? fieldDefinition.Caption : "", fieldDefinition.IsRequired, idv, allowAdditionButtons, horizontalAlignment, fieldDefinition.Name,
                fieldDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Code-and-comment drop-down bound to the given IDropDownView. Code starts as an empty
        /// string, and only the inner code editor takes part in tab validation.
        /// </summary>
        public DropDownControl AddDropDownControl(LayoutGroup container, string caption, bool isRequired, IDropDownView idv, bool allowAdditionButtons = false, 
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new DropDownControl { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.AllowAdditionButtons = allowAdditionButtons;
            editor.DataView = idv;
            editor.Owner = this;
            editor.Code = "";
            TabValidationHelper.RegisterControl(editor.InnerCodeEdit);

            // BrowseEnd and EditValueChanged are shared with the multi-select builder, so
            // DropDownBrowseEnd and DropDownValueChanged serve both kinds of control.
            editor.BrowseEnd += DropDownBrowseEnd;
            editor.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DropDownValueChanged).Handler;

            // For stretching items the comment part's width cap is lifted, so the description can
            // take the extra space.
            if (horizontalAlignment == HorizontalAlignment.Stretch)
                editor.InnerCommentEdit.MaxWidth = double.PositiveInfinity;

            return editor;
        }

        /// <summary>
        /// Forwards the definition's caption, required flag and name to the multi-select builder
        /// along with the caller's view.
        /// </summary>
        public MultiSelectDropDownControl AddMultiSelectDropDownControl(LayoutGroup container, FieldDefinition fieldDefinition, IDropDownView idv, 
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            return AddMultiSelectDropDownControl(container, fieldDefinition.Caption, fieldDefinition.IsRequired, idv, horizontalAlignment, fieldDefinition.Name, 
                fieldDefinition.Name.Replace('.', '_'), isNew, helpText);
        }

        /// <summary>
        /// Multi-select variant: the selection is held as SelectedString, which starts empty.
        /// Unlike the single drop-down it has no addition buttons option and no stretch handling.
        /// </summary>
        public MultiSelectDropDownControl AddMultiSelectDropDownControl(LayoutGroup container, string caption, bool isRequired, IDropDownView idv, 
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "")
        {
            var editor = new MultiSelectDropDownControl { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, caption, layoutItem, dataItemName, container);
            CommonEventHandlers.AddIsRequiredBinding(editor, layoutItem);

            editor.IsRequired = GetIsRequired(name, isRequired);
            editor.DataView = idv;
            editor.Owner = this;
            editor.SelectedString = "";
            TabValidationHelper.RegisterControl(editor.InnerCodeEdit);

            editor.BrowseEnd += DropDownBrowseEnd;
            editor.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DropDownValueChanged).Handler;
            return editor;
        }

        /// <summary>
        /// Read-only message row. It passes no isNew or helpText to AddLayoutItem and no caption or
        /// data item to AddControl, so it binds no field and has no required marker.
        /// </summary>
        public InfoMessageControl AddInfoMessageControl(LayoutGroup container, string msg, string icon, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, 
            VerticalAlignment verticalAlignment = VerticalAlignment.Top, string name = "")
        {
            var editor = new InfoMessageControl { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment);

            layoutItem.VerticalAlignment = verticalAlignment;
            AddControl(editor, "", layoutItem, "", container);
            editor.Message = msg;
            // The image is loaded only for a non-blank icon key; otherwise ImageSource keeps its
            // default.
            if (!string.IsNullOrWhiteSpace(icon))
            {
                ImageSource image = ImageService.GetImage(icon);
                editor.ImageSource = image;
            }
            return editor;
        }

        /// <summary>
        /// Adds a push button in a layout item. labelCaption is the layout label, while caption is
        /// the text on the button itself. Buttons are left out of tab order unless isTabStop is
        /// set.
        /// </summary>
        public Button AddButton(LayoutGroup container, string imageURI = "", string caption = "", string labelCaption = "", string tooltip = "", bool isTabStop = false, 
   HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string name = "", bool isNew = false, string helpText = "")
        {
            Button editor = new Button { Name = name };
            LayoutItemWithRequired layoutItem = AddLayoutItem(container, editor, horizontalAlignment, isNew, helpText);
            AddControl(editor, labelCaption, layoutItem, "", container);

            if (!string.IsNullOrEmpty(tooltip))
            {
                editor.ToolTip = tooltip;
            }
            editor.IsTabStop = isTabStop;
            editor.Margin = new Thickness(2, 0, 0, 2);

            // Without an image the caption string is the whole content. With an image the content
            // becomes a horizontal panel holding a 16 by 16 icon and, if a caption is given, a
            // text block after it.
            if (string.IsNullOrWhiteSpace(imageURI))
            {
                editor.Content = caption;
            }
            else
            {
                var stackPanel = new StackPanel
                {
                    Orientation = System.Windows.Controls.Orientation.Horizontal
                };
                
                var image = ImageService.GetImage(imageURI);
                var dxImage = new DXImage
                {
                    Source = image,
                    Width = 16,
                    Height = 16
                };
                stackPanel.Children.Add(dxImage);
                
                if (!string.IsNullOrWhiteSpace(caption))
                {
                    var textBlock = new TextBlock
                    {
                        Text = caption,
                        Margin = new Thickness(3, 0, 0, 0)
                    };
                    stackPanel.Children.Add(textBlock);
                }

                // The negative side margins pull the icon and text into the button's own padding,
                // so it stays compact.
                stackPanel.Margin = new Thickness(-7, 0, -7, 0);
                editor.Content = stackPanel;
            }
            
            // The list is created on the first button added, and every button built here is
            // recorded in it.
            _addedButtons ??= [];
            _addedButtons.Add(editor);
            
            return editor;
        }
    }
}
