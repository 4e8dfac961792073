/*
 * Product record returned by the united-product lookups in DirectoryRoutes; IsVatTaxable is
 * nullable, unlike IsPopular and IsQuantitative, so it can hold no value.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class UnitedProduct
    {
        public String Name { get; set; }
        public String FullName { get; set; }
        public String Barcode { get; set; }
        public String Classifier { get; set; }
        public Boolean IsPopular { get; set; }
        public Boolean IsQuantitative { get; set; }
        public Boolean? IsVatTaxable { get; set; }
        public String Description { get; set; }
    }
}
