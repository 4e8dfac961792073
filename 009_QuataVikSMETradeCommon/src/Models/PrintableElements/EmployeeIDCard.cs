/*
 * Printable employee ID cards: a caption, the employee cache rows, and prefix and suffix strings.
 */
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class EmployeeIDCard : PrintableElement
    {
        public string? Caption { get; set; }
        public List<EmployeeCacheRow>? EmployeeList { get; set; }
        public string? Prefix { get; set; }
        public string? Suffix { get; set; }
    }
}
