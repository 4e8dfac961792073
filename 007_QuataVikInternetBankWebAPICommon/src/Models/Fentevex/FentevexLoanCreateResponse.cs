/*
 * Carries one identifier, kept as a string rather than a Guid.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Fentevex
{
    public class FentevexLoanCreateResponse
    {

        private string _Id;

        public string Id { get => _Id; set => _Id = value; }
    }
}
