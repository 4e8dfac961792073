/*
 * Fetches a pension statement with one authorized GET through the client passed to the base class.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient
{
    public class PensionStatementManager : BaseManager
    {
        public PensionStatementManager(Client client) : base(client) { }

        public async Task<PensionStatement> GetPensionStatementAsync()
        {
            // True fills the client's requireAuthorization parameter, as it does in the other
            // managers' calls.
            return await client.GetAsync<PensionStatement>($"pensionStatement", true);
        }

    }
}
