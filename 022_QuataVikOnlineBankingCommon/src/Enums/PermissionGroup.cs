/*
 * Defines permission groups and tags each one, through a PermissionGroup attribute, with the user
 * domain it belongs to. Operator groups take values 1 to 30 and client groups take values from
 * 1001, so the numeric range alone also separates the two domains. The enum has no explicit
 * underlying type, so it is stored as int, which leaves room for the values above 1000.
 */
using QuataVik.OnlineBanking.Common.Attributes;

namespace QuataVik.OnlineBanking.Common.Enums;

public enum PermissionGroup
{
    /// <summary>
    /// NotSet has no attribute, so looking up its domain through the attribute finds nothing.
    /// </summary>
    NotSet = 0,

    /// <summary>
    /// Every member from Clients through AttachedCardTransfers is marked UserDomain.Operator.
    /// </summary>
    [PermissionGroup(Domain = UserDomain.Operator)]
    Clients = 1,

    [PermissionGroup(Domain = UserDomain.Operator)]
    ClientUsers = 2,

    [PermissionGroup(Domain = UserDomain.Operator)]
    UserTemplates = 3,

    [PermissionGroup(Domain = UserDomain.Operator)]
    OperatorUsers = 4,

    [PermissionGroup(Domain = UserDomain.Operator)]
    DigipassDevices = 5,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Parameters = 6,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Roles = 7,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Verifications = 8,

    [PermissionGroup(Domain = UserDomain.Operator)]
    News = 9,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Customizations = 10,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Credentials = 11,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Agreements = 12,

    [PermissionGroup(Domain = UserDomain.Operator)]
    MapPoints = 13,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Notifications = 14,

    [PermissionGroup(Domain = UserDomain.Operator)]
    BankRequisites = 15,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Reports = 16,

    [PermissionGroup(Domain = UserDomain.Operator)]
    ClientLimits = 17,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Utilities = 18,

    [PermissionGroup(Domain = UserDomain.Operator)]
    History = 19,

    [PermissionGroup(Domain = UserDomain.Operator)]
    DocumentTemplates = 20,

    [PermissionGroup(Domain = UserDomain.Operator)]
    PaymentGroups = 21,

    [PermissionGroup(Domain = UserDomain.Operator)]
    UserRegistration = 22,

    [PermissionGroup(Domain = UserDomain.Operator)]
    CorporateApi = 23,

    [PermissionGroup(Domain = UserDomain.Operator)]
    RateSuggestion = 24,
    
    [PermissionGroup(Domain = UserDomain.Operator)]
    SignableFiles = 25,

    [PermissionGroup(Domain = UserDomain.Operator)]
    MailTemplates = 26,

    [PermissionGroup(Domain = UserDomain.Operator)]
    Directories = 27,

    [PermissionGroup(Domain = UserDomain.Operator)]
    ClientRegistrationConfiguration = 28,
    
    [PermissionGroup(Domain = UserDomain.Operator)]
    UserModules = 29,

    [PermissionGroup(Domain = UserDomain.Operator)]
    AttachedCardTransfers = 30,

    /// <summary>
    /// Client-domain groups run from 1001 to 1007, and every one is marked UserDomain.Client.
    /// </summary>
    [PermissionGroup(Domain = UserDomain.Client)]
    Documents = 1001,

    [PermissionGroup(Domain = UserDomain.Client)]
    Messages = 1002,

    [PermissionGroup(Domain = UserDomain.Client)]
    Signatures = 1003,

    [PermissionGroup(Domain = UserDomain.Client)]
    ClientAdministrator = 1004,

    [PermissionGroup(Domain = UserDomain.Client)]
    Other = 1005,

    [PermissionGroup(Domain = UserDomain.Client)]
    OpenCreditApplication = 1006,

    /// <summary>
    /// SignableFilesClient is the client-domain counterpart of the operator group SignableFiles
    /// (25).
    /// </summary>
    [PermissionGroup(Domain = UserDomain.Client)]
    SignableFilesClient = 1007,
}
