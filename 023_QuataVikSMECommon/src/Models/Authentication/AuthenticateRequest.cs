/*
 * Request bodies for the sign-in routes: identity token from a desktop or mobile client, AD token,
 * demo user, API client id with secret, and public API, plus the response returned to the public
 * API route. Each request names a target database by integer id. Desktop requests also report
 * client environment details such as process id, .NET and OS versions, base directory and display
 * settings.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Models.Authentication;
   
/// <summary>
/// Extends the common authentication response with the database id and service address.
/// </summary>
public class AuthenticatePublicApiResponse : AuthenticateResponse
    {
        public Int32 DatabaseId { get; set; }
        public string? ServiceAddress { get; set; }
    }

public class AuthenticateRequest
{
    /// <summary>
    /// null! declares the token non-nullable without giving it a value, so a request that omits it
    /// still ends up holding null.
    /// </summary>
    public string IdToken { get; set; } = null!;

    public int DBId { get; set; }

    public AppType AppType { get; set; }    

    public string? AppVersion { get; set; }
    public string CompName { get; set; } = null!;
    public int ProcessId { get; set; } = default(int);
    public string? DotNetVersion { get; set; }

    public string? BaseDirectory { get; set; }

    public string? OSVersion { get; set; }

    /// <summary>
    /// CompId defaults to Guid.Empty, so an unset id cannot be told apart from an explicitly empty
    /// one.
    /// </summary>
    public Guid CompId { get; set; } = Guid.Empty;
    public bool DemoMode { get; set; } = false;
    public string? DisplayResolution { get; set; }
    public string? DisplayScale { get; set; }
}

public class AuthenticateMobileRequest
{
    public string IdToken { get; set; } = null!;
    public int DBId { get; set; }
    public string AppVersion { get; set; } = null!;
    public Guid DeviceId { get; set; } = Guid.Empty;
    public bool DemoMode { get; set; } = false;
    /// <summary>
    /// Time is a bare long and TimeZone a bare int; this class defines neither a unit nor an epoch
    /// for them.
    /// </summary>
    public long Time { get; set; } = default!;
    public int TimeZone { get; set; }

}

public class AuthenticateACSRequest
{
    public string ADToken { get; set; } = null!;
    public int DBId { get; set; }
    public string CompName { get; set; } = null!;
    public AppType AppType { get; set; }
    public string AppVersion { get; set; } = null!;
}

public class AuthenticateDemoRequest
{
    public Int32 UserId { get; set; }
    public string? UserName { get; set; }
    public string? UserDescription { get; set; }
    public string? Phone { get; set; }
    public Int32 DataBaseID { get; set; }
    public string? CompName { get; set; }
}

public class AuthenticateApiKeyRequest
{
    public Guid ClientId { get; set; }
    public string Secret { get; set; } = null!;
    public int DBId { get; set; }
    public string? CompName { get; set; }
    public string? Token { get; set; }
}

public class AuthenticatePublicApiRequest
{
    public Int32 UserId { get; set; }
    public string? UserName { get; set; }
    public string? UserDescription { get; set; }
    public string? Phone { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsDBAdmin { get; set; }
    public string? Database { get; set; }
    public Int32 DatabaseId { get; set; }
    public Int32 ServerId { get; set; }
    public List<Role>? Roles { get; set; }
    public bool PSMode { get; set; }
    public string? Key { get; set; }
    public string? ServiceAddress { get; set; }
}
