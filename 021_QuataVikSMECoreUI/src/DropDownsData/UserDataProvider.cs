/*
 * Lists users from the user cache as drop-down rows. An option keeps only users who may log in and
 * appear in the database user list from the common core service. Rows copy the cached flags and
 * both user ids, expose a combined UserId and come back sorted by name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class UserDataProvider : DataProvider<UserDataProvider.DataRow, UserDataProvider.Param>
    {
        public override string Name => "User";

        public UserDataProvider() : base(null) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.User,
                Columns =
                [
                    new()
                    {
                        Name = nameof(DataRow.Name),
                        Caption = Resources.UserNameWord,
                        Source = nameof(DataRow.Name)
                    },
                    new()
                    {
                        Name = nameof(DataRow.Description),
                        Caption = Resources.UserDescription,
                        Source = nameof(DataRow.Description)
                    },
                    new()
                    {
                        Name = nameof(DataRow.UserId),
                        Caption = Resources.Code,
                        Source = nameof(DataRow.UserId)
                    },
                    new()
                    {
                        Name = nameof(DataRow.Login),
                        Caption = Resources.UserLoginEnable,
                        Source = nameof(DataRow.Login),
                        Type = SupportedType.Boolean
                    },
                    new()
                    {
                        Name = nameof(DataRow.Admin),
                        Caption = Resources.UserIsAdmin,
                        Source = nameof(DataRow.Admin),
                        Type = SupportedType.Boolean
                    }
                ],
            };

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!)
        {
            if (settings?.ReloadData is true)
            {
                Core.UI.Settings.CoreCacheService.User.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>() { Rows = [] };

            var users = Core.UI.Settings.CoreCacheService.User.GetList();
            List<int> dbUsers = null;

            if (param.OnlyDbUsers)
            {
                // Fetched only when the filter is on; otherwise dbUsers stays null, and the check
                // below never touches it because OnlyDbUsers short-circuits first.
                dbUsers = Core.UI.Settings.CommonCoreService.GetDatabaseUsers();
            }

            foreach (var u in users)
            {
                // A user is kept only if its combined UserId is in the database list and Login is
                // true. A user whose UserId 7 is in the list but whose Login is false is skipped.
                if (param.OnlyDbUsers && !(dbUsers.Contains(u.UserId) && u.Login))
                    continue;

                var row = new DataRow
                {
                    Name = u.Name,
                    Description = u.Description,
                    Admin = u.Admin,
                    CloudUserId = u.CloudUserId,
                    LocalUserId = u.LocalUserId,
                    Login = u.Login
                };

                result.Rows.Add(row);
            }

            // Sorted by Name, the property shown in the first column.
            result.Rows = result.Rows.OrderBy(x => x.Name).ToList();

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public bool Login { get; set; }
            public bool Admin { get; set; }
            public int? LocalUserId { get; set; }
            public int CloudUserId { get; set; }

            /// <summary>
            /// The local id wins when set; otherwise the cloud id is used, so LocalUserId null with
            /// CloudUserId 42 gives 42. The Code column and the database-user check both rely on
            /// this value.
            /// </summary>
            public int UserId => LocalUserId ?? CloudUserId;
        }

        public class Param
        {
            public bool OnlyDbUsers { get; set; }
        }
    }
}
