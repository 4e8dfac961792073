/*
 * Holds the company's requisites for printed forms: name, addresses, contacts, tax and
 * registration codes, and manager and chief accountant details. The parameterless constructor
 * serves JSON deserialization, and the other copies each value from an IParametersService. Each
 * property carries a PrintDataMember name that can differ from the property name, such as
 * BusAddress published as BusinessAddresses.
 */
using System.Text.Json.Serialization;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Printing
{
    public class CompanyRequisites
    {
        [JsonConstructor]
        public CompanyRequisites()
        {
        }

        public CompanyRequisites(IParametersService parametersService)
        {
            // Every read uses ?., so a null service leaves all properties null instead of
            // throwing.
            Name = parametersService?.CompanyName();
            Address = parametersService?.CompanyAddress();
            BusAddress = parametersService?.CompanyBusinessAddress();
            PhoneNumber = parametersService?.PhoneNumber();
            Email = parametersService?.Email();
            TaxCode = parametersService?.TaxCode();
            StateRegNumber = parametersService?.StateRegister();
            ManagerName = parametersService?.ManagerName();
            ManagerPost = parametersService?.ManagerPost();
            ChiefAccountantFIO = parametersService?.ChiefAccountantName();
            ChiefAccountantPost = parametersService?.ChiefAccountantPost();
        }

        [PrintDataMember("Name")]
        public string Name { get; set; }

        [PrintDataMember("Address")]
        public string Address { get; set; }

        [PrintDataMember("BusinessAddresses")]
        public string BusAddress { get; set; }

        [PrintDataMember("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [PrintDataMember("Email")]
        public string Email { get; set; }

        [PrintDataMember("OptionsTaxCode")]
        public string TaxCode { get; set; }

        [PrintDataMember("OptionsStateRegister")]
        public string StateRegNumber { get; set; }

        [PrintDataMember("ManagerFIO")]
        public string ManagerName { get; set; }

        [PrintDataMember("ManagerPost")]
        public string ManagerPost { get; set; }

        [PrintDataMember("ChAccFIO")]
        public string ChiefAccountantFIO { get; set; }

        [PrintDataMember("AccountantPost")]
        public string ChiefAccountantPost { get; set; }

        /// <summary>
        /// The service-based constructor does not fill CashierFIO, so only the setter or
        /// deserialization gives it a value.
        /// </summary>
        [PrintDataMember("OptionCashierFIO")]
        public string CashierFIO { get; set; }
    }
}
