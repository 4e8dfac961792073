/*
 * Shows retail quantity and price rows for one item, storage and optional date, with columns taken
 * from the provider. The unit coefficient is passed to the provider together with the other
 * filters. Picking a row yields the quantity as the value and the price as the comment, both as
 * text.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using System;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Количество и цена из Розничной продажи
/// </summary>
public class MTRetailQtyAndPrice : DropDownView<MTRetailQtyAndPriceDataProvider.DataRow, MTRetailQtyAndPriceDataProvider.Param>
{
    public string MTCode { get; set; }
    public string Storage { get; set; }
    public DateOnly? Date { get; set; }
    public decimal UnitCoef { get; set; }

    public MTRetailQtyAndPrice(string mtCode, decimal unitCoef, string storage, DateOnly? date)
    {
        MTCode = mtCode;
        UnitCoef = unitCoef;
        Storage = storage;
        Date = date;
        DataProvider = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.MTCode = MTCode;
        ParametersProvider.Storage = Storage;
        ParametersProvider.Date = Date;
        ParametersProvider.UnitCoef = UnitCoef;
    }

    public override string HelpId => "Reports_MTRetailQtyAndPrice";

    /// <summary>
    /// An empty caption means the drop-down has no title text of its own.
    /// </summary>
    public override string Caption => string.Empty;

    public override short ValueMemberLength() => 20;

    /// <summary>
    /// Quantity and Price are turned into text with ToString, so the value and comment carry
    /// numbers rather than codes.
    /// </summary>
    public override string ValueMember(int index) => Data[index].Quantity.ToString();

    public override string CommentMember(int index) => Data[index].Price.ToString();
}
