/*
 * Describes a product to create or update through DiscountRoutes.ProductsSynchronization, with
 * unit, price, caption and group data, where Caption pairs a Language with a Value. Hash and
 * VariantID have the same types as VariantHash.Hash and VariantHash.ID.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.Discount
{
    public class ProductCreateRequest
    {
        public String Code { get; set; }
        public String VariantCode { get; set; }
        public Int32 VariantID { get; set; }
        public String Type { get; set; }
        public String UnitCode { get; set; }
        public String UnitName { get; set; }
        public String AltUnitCode { get; set; }
        public String AltUnitName { get; set; }
        public Decimal Coeff { get; set; }
        /// <summary>
        /// Captions and GroupCaptions have no initializer, so both start null until the caller
        /// fills them.
        /// </summary>
        public List<Caption> Captions { get; set; }
        public Boolean IsWeigth { get; set; }
        public String GroupCode { get; set; }
        public List<Caption> GroupCaptions { get; set; }
        public String Description { get; set; }
        public String AdditionalDescription1 { get; set; }
        public String AdditionalDescription2 { get; set; }
        public String Producer { get; set; }
        public String Country { get; set; }
        public Decimal DiscountPercent { get; set; }
        public Decimal RegularPrice { get; set; }
        public Decimal DiscountedPrice { get; set; }
        public Decimal RegularAltUnitPrice { get; set; }
        public Decimal DiscountedAltUnitPrice { get; set; }
        public Decimal Quantity { get; set; }
        public Int64 Hash { get; set; }
        /// <summary>
        /// IsHidden travels with each product here, while DiscountRoutes.MakeHidden sends a bare
        /// list of integers.
        /// </summary>
        public Boolean IsHidden { get; set; }
    }

    public class Caption
    {
        public String Language { get; set; }
        public String Value { get; set; }
    }
}
