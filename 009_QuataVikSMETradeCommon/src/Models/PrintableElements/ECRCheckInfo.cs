/*
 * ECR check info split into a department with VAT and one without, each starting as an empty
 * instance.
 */
namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class ECRCheckInfo<T> : ECRReceiptResponseInfo
    {
        public ECRDepartmentInfo<T> ECRDepWithVAT { get; set; } = new();
        public ECRDepartmentInfo<T> ECRDepWithOutVAT { get; set; } = new();
    }
}
