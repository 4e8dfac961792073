/*
 * Holds login and licence data for a database. It includes the user and roles, database identity,
 * contract limits and expiry dates, server and service addresses, and company details. Token and
 * ADB2CToken are read-only. PIN and the other properties can be set. ExistsDatabase,
 * CreateDatabaseIfNotExist and TryUpdateDatabase check, create and update a database.
 */
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.SmartEnums;

namespace QuataVik.SME.Core.UI.Services;

public interface ILocalDBLoginInfo
{
    string Database { get; set; }
    string UserName { get; set; }
    bool IsAdmin { get; set; }
    List<Role> Roles { get; set; }
    int UserId { get; set; }
    int CloudUserId { get; set; }
    string UserDescription { get; set; }
    int DatabaseId { get; set; }
    bool PSMode { get; set; }
    string Key { get; set; }
    /// <summary>
    /// These dates and the next payment amount are nullable, so readers must handle null.
    /// </summary>
    DateTime? KeyExpirationDate { get; set; }
    DateTime? ContractExpirationDate { get; set; }
    decimal? ContractNextPayment { get; set; }
    int WSLimit { get; set; }
    int MobileLimit { get; set; }
    byte ContractType { get; set; }
    Guid LicenseId { get; set; }
    Guid ServerId { get; set; }
    string ServerName { get; set; }
    string ServiceAddress { get; set; }
    string EdgeServiceAddress { get; set; }
    int CustomerId { get; set; }
    string TaxCode { get; set; }
    string CompanyName { get; set; }
    string DBVersion { get; set; }
    string Token { get; }
    string ADB2CToken { get; }
    string PIN { set; get; }
    bool ExistsDatabase();
    void TryUpdateDatabase();
    void CreateDatabaseIfNotExist();
}
