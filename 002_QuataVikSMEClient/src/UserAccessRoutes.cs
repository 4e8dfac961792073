using QuataVik.SME.Client.Models;
using QuataVik.SME.Common.Models.UserAccess;

namespace QuataVik.SME.Client;

/// <summary>
/// Client wrapper for the user access rights endpoints on the server's UserAccess controller.
/// </summary>
public class UserAccessRoutes
{
    private readonly ApiClient _client;
    private const string UserAccess = "UserAccess";

    public UserAccessRoutes(ApiClient client)
    {
        _client = client;
    }

    /// <summary>
    /// A userId of -1 is sent as-is in the path; other methods document that the server reads -1 as
    /// the current user.
    /// </summary>
    public async Task<List<NavigatorNodeAccess>> GetAccessTreeAsync(int userId = -1,
        CancellationToken cancellationToken = default)
    {
        // The controller segment comes from nameof(UserAccess), so renaming that type changes
        // every route in this class.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/AccessTree/{userId}");

        return await _client.ExecuteAsync<List<NavigatorNodeAccess>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="GetAccessTreeAsync(int, CancellationToken)"/>
    public List<NavigatorNodeAccess> GetAccessTree(int userId = -1)
    {
        return AsyncHelper.RunSync(async () => await GetAccessTreeAsync(userId));
    }

    public async Task<List<SubsystemAccess>> GetAccessibleSubsystemsAsync(CancellationToken cancellationToken = default)
    {
        // The trailing slash is part of the route string as sent; keep it when editing these
        // paths.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/AccessibleSubsystems/");

        return await _client.ExecuteAsync<List<SubsystemAccess>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="GetAccessibleSubsystemsAsync(CancellationToken)"/>
    public List<SubsystemAccess> GetAccessibleSubsystems()
    {
        return AsyncHelper.RunSync(async () => await GetAccessibleSubsystemsAsync());
    }

    /// <summary>
    /// Возвращает массив доступов к документам конечного пользователя
    /// </summary>
    public async Task<List<POPermissionWithType>> GetDocumentsPermissionsAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/DocumentsPermissions/");

        return await _client.ExecuteAsync<List<POPermissionWithType>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="GetDocumentsPermissionsAsync(CancellationToken)"/>
    public List<POPermissionWithType> GetDocumentsPermissions()
    {
        return AsyncHelper.RunSync(async () => await GetDocumentsPermissionsAsync());
    }

    /// <summary>
    /// Возвращает массив прав конечного пользователя на изменение данных общих справочников
    /// </summary>
    public async Task<List<POPermissionWithType>> GetDirectoriesPermissionsAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/DirectoriesPermissions/");

        return await _client.ExecuteAsync<List<POPermissionWithType>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }
    public List<POPermissionWithType> GetDirectoriesPermissions()
    {
        return AsyncHelper.RunSync(async () => await GetDirectoriesPermissionsAsync());
    }

    /// <summary>
    /// Возвращает массив прав конечного пользователя на выполнение внешних подключаемых процедур
    /// </summary>
    public async Task<List<ProviderPermissionWithType>> GetProvidersPermissionsAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/ProvidersPermissions/");

        return await _client.ExecuteAsync<List<ProviderPermissionWithType>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }
    public List<ProviderPermissionWithType> GetProvidersPermissions()
    {
        return AsyncHelper.RunSync(async () => await GetProvidersPermissionsAsync());
    }

    /// <summary>
    /// Получение полного дерева пользовательских прав с информацией о предоставленных доступах.
    /// </summary>
    /// <param name="userID">Идентификатор пользователя в ALM:SME. При значении -1 доступые права будут получены для текущего пользователя.</param>
    /// <param name="availableSubsystems">Сериализованный список подсистем ALM:SME, доступ к пунктам которых можно дать пользователю</param>
    /// <returns>Возвращает объект - дерево пользовательских прав с информацией о предоставленных доступах</returns>
    public List<NavigatorNodeAccess> GetUserAvailableAccessTree(int userID, string availableSubsystems)
    {
        return AsyncHelper.RunSync(async () => await GetUserAvailableAccessTreeAsync(userID, availableSubsystems));
    }

    /// <summary>
    /// Получение полного дерева пользовательских прав с информацией о предоставленных доступах.
    /// </summary>
    /// <param name="userID">Идентификатор пользователя в ALM:SME. При значении -1 доступые права будут получены для текущего пользователя.</param>
    /// <param name="availableSubsystems">Сериализованный список подсистем ALM:SME, доступ к пунктам которых можно дать пользователю</param>
    /// <returns>Возвращает объект - дерево пользовательских прав с информацией о предоставленных доступах</returns>
    public async Task<List<NavigatorNodeAccess>> GetUserAvailableAccessTreeAsync(int userID, string availableSubsystems, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("userID", userID);
        // The false argument is passed to UrlQuery.Add only for this serialized subsystem list,
        // unlike the other parameters. Keep it when editing this call.
        urlQuery.Add("availableSubsystems", availableSubsystems, false);

        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/UserAvailableAccessTree/", urlQuery);

        return await _client.ExecuteAsync<List<NavigatorNodeAccess>>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Установка значений Доступа и Операции в Прямых правах пользователя. Удаление записи таблицы замен - тоже здесь.
    /// </summary>
    /// <param name="userId">Идентификатор конечного пользователя</param>
    /// <param name="user">Объект UserAccessRow, который получается в результате выполнения метода DirectRightsList</param>
    /// <returns></returns>
    public async Task EditUserAccessAsync(int userId,
    UserAccessRow user, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("userId", userId);
        // The enum-typed AccessID and SubSystem are cast to int so the query carries their numeric
        // values, not their names.
        urlQuery.Add("AccessID", (int)user.AccessID);
        urlQuery.Add("SubSystem", (int)user.SubSystem);
        urlQuery.Add("View", user.View);
        urlQuery.Add("Operation", user.Operation);

        // The action name comes from nameof of the sync wrapper, so renaming EditUserAccess
        // changes the route.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/{nameof(EditUserAccess)}", urlQuery);

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder.ToString(), cancellationToken);
    }

