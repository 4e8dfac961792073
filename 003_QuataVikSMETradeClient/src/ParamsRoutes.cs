using QuataVik.SME.Trade.Client.Models;
using System.Net.Http;
using System.Text;

namespace QuataVik.SME.Trade.Client;

/// <summary>
/// Read-only settings routes under the Params controller; none of them takes query arguments.
/// </summary>
public class ParamsRoutes
{
    private readonly TradeClient client;

    internal ParamsRoutes(TradeClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// Возвращает настройки компании
    /// </summary>
    /// <returns>Объект, содержащий настройки компании</returns>
    public Task<CompanyDetails> CompanyDetails(CancellationToken cancellationToken)
    {
        // Called without a query, so the URL is the bare path.
        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Params/CompanyDetails");
        return client.ExecuteAsync<CompanyDetails>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }


    /// <summary>
    /// Возвращает общие параметры из БД
    /// </summary>
    /// <returns>Объект, содержащий общие параметры</returns>
    public Task<GeneralParams> GeneralParams(CancellationToken cancellationToken)
    {
        // Every method returns the Task straight from the client, so failures surface when the
        // caller awaits it.
        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Params/GeneralParams");
        return client.ExecuteAsync<GeneralParams>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }


    /// <summary>
    /// Возвращает общие параметры работы пользователей из БД
    /// </summary>
    /// <returns>Объект, содержащий общие параметры</returns>
    public Task<UsersGeneralOptions> UsersGeneralOptions(CancellationToken cancellationToken)
    {
        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Params/UsersGeneralOptions");
        return client.ExecuteAsync<UsersGeneralOptions>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }


    /// <summary>
    /// Возвращает настройки ограничения работы пользователей из БД
    /// </summary>
    /// <returns>Объект, содержащий настройки ограничения работы пользователей</returns>
    public Task<UsersWorkRestrictions> UsersWorkRestrictions(CancellationToken cancellationToken)
    {
        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Params/UsersWorkRestrictions");
        return client.ExecuteAsync<UsersWorkRestrictions>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }
}
