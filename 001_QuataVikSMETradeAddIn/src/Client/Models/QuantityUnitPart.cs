using System;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// A goods' quantity unit: imported on its own (ImportQntUnits, EditQntUnit) and listed in the
/// documents' UnitList. Image is the picture as Base64 text.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class QuantityUnitPart : ExchangeBase
{
    public string GoodsCode { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public decimal Coef { get; set; }
    public bool IsAltUnit { get; set; }
    public string Image { get; set; }
}

/// <summary>
/// A goods' price of one price type, unit and currency from a date on (ImportPrices).
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class Prices : ExchangeBase
{
    public string PriceType { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public DateTime Date { get; set; }
    public string CurrencyCode { get; set; } = string.Empty;
    public decimal Price { get; set; }
}
