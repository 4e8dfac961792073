/*
 * Looks up compulsory enforcement data for a person by posting their identification document
 * number, then unwrapping the ResponseResult that comes back.
 */
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient
{
    public class CompulsoryEnforcementManager : BaseManager
    {
        internal CompulsoryEnforcementManager(Client client) : base(client) { }

        public async Task<CompulsoryEnforcement> GetCompulsoryEnforcementAsync(string identificationDocumentNumber)
        {
            // The document number travels in the POST body rather than in the URL, and it is
            // copied unchecked.
            CompulsoryEnforcementParams compulsoryEnforcementParams = new CompulsoryEnforcementParams
            {
                IdentificationDocumentNumber = identificationDocumentNumber
            };

            return (await client.PostAsync<Core.ResponseResult<CompulsoryEnforcement>>("compulsoryEnforcements", true, null, null,
                compulsoryEnforcementParams)).Value;
        }
    }
}
