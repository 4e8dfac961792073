/*
 * Holds the Client reference that managers such as AccountManager send requests through.
 */
namespace QuataVik.InternetBank.APIClient
{
    public abstract class BaseManager
    {
        protected Client client;

        protected BaseManager(Client client)
        {
            this.client = client;
        }
    }
}
