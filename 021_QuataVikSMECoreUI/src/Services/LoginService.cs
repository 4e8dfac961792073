/*
 * Holds the signed-in user's session state in one mutable object: user identity, roles, selected
 * database, licence-key limits and service addresses. One of the SetLoginInfo methods fills the
 * state, or RestoreFromLocalDB reloads it from the ILocalDBLoginInfo service. Login then overlays
 * roles and the user id from an AuthenticateResponse. StoreToLocalDB copies the current state into
 * that service, and Logout or Clear resets most fields and clears the application token.
 * CreateClient reads ServiceAddress, so it gives a usable client only after one of the setters or
 * RestoreFromLocalDB has run.
 */
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.InternetBank.APIClient;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Role = QuataVik.SME.Common.Models.Authentication.Role;

namespace QuataVik.SME.Core.UI.Services;
public class LoginService
{
    public bool IsLoggedIn { get; set; } = false;
    public bool CacheStructChanged { get; set; } = false;
    public decimal? ContractNexPayment { get; set; }
    public int ContractRemainingSupportDays { get; set; }
    public bool IsAdmin { get; private set; } = false;
    public bool IsDBAdmin { get; private set; } = false;
    public List<Role> Roles { get; private set; }
    public bool PSMode { get; private set; } = false;
    public bool DemoMode { get; private set; } = false;
    public string PrilaLorUserName { get; set; }
    public string UserName { get; private set; }
    public int UserId { get; private set; }
    public int CloudUserId { get; private set; }
    public string UserDescription { get; private set; }

    public int DatabaseId { get; private set; }
    public string Database { get; private set; }
    public string Key { get; private set; }
    public DateTime? KeyExpirationDate { get; private set; }
    public DateTime? ContractExpirationDate { get; private set; }
    public int WSLimit { get; private set; }
    public int MobileLimit { get; private set; }
    public byte ContractType { get; private set; } = 0;
    public Guid LicenseId { get; internal set; }
    public Guid ServerId { get; private set; }
    public string ServerName { get; private set; }
    public string ServiceAddress { get; private set; }
    public string EdgeServiceAddress { get; private set; }
    public int CustomerId { get; private set; }
    public string TaxCode{ get; private set; }
    public string CompanyName{ get; private set; }
    public string DBVersion { get; private set; }
    /// <summary>
    /// Builds a new ApiClient on each call from the current ServiceAddress and token, with a null
    /// logger. After Clear, ServiceAddress is an empty string.
    /// </summary>
    public ApiClient CreateClient()
    {
        return new ApiClient(ServiceAddress, ApplicationServiceConfig.Token, Settings.HttpClient, (ILogger)null);
    }
    /// <summary>
    /// Does nothing when IsLoggedIn is already false, so the token is cleared only once per
    /// session.
    /// </summary>
    public void Logout()
    {
        if (IsLoggedIn)
        {
            IsLoggedIn = false;
            Clear();
        }
    }
    /// <summary>
    /// Resets identity, roles, limits and addresses, but leaves DatabaseId, LicenseId, ServerId,
    /// ServerName, TaxCode, CompanyName, DBVersion, DemoMode, ContractNexPayment and
    /// CacheStructChanged as they were. It does not change IsLoggedIn, and it also clears the token
    /// held by ApplicationServiceConfig.
    /// </summary>
    public void Clear()
    {
        IsAdmin = false;
        IsDBAdmin = false;
        PSMode = false;
        UserName = "";
        // Minus one marks "no user", unlike CustomerId, which resets to zero.
        UserId = -1;
        CloudUserId = -1;
        UserDescription = "";
        Database = "";
        EdgeServiceAddress = "";
        CustomerId = 0;
        WSLimit = 0;
        MobileLimit = 0;
        Key = "";
        ContractType = 0;
        KeyExpirationDate = null;
        ContractExpirationDate = null;
        // Uses an empty list rather than null, so readers of Roles after a clear see no roles.
        Roles = new List<Role>();
        ServiceAddress = "";
        ApplicationServiceConfig.ClearToken();
    }
    /// <summary>
    /// Writes only when the app is online and offline mode is available; otherwise the local copy
    /// keeps its earlier contents. IsDBAdmin and DemoMode are not written.
    /// </summary>
    public void StoreToLocalDB()
    {
        if (!Settings.IsOffline && Settings.OfflineModeIsAvailable)
        {
            var localDBLoginInfo = Settings.ServiceProvider.GetRequiredService<ILocalDBLoginInfo>();
            localDBLoginInfo.Database = Database;
            localDBLoginInfo.UserName = UserName;
            localDBLoginInfo.IsAdmin = IsAdmin;
            localDBLoginInfo.Roles = Roles;
            localDBLoginInfo.UserId = UserId;
            localDBLoginInfo.CloudUserId = CloudUserId;
            localDBLoginInfo.UserDescription = UserDescription;
            localDBLoginInfo.DatabaseId = DatabaseId;
            localDBLoginInfo.PSMode = PSMode;
            localDBLoginInfo.Key = Key;
            localDBLoginInfo.KeyExpirationDate = KeyExpirationDate;
            localDBLoginInfo.ContractExpirationDate = ContractExpirationDate;
            localDBLoginInfo.ContractNextPayment = ContractNexPayment;
            localDBLoginInfo.WSLimit = WSLimit;
            localDBLoginInfo.MobileLimit = MobileLimit;
            localDBLoginInfo.ContractType = ContractType;
            localDBLoginInfo.LicenseId = LicenseId;
            localDBLoginInfo.ServerId = ServerId;
            localDBLoginInfo.ServerName = ServerName;
            localDBLoginInfo.ServiceAddress = ServiceAddress;
            localDBLoginInfo.EdgeServiceAddress = EdgeServiceAddress;
            localDBLoginInfo.CustomerId = CustomerId;
            localDBLoginInfo.TaxCode = TaxCode;
            localDBLoginInfo.CompanyName = CompanyName;
            localDBLoginInfo.DBVersion = DBVersion;
        }
    }

