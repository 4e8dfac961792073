/*
 * Sign-in result: access token, user identity with local and cloud ids, admin flag and role list,
 * plus database key, IP list and the cache-change and PS mode flags.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Models.Authentication;

public class AuthenticateResponse
{
    public bool IsAdmin { get; set; }
    public string? AccessToken { get; set; }
    public List<Role>? Roles { get; set; }

    public string? UserName { get; set; }
    public int UserId { get; set; }
    public int CloudUserId { get; set; }
    public string? UserDescription { get; set; }
    public string? Phone { get; set; }
    public string? Database { get; set; }
    public string? Key { get; set; }


    public string[]? IPList { get; set; }

    public bool CacheStructChanged { get; set; }

    public bool PSMode { get; set; }
}

/// <summary>
/// One role entry: a short role id with an allow flag, so a role can be listed as denied as well as
/// allowed.
/// </summary>
public class Role
{
    public Int16 RoleId { get; set; }

    public bool Allow { get; set; }
}
public class UserRoles
{
    public int UserId { get; set; }

    public List<Role>? Roles { get; set; }
}