    public void EditUserAccess(int userId, UserAccessRow user)
    {
        AsyncHelper.RunSync(async () => await EditUserAccessAsync(userId, user));
    }

    /// <summary>
    /// Копирование прав с одного пользователя на другого
    /// </summary>
    public async Task CopyUserAccessInfoFromOtherUserAsync(CopyUserAccessRequestModel copyUserAccessRequestModel,
        CancellationToken cancellationToken = default)
    {
        // Each copy flag is sent as its own query parameter, letting the server copy only the
        // selected kinds of rights from SourceId to DestId.
        var urlQuery = new UrlQuery();
        urlQuery.Add("DestId", copyUserAccessRequestModel.DestId);
        urlQuery.Add("SourceId", copyUserAccessRequestModel.SourceId);
        urlQuery.Add("CopyUserPermissions", copyUserAccessRequestModel.CopyUserPermissions);
        urlQuery.Add("CopyStorageAccess", copyUserAccessRequestModel.CopyStorageAccess);
        urlQuery.Add("CopyCashesAccess", copyUserAccessRequestModel.CopyCashesAccess);
        urlQuery.Add("CopyDocOptions", copyUserAccessRequestModel.CopyDocOptions);
        urlQuery.Add("CopyMTFavourites", copyUserAccessRequestModel.CopyMTFavourites);

        // As with the other routes, the action segment is tied to the sync method's name by
        // nameof.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/{nameof(CopyUserAccessInfoFromOtherUser)}", urlQuery);

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder.ToString(), cancellationToken);
    }
    public void CopyUserAccessInfoFromOtherUser(CopyUserAccessRequestModel copyUserAccessRequestModel)
    {
        AsyncHelper.RunSync(async () => await CopyUserAccessInfoFromOtherUserAsync(copyUserAccessRequestModel));
    }

    /// <inheritdoc cref="UserAccessHasBeenModifiedAsync(int, CancellationToken)" />
    public bool UserAccessHasBeenModified(int userID = -1)
    {
       return AsyncHelper.RunSync(async () => await UserAccessHasBeenModifiedAsync(userID));
    }

    /// <summary>
    /// Проверить, менялись ли права у пользователя относительно последнего входа
    /// </summary>
    /// <param name="userID">Системный код пользователя в ALM:SME</param>
    /// <remarks>При значении параметра -1 на сервере получается идентификатор текущего пользователя.</remarks>
    /// <returns>Результат проверки</returns>
    public async Task<bool> UserAccessHasBeenModifiedAsync(int userID = -1, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("userID", userID);

        // Renaming the sync method UserAccessHasBeenModified would change this route.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/{nameof(UserAccessHasBeenModified)}", urlQuery);

        return await _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Добавление новых прямых прав(записи о прямых правах, не имеющие аналога(с таким же AccessID и SubSystem) в существующих правах)
    /// </summary>
    /// <param name="accessIDs">Список прямых прав, которые нужно добавить</param>
    /// <param name="userID">Системный код пользователя в ALM:SME</param>
    /// <remarks>При значении параметра -1 на сервере получается идентификатор текущего пользователя.</remarks>
    public void AddUserAccesses(List<UserAccessRow> accessIDs, int userID = -1)
    {
        AsyncHelper.RunSync(async () => await AddUserAccessesAsync(accessIDs, userID));
    }

    /// <inheritdoc cref="AddUserAccesses(List{UserAccessRow}, int)" />
    public async Task AddUserAccessesAsync(List<UserAccessRow> accessIDs, int userID = -1, CancellationToken cancellationToken = default)
    {
        // The rows go in the POST body and only the user ID goes in the query string.
        var urlQuery = new UrlQuery();
        urlQuery.Add("userID", userID);

        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/{nameof(AddUserAccesses)}", urlQuery);

        await _client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, accessIDs);
    }

    /// <summary>
    /// Проверить, есть ли у конечного пользователя назначенная роль
    /// </summary>
    /// <param name="userId">Системный код пользователя в ALM:SME</param>
    /// <returns>Результат проверки</returns>
    public async Task<bool> ExistUserRoleAsync(int userId, CancellationToken cancellationToken = default)
    {
        // ExistUserRoleAsync has no default user ID, but the sync ExistUserRole defaults to -1,
        // which is passed straight through in the path.
        var urlBuilder = _client.CreateURLBuilder($"/api/{nameof(UserAccess)}/{nameof(ExistUserRole)}/{userId}");

        return await _client.ExecuteAsync<bool>(System.Net.Http.HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="ExistUserRoleAsync(int, CancellationToken)"/>
    public bool ExistUserRole(int userId = -1)
    {
        return AsyncHelper.RunSync(async () => await ExistUserRoleAsync(userId));
    }
}
