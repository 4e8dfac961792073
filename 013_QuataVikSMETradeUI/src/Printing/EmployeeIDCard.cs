/*
 * Print model for a batch of employee ID cards. A caller fills List with one nested row per card,
 * and each row adds a bar code, employee and company details to the code and caption it inherits.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using System.ComponentModel;

namespace QuataVik.SME.Trade.UI.Printing
{
    public class EmployeeIDCard : TradeDocumentPrintWrapper
    {
        [PrintDataMember("List")]
        public BindingList<EmployeeIDCardRow> List { get; set; }

        public class EmployeeIDCardRow : CodeCaption
        {
            [PrintDataMember("BarCode")]
            public string BarCode { get; set; }

            [PrintDataMember("Employee")]
            public EmployeeInfo Employee { get; set; }

            [PrintDataMember("Company")]
            public CompanyRequisites Company { get; set; }

        }
    }
}
