/*
 * Fetches the country list, either blocking or asynchronously, as a plain List<Country> with no
 * ResponseResult wrapper.
 */
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient
{
    public class CountryManager : BaseManager
    {
        internal CountryManager(Client client) : base(client) { }

        public List<Country> GetCountries() =>
            client.Get<List<Country>>("countries", true, null, null);

        public async Task<List<Country>> GetCountriesAsync() =>
            await client.GetAsync<List<Country>>("countries", true, null, null);
    }
}
