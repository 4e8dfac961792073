/*
 * Defines the line row used by MTBill's Specification, and a request-parameter class with one
 * ByPrice flag. The row combines item identity, quantity and price, discount, VAT and fee figures,
 * bonus amounts, and flags such as Deleted and Gift.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// MTBill.AddRow creates these rows with default values and returns the instance already stored in
/// the bill's list.
/// </summary>
[ComVisible(true)]
[Guid("7AE963F7-4155-4C0B-A13C-DE01051F54A5")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTInvoiceSpecificationRow
{
    public string ItemType { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string ItemCode { get; set; } = string.Empty;
    public string ItemName { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Discount { get; set; }
    public decimal DiscountPrice { get; set; }
    public decimal Amount { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal AmountWithoutVAT { get; set; }
    public decimal BeginAmount { get; set; }
    public decimal EnvironmentalFeePercent { get; set; }
    public decimal EnvironmentalFeeAmount { get; set; }
    public bool VAT { get; set; }
    public string DealType { get; set; } = string.Empty;
    public decimal UsedBonus { get; set; }
    public decimal AccumulatedBonus { get; set; }
    public string BarCode { get; set; } = string.Empty;
    public bool Deleted { get; set; }
    public string PartyMethod { get; set; } = string.Empty;
    public bool Gift { get; set; }
    public string RowDescription { get; set; } = string.Empty;
    /// <summary>
    /// UnitList starts as null, while the string properties start as empty strings.
    /// </summary>
    public List<QuantityUnitPart> UnitList { get; set; }
}

public class MTInvoiceRequestParams
{
    public bool ByPrice { get; set; }
}
