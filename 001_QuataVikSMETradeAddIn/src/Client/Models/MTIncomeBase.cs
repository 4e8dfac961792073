/*
 * Groups the income document models: the shared MTIncomeBase header, MTIncomeRetail built on it,
 * the MTIncomeImport document with customs fields and its own row type, and the MTIncomeRem
 * document. Each document keeps its lines in a Specification list that starts as null. That list
 * is filled through an AddRow method, which creates it on first use and returns the new row for
 * in-place editing. MTIncomeImport and MTIncomeRem stand alone on ExchangeBase rather than sharing
 * MTIncomeBase, so a header change must be made in each class separately.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

/// <summary>
/// MTIncomeRetail adds nothing but AddRow to MTIncomeBase, so it shares every header property with
/// MTIncome; only its COM Guid sets it apart.
/// </summary>
[ComVisible(true)]
[Guid("D2BF95AC-EDEF-47B6-B078-5B0FDCCC5E8E")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeRetail : MTIncomeBase
{
    /// <summary>
    /// Uses the same lazy pattern as the other documents: a null Specification is replaced by an
    /// empty list before the new row is appended and returned.
    /// </summary>
    public MTIncomeSpecificationRow AddRow()
    {
        if (Specification == null)
        {
            Specification = new List<MTIncomeSpecificationRow>();
        }
        var row = new MTIncomeSpecificationRow();
        Specification.Add(row);
        return row;
    }
}

/// <summary>
/// Import rows add customs and VAT amounts to the usual quantity, price and amount. UseFulLife is
/// nullable, so a missing date stays null instead of reading as DateTime.MinValue.
/// </summary>
[ComVisible(true)]
[Guid("EB601FA1-4EC5-4FA0-BE60-CEE03FE41B3E")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeImportSpecificationRow
{
    public string Code { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public string Unit { get; set; } = string.Empty;
    public decimal Price { get; set; }
    public decimal Amount { get; set; }
    public string Country { get; set; } = string.Empty;
    public string Producer { get; set; } = string.Empty;
    public string Property1 { get; set; } = string.Empty;
    public string Property2 { get; set; } = string.Empty;
    public bool VAT { get; set; }
    public decimal CustomAmount { get; set; }
    public decimal CustomPercent { get; set; }
    public decimal CustomDutyAmount { get; set; }
    public decimal VATAmount { get; set; }
    public string RowDescription { get; set; } = string.Empty;
    public DateTime? UseFulLife { get; set; }
    /// <summary>
    /// UnitList is not initialized and remains null unless set.
    /// </summary>
    public List<QuantityUnitPart> UnitList { get; set; }
}

/// <summary>
/// MTIncomeImport derives straight from ExchangeBase, so it does not inherit MTIncomeBase's
/// properties. Fields with the same names here are separate declarations.
/// </summary>
[ComVisible(true)]
[Guid("2F3DAA2C-7EEE-4FEB-ABC5-26F2C9FCD504")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeImport : ExchangeBase
{
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string CurrencyCode { get; set; } = string.Empty;
    public decimal CurrencyExchangeRate { get; set; }
    public decimal CurrencyExchangeBase { get; set; }
    public string PriceType { get; set; } = string.Empty;
    public string PartnerCode { get; set; } = string.Empty;
    public string Contract { get; set; } = string.Empty;
    public decimal PartnerAmount { get; set; }
    public string CustomPartnerCode { get; set; } = string.Empty;
    public string CustomContract { get; set; } = string.Empty;
    public decimal CustomPartnerAmount { get; set; }
    public decimal CustomFeeAmount { get; set; }
    public string InvoiceNumber { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public string Trust { get; set; } = string.Empty;
    public string Mediator { get; set; } = string.Empty;
    public string Machine { get; set; } = string.Empty;
    public string ChiefAccountant { get; set; } = string.Empty;
    public string Allower { get; set; } = string.Empty;
    public string Response { get; set; } = string.Empty;
    public string ISN { get; set; } = string.Empty;
    public List<MTIncomeImportSpecificationRow> Specification { get; set; }

    /// <summary>
    /// Appends to its own Specification of import rows, creating that list on first use.
    /// </summary>
    public MTIncomeImportSpecificationRow AddRow()
    {
        if (Specification == null)
        {
            Specification = new List<MTIncomeImportSpecificationRow>();
        }
        var row = new MTIncomeImportSpecificationRow();
        Specification.Add(row);
        return row;
    }
}

/// <summary>
/// Request parameters carrying only a ByPrice flag; this class has no COM attributes.
/// </summary>
public class MTIncomeImportRequestParams
{
    public bool ByPrice { get; set; }
}

/// <summary>
/// MTIncomeRem keeps a short header and its own row type, again built through the lazy AddRow
/// below.
/// </summary>
[ComVisible(true)]
[Guid("8909FC97-8537-4814-A230-73DA9B815000")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncomeRem : ExchangeBase
{
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string PartnerCode { get; set; } = string.Empty;
    public string Contract { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public List<MTIncomeRemSpecificationRow> Specification { get; set; }

    public MTIncomeRemSpecificationRow AddRow()
    {
        if (Specification == null)
        {
            Specification = new List<MTIncomeRemSpecificationRow>();
        }
        var row = new MTIncomeRemSpecificationRow();
        Specification.Add(row);
        return row;
    }
}

/// <summary>
/// The shared base is ComVisible but declares no Guid or ClassInterface here, unlike the derived
/// documents. It also has no AddRow, leaving row creation to subclasses.
/// </summary>
[ComVisible(true)]
public class MTIncomeBase : ExchangeBase
{
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string CurrencyCode { get; set; } = string.Empty;
    public decimal CurrencyExchangeRate { get; set; }
    public decimal CurrencyExchangeBase { get; set; }
    public string VATType { get; set; } = string.Empty;
    public bool IncludeVATInCost { get; set; }
    public string PriceType { get; set; } = string.Empty;
    public string PartnerCode { get; set; } = string.Empty;
    public string Contract { get; set; } = string.Empty;
    public decimal PartnerAmount { get; set; }
    /// <summary>
    /// InvoiceDate is nullable while DocumentDate is not. An unset invoice date stays null, but an
    /// unset document date reads as DateTime.MinValue.
    /// </summary>
    public DateTime? InvoiceDate { get; set; }
    public string InvoiceNumber { get; set; } = string.Empty;
    public decimal DiscountPercent { get; set; }
    public string Comment { get; set; } = string.Empty;
    public string BaseISN { get; set; } = string.Empty;
    public string Trust { get; set; } = string.Empty;
    public string Mediator { get; set; } = string.Empty;
    public string MediatorCaption { get; set; } = string.Empty;
    public string Machine { get; set; } = string.Empty;
    public string ChiefAccountant { get; set; } = string.Empty;
    public string Allower { get; set; } = string.Empty;
    public string Response { get; set; } = string.Empty;
    public string ISN { get; set; } = string.Empty;
    public List<MTIncomeSpecificationRow> Specification { get; set; }
}
