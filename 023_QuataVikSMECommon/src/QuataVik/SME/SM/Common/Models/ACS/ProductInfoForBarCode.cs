/*
 * Holds a product's Code, Name and CPACode strings, filled either by the three-argument
 * constructor or by setting properties after the empty one.
 */
namespace QuataVik.SME.SM.Common.Models.ACS
{
    public class ProductInfoForBarCode
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string CPACode { get; set; }
        /// <summary>
        /// Leaves all three properties null until they are assigned.
        /// </summary>
        public ProductInfoForBarCode()
        {   
        }
        public ProductInfoForBarCode(string code, string name, string cpaCode)
        {
            Code= code;
            Name= name;
            CPACode= cpaCode;
        }

    }
}
