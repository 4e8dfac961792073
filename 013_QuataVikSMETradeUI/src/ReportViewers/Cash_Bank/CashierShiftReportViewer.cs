/*
 * Builds a two-column cashier shift report for one cash desk and shift, with a parameter dialog
 * that can also print or save the shift document through a print template. The nested dialog
 * collects the cash desk and shift number and writes them back through the CashDesk and
 * ShiftNumber properties, which read and write the _parameters entries registered in the
 * constructor. BeforeShowReport then clears the report panel, defines the columns and writes the
 * title rows and the shift start and end rows from the cashier shift cache. Next it fetches the
 * aggregated figures with a data-processing request and appends the sales, returns, prepayment,
 * discount and bonus, cash flow and statistics sections. Every section method reads the fetched
 * result field, so the fetch has to come before them.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.ASReport;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.ReportViewers.Cash_Bank;

public class CashierShiftReportViewer : AsReport
{
    /// <summary>
    /// Result of the most recent report request; null until BeforeShowReport runs its Execute call,
    /// and every section method dereferences it.
    /// </summary>
    private CashierShiftReportResult _cashierShiftReport;

    public CashierShiftReportViewer()
    {
        HelpId = "POS_Reports_ShiftReport";
        DialogSupported = true;
        // The keys "CashDesk" and "ShiftNumber" must match the indexer keys used by the properties
        // below, or those properties fail on lookup.
        AddParameter("CashDesk", Resources.Cash, string.Empty, "", true);
        AddParameter("ShiftNumber", Trade.Common.Resources.CashierShift, string.Empty, "", true);
    }
    public override string Caption()
    {
        return Trade.Common.Resources.CashierShiftReport;
    }

    public override string Name
    {
        get
        {
            return "CashierShiftReport";
        }
    }
    public string CashDesk
    {
        // Casts the stored parameter object to string; a null value passes through as null.
        get { return (string)_parameters["CashDesk"].Value; }
        set { _parameters["CashDesk"].Value = value; }
    }

    public string ShiftNumber
    {
        get { return (string)_parameters["ShiftNumber"].Value; }
        set { _parameters["ShiftNumber"].Value = value; }
    }
    /// <summary>
    /// useParamValues makes the dialog prefill from the current parameter values instead of the
    /// defaults; the result is true only when the user confirms without printing or saving.
    /// </summary>
    public override bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
        return new CashierShiftReportDialog(this).MyShowDialog(useParamValues, isRefreshMode);
    }
    public override bool BeforeShowReport()
    {
        // The report name doubles as the table key that every row below is added under.
        var tableName = Name;
        // The panel is cleared first so that a refresh rebuilds the table rather than appending a
        // second copy of it.
        this.ReportPanel.ClearAll();
        var listOfColumns = GetListOfRepColumns();
        this.ReportPanel.AddTableDefinition(tableName, listOfColumns);
        AddHeaderLines(tableName);
        // The shift is looked up by cash desk and shift number; when nothing is found the start
        // and end rows are skipped.
        var cashierShiftRow = TradeSettings.TradeCacheService.CashierShift.GetItem(new CashierShiftCacheRow.RowKey()
        {
            ShiftNumber = ShiftNumber,
            CashDeskCode = CashDesk,
        });
        if (cashierShiftRow != null)
        {
            var cells = new List<AsRepRowCell>();
            // Time part: the "dd/MM/yyyy HH:mm" string has HH:mm as its last five characters, so 3
            // March 2024 14:05 gives "03/03/2024 14:05" and Right(5) yields "14:05", placed after
            // the FormatDDMMYY date.
            AsRepRowCell cell = new()
            {
                Alignment = TextAlignment.Left,
                ColumnSpan = 2,
                Value = Trade.Common.Resources.CashierShiftStart + "  -  " + cashierShiftRow.StartDate.FormatDDMMYY() + " " + cashierShiftRow.StartDate.ToString("dd/MM/yyyy HH:mm").Right(5),
            };
            cells.Add(cell);
            this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
            cells = [];
            // When EndDate has no value the shift is still open, and only the label with its
            // separator is shown.
            cell = new()
            {
                Alignment = TextAlignment.Left,
                ColumnSpan = 2,
                Value = cashierShiftRow.EndDate.HasValue ? Trade.Common.Resources.CashierShiftEnd + "  -  " + cashierShiftRow.EndDate.FormatDDMMYY() + " " + cashierShiftRow.EndDate.Value.ToString("dd/MM/yyyy HH:mm").Right(5) : Trade.Common.Resources.CashierShiftEnd + "  -  ",
            };
            cells.Add(cell);
            this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        }
        // Spacer row of two single-space values that separates the header block from the sections.
        var emptyRow = new List<object> { " ", " " };
        this.ReportPanel.AddTableRow(tableName, emptyRow);
        // Figures come from the "CashierShiftReport" processing request for the chosen desk and
        // shift; it must run before the section methods, which all read _cashierShiftReport.
        _cashierShiftReport =
            DataProcessingRequestHelper.Execute<CashierShiftReportParam, CashierShiftReportResult>(DPRType.Report,
                "CashierShiftReport", new CashierShiftReportParam(CashDesk, ShiftNumber));
        // The call order below fixes the order of the sections in the table.
        AddSaleLines(tableName);
        AddReturnLines(tableName);
        AddCashInLines(tableName);
        AddCashOutLines(tableName);
        AddOtherLines(tableName);
        // The cache row is passed on because the cash flow section starts from its InitialRemain.
        CashDeskCashFlow(tableName, cashierShiftRow);
        AddStatisticLines(tableName);
        return true;
    }

    /// <summary>
    /// Lists the cash movements of the shift, starting from the initial remainder, and closes with
    /// the computed end remainder in bold caption rows.
    /// </summary>
    private void CashDeskCashFlow(string tableName, CashierShiftCacheRow cashierShiftRow)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            Alignment = TextAlignment.Center,
            ColumnSpan = 2,
            Value = Trade.Common.Resources.CashDeskCashFlow,
        };
        // A single cell spanning both columns acts as the centred section title.
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells = [];
        var cell1 = new AsRepRowCell
        {
            Alignment = TextAlignment.Left,
            Value = Trade.Common.Resources.InitRem,
            FontWeight = FontWeights.Bold,
        };
        cells.Add(cell1);
        cell1 = new AsRepRowCell
        {
            Alignment = TextAlignment.Right,
            ValueStyle = AsRepColStyle.CurrencyStyle,
            FontWeight = FontWeights.Bold,
            Value = cashierShiftRow.InitialRemain,
        };
        cells.Add(cell1);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        // A two-space prefix indents each detail label under its section caption.
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.Sale,
            _cashierShiftReport.SalesCashSum,
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        // Returns are shown negated so that the column reads as signed movements; a cash return of
        // 200 appears as -200.
        rowValues =
        [
            preffixString + Trade.Common.Resources.ReturnWord,
            -_cashierShiftReport.ReturnsCashSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PrePayment,
            _cashierShiftReport.CashInCashSumm,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        // Prepayment returns are likewise negated, so an outflow of 50 shows as -50.
        rowValues =
        [
            preffixString + Trade.Common.Resources.PrepaymentReturn,
            -_cashierShiftReport.CashOutCashSumm,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.AddedBonus,
            _cashierShiftReport.AddedBonus,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.OtherCashin,
            _cashierShiftReport.OtherCashin,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.OtherCashOut,
            _cashierShiftReport.OtherCashOut,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        cells = [];
        cell1 = new AsRepRowCell
        {
            Alignment = TextAlignment.Left,
            FontWeight = FontWeights.Bold,
            Value = Resources.EndRem,
        };
        cells.Add(cell1);
        // End remainder = initial remainder + cash sales + added bonus - cash returns + total
        // cash-in - total cash-out; for example 1000 + 500 + 20 - 100 + 300 - 50 = 1670.
        cell1 = new AsRepRowCell
        {
            Alignment = TextAlignment.Right,
            FontWeight = FontWeights.Bold,
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = cashierShiftRow.InitialRemain + _cashierShiftReport.SalesCashSum + _cashierShiftReport.AddedBonus - _cashierShiftReport.ReturnsCashSum +
                    _cashierShiftReport.CashInTotalSum - _cashierShiftReport.CashOutTotalSum,
        };
        cells.Add(cell1);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        // Spacer row after the cash flow block.
        rowValues =
        [
            preffixString,
            preffixString
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);

    }

    /// <summary>
    /// Appends the statistics section: bill and row counts and the averages, each as an indented
    /// label with its value in the second column.
    /// </summary>
    private void AddStatisticLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            ColumnSpan = 2,
            Alignment = TextAlignment.Center,
            Value = Trade.Common.Resources.Statistics,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.CountOfBills,
            _cashierShiftReport.CountOfBills,
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.CountOfRows,
            _cashierShiftReport.CountOfAllBillRows
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.AverageSumOfBills,
            _cashierShiftReport.AverageSumOfBills
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.AverageSumOfRows,
            _cashierShiftReport.AverageSumOfRows
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.AverageQuantityOfRows,
            _cashierShiftReport.AverageRowQty,
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }

    /// <summary>
    /// Defines the two columns every row fills: a left-aligned text column 211 wide for labels and
    /// a right-aligned currency column 165 wide for amounts.
    /// </summary>
    private List<AsRepColumn> GetListOfRepColumns()
    {
        var repRowColumns = new List<AsRepColumn>();
        var repColumn = new AsRepColumn(Resources.Code, 211)
        {
            ValuesStyle = AsRepColStyle.TextStyle,
            CaptionAlignment = TextAlignment.Left,
            DataAlignment = TextAlignment.Left,
        };
        repRowColumns.Add(repColumn);
        repColumn = new AsRepColumn(Resources.Name, 165)
        {
            ValuesStyle = AsRepColStyle.CurrencyStyle,
            CaptionAlignment = TextAlignment.Right,
            DataAlignment = TextAlignment.Right,
        };
        repRowColumns.Add(repColumn);
        return repRowColumns;
    }

    /// <summary>
    /// Writes the title row and then the cash desk and shift number rows, each as one cell spanning
    /// both columns.
    /// </summary>
    private void AddHeaderLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        AsRepRowCell cell = new()
        {
            ColumnSpan = 2,
            FontWeight = FontWeights.Bold,
        };
        // The tinted background is applied only in the light theme; in the dark theme the cell
        // keeps the default background.
        if (!Settings.IsDarkTheme)
           cell.BackGround = Color.FromRgb(226, 239, 219);
        // The title is four points above the configured font size, so a base of 12 gives 16; the
        // two rows below use +2.
        cell.FontSize = Convert.ToInt32(Settings.GetFontSize()) + 4;
        cell.Alignment = TextAlignment.Center;
        cell.Value = Trade.Common.Resources.CashierShiftReport;
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells =
        [
            new AsRepRowCell
            {
                Alignment = TextAlignment.Center,
                FontSize = Convert.ToInt32(Settings.GetFontSize()) + 2,
                ColumnSpan = 2,
                Value = Resources.Cash + " : " + CashDesk,
            }
        ];
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells =
        [
            new AsRepRowCell
        {
            Alignment = TextAlignment.Center,
            FontSize = Convert.ToInt32(Settings.GetFontSize()) + 2,
            ColumnSpan = 2,
            Value = Trade.Common.Resources.CashierShiftNum + " : " + ShiftNumber,
        }
        ];
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
    }

    /// <summary>
    /// Appends the sales section: a caption row holding the total sales sum, then the indented
    /// breakdown by payment kind (cash, card, prepayment, bonus, credit), then a spacer.
    /// </summary>
    private void AddSaleLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        // The caption cells carry no ColumnSpan, so the label and the total each fill one of the
        // two columns.
        var cell = new CashierShiftBigRowCell
        {
            Value = Trade.Common.Resources.Sale,
        };
        cells.Add(cell);
        cell = new CashierShiftBigRowCell
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.SalesTotalSum
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.CashPaymentForPrint,
            _cashierShiftReport.SalesCashSum
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PlasticCartPaymentDialog,
            _cashierShiftReport.SalesPlasticCardSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.WithPrepayment,
            _cashierShiftReport.SalesWithPrepaymentSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PayByBonus,
            _cashierShiftReport.SalesPayedByBonusSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.CreditSale,
            _cashierShiftReport.SalesCreditSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString,
            preffixString
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }
    /// <summary>
    /// Appends the returns section in the same layout as sales, with a total caption and cash,
    /// card, prepayment and bonus rows but no credit row.
    /// </summary>
    private void AddReturnLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            Value = Trade.Common.Resources.ReturnWord
        };
        cells.Add(cell);
        cell = new CashierShiftBigRowCell
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.ReturnsTotalSum
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.CashPaymentForPrint,
            _cashierShiftReport.ReturnsCashSum
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PlasticCartPaymentDialog,
            _cashierShiftReport.ReturnsPlasticCardSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.WithPrepayment,
            _cashierShiftReport.ReturnWithPrepaymentSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PayByBonus,
            _cashierShiftReport.ReturnPayedByBonusSum
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString,
            preffixString
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }
    /// <summary>
    /// Appends the prepayment section, whose caption has no total, followed by the cash and card
    /// amounts.
    /// </summary>
    private void AddCashInLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            Value = Trade.Common.Resources.PrePayment
        };
        cells.Add(cell);
        // An empty value keeps the caption's amount cell blank while it still gets the big-row
        // styling.
        cell = new CashierShiftBigRowCell
        {
            ValueStyle = AsRepColStyle.CurrencyStyle, Value = ""
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.CashPaymentForPrint,
            _cashierShiftReport.CashInCashSumm
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString + Trade.Common.Resources.PlasticCartPaymentDialog,
            _cashierShiftReport.CashInByPlastic
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString,
            preffixString
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }
    /// <summary>
    /// Appends the prepayment-return section, whose only detail row is the cash amount.
    /// </summary>
    private void AddCashOutLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            Value = Trade.Common.Resources.PrepaymentReturn,
        };
        cells.Add(cell);
        cell = new CashierShiftBigRowCell
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = ""
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        const string preffixString = @"  ";
        var rowValues = new List<object>
        {
            preffixString + Trade.Common.Resources.CashPaymentForPrint,
            _cashierShiftReport.CashOutCashSumm
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
        rowValues =
        [
            preffixString,
            preffixString
        ];
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }
    /// <summary>
    /// Appends discount, accumulated bonus, added bonus, cancelled and postponed figures, each as
    /// its own caption row with the amount in the second column.
    /// </summary>
    private void AddOtherLines(string tableName)
    {
        var cells = new List<AsRepRowCell>();
        var cell = new CashierShiftBigRowCell
        {
            Value = Trade.Common.Resources.DiscountShort,
        };
        cells.Add(cell);
        cell = new CashierShiftBigRowCell
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.DiscountSum,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells = [];
        // Because cell was declared with the CashierShiftBigRowCell type, this target-typed new()
        // creates a big-row cell too, so every row in this section shares that styling.
        cell = new()
        {
            Value = Trade.Common.Resources.AccumulateBonus,
        };
        cells.Add(cell);
        cell = new()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.AccumulatedBonus,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells =
        [
            new CashierShiftBigRowCell { Value = Trade.Common.Resources.AddedBonus, }
        ];
        cell = new()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.AddedBonus,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells =
        [
            new CashierShiftBigRowCell { Value = Trade.Common.Resources.Cancelled, }
        ];
        cell = new()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.Calcelled,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);
        cells =
        [
            new CashierShiftBigRowCell { Value = Trade.Common.Resources.Postponed, }
        ];
        cell = new()
        {
            ValueStyle = AsRepColStyle.CurrencyStyle,
            Value = _cashierShiftReport.Postponed,
        };
        cells.Add(cell);
        this.ReportPanel.AddTableSpanRow(tableName, cells, AsRepRowStyle.CaptionRow);

        // Spacer row after the section, using empty strings.
        var rowValues = new List<object>
        {
            "",
            ""
        };
        this.ReportPanel.AddTableRow(tableName, rowValues);
    }

    /// <summary>
    /// Caption cell style shared by the section rows: bold, left-aligned, two points above the base
    /// font size, and tinted with the same light green as the title row unless the dark theme is
    /// active.
    /// </summary>
    private class CashierShiftBigRowCell : AsRepRowCell
    {
        public CashierShiftBigRowCell()
        {
            var backGroundColor = Color.FromRgb(226, 239, 219);
            this.FontWeight = FontWeights.Bold;
            if (!Settings.IsDarkTheme)
                this.BackGround = backGroundColor;
            this.Alignment = TextAlignment.Left;
            this.FontSize = (int)(Settings.GetFontSize() + 2);
        }
    }

    /// <summary>
    /// Parameter dialog for the report; it also handles printing or saving the shift document when
    /// a template or the Print flag asks for it.
    /// </summary>
    public class CashierShiftReportDialog : DialogWindow
    {
        private DropDownControl _cashDesk;
        private DropDownControl _cashierShiftNumber;
        private readonly CashierShiftReportViewer _reportViewer;
        private DropDownControl _template;
        private CheckEditExt _print;
        /// <summary>
        /// Number of print templates for this document type: 0 leaves no template, 1 selects it
        /// silently, and more than 1 adds a template drop-down.
        /// </summary>
        private int _reportCount;

        public CashierShiftReportDialog(CashierShiftReportViewer report) : base(null)
        {
            _reportViewer = report;
            Caption = _reportViewer.Caption();
            Name = _reportViewer.Name;
            HelpId = _reportViewer.HelpId;
            // Any screen mode other than keyboard counts as touch mode, which later enlarges the
            // OK and Cancel buttons.
            TouchMode = CashierDisplayInfo.GetInstance().TouchMode != POSScreenModesSE.Keyboard.Value;
        }

        internal bool MyShowDialog(bool useParamValues, bool isRefreshMode)
        {
            // The store-values button and the cash desk drop-down share one horizontal group; the
            // button is left out in refresh mode.
            var group = AddHorizontalLayoutGroup();
            if (!isRefreshMode)
            {
                AddStoreValuesButton(group);
            }
            _cashDesk = AddDropDownControl(group,
                "CashDesk", CommonResources.Cash,
                new Cashes());
            // The shift list starts unfiltered by desk (an empty desk code) until the cash desk
            // handler rebinds it.
            _cashierShiftNumber = AddDropDownControl("CashierShiftNumber", Trade.Common.Resources.CashierShift,
                new CashierShift(""));
            // The handler is attached before Code is assigned, so if that assignment raises
            // EditValueChanged the shift list is filtered for the initial desk.
            _cashDesk.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CashDesk_EditValueChanged).Handler;
            var value = Trade.Common.Parameters.ParametersExtensions.DefaultCash(Settings.ParametersService);
            _cashDesk.Code = useParamValues ? _reportViewer.CashDesk : value;
            // Without parameter values, the default desk is used and its currently open shift
            // number is fetched through the trade client.
            _cashierShiftNumber.Code = useParamValues ? _reportViewer.ShiftNumber : TradeSettings.CreateTradeClient().CommonServices.GetOpenCashierShiftNumberByCashDesk(value);
            var template = string.Empty;
            // The document-type code is parsed as a short from the smart enum's Value; the
            // template drop-down below is built from the same code.
            var templates = Settings.CoreCacheService.Template.GetTemplates(short.Parse(PrintTemplateDocumentTypeSE.CashierShiftReport.Value));
            _reportCount = templates.Count;
            // With exactly one template its name is used without asking; with none, template stays
            // empty.
            if (_reportCount == 1)
            {
                template = templates[0].Name;
            }
            else
                if (_reportCount > 1)
            {
                _template = AddDropDownControl("Template", CommonResources.PrintTemplate,
                    new Template(short.Parse(PrintTemplateDocumentTypeSE.CashierShiftReport.Value)), false, false, true, true);
            }
            // The Print check box starts checked.
            _print = AddBooleanControl("Print", CommonResources.Print, true);
            if (TouchMode)
            {
                _cancelButton.Height = 40.0;
                _okButton.Height = 40.0;
            }

            // Validation runs when the user confirms; an ASException thrown there keeps the dialog
            // open.
            WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(CashierShiftReportDialogValidation).Handler;
            if (ShowDialog().Value)
            {
                // Codes are trimmed before being stored in the viewer's parameters.
                _reportViewer.CashDesk = _cashDesk.Code.Trim();
                _reportViewer.ShiftNumber = _cashierShiftNumber.Code.Trim();
                var cashierShiftRowKey = new CashierShiftCacheRow.RowKey
                {
                    CashDeskCode = _reportViewer.CashDesk,
                    ShiftNumber = _reportViewer.ShiftNumber,
                };
                var cashierShiftRow = TradeSettings.TradeCacheService.CashierShift.GetItem(cashierShiftRowKey);
                // Only with several templates does the drop-down exist, so only then is the choice
                // read from it.
                if (_reportCount > 1)
                {
                    template = _template.Code;
                }

                var print = _print.IsChecked.Value;
                // Printing or saving replaces showing the report: with one template the name is
                // non-empty, so even with Print unchecked the document is saved and false is
                // returned. True is returned only when Print is unchecked and no template applies.
                if (print || !string.IsNullOrWhiteSpace(template))
                {
                    var printingDocument = new Trade.Common.Models.PrintableElements.CashierShiftReport
                    {
                        Caption = CommonResources.Print,
                        CashierShiftRow = cashierShiftRow
                    };
                    // Print opens a preview aimed at the check printer's name; otherwise the
                    // document goes through Save mode with the chosen template.
                    if (print)
                        Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(printingDocument, PrintMode.PrintPreview, template, CheckPrinterInfo.GetInstance().CheckPrinterName);
                    else
                        Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(printingDocument, PrintMode.Save, template);
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebinds the shift drop-down to the selected cash desk: a blank desk resets it to the
        /// empty-desk view, and a new list is built only when the code differs from the old value.
        /// </summary>
        private void CashDesk_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_cashDesk.Code))
                _cashierShiftNumber.DataView = new CashierShift("");
            else
            {
                if (Convert.ToString(e.OldValue) != _cashDesk.Code)
                    _cashierShiftNumber.DataView = new CashierShift(_cashDesk.Code.Trim());
            }
        }
        /// <summary>
        /// Both checks apply only when Print is checked: there must be at least one template, and
        /// when several exist one must be chosen in the drop-down.
        /// </summary>
        private void CashierShiftReportDialogValidation(object sender, DialogWindowValidationArgs e)
        {
            if (_print.IsChecked.Value && _reportCount == 0)
                throw new ASException(CommonResources.PrintTemplateNotFound);
            if (_print.IsChecked.Value && _reportCount > 1 && string.IsNullOrWhiteSpace(_template.Code))
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.PrintTemplate));
        }
    }
}
