/*
 * Product row holding barcode, names, CPA code and caption, description, and weight and VAT flags,
 * on top of ExtendableRow; it contains no logic.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Client.Models.b2b
{
    public class b2bUnitedProductRowBase : ExtendableRow
    {
        public string Barcode { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string CPACode { get; set; }
        public string CPACaption { get; set; }
        public string Description { get; set; }
        public bool IsWeight { get; set; }
        public bool IsVatTaxable { get; set; }
    }
}
