/*
 * Wraps the password endpoints: one posts a ChangePassword model to "password/change", the other
 * reads a policy hint.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient
{
    public class PasswordManager: BaseManager
    {
        internal PasswordManager(Client client): base(client)
        {
        }

        public async Task ChangePasswordAsync(ChangePassword changePassword)
        {
            await client.PostAsync("password/change", true, null, null, changePassword);
        }

        public async Task<string> GetPasswordPolicyHintAsync()
        {
            // Uses the untyped GetAsync overload, whose string result is returned directly.
            return await client.GetAsync("password/policyHint");
        }
    }
}