    /// <summary>
    /// Reads every stored field with no availability check. IsDBAdmin, DemoMode and IsLoggedIn are
    /// not restored, so they keep their current values.
    /// </summary>
    public void RestoreFromLocalDB()
    {
        var localDBLoginInfo = Settings.ServiceProvider.GetRequiredService<ILocalDBLoginInfo>();
        Database = localDBLoginInfo.Database;
        UserName = localDBLoginInfo.UserName;
        IsAdmin = localDBLoginInfo.IsAdmin;
        Roles = localDBLoginInfo.Roles;
        UserId = localDBLoginInfo.UserId;
        CloudUserId = localDBLoginInfo.CloudUserId;
        UserDescription = localDBLoginInfo.UserDescription;
        DatabaseId = localDBLoginInfo.DatabaseId;
        PSMode = localDBLoginInfo.PSMode;
        Key = localDBLoginInfo.Key;
        KeyExpirationDate = localDBLoginInfo.KeyExpirationDate;
        ContractExpirationDate = localDBLoginInfo.ContractExpirationDate;
        ContractNexPayment = localDBLoginInfo.ContractNextPayment;
        WSLimit = localDBLoginInfo.WSLimit;
        MobileLimit = localDBLoginInfo.MobileLimit;
        ContractType = localDBLoginInfo.ContractType;
        LicenseId = localDBLoginInfo.LicenseId;
        ServerId = localDBLoginInfo.ServerId;
        ServerName = localDBLoginInfo.ServerName;
        ServiceAddress = localDBLoginInfo.ServiceAddress;
        EdgeServiceAddress = localDBLoginInfo.EdgeServiceAddress;
        CustomerId = localDBLoginInfo.CustomerId;
        TaxCode = localDBLoginInfo.TaxCode;
        CompanyName = localDBLoginInfo.CompanyName;
        DBVersion = localDBLoginInfo.DBVersion;
    }
    /// <summary>
    /// Full login for a chosen database: key, contract and server data come from
    /// selectedDatabaseInfo, and identity comes from userLoginResponse. It reads Key and DBInfo
    /// without null checks.
    /// </summary>
    public void SetLoginInfo(SelectedDBInfo selectedDatabaseInfo, UserLoginResponseV2 userLoginResponse, Guid licenseId,
        string serviceAddress, string edgeServiceAddress)
    {
        IsLoggedIn = true;
        IsAdmin = selectedDatabaseInfo.IsAdmin;
        IsDBAdmin = selectedDatabaseInfo.IsDBAdmin;
        Key = selectedDatabaseInfo.Key.Serial;
        KeyExpirationDate = selectedDatabaseInfo.Key.ExpirationDate;
        WSLimit = selectedDatabaseInfo.Key.WSLimit;
        MobileLimit = selectedDatabaseInfo.Key.MobileLimit;
        ContractExpirationDate = selectedDatabaseInfo.Key.ContractEndDate;
        // DemoMode is true only when the key's objective is Internship; any other objective sets
        // it back to false.
        DemoMode = selectedDatabaseInfo.Key.Objective == KeyObjective.Internship;
        PSMode = selectedDatabaseInfo.DBInfo.PSMode;
        // When the key has no contract type, ContractType keeps its previous value, which is 0
        // after Clear.
        if (selectedDatabaseInfo.Key.ContractType.HasValue)
        {
            ContractType = selectedDatabaseInfo.Key.ContractType.Value;
        }
        LicenseId = licenseId;
        ServerId = selectedDatabaseInfo.DBInfo.ServerId;
        ServerName = selectedDatabaseInfo.DBInfo.ServerName;
        UserDescription = userLoginResponse.UserDescription;
        UserName = userLoginResponse.UserName;
        UserId = userLoginResponse.UserId;
        // Both ids get the same response value; Login may later replace UserId while CloudUserId
        // stays.
        CloudUserId = userLoginResponse.UserId;
        Database = selectedDatabaseInfo.DBInfo.Database;
        DatabaseId = selectedDatabaseInfo.DBInfo.DBId;
        ServiceAddress = serviceAddress;
        EdgeServiceAddress = edgeServiceAddress;
        TaxCode = selectedDatabaseInfo.DBInfo.TaxCode;
        CompanyName = selectedDatabaseInfo.DBInfo.CompanyName;
        DBVersion = selectedDatabaseInfo.DBInfo.Version;
        CustomerId = selectedDatabaseInfo.Key.CustomerId;
    }
    /// <summary>
    /// Sets only the four identity fields; roles, the database and IsLoggedIn are left to other
    /// calls.
    /// </summary>
    public void SetUserInfoForPrilaLor(AuthenticateResponse userLoginResponse)
    {
        UserDescription = userLoginResponse.UserDescription;
        UserName = userLoginResponse.UserName;
        UserId = userLoginResponse.UserId;
        CloudUserId = userLoginResponse.UserId;
    }
    /// <summary>
    /// Sets only the database and address fields and forces IsAdmin. User fields come from
    /// SetUserInfoForPrilaLor, and licence limits, expiry dates and ServerId are not touched, so
    /// they keep their earlier values.
    /// </summary>
    public void SetLoginInfoForPrilaLor(QuataVik.SME.Common.Models.Cloud.DatabaseInfo selectedDatabaseInfo, string serviceAddress, string edgeServiceAddress)
    {
        IsLoggedIn = true;
        IsAdmin = true;
        Key = selectedDatabaseInfo.KeyCode;
        Database = selectedDatabaseInfo.DbName;
        DatabaseId = selectedDatabaseInfo.DbId;
        ServiceAddress = serviceAddress;
        EdgeServiceAddress = edgeServiceAddress;
        TaxCode = selectedDatabaseInfo.TaxCode;
        CompanyName = selectedDatabaseInfo.CompanyName;
        DBVersion = selectedDatabaseInfo.Version;
    }
    /// <summary>
    /// Sets up a session with no database: the key, limits, LicenseId and ServerId are blanked and
    /// DatabaseId is set to -1. It does not set IsLoggedIn, CloudUserId, Roles,
    /// ContractExpirationDate or ContractType, so those keep their earlier values.
    /// </summary>
    public void SetLoginInfo(CloudUser cloudUser, string taxCode, string companyName, int customerId, string serviceAddress)
    {
        IsAdmin = true;
        Key = "";
        KeyExpirationDate =  null;
        WSLimit = 0;
        MobileLimit = 0;
        LicenseId = Guid.Empty;
        ServerId = Guid.Empty;
        UserDescription = cloudUser.Caption;
        UserName = cloudUser.Email;
        UserId = cloudUser.UserId;
        Database = string.Empty;
        DatabaseId = -1;
        EdgeServiceAddress = "";
        TaxCode = taxCode;
        CompanyName = companyName;
        CustomerId = customerId;
        DBVersion = string.Empty;
        ServiceAddress = serviceAddress;
    }
    /// <summary>
    /// Overlays roles, the user id and the cache flag on a state already filled by a setter. For
    /// example, after SetLoginInfo has set UserId and CloudUserId to 5, a response with UserId 9
    /// leaves UserId at 9 and CloudUserId at 5.
    /// </summary>
    public void Login(AuthenticateResponse authenticateResponse)
    {
        Roles = authenticateResponse.Roles;
        UserId = authenticateResponse.UserId;
        CacheStructChanged = authenticateResponse.CacheStructChanged;
    }

}
