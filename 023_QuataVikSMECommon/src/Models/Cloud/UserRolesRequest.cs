/*
 * Request and data shapes for a cloud service dealing with databases and users: reading and
 * editing user roles, listing and describing databases, creating user log entries, and editing or
 * deleting key-to-user mappings. Every request class here carries an AdToken string alongside the
 * ids it acts on. DatabaseInfo gathers server, key, login and backup-schedule fields for one
 * database.
 */
using QuataVik.SME.Common.Models.Authentication;

namespace QuataVik.SME.Common.Models.Cloud;

public class UserRolesRequest
    {
        public string? AdToken { get; set; }

        public int? UserId { get; set; }

        public int DatabaseId { get; set; }
    }

    public class EditUsersRolesRequest
    {
        public string? AdToken { get; set; }

        public int DatabaseId { get; set; }

        /// <summary>
        /// default! leaves the list null until assigned, although its type is non-nullable.
        /// </summary>
        public List<UserRoles> UsersRoles { get; set; } = default!;
    }

    public class Database
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? Caption { get; set; }
        public bool IsBlocked { get; set; }
        public bool DisableOldUI { get; set; } = false;
        /// <summary>
        /// Joins name and caption as Name (Caption), and string concatenation turns a null part
        /// into empty text: Name Main with Caption Books gives Main (Books), and Caption null gives
        /// Main ().
        /// </summary>
        public string? ComboView => Name + " (" + Caption + ")";
    }

    public class DatabaseInfo
    {
        public int DbId { get; set; }
        public string? DbName { get; set; }
        public string? Caption { get; set; }
        public int ServerId { get; set; }
        public string? ServerName { get; set; }
        public DateTime? LastBackup { get; set; }
        public string? Version { get; set; }
        public string? TaxCode { get; set; }
        public string? CompanyName { get; set; }
        public string? ServiceAddress { get; set; }
        public string? Host { get; set; }
        public bool PSMode { get; set; }
        public int? KeyId { get; set; }
        public string? KeyCode { get; set; }
        public DateTime? LastLogin { get; set; }
        public string? DbServiceAddress { get; set; }
        /// <summary>
        /// Each backup schedule pairs an enable flag with short-valued count and day settings; the
        /// annual schedule adds a month.
        /// </summary>
        public bool DailyBackupEnabled { get; set; }
        public Int16 DailyBackupCount { get; set; }
        public bool MonthlyBackupEnabled { get; set; }
        public Int16 MonthlyBackupDay { get; set; }
        public Int16 MonthlyBackupCount { get; set; }
        public bool AnnualBackupEnabled { get; set; }
        public Int16 AnnualBackupDay { get; set; }
        public Int16 AnnualBackupMonth { get; set; }
        public Int16 AnnualBackupCount { get; set; }
        public bool CreateOnExistedLogin { get; set; }
    }

    public class DatabaseInfoRequest
    {
        public string? AdToken { get; set; }

        /// <summary>
        /// DatabaseId is nullable here, while UserRolesRequest always carries one.
        /// </summary>
        public int? DatabaseId { get; set; }
    }

    public class AvailableDatabasesRequest
    {
        public string? AdToken { get; set; }

        /// <summary>
        /// Both filters are nullable, so either can be left unset.
        /// </summary>
        public Int16? ContractType { get; set; }
        public int? ServerId { get; set; }
    }

    public class CloudDBUserLogCreationRequest
    {
        public string? AdToken { get; set; }

        public int? DatabaseId { get; set; }
        public string? Key { get; set; }
        public int? UserId { get; set; }
        public string? ASUser { get; set; }
        public CloudDBUserLogAction Action { get; set; }
        public int ProcessId { get; set; }
        public string? Station { get; set; }
    }

    public class DeleteCloudKeyMappingRequest
    {
        public string? AdToken { get; set; }

        /// <summary>
        /// Key is non-nullable but starts null through default! until it is set.
        /// </summary>
        public string 	Key { get; set; } = default!;
        public int UserId { get; set; }
    }

    public class EditCloudKeyMappingRequest
    {
        public string? AdToken { get; set; }

        public string Key { get; set; } = default!;
        public int UserId { get; set; }
        public bool IsAdmin { get; set; }
        public bool LoginDisabled { get; set; }
        public bool IsDBAdmin { get; set; }
    }

    public class UIVersionRequestPrilaLor
    {
        public string? AdToken { get; set; }
        public string 	Key { get; set; } = default!;
    }
