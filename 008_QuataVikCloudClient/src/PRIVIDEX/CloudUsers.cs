/*
 * Plain data shapes for cloud user accounts, with no logic of their own: a user record with
 * e-mail, caption, phone and identity provider; the part of it an update may change; three flags;
 * a role list of RoleId and Allow pairs under one UserId; and a login answer with the user's names
 * and a list of available keys.
 */
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class CloudUser
    {
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Caption { get; set; }
        public string Phone { get; set; }
        public string IdentityProvider { get; set; }
    }

    /// <summary>
    /// Carries only Caption and Phone, so UserId, Email and IdentityProvider of a CloudUser have no
    /// counterpart in an update.
    /// </summary>
    public class CloudUserUpdateRequest
    {
        public string Caption { get; set; }
        public string Phone { get; set; }
    }

    public class CloudUserInfo
    {
    }

    public class CloudUserAccessToKey
    {
        public bool IsAdmin { get; set; }
        public bool LoginDisabled { get; set; }
        public bool IsDBAdmin { get; set; }
    }

    public class CloudUserRoles
    {
        public int UserId { get; set; }
        public List<Role> Roles { get; set; }
    }

    public class Role
    {
        public short RoleId { get; set; }
        public bool Allow { get; set; }
    }

    public class CloudUserLoginInfo
    {
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Email { get; set; }
        public List<string> AvailableKeys { get; set; }
    }
}
