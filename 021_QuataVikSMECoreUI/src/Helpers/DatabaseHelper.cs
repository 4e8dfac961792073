/*
 * Reads and writes per-database user roles and database info in the cloud, through one of two back
 * ends. When ConfigHelper.PrilaLorLogin is set, calls go to the admin API client with the PrilaLor
 * B2C token and return system models directly. Otherwise a CloudClient with the application token
 * calls the PRIVIDEX API, and the ConvertCloudTypeToSystem overloads copy its cloud models into
 * system models. Role lists for the UI merge the server's per-user roles with the cached user
 * list. Edited lists go back with one allow or deny entry per subsystem.
 */
namespace QuataVik.SME.Core.UI.Helpers
{
    using QuataVik.Cloud.Client;
    using QuataVik.Cloud.Client.PRIVIDEX;
    using QuataVik.SME.Common.Models.Caches;
    using QuataVik.SME.Common.Models.Cloud;
    using QuataVik.SME.Common.SmartEnums;
    using static QuataVik.SME.Core.UI.Directories.Database;
    using System.Collections.Generic;
    using System.Linq;

    public class DatabaseHelper
    {
        /// <summary>
        /// Returns one entry per user in the core cache, not per user on the server. A cached user
        /// with no server entry gets no roles, except for the one special-cased cloud user id. Only
        /// roles with Allow set are kept, so a deny shows up as an absent role. A null server list
        /// yields an empty list.
        /// </summary>
        public static List<UserRoles> GetDatabaseUserRoles(int dbId)
        {
            using CloudClient restClient = Settings.CloudClient;
            restClient.Token = Settings.GetApplicationToken();

            var usersRolesList = GetUsersRoles(dbId);

            if (usersRolesList == null) return [];

            var usersRolesDictionary = new Dictionary<int, Common.Models.Authentication.UserRoles>();

            foreach (var item in usersRolesList)
            {
                // Dictionary.Add throws if the server returns the same UserId twice.
                usersRolesDictionary.Add(item.UserId, item);
            }

            var result = new List<UserRoles>();

            foreach (var user in Settings.CoreCacheService.User.GetList())
            {
                var usersRoles = new UserRoles
                {
                    UserId = user.CloudUserId,
                    UserName = user.Name,
                    UserCaption = user.Description,
                    UserLoginEnabled = user.Login,
                    UserIsAdmin = user.Admin,
                    Roles = []
                };

                if (usersRolesDictionary.TryGetValue(user.CloudUserId, out var value))
                {
                    foreach (var role in value.Roles)
                    {
                        if (role.Allow) usersRoles.Roles.Add(role.RoleId);
                    }
                }
                else if (user.CloudUserId == 27335)
                {
                    // That user gets every subsystem value parsed as short. A value that does not
                    // parse becomes 0, and the HashSet collapses repeats.
                    usersRoles.Roles = SmartEnumHelper.GetPartialSmartEnumValues(typeof(SubsystemTypesSE)).Select(v => short.TryParse(v, out var id) ? id : (short)0).ToHashSet();
                }

                result.Add(usersRoles);
            }

            return result;
        }

        /// <summary>
        /// Builds the role template for a database that does not exist yet: every cached user with
        /// no roles, and the logged-in user flagged SelectAll.
        /// </summary>
        public static List<UserRoles> GetNewDatabaseUserRoles()
        {
            List<UserRoles>? result = [];
            var userList = Settings.CoreCacheService.User.GetList();

            foreach (UsersCacheRow user in userList)
            {
                UserRoles? v = new()
                {
                    UserId = user.CloudUserId,
                    UserName = user.Name,
                    UserCaption = user.Description,
                    UserLoginEnabled = user.Login,
                    UserIsAdmin = user.Admin,
                    Roles = []
                };

                // Compares the cache's UserId, not CloudUserId, with the login service's id.
                if (user.UserId == Settings.LoginService.UserId)
                {
                    v.SelectAll = true;
                }
                result.Add(v);
            }

            return result;
        }

        /// <summary>
        /// Sends only the caption; the update request sets no other field.
        /// </summary>
        public static void UpdateDatabaseInfo(int dbId, string caption)
        {
            using CloudClient restClient = Settings.CloudClient;
            restClient.Token = Settings.GetApplicationToken();

            restClient.PRIVIDEX.UpdateCloudDatabase(dbId, new CloudDatabaseUpdateRequest { Caption = caption });
        }

        /// <summary>
        /// For each user, builds a Role for every key of the hosting environment's Subsystems, with
        /// Allow true when the user's Roles contains that key. Every subsystem is therefore sent
        /// explicitly, and role ids outside Subsystems are dropped. For example, subsystems {1,2,3}
        /// and user roles {2,9} send 1 deny, 2 allow and 3 deny.
        /// </summary>
        public static void UpdateUsersRoles(int dbId, IEnumerable<UserRoles> usersRoles)
        {
            var roles = Settings.HostingEnvironment.Subsystems;

            var rolesList = new List<CloudUserRoles>();

            foreach (var item in usersRoles)
            {
                var usersRole = new CloudUserRoles { UserId = item.UserId, Roles = [] };
                foreach (var role in roles.Keys)
                {
                    usersRole.Roles.Add(new Role { RoleId = role, Allow = item.Roles.Contains(role) });
                }

                rolesList.Add(usersRole);
            }

            // With PrilaLorLogin the admin API is called with the B2C token and the converted
            // model; otherwise the PRIVIDEX client with the application token gets the cloud model.
            if (ConfigHelper.PrilaLorLogin)
            {
                Settings.CreateApiClient().AdminCloud.EditUsersRoles(ADHelper.PrilaLorB2CToken, dbId, ConvertCloudTypeToSystem(rolesList));
            }
            else
            {
                using CloudClient restClient = Settings.CloudClient;
                restClient.Token = Settings.GetApplicationToken();

                restClient.PRIVIDEX.EditUsersRoles(dbId, rolesList);
            }
        }

