/*
 * Adds optional overdraft data to Account.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AccountDetails: Account
    {
        /// <summary>
        /// The property is left out of the JSON when it is null, rather than written as null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AccountOverdraftInfo OverdraftInfo { get => _OverdraftInfo; set => _OverdraftInfo = value; }
        private AccountOverdraftInfo _OverdraftInfo;
    }
}
