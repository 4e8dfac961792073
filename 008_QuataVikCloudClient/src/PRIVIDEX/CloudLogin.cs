/*
 * Models of the cloud login exchange: the login request, and the reply with the user's keys. They
 * also cover the databases a user can reach, the database chosen with its owner, and the logout
 * request. SelectedDBInfo joins a key with the selected database and the user's admin flags.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class UserLoginRequestV2 : UserLoginRequest
    {
        /// <summary>
        /// A short here, while KeyInfo.Application is an int.
        /// </summary>
        public short Application { get; set; }
    }

    /// <summary>
    /// The login reply with the keys the user may work with.
    /// </summary>
    public class UserLoginResponseV2 : UserLoginResponse
    {
        public List<KeyInfoExt> AvailableKeys { get; set; }
    }

    public class AvailableDatabase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Service { get; set; }
        public string DBService { get; set; }
        /// <summary>
        /// AllowNewUI and DisableOldUI are separate flags, so both can be true or both false at
        /// once.
        /// </summary>
        public bool AllowNewUI { get; set; }
        public bool PSMode { get; set; }
        public bool IsBlocked { get; set; }
        public bool DisableOldUI { get; set; }
    }

    /// <summary>
    /// No members, so it serializes as an empty JSON object.
    /// </summary>
    public class UserDBSelectionRequest
    {
    }

    public class LocalDBSelectionRequest
    {
    }

    /// <summary>
    /// The database a user works in: where it stands and whose it is.
    /// </summary>
    public class UserDBSelectionResponse
    {
        public int DBId { get; set; }
        public string Database { get; set; }
        /// <summary>
        /// A Guid here, while CloudDatabaseInfo.ServerId is an int.
        /// </summary>
        public Guid ServerId { get; set; }
        public string ServerName { get; set; }
        public bool PSMode { get; set; }
        public string TaxCode { get; set; }
        public string CompanyName { get; set; }
        public string Version { get; set; }
    }

    public class SelectedDBInfo
    {
        public bool IsAdmin { get; set; }
        public bool IsDBAdmin { get; set; }
        public KeyInfoExt Key { get; set; }
        public UserDBSelectionResponse DBInfo { get; set; }
    }

    public class UserLogoutRequest
    {
        public int ProcessId { get; set; }
        public string Workstation { get; set; }
        public int DBId { get; set; }
        public string Key { get; set; }
    }

    public class KeyInfo
    {
        public string Serial { get; set; }
        public int Application { get; set; }
        public int WSLimit { get; set; }
        public int MobileLimit { get; set; }
    }

    public class KeyInfoExt : KeyInfo
    {
        public int CustomerId { get; set; }
        public string Customername { get; set; }
        public KeyObjective Objective { get; set; }
        public bool Disabled { get; set; }
        public bool OfflineModeIsAvailable { get; set; }
        /// <summary>
        /// Null when the server sends no date.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
        public DateTime? ContractEndDate { get; set; }
        /// <summary>
        /// Nullable, so a key may come with no contract type.
        /// </summary>
        public byte? ContractType { get; set; }
    }

    /// <summary>
    /// Demo is 0 and Internship 1 as numbers.
    /// </summary>
    public enum KeyObjective
    {
        Demo,
        Internship
    }
}
