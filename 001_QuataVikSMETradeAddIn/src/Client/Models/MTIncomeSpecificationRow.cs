using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// Line row of MTIncome, MTIncomeRetail and MTIncomeBase, COM-visible so scripts can fill what
/// AddRow returns; the fields are those of the server's income row that a script sets.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeSpecificationRow
{
    public string MTCode { get; set; } = string.Empty;
    public string UnitCode { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Discount { get; set; }
    public decimal DiscountPrice { get; set; }
    public decimal Summa { get; set; }
    public decimal ExtraPercent { get; set; }
    public decimal SalePrice { get; set; }
    public decimal SaleSumma { get; set; }
    public bool? VAT { get; set; }
    public DateTime? UseLife { get; set; }
    public string Country { get; set; } = string.Empty;
    public string Producer { get; set; } = string.Empty;
    public string Property1 { get; set; } = string.Empty;
    public string Property2 { get; set; } = string.Empty;
    public string RowDescription { get; set; } = string.Empty;
}

/// <summary>
/// Line row of MTIncomeRem (opening stock), with its storage and currency amounts.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeRemSpecificationRow
{
    public string Storage { get; set; } = string.Empty;
    public string MTCode { get; set; } = string.Empty;
    public string UnitCode { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Summa { get; set; }
    public decimal CurrPrice { get; set; }
    public decimal CurrSumma { get; set; }
    public decimal SalePrice { get; set; }
    public decimal SaleSumma { get; set; }
    public bool VAT { get; set; }
    public decimal VATPrice { get; set; }
    public decimal VATSumma { get; set; }
    public DateTime? UseLife { get; set; }
    public string Country { get; set; } = string.Empty;
    public string Producer { get; set; } = string.Empty;
    public string Property1 { get; set; } = string.Empty;
    public string Property2 { get; set; } = string.Empty;
}
