/*
 * Models an expense document for COM clients. MTExpense holds the header and a Specification list
 * of MTExpenseSpecificationRow items, which AddRow creates on demand. Each row carries an item
 * code, unit, quantity, price and amount, plus its own UnitList.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

[ComVisible(true)]
[Guid("5D164512-5F40-460B-B00D-1A840240550A")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTExpenseSpecificationRow
{
    public string MTCode { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Amount { get; set; }
    public string PartyMethod { get; set; } = string.Empty;
    /// <summary>
    /// UnitList has no initializer and stays null until a caller assigns it.
    /// </summary>
    public List<QuantityUnitPart> UnitList { get; set; }
}

[ComVisible(true)]
[Guid("DCAE47D7-AB4B-4140-81B2-AECB72B7F7D1")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTExpense : ExchangeBase
{
    public DateTime DocumentDate { get; set; }
    public string DocumentNumber { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public string Storage { get; set; } = string.Empty;
    public string Trust { get; set; } = string.Empty;
    public string Mediator { get; set; } = string.Empty;
    public string Machine { get; set; } = string.Empty;
    public string ChiefAccountant { get; set; } = string.Empty;
    public string Allower { get; set; } = string.Empty;
    public string Demand { get; set; } = string.Empty;
    public string BaseISN { get; set; } = string.Empty;
    public string ISN { get; set; } = string.Empty;

    /// <summary>
    /// The data-member attribute marks Specification as optional and gives it position 11 for
    /// serializers that honour such attributes.
    /// </summary>
    [DataMemberAttribute(IsRequired = false, Order = 11)]
    public List<MTExpenseSpecificationRow> Specification { get; set; }

    /// <summary>
    /// Creates Specification if it is still null, then appends and returns a new row so the caller
    /// can fill it in place.
    /// </summary>
    public MTExpenseSpecificationRow AddRow()
    {
        if (this.Specification == null)
        {
            this.Specification = new List<MTExpenseSpecificationRow>();
        }
        MTExpenseSpecificationRow row = new MTExpenseSpecificationRow();
        this.Specification.Add(row);
        return row;
    }
}
