/*
 * Describes a goods item as a COM-visible exchange record. Text attributes default to empty
 * strings, while most numeric and flag attributes are nullable so a record can leave them unset.
 * Two lists carry the item's extra quantity units and its bar codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;

[ComVisible(true)]
[Guid("DEA76DA0-DAF8-4A34-8D11-4D138AC94CF2")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class Goods : ExchangeBase
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string LongName { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public string Group { get; set; } = string.Empty;
    public string SubstituteItemsGroup { get; set; } = string.Empty;
    public string MainSupplier { get; set; } = string.Empty;
    public string CPACode { get; set; } = string.Empty;
    public string Unit { get; set; } = string.Empty;
    public string AltUnit { get; set; } = string.Empty;
    public string ExpMethod { get; set; } = string.Empty;
    /// <summary>
    /// Nullable flags and numbers start as null, which stays distinct from false or zero. A reader
    /// must check HasValue before reading Value, or the read throws InvalidOperationException.
    /// </summary>
    public bool? ShowInPriceList { get; set; }
    public decimal? MinQTY { get; set; }
    public decimal? MaxQTY { get; set; }
    public decimal? Extra { get; set; }
    public decimal? Bonus { get; set; }
    public bool? IgnoreBonus { get; set; }
    public decimal? Point { get; set; }
    public decimal? Coeff { get; set; }
    public decimal? Discount { get; set; }
    public string Description { get; set; } = string.Empty;
    public string Country { get; set; } = string.Empty;
    public string Producer { get; set; } = string.Empty;
    public int? PLUCode { get; set; }
    public string Property1 { get; set; } = string.Empty;
    public string Property2 { get; set; } = string.Empty;
    public string BarCode { get; set; } = string.Empty;
    public string ExternalCode { get; set; } = string.Empty;
    public string Image { get; set; } = string.Empty;
    public bool? VAT { get; set; }
    public bool? IsWeight { get; set; }
    public bool? CheckMarking { get; set; }
    /// <summary>
    /// LabelUnit has no initializer, so it starts as null, unlike the strings around it.
    /// </summary>
    public string LabelUnit { get; set; }
    public decimal? LabelCoeff { get; set; }
    public decimal? EnvironmentalFeePercent { get; set; }
    public string CaptionEN { get; set; } = string.Empty;
    public string CaptionRU { get; set; } = string.Empty;
    public string AdditionalDescr1 { get; set; } = string.Empty;
    public string AdditionalDescr2 { get; set; } = string.Empty;
    /// <summary>
    /// GoodQuantityUnits and GoodBarCodes are public fields rather than properties, and they start
    /// as null. Nothing here creates them, so callers must assign a list before adding to it.
    /// </summary>
    public List<QuantityUnitPart> GoodQuantityUnits;
    public List<MTBarCode> GoodBarCodes;
}
