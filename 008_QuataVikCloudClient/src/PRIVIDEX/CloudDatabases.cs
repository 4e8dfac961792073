/*
 * Models of the cloud databases: a database as listed, the descriptive fields an update sends, and
 * its backup schedule. CloudDatabaseInfo derives from the backup request, so a listed database
 * carries the same backup fields that are sent to change them.
 */
using System;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    /// <summary>
    /// A cloud database with its backup settings.
    /// </summary>
    public class CloudDatabaseInfo : CloudDatabaseBackupUpdateRequest
    {
        public int DbId { get; set; }
        public string DbName { get; set; }
        public string Caption { get; set; }
        public string CompanyName { get; set; }
        public string TaxCode { get; set; }
        public string Version { get; set; }
        public int ServerId { get; set; }
        public string ServerName { get; set; }
        public string Host { get; set; }
        public string ServiceAddress { get; set; }
        public bool PSMode { get; set; }
        /// <summary>
        /// Nullable, so a database may be listed with no key id.
        /// </summary>
        public int? KeyId { get; set; }
        public string KeyCode { get; set; }
        /// <summary>
        /// Null when the server sends no value for the last login or backup.
        /// </summary>
        public DateTime? LastLogin { get; set; }
        public DateTime? LastBackup { get; set; }
    }

    /// <summary>
    /// Fields left null are not sent (NullValueHandling.Ignore), so they stay as they are.
    /// </summary>
    public class CloudDatabaseUpdateRequest
    {
        public string Caption { get; set; }
        public string CompanyName { get; set; }
        public string TaxCode { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Each schedule has an on/off flag and a count; the monthly one adds a day, the annual one a
    /// day and a month.
    /// </summary>
    public class CloudDatabaseBackupUpdateRequest
    {
        public bool DailyBackupEnabled { get; set; }
        public short DailyBackupCount { get; set; }
        public bool MonthlyBackupEnabled { get; set; }
        public short MonthlyBackupDay { get; set; }
        public short MonthlyBackupCount { get; set; }
        public bool AnnualBackupEnabled { get; set; }
        public short AnnualBackupDay { get; set; }
        public short AnnualBackupMonth { get; set; }
        public short AnnualBackupCount { get; set; }
        public bool CreateOnExistedLogin { get; set; }
    }

    public enum CloudDBLogAction
    {
        /// <summary>
        /// Create is 0 and Restore 1 as numbers.
        /// </summary>
        Create,
        Restore
    }
}
