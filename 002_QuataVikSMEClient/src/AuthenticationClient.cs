using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Authentication;

namespace QuataVik.SME.Client;

/// <summary>
/// Thin wrapper over ApiClient that posts sign-in requests to the Login controller; each method
/// returns the server's response, which carries the access token used to authorize later requests.
/// </summary>
public class AuthenticationClient
{
    private readonly ApiClient _client;

    public AuthenticationClient(ApiClient apiClient)
    {
        _client = apiClient;
    }

    /// <summary>
    /// Аутентификация сервера по токену Active Directory.
    /// </summary>
    /// <param name="adToken">Токен, полученный от Azure Active Directory.</param>
    /// <param name="dbId">Id базы данных, к которой нужно подключаться.</param>
    /// <param name="compName">Прикладное имя процесса, с которым будет выполняться вход в систему.</param>
    /// <param name="appType">Тип приложения для входа в систему.</param>
    /// <returns>Токен (AccessToken), необходимый для авторизации других запросов к серверу приложений.</returns>
    public Task<AuthenticateResponse> AuthenticateACSAsync(
        string adToken, int dbId, string compName, AppType appType, CancellationToken cancellationToken)
    {
        // The ACS route takes an Active Directory token plus database and process details, and
        // sends none of the machine or display details that the B2C route sends.
        var urlBuilder = _client.CreateURLBuilder("/api/Login/ACS");

        var request = new AuthenticateACSRequest
        {
            ADToken = adToken,
            DBId = dbId,
            CompName = compName,
            AppType = appType,
        };

        // The task is returned without awaiting, so any transport or server failure surfaces only
        // when the caller awaits it.
        return _client.ExecuteAsync<AuthenticateResponse>(
            HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }

    /// <inheritdoc cref="AuthenticateACSAsync" />
    public AuthenticateResponse AuthenticateACS(
        string adToken, int dbId, string compName, AppType appType = AppType.Forms)
        => AsyncHelper.RunSync(
            async () => await AuthenticateACSAsync(adToken, dbId, compName, appType, CancellationToken.None));

    /// <summary>
    /// Аутентификация сервера по токену Azure AD B2C.
    /// </summary>
    /// <param name="adb2cToken">Токен, полученный от Azure AD B2C.</param>
    /// <param name="dbId">Id базы данных, к которой нужно подключаться.</param>
    /// <param name="appType">Тип приложения для входа в систему.</param>
    /// <param name="appVersion">Версия приложения в формате WPF/ASP.NET.</param>
    /// <param name="compName">Прикладное имя процесса, с которым будет выполняться вход в систему.</param>
    /// <param name="processId">Идентификатор процесса, с которым будет выполняться вход в систему.</param>
    /// <param name="compId">Идентификатор компьютера, с которого будет выполняться вход в систему.</param>
    /// <param name="baseDirectory">Базовый каталог клиентской программы.</param>
    /// <param name="osVersion">Версия операционной системы.</param>
    /// <param name="netVersion">Версия .Net.</param>
    /// <param name="demoMode">Вход в систему будет осуществлен в режиме трейнинга.</param>
    /// <param name="displayResolution">Разрешение монитора.</param>
    /// <param name="displayScale">Масштаб рабочего стола Windows.</param>
    /// <returns>Токен (AccessToken), необходимый для авторизации других запросов к серверу приложений.</returns>
    public Task<AuthenticateResponse> AuthenticateB2CAsync(
        string adb2cToken,
        int dbId,
        AppType appType,
        string appVersion,
        string compName,
        int processId,
        Guid? compId = null,
        string? baseDirectory = null,
        string? osVersion = null,
        string? netVersion = null,
        bool demoMode = false,
        string? displayResolution = null,
        string? displayScale = null,
        CancellationToken cancellationToken = default)
    {
        // The B2C sign-in posts to the bare Login route, not a sub-route like the other sign-in
        // methods.
        var urlBuilder = _client.CreateURLBuilder("/api/Login");

        // Optional machine and display details are sent as null when not supplied, so the server
        // must accept their absence.
        var request = new AuthenticateRequest
        {
            IdToken = adb2cToken,
            DBId = dbId,
            AppType = appType,
            AppVersion = appVersion,
            CompName = compName,
            ProcessId = processId,
            CompId = compId ?? Guid.Empty,
            BaseDirectory = baseDirectory,
            OSVersion = osVersion,
            DotNetVersion = netVersion,
            DemoMode = demoMode,
            DisplayResolution = displayResolution,
            DisplayScale = displayScale,
        };

        // The synchronous AuthenticateB2C wrapper passes CancellationToken.None, so a blocking
        // sign-in cannot be cancelled.
        return _client.ExecuteAsync<AuthenticateResponse>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }

    /// <inheritdoc cref="AuthenticateB2CAsync" />
    public AuthenticateResponse AuthenticateB2C(
        string adb2cToken,
        int dbId,
        AppType appType,
        string appVersion,
        string compName,
        int processId,
        Guid? compId = null,
        string? baseDirectory = null,
        string? osVersion = null,
        string? netVersion = null,
        bool demoMode = false,
        string? displayResolution = null,
        string? displayScale = null
    ) => AsyncHelper.RunSync(
        async () => await AuthenticateB2CAsync(
            adb2cToken,
            dbId,
            appType,
            appVersion,
            compName,
            processId,
            compId,
            baseDirectory,
            osVersion,
            netVersion,
            demoMode,
            displayResolution,
            displayScale,
            CancellationToken.None));

    /// <summary>
    /// Authentication of the demo-mode user.
    /// </summary>
    /// <param name="request">An entity with data for authentication in demo mode.</param>
    /// <returns>Token (AccessToken) required to authorize other requests to the application server.</returns>
    public Task<AuthenticateResponse> AuthenticateDemoB2CAsync(AuthenticateDemoRequest request, CancellationToken cancellationToken)
    {
        // The caller builds the demo request itself, and it is posted unchanged.
        var urlBuilder = _client.CreateURLBuilder("/api/Login/Demo");

        return _client.ExecuteAsync<AuthenticateResponse>(
            HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }

    /// <summary>
    /// Authentication of the user who is using the ApiKey access mechanism.
    /// </summary>
    public Task<AuthenticateResponse> AuthenticateApiKeyAsync(AuthenticateApiKeyRequest request, CancellationToken cancellationToken)
    {
        // Same pattern as the demo route, with the request passed through as given.
        var urlBuilder = _client.CreateURLBuilder("/api/Login/ApiKey");

        return _client.ExecuteAsync<AuthenticateResponse>(
            HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }

    /// <summary>
    /// Authentication of the user who is using the PublicApiKey access mechanism.
    /// </summary>
    public Task<AuthenticatePublicApiResponse> AuthenticatePublicApiKeyAsync(AuthenticatePublicApiRequest request, CancellationToken cancellationToken)
    {
        // Public API key sign-in returns its own response type, not AuthenticateResponse.
        var urlBuilder = _client.CreateURLBuilder("/api/Login/PublicApiKey");

        return _client.ExecuteAsync<AuthenticatePublicApiResponse>(
            HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }
}
