/*
 * Holds a database and, for each user, the subsystem role keys granted on it. SelectAll lets one
 * check box stand for all of a user's roles.
 */
namespace QuataVik.SME.Core.UI.Directories
{
    using System.Collections.Generic;
    using System.Linq;
    public class Database
    {
        public int DbId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public List<UserRoles> UsersRoles { get; set; }

        public class UserRoles
        {
            public int UserId { get; set; }
            public string UserName { get; set; }
            public string UserCaption { get; set; }
            public bool UserLoginEnabled { get; set; }
            public bool UserIsAdmin { get; set; }
            public HashSet<short> Roles { get; set; }

            /// <summary>
            /// Three-state summary against the hosting environment's subsystem keys: false when
            /// none of them is in Roles, true when all are, and null otherwise. Role keys that are
            /// not subsystems do not count. For example, with 3 subsystems and 2 of them in Roles,
            /// the result is null.
            /// </summary>
            public bool? SelectAll
            {
                get
                {
                    int rolesCount = Roles.Intersect(Settings.HostingEnvironment.Subsystems.Keys).Count();
                    if (rolesCount == 0)
                    {
                        return false;
                    }

                    if (rolesCount == Settings.HostingEnvironment.Subsystems.Keys.Count)
                    {
                        return true;
                    }

                    return null;
                }

                set
                {
                    // Setting null changes nothing. True adds every subsystem key; false clears
                    // all roles, including keys that are not subsystems.
                    if (value.HasValue)
                    {
                        if (value.Value)
                        {
                            foreach (var key in Settings.HostingEnvironment.Subsystems.Keys)
                            {
                                Roles.Add(key);
                            }
                        }
                        else
                        {
                            Roles.Clear();
                        }
                    }
                }
            }
        }
    }
}
