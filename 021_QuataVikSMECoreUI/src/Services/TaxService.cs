/*
 * Holds a client for the tax service and two static flags shared by all instances. The credential
 * overload of Authenticate always replaces Client. The parameterless overload creates a client
 * only when none exists yet.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Services
{
    public class TaxService
    {

		public QuataVik.TaxService.TaxServiceClient Client { get; private set; }
		public static bool AuthenticationCompleted { get; set; }
        public static bool AuthenticateWithLoginWindow { get; set; }

        public void Authenticate(string tin, string login, string password)
        {
            // ConfigHelper.EInvoicingConnectToTest is passed through to the client to choose its
            // target.
            Client = new QuataVik.TaxService.TaxServiceClient(tin, login, password, ConfigHelper.EInvoicingConnectToTest);
        }

        public void Authenticate()
        {
            if (Client == null)
            {                
                    Client = new QuataVik.TaxService.TaxServiceClient();
            }
        }

        public void Dispose()
        {
            Client?.Dispose();
        }
    }
}
