/*
 * Access-secret record used by DiscountRoutes to create, update and list secrets; Expiration and
 * Accepted may be null, while CreationDate always holds a value.
 */
using System;

namespace QuataVik.Cloud.Client.Discount
{
    public class AppSecret
    {
        public Guid AppId { get; set; }
        public String Secret { get; set; }
        public Int16 PartId { get; set; }
        public String Description { get; set; }
        public Boolean IsEnabled { get; set; }
        public String ProductsAccess { get; set; }
        public DateTime? Expiration { get; set; }
        public DateTime? Accepted { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
