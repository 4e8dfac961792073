/*
 * Builds a data view of products that compares the values stored in the database with the values
 * held in B2B, one row per product, filtered by a goods group and by which fields to compare. The
 * constructor sets up the provider, columns, parameters and eight conditional-formatting rules;
 * the rules put an icon on the paired DB and B2B cells whenever the row's matching "Different"
 * flag is true. The nested parameters dialog writes the user's choices into this view's Parameters
 * through the typed properties, and ApplyParametersToDataProvider copies them onto
 * ParametersProvider. The default context function opens a read-only window that shows the focused
 * row's DB and B2B values side by side.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.DropDown;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Directories;

[DataView(10126)]
public class B2BProductsCheck : TradeDataView<B2BProductsCheckDataProvider.DataRow, B2BProductsCheckDataProvider.Param>
{
    /// <summary>
    /// Each compared field has one expression, and two rules share it (one on the DB column, one on
    /// the B2B column), so both cells of a pair are marked together or not at all.
    /// </summary>
    private static readonly string _captionFormatingExpression = "[CaptionDifferent] = True";
    private static readonly string _cpaCodeFormatingExpression = "[CPACodeDifferent] = True";
    private static readonly string _unitFormatingExpression = "[UnitDifferent] = True";
    private static readonly string _vatFormatingExpression = "[VATDifferent] = True";
    /// <summary>
    /// One format instance is shared by all eight rules, so changing the icon here changes it for
    /// every marked cell.
    /// </summary>
    private static readonly UserDefinedFormat _cellFormat = new() { IconName = "Symbols3_2" };

    public override string HelpId => "Purchases_Lists_CheckProductsWithb2b_quatavik";

    /// <summary>
    /// DataProvider is assigned before the columns are filled from it. Group defaults to an empty
    /// string and every check flag to false. The property getters below cast to string and bool, so
    /// these defaults also fix each parameter's type.
    /// </summary>
    public B2BProductsCheck() {
        DataProvider = new B2BProductsCheckDataProvider();
        FillColumnsFromDataProvider();
        Columns.AddSorting("Code");
        AddParameter("Group", Resources.Group, "");
        AddParameter("CheckForCaption", Resources.Name, false);
        AddParameter("CheckForUnit", Resources.QuantityUnitShort, false);
        AddParameter("CheckForCPA", Resources.CPACodeShort, false);
        AddParameter("CheckForVAT", Resources.OptionsVAT, false);

        AddConditionalFormatting();
    }

    /// <summary>
    /// The link column is added after the base preparation on every load. It ties the Code field to
    /// the goods directory, with CaptionDB as its caption.
    /// </summary>
    public override void BeforeLoadData(DataViewPanel dvp) {
        base.BeforeLoadData(dvp);
        Columns.AddDirectoryLinkColumn(DirectoryTypeSE.Goods, "Code", "CaptionDB", "", Resources.Product);
    }

    /// <summary>
    /// Adds eight rules, two for each of the four compared fields. IsFixed is set on every rule.
    /// </summary>
    private void AddConditionalFormatting() {
        ConditionalFormattingList.AddRange(new AsFormatting[]
        {
            new AsCondititionFormat()
            {
                Expression = _captionFormatingExpression,
                FieldName = "CaptionDB",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _captionFormatingExpression,
                FieldName = "CaptionB2B",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _cpaCodeFormatingExpression,
                FieldName = "CPACodeDB",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _cpaCodeFormatingExpression,
                FieldName = "CPACodeB2B",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _unitFormatingExpression,
                FieldName = "UnitDB",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _unitFormatingExpression,
                FieldName = "UnitB2B",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _vatFormatingExpression,
                FieldName = "VATDB",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            },
            new AsCondititionFormat()
            {
                Expression = _vatFormatingExpression,
                FieldName = "VATB2B",
                FormatName = "Custom",
                CustomFormat = _cellFormat,
                IsFixed = true
            }
        });
    }

    /// <summary>
    /// Typed wrappers over the Parameters entries registered in the constructor. The bool getters
    /// unbox Value directly, so those entries must keep holding a bool and never null.
    /// </summary>
    public string Group
    {
        get => (string)Parameters["Group"].Value!;
        set => Parameters["Group"].Value = value;
    }

    public bool CheckForCaption
    {
        get => (bool)Parameters["CheckForCaption"].Value!;
        set => Parameters["CheckForCaption"].Value = value;
    }

    public bool CheckForUnit
    {
        get => (bool)Parameters["CheckForUnit"].Value!;
        set => Parameters["CheckForUnit"].Value = value;
    }

    public bool CheckForCPA
    {
        get => (bool)Parameters["CheckForCPA"].Value!;
        set => Parameters["CheckForCPA"].Value = value;
    }

    public bool CheckForVAT
    {
        get => (bool)Parameters["CheckForVAT"].Value!;
        set => Parameters["CheckForVAT"].Value = value;
    }

    /// <summary>
    /// Copies all five values from the view's Parameters onto the provider's parameter object so
    /// the provider works with the user's current selection.
    /// </summary>
    protected override void ApplyParametersToDataProvider() {
        ParametersProvider.Group = Group;
        ParametersProvider.CheckForCaption = CheckForCaption;
        ParametersProvider.CheckForUnit = CheckForUnit;
        ParametersProvider.CheckForCPA = CheckForCPA;
        ParametersProvider.CheckForVAT = CheckForVAT;
    }
    
    /// <summary>
    /// Paired with CreateDialog below, which supplies the parameters window.
    /// </summary>
    public override bool DialogSupported => true;
    
    /// <summary>
    /// The id "ViewVariance" registered here must match the string returned by GetDefaultFunction,
    /// or the default action would not resolve to this handler.
    /// </summary>
    public override void InitContextFunctions() {
        base.InitContextFunctions();
        HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ViewVariance", 
            Resources.View, ViewVariance);
    }

    public override string GetDefaultFunction() {
        return "ViewVariance";
    }

    /// <summary>
    /// Shows nothing when no row is focused. The window puts Code and BarCode on top, then two
    /// columns inside one horizontal group: database values on the left, B2B values on the right.
    /// </summary>
    private void ViewVariance() {
        // The cast throws InvalidCastException if the focused row is any other row type; a null
        // row passes through and is caught by the check below.
        var dataRow = (B2BProductsCheckDataProvider.DataRow?)HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (dataRow is not null) {
            var dialog = new DialogWindow(null)
            {
                Caption = TradeResources.ProductDataFromB2B,
                Mode = DialogWindowMode.ViewMode,
                HelpId = HelpId
            };

            var code = dialog.AddStringControl("Code", Resources.Code, 20);
            code.Text = dataRow.Code;
            code.IsReadOnly = true;

            var barCode = dialog.AddStringControl("BarCode", Resources.BarCode, 20);
            barCode.Text = dataRow.BarCode;
            barCode.IsReadOnly = true;

            var horizontalLayoutGroup = dialog.AddHorizontalLayoutGroup(null);
            var verticalLayoutGroupDir = dialog.AddVerticalLayoutGroup(horizontalLayoutGroup,
                header: Resources.DataStoredInDB);
            var verticalLayoutGroupB2B = dialog.AddVerticalLayoutGroup(horizontalLayoutGroup,
                header: Resources.DataStoredInB2B);
            
            var captionDir = dialog.AddStringControl(verticalLayoutGroupDir, "CaptionDB", Resources.Name, 200);
            captionDir.Text = dataRow.CaptionDB;
            captionDir.IsReadOnly = true;
            var unitDir = dialog.AddStringControl(verticalLayoutGroupDir, "UnitDB", Resources.QuantityUnitShort, 6);
            unitDir.Text = dataRow.UnitDB;
            unitDir.IsReadOnly = true;
            var cpaDir = dialog.AddStringControl(verticalLayoutGroupDir, "CPACodeDB", Resources.CPACodeShort, 50);
            // The CPA field joins code and caption, e.g. code "10.71" and caption "Bread" give
            // "10.71 - Bread". If both are null, C# concatenation yields just " - ".
            cpaDir.Text = dataRow.CPACodeDB + " - " + dataRow.CPACaptionDB;
            cpaDir.IsReadOnly = true;
            var vatDir = dialog.AddBooleanControl(verticalLayoutGroupDir, "VATDB", Resources.OptionsVAT);
            vatDir.IsChecked = dataRow.VATDB;
            vatDir.IsReadOnly = true;
            
            // The B2B controls get empty labels because the left column's labels already name each
            // row, and both columns add fields in the same order, so they line up.
            var captionB2B = dialog.AddStringControl(verticalLayoutGroupB2B, "CaptionB2B", "", 200);
            captionB2B.Text = dataRow.CaptionB2B;
            captionB2B.IsReadOnly = true;
            var unitB2B = dialog.AddStringControl(verticalLayoutGroupB2B, "UnitB2B", "", 6);
            unitB2B.Text = dataRow.UnitB2B;
            unitB2B.IsReadOnly = true;
            var cpaB2B = dialog.AddStringControl(verticalLayoutGroupB2B, "CPACodeB2B", "", 50);
            cpaB2B.Text = dataRow.CPACodeB2B + " - " + dataRow.CPACaptionB2B;
            cpaB2B.IsReadOnly = true;
            var vatB2B = dialog.AddBooleanControl(verticalLayoutGroupB2B, "VATB2B", "");
            vatB2B.IsChecked = dataRow.VATB2B;
            vatB2B.IsReadOnly = true;
            
            // Opened modally in view mode, and every control is read-only, so nothing here changes
            // the row.
            dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Creates a new dialog on each call, bound to this view.
    /// </summary>
    public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode) =>
        new DataViewDialog(this, useParamValues, isRefreshMode);

    /// <summary>
    /// Keeps references to its controls so ApplyParams can read them back after the user confirms.
    /// </summary>
    private class DataViewDialog : TradeDataViewParametersDialogWindow
    {
        private readonly B2BProductsCheck _dataView;

        private readonly DropDownControl _group;
        private readonly CheckEditExt _caption;
        private readonly CheckEditExt _unit;
        private readonly CheckEditExt _cpa;
        private readonly CheckEditExt _vat;

        public DataViewDialog(B2BProductsCheck dataView, bool useParamValues, bool isRefreshMode) : base(dataView, null) {
            _dataView = dataView;

            Caption = TradeResources.ProductVarianceCheckB2B;
            Name = dataView.Name;
            HelpId = dataView.HelpId;

            _group = AddDropDownControl("Group", CommonResources.Group, new GoodsGroups(true, false));
            // When useParamValues is false, the group starts empty instead of showing the view's
            // current value.
            _group.Code = useParamValues ? dataView.Group : "";
            
            var identifyByCodeLabel = new TextBlock()
            {
                Text = TradeResources.IdnetifyProductsByEAN,
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin
            };
            
            // The icon and label sit in one left-aligned row. The fixed 390 width gives the
            // wrapping label a bounded width to wrap within.
            var identifyByCodeNote = new Image() {
                Width = 16,
                Height = 16,
                Source = ImageService.GetImage("information_16.svg"),
                VerticalAlignment = VerticalAlignment.Top
            };
            
            var noteContainer = AddHorizontalLayoutGroup(null);
            noteContainer.HorizontalAlignment = HorizontalAlignment.Left;
            noteContainer.Width = 390;
            noteContainer.Children.Add(identifyByCodeNote);
            noteContainer.Children.Add(identifyByCodeLabel);
            
            var groupBox = AddVerticalLayoutGroup(null, header: TradeResources.VarianceFieldsSelection);
            groupBox.HorizontalAlignment = HorizontalAlignment.Stretch;
            _caption = AddBooleanControl(groupBox, "CheckForCaption", CommonResources.Name);
            // Initial states differ by field. With useParamValues false, Name, Unit and VAT start
            // unchecked, but CPA starts checked (!false is true); with true, each box shows the
            // view's current value. CPA's fresh default is therefore true, even though the
            // constructor registers false.
            _caption.IsChecked = useParamValues && dataView.CheckForCaption;
            _cpa = AddBooleanControl(groupBox, "CheckForCPA", CommonResources.CPACodeShort);
            _cpa.IsChecked = !useParamValues || dataView.CheckForCPA;
            _unit = AddBooleanControl(groupBox, "CheckForUnit", CommonResources.QuantityUnitShort);
            _unit.IsChecked = useParamValues && dataView.CheckForUnit;
            _vat = AddBooleanControl(groupBox, "CheckForVAT", CommonResources.OptionsVAT);
            _vat.IsChecked = useParamValues && dataView.CheckForVAT;
        }

        /// <summary>
        /// Both arguments are ignored; every control is written back unconditionally. The !.Value
        /// reads throw InvalidOperationException if a check box is left in the null (indeterminate)
        /// state. The constructor always starts each box at true or false.
        /// </summary>
        public override void ApplyParams(bool useParamValues, bool isRefreshMode) {
            _dataView.Group = _group.Code;
            _dataView.CheckForCaption = _caption.IsChecked!.Value;
            _dataView.CheckForUnit = _unit.IsChecked!.Value;
            _dataView.CheckForCPA = _cpa.IsChecked!.Value;
            _dataView.CheckForVAT = _vat.IsChecked!.Value;
        }
    }
}
