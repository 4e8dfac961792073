using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client;

/// <summary>
/// Client wrapper for user account endpoints. It keeps server users in step with ADB2C, checks
/// whether a user can be deleted, and deletes users.
/// </summary>
public class UserRoutes
{
    protected readonly ApiClient _client;

    /// <summary>
    /// Subclasses may override the controller name, which is the prefix of every route here.
    /// </summary>
    protected virtual string ControllerName => "User";

    public UserRoutes(ApiClient client)
    {
        _client = client;
    }

    /// <summary>
    /// Обновить пользовательское соответствие
    /// </summary>
    /// <param name="outerUserId">Системный код пользователя в SABase</param>
    /// <param name="innerUserId">Идентификатор для связывания в SABase</param>
    public async Task UpdateUserMappingAsync(int outerUserId, int innerUserId, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("outerUserId", outerUserId);
        urlQuery.Add("innerUserId", innerUserId);

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/UpdateUserMapping", urlQuery);

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="UpdateUserMappingAsync(int, int, CancellationToken)"/>
    public void UpdateUserMapping(int outerUserId, int innerUserId)
    {
        AsyncHelper.RunSync(async () => await UpdateUserMappingAsync(outerUserId, innerUserId));
    }

    /// <summary>
    /// Удалить из Подр."Пользователи&lt;-&gt;Связывание" записи с ADB2C, которые уже не имеют связи в Подр."Пользователи"
    /// </summary>
    /// <param name="outerUserId">Системный код пользователя</param>
    public async Task DeleteFromUsersMappingAsync(int outerUserId, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("outerUserId", outerUserId);

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteFromUsersMapping", urlQuery);

        // Sent as DELETE with only a query string and no body.
        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Delete, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="DeleteFromUsersMappingAsync(int, CancellationToken)"/>
    public void DeleteFromUsersMapping(int outerUserId)
    {
        AsyncHelper.RunSync(async () => await DeleteFromUsersMappingAsync(outerUserId));
    }

    /// <summary>
    /// Проверить, можно ли удалить пользователя
    /// </summary>
    /// <param name="userId">Системный код пользователя в ALM:SME</param>
    public async Task ValidateDeleteAsync(int userId, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("userId", userId);

        // This check is also sent as a DELETE request. Going by the method's name, the outcome
        // shows up as an error raised by ExecuteAsync, since nothing is returned.
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/{nameof(ValidateDelete)}", urlQuery);

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Delete, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="ValidateDeleteAsync(int, CancellationToken)"/>
    public void ValidateDelete(int userId)
    {
        AsyncHelper.RunSync(async () => await ValidateDeleteAsync(userId));
    }

    /// <summary>
    /// Удалить пользователя
    /// </summary>
    /// <param name="adb2cToken">Информация о текущем пользователе из ADB2C</param>
    /// <param name="userId">Системный код пользователя в ALM:SME</param>
    public async Task DeleteAsync(string adb2cToken, int userId, CancellationToken cancellationToken = default)
    {
        // The ADB2C token goes in the request body, not in a header.
        var updateRequest = new UserDeleteRequest
        {
            IdToken = adb2cToken,
            UserId = userId
        };

        // Delete, update and other actions share the bare controller route, told apart only by the
        // HTTP method: DELETE here, POST for updates.
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}");

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Delete, urlBuilder.ToString(), cancellationToken, updateRequest);
    }

    /// <inheritdoc cref="DeleteAsync(string, int, CancellationToken)"/>
    public void Delete(string adb2cToken, int userId)
    {
        AsyncHelper.RunSync(async () => await DeleteAsync(adb2cToken, userId));
    }

    /// <summary>
    /// Обновить пользователей
    /// </summary>
    /// <param name="adb2cToken">Информация о текущем пользователе из ADB2C</param>
    /// <param name="userIds">
    /// Массив идентификаторов пользователей для выполнения действия.<br/>
    /// Проверка, принадлежат ли Пользователи организации осуществляется контроллером
    /// </param>
    public async Task UpdateUsersAsync(string adb2cToken, List<int> userIds, CancellationToken cancellationToken = default)
    {
        // With the sync default, userIds can be null; it is sent unchanged, and the server decides
        // which users that covers.
        var updateRequest = new UserUpdateRequest
        {
            IdToken = adb2cToken,
            UserIds = userIds
        };

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}");

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, updateRequest);
    }

    /// <inheritdoc cref="UpdateUsersAsync(string, List{int}, CancellationToken)"/>
    public void UpdateUsers(string adb2cToken, List<int> userIds = default)
    {
        AsyncHelper.RunSync(async () => await UpdateUsersAsync(adb2cToken, userIds));
    }

    /// <summary>
    /// Метод обновляет информацию о пользователях ALM:SME в соответствии с пользователями в ADB2C.
    /// </summary>
    /// <remarks>
    /// Метод вызывает запрос с выставлением invokePrilaLor в true 
    /// и выполняет в этом случаи метод UpdateUsersAsync(string adb2cToken, CancellationToken cancellationToken = default)
    /// </remarks>
    /// <param name="adb2cToken">Информация о текущем пользователе из ADB2C</param>
    public async Task UpdateUsersByPrilaLorAsync(string adb2cToken, CancellationToken cancellationToken = default)
    {
        // No user IDs are set here. The separate StoreByPrilaLor route tells the server to run the
        // update as the administrator.
        var updateRequest = new UserUpdateRequest
        {
            IdToken = adb2cToken
        };

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/StoreByPrilaLor");

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, updateRequest);
    }

    /// <inheritdoc cref="UpdateUsersByPrilaLorAsync(string, CancellationToken)"/>
    public void UpdateUsersByPrilaLor(string adb2cToken)
    {
        AsyncHelper.RunSync(async () => await UpdateUsersByPrilaLorAsync(adb2cToken));
    }
}
