/*
 * VAT refund invoice model extending InvoiceBase. It holds supplier details, a source address
 * given as nullable region, community and residence Ids plus text parts, buyer details, a VAT
 * total and signing data, and items that add a classifier Id and a discount. Unlike the leasing
 * and service models it has no string-enum pairs; every property is a plain auto-property.
 */
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models.Invoices
{
    public class VatRefund : InvoiceBase
    {
        public string SupplierTin {  get; set; } = string.Empty;
        public string SupplierVatTin { get; set; } = string.Empty;
        public string SupplierName { get; set; } = string.Empty;
        public string SupplierAddress { get; set; } = string.Empty;
        public string SupplierAdditionalInfo { get; set; } = string.Empty;

        public Guid? SourceRegionId { get; set; }
        public Guid? SourceCommunityId { get; set; }
        public Guid? SourceResidenceId { get; set; }
        public string SourceRegion { get; set; } = string.Empty;
        public string SourceCommunity { get; set; } = string.Empty;
        public string SourceResidence { get; set; } = string.Empty;
        public string SourceStreet { get; set; } = string.Empty;
        public string SourceHouse { get; set; } = string.Empty;
        public string SourceApartment { get; set; } = string.Empty;
        public string SourceFullAddress { get; set; } = string.Empty;

        /// <summary>
        /// BuyerCountryId is a non-nullable Guid, so it reads Guid.Empty when never set, while the
        /// source place Ids above are nullable.
        /// </summary>
        public Guid BuyerCountryId { get; set; }
        public string BuyerFullName {  get; set; } = string.Empty;
        public string BuyerPassport { get; set; } = string.Empty;
        public string BuyerEmail { get; set; } = string.Empty;
        public string BuyerAddress { get; set; } = string.Empty;
        public string BuyerBank { get; set; } = string.Empty;
        public string BuyerAccNo { get; set; } = string.Empty;
        public decimal? TotalVatAmount { get; set; }
        public string SupplierCn { get; set; } = string.Empty;
        public string SupplierUser { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;

        public string Tin {  get; set; } = string.Empty;
        public Guid? SupplierSignId { get; set; }

        public class Item : ItemBase
        {
            /// <summary>
            /// Also non-nullable, so it reads Guid.Empty when absent. Discount is written and read
            /// through DiscountConverter.
            /// </summary>
            public Guid ClassifierId { get; set; }
            [JsonConverter(typeof(DiscountConverter))]
            public decimal? Discount { get; set; }
            public Item()
            {
            }
        }
        /// <summary>
        /// Null until assigned or deserialized.
        /// </summary>
        public List<Item> Items { get; set; } 
    }
}
