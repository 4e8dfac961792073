/*
 * Department section of an ECR check: type, code, name, sum, VAT sum and the item rows.
 */
using QuataVik.SME.Common.Models;
using System.ComponentModel;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class ECRDepartmentInfo<T>
    {
        public CodeName Type { get; set; } = new();
        public string? Code { get; set; }
        public string? Name { get; set; }
        public decimal Summ { get; set; }
        public decimal SummaVAT { get; set; }
        /// <summary>
        /// BindingList raises ListChanged on add and remove, so bound views follow the item rows.
        /// </summary>
        public BindingList<T> ItemList { get; set; } = new();
    }
}
