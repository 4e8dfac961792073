/*
 * Extends AccountPayment with a single contract number, stored without validation or JSON
 * attributes.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DA : AccountPayment
    {
        private string _ContractNo;

        public DA()
        {
        }

        public string ContractNo { get => _ContractNo; set => _ContractNo = value; }
    }
}
