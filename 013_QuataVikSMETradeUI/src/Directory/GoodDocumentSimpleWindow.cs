/*
 * Implements the edit window for a single goods directory record. The header holds the picture,
 * code, names, CPA code and type. Three tabs follow: General (units, barcode, flags, label-price
 * settings), BarCodes (an editable list of GoodBarCode rows) and Prices (new prices for up to ten
 * price types). Unit and coefficient changes feed ConstructUnitsFormulas, which writes "1 X = n Y"
 * captions beside the unit pickers and the label settings. On save, BeforeStore may stop on a
 * duplicate name. AfterStore advances the internal barcode counter when a barcode was generated,
 * then sends the typed prices as one price-formation request. Ribbon items open reports and
 * subdirectories filtered by the record's code, and cloud buttons copy product data found by name
 * or barcode into the controls.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Client.Data.Directories.OrderMinMaxDataProvider;
using static QuataVik.SME.Trade.Client.Data.Directories.PricesDataProvider;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Directories;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.DPR;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraEditors.DXErrorProvider;
using Ardalis.SmartEnum;

using SR = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CPACodes = QuataVik.SME.Core.UI.DropDowns.CPACodes;
using MessageBoxResult = System.Windows.MessageBoxResult;
using QntUnits = QuataVik.SME.Trade.UI.DropDown.QntUnits;
using CommonResources = QuataVik.SME.Common.Resources;

#endregion

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryDocumentWindow(DirectoryTypeSE.GoodsConst)]
    public partial class GoodDocumentSimpleWindow : DirectoryDocumentWindow<Good>
    {
        /// <summary>
        /// Name editor. Its changes are copied into _fullCaption while that is empty, and
        /// Ctrl+Shift+M or its cloud button starts a product lookup by this text.
        /// </summary>
        private ButtonEditExt _name;
        private ButtonEditExt _fullCaption;
        /// <summary>
        /// Scratch holder for the cloud icon. Each cloud button gets a fresh image assigned here
        /// just before the button is built, so after construction it refers to the barcode button's
        /// icon.
        /// </summary>
        private DXImage _img;

        /// <summary>
        /// Picture editor. It is loaded from PO.Img, and every change sets PO.ImageEdited so the
        /// picture is treated as modified.
        /// </summary>
        private ImageEdit _myImageEdit;

        /// <summary>
        /// Goods type picker. Only the GoodsTypesSE.Good value keeps the weight, PLU and marking
        /// controls editable and the stock reports visible.
        /// </summary>
        private DropDownControl _type;

        // Основное
        private DropDownControl _group;
        private DropDownControl _mainSupplier;
        /// <summary>
        /// CPA code picker. Product lookups overwrite it, and the comparison dialog shows it as
        /// "code - name" when the code is in the cache.
        /// </summary>
        private DropDownControl _cpaCode;

        /// <summary>
        /// Base unit picker. Its code sets the header of the UnitPrice column and decides whether a
        /// fetched base-unit price is shown.
        /// </summary>
        private DropDownControl _unit;
        /// <summary>
        /// Alternative unit picker. When it equals the base unit, the coefficient is forced to 1
        /// and the alternative price column is hidden.
        /// </summary>
        private DropDownControl _altUnit;
        /// <summary>
        /// Number of base units in one alternative unit. For example, a value of 12 gives the
        /// captions "1 A = 12 B" and "1 B = 0.0833333333 A", where B is the base unit and A the
        /// alternative unit.
        /// </summary>
        private PopupCalcEditExt _altUnitCoeff;
        /// <summary>
        /// Clickable caption beside the base unit. It is underlined, and a click opens
        /// OpenAltUnitCoeffDialog, which edits the coefficient in inverse form.
        /// </summary>
        private TextBlock _txtBlockUnit;
        /// <summary>
        /// Caption beside the alternative unit, showing how many base units one alternative unit
        /// holds.
        /// </summary>
        private TextBlock _txtBlockAltUnit;

        // ШК

        private ButtonEditExt _barCode;
        /// <summary>
        /// VAT flag. Product lookups overwrite it from the product's VAT-taxable value.
        /// </summary>
        private CheckEditExt _vat;
        /// <summary>
        /// Created only when _useMarking is true, so it stays null otherwise; every use below is
        /// guarded by _useMarking.
        /// </summary>
        private CheckEditExt _checkMarking;
        /// <summary>
        /// Weight flag. Product lookups set it, and it is cleared and locked for types other than
        /// Good.
        /// </summary>
        private CheckEditExt _isWeight;

        // Доп
        private TextEditExt _description;
        // Описание ценника
        private DropDownControl _labelUnit;
        /// <summary>
        /// Label coefficient. Captions pass its reciprocal to ConstructUnitsFormulas, so zero is
        /// checked before dividing.
        /// </summary>
        private PopupCalcEditExt _labelCoeff;
        /// <summary>
        /// Underlined caption for the label unit; a click opens OpenLabelPriceDialog.
        /// </summary>
        private TextBlock _txtBlockLabelPrice;
        // Бонусы
        private PopupCalcEditExt _bonus;
        // Дисконт
        private PopupCalcEditExt _discount;
        // Код для весового оборудования
        private PopupCalcEditExt _pluCode;
        /// <summary>
        /// Grid on the BarCodes tab. Its rows are GoodBarCode objects held in _barCodesList.
        /// </summary>
        private DocumentGridControl _barCodesGrid;
        private TableView _barCodesTableView;
        /// <summary>
        /// Working copy of PO.GoodBarCodes, rebuilt in LoadDataToControls. Adding and duplicating
        /// rows append here and report the last index to the grid as the new row number.
        /// </summary>
        private ObservableCollection<GoodBarCode> _barCodesList;

        /// <summary>
        /// The unit column object. BarCodesGrid_ClickDropDown and
        /// BarCodesTableView_CellValueChanging compare the event column against it by reference to
        /// tell which cell raised the event.
        /// </summary>
        private DocumentGridColumn _barCodeQntUnitCodeColumn;
        /// <summary>
        /// The barcode column object. A click on its reload button generates a fresh barcode for
        /// that row.
        /// </summary>
        private DocumentGridColumn _barCodeColumn;
        /// <summary>
        /// Grid toolbar button that writes a generated barcode into the current row.
        /// </summary>
        private QuataVik.SME.Core.UI.Controls.BarEditItemExt _newBarCode;

        // Кнопка для получения данных на товар из витрины b2b
        private ButtonInfo _b2bCaptionButton;
        /// <summary>
        /// Cloud button on the full name editor. It runs the same name lookup as the name button,
        /// but with the full name text.
        /// </summary>
        private ButtonInfo _b2bFullCaptionButton;
        // Кнопка для получения данных на товар из витрины b2b по штриходу
        private ButtonInfo _b2bBarCodeButton;
        /// <summary>
        /// Button that opens a read-only dialog comparing the window's values with the product
        /// found by barcode.
        /// </summary>
        private ButtonInfo _b2bCompareButton;

        /// <summary>
        /// Button that loads current stored prices into the Prices grid so they can be seen before
        /// typing new ones.
        /// </summary>
        private Button _fillCurrentPrices;

        /// <summary>
        /// One row per price type, holding the price typed for the base unit and for the
        /// alternative unit. A value of 0 means no new price for that row.
        /// </summary>
        private BindingList<PricesGridRow> _prices;
        private DocumentGridControl _pricesGrid;
        /// <summary>
        /// Current stored prices keyed by price-type code, fetched again on each fill and each
        /// save. The entries supply the old key values for the price-formation request.
        /// </summary>
        private Dictionary<string, MTPrice> _mtPricesByTypesAndBaseUnit;
        private Dictionary<string, MTPrice> _mtPricesByTypesAndAltUnit;
        /// <summary>
        /// First ten cached price types ordered by key. Every _prices row code comes from here, so
        /// indexing it with a row code always finds an entry.
        /// </summary>
        private IReadOnlyDictionary<string, PriceTypeCacheRow> _mtPriceType;

        // Сводные
        private ReportBarButtonItem _barButtonSalesAnalysis;
        /// <summary>
        /// Plain bar item with its own click handler. The neighbouring ReportBarButtonItem fields
        /// open data providers whose parameters are filled in SetReportBarButtonsProperties.
        /// </summary>
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonTAccount;
        private ReportBarButtonItem _barButtonMatRepAvail;
        private ReportBarButtonItem _barButtonMatRepTurn;
        private ReportBarButtonItem _barButtonMatRepJournal;
        private ReportBarButtonItem _barButtonMTRepRetailAvail;
        private ReportBarButtonItem _barButtonMTRepRetailTurn;
        private ReportBarButtonItem _barButtonMTRepRetailOpJournal;

        /// <summary>
        /// Opens the goods directory at this record. Its parameters are set both on load and when
        /// report parameters are refreshed.
        /// </summary>
        private ReportBarButtonItem _barButtonJumpTo;

        private ReportBarButtonItem _barButtonPrices;
        /// <summary>
        /// Opens PricesFormationWindow for this good (Ctrl+5).
        /// </summary>
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPricesFormation;

        private ReportBarButtonItem _barButtonMTQntUnits;
        private ReportBarButtonItem _barButtonMTBarCodes;
        private ReportBarButtonItem _barButtonComplectPart;
        /// <summary>
        /// Prints a label for this good from its cached material row (Ctrl+7).
        /// </summary>
        private DevExpress.Xpf.Bars.BarButtonItem _barButtonPrintLabel;
        private ReportBarButtonItem _barButtonPartnersMT;
        private ReportBarButtonItem _barButtonSegments;
        private ReportBarButtonItem _barButtonOrderMinMax;

        /// <summary>
        /// These submenus are created when the window is created, so the ribbon builders can set
        /// their content and pass them by ref to AddInBarSubItem.
        /// </summary>
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReports = new();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemActions = new();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemSubDirectories = new();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReportsWhole = new();
        private DevExpress.Xpf.Bars.BarSubItem _barSubItemReportsRetail = new();
        /// <summary>
        /// Read once when the window is created. It decides whether _checkMarking exists, and every
        /// later marking step checks it again.
        /// </summary>
        private readonly bool _useMarking = Settings.ParametersService.UseMarking();
        /// <summary>
        /// Created on first use by AddRibbonPageGroupSubDirectories.
        /// </summary>
        private RibbonPageGroup _ribbonPageGroupSubDirectories;
        /// <summary>
        /// Set when BarCode_MagicClick puts a generated barcode into the header field. AfterStore
        /// advances the stored counter only while this is set and then clears it, so the counter
        /// moves only when the record carrying that barcode is saved.
        /// </summary>
        private bool _setNextBarcode;
        /// <summary>
        /// General tab group that holds units, barcode, flags and label settings.
        /// </summary>
        private LayoutGroup _lgGeneral;

        /// <summary>
        /// Fixed window size used by the base window.
        /// </summary>
        protected override double WidthValue => 800;
        protected override double HeightValue => 600;
        /// <summary>
        /// Makes the base window record this directory window in history.
        /// </summary>
        protected override bool WriteInHistory => true;

        /// <summary>
        /// Parameterless constructor; all controls are built later in ConstructUI.
        /// </summary>
        public GoodDocumentSimpleWindow()
        {
        }

        /// <summary>
        /// Opens the window on an existing Good, passing it to the base.
        /// </summary>
        public GoodDocumentSimpleWindow(Good doc)
            : base(doc)
        {
        }

        protected override void ConstructUI()
        {
            // The base builds its parts first; the code editor it provides is used below as _code.
            base.ConstructUI();

            // Header row: a box with code, names, CPA code and type, next to a group holding the
            // picture.
            var lg1 = AddLayoutGroup(null, view: LayoutGroupView.GroupBox, orientation: Orientation.Horizontal);
            LayoutGroupExt lg1_1 = AddLayoutGroup(lg1, LayoutGroupView.GroupBox, Orientation.Horizontal);
            lg1_1.HorizontalAlignment = HorizontalAlignment.Stretch;
            LayoutGroupExt lg1_2 = AddLayoutGroup(lg1, LayoutGroupView.Group, Orientation.Horizontal);

            // 120 by 120 picture editor with its menu always shown and the image stretched to
            // fill.
            _myImageEdit = AddImageControl(lg1_2, 120, 120, false, true, true, ShowMenuMode.Always, ShowLoadDialogOnClickMode.Default,
                Stretch.Fill);
            _myImageEdit.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(ImageEditValueCahnged, this).Handler;

            // Code editor with the magic button enabled; its tooltip offers the next numbers for
            // the code.
            _code = AddButtonEditControl(lg1_1, ((PODefinition)Definition).Fields["Code"], 25);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;

            // Each cloud button needs its own image object, because one WPF element can appear in
            // only one place in the visual tree.
            ImageSource imgSource = ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage() { Source = imgSource, Width = 14, Height = 14, Margin = new Thickness(-2, 0, -2, 0) };
            // The tooltip advertises Ctrl+Shift+M, which Caption_PreviewKeyDown handles for this
            // editor.
            _b2bCaptionButton = new ButtonInfo() { GlyphKind = GlyphKind.User, Content = _img, ToolTip = $"{CommonResources.FillProductInfoFromb2bByName} (Ctrl+Shift+M)" };

            _name = AddButtonEditControl(lg1_1, ((PODefinition)Definition).Fields["Name"], 25, HorizontalAlignment.Stretch);
            // Copies the name into an empty full name.
            _name.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Caption_EditValueChanged).Handler;
            _name.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(Caption_PreviewKeyDown, this).Handler;
            _b2bCaptionButton.Click += new SafeDocumentEventHandler<RoutedEventArgs>(B2BCaptionButton_Click, this).Handler;
            _name.Buttons.Add(_b2bCaptionButton);

            // Fresh icon for the full name button, for the same single-parent reason as above.
            imgSource = ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage() { Source = imgSource, Width = 14, Height = 14, Margin = new Thickness(-2, 0, -2, 0) };

            _fullCaption = AddButtonEditControl(lg1_1, ((PODefinition)Definition).Fields["FullName"], 25, HorizontalAlignment.Stretch);
            _b2bFullCaptionButton = new ButtonInfo() { GlyphKind = GlyphKind.User, Content = _img, ToolTip = $"{CommonResources.FillProductInfoFromb2bByName} (Ctrl+Shift+M)" };
            _fullCaption.Buttons.Add(_b2bFullCaptionButton);
            _b2bFullCaptionButton.Click += new SafeEventHandler<RoutedEventArgs>(B2BFullCaptionButton_Click).Handler;
            // Ctrl+Shift+M on the full name starts the lookup with the full name text.
            _fullCaption.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(B2BFullCaptionButton_PreviewKeyDown, this).Handler;

            _cpaCode = AddDropDownControl(lg1_1, ((PODefinition)Definition).Fields["CPACode"],
                new CPACodes());

            // Type picker built from the smart enum; Type_EditValueChanged locks or clears the
            // type-dependent flags.
            _type = AddSmartEnumDropDownControl(lg1_1, ((PODefinition)Definition).Fields["Type"]);
            _type.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Type_EditValueChanged).Handler;

            // Tabs are added in the order General, BarCodes, Prices. OnScanner picks its action by
            // the first two positions.
            var tabControl = AddTabControl(null);

            _lgGeneral = AddTabbedGroup(tabControl, CommonResources.General, "General", "Tab");
            _group = AddDropDownControl(_lgGeneral, ((PODefinition)Definition).Fields["Group"],
                new GoodsGroups());

            var lg2_1 = AddLayoutGroup(_lgGeneral, LayoutGroupView.Group, Orientation.Horizontal);
            // Fixed height keeps the unit caption added below on the same line as the picker.
            lg2_1.Height = 22;
            _unit = AddDropDownControl(lg2_1, ((PODefinition)Definition).Fields["Unit"],
                new QntUnits());
            _unit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Unit_EditValueChanged).Handler;

            var lg2_2 = AddLayoutGroup(_lgGeneral, LayoutGroupView.Group, Orientation.Horizontal);
            lg2_2.Height = 22;

            _altUnit = AddDropDownControl(lg2_2, ((PODefinition)Definition).Fields["AltUnit"],
                new QntUnits());
            _altUnit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AltUnit_EditValueChanged).Handler;

            // Coefficient editor with 19 and 10 as its size arguments. It stays read-only until
            // the alternative unit differs from the base unit.
            _altUnitCoeff = AddNumericControl(_lgGeneral, SR.AltUnitCoeff, true,
                19, 10);
            _altUnitCoeff.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AltUnitCoeff_EditValueChanged).Handler;
            _altUnitCoeff.IsReadOnly = true;

            // Underlined, clickable caption for the base unit line.
            _txtBlockUnit = new TextBlock
            {
                Text = "",
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin,
                Margin = new Thickness(0, 0, 0, 0),
                TextDecorations = TextDecorations.Underline
            };
            // A click opens the coefficient dialog; nothing happens while both units are equal.
            _txtBlockUnit.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(OpenAltUnitCoeffDialog).Handler;

            _txtBlockAltUnit = new TextBlock
            {
                Text = "",
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin,
                Margin = new Thickness(0, 0, 0, 0)
            };

            // The captions sit inside the same horizontal groups as their unit pickers.
            lg2_1.Children.Add(_txtBlockUnit);
            lg2_2.Children.Add(_txtBlockAltUnit);

            _barCode = AddButtonEditControl(_lgGeneral, ((PODefinition)Definition).Fields["BarCode"], horizontalAlignment: HorizontalAlignment.Stretch);
            // The magic button on the barcode editor generates an internal barcode through
            // BarCode_MagicClick.
            _barCode.AllowMagicButton = true;
            _barCode.MagicToolTip = SR.NewBarcode;
            _barCode.MagicClick += new SafeEventHandler<MagicClickEventArgs>(BarCode_MagicClick).Handler;
            // Ctrl+Shift+M on the barcode field runs the lookup by barcode.
            _barCode.PreviewKeyDown += new SafeDocumentEventHandler<KeyEventArgs>(B2BBarCode_PreviewKeyDown, this).Handler;

            imgSource = ImageService.GetImage("cloud_14_gray.svg");
            _img = new DXImage() { Source = imgSource, Width = 14, Height = 14, Margin = new Thickness(-2, 0, -2, 0) };
            // Two extra buttons on the barcode editor: one fills controls from the product found
            // by barcode, one opens the comparison dialog.
            _b2bBarCodeButton = AddButtonInfoToButtonEdit(_barCode, GlyphKind.User, tooltip: $"{CommonResources.FillProductInfoFromb2bByBarCode} (Ctrl+Shift+M)", content: _img);
            _b2bBarCodeButton.Click += new SafeEventHandler<RoutedEventArgs>(B2BBarCodeButton_Click).Handler;
            _b2bCompareButton = AddButtonInfoToButtonEdit(_barCode, GlyphKind.User, tooltip: CommonResources.ViewGoodFromB2B, content: null);
            _b2bCompareButton.Click += new SafeEventHandler<RoutedEventArgs>(B2BCompareButton_Click).Handler;

            _vat = AddBooleanControl(_lgGeneral, ((PODefinition)Definition).Fields["VAT"]);
            // The marking flag is added only when the marking parameter is on.
            if (_useMarking)
            {
                _checkMarking = AddBooleanControl(_lgGeneral, ((PODefinition)Definition).Fields["CheckMarking"]);
            }
            _isWeight = AddBooleanControl(_lgGeneral, ((PODefinition)Definition).Fields["IsWeight"]);

            // With bonuses on, the ignore flag is always shown. The numeric field is bound to
            // Bonus for percent bonuses and to Point otherwise.
            if (Settings.ParametersService.UseBonus())
            {
                AddBooleanControl(_lgGeneral, ((PODefinition)Definition).Fields["IgnoreBonus"]);
                if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
                {
                    _bonus = AddNumericControl(_lgGeneral, ((PODefinition)Definition).Fields["Bonus"]);
                }
                else
                {
                    _bonus = AddNumericControl(_lgGeneral, ((PODefinition)Definition).Fields["Point"]);
                }
            }
            _discount = AddNumericControl(_lgGeneral, ((PODefinition)Definition).Fields["Discount"]);
            _pluCode = AddNumericControl(_lgGeneral, ((PODefinition)Definition).Fields["PLUCode"]);
            // Null input is allowed, so an empty PLU stays null. OnNewAfterSave and
            // Type_EditValueChanged also write null here.
            _pluCode.AllowNullInput = true;
            _mainSupplier = AddDropDownControl(_lgGeneral, ((PODefinition)Definition).Fields["MainSupplier"],
                new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, null));
            _description = AddStringControl(_lgGeneral, ((PODefinition)Definition).Fields["Description"], HorizontalAlignment.Stretch);

            // Collapsible group for label price settings, holding the label unit, the coefficient
            // with its caption, and an informational note.
            LayoutGroupExt lg4 = AddLayoutGroup(_lgGeneral, LayoutGroupView.Tabs, Orientation.Vertical, SR.LabelPriceSettings);
            lg4.HorizontalAlignment = HorizontalAlignment.Stretch;
            lg4.IsCollapsible = true;
            _labelUnit = AddDropDownControl(lg4, ((PODefinition)Definition).Fields["LabelUnit"],
                new QntUnits());
            // A label unit change rebuilds the label caption.
            _labelUnit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(LabelPriceUnit_EditValueChanged).Handler;
            var lg4_1 = AddLayoutGroup(lg4, LayoutGroupView.Group, Orientation.Horizontal);
            lg4_1.Height = 22;
            _labelCoeff = AddNumericControl(lg4_1, ((PODefinition)Definition).Fields["LabelCoeff"]);
            _labelCoeff.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(LabelPriceCoeff_EditValueChanged).Handler;
            _txtBlockLabelPrice = new TextBlock
            {
                Text = "",
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin,
                Margin = new Thickness(10, 0, 0, 0),
                TextDecorations = TextDecorations.Underline,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            _txtBlockLabelPrice.MouseLeftButtonDown += new SafeEventHandler<MouseButtonEventArgs>(OpenLabelPriceDialog).Handler;
            lg4_1.Children.Add(_txtBlockLabelPrice);

            var lg4_2 = AddLayoutGroup(lg4, LayoutGroupView.Group, Orientation.Horizontal);
            // Taller, padded row for the informational icon and its wrapped note.
            lg4_2.Height = 35;
            lg4_2.Padding = new Thickness(12);
            lg4_2.Children.Add(new DXImage
            {
                Width = 16,
                Height = 16,
                Source = ImageService.GetImage("information_16.svg"),
                Margin = new Thickness(0, -6, 0, 0),
                VerticalAlignment = VerticalAlignment.Top
            });

            lg4_2.Children.Add(new TextBlock
            {
                Text = string.Format(SR.LabelPriceLawText, "²", "³"),
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin,
                Margin = new Thickness(0, -6, 0, 0),
                VerticalAlignment = VerticalAlignment.Top
            });

            // BarCodes tab, with its grid bound to the GoodBarCodes grid definition.
            var lg = AddTabbedGroup(tabControl, CommonResources.BarCodes, "BarCodes", "Tab");
            _barCodesGrid = AddGrid(lg, ((PODefinition)Definition).Grids["GoodBarCodes"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _barCodesTableView = _barCodesGrid.View;

            // Button labelled with the short new-barcode text, with the full text as tooltip, 110
            // wide.
            _newBarCode = _barCodesGrid.AddButton("", SR.NewBarcodeShort, SR.NewBarcode, 110);

            // Unit column picker filtered by PO.Code as it is while the window is built.
            // BarCodesGrid_ClickDropDown builds a fresh filter from PO.Code each time it opens.
            _barCodeQntUnitCodeColumn = _barCodesGrid.AddDropDownColumn(((PODefinition)Definition).Grids["GoodBarCodes"].Columns["UnitCode"],
                new DropDown.MTQntUnits(PO.Code, false, false, "", "0", true));
            _barCodeQntUnitCodeColumn.Width = 150;

            // Short unit name, editable, and also filled automatically when a unit is chosen.
            DocumentGridColumn column = _barCodesGrid.AddStringColumn(((PODefinition)Definition).Grids["GoodBarCodes"].Columns["Brief"], true);
            column.Width = 100;
            column.AllowEditing = DefaultBoolean.True;

            // Barcode column with a reload glyph. Clicking it raises ClickDropDown, which puts a
            // generated barcode into the row.
            _barCodeColumn = _barCodesGrid.AddDropDownColumn(((PODefinition)Definition).Grids["GoodBarCodes"].Columns["BarCode"],
                true, GlyphKind.Reload, false);
            _barCodeColumn.Width = 150;

            // Starts empty. LoadDataToControls fills it and binds it to the grid.
            _barCodesList = [];

            // Unit edits update the row's short name as they happen; the other events add rows,
            // duplicate rows and generate barcodes.
            _barCodesTableView.CellValueChanging += new SafeEventHandler<CellValueChangedEventArgs>(BarCodesTableView_CellValueChanging).Handler;
            _barCodesGrid.ClickDropDown += new SafeEventHandler<DocumentGridClickDropDownEventArgs>(BarCodesGrid_ClickDropDown).Handler;
            _barCodesGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(BarCodesGrid_AddingRow).Handler;
            _barCodesGrid.DuplicatingRow += new SafeEventHandler<DocumentGridDuplicatingRowEventArgs>(BarCodesGrid_DuplicatingRow).Handler;
            _newBarCode.Click += new SafeEventHandler<RoutedEventArgs>(NewBarCode_Click).Handler;

            // Prices tab: a header with the fill button, then the price grid.
            var lg1_1_1 = AddTabbedGroup(tabControl, CommonResources.Prices, "Prices", "Tab");

            var pricesGridHeader = AddLayoutGroup(lg1_1_1, LayoutGroupView.Group, Orientation.Horizontal);

            _fillCurrentPrices = AddButton(pricesGridHeader, "", SR.FillCurrentPrices, horizontalAlignment: HorizontalAlignment.Left, tooltip: SR.FillCurrentPrices);
            _fillCurrentPrices.Click += new SafeEventHandler<RoutedEventArgs>(FillCurrentPrices_Click).Handler;

            // The grid has no definition and is fed from _prices.
            _pricesGrid = AddGrid(lg1_1_1, "", HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            _pricesGrid.AddStringColumn("Caption", SR.PriceType, 50).AllowEditing = DefaultBoolean.True;
            _pricesGrid.AddNumberColumn("UnitPrice", SR.NewPrices, 16, 2).AllowEditing = DefaultBoolean.False;
            // The alternative price is read-only in view mode or when the user lacks operation
            // permission on the prices provider.
            bool isReadOnly = (_viewMode == WindowViewMode.View) || !Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MTPrices).AllowOperation;
            _pricesGrid.AddNumberColumn("AltUnitPrice", SR.NewPrices, 16, 2).AllowEditing = isReadOnly ? DefaultBoolean.False : DefaultBoolean.True;
            // Hidden at first. The unit handlers show it only when both units are cached and
            // different.
            _pricesGrid.Grid.Columns["AltUnitPrice"].Visible = false;

            _prices = [];
            // The grid shows _prices directly, so rows added below appear in it.
            _pricesGrid.ItemsSource = _prices;
            _pricesGrid.ShowButtons = false;
            // Only the first ten price types by key get rows. For example, with twelve cached
            // types the last two in key order have no row and cannot be priced here.
            _mtPriceType = TradeSettings.TradeCacheService.PriceType.GetList().OrderBy(p => p.Key).Take(10).ToDictionary(p => p.Key, p => p);
            foreach (var priceType in _mtPriceType.Values)
            {
                // The caption is built once, for example "Caption (CurrCode, UnitBrief)", or
                // "Caption (CurrCode)" when the record has no unit brief yet. Both prices start at
                // 0, which SaveNewPrices treats as no new price.
                _prices.Add(new PricesGridRow() { Code = priceType.Code, Caption = $"{priceType.Caption} ({priceType.CurrCode}{(string.IsNullOrWhiteSpace(PO.UnitBrief) ? "" : $", {PO.UnitBrief}")})", UnitPrice = 0, AltUnitPrice = 0 });
            }
        }

        /// <summary>
        /// Opens the Prices view filtered by this good's code, shown with this window as owner.
        /// </summary>
        private void JournalPrices_Click(object sender, RoutedEventArgs e)
        {
            new Prices() { MTCode = PO.Code }.Show(true, true, this);
        }

        /// <summary>
        /// Uses items assigned in AddItemsToRibbon, so that must have run first or _barButtonJumpTo
        /// is still null.
        /// </summary>
        protected override void AddToolbarItems()
        {
            // Adds the jump-to button and the actions, reports and subdirectories menus to the
            // quick toolbar with small icons.
            base.AddToolbarItems();

            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));

            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemReports.ConvertForToolbar("t_report_16.svg"));
            Ribbon.ToolbarItemLinks.Add(_barSubItemSubDirectories.ConvertForToolbar("t_table_16.svg"));
        }

        /// <summary>
        /// Action, report and subdirectory groups are built in this order after the base ribbon.
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            AddActionItemsToRibbon();
            AddReportItemsToRibbon();
            AddSubDirectoriesItemsToRibbon();
        }

        private void AddActionItemsToRibbon()
        {
            // Creates _ribbonPageGroupActions, which the items below are linked into.
            base.CreateRibbonPageGroupActions();

            // Jump-to opens the goods provider; AddInBarSubItem places it in the actions group and
            // submenu.
            _barButtonJumpTo = new ReportBarButtonItem((short)DataProviderTypeSE.Goods, false, CommonResources.JumpToDirectory, null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // A new actions submenu with the action icons receives the price formation and label
            // links below.
            _barSubItemActions = new DevExpress.Xpf.Bars.BarSubItem
            {
                Content = "",
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg"),
            };

            // Each bar item is registered with the bar manager before links to it are created.
            _barButtonPricesFormation = new DevExpress.Xpf.Bars.BarButtonItem { Content = SR.PricesFormation, KeyGesture = HotKeys.WithModifier.Control_D5, Glyph = ImageService.GetImage("action_16.svg"), LargeGlyph = ImageService.GetImage("action_32.svg"), };
            _barManager.Items.Add(_barButtonPricesFormation);

            _barButtonPricesFormation.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPriceFormation_ItemClick, this).Handler;
            // One link goes to the ribbon group and a separate link, set to merge, goes to the
            // submenu; each place needs its own link.
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPricesFormation.CreateLink());
            DevExpress.Xpf.Bars.BarItemLink link = _barButtonPricesFormation.CreateLink();

            link.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Merge;
            _barSubItemActions.ItemLinks.Add(link);

            // Label printing is built the same way as price formation, with its own two links.
            _barButtonPrintLabel = new DevExpress.Xpf.Bars.BarButtonItem { Content = SR.PrintLabel, KeyGesture = HotKeys.WithModifier.Control_D7, Glyph = ImageService.GetImage("action_16.svg"), LargeGlyph = ImageService.GetImage("action_32.svg"), };
            _barManager.Items.Add(_barButtonPrintLabel);

            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            link = _barButtonPrintLabel.CreateLink();

            link.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Merge;
            _barSubItemActions.ItemLinks.Add(link);

            // The actions submenu is registered last, after its links are filled.
            _barManager.Items.Add(_barSubItemActions);
        }

        private void AddReportItemsToRibbon()
        {
            // Creates _ribbonPageGroupReports for the report items below.
            base.CreateRibbonPageGroupReports();

            _barSubItemReports.Content = "";
            _barSubItemReports.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemReports.LargeGlyph = ImageService.GetImage("report_32.svg");

            // Sales analysis is added to both the report group and the reports submenu.
            _barButtonSalesAnalysis = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepSalesAnalysis, true, SR.MTRepSalesAnalysis, null, "report_16.svg", "report_32.svg");
            _barButtonSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemReports);

            // The T-account report is opened by BarButtonTAccount_ItemClick instead of through a
            // data provider.
            _barButtonTAccount = new DevExpress.Xpf.Bars.BarButtonItem { Content = SR.TAccount, Glyph = ImageService.GetImage("report_16.svg"), LargeGlyph = ImageService.GetImage("report_32.svg"), };
            _barButtonTAccount.ItemClick += new SafeDocumentEventHandler<DevExpress.Xpf.Bars.ItemClickEventArgs>(BarButtonTAccount_ItemClick, this).Handler;

            _ribbonPageGroupReports.ItemLinks.Add(_barButtonTAccount.CreateLink());
            DevExpress.Xpf.Bars.BarItemLink link = _barButtonTAccount.CreateLink();

            link.MergeType = DevExpress.Xpf.Bars.BarItemMergeType.Merge;
            _barSubItemReports.ItemLinks.Add(link);

            // Retail and wholesale submenus group the stock reports by trade kind and sit in the
            // report group.
            _barSubItemReportsRetail.Content = SR.RetailWord;
            _barSubItemReportsRetail.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemReportsRetail.LargeGlyph = ImageService.GetImage("report_32.svg");

            _barSubItemReportsWhole.Content = SR.WholeSaleWord;
            _barSubItemReportsWhole.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemReportsWhole.LargeGlyph = ImageService.GetImage("report_32.svg");

            _ribbonPageGroupReports.ItemLinks.Add(_barSubItemReportsWhole);
            _ribbonPageGroupReports.ItemLinks.Add(_barSubItemReportsRetail);

            // Each stock report is added to the overall reports submenu and to its wholesale or
            // retail submenu, so it appears in two menus.
            _barButtonMatRepAvail = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepAvailability, true, SR.MatRepAvailShort, null, "report_16.svg", "report_32.svg");
            _barButtonMatRepAvail.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepAvail.AddInBarSubItem(ref _barSubItemReportsWhole);

            _barButtonMatRepTurn = new ReportBarButtonItem((short)DataProviderTypeSE.GoodsTurnOver, true, SR.MatRepTurnShort);
            _barButtonMatRepTurn.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepTurn.AddInBarSubItem(ref _barSubItemReportsWhole);

            _barButtonMatRepJournal = new ReportBarButtonItem((short)DataProviderTypeSE.GoodsRepOperations, true, SR.MatRepJournalShort, null, "report_16.svg", "report_32.svg");
            _barButtonMatRepJournal.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMatRepJournal.AddInBarSubItem(ref _barSubItemReportsWhole);

            // The retail availability report gets a Good parameter from the start;
            // SetReportBarButtonsProperties sets it again later.
            _barButtonMTRepRetailAvail = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepAvailabilityRetail, true, SR.MatRepAvailShort, [new PropertyWithValue("Good", PO.Code.ToString())], "report_16.svg", "report_32.svg");
            _barButtonMTRepRetailAvail.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailAvail.AddInBarSubItem(ref _barSubItemReportsRetail);

            _barButtonMTRepRetailTurn = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepTurnOverRetail, true, SR.MatRepTurnShort);
            _barButtonMTRepRetailTurn.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailTurn.AddInBarSubItem(ref _barSubItemReportsRetail);

            _barButtonMTRepRetailOpJournal = new ReportBarButtonItem((short)DataProviderTypeSE.MatRepOperationsRetail, true, SR.MatRepJournalShort, null, "report_16.svg", "report_32.svg");
            _barButtonMTRepRetailOpJournal.AddInBarSubItem(ref _barSubItemReports);
            _barButtonMTRepRetailOpJournal.AddInBarSubItem(ref _barSubItemReportsRetail);
        }

        private void AddSubDirectoriesItemsToRibbon()
        {
            // Makes sure the subdirectories group exists on the other ribbon page.
            AddRibbonPageGroupSubDirectories();

            _barSubItemSubDirectories.Content = "";
            _barSubItemSubDirectories.Glyph = ImageService.GetImage("table_16.svg");
            _barSubItemSubDirectories.LargeGlyph = ImageService.GetImage("table_32.svg");

            // Each subdirectory item is added to the ribbon group and the subdirectories submenu.
            _barButtonPrices = new ReportBarButtonItem((short)DataProviderTypeSE.MTPrices, true, CommonResources.Prices, null, "report_16.svg", "report_32.svg");
            _barButtonPrices.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonMTQntUnits = new ReportBarButtonItem((short)DataProviderTypeSE.MTQntUnits, false, CommonResources.MeasureUnits, null, "report_16.svg", "report_32.svg");
            _barButtonMTQntUnits.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonMTBarCodes = new ReportBarButtonItem((short)DataProviderTypeSE.MTBarCodes, false, CommonResources.BarCodes, null, "report_16.svg", "report_32.svg");
            _barButtonMTBarCodes.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonComplectPart = new ReportBarButtonItem((short)DataProviderTypeSE.MTComplectsParts, false, SR.MTComplectation, null, "report_16.svg", "report_32.svg");
            _barButtonComplectPart.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonPartnersMT = new ReportBarButtonItem((short)DataProviderTypeSE.PartnersMT, false, CommonResources.Suppliers, null, "report_16.svg", "report_32.svg");
            _barButtonPartnersMT.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonSegments = new ReportBarButtonItem((short)DataProviderTypeSE.GoodsBySegment, false, SR.Segments, null, "report_16.svg", "report_32.svg");
            _barButtonSegments.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);

            _barButtonOrderMinMax = new ReportBarButtonItem((short)DataProviderTypeSE.OrderMinMax, false, SR.MTOrderMinMax, null, "report_16.svg", "report_32.svg");
            _barButtonOrderMinMax.AddInBarSubItem(ref _ribbonPageGroupSubDirectories, ref _barSubItemSubDirectories);
        }

        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // Parameter names differ by provider ("MtCode", "MTCode", "Good", "GoodCode",
            // "ComplectCode", "MaterialCode"), and each is passed as written. All values are
            // strings, including dates from the working period and the false flag.
            _barButtonJumpTo.PropertyWithValues = [new PropertyWithValue("MtCode", PO.Code.ToString()), new PropertyWithValue("Extended", false.ToString())];
            _barButtonSalesAnalysis.PropertyWithValues =
            [
                new PropertyWithValue("Good", PO.Code.ToString()),
                new PropertyWithValue("StartDate", HostingEnvironment.DateBegin.ToString()),
                new PropertyWithValue("EndDate", HostingEnvironment.DateEnd.ToString()),
            ];

            // Stock reports and the T-account apply only to the Good type. For any other type they
            // are hidden and get no parameters.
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

                // The availability, turnover and journal reports receive the code, and the
                // journals also receive the working period.
                _barButtonMatRepAvail.PropertyWithValues = [new PropertyWithValue("MTCode", PO.Code.ToString())];
                _barButtonMatRepTurn.PropertyWithValues = [new PropertyWithValue("Good", PO.Code.ToString())];
                _barButtonMatRepJournal.PropertyWithValues =
                [
                    new PropertyWithValue("GoodCode", PO.Code.ToString()),
                    new PropertyWithValue("StartDate", HostingEnvironment.DateBegin.ToString()),
                    new PropertyWithValue("EndDate", HostingEnvironment.DateEnd.ToString()),
                ];

                _barButtonMTRepRetailAvail.PropertyWithValues = [new PropertyWithValue("Good", PO.Code.ToString())];
                _barButtonMTRepRetailTurn.PropertyWithValues = [new PropertyWithValue("Good", PO.Code.ToString())];
                _barButtonMTRepRetailOpJournal.PropertyWithValues =
                [
                    new PropertyWithValue("GoodCode", PO.Code.ToString()),
                    new PropertyWithValue("StartDate", HostingEnvironment.DateBegin.ToString()),
                    new PropertyWithValue("EndDate", HostingEnvironment.DateEnd.ToString()),
                ];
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

            // Subdirectory items get the code for every type.
            _barButtonPrices.PropertyWithValues = [new PropertyWithValue("MTCode", PO.Code.ToString())];
            _barButtonMTQntUnits.PropertyWithValues = [new PropertyWithValue("MTCode", PO.Code.ToString())];
            _barButtonMTBarCodes.PropertyWithValues = [new PropertyWithValue("MTCode", PO.Code.ToString())];
            _barButtonComplectPart.PropertyWithValues = [new PropertyWithValue("ComplectCode", PO.Code.ToString())];
            _barButtonPartnersMT.PropertyWithValues = [new PropertyWithValue("MaterialCode", PO.Code.ToString())];
            _barButtonSegments.PropertyWithValues = [new PropertyWithValue("GoodCode", PO.Code.ToString())];
            _barButtonOrderMinMax.PropertyWithValues = [new PropertyWithValue("MTCode", PO.Code.ToString())];
        }

        private void AddRibbonPageGroupSubDirectories()
        {
            // Creates the other ribbon page when missing. Repeated calls reuse the existing page
            // and group.
            if (_ribbonPageOther == null)
            {
                AddOtherRibbonPage();
            }

            if (_ribbonPageGroupSubDirectories == null)
            {
                // The group cannot collapse and carries the subdirectories caption.
                _ribbonPageGroupSubDirectories = new RibbonPageGroup { AllowCollapse = false };
                _ribbonPageOther.Groups.Add(_ribbonPageGroupSubDirectories);
                _ribbonPageGroupSubDirectories.Caption = SR.SubDirectories;
            }
        }

        private void BarButtonPriceFormation_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Opens price formation with a single row holding this good's code, under a name built
            // from this window's Name.
            new PricesFormationWindow([new PricesFormationWindow.GoodsRow() { Code = PO.Code }], "PricesFormation" + Name).Invoke();
        }

        protected void BarButtonPrintLabel_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // The label row comes from the cached material entry for PO.Id, not from the values in
            // the controls. The four empty strings are passed as given.
            GoodLabelRow goodLabelRow = InitContextFunctionsHelper.BuildLabelGoodRow(TradeSettings.TradeCacheService.Material.GetItemById(PO.Id), "", "", "", "");

            List<GoodLabelRow> labelGoods =
            [
                goodLabelRow
            ];

            // The label dialog receives only this one row.
            var printLabelDialog = new PrintLabelDialog(null, null, labelGoods);
            printLabelDialog.Invoke();
        }

        private void BarButtonTAccount_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Uses the code currently typed in the code editor and the working period.
            var report = new MTAccountReportViewer()
            {
                GoodCode = _code.Text,
                StartDate = HostingEnvironment.DateBegin,
                EndDate = HostingEnvironment.DateEnd
            };
            report.Show(true, false);
        }

        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            // The T-account, stock reports and jump-to change only for the Good type; for other
            // types they keep their current state.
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

        protected override void AfterStore(DirStoreRequest sr, bool isNewDocument)
        {
            // Runs after the record is stored, so PO.Id and PO.Code are available for the price
            // work below.
            base.AfterStore(sr, isNewDocument);

            // The counter advances only when the header barcode was generated and the record is
            // now saved. The step is NextDocNum(10) in EAN format and NextDocNum(20) otherwise,
            // matching the one-row generators below.
            if (_setNextBarcode)
            {
                if (Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    Settings.ParametersService.InternalBarcodeNext_set(Settings.ParametersService.InternalBarcodeNext().NextDocNum(10));
                }
                else
                {
                    Settings.ParametersService.InternalBarcodeNext_set(Settings.ParametersService.InternalBarcodeNext().NextDocNum(20));
                }
                _setNextBarcode = false;
            }

            // Called after every store, for new and existing records alike. It does nothing unless
            // some price row holds a nonzero value.
            SaveNewPrices();
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // The goods panel updates just this record by Id; other panels do a full refresh with
            // false.
            if (dvp.IdvName() == nameof(Goods))
            {
                dvp.Update(PO.Id);
            }
            else
            {
                dvp.Refresh(false);
            }
        }

        private void FillCurrentPrices_Click(object sender, RoutedEventArgs e)
        {
            // Both lookups take the price-type codes of all rows. Each client is created for its
            // own call.
            _mtPricesByTypesAndBaseUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndBaseUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            _mtPricesByTypesAndAltUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndAltUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            foreach (var price in _mtPricesByTypesAndBaseUnit)
            {
                var pricesGridRow = _prices.FirstOrDefault(p => p.Code == price.Key);
                if (pricesGridRow != null)
                {
                    // A stored base price is shown only when its unit matches the picked base
                    // unit, otherwise 0. For example, a price of 5.00 stored for unit U1 shows
                    // 5.00 while the base unit is U1, and 0 after switching to U2. Rows with no
                    // stored price keep their values.
                    pricesGridRow.UnitPrice = price.Value.Unit == _unit.Code ? price.Value.Price : 0;
                }
            }
            foreach (var price in _mtPricesByTypesAndAltUnit)
            {
                var pricesGridRow = _prices.FirstOrDefault(p => p.Code == price.Key);
                if (pricesGridRow != null)
                {
                    // Alternative prices follow the same rule, checked against the alternative
                    // unit.
                    pricesGridRow.AltUnitPrice = price.Value.Unit == _altUnit.Code ? price.Value.Price : 0;
                }
            }
        }

        private void SaveNewPrices()
        {
            // Fetched again right before building the request, so the old key fields reflect the
            // prices stored at save time.
            _mtPricesByTypesAndBaseUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndBaseUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            _mtPricesByTypesAndAltUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTPricesByTypesAndAltUnit(PO.Id, _prices.Select(p => p.Code).ToList());
            // Commits a cell still being edited so its value is in the rows read below.
            _pricesGrid.View.CommitEditing();
            var list = new List<PriceFormationRequestProperties>();
            foreach (var pricesGridRow in _prices)
            {
                // Only a nonzero typed base price with a fetched entry for its type produces a
                // request line.
                if (pricesGridRow.UnitPrice != 0 && _mtPricesByTypesAndBaseUnit.TryGetValue(pricesGridRow.Code, out MTPrice? price))
                {
                    // An entry without a price type means no price is stored for that type yet. It
                    // is completed from the cached price type, the record's unit and the current
                    // date, so the old and new key fields end up equal.
                    if (!price.HasPriceType)
                    {
                        var pType = _mtPriceType[pricesGridRow.Code];

                        price.Curr = pType.CurrCode;
                        price.PriceType = pType.Code;
                        price.Unit = PO.Unit;
                        price.Date = HostingEnvironment.CurrentDate;
                    }

                    list.Add(new PriceFormationRequestProperties()
                    {
                        MTID = price.MTId,
                        MTCode = PO.Code,
                        PriceType = price.PriceType,
                        QntUnit = price.Unit,
                        PriceDate = price.Date,
                        Curr = price.Curr,
                        ItemPrice = pricesGridRow.UnitPrice,
                        MTCodeOld = PO.Code,
                        QntUnitOld = price.Unit,
                        PriceTypeOld = price.PriceType,
                        PriceDateOld = price.Date,
                    });
                }

                // Alternative prices are sent only when the units differ and a nonzero value was
                // typed.
                if (PO.Unit != PO.AltUnit && pricesGridRow.AltUnitPrice != 0 && _mtPricesByTypesAndAltUnit.TryGetValue(pricesGridRow.Code, out MTPrice? priceAlt))
                {
                    if (!priceAlt.HasPriceType)
                    {
                        var pType = _mtPriceType[pricesGridRow.Code];

                        priceAlt.Curr = pType.CurrCode;
                        priceAlt.PriceType = pType.Code;
                        priceAlt.Unit = PO.AltUnit;
                        priceAlt.Date = HostingEnvironment.CurrentDate;
                    }

                    list.Add(new PriceFormationRequestProperties()
                    {
                        MTID = priceAlt.MTId,
                        MTCode = PO.Code,
                        PriceType = priceAlt.PriceType,
                        QntUnit = priceAlt.Unit,
                        PriceDate = priceAlt.Date,
                        Curr = priceAlt.Curr,
                        ItemPrice = pricesGridRow.AltUnitPrice,
                        MTCodeOld = PO.Code,
                        QntUnitOld = priceAlt.Unit,
                        PriceTypeOld = priceAlt.PriceType,
                        PriceDateOld = priceAlt.Date,
                    });
                }
            }
            // Sends nothing when no row produced a line.
            if (list.Count == 0)
            {
                return;
            }
            PriceFormationRequestModel formRequestModel = new()
            {
                Properties = list
            };
            // Every line goes in one price-formation request through the handler; its result is
            // not used.
            _ = DataProcessingRequestHelper.ExecuteThroughHandler<PriceFormationRequestModel, DirectoryStoreRequestModel<Price>>(DPRType.Other, "PriceFormation", formRequestModel, true, 1);
            // Rows with a positive base price get both prices reset to 0. A row where only the
            // alternative price was typed keeps that value.
            foreach (var row in _prices)
            {
                if (row.UnitPrice > 0)
                {
                    row.UnitPrice = 0;
                    row.AltUnitPrice = 0;
                }
            }
            // Refreshes the current prices cache after the request.
            TradeSettings.TradeCacheService.CurrentPrices.Refresh();
        }

        private void Caption_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+M in the name editor starts the name lookup with the name text.
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                B2BCaptionButton_Click(_name);
            }
        }

        private void B2BCaptionButton_Click(object sender, RoutedEventArgs e)
        {
            // A click on the cloud button in the name editor starts the lookup with the name text.
            B2BCaptionButton_Click(_name);
        }

        private void B2BFullCaptionButton_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+M in the full name editor uses the full name text.
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                B2BCaptionButton_Click(_fullCaption);
            }
        }

        private void B2BFullCaptionButton_Click(object sender, RoutedEventArgs e)
        {
            // A click on the full name cloud button uses the full name text.
            B2BCaptionButton_Click(_fullCaption);
        }

        private void B2BCaptionButton_Click(ButtonEditExt captionControl)
        {
            // A failed validation or a blank text stops the lookup before any request.
            if (!captionControl.DoValidate()) return;
            if (string.IsNullOrWhiteSpace(captionControl.Text)) return;
            // A null result returns without a message. An empty list throws ASException with the
            // not-found text.
            var goods = BarcodeFromb2bCloudDialogWindow.GetGoodFromName(captionControl.Text);
            if (goods is null)
            {
                return;
            }
            if (goods.Count == 0)
            {
                throw new ASException(CommonResources.ProductWithNameDoesNotExistInB2B);
            }
            // A single match is copied straight into the controls, replacing the typed name as
            // well.
            if (goods.Count == 1)
            {
                FillControlsValuesFromProduct(goods[0]);
                return;
            }
            if (goods.Count > 1)
            {
                // With several matches the user picks one in a modal browser. A row with an empty
                // barcode is ignored, so nothing is copied.
                ModalBrowser browser = new(new b2bUnitedProducts(goods)) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterScreen };
                if (browser.Show())
                {
                    if (browser.Data[browser.SelectedRowIndex] is b2bUnitedProductRowBase good && !string.IsNullOrWhiteSpace(good.Barcode))
                    {
                        FillControlsValuesFromProduct(good);
                        return;
                    }
                }
            }
        }

        protected override void OnNew()
        {
            base.OnNew();

            // New records start with focus on the code.
            _setFocusOnActivation = _code;
        }

        protected override void OnNewAfterSave()
        {
            // Runs after a record is saved and the next one is begun.
            base.OnNewAfterSave();

            // Clears per-item fields but keeps unit, group, type and the other settings for the
            // next good. The alternative unit is reset to the base unit, and the barcode list and
            // picture are emptied.
            _altUnit.Code = _unit.Code;
            _name.Text = "";
            _fullCaption.Text = "";

            _barCode.EditValue = "";
            _discount.EditValue = 0m;
            _pluCode.EditValue = null;
            _barCodesList.Clear();
            _myImageEdit.EditValue = null;

            // Focus goes to the name, since the code is kept or supplied.
            _setFocusOnActivation = _name;
        }

        protected override void OnEdit()
        {
            base.OnEdit();

            // Edits start with focus on the name.
            _setFocusOnActivation = _name;
        }

        private void BarCode_MagicClick(object sender, MagicClickEventArgs e)
        {
            // A valid, non-blank barcode is replaced only after a Yes to the warning, which
            // defaults to No. An invalid or blank field is filled without asking.
            if (_barCode.DoValidate() && !string.IsNullOrWhiteSpace(_barCode.Text) &&
                MessageBox.Show(string.Format(SR.GenerateBarcodeConfirm, _barCode.Text.Trim()), ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
            {
                return;
            }

            try
            {
                // In EAN format a new inner barcode is generated. Otherwise the current counter
                // value is used as is, so two clicks before saving give the same value.
                if (Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    _barCode.EditValue = MaterialHelpers.GenerateInnerBarcode();
                }
                else
                {
                    _barCode.EditValue = Settings.ParametersService.InternalBarcodeNext();
                }
                // The counter is not advanced here; AfterStore does it once the record is saved.
                _setNextBarcode = true;

                // Selects the new barcode text.
                _barCode.SelectAll();
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        private void B2BBarCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+M in the barcode field runs the barcode lookup.
            if (HotKeys.WithModifier.Control_Shift_M.Matches(this, e))
            {
                B2BBarCodeButton_Click(sender, e);
            }
        }

        private void B2BBarCodeButton_Click(object sender, RoutedEventArgs e)
        {
            // A blank or invalid barcode makes no request.
            if (!_barCode.DoValidate()) return;
            if (string.IsNullOrWhiteSpace(_barCode.Text)) return;
            try
            {
                // A product found by barcode is copied into the controls. A miss throws
                // ASException, which the catch below passes to the error handler.
                if (BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(_barCode.Text) is b2bUnitedProductRowBase good)
                {
                    FillControlsValuesFromProduct(good);
                }
                else
                {
                    throw new ASException(CommonResources.ProductWithBarCodeDoesNotExistInB2B);
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        private void B2BCompareButton_Click(object sender, RoutedEventArgs e)
        {
            // Same guards as the barcode lookup.
            if (!_barCode.DoValidate()) return;
            if (string.IsNullOrWhiteSpace(_barCode.Text)) return;
            try
            {
                if (BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(_barCode.Text) is b2bUnitedProductRowBase good)
                {
                    // Read-only dialog: code and barcode on top, then two columns, the left from
                    // this window's controls and the right from the product.
                    DialogWindow window = new() { Caption = SR.ProductDataFromB2B, Name = "B2B", Mode = DialogWindowMode.None, Owner = this, HelpId = ((PODefinition)Definition).HelpId };

                    TextEditExt codeControl = window.AddStringControl(null, "Code", CommonResources.Code, 20);
                    codeControl.EditValue = _code.EditValue;
                    codeControl.IsReadOnly = true;

                    TextEditExt barCodeControl = window.AddStringControl(null, "BarCode", CommonResources.BarCode, 20);
                    barCodeControl.EditValue = _barCode.Text;
                    barCodeControl.IsReadOnly = true;

                    LayoutGroupExt horizont = window.AddHorizontalLayoutGroup();
                    LayoutGroupExt vertLG1_1 = window.AddVerticalLayoutGroup(horizont, LayoutGroupView.GroupBox, CommonResources.DataStoredInDB);
                    LayoutGroupExt vertLG1_2 = window.AddVerticalLayoutGroup(horizont, LayoutGroupView.GroupBox, CommonResources.DataStoredInB2B);

                    TextEditExt nameControl = window.AddStringControl(vertLG1_1, "Caption", CommonResources.Name, 255);
                    // The full name is shown when present, otherwise the short name.
                    nameControl.EditValue = string.IsNullOrWhiteSpace(_fullCaption.Text) ? _name.EditValue : _fullCaption.EditValue;
                    nameControl.IsReadOnly = true;

                    TextEditExt fullNameControl_B2B = window.AddStringControl(vertLG1_2, "FullCaption_B2B", "", 255);
                    fullNameControl_B2B.EditValue = good.Name;
                    fullNameControl_B2B.IsReadOnly = true;

                    TextEditExt measureUnitControl = window.AddStringControl(vertLG1_1, "QuantityUnit", CommonResources.QuantityUnitShort, 50);
                    measureUnitControl.EditValue = _unit.Comment;
                    measureUnitControl.IsReadOnly = true;

                    TextEditExt measureUnitControl_B2B = window.AddStringControl(vertLG1_2, "QuantityUnit_B2B", "", 50);
                    // The product side shows the weight word when IsWeight is true and the piece
                    // word when it is false or null.
                    measureUnitControl_B2B.EditValue = good.IsWeight == true ? SR.Weight : CommonResources.Piece;
                    measureUnitControl_B2B.IsReadOnly = true;

                    TextEditExt cPACodeControl = window.AddStringControl(vertLG1_1, "CPACode", CommonResources.CPACodeShort, 255);
                    // Each CPA code is shown as "code - name" when cached, otherwise as the bare
                    // code.
                    var cpaCode = CoreCacheService.CPACode.GetItem(_cpaCode.Code);
                    cPACodeControl.EditValue = cpaCode == null ? _cpaCode.Code : _cpaCode.Code + " - " + cpaCode.Name;
                    cPACodeControl.IsReadOnly = true;

                    TextEditExt cPACodeControl_B2B = window.AddStringControl(vertLG1_2, "CPACode_B2B", "", 50);
                    cpaCode = CoreCacheService.CPACode.GetItem(good.CPACode);
                    cPACodeControl_B2B.EditValue = cpaCode == null ? good.CPACode : good.CPACode + " - " + cpaCode.Name;
                    cPACodeControl_B2B.IsReadOnly = true;

                    CheckEditExt vatControl = window.AddBooleanControl(vertLG1_1, "VAT", CommonResources.OptionsVAT);
                    vatControl.IsChecked = _vat.IsChecked;
                    vatControl.IsReadOnly = true;

                    CheckEditExt vatControl_B2B = window.AddBooleanControl(vertLG1_2, "VAT_B2B", "");
                    vatControl_B2B.IsChecked = good.IsVatTaxable;
                    vatControl_B2B.IsReadOnly = true;

                    window.ShowDialog();
                }
                else
                {
                    // No product for the barcode throws ASException with the barcode in its text,
                    // which the catch below reports.
                    throw new ASException(string.Format(CommonResources.ProductNotExistInB2B, _barCode.Text));
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        private void FillControlsValuesFromProduct(b2bUnitedProductRowBase? good)
        {
            // A null product leaves all controls unchanged.
            if (good is null)
            {
                return;
            }
            _name.EditValue = good.Name;
            _fullCaption.EditValue = good.FullName;
            // Weighed products get unit code "303", others "001". The alternative unit is set
            // equal to the base unit, so no conversion applies.
            _unit.Code = good.IsWeight == true ? "303" : "001";
            _altUnit.Code = _unit.Code;
            _cpaCode.Code = good.CPACode;
            _vat.IsChecked = good.IsVatTaxable;
            _isWeight.IsChecked = good.IsWeight;
            // The product barcode replaces the header barcode.
            _barCode.EditValue = good.Barcode;
        }

        private void NewBarCode_Click(object sender, RoutedEventArgs e)
        {
            // With no current row nothing happens. Otherwise the row gets a new barcode, and the
            // counter advances at once through AssignNewBarcode.
            var row = (GoodBarCode)_barCodesGrid.Grid.CurrentItem;
            if (row != null)
            {
                row.BarCode = AssignNewBarcode();
                _barCodesGrid.Grid.CurrentItem = row;
                ControlsHelper.SetFocus(this);
            }
        }

        private void BarCodesGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
        {
            // The duplicate copies barcode, short name and unit into a new last row and returns
            // its index.
            var row = (GoodBarCode?)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (row != null)
            {
                _barCodesList.Add(new GoodBarCode(this) { BarCode = row.BarCode, Brief = row.Brief, UnitCode = row.UnitCode });
                e.NewRowNumber = _barCodesList.Count - 1;
            }
        }

        private void BarCodesGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
        {
            var result = true;
            // Rows can be added only to a saved record. The user is asked, with No as the default,
            // and a refused or failed save adds no row.
            if (!PO.StoredInDb)
            {
                if (MessageBox.Show(SR.MustStoreGoodDocForAddUnits, ProgramName, MessageBoxButton.YesNo,
                        MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    if (!SaveDocument(false))
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = false;
                }
            }

            if (result)
            {
                // Appends an empty row, turns off editing of the unit column for the whole grid,
                // and reports the last index as the new row.
                _barCodesList.Add(new GoodBarCode(this));
                _barCodeQntUnitCodeColumn.AllowEditing = DefaultBoolean.False;
                e.RowNumber = _barCodesList.Count - 1;
            }
        }

        private void BarCodesGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
        {
            // Ignores clicks that do not resolve to a row.
            var goodBarCode = (GoodBarCode)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (goodBarCode == null)
            {
                return;
            }
            if (e.Column == _barCodeQntUnitCodeColumn)
            {
                // The unit picker opens only when the cell already has a value. It is placed at
                // the cell and filtered by PO.Code.
                if (e.Value != null)
                {
                    var quntUnits = new DropDown.MTQntUnits(PO.Code, false, false, "", "0", true);

                    var browser = new ModalBrowser(quntUnits)
                    {
                        LookUpValue = e.Value,
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };

                    if (browser.Show())
                    {
                        // The chosen unit becomes the cell's new value, and its cached short name
                        // is copied into the row.
                        e.NewValue = quntUnits.ValueMember(browser.SelectedRowIndex);

                        QntUnitCacheRow? qntUnits = TradeSettings.TradeCacheService.QntUnit.GetItem(e.NewValue.ToString());
                        if (qntUnits != null)
                        {
                            goodBarCode.Brief = qntUnits.Brief;
                            _barCodesGrid.Grid.RefreshRow(e.RowHandle);
                        }
                    }
                }
            }
            else if (e.Column == _barCodeColumn)
            {
                // The barcode column's button replaces the row's barcode with a generated one.
                goodBarCode.BarCode = AssignNewBarcode();
                _barCodesGrid.Grid.RefreshRow(e.RowHandle);
            }
        }

        private void BarCodesTableView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Rows that cannot be resolved are ignored.
            GoodBarCode? goodBarCode = (GoodBarCode?)_barCodesGrid.Grid.GetRow(e.RowHandle);
            if (goodBarCode == null)
            {
                return;
            }
            // A non-blank unit is looked up among this good's units by PO.Id. When found, the
            // row's short name is filled from the unit cache.
            if (e.Column == _barCodeQntUnitCodeColumn && e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                MaterialCacheRow.QntUnitRow? row = TradeSettings.TradeCacheService.Material.GetQntUnit(PO.Id, e.Value.ToString());
                if (row != null)
                {
                    goodBarCode.Brief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.QntUnit).Brief;
                    _barCodesTableView.Grid.RefreshRow(e.RowHandle);
                }
            }
        }

        private void ImageEditValueCahnged(object sender, EditValueChangedEventArgs e)
        {
            // Converts the new picture with the argument 50, then marks it edited for saving.
            CommonEventHandlers.ConvertImageEditValueChanged(sender, new ImageEditValueChangedEventArgs(e, 50));
            PO.ImageEdited = true;
        }

        private void Caption_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The name is copied only while the full name is blank; once the full name holds text,
            // later name changes leave it alone.
            if (string.IsNullOrWhiteSpace((string?)_fullCaption.EditValue))
            {
                _fullCaption.EditValue = _name.EditValue;
            }
        }

        private void Unit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // With a base unit set, the alternative unit becomes editable and required.
            if (!string.IsNullOrWhiteSpace(_unit.Code))
            {
                _altUnit.IsReadOnly = false;
                _altUnit.IsRequired = true;

                // An empty alternative unit takes the base unit, and both captions are cleared.
                if (string.IsNullOrWhiteSpace(_altUnit.Code))
                {
                    _altUnit.Code = _unit.Code;
                    _txtBlockUnit.Text = "";
                    _txtBlockAltUnit.Text = "";
                }
                else
                {
                    // Different units make the coefficient editable and required.
                    if (_unit.Code != _altUnit.Code)
                    {
                        _altUnitCoeff.IsReadOnly = false;
                        _altUnitCoeff.IsRequired = true;
                    }
                }

                QntUnitCacheRow? qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code!);
                QntUnitCacheRow? qntAltUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_altUnit.Code!);
                // Column headers add the cached unit short name, or show the plain text when the
                // unit is not cached.
                if (qntUnit != null)
                {
                    _pricesGrid.Grid.Columns["UnitPrice"].Header = SR.NewPrices + " (" + qntUnit.Brief + ")";
                }
                else
                {
                    _pricesGrid.Grid.Columns["UnitPrice"].Header = SR.NewPrices?? "";
                }
                // The alternative price column is visible only when both units are cached and
                // different. When the alternative unit is not cached, visibility stays as it was.
                if (qntAltUnit != null)
                {
                    _pricesGrid.Grid.Columns["AltUnitPrice"].Header = SR.NewPrices + " (" + qntAltUnit.Brief + ")";
                    if (qntUnit != null && qntAltUnit.Code != qntUnit.Code)
                    {
                        _pricesGrid.Grid.Columns["AltUnitPrice"].Visible = true;
                    }
                    else
                    {
                        _pricesGrid.Grid.Columns["AltUnitPrice"].Visible = false;
                    }
                }
                else
                {
                    _pricesGrid.Grid.Columns["AltUnitPrice"].Header = SR.NewPrices?? "";
                }
            }

            // The label caption is rebuilt on every base unit change, including a cleared unit.
            LabelPriceUnit_EditValueChanged();
        }

        private void AltUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Different units turn on the coefficient, turn off editing of the alternative price
            // column, and rebuild both captions from the current coefficient.
            if (_altUnit.Code != _unit.Code)
            {
                _altUnitCoeff.IsReadOnly = false;
                _altUnitCoeff.IsRequired = true;
                _pricesGrid.Grid.Columns["AltUnitPrice"].AllowEditing = DefaultBoolean.False;

                _txtBlockUnit.Text = ConstructUnitsFormulas(_unit.Code, _altUnit.Code, _altUnitCoeff.Value, true);
                _txtBlockAltUnit.Text = ConstructUnitsFormulas(_unit.Code, _altUnit.Code, _altUnitCoeff.Value, false);
            }
            else
            {
                // Equal units force the coefficient to 1, lock it, enable the alternative price
                // column and clear the captions.
                _altUnitCoeff.Value = 1;
                _altUnitCoeff.IsReadOnly = true;
                _altUnitCoeff.IsRequired = false;
                _pricesGrid.Grid.Columns["AltUnitPrice"].AllowEditing = DefaultBoolean.True;
                _txtBlockUnit.Text = "";
                _txtBlockAltUnit.Text = "";
            }

            // Same header and visibility rules as for a base unit change.
            QntUnitCacheRow? qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code!);
            QntUnitCacheRow? qntAltUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(_altUnit.Code!);
            if (qntUnit != null)
            {
                _pricesGrid.Grid.Columns["UnitPrice"].Header = SR.NewPrices + " (" + qntUnit.Brief + ")";
            }
            else
            {
                _pricesGrid.Grid.Columns["UnitPrice"].Header = SR.NewPrices?? "";
            }
            if (qntAltUnit != null)
            {
                _pricesGrid.Grid.Columns["AltUnitPrice"].Header = SR.NewPrices + " (" + qntAltUnit.Brief + ")";
                if (qntUnit != null && qntAltUnit.Code != qntUnit.Code)
                {
                    _pricesGrid.Grid.Columns["AltUnitPrice"].Visible = true;
                }
                else
                {
                    _pricesGrid.Grid.Columns["AltUnitPrice"].Visible = false;
                }
            }
            else
            {
                _pricesGrid.Grid.Columns["AltUnitPrice"].Header = SR.NewPrices?? "";
            }
        }

        private void AltUnitCoeff_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Any coefficient change rebuilds both captions while an alternative unit is chosen,
            // and clears them otherwise.
            if (!string.IsNullOrWhiteSpace(_altUnit.Code))
            {
                _txtBlockUnit.Text = ConstructUnitsFormulas(_unit.Code, _altUnit.Code, _altUnitCoeff.Value, true);
                _txtBlockAltUnit.Text = ConstructUnitsFormulas(_unit.Code, _altUnit.Code, _altUnitCoeff.Value, false);
            }
            else
            {
                _txtBlockUnit.Text = "";
                _txtBlockAltUnit.Text = "";
            }
        }

        /// <summary>
        /// Builds a conversion caption from two cached units and the number of unit-quantities in
        /// one altUnit. It returns an empty string when either unit is not cached or coeff is 0.
        /// </summary>
        public static string ConstructUnitsFormulas(string unit, string altUnit, decimal coeff, bool calcUnitQtyFormAltUnit, bool showViewExample = false)
        {
            var text = "";

            QntUnitCacheRow? q = TradeSettings.TradeCacheService.QntUnit.GetItem(unit);
            QntUnitCacheRow? z = TradeSettings.TradeCacheService.QntUnit.GetItem(altUnit);

            if (q != null && z != null && coeff != 0)
            {
                // The forward form shows 1/coeff. For example, briefs "B" and "A" with coeff 12
                // give "1 B = 0.0833333333 A", with at most ten decimals, trailing zeros dropped
                // and a period separator. The example suffix is added only when requested.
                if (calcUnitQtyFormAltUnit)
                {
                    text = $"1 {q.Brief} = {(1m / (coeff)).RoundAs(10).ToString("0.##########", CultureInfo.InvariantCulture)} {z.Brief}{(showViewExample ? $" ({SR.ViewExaple})" : "")}";
                }
                else
                {
                    // The reverse form shows coeff itself. With the same numbers it gives "1 A =
                    // 12 B".
                    text =
                        $"1 {z.Brief} = {coeff.ToString("0.##########", CultureInfo.InvariantCulture)} {q.Brief}";
                }
            }

            return text;
        }

        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();

            // In view mode only the base rules apply.
            if (_viewMode == WindowViewMode.View)
            {
                return;
            }

            if (PO.StoredInDb)
            {
                // A stored record cannot change its code, type or grid prices.
                _code.IsReadOnly = true;
                _type.IsReadOnly = true;
                _pricesGrid.Grid.Columns["UnitPrice"].AllowEditing = DefaultBoolean.False;
                _pricesGrid.Grid.Columns["AltUnitPrice"].AllowEditing = DefaultBoolean.False;

                // The base unit may change only with exactly one unit on the record and no use in
                // stock or sales, prices or complects. The three server checks run in that order
                // and stop at the first use found.
                if (PO.GoodQntUnits.Count == 1 &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInHIOrSales(PO.Id, PO.Type) &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInPrices(PO.Id, PO.Unit!) &&
                    !TradeSettings.CreateTradeClient().CommonServices.ExistInMTComplects(PO.Id, PO.Unit!))
                {
                    _unit.IsReadOnly = false;
                    _unit.IsRequired = true;
                    _altUnit.IsReadOnly = false;
                    _altUnit.IsRequired = true;
                    _altUnit.DataView = new QntUnits();
                }
                else
                {
                    // When the base unit is locked, the alternative unit stays editable.
                    _unit.IsReadOnly = true;
                    _altUnit.IsReadOnly = false;
                    _altUnit.IsRequired = true;
                    _altUnit.DataView = new QntUnits();
                }

                // The coefficient is editable only while the units differ.
                _altUnitCoeff.IsReadOnly = _unit.Code == _altUnit.Code;

                // With more than one barcode row, the header barcode is locked.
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
                // Unsaved records cannot pick an alternative unit.
                _altUnit.IsReadOnly = true;
            }
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            // Refreshes grid rows bound to this window before the lists are rebuilt.
            DocumentGridRow.RefreshDocWindow(this);

            _myImageEdit.EditValue = PO.Img;

            // The coefficient comes from the record's unit entry whose code equals AltUnit, or is
            // 1 when there is none.
            Good.GoodQntUnit? goodQntUnit = PO.GoodQntUnits.FirstOrDefault(p => p.Code == PO.AltUnit);
            if (goodQntUnit != null)
            {
                _altUnitCoeff.Value = goodQntUnit.Coeff;
            }
            else
            {
                _altUnitCoeff.Value = 1;
            }

            // Copies each barcode into a new row owned by this window. Grid edits change these
            // copies, not PO.GoodBarCodes.
            _barCodesList.Clear();
            foreach (var item in PO.GoodBarCodes)
            {
                _barCodesList.Add(new GoodBarCode(this) { BarCode = item.BarCode, Brief = item.Brief, UnitCode = item.UnitCode });
            }

            _barCodesGrid.ItemsSource = _barCodesList;

            // The jump-to parameters are set again with the loaded code.
            _barButtonJumpTo.PropertyWithValues = [new PropertyWithValue("MtCode", PO.Code.ToString()), new PropertyWithValue("Extended", false.ToString())];
        }

        private static string AssignNewBarcode()
        {
            // On failure the error is reported and an empty barcode is returned.
            var barCode = "";
            try
            {
                if (Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    barCode = GenerateNewEANBarcodeForOneRow();
                }
                else
                {
                    barCode = GenerateNewBarcodeForOneRow();
                }
            }
            catch (Exception ex)
            {
                Core.UI.Settings.ErrorHandler(ex);
            }

            return barCode;
        }

        private static string GenerateNewEANBarcodeForOneRow()
        {
            // Generates an EAN-style inner barcode, then advances the stored counter with
            // NextDocNum(10).
            var s = MaterialHelpers.GenerateInnerBarcode();

            Settings.ParametersService.InternalBarcodeNext_set(Settings.ParametersService.InternalBarcodeNext().NextDocNum(10));

            return s;
        }

        private static string GenerateNewBarcodeForOneRow()
        {
            // Returns the counter value read before the stored counter is advanced with
            // NextDocNum(20).
            var s = Settings.ParametersService.InternalBarcodeNext();

            Settings.ParametersService.InternalBarcodeNext_set(Settings.ParametersService.InternalBarcodeNext().NextDocNum(20));
            return s;
        }

        private void ByStorages_Click(object sender, RoutedEventArgs e)
        {
            // Opens the min/max view for the typed code; a blank code opens nothing.
            if (!string.IsNullOrWhiteSpace(_code.Text))
            {
                var browser = new DataView.OrderMinMax { MTCode = _code.Text };
                browser.Show(false, false, null, true);
            }
        }

        protected override bool BeforeStore(DirStoreRequest sr)
        {
            // Base checks run first and can stop the save.
            if (!base.BeforeStore(sr))
            {
                return false;
            }

            // With the repetition check on, another material with the same name (excluding PO.Id)
            // triggers a warning. No cancels the save and focuses the name; Yes saves anyway.
            if (Settings.ParametersService.MaterialCheckRepetition())
            {
                MaterialCacheRow? mt = TradeSettings.TradeCacheService.Material.GetFirstItemByCaption(_name.Text, PO.Id);
                if (mt != null)
                {
                    if (MessageBox.Show(string.Format(SR.MaterialNameAlreadyExist, _name.Text.Trim(), mt.MTCode), ProgramName,
                            MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        ControlsHelper.SetFocus(_name);
                        return false;
                    }
                }
            }

            return true;
        }

        protected override void OnF2()
        {
            // F2 jumps to the barcode field unless it is locked.
            if (!_barCode.IsReadOnly)
            {
                ControlsHelper.SetFocus(_barCode);
            }
        }

        public override void OnScanner(string scannerData)
        {
            // On the General tab a scan fills the header barcode if it is editable, and on the
            // BarCodes tab it goes to the current grid row. Scans on other tabs are ignored.
            if (TabControls[0].IsSelected)
            {
                if (!_barCode.IsReadOnly)
                {
                    _barCode.Text = scannerData;
                }
            }
            else if (TabControls[1].IsSelected)
            {
                BarCodesGrid_OnScanner(scannerData);
            }
        }

        private void BarCodesGrid_OnScanner(string scannerData)
        {
            // Scans apply only to an editable grid with a current row.
            if (!_barCodesGrid.IsReadOnly)
            {
                if (_barCodesGrid.Grid.CurrentItem != null)
                {
                    var row = (GoodBarCode)_barCodesGrid.Grid.CurrentItem;
                    if (row != null)
                    {
                        row.BarCode = scannerData;
                        // When the barcode cell editor is open, it gets the scanned value as well,
                        // so it does not keep the old text.
                        if (_barCodesTableView.ActiveEditor != null)
                        {
                            if (_barCodesGrid.Grid.CurrentColumn.Name == _barCodeColumn.Name)
                            {
                                _barCodesTableView.ActiveEditor.EditValue = scannerData;
                            }
                        }
                        _barCodesGrid.Grid.RefreshData();
                    }
                }
            }
        }

        private void OpenAltUnitCoeffDialog(object sender, MouseButtonEventArgs e)
        {
            // Equal units give nothing to edit.
            if (_unit.Code == _altUnit.Code) return;
            DialogWindow dialog = new(this) { Caption = SR.AltUnitCoeff };

            LayoutGroupExt layoutGroup = dialog.AddHorizontalLayoutGroup();

            var coeffControl = dialog.AddNumericControl(layoutGroup, "Coeff", $"1 {TradeSettings.TradeCacheService.QntUnit.GetItem(_unit.Code!)?.Brief} = ", 19, 10, true, false, true);
            // The dialog shows the inverse form, base to alternative. For example, a coefficient
            // of 12 appears as 0.0833333333, and entering 0.05 stores 1/0.05 = 20, meaning "1 A =
            // 20 B".
            coeffControl.EditValue = (1m / _altUnitCoeff.Value).RoundAs(10);

            dialog.AddTextBlock(layoutGroup, $" {TradeSettings.TradeCacheService.QntUnit.GetItem(_altUnit.Code!)?.Brief}", TextBlockImage.None);

            if (dialog.ShowDialog()!.Value)
            {
                _altUnitCoeff.EditValue = (1m / coeffControl.Value).RoundAs(10);
            }
        }

        private void Type_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // For any type but Good, the weight, PLU and marking values are cleared and the
            // controls locked.
            var isGood = _type.Code == GoodsTypesSE.Good.Value;

            if (!isGood)
            {
                _isWeight.IsChecked = false;
                _pluCode.EditValue = null;
                if (_useMarking)
                {
                    _checkMarking.IsChecked = false;
                }
            }

            if (_useMarking)
            {
                _checkMarking.IsReadOnly = !isGood;
            }
            _isWeight.IsReadOnly = !isGood;
            _pluCode.IsReadOnly = !isGood;
        }

        /// <summary>
        /// Event form of the label caption update; it ignores its arguments.
        /// </summary>
        private void LabelPriceUnit_EditValueChanged(object sender, EditValueChangedEventArgs e)
            => LabelPriceUnit_EditValueChanged();

        private void LabelPriceUnit_EditValueChanged()
        {
            // The caption passes 1/_labelCoeff, so the forward form shows the coefficient itself.
            // For example, a coefficient of 0.001 gives "1 B = 0.001 L" plus the example suffix.
            if (!string.IsNullOrWhiteSpace(_labelUnit.Code) && _labelCoeff.Value != 0)
                _txtBlockLabelPrice.Text = ConstructUnitsFormulas(_unit.Code, _labelUnit.Code, (1m / _labelCoeff.Value), true, true);
            else
                _txtBlockLabelPrice.Text = "";
        }

        private void LabelPriceCoeff_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Rebuilds the same label caption when the coefficient changes, provided an
            // alternative unit is set and the coefficient is nonzero.
            if (!string.IsNullOrWhiteSpace(_altUnit.Code) && _labelCoeff.Value != 0)
                _txtBlockLabelPrice.Text = ConstructUnitsFormulas(_unit.Code, _labelUnit.Code, (1m / _labelCoeff.Value), true, true);
            else
                _txtBlockLabelPrice.Text = "";
        }

        private void OpenLabelPriceDialog(object sender, MouseButtonEventArgs e)
        {
            // Opens only when a label unit is chosen. On OK the dialog's coefficient is copied
            // into the label coefficient.
            if (!string.IsNullOrWhiteSpace(_labelUnit.Code))
            {
                var goodLabelCoeffDialogWindow = new LabelPriceDialogWindow(PO.Id, _unit.Code, _labelUnit.Code, _labelCoeff.Value, this);
                if (goodLabelCoeffDialogWindow.ShowDialog().Value)
                    _labelCoeff.EditValue = goodLabelCoeffDialogWindow.Coeff.EditValue;
            }
        }

        public partial class GoodBarCode : DocumentGridRow
        {
            /// <summary>
            /// The toolkit generates the public UnitCode property with change notification.
            /// Validators and grid columns refer to these generated names.
            /// </summary>
            [ObservableProperty]
            private string unitCode = "";

            [ObservableProperty]
            private string brief = "";

            [ObservableProperty]
            private string barCode = "";

            /// <summary>
            /// The owning window is what ValidateQntUnitCode reads the code from.
            /// </summary>
            public GoodBarCode(IPOWindowInfo docWindow)
                : base(docWindow)
            {
            }

            /// <summary>
            /// Registers the validators for this row type once, when the type is first used.
            /// </summary>
            static GoodBarCode()
            {
                RegisterPropertyValidators(typeof(GoodBarCode), false, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(UnitCode), (row, info) => ValidateQntUnitCode((GoodBarCode)row, info) },
                    { nameof(BarCode), (row, info) => ValidateBarCode((GoodBarCode)row, info) }
                });
            }

            private static void ValidateQntUnitCode(GoodBarCode row, ErrorInfo info)
            {
                // Checks the unit against the value of the window's "Code" control, which must be
                // present, and reports under the BarCode column of the GoodBarCodes grid.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.DocWindow.GetControlValue("Code")!.ToString()!, info, ((PODefinition)Common.Directories.Definition.TradeAllDirectoryDefinitions.Good).Grids["GoodBarCodes"].Columns["BarCode"]);
            }

            private static void ValidateBarCode(GoodBarCode row, ErrorInfo info)
            {
                // An empty barcode is reported as an error.
                PropertyValidator.EmptyStringValidate(row.BarCode, info, CommonResources.BarCode);
            }
        }

        private partial class PricesGridRow : DocumentGridRow
        {
            /// <summary>
            /// Price-type code; it is the key into _mtPriceType and the fetched price dictionaries.
            /// </summary>
            public string Code { get; set; } = null!;
            public string? Caption { get; set; }
            /// <summary>
            /// Generates the UnitPrice property that the grid column and the price code read and
            /// write.
            /// </summary>
            [ObservableProperty]
            public decimal unitPrice;
            /// <summary>
            /// Generates the AltUnitPrice property used by the hidden alternative price column.
            /// </summary>
            [ObservableProperty]
            public decimal altUnitPrice;
        }
    }
}