        /// <summary>
        /// On the PrilaLor path the admin list is returned as is; otherwise each cloud record is
        /// converted into a new list.
        /// </summary>
        public static List<DatabaseInfo> GetCloudDatabases()
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                return Settings.CreateApiClient().AdminCloud.GetCloudDatabases(ADHelper.PrilaLorB2CToken);
            }

            var result = new List<DatabaseInfo>();

            using CloudClient restClient = Settings.CloudClient;
            restClient.Token = Settings.GetApplicationToken();

            var clouddatabaeses = restClient.PRIVIDEX.GetCloudDatabases();
            foreach (var cloudDatabase in clouddatabaeses)
            {
                result.Add(ConvertCloudTypeToSystem(cloudDatabase));
            }

            return result;

        }

        /// <summary>
        /// On the PRIVIDEX path a null server list stays null after conversion, which callers must
        /// handle.
        /// </summary>
        public static List<Common.Models.Authentication.UserRoles> GetUsersRoles(int databaseId)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                return Settings.CreateApiClient().AdminCloud.GetUsersRoles(ADHelper.PrilaLorB2CToken, databaseId);
            }
            else
            {
                using CloudClient restClient = Settings.CloudClient;
                restClient.Token = Settings.GetApplicationToken();

                return ConvertCloudTypeToSystem(restClient.PRIVIDEX.GetUsersRoles(databaseId));
            }
        }

        /// <summary>
        /// The PrilaLor path asks for the list filtered by id and takes its first element, so an
        /// empty list makes the index throw.
        /// </summary>
        public static DatabaseInfo GetCloudDatabase(int databaseId)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                return Settings.CreateApiClient().AdminCloud.GetCloudDatabases(ADHelper.PrilaLorB2CToken, databaseId)[0];
            }
            else
            {
                using CloudClient restClient = Settings.CloudClient;
                restClient.Token = Settings.GetApplicationToken();

                return ConvertCloudTypeToSystem(restClient.PRIVIDEX.GetCloudDatabase(databaseId));
            }
        }

        /// <summary>
        /// Copies a cloud database record into the system model field by field.
        /// </summary>
        private static DatabaseInfo ConvertCloudTypeToSystem(CloudDatabaseInfo cloudDatabase)
        {
            return new DatabaseInfo
            {
                DbId = cloudDatabase.DbId,
                DbName = cloudDatabase.DbName,
                Caption = cloudDatabase.Caption,
                CompanyName = cloudDatabase.CompanyName,
                ServerName = cloudDatabase.ServerName,
                KeyCode = cloudDatabase.KeyCode,
                KeyId = cloudDatabase.KeyId,
                TaxCode = cloudDatabase.TaxCode,
                Version = cloudDatabase.Version,
                ServerId = cloudDatabase.ServerId,
                Host = cloudDatabase.Host,
                PSMode = cloudDatabase.PSMode,
                LastLogin = cloudDatabase.LastLogin,
                ServiceAddress = cloudDatabase.ServiceAddress,
                LastBackup = cloudDatabase.LastBackup,
                DailyBackupEnabled = cloudDatabase.DailyBackupEnabled,
                DailyBackupCount = cloudDatabase.DailyBackupCount,
                MonthlyBackupEnabled = cloudDatabase.MonthlyBackupEnabled,
                MonthlyBackupDay = cloudDatabase.MonthlyBackupDay,
                MonthlyBackupCount = cloudDatabase.MonthlyBackupCount,
                AnnualBackupEnabled = cloudDatabase.AnnualBackupEnabled,
                AnnualBackupDay = cloudDatabase.AnnualBackupDay,
                AnnualBackupMonth = cloudDatabase.AnnualBackupMonth,
                AnnualBackupCount = cloudDatabase.AnnualBackupCount,
                CreateOnExistedLogin = cloudDatabase.CreateOnExistedLogin
            };
        }

        /// <summary>
        /// A null list gives null. Otherwise each user's entry and its role list are copied, and a
        /// null role list stays null.
        /// </summary>
        private static List<Common.Models.Authentication.UserRoles>? ConvertCloudTypeToSystem(List<CloudUserRoles>? cloudUserRoles)
        {
            List<Common.Models.Authentication.UserRoles>? result = null;
            if (cloudUserRoles != null)
            {
                result = [];
                foreach (var item in cloudUserRoles)
                {
                    result.Add(new Common.Models.Authentication.UserRoles { UserId = item.UserId, Roles = ConvertCloudTypeToSystem(item.Roles) });
                }
            }

            return result;
        }

        /// <summary>
        /// Copies RoleId and Allow unchanged, deny entries included; a null list gives null.
        /// </summary>
        private static List<Common.Models.Authentication.Role>? ConvertCloudTypeToSystem(List<Role>? cloudUserRoles)
        {
            List<Common.Models.Authentication.Role>? result = null;
            if (cloudUserRoles != null)
            {
                result = [];
                foreach (var item in cloudUserRoles)
                {
                    result.Add(new Common.Models.Authentication.Role { RoleId = item.RoleId, Allow = item.Allow });
                }
            }

            return result;
        }
    }
}
