using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;

namespace QuataVik.InternetBank.APIClient
{
    public class PurchasedSecurityManager : BaseManager
    {
        internal PurchasedSecurityManager(Client client) : base(client) { }

        /// <summary>
        /// Gets the list of purchased securities.
        /// </summary>
        /// <returns>List of <see cref="PurchasedSecurity"/></returns>
        public List<PurchasedSecurity> GetPurchasedSecurities() => client.Post<List<PurchasedSecurity>>("purchasedSecurities", true);

        /// <summary>
        /// Gets schedule rows of the purchased security by the given identifier.
        /// </summary>
        /// <returns>List of <see cref="PurchasedSecurityScheduleRow"/></returns>
        public List<PurchasedSecurityScheduleRow> GetPurchasedSecuritySchedule(int id) => client.Post<List<PurchasedSecurityScheduleRow>>("purchasedSecurities/schedule", true, postBody: new { Id = id });
    }
}
