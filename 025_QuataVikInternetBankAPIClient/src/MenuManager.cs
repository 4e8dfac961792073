/*
 * Fetches the menu item list with one asynchronous GET through the shared Client.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient;

public class MenuManager : BaseManager
{
    /// <summary>
    /// Unlike most managers here, this constructor is public.
    /// </summary>
    public MenuManager(Client client) : base(client) {}

    public async Task<List<MenuItem>> GetMenuItems()
    {
        return await client.GetAsync<List<MenuItem>>("menu", true);
    }
}
