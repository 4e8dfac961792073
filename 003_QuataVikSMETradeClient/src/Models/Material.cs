/*
 * Plain data for one material: identity, captions, group, units, codes, pricing figures, quantity
 * limits and text fields, with no behaviour. The group is held both as an MTGroup object and as
 * the MTGroupPath string, and nothing here ties the two together. Decimal properties start at 0,
 * bools at false and strings at null.
 */
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Material
    {
        /// <summary>
        /// Int32 is the same type as the int used for MTID in MaterialShort.
        /// </summary>
        public Int32 MTID { get; set; }
        public string MTCode { get; set; }
        public string Caption { get; set; }
        public string FullCaption { get; set; }
        public MTGroup MTGroup { get; set; }
        public string MTGroupPath { get; set; }
        public string Unit { get; set; }
        public string UnitBrief { get; set; }
        public string AltUnit { get; set; }
        public string AltUnitBrief { get; set; }
        public string BarCode { get; set; }
        public string CPACode { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string ExternalCode { get; set; }
        public bool ShowInPriceList { get; set; }
        public string ExpenseMethod { get; set; }
        public bool VAT { get; set; }
        public Decimal EcoFeeRate { get; set; }
        public string Producer { get; set; }
        public string Country { get; set; }
        public string Property1 { get; set; }
        public string Property2 { get; set; }
        public string SubstituteItemsGroup { get; set; }
        public bool IsWeight { get; set; }
        public Decimal Coeff { get; set; }
        public Decimal Extra { get; set; }
        public Decimal Bonus { get; set; }
        public Decimal Point { get; set; }
        public Decimal Discount { get; set; }
        /// <summary>
        /// Nullable, unlike the other numeric properties, so a material may have no PLU code.
        /// </summary>
        public Int32? PLUCode { get; set; }
        /// <summary>
        /// Both quantity limits stay 0 until set.
        /// </summary>
        public Decimal MinQty { get; set; }
        public Decimal MaxQty { get; set; }
        public string Body { get; set; }
        public string CaptionEn { get; set; }
        public string CaptionRu { get; set; }
        public string AdditionalDescr1 { get; set; }
        public string AdditionalDescr2 { get; set; }
        public bool ImageExists { get; set; }
    }
}
