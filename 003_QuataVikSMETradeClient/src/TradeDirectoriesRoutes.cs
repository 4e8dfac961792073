/*
 * Provides typed read-only access to the server's reference directories, such as currencies,
 * partners, storages, materials, cashes, employees and discounts. Every async method follows the
 * same path: it builds a URL with the owning TradeClient's CreateURLBuilder, optionally attaching
 * a UrlQuery, turns it into a string and hands it to the client's ExecuteAsync as an HTTP GET,
 * returning that task unchanged. Most endpoints also have a synchronous twin that blocks on the
 * async method through AsyncHelper.RunSync. The class keeps no state of its own beyond the client
 * reference, so calls can be made in any order.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client;
public class TradeDirectoriesRoutes
{
    /// <summary>
    /// The only state; every request goes through this client, so base address handling and request
    /// execution live there, not here.
    /// </summary>
    private readonly TradeClient client;
    /// <summary>
    /// Internal, so code outside this assembly cannot create the class directly and only receives
    /// instances from the library's own code.
    /// </summary>
    internal TradeDirectoriesRoutes(TradeClient client) {
        this.client = client;
    }

    /// <summary>
    /// Synchronous wrappers pass no cancellation token, so the async call runs with the default
    /// token and cannot be cancelled from a blocking call.
    /// </summary>
    public List<Currency> GetCurrencies() => AsyncHelper.RunSync(()=>GetCurrenciesAsync());
    public Task<List<Currency>> GetCurrenciesAsync(CancellationToken cancellationToken = default) {
        // Currencies sit under /api/TradeDirectory while most endpoints here use /api/Directories,
        // so a copied line must keep the right prefix.
        var m_urlBuilder = client.CreateURLBuilder("/api/TradeDirectory/Currencies");
        return client.ExecuteAsync<List<Currency>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<PartnerGroup> GetPartnerGroups() => AsyncHelper.RunSync(()=>GetPartnerGroupsAsync());
    public Task<List<PartnerGroup>> GetPartnerGroupsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PartnerGroups");
        return client.ExecuteAsync<List<PartnerGroup>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<Partner> GetPartners (string partnerCode = "", string partnerType = "") => AsyncHelper.RunSync(()=>GetPartnersAsync(partnerCode, partnerType));
    public Task<List<Partner>> GetPartnersAsync(string partnerCode = "", string partnerType = "", CancellationToken cancellationToken = default) {
        // Query keys come from nameof on the async method's parameters, so renaming a parameter
        // silently changes the key sent to the server; for example, partnerCode "P1" is added
        // under the key "partnerCode".
        UrlQuery query = new UrlQuery()
            .Add(nameof(partnerCode), partnerCode)
            .Add(nameof(partnerType), partnerType);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Partners", query);
        return client.ExecuteAsync<List<Partner>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<QntUnit> GetQntUnits() => AsyncHelper.RunSync(()=>GetQntUnitsAsync());
    public Task<List<QntUnit>> GetQntUnitsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/QntUnits");
        return client.ExecuteAsync<List<QntUnit>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// The synchronous form exposes only storageCode, so checkUserAccess always takes its default
    /// of false here; callers needing the access check must use the async method.
    /// </summary>
    public List<Storage> GetStorages (string storageCode = "") => AsyncHelper.RunSync(()=>GetStoragesAsync(storageCode));
    public Task<List<Storage>> GetStoragesAsync(string storageCode = "", bool checkUserAccess = false, CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(storageCode), storageCode)
            .Add(nameof(checkUserAccess), checkUserAccess);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Storages", query);
        return client.ExecuteAsync<List<Storage>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    /// <summary>
    /// Short-list methods have no synchronous twin and no default for the token, so every caller
    /// must pass a CancellationToken explicitly.
    /// </summary>
    public Task<List<MaterialShort>> GetMaterialsShortAsync(CancellationToken cancellationToken) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/MaterialsShort");
        return client.ExecuteAsync<List<MaterialShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    /// <summary>
    /// Declared before its synchronous twin, unlike most pairs here; the order has no effect, and
    /// the sync form simply forwards mtCode.
    /// </summary>
    public Task<List<Material>> GetMaterialsAsync (string mtCode = "", CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(mtCode), mtCode);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Materials", query);
        return client.ExecuteAsync<List<Material>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<Material> GetMaterials (string mtCode = "") => AsyncHelper.RunSync(()=>GetMaterialsAsync(mtCode));
    /// <summary>
    /// Same pattern as the other short lists: no synchronous twin and a required token.
    /// </summary>
    public Task<List<MTGroupShort>> GetMTGroupsShortAsync(CancellationToken cancellationToken) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/MTGroupsShort");
        return client.ExecuteAsync<List<MTGroupShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<MTGroup> GetMTGroups() => AsyncHelper.RunSync(()=>GetMTGroupsAsync());
    public Task<List<MTGroup>> GetMTGroupsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/MTGroups");
        return client.ExecuteAsync<List<MTGroup>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public Task<List<MTBarCodesShort>> GetMTBarCodesShortAsync(CancellationToken cancellationToken) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/MTBarCodesShort");
        return client.ExecuteAsync<List<MTBarCodesShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public Task<List<PartnerShort>> GetPartnersShortAsync(CancellationToken cancellationToken) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PartnersShort");
        return client.ExecuteAsync<List<PartnerShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public Task<List<PartnerGroupShort>> GetPartnerGroupsShortAsync(CancellationToken cancellationToken) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PartnerGroupsShort");
        return client.ExecuteAsync<List<PartnerGroupShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public List<Cashes> GetCashes(bool checkUserAccess) => AsyncHelper.RunSync(()=>GetCashesAsync(checkUserAccess));
    /// <summary>
    /// checkUserAccess has no default in either form, so each caller must decide whether the server
    /// applies the user's access check.
    /// </summary>
    public Task<List<Cashes>> GetCashesAsync(bool checkUserAccess, CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(checkUserAccess), checkUserAccess);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Cashes", query);
        return client.ExecuteAsync<List<Cashes>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<NonCashInfo> GetNonCashInfoListByCashCode(bool checkUserAccess, string code) => AsyncHelper.RunSync(()=>GetNonCashInfoListByCashCodeAsync(checkUserAccess, code));
    /// <summary>
    /// The cash code travels under the query key "code", taken from this parameter's name,
    /// alongside the checkUserAccess flag.
    /// </summary>
    public Task<List<NonCashInfo>> GetNonCashInfoListByCashCodeAsync(bool checkUserAccess, string code, CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(checkUserAccess), checkUserAccess)
            .Add(nameof(code), code);
        // The endpoint name NonCashInfoList differs from the method name, so searching by URL and
        // by method name gives different hits.
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/NonCashInfoList", query);
        return client.ExecuteAsync<List<NonCashInfo>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// Unlike the other short lists, this one takes a filter and gives the token a default, yet
    /// still has no synchronous twin.
    /// </summary>
    public Task<List<CashesShort>> GetCashesShortAsync(bool checkUserAccess, CancellationToken cancellationToken = default){
        UrlQuery query = new UrlQuery()
            .Add(nameof(checkUserAccess), checkUserAccess);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/CashesShort", query);
        return client.ExecuteAsync<List<CashesShort>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public List<PriceTypes> GetPriceTypes() => AsyncHelper.RunSync(()=>GetPriceTypesAsync());
    public Task<List<PriceTypes>> GetPriceTypesAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PriceTypes");
        return client.ExecuteAsync<List<PriceTypes>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// The single filter is passed through unchanged; the query key is "partnerCode" from the async
    /// parameter.
    /// </summary>
    public List<PartnersContract> GetPartnersContract (string partnerCode = "") => AsyncHelper.RunSync(()=>GetPartnersContractAsync(partnerCode));
    public Task<List<PartnersContract>> GetPartnersContractAsync(string partnerCode = "", CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(partnerCode), partnerCode);
        // The route is plural, PartnersContracts, while the types and methods use
        // PartnersContract.
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PartnersContracts", query);
        return client.ExecuteAsync<List<PartnersContract>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
    public List<AccountInBanks> GetAccountInBanks () => AsyncHelper.RunSync(()=>GetAccountInBanksAsync());
    public Task<List<AccountInBanks>> GetAccountInBanksAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/AccountInBanks");
        return client.ExecuteAsync<List<AccountInBanks>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// The sync parameter is EmplCode but the key sent is "emplCode", because nameof is evaluated
    /// on the async method's own parameter.
    /// </summary>
    public List<Employee> GetEmployees (string EmplCode = "") => AsyncHelper.RunSync(()=> GetEmployeesAsync(EmplCode));
    public Task<List<Employee>> GetEmployeesAsync(string emplCode = "", CancellationToken cancellationToken = default) {
        UrlQuery query = new UrlQuery()
            .Add(nameof(emplCode), emplCode);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Employees", query);
        return client.ExecuteAsync<List<Employee>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<Banks> GetBanks() => AsyncHelper.RunSync(()=>GetBanksAsync());
    public Task<List<Banks>> GetBanksAsync(CancellationToken cancellationToken = default) {
        // Banks, like currencies, use the /api/TradeDirectory prefix rather than /api/Directories.
        var m_urlBuilder = client.CreateURLBuilder("/api/TradeDirectory/Banks");
        return client.ExecuteAsync<List<Banks>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<User> GetUsers() => AsyncHelper.RunSync(()=>GetUsersAsync());
    public Task<List<User>> GetUsersAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Users");
        return client.ExecuteAsync<List<User>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// Several directories (standard comments, countries, producers, substitute item groups,
    /// segments) share the CodeName type, so a change to CodeName affects each of these results.
    /// </summary>
    public List<CodeName> GetStandardComments() => AsyncHelper.RunSync(()=>GetStandardCommentsAsync());
    public Task<List<CodeName>> GetStandardCommentsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/StandardComments");
        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<CashierShiftCache> GetCashierShifts() => AsyncHelper.RunSync(()=>GetCashierShiftsAsync());
    public Task<List<CashierShiftCache>> GetCashierShiftsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/CashierShifts");
        return client.ExecuteAsync<List<CashierShiftCache>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<CodeName> GetCountries() => AsyncHelper.RunSync(()=>GetCountriesAsync());
    public Task<List<CodeName>> GetCountriesAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Countries");
        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<CodeName> GetProducers() => AsyncHelper.RunSync(()=>GetProducersAsync());
    public Task<List<CodeName>> GetProducersAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Producers");
        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<CodeName> GetSubstituteItemsGroups() => AsyncHelper.RunSync(()=>GetSubstituteItemsGroupsAsync());
    public Task<List<CodeName>> GetSubstituteItemsGroupsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/SubstituteItemsGroups");
        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<CodeName> GetSegments() => AsyncHelper.RunSync(()=>GetSegmentsAsync());
    public Task<List<CodeName>> GetSegmentsAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Segments");
        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// Properties and PropertiesList are separate endpoints with separate result types; the names
    /// alone do not tell which one a caller needs.
    /// </summary>
    public List<Properties> GetProperties() => AsyncHelper.RunSync(()=>GetPropertiesAsync());
    public Task<List<Properties>> GetPropertiesAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Properties");
        return client.ExecuteAsync<List<Properties>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    public List<PropertiesList> GetPropertiesList() => AsyncHelper.RunSync(()=>GetPropertiesListAsync());
    public Task<List<PropertiesList>> GetPropertiesListAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/PropertiesList");
        return client.ExecuteAsync<List<PropertiesList>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// The synchronous method is plural, GetDiscounts, while its async partner is GetDiscountAsync,
    /// so the pair does not match by name.
    /// </summary>
    public List<Discount> GetDiscounts() => AsyncHelper.RunSync(()=>GetDiscountAsync());
    public Task<List<Discount>> GetDiscountAsync(CancellationToken cancellationToken = default) {
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/Discounts");
        return client.ExecuteAsync<List<Discount>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    /// <summary>
    /// Passes an empty code explicitly, matching the async default; the sync form offers no way to
    /// filter by code.
    /// </summary>
    public List<DiscountGroup> GetDiscountGroups() => AsyncHelper.RunSync(()=>GetDiscountGroupsAsync(""));
    public Task<List<DiscountGroup>> GetDiscountGroupsAsync(string code = "", CancellationToken cancellationToken = default) {
        // The filter key is "code"; with the default empty string the value is still handed to
        // UrlQuery.Add, and whether it is sent depends on that method.
        UrlQuery query = new UrlQuery()
            .Add(nameof(code), code);
        var m_urlBuilder = client.CreateURLBuilder("/api/Directories/DiscountGroups", query);
        // As everywhere here, the returned task is not awaited, so any failure from ExecuteAsync
        // surfaces when the caller awaits it or when RunSync blocks on it.
        return client.ExecuteAsync<List<DiscountGroup>>(HttpMethod.Get, m_urlBuilder.ToString(), cancellationToken);
    }
    
}
