/*
 * Edit window for one record of the Good directory, built on DirectoryDocumentWindow. ConstructUI
 * lays out a header, six tabs and two editable grids. The ribbon methods add action, report and
 * sub-directory buttons, and SetReportBarButtonsProperties later fills their parameters from
 * PO.Code. LoadDataToControls copies PO's unit rows and barcode rows into _qntUnitsList and
 * _barCodesList, which feed the grids. Event handlers keep related controls in step: the base unit
 * decides the default unit row and the price captions, the alternative unit and its coefficient
 * drive the formula texts, and the type decides which fields are writable. After a store,
 * AfterStore advances the internal barcode counter if one was generated and calls SaveNewPrices,
 * which sends any prices typed on the Prices tab as one PriceFormation request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.DPR;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.ReportViewers;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using Resources = QuataVik.SME.Trade.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Directory
{
    [Core.UI.Directories.DirectoryDocumentWindow(1)]
    public partial class GoodDocumentWindow : Core.UI.Directories.DirectoryDocumentWindow<Common.Models.Directories.Good>
    {
        #region UI Fields

        /// <summary>
        /// Short name editor. It carries a b2b lookup button and Ctrl+Shift+M, and its changes are
        /// copied into _fullCaption while that field is empty.
        /// </summary>
        private ButtonEditExt _name;
        private ButtonEditExt _fullCaption;
        /// <summary>
        /// Reassigned for each cloud button and for the hint row in ConstructUI, so afterwards it
        /// holds only the last image created there. Each button keeps its own instance as Content.
        /// </summary>
        DXImage _img = null;
        /// <summary>
        /// Picture editor. LoadDataToControls fills it from PO.Img, and its change handler converts
        /// the picture and sets PO.ImageEdited.
        /// </summary>
        private DevExpress.Xpf.Editors.ImageEdit _myImageEdit;
        private DropDownControl _type;
        private DropDownControl _group;
        private DropDownControl _mainSupplier;
        private DropDownControl _cpaCode;

        /// <summary>
        /// Created only when the environmental fee setting is on; otherwise it stays null.
        /// </summary>
        private PopupCalcEditExt _ecoFeeRate;
        private PopupCalcEditExt _maxQTY;

        /// <summary>
        /// Base unit. Changing it marks the matching row of _qntUnitsList as default, resets every
        /// row's coefficient and rebuilds the price captions.
        /// </summary>
        private DropDownControl _unit;
        /// <summary>
        /// Alternative unit. When it differs from _unit, the coefficient on its row in
        /// _qntUnitsList feeds the formula texts.
        /// </summary>
        private DropDownControl _altUnit;
        /// <summary>
        /// Clickable formula texts beside the two unit pickers. They are empty while both units are
        /// equal, and clicking them opens the coefficient dialogs.
        /// </summary>
        private TextBlock _txtBlockUnit;
        private TextBlock _txtBlockAltUnit;
        private DropDownControl _expMethod;
        private ButtonEditExt _barCode;
        /// <summary>
        /// Label price unit. Together with _labelCoeff and _unit it produces the formula shown in
        /// _txtBlockLabelPrice.
        /// </summary>
        private DropDownControl _labelUnit;
        private PopupCalcEditExt _labelCoeff;
        private TextBlock _txtBlockLabelPrice;
        private DropDownControl _country;
        private DropDownControl _producer;
        /// <summary>
        /// Property2 becomes editable only once Property1 has a code (see
        /// Property1_EditValueChanged and Type_EditValueChanged).
        /// </summary>
        private DropDownControl _property1;
        private DropDownControl _property2;
        private CheckEditExt _showInPriceList;
        private CheckEditExt _vat;
        /// <summary>
        /// Exists only when _useMarking is true, so each use of it is guarded by that flag.
        /// </summary>
        private CheckEditExt _checkMarking;
        private CheckEditExt _isWeight;
        private TextEditExt _description;
        private TextEditExt _externalCode;
        private PopupCalcEditExt _minQTY;
        private Button _byStorages;
        private PopupCalcEditExt _extra;
        private DropDownControl _substituteItemsGroup;
        /// <summary>
        /// Bound to either the Bonus or the Point field, depending on the bonus type setting. It
        /// stays null when bonuses are off.
        /// </summary>
        private PopupCalcEditExt _bonus;
        private PopupCalcEditExt _overHeadExpDistrCoeff;
        private PopupCalcEditExt _discount;
        /// <summary>
        /// PLU code. It accepts null input, so clearing it gives null rather than zero.
        /// </summary>
        private PopupCalcEditExt _pluCode;

        private DocumentGridControl _qntUnitsGrid;
        private DevExpress.Xpf.Grid.TableView _qntUnitsTableView;
        private DocumentGridControl _barCodesGrid;
        private DevExpress.Xpf.Grid.TableView _barCodesTableView;

        /// <summary>
        /// Working copies of PO.GoodQntUnits and PO.GoodBarCodes. They are created once in
        /// ConstructUI, refilled in LoadDataToControls and used as the grids' ItemsSource, so the
        /// handlers below edit these lists and not PO's collections.
        /// </summary>
        private ObservableCollection<GoodQntUnit> _qntUnitsList;
        private ObservableCollection<GoodBarCode> _barCodesList;

        /// <summary>
        /// Kept as fields so that grid events can tell which column they concern by comparing
        /// against them.
        /// </summary>
        private DocumentGridColumn _qntUnitCodeColumn;
        private DocumentGridColumn _coeffColumn;
        private DocumentGridColumn _defaultUnitColumn;

        private DocumentGridColumn _barCodeQntUnitCodeColumn;
        private DocumentGridColumn _barCodeColumn;

        /// <summary>
        /// Grid toolbar button that writes a generated barcode into the current barcode row.
        /// </summary>
        private BarEditItemExt _newBarCode;

        /// <summary>
        /// Buttons attached to the name, full name and barcode editors. The first three fill fields
        /// from b2b; the compare button opens a read-only comparison.
        /// </summary>
        private DevExpress.Xpf.Editors.ButtonInfo _b2bCaptionButton;
        private DevExpress.Xpf.Editors.ButtonInfo _b2bFullCaptionButton;
        private DevExpress.Xpf.Editors.ButtonInfo _b2bBarCodeButton;
        private DevExpress.Xpf.Editors.ButtonInfo _b2bCompareButton;

        private Button _fillCurrentPrices;
        /// <summary>
        /// One row per price type in _mtPriceType. OldPrice holds the price read from the server
        /// and NewPrice the price typed by the user.
        /// </summary>
        private BindingList<PricesGridRow> _prices;
        private DocumentGridControl pricesGrid;
        private Button _journalPrices;
        /// <summary>
        /// Last answer of GetMTPricesByTypesAndBaseUnit, keyed by price type code. It is refreshed
        /// by FillCurrentPrices_Click and again at the start of SaveNewPrices.
        /// </summary>
        private Dictionary<string, Common.Models.Directories.MTPrice> _mtPricesByTypesAndBaseUnit;
        /// <summary>
        /// At most ten price types taken from the cache when the window is built. The rows of
        /// _prices are created from it, and price captions are rebuilt from it.
        /// </summary>
        private IReadOnlyDictionary<string, PriceTypeCacheRow> _mtPriceType;

        private ReportBarButtonItem _barButtonSalesAnalysis;
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonTAccount;
        private ReportBarButtonItem _barButtonMatRepAvail;
        private ReportBarButtonItem _barButtonMatRepTurn;
        private ReportBarButtonItem _barButtonMatRepJournal;
        private ReportBarButtonItem _barButtonMTRepRetailAvail;
        private ReportBarButtonItem _barButtonMTRepRetailTurn;
        private ReportBarButtonItem _barButtonMTRepRetailOpJournal;
        private ReportBarButtonItem _barButtonJumpTo;
        private ReportBarButtonItem _barButtonPrices;
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPricesFormation;
        private ReportBarButtonItem _barButtonMTQntUnits;
        private ReportBarButtonItem _barButtonMTBarCodes;
        private ReportBarButtonItem _barButtonComplectPart;
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPrintLabel;
        private ReportBarButtonItem _barButtonPartnersMT;
        private ReportBarButtonItem _barButtonSegments;
        private ReportBarButtonItem _barButtonOrderMinMax;
        /// <summary>
        /// Submenus created up front so that the ribbon methods and AddToolbarItems can add links
        /// to them.
        /// </summary>
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReports = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemSubDirectories = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReportsWhole = new DevExpress.Xpf.Bars.BarSubItem();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReportsRetail = new DevExpress.Xpf.Bars.BarSubItem();
        /// <summary>
        /// Created on first use in AddRibbonPageGroupSubDirectories.
        /// </summary>
        private DevExpress.Xpf.Ribbon.RibbonPageGroup _ribbonPageGroupSubDirectories;
        /// <summary>
        /// Read once per window. ConstructUI creates _checkMarking only when this is true, and
        /// Type_EditValueChanged checks it before touching that control.
        /// </summary>
        private readonly bool _useMarking = Core.UI.Settings.ParametersService.UseMarking();
        /// <summary>
        /// Set when the magic button generates a barcode. AfterStore advances the stored counter
        /// only while this is set and then clears it, so a generated barcode that is never saved
        /// leaves the counter unchanged.
        /// </summary>
        private bool _setNextBarcode;

        /// <summary>
        /// Measure units tab. The field keeps it reachable after ConstructUI.
        /// </summary>
        private DevExpress.Xpf.LayoutControl.LayoutGroup _lgQntUnits;
        private DevExpress.Xpf.LayoutControl.LayoutGroup _lgGeneral;
        private TextEditExt _mtNameEn;
        private TextEditExt _mtNameRu;
        private TextEditExt _additionalDescription1;
        private TextEditExt _additionalDescription2;

        /// <summary>
        /// Initial window size of 800 by 600, and the record is written to history.
        /// </summary>
        protected override double WidthValue => 800;
        protected override double HeightValue => 600;
        protected override bool WriteInHistory => true;

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors only pass through to the base class.
        /// </summary>
        public GoodDocumentWindow()
            : base()
        {
        }

        public GoodDocumentWindow(Common.Models.Directories.Good doc)
            : base(doc)
        {
        }

        #endregion

        #region Construct UI

        /// <summary>
        /// Builds the whole form after the base layout: a header with image, code, names and CPA
        /// code, then six tabs (general, other, units, barcodes, prices, online shop). Controls
        /// bound through Definition.Fields are kept in fields so that handlers and
        /// SetControlsReadonly can reach them. Optional controls are created only when the matching
        /// ParametersService setting is on, which leaves their fields null otherwise.
        /// </summary>
        protected override void ConstructUI()
        {
            base.ConstructUI();

            // Header and image sit side by side in a horizontal group. The header stacks its rows
            // vertically and stretches to take the free width.
            var mainGroup = AddLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            var header = AddLayoutGroup(mainGroup, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Vertical);
            header.HorizontalAlignment = HorizontalAlignment.Stretch;
            var image = AddLayoutGroup(mainGroup, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);

            // A 120 by 120 picture at the top left, with its menu and load dialog always
            // available.
            _myImageEdit = AddImageControl(image, 120, 120, false, true, true, DevExpress.Xpf.Editors.ShowMenuMode.Always, DevExpress.Xpf.Editors.ShowLoadDialogOnClickMode.Always, System.Windows.Media.Stretch.Uniform,
                VerticalAlignment.Top, HorizontalAlignment.Left, "Image");
            _myImageEdit.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ImageEditValueCahnged, this).Handler;

            // Code editor whose magic button offers the next code numbers.
            _code = AddButtonEditControl(header, Definition.Fields[nameof(Common.Models.Directories.Good.Code)], 1, HorizontalAlignment.Left, false);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = SME.Common.Resources.CodeNextNumbers;

            var strImage = Core.UI.ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage()
            {
                Source = strImage,
                Width = 14,
                Height = 14,
                Margin = new Thickness(-2, 0, -2, 0)
            };
            // Cloud button on the name field. Its click and Ctrl+Shift+M in the field both search
            // b2b by the typed name.
            _b2bCaptionButton = new DevExpress.Xpf.Editors.ButtonInfo {
                                                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Apply,
                                                Content = _img,
                                                ToolTip = SME.Common.Resources.FillProductInfoFromb2bByName + " (Ctrl+Shift+M)"
                                            };
            _name = AddButtonEditControl(header, Definition.Fields[nameof(Common.Models.Directories.Good.Name)], 1,
                HorizontalAlignment.Stretch, false);
            // Name edits flow into the full name only while the full name is blank (see
            // Caption_EditValueChanged).
            _name.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Caption_EditValueChanged).Handler;
            _name.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(Caption_PreviewKeyDown, this).Handler;
            _b2bCaptionButton.Click += new SafeDocumentEventHandler<RoutedEventArgs>(b2bCaptionButton_Click, this).Handler;
            _name.Buttons.Add(_b2bCaptionButton);
            // A fresh DXImage is made for the next button because a WPF element can have only one
            // visual parent, so one instance cannot serve as Content of two buttons.
            strImage = Core.UI.ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage()
            {
                Source = strImage,
                Width = 14,
                Height = 14,
                Margin = new Thickness(-2, 0, -2, 0)
            };

            // The full name gets its own cloud button. The button and Ctrl+Shift+M run the same
            // name search, but on the full name's text.
            _fullCaption = AddButtonEditControl(header, Definition.Fields[nameof(Common.Models.Directories.Good.FullName)], 1,
                HorizontalAlignment.Stretch, false);
            _b2bFullCaptionButton = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Apply,
                Content = _img,
                ToolTip = SME.Common.Resources.FillProductInfoFromb2bByName + " (Ctrl+Shift+M)"
            };
            _fullCaption.Buttons.Add(_b2bFullCaptionButton);
            _b2bFullCaptionButton.Click += new SafeEventHandler<RoutedEventArgs>(b2bFullCaptionButton_Click).Handler;
            _fullCaption.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(b2bFullCaptionButton_PreviewKeyDown, this).Handler;

            _cpaCode = AddDropDownControl(header, Definition.Fields[nameof(Common.Models.Directories.Good.CPACode)], new Core.UI.DropDowns.CPACodes(), true, true, HorizontalAlignment.Left, false);

            // All tabs hang off this one tab control. OnScanner checks TabControls[0] and
            // TabControls[3], which depends on the general and barcode tabs keeping their places
            // in the order below.
            DXTabControl group = AddTabControl(null);

            _lgGeneral = AddTabbedGroup(group, SME.Common.Resources.General, "General", "Tab", null);

            // Type picker. Type_EditValueChanged uses its value to lock or clear the fields that
            // apply only to goods.
            _type = AddSmartEnumDropDownControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.Type)],
                    false, true, HorizontalAlignment.Stretch, false);
            _type.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Type_EditValueChanged).Handler;

            _group = AddDropDownControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.Group)], new GoodsGroups(true, false), true, true,
                    HorizontalAlignment.Stretch, false);

            // Each unit picker shares a horizontal row, 22 high, with its clickable formula text.
            LayoutGroupExt panelLayout = AddLayoutGroup(_lgGeneral, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            panelLayout.Height = 22;
            LayoutGroupExt altPanelLayout = AddLayoutGroup(_lgGeneral, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            altPanelLayout.Height = 22;
            _unit = AddDropDownControl(panelLayout, Definition.Fields[nameof(Common.Models.Directories.Good.Unit)],
                                       new QntUnits(), false, true, HorizontalAlignment.Stretch, false);

            _unit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Unit_EditValueChanged).Handler;

            _altUnit = AddDropDownControl(altPanelLayout, Definition.Fields[nameof(Common.Models.Directories.Good.AltUnit)],
                                         new QntUnits(), false, true, HorizontalAlignment.Stretch, false);

            _altUnit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(AltUnit_EditValueChanged).Handler;

            // Formula text styled as a blue underlined link. It stays empty until
            // AltUnit_EditValueChanged fills it.
            _txtBlockUnit = new TextBlock()
            {
                Text = "",
                Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.NoWrap,
                Margin = new Thickness(0, 0, 0, 0),
                FontWeight = FontWeights.Thin,
                TextDecorations = TextDecorations.Underline
            };
            // Opens the coefficient dialog expressed per one base unit.
            _txtBlockUnit.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(OpenUnitCoeffDialog).Handler;

            _txtBlockAltUnit = new TextBlock()
            {
                Text = "",
                Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.NoWrap,
                Margin = new Thickness(0, 0, 0, 0),
                FontWeight = FontWeights.Thin,
                TextDecorations = TextDecorations.Underline
            };
            // Opens the coefficient dialog expressed per one alternative unit.
            _txtBlockAltUnit.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(OpenAltUnitCoeffDialog).Handler;

            panelLayout.Children.Add(_txtBlockUnit);
            altPanelLayout.Children.Add(_txtBlockAltUnit);

            // Expense method picked from MTExpenseMethodsSE. Type_EditValueChanged resets it and
            // makes it required or locked.
            _expMethod = AddDropDownControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.ExpenseMethod)],
                new Core.UI.DropDowns.SmartEnum(typeof(MTExpenseMethodsSE)), false, true, HorizontalAlignment.Stretch, false);
            _expMethod.IsRequired = _type.Code != InvoiceRowTypeSE.Services.Value;

            // Barcode field. The magic button generates an internal barcode; Ctrl+Shift+M and the
            // cloud button fill fields from b2b by this code; the refresh button compares the
            // record with b2b.
            _barCode = AddButtonEditControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.BarCode)], 1,
                HorizontalAlignment.Stretch, false);
            _barCode.AllowMagicButton = true;
            _barCode.MagicToolTip = TradeResources.NewBarcode;
            _barCode.MagicClick += new SafeEventHandler<MagicClickEventArgs>(BarCode_MagicClick).Handler;
            _barCode.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(B2BBarCode_PreviewKeyDown, this).Handler;

            strImage = Core.UI.ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage()
            {
                Source = strImage,
                Width = 14,
                Height = 14,
                Margin = new Thickness(-2, 0, -2, 0)

            };
            _b2bBarCodeButton = AddButtonInfoToButtonEdit(_barCode, DevExpress.Xpf.Editors.GlyphKind.Apply,
                SME.Common.Resources.FillProductInfoFromb2bByBarCode + " (Ctrl+Shift+M)", _img);
            _b2bBarCodeButton.Click += new SafeEventHandler<RoutedEventArgs>(b2bBarCodeButton_Click).Handler;

            // Compare button with a Refresh glyph and no image. It opens a read-only side-by-side
            // view of local and b2b data.
            _b2bCompareButton = AddButtonInfoToButtonEdit(_barCode, DevExpress.Xpf.Editors.GlyphKind.Refresh,
                SME.Common.Resources.ViewGoodFromB2B, null);
            _b2bCompareButton.Click += new SafeEventHandler<RoutedEventArgs>(b2bCompareButton_Click).Handler;

            // Display-only hint row under the barcode, made of a blue cloud icon and an
            // explanatory text.
            TextBlock image2b2bDetailed = new TextBlock
            {
                Text = " - " + SME.Common.Resources.FillProductInfoFromb2bByEAN,
                Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, -6, 0, 0),
                FontWeight = FontWeights.Thin
            };

            _img = new DXImage()
            {
                Width = 16,
                Height = 16,
                Source = Core.UI.ImageService.GetImage("cloud_16_blue.svg"),
                Margin = new Thickness(0, -6, 0, 0)
            };

            LayoutGroupExt b2bBarCode = AddLayoutGroup(_lgGeneral, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            b2bBarCode.Height = 28;
            b2bBarCode.Padding = new Thickness(12, 12, 12, 12);
            b2bBarCode.Children.Add(_img);
            b2bBarCode.Children.Add(image2b2bDetailed);

            _vat = AddBooleanControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.VAT)],
                HorizontalAlignment.Left, false);

            _showInPriceList = AddBooleanControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.ShowInPriceList)],
                                                 HorizontalAlignment.Left, false);

            // The marking checkbox is added only when marking is enabled.
            if (_useMarking == true)
            {
                _checkMarking = AddBooleanControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.CheckMarking)],
                    HorizontalAlignment.Left, false);
            }

            _isWeight = AddBooleanControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.IsWeight)],
                HorizontalAlignment.Left, false);

            // Main supplier, chosen from partners listed by code and caption.
            _mainSupplier = AddDropDownControl(_lgGeneral, Definition.Fields[nameof(Common.Models.Directories.Good.MainSupplier)],
                new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption), true, true,
                HorizontalAlignment.Stretch, false);


            // Collapsible box for the label price settings: unit, coefficient with its formula
            // link, and an information note.
            var groupPriceInfo = AddLayoutGroup(_lgGeneral, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Orientation.Vertical, Common.Resources.LabelPriceSettings);
            groupPriceInfo.HorizontalAlignment = HorizontalAlignment.Stretch;
            groupPriceInfo.IsCollapsible = true;

            _labelUnit = AddDropDownControl(groupPriceInfo, Definition.Fields[nameof(Common.Models.Directories.Good.LabelUnit)],
                                            new QntUnits(), false, true, HorizontalAlignment.Stretch, false);
            // A change of the label unit rebuilds the label price formula.
            _labelUnit.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(LabelPriceUnit_EditValueChanged).Handler;

            panelLayout = AddLayoutGroup(groupPriceInfo, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            panelLayout.Height = 22;
            // When the coefficient is zero the formula is left empty, because the formula uses the
            // coefficient's reciprocal.
            _labelCoeff = AddNumericControl(panelLayout, Definition.Fields[nameof(Common.Models.Directories.Good.LabelCoeff)],
                                            true, HorizontalAlignment.Left, "");
            _labelCoeff.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(LabelPriceCoeff_EditValueChanged).Handler;

            _txtBlockLabelPrice = new TextBlock()
            {
                Text = "",
                Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.NoWrap,
                Margin = new Thickness(10, 0, 0, 0),
                FontWeight = FontWeights.Thin,
                TextDecorations = TextDecorations.Underline,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            // Clicking the formula opens LabelPriceDialogWindow, which can return a new
            // coefficient.
            _txtBlockLabelPrice.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(OpenLabelPriceDialog).Handler;
            panelLayout.Children.Add(_txtBlockLabelPrice);

            var warningHelp = AddLayoutGroup(groupPriceInfo, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            warningHelp.Height = 35;
            warningHelp.Padding = new Thickness(12, 12, 12, 12);
            warningHelp.Children.Add(new DXImage()
            {
                Width = 16,
                Height = 16,
                Source = Core.UI.ImageService.GetImage("information_16.svg"),
                Margin = new Thickness(0, -6, 0, 0),
                VerticalAlignment = VerticalAlignment.Center
            });
            // Note text formatted with the superscript two and three characters as its arguments.
            warningHelp.Children.Add(new TextBlock()
            {
                Text = String.Format(TradeResources.LabelPriceLawText, "²", "³"),
                Foreground = Core.UI.Constants.ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, -6, 0, 0),
                FontWeight = FontWeights.Thin,
                VerticalAlignment = VerticalAlignment.Center
            });

            // Order forming box. The minimum quantity shares a row with the by-storages button,
            // and the maximum quantity sits directly below in the box.
            var poFormingGroup = AddLayoutGroup(_lgGeneral, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, Orientation.Vertical, SME.Common.Resources.POForming);
            poFormingGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            poFormingGroup.IsCollapsible = true;

            var poFormingPanel = AddLayoutGroup(poFormingGroup, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            _minQTY = AddNumericControl(poFormingPanel, Definition.Fields[nameof(Common.Models.Directories.Good.MinQTY)],
                                        true, HorizontalAlignment.Left, "");
            _maxQTY = AddNumericControl(poFormingGroup, Definition.Fields[nameof(Common.Models.Directories.Good.MaxQTY)],
                                        true, HorizontalAlignment.Left, "");
            _byStorages = AddButton(poFormingPanel, "", TradeResources.ByStorages, "", TradeResources.ByStorages, true, HorizontalAlignment.Left);
            // Opens per-storage minimum and maximum settings for this code (see ByStorages_Click).
            _byStorages.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ByStorages_Click, this).Handler;
            // Other information

            DevExpress.Xpf.LayoutControl.LayoutGroup _lgOther = AddTabbedGroup(group, Common.Resources.OtherInformation, "Other", "Tab", null);

            _country = AddDropDownControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Country)],
                new Countries(), false, true, HorizontalAlignment.Stretch, false);

            _producer = AddDropDownControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Producer)],
                new Producer(), false, true, HorizontalAlignment.Stretch, false);

            _property1 = AddDropDownControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Property1)],
                new Properties(), false, true, HorizontalAlignment.Stretch, false);
            _property1.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Property1_EditValueChanged).Handler;

            _property2 = AddDropDownControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Property2)],
                new Properties(), false, true, HorizontalAlignment.Stretch, false);

            _description = AddStringControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Description)],
                                            HorizontalAlignment.Stretch);

            _externalCode = AddStringControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.ExternalCode)],
                                            HorizontalAlignment.Stretch);

            // Bonus controls appear only when bonuses are on. The numeric field is bound to Bonus
            // when the bonus type is by percent and to Point otherwise, and in both cases it is
            // kept in _bonus.
            if (Core.UI.Settings.ParametersService.UseBonus() == true)
            {
                AddBooleanControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.IgnoreBonus)], HorizontalAlignment.Left, false);
                if (Core.UI.Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
                {
                    _bonus = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Bonus)],
                                               true, HorizontalAlignment.Left, "");
                }
                else
                {
                    _bonus = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Point)],
                                               true, HorizontalAlignment.Left, "");
                }
            }

            _extra = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Extra)],
                                               true, HorizontalAlignment.Left, "");
            _overHeadExpDistrCoeff = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Coeff)],
                                               true, HorizontalAlignment.Left, "");
            _discount = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.Discount)],
                                               true, HorizontalAlignment.Left, "");
            _discount.Width = _extra.Width;

            // The eco fee rate and the substitute items group exist only when their settings are
            // on.
            if (Core.UI.Settings.ParametersService.EnvironmentalFeePayer() == true)
            {
                _ecoFeeRate = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.EcoFeeRate)],
                                                true, HorizontalAlignment.Left, "");
            }

            if (Core.UI.Settings.ParametersService.EnableSubstituteItems() == true)
            {
                _substituteItemsGroup = AddDropDownControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.SubstituteItemsGroup)],
                                                            new SubstituteItemsGroups(), true, true,
                                                            HorizontalAlignment.Stretch, false);
            }

            // PLU code with null input allowed. OnNewAfterSave and Type_EditValueChanged clear it
            // by setting null.
            _pluCode = AddNumericControl(_lgOther, Definition.Fields[nameof(Common.Models.Directories.Good.PLUCode)],
                                                            false, HorizontalAlignment.Left, "");
            _pluCode.AllowNullInput = true;
            //QntUnits Lines

            _lgQntUnits = AddTabbedGroup(group, SME.Common.Resources.MeasureUnits, "QntUnits", "Tab", null);

            // Units tab grid with four columns: unit code, brief, coefficient and default flag.
            _qntUnitsGrid = AddGrid(_lgQntUnits, Definition.Grids[nameof(Common.Models.Directories.Good.GoodQntUnits)],
                HorizontalAlignment.Stretch, VerticalAlignment.Stretch, false);
            _qntUnitsTableView = _qntUnitsGrid.View;

            // The unit code column is declared with an MTQntUnits drop-down, but clicks are
            // handled in QntUnitsGrid_ClickDropDown, which browses every unit in QntUnits.
            _qntUnitCodeColumn = _qntUnitsGrid.AddDropDownColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodQntUnits)].Columns[nameof(Common.Models.Directories.Good.GoodQntUnit.Code)],
                new QuataVik.SME.Trade.UI.DropDown.MTQntUnits("", false, false, "", "0", true), false, true, false);
            _qntUnitCodeColumn.Width = 150;
            // Brief is read-only here and is filled from the unit cache when a row's code changes.
            DocumentGridColumn baseFactorColumn = _qntUnitsGrid.AddStringColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodQntUnits)].Columns[nameof(Common.Models.Directories.Good.GoodQntUnit.Brief)], true);
            baseFactorColumn.Width = 100;
            baseFactorColumn.ReadOnly = true;

            _coeffColumn = _qntUnitsGrid.AddNumberColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodQntUnits)].Columns[nameof(Common.Models.Directories.Good.GoodQntUnit.Coeff)], false, true, false);
            _coeffColumn.Width = 110;

            // The default flag is read-only in the grid. Apart from values loaded from PO, it is
            // set only by Unit_EditValueChanged and cleared when a row's code changes or a row is
            // duplicated.
            _defaultUnitColumn = _qntUnitsGrid.AddBooleanColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodQntUnits)].Columns[nameof(Common.Models.Directories.Good.GoodQntUnit.IsDefault)]);
            _defaultUnitColumn.ReadOnly = true;


            // Filled and bound to the grid in LoadDataToControls.
            _qntUnitsList = new ObservableCollection<GoodQntUnit>();
            // Row events block unit edits on a record that is not stored yet, protect the default
            // and alternative unit rows, and keep brief and formula texts current.
            _qntUnitsGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(QntUnitsGrid_AddingRow).Handler;
            _qntUnitsGrid.ClickDropDown += new SafeEventHandler<DocumentGridClickDropDownEventArgs>(QntUnitsGrid_ClickDropDown).Handler;
            _qntUnitsGrid.DeletingRow += new SafeEventHandler<DocumentGridDeletingRowEventArgs>(QntUnitsGrid_DeletingRow).Handler;
            _qntUnitsTableView.ShowingEditor += new SafeEventHandler<DevExpress.Xpf.Grid.ShowingEditorEventArgs>(QntUnitsTableView_ShowingEditor).Handler;
            _qntUnitsTableView.CellValueChanging += new SafeEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(QntUnitsTableView_CellValueChanging).Handler;
            _qntUnitsTableView.CellValueChanged += new SafeEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(QntUnitsTableView_CellValueChanged).Handler;
            _qntUnitsGrid.DuplicatingRow += new SafeEventHandler<DocumentGridDuplicatingRowEventArgs>(QntUnitsGrid_DuplicatingRow).Handler;

            //BarCodes Lines

            DevExpress.Xpf.LayoutControl.LayoutGroup _lgBarCodes = AddTabbedGroup(group, SME.Common.Resources.BarCodes, "BarCodes", "Tab", null);

            // Barcodes tab grid with unit code, brief and barcode columns.
            _barCodesGrid = AddGrid(_lgBarCodes, Definition.Grids[nameof(Common.Models.Directories.Good.GoodBarCodes)],
                HorizontalAlignment.Stretch, VerticalAlignment.Stretch, false);
            _barCodesTableView = _barCodesGrid.View;

            _newBarCode = _barCodesGrid.AddButton("", TradeResources.NewBarcodeShort, TradeResources.NewBarcode, 110);

            // Unit picker restricted to this good's own units, using PO.Code as it stands while
            // the UI is built. The click handler builds its own browser with the current PO.Code.
            _barCodeQntUnitCodeColumn = _barCodesGrid.AddDropDownColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodBarCodes)].Columns[nameof(Common.Models.Directories.Good.GoodBarCode.UnitCode)],
                new QuataVik.SME.Trade.UI.DropDown.MTQntUnits(PO.Code, false, false, "", "0", true), false, true, false);
            _barCodeQntUnitCodeColumn.Width = 150;
            DocumentGridColumn barCodeBaseFactorColumn = _barCodesGrid.AddStringColumn(
                Definition.Grids[nameof(Common.Models.Directories.Good.GoodBarCodes)].Columns[nameof(Common.Models.Directories.Good.GoodBarCode.Brief)], true);
            barCodeBaseFactorColumn.Width = 100;
            barCodeBaseFactorColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

            // Barcode column with a Next glyph. BarCodesGrid_ClickDropDown answers a click on it
            // by generating a barcode for the row.
            _barCodeColumn = _barCodesGrid.AddDropDownColumn(Definition.Grids[nameof(Common.Models.Directories.Good.GoodBarCodes)].Columns[nameof(Common.Models.Directories.Good.GoodBarCode.BarCode)],
                true, DevExpress.Xpf.Editors.GlyphKind.Next, false, false);
            _barCodeColumn.Width = 150;

            _barCodesList = new ObservableCollection<GoodBarCode>();

            // Unit changes fill the brief, drop-down clicks pick a unit or generate a barcode, and
            // adding a row requires a stored record.
            _barCodesTableView.CellValueChanging += new SafeEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(BarCodesTableView_CellValueChanging).Handler;
            _barCodesGrid.ClickDropDown += new SafeEventHandler<DocumentGridClickDropDownEventArgs>(BarCodesGrid_ClickDropDown).Handler;
            _barCodesGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(BarCodesGrid_AddingRow).Handler;
            _barCodesGrid.DuplicatingRow += new SafeEventHandler<DocumentGridDuplicatingRowEventArgs>(BarCodesGrid_DuplicatingRow).Handler;
            _newBarCode.Click += new SafeEventHandler<RoutedEventArgs>(NewBarCode_Click).Handler;

            //Prices
            DevExpress.Xpf.LayoutControl.LayoutGroup _lgPrices = AddTabbedGroup(group, SME.Common.Resources.Prices, "Prices", "Tab", null);

            // Buttons to read current prices and to open the price journal.
            LayoutGroupExt hLayout = AddLayoutGroup(_lgPrices, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, Orientation.Horizontal);
            _fillCurrentPrices = AddButton(hLayout, "", TradeResources.FillCurrentPrices, "", TradeResources.FillCurrentPrices, true, HorizontalAlignment.Left);
            _fillCurrentPrices.Click += new SafeEventHandler<RoutedEventArgs>(FillCurrentPrices_Click).Handler;
            _journalPrices = AddButton(hLayout, "", TradeResources.JournalPrices, "", TradeResources.JournalPrices, true, HorizontalAlignment.Left);
            _journalPrices.Click += new SafeEventHandler<RoutedEventArgs>(JournalPrices_Click).Handler;
            // Prices grid bound to _prices instead of a Definition.Grids entry.
            pricesGrid = AddGrid(_lgPrices, "", HorizontalAlignment.Stretch, VerticalAlignment.Stretch, false, "PriceGrid", false);
            pricesGrid.AddStringColumn(nameof(PricesGridRow.Caption), TradeResources.PriceType, 50, true).AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            pricesGrid.AddNumberColumn(nameof(PricesGridRow.OldPrice), TradeResources.CurrentPrices, 16, 2, false, false, true, false)
                .AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            var hasRight = _viewMode == WindowViewMode.Select || !Core.UI.Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices.Value).AllowOperation;

            pricesGrid.AddNumberColumn(nameof(PricesGridRow.NewPrice), TradeResources.NewPrices, 16, 2, false, false, true, false)
                .AllowEditing = hasRight ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            // A BindingList, so rows added below and changes to their observable prices reach the
            // grid.
            _prices = new BindingList<PricesGridRow>
            {
            };
            pricesGrid.ItemsSource = _prices;

            // Grid buttons are hidden. The rows come only from the price types loaded below.
            pricesGrid.ShowButtons = false;
            // Keeps at most ten price types, ordered by cache key, and indexes them by that key.
            _mtPriceType = TradeSettings.TradeCacheService.PriceType.GetList().OrderBy(p => p.Key).Take(10).ToDictionary(p => p.Key, p => p);
            foreach (var item in _mtPriceType.Values)
            {
                // Caption example: price type caption Retail, currency EUR and unit brief kg give
                // "Retail (EUR, kg)"; with a blank brief it is "Retail (EUR)". Both prices start
                // at zero.
                _prices.Add(new PricesGridRow
                {
                    Code = item.Code,
                    Caption = $"{item.Caption} ({item.CurrCode}{(string.IsNullOrWhiteSpace(PO.UnitBrief) ? "" : ", " + PO.UnitBrief)})",
                    OldPrice = 0,
                    NewPrice = 0
                });
            }

            // Online shop tab with English and Russian names and two extra descriptions.
            var _onlineShopGroup = AddTabbedGroup(group, TradeResources.OnlineShop, "OnlineShop", "Tab", null);

            _mtNameEn = AddStringControl(_onlineShopGroup, Definition.Fields[nameof(Common.Models.Directories.Good.CaptionEN)],
                                         HorizontalAlignment.Left);

            _mtNameRu = AddStringControl(_onlineShopGroup, Definition.Fields[nameof(Common.Models.Directories.Good.CaptionRU)],
                                         HorizontalAlignment.Left);

            _additionalDescription1 = AddStringControl(_onlineShopGroup, Definition.Fields[nameof(Common.Models.Directories.Good.AdditionalDescr1)],
                                         HorizontalAlignment.Left);

            _additionalDescription2 = AddStringControl(_onlineShopGroup, Definition.Fields[nameof(Common.Models.Directories.Good.AdditionalDescr2)],
                                         HorizontalAlignment.Left);
        }

        /// <summary>
        /// Opens the price data view filtered to PO.Code. SetControlsReadonly enables the button
        /// only in edit mode and only with view rights on prices.
        /// </summary>
        private void JournalPrices_Click(object sender, RoutedEventArgs e)
        {
            var dv = new QuataVik.SME.Trade.UI.DataView.Prices(null);
            dv.MTCode = PO.Code;
            dv.Show(true, true, this, false);
        }

        #endregion

        #region AddItemsToToolbar

        /// <summary>
        /// Adds compact toolbar copies of jump-to and of the action, report and sub-directory
        /// submenus. It relies on the ribbon methods having already created _barButtonJumpTo and
        /// filled the submenus.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemReports.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemSubDirectories.ConvertForToolbar("t_table_16.svg"));
        }

        #endregion

        #region AddItemsToRibbon

        /// <summary>
        /// Adds three ribbon sections in this order: actions, reports, sub-directories.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();
            AddActionItemsToRibbon();
            AddReportItemsToRibbon();
            AddSubDirectoriesItemsToRibbon();
        }

        /// <summary>
        /// Actions section: jump to directory, prices formation (Ctrl+J) and print label (Ctrl+L).
        /// Each plain button gets one link in the ribbon group and a second link, with MergeType
        /// Replace, in _barSubItemActions for the toolbar menu.
        /// </summary>
        private void AddActionItemsToRibbon()
        {
            CreateRibbonPageGroupActions();

            _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.Goods.Value, false, SME.Common.Resources.JumpToDirectory, null,
                "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem();
            _barSubItemActions.Content = "";
            _barSubItemActions.Glyph = Core.UI.ImageService.GetImage("action_16.svg");
            _barSubItemActions.LargeGlyph = Core.UI.ImageService.GetImage("action_32.svg");

            // Plain BarButtonItems are registered with _barManager, and their links are created
            // afterwards.
            _barButtonPricesFormation = new DevExpress.Xpf.Bars.BarButtonItem();
            _barButtonPricesFormation.Content = Common.Resources.PricesFormation;
            _barButtonPricesFormation.KeyGesture = new KeyGesture(Key.J, ModifierKeys.Control);
            _barButtonPricesFormation.Glyph = Core.UI.ImageService.GetImage("action_16.svg");
            _barButtonPricesFormation.LargeGlyph = Core.UI.ImageService.GetImage("action_32.svg");
            _barManager.Items.Add(_barButtonPricesFormation);
            _barButtonPricesFormation.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPriceFormation_ItemClick, this).Handler;

            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPricesFormation.CreateLink());
            var barButtonSubPriceFormation = _barButtonPricesFormation.CreateLink();
            barButtonSubPriceFormation.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Replace;
            _barSubItemActions.ItemLinks.Add(barButtonSubPriceFormation);

            _barButtonPrintLabel = new DevExpress.Xpf.Bars.BarButtonItem();
            _barButtonPrintLabel.Content = TradeResources.PrintLabel;
            _barButtonPrintLabel.KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control);
            _barButtonPrintLabel.Glyph = Core.UI.ImageService.GetImage("action_16.svg");
            _barButtonPrintLabel.LargeGlyph = Core.UI.ImageService.GetImage("action_32.svg");
            _barManager.Items.Add(_barButtonPrintLabel);
            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;

            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            var _barbuttonsubPrintLabel = _barButtonPrintLabel.CreateLink();
            _barbuttonsubPrintLabel.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Replace;
            _barSubItemActions.ItemLinks.Add(_barbuttonsubPrintLabel);

            _barManager.Items.Add(_barSubItemActions);
        }

        /// <summary>
        /// Reports section: sales analysis and T-account first, then wholesale and retail submenus.
        /// Each stock report button is placed both in the general reports submenu and in its
        /// wholesale or retail submenu.
        /// </summary>
        private void AddReportItemsToRibbon()
        {
            this.CreateRibbonPageGroupReports();

            _barSubItemReports.Content = "";
            _barSubItemReports.Glyph = Core.UI.ImageService.GetImage("report_16.svg");
            _barSubItemReports.LargeGlyph = Core.UI.ImageService.GetImage("report_32.svg");

            _barButtonSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, true, TradeResources.MTRepSalesAnalysis, null,
                "report_16.svg", "report_32.svg");
            _barButtonSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);

            // The T-account button opens MTAccountReportViewer directly in
            // BarButtonTAccount_ItemClick rather than through a data provider type.
            _barButtonTAccount = new DevExpress.Xpf.Bars.BarButtonItem();
            _barButtonTAccount.Content = TradeResources.TAccount;
            _barButtonTAccount.Glyph = Core.UI.ImageService.GetImage("report_16.svg");
            _barButtonTAccount.LargeGlyph = Core.UI.ImageService.GetImage("report_32.svg");
            _barButtonTAccount.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonTAccount_ItemClick, this).Handler;

            _ribbonPageGroupReports.ItemLinks.Add(_barButtonTAccount.CreateLink());
            var barButtonTaccountMenuItem = _barButtonTAccount.CreateLink();
            barButtonTaccountMenuItem.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Replace;
            _barSubItemReports.ItemLinks.Add(barButtonTaccountMenuItem);

            _barSubItemReportsRetail.Content = TradeResources.RetailWord;
            _barSubItemReportsRetail.Glyph = Core.UI.ImageService.GetImage("report_16.svg");
            _barSubItemReportsRetail.LargeGlyph = Core.UI.ImageService.GetImage("report_32.svg");

            _barSubItemReportsWhole.Content = TradeResources.WholeSaleWord;
            _barSubItemReportsWhole.Glyph = Core.UI.ImageService.GetImage("report_16.svg");
            _barSubItemReportsWhole.LargeGlyph = Core.UI.ImageService.GetImage("report_32.svg");
            _ribbonPageGroupReports.ItemLinks.Add(_barSubItemReportsWhole);
            _ribbonPageGroupReports.ItemLinks.Add(_barSubItemReportsRetail);

            // Wholesale availability, turnover and journal reports.
            _barButtonMatRepAvail = new ReportBarButtonItem(DataProviderTypeSE.MatRepAvailability.Value, true,
                TradeResources.MatRepAvailShort, null, "report_16.svg", "report_32.svg");
            _barButtonMatRepAvail.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepAvail.AddInBarSubItem(ref _barSubItemReportsWhole);

            _barButtonMatRepTurn = new ReportBarButtonItem(DataProviderTypeSE.GoodsTurnOver.Value, true,
                TradeResources.MatRepTurnShort, null, "report_16.svg", "report_32.svg");
            _barButtonMatRepTurn.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepTurn.AddInBarSubItem(ref _barSubItemReportsWhole);

            _barButtonMatRepJournal = new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, true,
                TradeResources.MatRepJournalShort, null, "report_16.svg", "report_32.svg");
            _barButtonMatRepJournal.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepJournal.AddInBarSubItem(ref _barSubItemReportsWhole);

            // Retail counterparts of the three wholesale reports, placed in the retail submenu.
            _barButtonMTRepRetailAvail = new ReportBarButtonItem(DataProviderTypeSE.MatRepAvailabilityRetail.Value, true,
                TradeResources.MatRepAvailShort, null, "report_16.svg", "report_32.svg");
            _barButtonMTRepRetailAvail.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailAvail.AddInBarSubItem(ref _barSubItemReportsRetail);

            _barButtonMTRepRetailTurn = new ReportBarButtonItem(DataProviderTypeSE.MatRepTurnOverRetail.Value, true,
                TradeResources.MatRepTurnShort, null, "report_16.svg", "report_32.svg");
            _barButtonMTRepRetailTurn.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailTurn.AddInBarSubItem(ref _barSubItemReportsRetail);

            _barButtonMTRepRetailOpJournal = new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, true,
                TradeResources.MatRepJournalShort, null, "report_16.svg", "report_32.svg");
            _barButtonMTRepRetailOpJournal.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailOpJournal.AddInBarSubItem(ref _barSubItemReportsRetail);
        }

        /// <summary>
        /// Sub-directories section: seven buttons (prices, units, barcodes, complects, suppliers,
        /// segments, order min and max). Each is added to both the ribbon group and the submenu,
        /// and SetReportBarButtonsProperties supplies their parameters.
        /// </summary>
        private void AddSubDirectoriesItemsToRibbon()
        {
            AddRibbonPageGroupSubDirectories();

            _barSubItemSubDirectories.Content = "";
            _barSubItemSubDirectories.Glyph = Core.UI.ImageService.GetImage("table_16.svg");
            _barSubItemSubDirectories.LargeGlyph = Core.UI.ImageService.GetImage("table_32.svg");

            _barButtonPrices = new ReportBarButtonItem(DataProviderTypeSE.MTPrices.Value, true, SME.Common.Resources.Prices, null, "report_16.svg", "report_32.svg");
            _barButtonPrices.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonMTQntUnits = new ReportBarButtonItem(DataProviderTypeSE.MTQntUnits.Value, false, SME.Common.Resources.MeasureUnits, null, "report_16.svg",
                "report_32.svg");
            _barButtonMTQntUnits.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonMTBarCodes = new ReportBarButtonItem(DataProviderTypeSE.MTBarCodes.Value, false, SME.Common.Resources.BarCodes, null, "report_16.svg",
                "report_32.svg");
            _barButtonMTBarCodes.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonComplectPart = new ReportBarButtonItem(DataProviderTypeSE.MTComplectsParts.Value, false, TradeResources.MTComplectation, null,
                "report_16.svg", "report_32.svg");
            _barButtonComplectPart.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonPartnersMT = new ReportBarButtonItem(DataProviderTypeSE.PartnersMT.Value, false, SME.Common.Resources.Suppliers, null, "report_16.svg",
                "report_32.svg");
            _barButtonPartnersMT.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonSegments = new ReportBarButtonItem(DataProviderTypeSE.GoodsBySegment.Value, false, TradeResources.Segments, null, "report_16.svg",
                "report_32.svg");
            _barButtonSegments.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonOrderMinMax = new ReportBarButtonItem(DataProviderTypeSE.OrderMinMax.Value, false, TradeResources.MTOrderMinMax, null, "report_16.svg",
                "report_32.svg");
            _barButtonOrderMinMax.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
        }

        /// <summary>
        /// Passes PO.Code to each button under the parameter name its report expects (MtCode, Good,
        /// GoodCode, MTCode, ComplectCode or MaterialCode), and the hosting period as StartDate and
        /// EndDate where a report takes dates.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MtCode", PO.Code.ToString()),
                new PropertyWithValue("Extended", false.ToString())
            };

            _barButtonSalesAnalysis.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("Good", PO.Code.ToString()),
                new PropertyWithValue("StartDate", Core.UI.Settings.HostingEnvironment.DateBegin.ToString()),
                new PropertyWithValue("EndDate", Core.UI.Settings.HostingEnvironment.DateEnd.ToString())
            };

            // Stock reports, their submenus and the T-account are shown only when PO.Type is the
            // Good type. For any other type they are hidden and get no parameters here.
            if (PO.Type == GoodsTypesSE.Good.Value)
            {
                _barButtonTAccount.IsVisible = true;
                _barSubItemReportsRetail.IsVisible = true;
                _barSubItemReportsWhole.IsVisible = true;
                _barButtonMatRepAvail.IsVisible = true;
                _barButtonMatRepTurn.IsVisible = true;
                _barButtonMatRepJournal.IsVisible = true;
                _barButtonMTRepRetailAvail.IsVisible = true;
                _barButtonMTRepRetailTurn.IsVisible = true;
                _barButtonMTRepRetailOpJournal.IsVisible = true;

                _barButtonMatRepAvail.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("MTCode", PO.Code.ToString()),
                };
                _barButtonMatRepTurn.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("Good", PO.Code.ToString()),
                };
                _barButtonMatRepJournal.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("GoodCode", PO.Code.ToString()),
                    new PropertyWithValue("StartDate", Core.UI.Settings.HostingEnvironment.DateBegin.ToString()),
                    new PropertyWithValue("EndDate", Core.UI.Settings.HostingEnvironment.DateEnd.ToString())
                };

                _barButtonMTRepRetailAvail.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("Good", PO.Code.ToString()),
                };
                _barButtonMTRepRetailTurn.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("Good", PO.Code.ToString()),
                };
                _barButtonMTRepRetailOpJournal.PropertyWithValues = new List<PropertyWithValue>()
                {
                    new PropertyWithValue("GoodCode", PO.Code.ToString()),
                    new PropertyWithValue("StartDate", Core.UI.Settings.HostingEnvironment.DateBegin.ToString()),
                    new PropertyWithValue("EndDate", Core.UI.Settings.HostingEnvironment.DateEnd.ToString())
                };
            }
            else
            {
                _barButtonTAccount.IsVisible = false;
                _barSubItemReportsRetail.IsVisible = false;
                _barSubItemReportsWhole.IsVisible = false;
                _barButtonMatRepAvail.IsVisible = false;
                _barButtonMatRepTurn.IsVisible = false;
                _barButtonMatRepJournal.IsVisible = false;
                _barButtonMTRepRetailAvail.IsVisible = false;
                _barButtonMTRepRetailTurn.IsVisible = false;
                _barButtonMTRepRetailOpJournal.IsVisible = false;
            }

            _barButtonPrices.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MTCode", PO.Code.ToString())
            };
            _barButtonMTQntUnits.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MTCode", PO.Code.ToString())
            };
            _barButtonMTBarCodes.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MTCode", PO.Code.ToString())
            };
            _barButtonComplectPart.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("ComplectCode", PO.Code.ToString())
            };
            _barButtonPartnersMT.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MaterialCode", PO.Code.ToString())
            };
            _barButtonSegments.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("GoodCode", PO.Code.ToString())
            };

            _barButtonOrderMinMax.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MTCode", PO.Code.ToString())
            };
        }

        /// <summary>
        /// Creates the other ribbon page if it is missing, then creates the sub-directories group
        /// once. Later calls reuse the existing group.
        /// </summary>
        private void AddRibbonPageGroupSubDirectories()
        {
            if (_ribbonPageOther == null)
                AddOtherRibbonPage();

            if (_ribbonPageGroupSubDirectories == null)
            {
                _ribbonPageGroupSubDirectories = new DevExpress.Xpf.Ribbon.RibbonPageGroup()
                {
                    AllowCollapse = false
                };

                _ribbonPageOther.Groups.Add(_ribbonPageGroupSubDirectories);
                _ribbonPageGroupSubDirectories.Caption = TradeResources.SubDirectories;
            }
        }

        #endregion

        #region Ribbon Handlers

        /// <summary>
        /// Opens the prices formation window with a one-row list that holds PO.Code.
        /// </summary>
        private void BarButtonPriceFormation_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            QuataVik.SME.Trade.UI.OtherWindows.PricesFormationWindow.GoodsRow gr = new OtherWindows.PricesFormationWindow.GoodsRow()
            {
                Code = PO.Code
            };
            List<PricesFormationWindow.GoodsRow> lr = new List<PricesFormationWindow.GoodsRow>();
            lr.Add(gr);

            PricesFormationWindow pf = new OtherWindows.PricesFormationWindow(lr, "PricesFormationDialog", false, false);
            pf.Invoke();
        }

        /// <summary>
        /// Builds a label row from the material cache entry for PO.Code, with empty extra
        /// arguments. If no row results, the print dialog still opens with an empty list.
        /// </summary>
        protected void BarButtonPrintLabel_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            {
                var rows = new List<GoodLabelRow>() { };

                GoodLabelRow gr = InitContextFunctionsHelper.BuildLabelGoodRow(TradeSettings.TradeCacheService.Material.GetItem(PO.Code), "", "", "", "");
                if (gr != null)
                {
                    rows.Add(gr);
                }

                PrintLabelDialog dlg = new PrintLabelDialog(null, null, rows);

                dlg.Invoke();
            }
        }

        /// <summary>
        /// Uses the code editor's text rather than PO.Code, and the hosting period for start and
        /// end dates.
        /// </summary>
        private void BarButtonTAccount_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            MTAccountReportViewer reportViewer = new MTAccountReportViewer(false, null);
            reportViewer.GoodCode = _code.Text;
            reportViewer.StartDate = Core.UI.Settings.HostingEnvironment.DateBegin;
            reportViewer.EndDate = Core.UI.Settings.HostingEnvironment.DateEnd;
            reportViewer.Show(true, false);
        }

        /// <summary>
        /// Turns the buttons on or off together. Stock reports, T-account and jump-to are changed
        /// only when PO.Type is the Good type; otherwise they keep their current state.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonSalesAnalysis.IsEnabled = isEnabled;
            if (PO.Type == GoodsTypesSE.Good.Value)
            {
                _barButtonTAccount.IsEnabled = isEnabled;
                _barButtonMatRepAvail.IsEnabled = isEnabled;
                _barButtonMatRepTurn.IsEnabled = isEnabled;
                _barButtonMatRepJournal.IsEnabled = isEnabled;
                _barButtonMTRepRetailAvail.IsEnabled = isEnabled;
                _barButtonMTRepRetailTurn.IsEnabled = isEnabled;
                _barButtonMTRepRetailOpJournal.IsEnabled = isEnabled;
                _barButtonJumpTo.IsEnabled = isEnabled;
            }

            _barButtonPrices.IsEnabled = isEnabled;
            _barButtonPricesFormation.IsEnabled = isEnabled;
            _barButtonMTQntUnits.IsEnabled = isEnabled;
            _barButtonMTBarCodes.IsEnabled = isEnabled;
            _barButtonComplectPart.IsEnabled = isEnabled;
            _barButtonPrintLabel.IsEnabled = isEnabled;
            _barButtonPartnersMT.IsEnabled = isEnabled;
            _barButtonSegments.IsEnabled = isEnabled;
            _barButtonOrderMinMax.IsEnabled = isEnabled;
        }

        #endregion

        #region After & BeforeStore

        /// <summary>
        /// After the base store, advances the internal barcode counter if the magic button
        /// generated a barcode since the last store, then sends any typed prices. NextDocNum gets a
        /// different argument for the EAN format than for the plain format.
        /// </summary>
        protected override void AfterStore(SME.Common.Models.Directories.DirStoreRequest sr, bool isNewDocument)
        {
            base.AfterStore(sr, isNewDocument);

            if (_setNextBarcode)
            {
                if (Core.UI.Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    Core.UI.Settings.ParametersService.InternalBarcodeNext_set(Core.UI.Settings.ParametersService.InternalBarcodeNext().NextDocNum(10));
                }
                else
                {
                    Core.UI.Settings.ParametersService.InternalBarcodeNext_set(Core.UI.Settings.ParametersService.InternalBarcodeNext().NextDocNum(20));
                }
                _setNextBarcode = false;
            }

            // Runs on every store. When no price was typed, SaveNewPrices only reads the server
            // prices and returns.
            SaveNewPrices();
        }

        #endregion

        #region Update from cache view

        /// <summary>
        /// The Goods panel updates only the row with PO.Id; every other panel gets a full
        /// Refresh(false).
        /// </summary>
        protected override void UpdateDataViewPanel(Core.UI.DataViews.DataViewPanel dvp)
        {
            if (dvp.IdvName() == "Goods")
            {
                dvp.Update(PO.Id);
            }
            else
                dvp.Refresh(false);
        }

        #endregion

        #region Fill Current Prices

        /// <summary>
        /// Asks the server for the prices of every price type in _prices at the good's base unit
        /// and copies each into OldPrice. Rows whose code has no entry in the answer keep their
        /// previous value.
        /// </summary>
        private void FillCurrentPrices_Click(object sender, RoutedEventArgs e)
        {
            _mtPricesByTypesAndBaseUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndBaseUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            foreach (var price in _mtPricesByTypesAndBaseUnit)
            {
                var gr = _prices.FirstOrDefault(p => p.Code == price.Key);
                if (gr != null)
                {
                    gr.OldPrice = price.Value.Price;
                }
            }
        }

        /// <summary>
        /// Turns typed prices into one PriceFormation request. Rows with a zero NewPrice, or whose
        /// code is missing from the server answer, are left out. Old-key fields repeat the new
        /// ones, so each property addresses the same good, unit, type and date that it writes.
        /// </summary>
        private void SaveNewPrices()
        {
            // Prices are read again here rather than reused from FillCurrentPrices_Click, so each
            // request property is built from the server's current entries.
            _mtPricesByTypesAndBaseUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndBaseUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            // Commits a cell that is still being edited, so a price still being typed is included
            // in _prices.
            pricesGrid.View.CommitEditing();
            var properties = new List<PriceFormationRequestProperties>();
            foreach (var pr in _prices)
            {
                if (pr.NewPrice != 0)
                {
                    if (_mtPricesByTypesAndBaseUnit.TryGetValue(pr.Code, out var price))
                    {
                        // A server entry with no price type yet is completed from the cached price
                        // type, PO.Unit and the current date. This gives every request property a
                        // type, currency, unit and date.
                        if (!price.HasPriceType)
                        {
                            var priceType = _mtPriceType[pr.Code];
                            price.Curr = priceType.CurrCode;
                            price.PriceType = priceType.Code;
                            price.Unit = PO.Unit;
                            price.Date = Core.UI.Settings.HostingEnvironment.CurrentDate;
                        }
                        properties.Add(new PriceFormationRequestProperties
                        {
                            MTID = price.MTId,
                            MTCode = PO.Code,
                            PriceType = price.PriceType,
                            QntUnit = price.Unit,
                            PriceDate = price.Date,
                            Curr = price.Curr,
                            ItemPrice = pr.NewPrice,
                            MTCodeOld = PO.Code,
                            QntUnitOld = price.Unit,
                            PriceTypeOld = price.PriceType,
                            PriceDateOld = price.Date
                        });
                    }
                }
            }

            // When no row qualifies, no request is sent and the grid is left as it is.
            if (properties.Count == 0)
                return;

            var request = new Common.Models.PriceFormationRequestModel
            {
                Properties = properties
            };
            // All qualifying rows travel in this one request.
            DataProcessingRequestHelper.ExecuteThroughHandler<Common.Models.PriceFormationRequestModel, SME.Client.Models.Directories.DirectoryStoreRequestModel<Common.Models.Directories.Price>>(
                SME.Common.Enums.DPRType.Other, "PriceFormation", request, true, 1, 0, false, null, null);

            // Rows with a positive new price take it as their current price and are cleared for
            // the next entry. The current prices cache is then refreshed.
            foreach (var pr in _prices)
            {
                if (pr.NewPrice > 0)
                {
                    pr.OldPrice = pr.NewPrice;
                    pr.NewPrice = 0;
                }
            }
            TradeSettings.TradeCacheService.CurrentPrices.Refresh(true);
        }

        #endregion

        #region UI Handlers

        #region Caption names UI Handlers

        /// <summary>
        /// Ctrl+Shift+M in the name field runs the same b2b name search as the cloud button.
        /// </summary>
        private void Caption_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                b2bCaptionButton_Click(_name);
            }
        }

        private void b2bCaptionButton_Click(object sender, RoutedEventArgs e)
        {
            b2bCaptionButton_Click(_name);
        }

        private void b2bFullCaptionButton_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                b2bCaptionButton_Click(_fullCaption);
            }
        }

        private void b2bFullCaptionButton_Click(object sender, RoutedEventArgs e)
        {
            b2bCaptionButton_Click(_fullCaption);
        }

        /// <summary>
        /// Searches b2b by the control's text once it validates and is not blank. A null result
        /// does nothing, and an empty result raises ASException. One match fills the fields
        /// directly; several matches open a browser for the user to choose.
        /// </summary>
        private void b2bCaptionButton_Click(ButtonEditExt captionControl)
        {
            if (captionControl.DoValidate() == true && !string.IsNullOrWhiteSpace(captionControl.Text))
            {
                List<SME.Client.Models.b2b.b2bUnitedProductRowBase> goods = null;
                goods = BarcodeFromb2bCloudDialogWindow.GetGoodFromName(captionControl.Text);
                if (goods != null)
                {
                    if (goods.Count == 0)
                        throw new ASException(SME.Common.Resources.ProductWithNameDoesNotExistInB2B);
                    else if (goods.Count == 1)
                    {
                        FillControlsValuesFromProduct(goods[0]);
                    }
                    else if (goods.Count > 1)
                    {
                        // Several matches: the user picks one in a modal browser centred on
                        // screen. A pick with a blank barcode is ignored.
                        ModalBrowser frmModalBrowser = new ModalBrowser(new Core.UI.DropDowns.b2bUnitedProducts(goods), false)
                        {
                            Owner = this,
                            WindowStartupLocation = WindowStartupLocation.CenterScreen
                        };
                        if (frmModalBrowser.Show(false) == true)
                        {
                            SME.Client.Models.b2b.b2bUnitedProductRowBase selectedValue = (SME.Client.Models.b2b.b2bUnitedProductRowBase)frmModalBrowser.Data[frmModalBrowser.SelectedRowIndex];
                            if (!string.IsNullOrWhiteSpace(selectedValue.Barcode))
                            {
                                FillControlsValuesFromProduct(selectedValue);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A new record starts with focus on the code field.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            _setFocusOnActivation = _code;
        }

        /// <summary>
        /// Prepares the form for the next record after a save-and-new. Names, barcode, external
        /// code, PLU, image and both grids are cleared, the overhead coefficient returns to 1, the
        /// discount returns to 0, and focus goes to the name.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            // The alternative unit is set back to the base unit for the next record.
            _altUnit.Code = _unit.Code;
            _name.Text = "";
            _fullCaption.Text = "";
            _barCode.EditValue = "";
            _externalCode.Text = "";
            _overHeadExpDistrCoeff.EditValue = 1m;
            _discount.EditValue = decimal.Zero;
            _pluCode.EditValue = null;
            _qntUnitsList.Clear();
            _barCodesList.Clear();
            _myImageEdit.EditValue = null;
            _setFocusOnActivation = _name;
            // Old prices are zeroed. SaveNewPrices already cleared the new price on every row that
            // had a positive one.
            foreach(var pr in _prices)
            {
                pr.OldPrice = 0;
            }
        }

        /// <summary>
        /// Editing an existing record puts focus on the name.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _name;
        }

        /// <summary>
        /// Generates an internal barcode into the barcode field. The stored counter is advanced
        /// later, in AfterStore, and only if the record is saved.
        /// </summary>
        private void BarCode_MagicClick(object sender, MagicClickEventArgs e)
        {
            // A valid, non-blank barcode is replaced only after the user confirms; No is the
            // default answer and leaves it unchanged.
            if (_barCode.DoValidate() && !string.IsNullOrWhiteSpace(_barCode.Text)
                && Core.UI.MessageBox.Show(string.Format(TradeResources.GenerateBarcodeConfirm, _barCode.Text.Trim()), Core.UI.Settings.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                return;
            try
            {
                // EAN format uses MaterialHelpers.GenerateInnerBarcode; otherwise the next value
                // of the counter is used as it is.
                if (Core.UI.Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    _barCode.EditValue = MaterialHelpers.GenerateInnerBarcode();
                }
                else
                {
                    _barCode.EditValue = Core.UI.Settings.ParametersService.InternalBarcodeNext();
                }
                _setNextBarcode = true;

                // Selects the new text so the user can type over it.
                _barCode.SelectAll();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Ctrl+Shift+M in the barcode field runs the b2b barcode lookup.
        /// </summary>
        private void B2BBarCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                b2bBarCodeButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Fills fields from the b2b product with this barcode. A missing product and any lookup
        /// error go to ErrorHandler instead of escaping the handler.
        /// </summary>
        private void b2bBarCodeButton_Click(object sender, RoutedEventArgs e)
        {
            if (_barCode.DoValidate() == true && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                try
                {
                    var good = BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(_barCode.Text);
                    if (good != null)
                    {
                        FillControlsValuesFromProduct(good);
                    }
                    else
                    {
                        throw new ASException(SME.Common.Resources.ProductWithBarCodeDoesNotExistInB2B);
                    }
                }
                catch (Exception ex)
                {
                    Core.UI.Settings.ErrorHandler(ex, true);
                }
            }
        }

        /// <summary>
        /// Shows local and b2b data side by side in a read-only dialog: name, unit, CPA code and
        /// VAT. A barcode unknown to b2b is reported through ErrorHandler.
        /// </summary>
        private void b2bCompareButton_Click(object sender, RoutedEventArgs e)
        {
            if (_barCode.DoValidate() == true && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                try
                {
                    var good = BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(_barCode.Text);
                    if (good == null)
                    {
                        throw new ASException(string.Format(SME.Common.Resources.ProductNotExistInB2B, _barCode.Text));
                    }

                    DialogWindow dw = new DialogWindow(null) { Caption = SME.Common.Resources.ProductDataFromB2B };
                    dw.Name = "B2B";
                    dw.Mode = DialogWindowMode.ViewMode;
                    dw.Owner = this;
                    dw.HelpId = Definition.HelpId;

                    var goodCode = dw.AddStringControl(null, "Code", SME.Common.Resources.Code, 20, false);
                    goodCode.EditValue = _code.EditValue;
                    goodCode.IsReadOnly = true;
                    var barCode = dw.AddStringControl(null, "BarCode", SME.Common.Resources.BarCode, 20, false);
                    barCode.EditValue = _barCode.Text;
                    barCode.IsReadOnly = true;

                    LayoutGroupExt hpanel = dw.AddHorizontalLayoutGroup(null);
                    LayoutGroupExt arcusPanel = dw.AddVerticalLayoutGroup(hpanel, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, SME.Common.Resources.DataStoredInDB);
                    LayoutGroupExt b2bPanel = dw.AddVerticalLayoutGroup(hpanel, DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox, SME.Common.Resources.DataStoredInB2B);

                    var mtName = dw.AddStringControl(arcusPanel, "Caption", SME.Common.Resources.Name, 255, false);
                    // The local name shown is the full name when that is set, otherwise the short
                    // name.
                    mtName.EditValue = string.IsNullOrWhiteSpace(_fullCaption.Text) ? _name.EditValue : _fullCaption.EditValue;
                    mtName.IsReadOnly = true;
                    var mtNameb2b = dw.AddStringControl(b2bPanel, "FullCaption_B2B", "", 255, false);
                    mtNameb2b.EditValue = good.Name;
                    mtNameb2b.IsReadOnly = true;

                    var quntUnit = dw.AddStringControl(arcusPanel, "QuantityUnit", SME.Common.Resources.QuantityUnitShort, 50, false);
                    // The local side shows the unit control's Comment; the b2b side shows Weight
                    // or Piece according to IsWeight.
                    quntUnit.EditValue = _unit.Comment;
                    quntUnit.IsReadOnly = true;
                    var quntUnitb2b = dw.AddStringControl(b2bPanel, "QuantityUnit_B2B", "", 50, false);
                    quntUnitb2b.EditValue = good.IsWeight ? SME.Common.Resources.Weight : SME.Common.Resources.Piece;
                    quntUnitb2b.IsReadOnly = true;

                    var cpaCode = dw.AddStringControl(arcusPanel, "CPACode", SME.Common.Resources.CPACodeShort, 255, false);
                    // Shows the code plus its cached name when the CPA cache knows the code,
                    // otherwise the bare code. The b2b side below follows the same rule.
                    var cpa = Core.UI.Settings.CoreCacheService.CPACode.GetItem(_cpaCode.Code);
                    if (cpa == null)
                    {
                        cpaCode.EditValue = _cpaCode.Code;
                    }
                    else
                    {
                        cpaCode.EditValue = _cpaCode.Code + " - " + cpa.Name;
                    }
                    cpaCode.IsReadOnly = true;
                    var cpaCodeb2b = dw.AddStringControl(b2bPanel, "CPACode_B2B", "", 50, false);
                    cpa = Core.UI.Settings.CoreCacheService.CPACode.GetItem(good.CPACode);
                    if (cpa == null)
                    {
                        cpaCodeb2b.EditValue = good.CPACode;
                    }
                    else
                    {
                        cpaCodeb2b.EditValue = good.CPACode + " - " + cpa.Name;
                    }
                    cpaCodeb2b.IsReadOnly = true;

                    var vat = dw.AddBooleanControl(arcusPanel, "VAT", SME.Common.Resources.OptionsVAT, false, false);
                    vat.IsChecked = _vat.IsChecked;
                    vat.IsReadOnly = true;
                    var vatb2b = dw.AddBooleanControl(b2bPanel, "VAT_B2B", "", false, false);
                    vatb2b.IsChecked = good.IsVatTaxable;
                    vatb2b.IsReadOnly = true;

                    dw.ShowDialog();
                }
                catch (Exception ex)
                {
                    Core.UI.Settings.ErrorHandler(ex, true);
                }
            }
        }

        /// <summary>
        /// Overwrites name, full name, units, CPA code, VAT, weight flag and barcode from a b2b
        /// product; null does nothing. Weighed products get one fixed unit code and others get a
        /// different one, and the alternative unit is set equal to the base unit.
        /// </summary>
        private void FillControlsValuesFromProduct(SME.Client.Models.b2b.b2bUnitedProductRowBase good)
        {
            if (good != null)
            {
                _name.EditValue = good.Name;
                // The full name is assigned after the name, so the product's full name replaces
                // anything Caption_EditValueChanged may have copied from the name.
                _fullCaption.EditValue = good.FullName;
                _unit.Code = good.IsWeight ? "303" : "001";
                _altUnit.Code = _unit.Code;
                _cpaCode.Code = good.CPACode;
                _vat.IsChecked = good.IsVatTaxable;
                _isWeight.IsChecked = good.IsWeight;
                _barCode.EditValue = good.Barcode;
            }
        }

        /// <summary>
        /// Writes a generated barcode into the current row; with no current row nothing happens.
        /// The row is made current again and focus returns to the window.
        /// </summary>
        private void NewBarCode_Click(object sender, RoutedEventArgs e)
        {
            GoodBarCode gr = (GoodBarCode)_barCodesGrid.Grid.CurrentItem;
            if (gr != null)
            {
                gr.BarCode = AssignNewBarcode();
                _barCodesGrid.Grid.CurrentItem = gr;
                ControlsHelper.SetFocus(this);
            }
        }

        /// <summary>
        /// Appends a copy of the row's barcode, brief and unit code. This grid does not require the
        /// record to be stored first.
        /// </summary>
        private void BarCodesGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            GoodBarCode gr = (GoodBarCode)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (gr != null)
            {
                _barCodesList.Add(new GoodBarCode(this) { BarCode = gr.BarCode, Brief = gr.Brief, UnitCode = gr.UnitCode });

                // The new row number is the index of the appended copy. With three rows before it,
                // the copy is index 3.
                e.NewRowNumber = _barCodesList.Count - 1;
            }
        }

        /// <summary>
        /// New barcode rows need a stored record. For an unsaved record the user may save now;
        /// declining or a failed save adds no row.
        /// </summary>
        private void BarCodesGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            bool _needAddNewRow = true;
            if (PO.StoredInDb == false)
            {
                if (Core.UI.MessageBox.Show(TradeResources.MustStoreGoodDocForAddUnits, Core.UI.Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    if (!SaveDocument(false))
                        _needAddNewRow = false;
                    else
                        _needAddNewRow = true;
                }
                else
                    _needAddNewRow = false;
            }
            if (_needAddNewRow)
            {
                _barCodesList.Add(new GoodBarCode(this));
                _barCodeQntUnitCodeColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                e.RowNumber = _barCodesList.Count - 1;
            }

        }

        /// <summary>
        /// A click in the unit column browses this good's units and fills the brief from the unit
        /// cache. A click in the barcode column generates a new barcode for the row.
        /// </summary>
        private void BarCodesGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            GoodBarCode gr = (GoodBarCode)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (gr == null)
                return;

            if (e.Column == _barCodeQntUnitCodeColumn)
            {
                if (e.Value != null)
                {
                    MTQntUnits qunits = new MTQntUnits(PO.Code, false, false, "", "0", true);
                    ModalBrowser frmModalBrowser = new ModalBrowser(qunits, false)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };
                    if (frmModalBrowser.Show(false) == true)
                    {
                        // ValueMember gives the unit code at the chosen row, and that code is
                        // looked up in the unit cache for its brief.
                        e.NewValue = qunits.ValueMember(frmModalBrowser.SelectedRowIndex);

                        var qnt = TradeSettings.TradeCacheService.QntUnit.GetItem(e.NewValue.ToString());
                        if (qnt != null)
                        {
                            gr.Brief = qnt.Brief;
                            _barCodesGrid.Grid.RefreshRow(e.RowHandle);
                        }
                    }
                }
            }
            else if (e.Column == _barCodeColumn)
            {
                gr.BarCode = AssignNewBarcode();
                _barCodesGrid.Grid.RefreshRow(e.RowHandle);
            }
        }

        /// <summary>
        /// A unit code typed into a barcode row is looked up among this good's units by PO.Id. If
        /// it is found, the brief comes from the general unit cache entry of that row's unit.
        /// </summary>
        private void BarCodesTableView_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            GoodBarCode gr = (GoodBarCode)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (gr == null)
                return;
            if (e.Column == _barCodeQntUnitCodeColumn
                && e.Value != null
                && !string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                MaterialCacheRow.QntUnitRow mq = TradeSettings.TradeCacheService.Material.GetQntUnit(PO.Id, e.Value.ToString());
                if (mq != null)
                {
                    gr.Brief = TradeSettings.TradeCacheService.QntUnit.GetItem(mq.QntUnit).Brief;
                    _barCodesTableView.Grid.RefreshRow(e.RowHandle);
                }
            }
        }

        /// <summary>
        /// A coefficient change on any unit row recomputes the formula texts beside the unit
        /// pickers.
        /// </summary>
        private void QntUnitsTableView_CellValueChanged(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            GoodQntUnit gr = (GoodQntUnit)_qntUnitsGrid.Grid.GetRow(e.RowHandle);
            if (gr == null)
                return;

            if (e.Column == _coeffColumn)
            {
                AltUnit_EditValueChanged();
            }
        }

        /// <summary>
        /// A typed unit code fills the row's brief from the cache and clears its default flag.
        /// Codes the cache does not know leave the row unchanged.
        /// </summary>
        private void QntUnitsTableView_CellValueChanging(object sender, DevExpress.Xpf.Grid.CellValueChangedEventArgs e)
        {
            GoodQntUnit gr = (GoodQntUnit)_qntUnitsGrid.Grid.GetRow(e.RowHandle);
            if (gr == null)
                return;
            if (e.Column == _qntUnitCodeColumn
                && e.Value != null
                && !string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                var quntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString());
                if (quntUnit != null)
                {
                    gr.Brief = quntUnit.Brief;
                    gr.IsDefault = false;
                    _qntUnitsGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Duplicates a unit row, but only for a stored record. For an unsaved record the user may
        /// save; the handler then returns either way, so the duplicate has to be requested again.
        /// </summary>
        private void QntUnitsGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            if (!PO.StoredInDb)
            {
                if (Core.UI.MessageBox.Show(TradeResources.MustStoreGoodDocForEditUnits, Core.UI.Settings.ProgramName,
                                      MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    SaveDocument(false);
                }
                return;
            }

            GoodQntUnit gr = (GoodQntUnit)_qntUnitsGrid.Grid.GetRow(e.RowHandle);
            if (gr != null)
            {
                // The copy is never default, so duplicating the default row does not create a
                // second default.
                _qntUnitsList.Add(new GoodQntUnit()
                {
                    Code = gr.Code,
                    Brief = gr.Brief,
                    Coeff = gr.Coeff,
                    IsDefault = false,
                    Image = gr.Image
                });

                e.NewRowNumber = _qntUnitsList.Count - 1;
            }
        }

        /// <summary>
        /// Cancelling for the default row blocks editing of every cell in it, so its code and
        /// coefficient stay as loaded or as set by Unit_EditValueChanged.
        /// </summary>
        private void QntUnitsTableView_ShowingEditor(object sender, DevExpress.Xpf.Grid.ShowingEditorEventArgs e)
        {
            GoodQntUnit gr = (GoodQntUnit)e.Row;
            if (gr != null)
            {
                if (gr.IsDefault)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Deleting a unit row needs a stored record. A row with a code is protected when it is the
        /// default or the alternative unit, and is otherwise checked by
        /// DirectoryService.ValidateDelete. Rows with a blank code are deleted without checks.
        /// </summary>
        private void QntUnitsGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
        {
            if (!PO.StoredInDb)
            {
                if (Core.UI.MessageBox.Show(TradeResources.MustStoreGoodDocForEditUnits, Core.UI.Settings.ProgramName,
                                      MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    SaveDocument(false);
                }
                e.Cancel = true;
                return;
            }

            GoodQntUnit gr = (GoodQntUnit)_qntUnitsGrid.Grid.GetRow(e.RowHandle);
            if (gr != null)
            {
                if (!string.IsNullOrWhiteSpace(gr.Code))
                {
                    if (gr.IsDefault)
                    {
                        QuataVik.SME.Core.UI.MessageBox.Show(string.Format(TradeResources.CantDeleteDef, TradeResources.BaseQUNIT), Core.UI.Settings.ProgramName, MessageBoxButton.OK);
                        e.Cancel = true;
                        return;
                    }
                    // Deleting the row of the current alternative unit is cancelled and reported
                    // by throwing ASException.
                    if (gr.Code == _altUnit.Code)
                    {
                        e.Cancel = true;
                        throw new ASException(TradeResources.CantDeleteAlt);
                    }
                    try
                    {
                        // The key is the JSON form of an MTQntUnitsRowKey holding the good's id
                        // and the unit code, passed to ValidateDelete for the MTQntUnit directory
                        // type.
                        string key = System.Text.Json.JsonSerializer.Serialize(new MTQntUnitsDataProvider.DataRow.MTQntUnitsRowKey
                        {
                            MTID = PO.Id,
                            QntUnit = gr.Code
                        });

                        Core.UI.Settings.DirectoryService.ValidateDelete(Common.SmartEnums.DirectoryTypeSE.MTQntUnit.Value, key);
                    }
                    catch (Exception ex)
                    {
                        // Any validation failure cancels the deletion and is rethrown as
                        // ASException with the same message.
                        e.Cancel = true;
                        throw new ASException(ex.Message, ex);
                    }

                }
            }
        }

        /// <summary>
        /// Opens the unit browser for a unit row of a stored record. For an unsaved record the user
        /// may save, and the click then ends without a new value.
        /// </summary>
        private void QntUnitsGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            if (!PO.StoredInDb)
            {
                if (Core.UI.MessageBox.Show(TradeResources.MustStoreGoodDocForEditUnits, Core.UI.Settings.ProgramName,
                                      MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    SaveDocument(false);
                }
                return;
            }

            GoodQntUnit gr = (GoodQntUnit)_qntUnitsGrid.Grid.GetRow(e.RowHandle);
            if (gr == null)
                return;

            // Only non-default rows open the browser, only from the code column, and only when the
            // cell has a value. The browser lists every unit in QntUnits, not just this good's
            // units.
            if (!gr.IsDefault && e.Column == _qntUnitCodeColumn && e.Value != null)
            {
                var qunits = new QntUnits();
                ModalBrowser frmModalBrowser = new ModalBrowser(qunits, false)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                if (frmModalBrowser.Show(false) == true)
                {
                    e.NewValue = qunits.ValueMember(frmModalBrowser.SelectedRowIndex);

                    var quntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.NewValue);
                    if (quntUnit != null)
                    {
                        gr.Brief = quntUnit.Brief;
                        gr.IsDefault = false;
                        _qntUnitsGrid.Grid.RefreshData();
                    }
                }
            }
        }

        /// <summary>
        /// New unit rows need a stored record. For an unsaved record the user may save now;
        /// declining or a failed save adds no row. The new row goes at the end, and its index is
        /// returned.
        /// </summary>
        private void QntUnitsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            bool _needAddNewRow = true;
            if (!PO.StoredInDb)
            {
                if (Core.UI.MessageBox.Show(TradeResources.MustStoreGoodDocForAddUnits, Core.UI.Settings.ProgramName,
                                      MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    if (!SaveDocument(false))
                        _needAddNewRow = false;
                    else
                        _needAddNewRow = true;
                }
                else
                    _needAddNewRow = false;
            }
            if (_needAddNewRow)
            {
                _qntUnitsList.Add(new GoodQntUnit());
                e.RowNumber = _qntUnitsList.Count - 1;
            }
        }

        /// <summary>
        /// Converts the new picture through the shared image handler, passing 50, and flags
        /// PO.ImageEdited.
        /// </summary>
        private void ImageEditValueCahnged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            CommonEventHandlers.ConvertImageEditValueChanged(sender, new ImageEditValueChangedEventArgs(e, 50));
            PO.ImageEdited = true;
        }

        /// <summary>
        /// The name is copied into the full name only while the full name is blank. Once the full
        /// name holds text, later name changes leave it alone.
        /// </summary>
        private void Caption_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_fullCaption.EditValue as string))
            {
                _fullCaption.EditValue = _name.EditValue;
            }
        }

        /// <summary>
        /// Keeps the two properties ordered so that Property2 is usable only while Property1 has a
        /// code. Clearing Property1 moves Property2's code up instead of leaving a gap.
        /// </summary>
        private void Property1_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_property1.Code))
            {
                _property2.IsReadOnly = false;
            }
            else
            {
                // Property1 was just cleared. If it had a value and Property2 still has one,
                // Property2's code moves into Property1, and Property2 is emptied, locked and
                // validated. Example: P1 "A" and P2 "B"; clearing P1 gives P1 "B" and P2 empty.
                if ((e.NewValue != null && e.NewValue.ToString() == "") || e.NewValue == null)
                {
                    if (e.OldValue != null && e.OldValue.ToString() != "" && !string.IsNullOrWhiteSpace(_property2.Code))
                    {
                        var propcode = _property2.Code;
                        _property2.Code = "";
                        _property2.IsReadOnly = true;
                        _property1.Code = propcode;
                        _property2.DoValidate();
                        _property1.DoValidate();
                        return;
                    }
                }
                _property2.Code = "";
                _property2.IsReadOnly = true;
            }
            _property1.DoValidate();
        }

        /// <summary>
        /// Reacts to a new base unit. Unit rows get a new default and reset coefficients, the
        /// alternative unit follows while the base unit is editable, price captions show the new
        /// unit's brief, and the label formula is rebuilt.
        /// </summary>
        private void Unit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            var targetQntCode = e.NewValue.ToString();
            foreach (var qntRow in _qntUnitsList)
            {
                // Each row's coefficient is set to 1, and the default flag goes only to the row
                // whose code equals the new unit. With rows pcs and box and new unit pcs, pcs
                // becomes default and box is not default.
                qntRow.Coeff = 1;
                if (qntRow.Code == targetQntCode)
                {
                    qntRow.IsDefault = true;
                }
                else
                {
                    qntRow.IsDefault = false;
                }
            }
            _qntUnitsGrid.Grid.RefreshData();

            // The alternative unit follows the base unit only while _unit is editable.
            if (_unit.IsReadOnly == false)
            {
                _altUnit.Code = _unit.Code;
            }

            // Captions are rebuilt because Caption is a plain property that raises no change
            // notification; RefreshData makes the grid redraw them.
            var qnt = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code);
            string qntName = qnt == null ? "" : qnt.Brief;
            foreach (var pr in _prices)
            {
                if(_mtPriceType.TryGetValue(pr.Code, out var priceType))
                {
                    pr.Caption = $"{priceType.Caption} ({priceType.CurrCode}{(string.IsNullOrWhiteSpace(qntName) ? "" : ", " + qntName)})";
                }
            }
            pricesGrid.Grid.RefreshData();

            // The label formula is rebuilt as well, because it is computed from _unit.
            LabelPriceUnit_EditValueChanged();
        }

        private void AltUnit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            AltUnit_EditValueChanged();
        }

        /// <summary>
        /// Rebuilds both formula texts from the alternative unit's row in _qntUnitsList. Equal
        /// units clear both texts. If no row has the alternative unit's code, the texts keep their
        /// previous content.
        /// </summary>
        private void AltUnit_EditValueChanged()
        {
            if (_unit.Code != _altUnit.Code)
            {
                var targetQntRow = _qntUnitsList.FirstOrDefault(r => r.Code == _altUnit.Code);

                if (targetQntRow != null)
                {
                    _txtBlockUnit.Text = GoodDocumentSimpleWindow.ConstructUnitsFormulas(_unit.Code, _altUnit.Code, targetQntRow.Coeff, true, false);
                    _txtBlockAltUnit.Text = GoodDocumentSimpleWindow.ConstructUnitsFormulas(_unit.Code, _altUnit.Code, targetQntRow.Coeff, false, false);
                }
            }
            else
            {
                _txtBlockUnit.Text = "";
                _txtBlockAltUnit.Text = "";
            }
        }

        /// <summary>
        /// Applies the type rules. Goods keep the expense method, properties, marking, weight, PLU,
        /// quantities and extra editable. Any other type clears these fields and locks them, and
        /// makes the expense method optional.
        /// </summary>
        private void Type_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            var isGood = _type.Code == GoodsTypesSE.Good.Value;

            if (isGood)
            {
                // When the type changes from an earlier value to Good, the expense method is reset
                // to code "1". Without an old value the current method is kept.
                if (e.OldValue != null && e.NewValue != null && e.NewValue != e.OldValue)
                {
                    _expMethod.Code = "1";
                }
                // Property2 is unlocked only when Property1 already has a code.
                _property1.IsReadOnly = false;
                if (string.IsNullOrWhiteSpace(_property1.Code))
                {
                    _property2.IsReadOnly = true;
                }
                else
                {
                    _property2.IsReadOnly = false;
                }
            }
            else
            {
                // For any other type the goods-only fields are cleared: expense method,
                // properties, marking, weight flag, PLU code, minimum and maximum quantities and
                // extra.
                _expMethod.Code = string.Empty;
                _property1.Code = string.Empty;
                _property2.Code = string.Empty;

                if (_useMarking == true)
                    _checkMarking.IsChecked = false;
                _isWeight.IsChecked = false;
                _pluCode.EditValue = null;
                _minQTY.EditValue = 0m;
                _maxQTY.EditValue = 0m;
                _extra.EditValue = 0m;

                _property1.IsReadOnly = true;
                _property2.IsReadOnly = true;
            }

            // The expense method is required and writable only for goods, and is validated at once
            // so its error mark follows the change.
            _expMethod.IsReadOnly = !isGood;
            _expMethod.IsRequired = isGood;
            _expMethod.DoValidate();

            if (_useMarking == true)
                _checkMarking.IsReadOnly = !isGood;
            _isWeight.IsReadOnly = !isGood;
            _pluCode.IsReadOnly = !isGood;
            _maxQTY.IsReadOnly = !isGood;
            _minQTY.IsReadOnly = !isGood;
            _byStorages.IsEnabled = isGood;
            _extra.IsReadOnly = !isGood;
        }

        #endregion

        #region Other Members
        /// <summary>
        /// Sets the edit rules that depend on whether the record is stored. Select mode keeps what
        /// the base class set and skips everything below.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            if (_viewMode == WindowViewMode.Select)
                return;

            // A stored record keeps its code and type fixed. The by-storages button stays enabled
            // only for goods.
            if (PO.StoredInDb == true)
            {
                _code.IsReadOnly = true;
                _type.IsReadOnly = true;

                _byStorages.IsEnabled = _type.Code == GoodsTypesSE.Good.Value;

                pricesGrid.Grid.Columns["NewPrice"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // The base unit stays changeable only while the good has exactly one unit row and
                // is not found in HI or sales, in prices, or in complects. Because && stops at the
                // first failing check, the server calls run only as far as needed.
                if (PO.GoodQntUnits.Count == 1 &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInHIOrSales(PO.Id, PO.Type) &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInPrices(PO.Id, PO.Unit, false) &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInMTComplects(PO.Id, PO.Unit)
                    )
                {
                    _unit.IsReadOnly = false;
                    _unit.IsRequired = true;
                    // In that case the alternative unit is locked and browses all units. Otherwise
                    // the base unit is locked, and the alternative unit becomes required and
                    // browses only this good's units.
                    _altUnit.IsReadOnly = true;
                    _altUnit.DataView = new QuataVik.SME.Trade.UI.DropDown.QntUnits();
                }
                else
                {
                    _unit.IsReadOnly = true;
                    _altUnit.IsReadOnly = false;
                    _altUnit.IsRequired = true;
                    _altUnit.DataView = new QuataVik.SME.Trade.UI.DropDown.MTQntUnits(PO.Code, true, false, "", "0", true);
                }

                // With more than one barcode row, the single barcode field is locked.
                if (PO.GoodBarCodes.Count > 1)
                {
                    _barCode.IsReadOnly = true;
                }
                else
                {
                    _barCode.IsReadOnly = false;
                }

            }
            else
            {
                _altUnit.IsReadOnly = true;
                _byStorages.IsEnabled = false;
            }

            // The journal and fill buttons need edit mode and view rights on prices.
            var hasRight = Core.UI.Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices.Value).AllowView;

            _journalPrices.IsEnabled = _viewMode == WindowViewMode.Edit && hasRight;
            _fillCurrentPrices.IsEnabled = _viewMode == WindowViewMode.Edit && hasRight;
        }

        /// <summary>
        /// Fills the controls from PO. It rebuilds both grid lists as new row objects, binds them
        /// to their grids, sets jump-to parameters and refreshes the unit formula texts.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            DocumentGridRow.RefreshDocWindow(this);

            _qntUnitsList.Clear();
            _myImageEdit.EditValue = PO.Img;

            foreach (var item in PO.GoodQntUnits)
            {
                // Rows are copied into new GoodQntUnit objects, so grid edits change these copies.
                _qntUnitsList.Add(new GoodQntUnit()
                {
                    Code = item.Code,
                    Brief = item.Brief,
                    Coeff = item.Coeff,
                    IsDefault = item.IsDefault,
                    Image = item.Image
                });
            }
            _qntUnitsGrid.ItemsSource = _qntUnitsList;

            _barCodesList.Clear();
            foreach (var item in PO.GoodBarCodes)
            {
                // Barcode rows are built with this window as their DocWindow, which their unit
                // code validator uses to read the Code control.
                _barCodesList.Add(new GoodBarCode(this)
                {
                    BarCode = item.BarCode,
                    Brief = item.Brief,
                    UnitCode = item.UnitCode
                });
            }
            _barCodesGrid.ItemsSource = _barCodesList;

            // Jump-to parameters are set here as well as in SetReportBarButtonsProperties.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>()
            {
                new PropertyWithValue("MtCode", PO.Code.ToString()),
                new PropertyWithValue("Extended", false.ToString())
            };

            // Recomputes the formula texts from the rows just loaded.
            AltUnit_EditValueChanged();
        }

        /// <summary>
        /// Returns a generated barcode in the configured format, and advances the stored counter
        /// right away, unlike the magic button. A failure goes to ErrorHandler and yields an empty
        /// string.
        /// </summary>
        private static string AssignNewBarcode()
        {
            string result = "";
            try
            {
                if (Core.UI.Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    result = GenerateNewEANBarcodeForOneRow();
                }
                else
                {
                    result = GenerateNewBarcodeForOneRow();
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex, true);
            }
            return result;
        }

        /// <summary>
        /// Generates an EAN-style internal barcode, then advances the stored counter through
        /// NextDocNum(10).
        /// </summary>
        private static string GenerateNewEANBarcodeForOneRow()
        {
            string nextBarcode = MaterialHelpers.GenerateInnerBarcode();

            Core.UI.Settings.ParametersService.InternalBarcodeNext_set(Core.UI.Settings.ParametersService.InternalBarcodeNext().NextDocNum(10));
            return nextBarcode;
        }

        /// <summary>
        /// Takes the counter's current value as the barcode, then advances the counter through
        /// NextDocNum(20).
        /// </summary>
        private static string GenerateNewBarcodeForOneRow()
        {
            string nextBarcode = Core.UI.Settings.ParametersService.InternalBarcodeNext();
            Core.UI.Settings.ParametersService.InternalBarcodeNext_set(Core.UI.Settings.ParametersService.InternalBarcodeNext().NextDocNum(20));
            return nextBarcode;
        }

        /// <summary>
        /// Opens the order minimum and maximum view for the code editor's text. A blank code does
        /// nothing.
        /// </summary>
        private void ByStorages_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_code.Text))
            {
                var dv = new QuataVik.SME.Trade.UI.DataView.OrderMinMax();
                dv.MTCode = _code.Text;
                dv.Show(false, false, null, true);
            }
        }

        /// <summary>
        /// Stops the store when the base check fails. With the repetition check on, it also stops
        /// when another material found by caption has the same name and the user declines to
        /// continue; focus then goes to the name.
        /// </summary>
        protected override bool BeforeStore(SME.Common.Models.Directories.DirStoreRequest sr)
        {
            if (!base.BeforeStore(sr))
                return false;

            if (Core.UI.Settings.ParametersService.MaterialCheckRepetition() == true)
            {
                var mtr = TradeSettings.TradeCacheService.Material.GetFirstItemByCaption(_name.Text, PO.Id);

                if (mtr != null)
                {
                    if (Core.UI.MessageBox.Show(string.Format(TradeResources.MaterialNameAlreadyExist, _name.Text.Trim(), mtr.MTCode), Core.UI.Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        ControlsHelper.SetFocus(_name);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// F2 moves focus to the barcode field unless it is locked.
        /// </summary>
        protected override void OnF2()
        {
            if (!_barCode.IsReadOnly)
                ControlsHelper.SetFocus(_barCode);
        }

        /// <summary>
        /// Routes scanner input by tab. On the general tab the code goes into the barcode field if
        /// it is writable; on the barcodes tab it goes into the current grid row. On other tabs it
        /// is ignored.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (TabControls[0].IsSelected)
            {
                if (!_barCode.IsReadOnly)
                {
                    _barCode.Text = scannerData;
                }
            }
            else if (TabControls[3].IsSelected)
            {
                BarCodesGrid_OnScanner(scannerData);
            }
        }

        /// <summary>
        /// Puts the scanned code into the current barcode row of a writable grid. If an editor is
        /// open on the barcode column, the editor is updated too, so it shows the scanned value
        /// instead of its earlier text.
        /// </summary>
        private void BarCodesGrid_OnScanner(string scannerData)
        {
            if (!_barCodesGrid.IsReadOnly && _barCodesGrid.Grid.CurrentItem != null)
            {
                GoodBarCode gr = (GoodBarCode)_barCodesGrid.Grid.CurrentItem;
                if (gr != null)
                {
                    gr.BarCode = scannerData;
                    if (_barCodesTableView.ActiveEditor != null && _barCodesGrid.Grid.CurrentColumn.Name == _barCodeColumn.Name)
                    {
                        _barCodesTableView.ActiveEditor.EditValue = scannerData;
                    }
                    _barCodesGrid.Grid.RefreshData();
                }
            }
        }

        /// <summary>
        /// Edits the coefficient as "1 base unit = X alternative units", where X is the reciprocal
        /// of the stored coefficient. Equal units do nothing.
        /// </summary>
        private void OpenUnitCoeffDialog(object sender, MouseButtonEventArgs e)
        {
            if (_unit.Code == _altUnit.Code)
                return;

            DialogWindow _unitCoeff = new DialogWindow(this);
            _unitCoeff.Caption = TradeResources.AltUnitCoeff;
            var hGroup = _unitCoeff.AddHorizontalLayoutGroup(null);
            var coeffEditOutput = _unitCoeff.AddNumericControl(hGroup, "Coeff", $"1 {TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code)?.Brief} = ",
                19, 10, true, false, true);

            var targetQntRow = _qntUnitsList.FirstOrDefault(r => r.Code == _altUnit.Code);
            if (targetQntRow != null)
            {
                // With a stored coefficient of 12, the field shows 1/12 after RoundAs(10).
                coeffEditOutput.EditValue = (1m / targetQntRow.Coeff).RoundAs(10);
            }
            _unitCoeff.AddTextBlock(hGroup, $" {TradeSettings.TradeCacheService.QntUnit.GetItem(_altUnit.Code)?.Brief}");

            if (_unitCoeff.ShowDialog() == true && targetQntRow != null)
            {
                // The entered X is turned back into the stored coefficient with the same
                // reciprocal; entering 0.25 stores 4. The formula texts are then refreshed.
                targetQntRow.Coeff = (1m / coeffEditOutput.Value).RoundAs(10);
                AltUnit_EditValueChanged();
            }
        }

        /// <summary>
        /// Edits the stored coefficient directly as "1 alternative unit = X base units", with no
        /// reciprocal. Equal units do nothing.
        /// </summary>
        private void OpenAltUnitCoeffDialog(object sender, MouseButtonEventArgs e)
        {
            if (_unit.Code == _altUnit.Code)
                return;

            DialogWindow _unitCoeff = new DialogWindow(this);
            _unitCoeff.Caption = TradeResources.AltUnitCoeff;
            var hGroup = _unitCoeff.AddHorizontalLayoutGroup(null);
            var coeffEditOutput = _unitCoeff.AddNumericControl(hGroup, "Coeff", $"1 {TradeSettings.TradeCacheService.QntUnit.GetItem(_altUnit.Code)?.Brief} = ",
                19, 10, true, false, true);

            var targetQntRow = _qntUnitsList.FirstOrDefault(r => r.Code == _altUnit.Code);
            if (targetQntRow != null)
            {
                coeffEditOutput.EditValue = (targetQntRow.Coeff);
            }
            _unitCoeff.AddTextBlock(hGroup, $" {TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code)?.Brief}");

            if (_unitCoeff.ShowDialog() == true && targetQntRow != null)
            {
                // The entered value becomes the row's coefficient as it is, and the formula texts
                // are refreshed.
                targetQntRow.Coeff = coeffEditOutput.Value;
                AltUnit_EditValueChanged();
            }
        }
        #endregion

        #region LabelPrice Functions

        private void LabelPriceUnit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            LabelPriceUnit_EditValueChanged();
        }

        /// <summary>
        /// Builds the label price formula from the base unit, the label unit and the reciprocal of
        /// the coefficient; a coefficient of 1000 passes 0.001. A blank label unit or a zero
        /// coefficient clears the text.
        /// </summary>
        private void LabelPriceUnit_EditValueChanged()
        {
            if (!string.IsNullOrWhiteSpace(_labelUnit.Code) && _labelCoeff.Value != decimal.Zero)
            {
                _txtBlockLabelPrice.Text = GoodDocumentSimpleWindow.ConstructUnitsFormulas(_unit.Code, _labelUnit.Code, decimal.One / _labelCoeff.Value, true, true);
            }
            else
            {
                _txtBlockLabelPrice.Text = "";
            }
        }

        /// <summary>
        /// Coefficient changes apply the same rule as LabelPriceUnit_EditValueChanged.
        /// </summary>
        private void LabelPriceCoeff_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_labelUnit.Code) && _labelCoeff.Value != decimal.Zero)
            {
                _txtBlockLabelPrice.Text = GoodDocumentSimpleWindow.ConstructUnitsFormulas(_unit.Code, _labelUnit.Code, decimal.One / _labelCoeff.Value, true, true);
            }
            else
            {
                _txtBlockLabelPrice.Text = "";
            }
        }

        /// <summary>
        /// Opens the label price dialog for PO.Id, the units and the current coefficient. On
        /// confirm, its coefficient replaces the current one. A blank label unit does nothing.
        /// </summary>
        private void OpenLabelPriceDialog(object sender, MouseButtonEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_labelUnit.Code))
            {
                LabelPriceDialogWindow LPD = new LabelPriceDialogWindow(PO.Id, _unit.Code, _labelUnit.Code, _labelCoeff.Value,this);
                if (LPD.ShowDialog() == true)
                {
                    _labelCoeff.EditValue = LPD.Coeff.EditValue;
                }
            }
        }
        #endregion

        public partial class GoodQntUnit : DocumentGridRow
        {
            /// <summary>
            /// Row of the units grid. ObservableProperty generates notifying Code, Brief, Coeff,
            /// IsDefault and Image properties, plus the partial change hooks used below.
            /// </summary>
            [ObservableProperty]
            private string code = string.Empty;
            [ObservableProperty]
            private string brief = string.Empty;
            /// <summary>
            /// A new row starts with coefficient 1, which ValidateCoeff accepts as positive.
            /// </summary>
            [ObservableProperty]
            private decimal coeff = 1m;
            [ObservableProperty]
            private bool isDefault;
            [ObservableProperty]
            private byte[] image;

            /// <summary>
            /// Validators are registered once per type, in the static constructor. Code is checked
            /// as a unit code, and Coeff must be positive.
            /// </summary>
            static GoodQntUnit()
            {
                RegisterPropertyValidators(typeof(GoodQntUnit), false, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                {
                    {
                        nameof(Code), (row, info) => ValidateQntUnitCode((GoodQntUnit)row, info)
                    },

                    {
                        nameof(Coeff), (row, info) => ValidateCoeff((GoodQntUnit)row, info)
                    }
                });
            }

            private static void ValidateQntUnitCode(GoodQntUnit row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                QuataVik.SME.Trade.UI.Documents.TradePropertyValidator.ValidateUnitCode(row.Code, info, SME.Common.Resources.Code, true);
            }

            private static void ValidateCoeff(GoodQntUnit row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                Core.UI.Documents.PropertyValidator.PositiveValidate(row.Coeff, info, SME.Common.Resources.Coefficient);
            }

            /// <summary>
            /// A changed code clears its force-validation bit.
            /// </summary>
            partial void OnCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(Code));
            }

            /// <summary>
            /// A changed coefficient clears its force-validation bit.
            /// </summary>
            partial void OnCoeffChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Coeff));
            }
        }

        public partial class GoodBarCode : DocumentGridRow
        {
            /// <summary>
            /// Row of the barcodes grid. ObservableProperty generates notifying UnitCode, Brief and
            /// BarCode properties and their change hooks.
            /// </summary>
            [ObservableProperty]
            private string unitCode = string.Empty;
            [ObservableProperty]
            private string brief = string.Empty;
            [ObservableProperty]
            private string barCode = string.Empty;

            /// <summary>
            /// Rows keep the owning window as DocWindow, which ValidateQntUnitCode reads.
            /// </summary>
            public GoodBarCode(Core.UI.PersistableObject.IPOWindowInfo docWindow)
                : base(docWindow)
            {

            }

            /// <summary>
            /// Validators are registered once per type. The unit code is checked against the good's
            /// code, and the barcode must not be empty.
            /// </summary>
            static GoodBarCode()
            {
                RegisterPropertyValidators(typeof(GoodBarCode), false, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                {
                    {
                        nameof(UnitCode), (row, info) => ValidateQntUnitCode((GoodBarCode)row, info)
                    },

                    {
                        nameof(BarCode), (row, info) => ValidateBarCode((GoodBarCode)row, info)
                    }
                });
            }

            /// <summary>
            /// Validates the unit code against the value of the window's Code control, using the
            /// BarCode column definition of the Good directory's GoodBarCodes grid.
            /// </summary>
            private static void ValidateQntUnitCode(GoodBarCode row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                QuataVik.SME.Trade.UI.Documents.TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.DocWindow.GetControlValue("Code").ToString(), info,
                    Common.Directories.Definition.TradeAllDirectoryDefinitions.Good.Grids["GoodBarCodes"].Columns["BarCode"]);
            }

            private static void ValidateBarCode(GoodBarCode row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                Core.UI.Documents.PropertyValidator.EmptyStringValidate(row.BarCode, info, SME.Common.Resources.BarCode);
            }

            /// <summary>
            /// Changing the unit code or the barcode clears that property's force-validation bit.
            /// </summary>
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));
            }

            partial void OnBarCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(BarCode));
            }
        }

        private partial class PricesGridRow : DocumentGridRow
        {
            /// <summary>
            /// Code and Caption are plain properties with no change notification, so
            /// Unit_EditValueChanged refreshes the grid after rewriting captions.
            /// </summary>
            public string Code { get; set; }
            public string Caption { get; set; }
            /// <summary>
            /// ObservableProperty generates the notifying OldPrice and NewPrice properties that the
            /// prices grid binds to.
            /// </summary>
            [ObservableProperty]
            public decimal oldPrice;
            [ObservableProperty]
            public decimal newPrice;

        }
    }
}
