/*
 * Builds and updates a collapsible, read-only info panel inside a document window. The panel holds
 * an item name, an optional formula, substitution hint, description and picture, and a rich-text
 * line of stock balances, last purchase price and variance. ConstructUI must run first: it creates
 * the layout groups and controls, and four document types get their own larger layout. The
 * availability line is built from labelled Span objects kept in properties, and each public setter
 * rebuilds that line after it was cleared, then writes its value into the matching span. Expanding
 * the panel re-applies theme colours to the text controls.
 */
namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.PersistableObject;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.LayoutControl;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Holds no controls until ConstructUI is called, because the constructor only records options.
    /// Setters called before that do nothing, since InfoAvailability and every span are still null.
    /// </summary>
    public class InfoDisplayControls
    {
        #region Private Fields

        private readonly IPOWindow _ownerDocWindow;
        private readonly DocumentTypeSE _documentType;

        private readonly double _fontSizeLarge;
        private readonly double _fontSizeMedium;

        /// <summary>
        /// These flags are fixed at construction; ConstructUI and the fill methods read them to
        /// decide which controls and availability sections exist.
        /// </summary>
        private readonly bool _isShowItemPictureOnInfoPanel;
        private readonly bool _isShowStorageAvailabilityOnInfoPanel;
        private readonly bool _isShowWholeAvailabilityOnInfoPanel;
        private readonly bool _showDescriptionOnInfoPanel;
        private readonly bool _enableSubstituteItems;

        /// <summary>
        /// True when the availability TextBlock exists but holds none of its spans, so the next
        /// setter call must rebuild them. Set on construction and by ClearInfoAvailability, reset
        /// by FillInfoAvailability.
        /// </summary>
        private bool _isInfoAvailabilityCleared;
        /// <summary>
        /// Scratch reference to the most recent label span; only its latest value is kept, and the
        /// labels themselves live in InfoAvailability.Inlines.
        /// </summary>
        private Span _span;

        /// <summary>
        /// Public and mutable, and read on every lazy rebuild. A change takes effect the next time
        /// the availability line is rebuilt, deciding whether the last-purchase price and variance
        /// sections appear.
        /// </summary>
        public bool isShowPriceAvailabilityOnInfoPanel;

        /// <summary>
        /// Value spans inside the availability line. Each stays null until FillInfoAvailability or
        /// FillInfoLastPurchase first builds its section, and setters return early while it is
        /// null.
        /// </summary>
        private Span AccBalanceSpan { get; set; }
        private Span AccUnitBriefSpan { get; set; }
        private Span WholeBalanceSpan { get; set; }
        private Span WholeUnitBriefSpan { get; set; }
        private Span PriceSpan { get; set; }
        private Span VarianceSpan { get; set; }

        #endregion Private Fields

        #region Public Properties

        public LayoutGroup InfoDisplay { get; private set; }
        public LayoutGroup NameAndFormula { get; private set; }
        public LayoutGroup FormulaAndSubstitutionInfo { get; private set; }
        public LayoutGroup Availability { get; private set; }
        public TextEditExt InfoItemName { get; private set; }
        public TextEditExt InfoFormula { get; private set; }
        /// <summary>
        /// TextBlock hosted inside a RichTextBox (see AddStringControl); null in the MT layout when
        /// neither storage nor whole availability is enabled.
        /// </summary>
        private TextBlock InfoAvailability { get; set; }
        public TextEditExt InfoDescription { get; private set; }
        public TextEditExt SubstitutionInfo { get; private set; }
        public ImageEdit ItemImage { get; private set; }
        public ImageEdit HintImage { get; private set; }
        /// <summary>
        /// Set to false when the panel expands; nothing here sets it to true.
        /// </summary>
        public bool InfoPanelCollapsed { get; set; }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Only stores options; fontSizeLarge feeds the MT layout and the derived medium size.
        /// </summary>
        public InfoDisplayControls(IPOWindow docWindow, DocumentTypeSE documentType, bool isShowItemPictureOnInfoPanel = false, bool isShowStorageAvailabilityOnInfoPanel = false, bool isShowWholeAvailabilityOnInfoPanel = false, bool isShowPriceAvailabilityOnInfoPanel = false, bool showDescriptionOnInfoPanel = false, bool enableSubstituteItems = false, double fontSizeLarge = 22)
        {
            _ownerDocWindow = docWindow;
            _documentType = documentType;

            _isShowItemPictureOnInfoPanel = isShowItemPictureOnInfoPanel;
            _isShowStorageAvailabilityOnInfoPanel = isShowStorageAvailabilityOnInfoPanel;
            _isShowWholeAvailabilityOnInfoPanel = isShowWholeAvailabilityOnInfoPanel;
            this.isShowPriceAvailabilityOnInfoPanel = isShowPriceAvailabilityOnInfoPanel;
            _showDescriptionOnInfoPanel = showDescriptionOnInfoPanel;
            _enableSubstituteItems = enableSubstituteItems;
            _fontSizeLarge = fontSizeLarge;
            // Medium is always five points below large, e.g. the default 22 gives 17.
            _fontSizeMedium = _fontSizeLarge - 5;
        }

        /// <summary>
        /// Builds the outer group box and the vertical NameAndFormula column that the text controls
        /// go into. MT document types branch to their own layout and return early. Every other type
        /// gets a default-styled item name, an availability line and an optional description.
        /// </summary>
        public void ConstructUI(LayoutGroup container = null)
        {
            InfoDisplay = _ownerDocWindow.AddLayoutGroup(container, LayoutGroupView.GroupBox, Orientation.Horizontal, Common.Resources.MTBillInfoPanel);
            // Attached before the rest is built; the handler null-checks each optional control, so
            // it tolerates any layout.
            InfoDisplay.Expanded += new SafeEventHandler<System.EventArgs>(InfoDisplay_Expanded).Handler;

            NameAndFormula = _ownerDocWindow.AddLayoutGroup(InfoDisplay, LayoutGroupView.Group, Orientation.Vertical, "");

            InfoDisplay.IsCollapsible = true;
            InfoDisplay.VerticalAlignment = VerticalAlignment.Center;

            InfoItemName = _ownerDocWindow.AddStringControl(NameAndFormula, "", false, 200, HorizontalAlignment.Stretch);

            if (_documentType == DocumentTypeSE.MTBill ||
                _documentType == DocumentTypeSE.MTBillReturn ||
                _documentType == DocumentTypeSE.MTInvoice ||
                _documentType == DocumentTypeSE.InvoiceForPay)
            {
                // The return skips the generic styling below, so for these types InfoItemName is
                // styled only by FillMTBillInfoDisplay.
                FillMTBillInfoDisplay();
                return;
            }

            SetInfoPanelStringControlDefaultConfigs(InfoItemName);

            Availability = _ownerDocWindow.AddLayoutGroup(NameAndFormula, LayoutGroupView.Group, Orientation.Horizontal, "");

            // Unlike the MT path, the availability line is created here whatever the storage and
            // whole flags say; its spans are built on the first setter call.
            InfoAvailability = AddStringControl(Availability);
            // Marks the line as empty so the first setter call triggers FillAllInfo.
            _isInfoAvailabilityCleared = true;

            if (_showDescriptionOnInfoPanel)
            {
                InfoDescription = _ownerDocWindow.AddStringControl(NameAndFormula, "", false, 50, HorizontalAlignment.Stretch);
                SetInfoPanelStringControlDefaultConfigs(InfoDescription);
            }
        }

        /// <summary>
        /// Writes the text as given, without the negative check, and resets the colour to theme
        /// blue, replacing any red left by SetAccBalance.
        /// </summary>
        public void SetStringAccBalance(string value)
        {
            // Rebuilds the spans first, so a value set right after construction or
            // ClearInfoAvailability has a span to go into.
            CheckAndFillInfoAvailability();

            // Null when storage availability is off and the line never had that section.
            if (AccBalanceSpan == null)
            {
                return;
            }

            AccBalanceSpan.Inlines.Clear();
            AccBalanceSpan.Inlines.Add(value);
            AccBalanceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        public void SetStringAccUnitBrief(string value)
        {
            CheckAndFillInfoAvailability();

            if (AccUnitBriefSpan == null)
            {
                return;
            }

            AccUnitBriefSpan.Inlines.Clear();
            AccUnitBriefSpan.Inlines.Add(value);
        }

        /// <summary>
        /// Shows the decimal with its default string format. A negative value turns the span red
        /// unless isChangeColorNegetivValue is false, e.g. -3 shows red while 0 or 5 show the theme
        /// colour.
        /// </summary>
        public void SetAccBalance(decimal accBalance, bool isChangeColorNegetivValue = true)
        {
            CheckAndFillInfoAvailability();

            if (AccBalanceSpan == null)
            {
                return;
            }

            AccBalanceSpan.Inlines.Clear();
            AccBalanceSpan.Inlines.Add($"{accBalance}");

            if (isChangeColorNegetivValue && accBalance < 0)
            {
                AccBalanceSpan.Foreground = new SolidColorBrush(Color.FromArgb(255, 229, 0, 0));

                // Returning here keeps the red from being overwritten by the theme colour below.
                return;
            }

            AccBalanceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        /// <summary>
        /// Prefixes a space so the unit sits apart from the number, e.g. balance 5 and unit kg read
        /// "5 kg".
        /// </summary>
        public void SetAccUnitBrief(string accUnitBrief)
        {
            CheckAndFillInfoAvailability();

            if (AccUnitBriefSpan == null)
            {
                return;
            }

            AccUnitBriefSpan.Inlines.Clear();
            AccUnitBriefSpan.Inlines.Add($" {accUnitBrief}");
        }

        public void SetStringWholeBalance(string value)
        {
            CheckAndFillInfoAvailability();

            if (WholeBalanceSpan == null)
            {
                return;
            }

            WholeBalanceSpan.Inlines.Clear();
            WholeBalanceSpan.Inlines.Add(value);
            WholeBalanceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        public void SetStringWholeUnitBrief(string value)
        {
            CheckAndFillInfoAvailability();

            if (WholeUnitBriefSpan == null)
            {
                return;
            }

            WholeUnitBriefSpan.Inlines.Clear();
            WholeUnitBriefSpan.Inlines.Add(value);
        }

        /// <summary>
        /// Same red-for-negative rule as SetAccBalance, applied to the whole-balance span.
        /// </summary>
        public void SetWholeBalance(decimal wholeBalance, bool isChangeColorNegetivValue = true)
        {
            CheckAndFillInfoAvailability();

            if (WholeBalanceSpan == null)
            {
                return;
            }

            WholeBalanceSpan.Inlines.Clear();
            WholeBalanceSpan.Inlines.Add($"{wholeBalance}");

            if (isChangeColorNegetivValue && wholeBalance < 0)
            {
                WholeBalanceSpan.Foreground = new SolidColorBrush(Color.FromArgb(255, 229, 0, 0));
                return;
            }

            WholeBalanceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        public void SetWholeUnitBrief(string wholeUnitBrief)
        {
            CheckAndFillInfoAvailability();

            if (WholeUnitBriefSpan == null)
            {
                return;
            }

            WholeUnitBriefSpan.Inlines.Clear();
            WholeUnitBriefSpan.Inlines.Add($" {wholeUnitBrief}");
        }

        public void SetStringPrice(string value)
        {
            CheckAndFillInfoAvailability();

            if (PriceSpan == null)
            {
                return;
            }

            PriceSpan.Inlines.Clear();
            PriceSpan.Inlines.Add(value);
            PriceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        /// <summary>
        /// Same rule for the last purchase price, e.g. -1.2 shows red unless the flag is false.
        /// </summary>
        public void SetPrice(decimal price, bool isChangeColorNegetivValue = true)
        {
            CheckAndFillInfoAvailability();

            if (PriceSpan == null)
            {
                return;
            }

            PriceSpan.Inlines.Clear();
            PriceSpan.Inlines.Add($"{price}");

            if (isChangeColorNegetivValue && price < 0)
            {
                PriceSpan.Foreground = new SolidColorBrush(Color.FromArgb(255, 229, 0, 0));
                return;
            }

            PriceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        /// <summary>
        /// Same rule for variance; the value is shown as passed, with no percent formatting added
        /// here.
        /// </summary>
        public void SetVariance(decimal variance, bool isChangeColorNegetivValue = true)
        {
            CheckAndFillInfoAvailability();

            if (VarianceSpan == null)
            {
                return;
            }

            VarianceSpan.Inlines.Clear();
            VarianceSpan.Inlines.Add($"{variance}");

            if (isChangeColorNegetivValue && variance < 0)
            {
                VarianceSpan.Foreground = new SolidColorBrush(Color.FromArgb(255, 229, 0, 0));
                return;
            }

            VarianceSpan.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
        }

        /// <summary>
        /// Clears only the displayed inlines; the span properties keep their old objects until the
        /// next setter rebuilds the line and replaces them. Does nothing before ConstructUI or when
        /// the line was never created.
        /// </summary>
        public void ClearInfoAvailability()
        {
            if (InfoAvailability == null)
            {
                return;
            }

            InfoAvailability.Inlines.Clear();
            _isInfoAvailabilityCleared = true;
        }

        /// <summary>
        /// Guard for the lazy rebuild: runs FillAllInfo once after each clear, using the current
        /// value of the public price flag.
        /// </summary>
        private void CheckAndFillInfoAvailability()
        {
            if (InfoAvailability != null && _isInfoAvailabilityCleared)
            {
                FillAllInfo(isShowPriceAvailabilityOnInfoPanel);
            }
        }

        /// <summary>
        /// Appends the storage section (label, value, unit) and then the whole section, each only
        /// if enabled. The whole label gets a leading comma only when a storage section precedes
        /// it, e.g. both on gives "&lt;AccBalance&gt;: &lt;value&gt; &lt;unit&gt;, &lt;Whole&gt;:
        /// &lt;value&gt; &lt;unit&gt;". The rebuild flag is cleared even when neither section is
        /// enabled.
        /// </summary>
        private void FillInfoAvailability()
        {
            if (_isShowStorageAvailabilityOnInfoPanel == true)
            {
                _span = GetSpan();
                _span.Inlines.Add($"{QuataVik.SME.Common.Resources.AccBalance}: ");
                InfoAvailability.Inlines.Add(_span);

                AccBalanceSpan = GetSpan();
                AccBalanceSpan.Inlines.Add($"{string.Empty}");
                InfoAvailability.Inlines.Add(AccBalanceSpan);

                AccUnitBriefSpan = GetSpan();
                AccUnitBriefSpan.Inlines.Add($" {string.Empty}");
                InfoAvailability.Inlines.Add(AccUnitBriefSpan);
            }

            if (_isShowWholeAvailabilityOnInfoPanel == true)
            {
                _span = GetSpan();

                if (_isShowStorageAvailabilityOnInfoPanel == true)
                {
                    _span.Inlines.Add($", {Common.Resources.Whole}: ");
                }
                else
                {
                    _span.Inlines.Add($"{Common.Resources.Whole}: ");
                }

                InfoAvailability.Inlines.Add(_span);

                WholeBalanceSpan = GetSpan();
                WholeBalanceSpan.Inlines.Add($"{string.Empty}");
                InfoAvailability.Inlines.Add(WholeBalanceSpan);

                WholeUnitBriefSpan = GetSpan();
                WholeUnitBriefSpan.Inlines.Add($" {string.Empty}");
                InfoAvailability.Inlines.Add(WholeUnitBriefSpan);
            }

            _isInfoAvailabilityCleared = false;
        }

        /// <summary>
        /// Requires InfoAvailability to exist. Clearing first keeps repeated calls from duplicating
        /// sections, and availability is filled before last purchase because the comma prefixes
        /// assume that order.
        /// </summary>
        public void FillAllInfo(bool isShowLastPurchase)
        {
            InfoAvailability.Inlines.Clear();
            FillInfoAvailability();
            FillInfoLastPurchase(isShowLastPurchase);
        }

        /// <summary>
        /// Appends without clearing, so a call outside FillAllInfo adds a second copy of this
        /// section. Its labels get a leading comma when storage or whole availability is enabled.
        /// The value spans start empty and replace the objects PriceSpan and VarianceSpan pointed
        /// to before.
        /// </summary>
        public void FillInfoLastPurchase(bool isShowLastPurchase)
        {
            if (isShowLastPurchase == true)
            {
                _span = GetSpan();

                if (_isShowStorageAvailabilityOnInfoPanel == true || _isShowWholeAvailabilityOnInfoPanel == true)
                {
                    _span.Inlines.Add($", {Common.Resources.LastPurchasePrice}: ");
                }
                else
                {
                    _span.Inlines.Add($"{Common.Resources.LastPurchasePrice}: ");
                }

                InfoAvailability.Inlines.Add(_span);

                PriceSpan = GetSpan();
                PriceSpan.Inlines.Add($"{string.Empty}");
                InfoAvailability.Inlines.Add(PriceSpan);

                _span = GetSpan();

                if (_isShowStorageAvailabilityOnInfoPanel == true || _isShowWholeAvailabilityOnInfoPanel == true)
                {
                    _span.Inlines.Add($", {Common.Resources.VariancePercent}: ");
                }
                else
                {
                    _span.Inlines.Add($"{Common.Resources.VariancePercent}: ");
                }

                InfoAvailability.Inlines.Add(_span);

                VarianceSpan = GetSpan();
                VarianceSpan.Inlines.Add($"{string.Empty}");
                InfoAvailability.Inlines.Add(VarianceSpan);
            }
        }

        /// <summary>
        /// Returns a TextBlock placed inline in a read-only, borderless, transparent RichTextBox.
        /// Adding the TextBlock to Paragraph.Inlines wraps it in an InlineUIContainer, and callers
        /// fill its Inlines with spans. The font is the medium size for MTBill and MTBillReturn and
        /// the Settings size otherwise, including MTInvoice and InvoiceForPay.
        /// </summary>
        private TextBlock AddStringControl(LayoutGroup container)
        {
            RichTextBox textBlockControl = new()
            {
                IsReadOnly = true,
                Background = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                FontSize = _documentType == DocumentTypeSE.MTBill ||
                                _documentType == DocumentTypeSE.MTBillReturn
                                ? _fontSizeMedium
                                : Settings.GetFontSize(),
                FontWeight = FontWeights.Bold,
                Document = new FlowDocument()
            };

            var textBlock = new TextBlock();
            textBlockControl.Document.Blocks.Add(new Paragraph() { Inlines = { textBlock } }); ;

            // Each text control gets its own horizontal group with a 2-pixel top and bottom
            // margin.
            LayoutGroupExt controlContainer = _ownerDocWindow.AddLayoutGroup(container, LayoutGroupView.Group, Orientation.Horizontal);
            controlContainer.Margin = new Thickness(0, 2, 0, 2);
            controlContainer.Children.Add(textBlockControl);

            return textBlock;
        }

        /// <summary>
        /// Returns a fresh bold span in the theme colour on every call, so spans built before a
        /// theme switch keep the brush they were created with.
        /// </summary>
        private static Span GetSpan()
        {
            return new Span() { Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue, FontWeight = FontWeights.Bold };
        }

        /// <summary>
        /// Layout for MTBill, MTBillReturn, MTInvoice and InvoiceForPay. The base size is the
        /// Settings size plus 2 for MTInvoice and fontSizeLarge otherwise; the item name loses 2
        /// without a picture, and the formula loses 2 on MTInvoice. With defaults, MTBill without a
        /// picture gives name 20 and formula 22; MTInvoice with Settings size 12 and a picture
        /// gives name 14 and formula 12.
        /// </summary>
        private void FillMTBillInfoDisplay()
        {
            var fontSize = _documentType == DocumentTypeSE.MTInvoice ? Settings.GetFontSize() + 2 : _fontSizeLarge;
            SetInfoPanelStringControlDefaultConfigs(InfoItemName, fontSize - (_isShowItemPictureOnInfoPanel ? 0 : 2), Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue);

            FormulaAndSubstitutionInfo = _ownerDocWindow.AddLayoutGroup(NameAndFormula, LayoutGroupView.Group, Orientation.Horizontal, "");
            InfoFormula = _ownerDocWindow.AddStringControl(FormulaAndSubstitutionInfo, "", false, 50,
                HorizontalAlignment.Stretch);

            var formulaFontSize = fontSize + (2 * (_documentType == DocumentTypeSE.MTInvoice ? -1 : 0));
            SetInfoPanelStringControlDefaultConfigs(InfoFormula, formulaFontSize, Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue);

            if (_enableSubstituteItems)
            {
                AddSubstitutionHintOnInfoPanel(FormulaAndSubstitutionInfo);
            }

            // Here the availability line exists only if storage or whole availability is on.
            // Otherwise InfoAvailability stays null and no setter, including price and variance,
            // shows anything.
            if (_isShowStorageAvailabilityOnInfoPanel == true || _isShowWholeAvailabilityOnInfoPanel == true)
            {
                Availability = _ownerDocWindow.AddLayoutGroup(NameAndFormula, LayoutGroupView.Group, Orientation.Horizontal, "");

                InfoAvailability = AddStringControl(Availability);
                _isInfoAvailabilityCleared = true;
            }

            if (_showDescriptionOnInfoPanel == true)
            {
                InfoDescription = _ownerDocWindow.AddStringControl(NameAndFormula, "", false, 50, HorizontalAlignment.Stretch);
                SetInfoPanelStringControlDefaultConfigs(InfoDescription, _fontSizeMedium, Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue);
            }

            if (_isShowItemPictureOnInfoPanel)
            {
                // The picture goes into the outer horizontal InfoDisplay group, so it sits beside
                // the name column rather than inside it.
                ItemImage = AddImageControl(InfoDisplay, 100, 100, VerticalAlignment.Center, HorizontalAlignment.Center, true);
            }
        }

        /// <summary>
        /// Turns a text editor into a bold read-only label: no border, not reachable by Tab, empty
        /// value.
        /// </summary>
        private static void SetInfoPanelStringControlDefaultConfigs(TextEditExt stringControl, double fontSize, SolidColorBrush foreground)
        {
            stringControl.ShowBorder = false;
            stringControl.IsReadOnly = true;
            stringControl.IsTabStop = false;
            stringControl.FontSize = fontSize;
            stringControl.FontWeight = FontWeights.Bold;
            stringControl.Foreground = foreground;
            stringControl.EditValue = string.Empty;
        }

        /// <summary>
        /// Variant for the generic layout, using the Settings font size and theme blue.
        /// </summary>
        private static void SetInfoPanelStringControlDefaultConfigs(TextEditExt stringControl)
        {
            SetInfoPanelStringControlDefaultConfigs(stringControl, Settings.GetFontSize(), Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue);
        }

        /// <summary>
        /// Adds a 16x16 hint icon and a text control side by side in the formula row. The icon's
        /// wrapper group starts collapsed, so the icon stays hidden until something makes that
        /// group visible. The cast relies on AddImageControl placing the image directly in a
        /// LayoutGroupExt. Substitution text is white on the dark theme and black otherwise, unlike
        /// the blue used elsewhere.
        /// </summary>
        private void AddSubstitutionHintOnInfoPanel(LayoutGroup container)
        {
            HintImage = AddImageControl(container, 16, 16, VerticalAlignment.Bottom, HorizontalAlignment.Center, false);
            HintImage.Source = ImageService.GetImage("hint_16.svg");
            HintImage.Margin = new Thickness(0, 0, 0, 6);
            ((LayoutGroup)HintImage.Parent).Visibility = Visibility.Collapsed;

            SubstitutionInfo = _ownerDocWindow.AddStringControl(container, "", false, 50, HorizontalAlignment.Center);
            SetInfoPanelStringControlDefaultConfigs(SubstitutionInfo, _fontSizeMedium, Settings.IsDarkTheme ? Brushes.White : Brushes.Black);
            SubstitutionInfo.Foreground = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
        }

        /// <summary>
        /// Creates a display-only ImageEdit with no context menu, no load dialog on click and
        /// uniform stretch, wrapped in its own group aligned as requested.
        /// </summary>
        private ImageEdit AddImageControl(LayoutGroup container, double height, double width, VerticalAlignment verticalAlignment, HorizontalAlignment horizontalAlignment, bool showBorder)
        {
            var imageEdit = new ImageEdit() { IsTabStop = false, Height = height, Width = width, ShowMenu = false, ShowMenuMode = ShowMenuMode.Hover, Stretch = Stretch.Uniform, ShowBorder = showBorder, ShowLoadDialogOnClickMode = ShowLoadDialogOnClickMode.Never };

            LayoutGroupExt controlContainer = _ownerDocWindow.AddLayoutGroup(container, LayoutGroupView.Group, Orientation.Horizontal);
            controlContainer.VerticalAlignment = verticalAlignment;
            controlContainer.HorizontalAlignment = horizontalAlignment;
            controlContainer.Children.Add(imageEdit);

            return imageEdit;
        }

        /// <summary>
        /// Re-applies theme colours to each text control that exists, reading the theme at
        /// expansion time; optional controls are null-checked. Spans inside the availability line
        /// carry their own brushes and are not recoloured here.
        /// </summary>
        private void InfoDisplay_Expanded(object sender, System.EventArgs e)
        {
            InfoItemName.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;

            if (InfoFormula is not null)
            {
                InfoFormula.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
            }

            if (InfoAvailability is not null)
            {
                InfoAvailability.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
            }

            if (InfoDescription is not null)
            {
                InfoDescription.Foreground = Settings.IsDarkTheme ? new SolidColorBrush(Color.FromRgb(40, 168, 234)) : Brushes.DarkBlue;
            }

            if (SubstitutionInfo is not null)
            {
                SubstitutionInfo.Foreground = Settings.IsDarkTheme ? Brushes.White : Brushes.Black;
            }

            InfoPanelCollapsed = false;
        }

        #endregion Methods
    }
}
