namespace QuataVik.SME.Trade.Client;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Client;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Client.Models;
using QuataVik.SME.Trade.Common;
public class UserAccessesRoutes
{
    private readonly TradeClient _client;

    internal UserAccessesRoutes(TradeClient client)
    {
        _client = client;
    }

    public Task<UserAccessesDetails> UserAccessesDetails(CancellationToken cancellationToken)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/UserAccess/UserAccessesDetailes");
        return _client.ExecuteAsync<UserAccessesDetails>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    public Task<List<CodeName>> AvailableDocumentTypes(string? docTypes = null, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = new UrlQuery();
        urlBuilder_.Add("docTypes", docTypes, false);
        var routeBuilder_ = _client.CreateURLBuilder("/api/UserAccess/AvailableDocumentTypes", urlBuilder_);
        return _client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, routeBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }
}

public class TradeClient : ApiClient
{
    private TradeDirectoriesRoutes? _directories;
    private AdditionalRoutes? _additional;
    private ParamsRoutes? _parameters;
    private UserAccessesRoutes? _userAccesses;
    private DocumentRoutes? _documentRoutes;
    private DirectoryRoutes? _directoryRoutes;
    private CacheRoutes? _cacheRoutes;
    private TemplateSubstitutionRoutes? _templateSubstitution;
    private Routes.CommonServicesRoutes? _commonServicesRoutes;
    private Routes.GoodsEngineServicesRoutes? _goodsEngineServicesRoutes;
    private Routes.TradeTaxServiceRoutes? _taxServiceRoutes;
    private TradeInternetBankRoutes? _internetBankRoutes;
    private TradeExchangeRoutes? _exchangeRoutes;

    public TradeClient(string baseUrl, string? token, HttpClient httpClient, Microsoft.Extensions.Logging.ILogger? logger = null) : base(baseUrl, token, httpClient, logger)
    {
    }

    public byte ApiAccessType { get; set; }
    public byte ApiKeyType { get; set; }

    public TradeDirectoriesRoutes Directories => _directories ??= new TradeDirectoriesRoutes(this);

    public AdditionalRoutes Additional => _additional ??= new AdditionalRoutes(this);

    public ParamsRoutes Params => _parameters ??= new ParamsRoutes(this);

    public UserAccessesRoutes UserAccesses => _userAccesses ??= new UserAccessesRoutes(this);

    public override DocumentRoutes DocumentRoutes => _documentRoutes ??= new TradeDocumentRoutes(this);

    public override DirectoryRoutes DirectoryRoutes => _directoryRoutes ??= new TradeDirectoryRoutes(this);

    public override CacheRoutes CacheRoutes => _cacheRoutes ??= new TradeCacheRoutes(this);

    public override TemplateSubstitutionRoutes TemplateSubstitution => _templateSubstitution ??= new TradeTemplateSubstitutionRoutes(this);

    public new Routes.CommonServicesRoutes CommonServices => _commonServicesRoutes ??= new Routes.CommonServicesRoutes(this);

    public new Routes.GoodsEngineServicesRoutes GoodsEngineServices => _goodsEngineServicesRoutes ??= new Routes.GoodsEngineServicesRoutes(this);

    public override Routes.TradeTaxServiceRoutes TaxService => _taxServiceRoutes ??= new Routes.TradeTaxServiceRoutes(this);

    public TradeInternetBankRoutes TradeInternetBank => _internetBankRoutes ??= new TradeInternetBankRoutes(this);

    public override TradeExchangeRoutes Exchange => _exchangeRoutes ??= new TradeExchangeRoutes(this);
}
