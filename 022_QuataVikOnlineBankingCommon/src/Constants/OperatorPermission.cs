/*
 * Catalogues the permission codes an operator can hold, as string constants grouped by area. Each
 * constant carries a Permission attribute that names its PermissionGroup and its Order within that
 * group. Only one group, SignableFiles, also sets Module. There is no logic here. The data is the
 * constant values plus the attribute metadata, which can be read back by reflection over the
 * class's fields. In every group the Order values start at 1 and rise by one in declaration order.
 * No two constants share a code string.
 */
using System.Reflection;
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// A holder with no instance members and no methods. Every member is a public const string, so C#
/// copies the literal into each caller at compile time. A changed value therefore reaches another
/// assembly only after that assembly is rebuilt. Members are laid out in one contiguous block per
/// group. A new permission belongs at the end of its group's block, with the next Order number.
/// </summary>
public static class OperatorPermission
{
    /// <summary>
    /// Clients block: fourteen permissions, Order 1 to 14. Order is typed by hand on each attribute
    /// and is not taken from position. Inserting a member mid-block means renumbering every later
    /// Order by hand to keep the sequence free of gaps and repeats.
    /// </summary>
    [Permission(Group = PermissionGroup.Clients, Order = 1)]
    public const string ClientsViewList = "GVCLIENTS";
    [Permission(Group = PermissionGroup.Clients, Order = 2)]
    public const string ClientsViewAccounts = "GVCLACC";
    [Permission(Group = PermissionGroup.Clients, Order = 3)]
    public const string ClientsViewCards = "GVCLCARD";
    [Permission(Group = PermissionGroup.Clients, Order = 4)]
    public const string ClientsViewCredits = "GVCLCRED";
    [Permission(Group = PermissionGroup.Clients, Order = 5)]
    public const string ClientsViewDeposits = "GVCLDEP";
    [Permission(Group = PermissionGroup.Clients, Order = 6)]
    public const string ClientsViewBonds = "GVCLBOND";
    [Permission(Group = PermissionGroup.Clients, Order = 7)]
    public const string ClientsViewPurchasedSecurities = "GVCLPRSC";
    [Permission(Group = PermissionGroup.Clients, Order = 8)]
    public const string ClientsViewDocuments = "GVCLDOCS";
    [Permission(Group = PermissionGroup.Clients, Order = 9)]
    public const string ClientsViewMessages = "GVCLMSGS";
    [Permission(Group = PermissionGroup.Clients, Order = 10)]
    public const string ClientsChangeDocumentState = "GCCLDOCST";
    [Permission(Group = PermissionGroup.Clients, Order = 11)]
    public const string ClientsModify = "GMCLIENT";
    /// <summary>
    /// The code "GVCLOPLOG" differs by one letter from "GVCLLOPLOG" under ClientLimits. Both are
    /// valid, distinct keys, so a slip between them names the other permission instead of failing
    /// to compile.
    /// </summary>
    [Permission(Group = PermissionGroup.Clients, Order = 12)]
    public const string ClientViewOperationsLog = "GVCLOPLOG";
    /// <summary>
    /// Unlike the twelve codes above, these last two codes do not begin with "G". Code strings
    /// follow no single rule, so copy the literal rather than deriving it from the member name or
    /// its neighbours.
    /// </summary>
    [Permission(Group = PermissionGroup.Clients, Order = 13)]
    public const string ClientDeactivate = "CLDEAC";
    [Permission(Group = PermissionGroup.Clients, Order = 14)]
    public const string ClientsImport = "CLIMPORT";
    
    /// <summary>
    /// ClientUsers block: twenty-one permissions, Order 1 to 21. It is the second-largest group.
    /// Its first ten members appear in the same order as the first ten of OperatorUsers.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientUsers, Order = 1)]
    public const string ClientUsersViewList = "GVCUSERS";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 2)]
    public const string ClientUsersViewDetails = "GVCUDET";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 3)]
    public const string ClientUsersAdd = "GACUSER";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 4)]
    public const string ClientUsersModify = "GMCUSER";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 5)]
    public const string ClientUsersDelete = "GDCUSER";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 6)]
    public const string ClientUsersResetPassword = "GOCURESET";
    /// <summary>
    /// "GOCURSECPR" here, "GDCURSECPR" below and "GCURSECPR" under
    /// ClientUsersRemoveSecurityProvider differ by a single letter. They are three separate
    /// permissions, so a mistyped code silently selects another one.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientUsers, Order = 7)]
    public const string ClientUsersResetSecurityProvider = "GOCURSECPR";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 8)]
    public const string ClientUsersDeactivateSecurityProvider = "GDCURSECPR";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 9)]
    public const string ClientUsersUnlock = "GOCUUNLOCK";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 10)]
    public const string ClientUsersAssignRoles = "GOCUROLES";
    /// <summary>
    /// Orders 11 to 17 form a run of per-product permission edits. The Bonds and PurchasedSecurity
    /// codes in this run do not end the way their neighbours' codes do, another sign that the codes
    /// cannot be generated from the names.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientUsers, Order = 11)]
    public const string ClientUsersModifyPermissionsAccounts = "GMCUACCP";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 12)]
    public const string ClientUsersModifyPermissionsCards = "GMCUCARDP";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 13)]
    public const string ClientUsersModifyPermissionsCredits = "GMCUCREDP";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 14)]
    public const string ClientUsersModifyPermissionsDeposits = "GMCUDEPP";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 15)]
    public const string ClientUsersModifyPermissionsBonds = "GMCUBOND";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 16)]
    public const string ClientUsersModifyPermissionsPurchasedSecurity = "GMCUPRSC";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 17)]
    public const string ClientUsersModifyPermissionsDocuments = "GMCUDOCP";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 18)]
    public const string ClientUsersViewAssociations = "GVCUASSC";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 19)]
    public const string ClientUsersManageAssociations = "GMCUASSC";
    [Permission(Group = PermissionGroup.ClientUsers, Order = 20)]
    public const string ClientUsersViewOperationsLog = "GVCUOPLOG";
    /// <summary>
    /// This member comes after the associations and log entries, not beside the other
    /// security-provider permissions. It holds Order 21, the highest in the group, and a new
    /// ClientUsers permission would take Order 22.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientUsers, Order = 21)]
    public const string ClientUsersRemoveSecurityProvider = "GCURSECPR";
    
    /// <summary>
    /// OperatorUsers block: twelve permissions, Order 1 to 12. Orders 1 to 10 match ClientUsers
    /// Orders 1 to 10 action for action. In each matching pair the codes differ by one letter, for
    /// example "GVOUSERS" and "GVCUSERS".
    /// </summary>
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 1)]
    public const string OperatorUsersViewList = "GVOUSERS";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 2)]
    public const string OperatorUsersViewDetails = "GVOUDET";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 3)]
    public const string OperatorUsersAdd = "GAOUSER";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 4)]
    public const string OperatorUsersModify = "GMOUSER";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 5)]
    public const string OperatorUsersDelete = "GDOUSER";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 6)]
    public const string OperatorUsersResetPassword = "GOOURESET";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 7)]
    public const string OperatorUsersResetSecurityProvider = "GOOURSECPR";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 8)]
    public const string OperatorUsersDeactivateSecurityProvider = "GDOURSECPR";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 9)]
    public const string OperatorUsersUnlock = "GOOUUNLOCK";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 10)]
    public const string OperatorUsersAssignRoles = "GOOUROLES";
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 11)]
    public const string OperatorUsersViewOperationsLog = "GVOUOPLOG";
    /// <summary>
    /// OperatorUsersViewLog and OperatorUsersViewOperationsLog are two distinct codes. Nothing in
    /// this class links one to the other, so holding either one says nothing about the other.
    /// </summary>
    [Permission(Group = PermissionGroup.OperatorUsers, Order = 12)]
    public const string OperatorUsersViewLog = "GVOUVLOG";
    
    /// <summary>
    /// DigipassDevices block: six permissions, Order 1 to 6. The Verifications group has entries of
    /// its own for reset, status change and delete of these devices. Those are separate codes, and
    /// this class does not connect them.
    /// </summary>
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 1)]
    public const string DigipassesViewList = "GVDPSS";
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 2)]
    public const string DigipassesImport = "GODPSIMP";
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 3)]
    public const string DigipassesUnlock = "GODPSUNLCK";
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 4)]
    public const string DigipassesReset = "GODPSRESET";
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 5)]
    public const string DigipassesDelete = "GDDPS";
    [Permission(Group = PermissionGroup.DigipassDevices, Order = 6)]
    public const string DigipassesChangeStatus = "GMDPS";

    /// <summary>
    /// Parameters block: five permissions, Order 1 to 5. One view permission is followed by four
    /// modify permissions, each covering a separate area, so editing one area does not depend on
    /// the code of another.
    /// </summary>
    [Permission(Group = PermissionGroup.Parameters, Order = 1)]
    public const string ParametersView = "GVPARAMS";
    [Permission(Group = PermissionGroup.Parameters, Order = 2)]
    public const string ParametersModifyGeneral = "GMPARGEN";
    [Permission(Group = PermissionGroup.Parameters, Order = 3)]
    public const string ParametersModifySecurity = "GMPARSEC";
    [Permission(Group = PermissionGroup.Parameters, Order = 4)]
    public const string ParametersModifyDigipass = "GMPARDPS";
    [Permission(Group = PermissionGroup.Parameters, Order = 5)]
    public const string ParametersModifyConfiguration = "GMPARCON";
    
    /// <summary>
    /// Roles block: six permissions, Order 1 to 6. It has the same view-list, view-details, add,
    /// modify, delete, view-log sequence used by several other groups.
    /// </summary>
    [Permission(Group = PermissionGroup.Roles, Order = 1)]
    public const string RolesViewList = "GVROLES";
    [Permission(Group = PermissionGroup.Roles, Order = 2)]
    public const string RolesViewDetails = "GVROLEDET";
    [Permission(Group = PermissionGroup.Roles, Order = 3)]
    public const string RolesAdd = "GAROLE";
    [Permission(Group = PermissionGroup.Roles, Order = 4)]
    public const string RolesModify = "GMROLE";
    [Permission(Group = PermissionGroup.Roles, Order = 5)]
    public const string RolesDelete = "GDROLE";
    [Permission(Group = PermissionGroup.Roles, Order = 6)]
    public const string RolesViewOperationsLog = "GVRLOPLOG";
    
    /// <summary>
    /// News block: five permissions, Order 1 to 5. The first four codes use a different spelling
    /// pattern from the log code at Order 5, so the codes share no common prefix.
    /// </summary>
    [Permission(Group = PermissionGroup.News, Order = 1)]
    public const string NewsViewList = "VNEWS";
    [Permission(Group = PermissionGroup.News, Order = 2)]
    public const string NewsAdd = "ADDNEWS";
    [Permission(Group = PermissionGroup.News, Order = 3)]
    public const string NewsModify = "MODNEWS";
    [Permission(Group = PermissionGroup.News, Order = 4)]
    public const string NewsDelete = "DELNEWS";
    [Permission(Group = PermissionGroup.News, Order = 5)]
    public const string NewsViewOperationsLog = "GVNSOPLOG";
    
    /// <summary>
    /// Verifications block: twenty-three permissions, Order 1 to 23, the largest group. Many
    /// members name actions that also appear in other groups, such as password reset, unlock or
    /// Digipass reset. Each is still its own code, and nothing here ties a verification permission
    /// to the action it names.
    /// </summary>
    [Permission(Group = PermissionGroup.Verifications, Order = 1)]
    public const string VerificationsClientUsers = "VERUCLNT";
    [Permission(Group = PermissionGroup.Verifications, Order = 2)]
    public const string VerificationsBankUsers = "VERUBANK";
    [Permission(Group = PermissionGroup.Verifications, Order = 3)]
    public const string VerificationsViewRequests = "VERVRQST";
    [Permission(Group = PermissionGroup.Verifications, Order = 4)]
    public const string VerificationRegisterBankClientUser = "VERUREG";
    [Permission(Group = PermissionGroup.Verifications, Order = 5)]
    public const string VerificationsCreateUser = "VERUCREATE";
    [Permission(Group = PermissionGroup.Verifications, Order = 6)]
    public const string VerificationsModifyUser = "VERUEDIT";
    [Permission(Group = PermissionGroup.Verifications, Order = 7)]
    public const string VerificationsCreateUserTemplate = "VERUTCREAT";
    [Permission(Group = PermissionGroup.Verifications, Order = 8)]
    public const string VerificationsModifyUserTemplate = "VERUTEDIT";
    [Permission(Group = PermissionGroup.Verifications, Order = 9)]
    public const string VerificationsUserPasswordReset = "VERUPRST";
    [Permission(Group = PermissionGroup.Verifications, Order = 10)]
    public const string VerificationsUserSecurityProviderReset = "VERUSPRST";
    [Permission(Group = PermissionGroup.Verifications, Order = 11)]
    public const string VerificationsUserSecurityProviderDeactivate = "VERUSPD";
    [Permission(Group = PermissionGroup.Verifications, Order = 12)]
    public const string VerificationsUserUnlock = "VERUUNLK";
    [Permission(Group = PermissionGroup.Verifications, Order = 13)]
    public const string VerificationsModifyAssociations = "VERAEDIT";
    [Permission(Group = PermissionGroup.Verifications, Order = 14)]
    public const string VerificationsDigipassReset = "VERDPS";
    [Permission(Group = PermissionGroup.Verifications, Order = 15)]
    public const string VerificationsDigipassChangeStatus = "VERDPSCHS";
    [Permission(Group = PermissionGroup.Verifications, Order = 16)]
    public const string VerificationsDigipassDelete = "VERDPSD";
    [Permission(Group = PermissionGroup.Verifications, Order = 17)]
    public const string VerificationsAuthenticatorToken = "VERAUT";
    [Permission(Group = PermissionGroup.Verifications, Order = 18)]
    public const string VerificationsRoles = "VERROLES";
    [Permission(Group = PermissionGroup.Verifications, Order = 19)]
    public const string VerificationsParameters = "VERPARAM";
    [Permission(Group = PermissionGroup.Verifications, Order = 20)]
    public const string VerificationsNews = "VERNEWS";
    /// <summary>
    /// "VERCEDIT" here and "VERCLEDIT" two members below differ by one letter but belong to
    /// different permissions.
    /// </summary>
    [Permission(Group = PermissionGroup.Verifications, Order = 21)]
    public const string VerificationsModifyClient = "VERCEDIT";
    [Permission(Group = PermissionGroup.Verifications, Order = 22)]
    public const string VerificationsDeactivateClient = "VERCDEAC";
    /// <summary>
    /// VerificationsClientLimits holds Order 23, the last in the group, so a new verification
    /// permission would take Order 24.
    /// </summary>
    [Permission(Group = PermissionGroup.Verifications, Order = 23)]
    public const string VerificationsClientLimits = "VERCLEDIT";
    
    /// <summary>
    /// Customizations block: five permissions, Order 1 to 5. CustomDirectoriesManage belongs here
    /// because its attribute says Group = Customizations, not because of its name. Group membership
    /// is decided by the attribute alone.
    /// </summary>
    [Permission(Group = PermissionGroup.Customizations, Order = 1)]
    public const string CustomizationsViewList = "VCSTM";
    [Permission(Group = PermissionGroup.Customizations, Order = 2)]
    public const string CustomizationsAdd = "ADDCSTM";
    [Permission(Group = PermissionGroup.Customizations, Order = 3)]
    public const string CustomizationsModify = "MODCSTM";
    [Permission(Group = PermissionGroup.Customizations, Order = 4)]
    public const string CustomizationsDelete = "DELCSTM";
    [Permission(Group = PermissionGroup.Customizations, Order = 5)]
    public const string CustomDirectoriesManage = "MNGCSTM";
    
    /// <summary>
    /// Credentials block: four permissions, Order 1 to 4. The member name says Generate at Order 2,
    /// while the group otherwise follows the view, add, modify, delete layout.
    /// </summary>
    [Permission(Group = PermissionGroup.Credentials, Order = 1)]
    public const string CredentialsView = "GVCRED";
    [Permission(Group = PermissionGroup.Credentials, Order = 2)]
    public const string CredentialsGenerate = "ADDCRED";
    [Permission(Group = PermissionGroup.Credentials, Order = 3)]
    public const string CredentialsModify = "MODCRED";
    [Permission(Group = PermissionGroup.Credentials, Order = 4)]
    public const string CredentialsDelete = "DELCRED";
    
    /// <summary>
    /// Agreements block: four permissions, Order 1 to 4. The member names begin with
    /// ServiceAgreements while the group is Agreements, so search by group value rather than by
    /// name prefix.
    /// </summary>
    [Permission(Group = PermissionGroup.Agreements, Order = 1)]
    public const string ServiceAgreementsViewList = "VSAGR";
    [Permission(Group = PermissionGroup.Agreements, Order = 2)]
    public const string ServiceAgreementsAdd = "ADDSAGR";
    [Permission(Group = PermissionGroup.Agreements, Order = 3)]
    public const string ServiceAgreementsModify = "MODSAGR";
    [Permission(Group = PermissionGroup.Agreements, Order = 4)]
    public const string ServiceAgreementsDelete = "DELSAGR";
    
    /// <summary>
    /// MapPoints block: four permissions, Order 1 to 4, in the view, add, modify, delete layout.
    /// </summary>
    [Permission(Group = PermissionGroup.MapPoints, Order = 1)]
    public const string MapPointsViewList = "VMAPP";
    [Permission(Group = PermissionGroup.MapPoints, Order = 2)]
    public const string MapPointsAdd = "ADDMAPP";
    [Permission(Group = PermissionGroup.MapPoints, Order = 3)]
    public const string MapPointsModify = "MODMAPP";
    [Permission(Group = PermissionGroup.MapPoints, Order = 4)]
    public const string MapPointsDelete = "DELMAPP";
    
    /// <summary>
    /// UserModules block: two permissions, Order 1 and 2. The second member's name is singular,
    /// UserModuleModify, which matters when referring to it by name.
    /// </summary>
    [Permission(Group = PermissionGroup.UserModules, Order = 1)]
    public const string UserModulesView = "VIEWUSMO";
    [Permission(Group = PermissionGroup.UserModules, Order = 2)]
    public const string UserModuleModify = "MODUSMO";
    
    /// <summary>
    /// Notifications block: four permissions, Order 1 to 4, view, add, modify, delete.
    /// </summary>
    [Permission(Group = PermissionGroup.Notifications, Order = 1)]
    public const string NotificationsViewList = "VNTF";
    [Permission(Group = PermissionGroup.Notifications, Order = 2)]
    public const string NotificationsAdd = "ADDNTF";
    [Permission(Group = PermissionGroup.Notifications, Order = 3)]
    public const string NotificationsModify = "MODNTF";
    [Permission(Group = PermissionGroup.Notifications, Order = 4)]
    public const string NotificationsDelete = "DELNTF";
    
    /// <summary>
    /// BankRequisites block: four permissions, Order 1 to 4, view, add, modify, delete.
    /// </summary>
    [Permission(Group = PermissionGroup.BankRequisites, Order = 1)]
    public const string BankRequisitesViewList = "VREQ";
    [Permission(Group = PermissionGroup.BankRequisites, Order = 2)]
    public const string BankRequisitesAdd = "ADDREQ";
    [Permission(Group = PermissionGroup.BankRequisites, Order = 3)]
    public const string BankRequisitesModify = "MODREQ";
    [Permission(Group = PermissionGroup.BankRequisites, Order = 4)]
    public const string BankRequisitesDelete = "DELREQ";
    
    /// <summary>
    /// Reports block: nine permissions, Order 1 to 9. Every member is a view permission. Each
    /// report has its own code, so holding one report permission grants nothing in this class
    /// toward another.
    /// </summary>
    [Permission(Group = PermissionGroup.Reports, Order = 1)]
    public const string ReportUsersView = "VREPU";
    [Permission(Group = PermissionGroup.Reports, Order = 2)]
    public const string ReportDocsView = "VREPD";
    [Permission(Group = PermissionGroup.Reports, Order = 3)]
    public const string ReportTurnoverView = "VREPT";
    [Permission(Group = PermissionGroup.Reports, Order = 4)]
    public const string ReportClientsTurnoverView = "VREPCT";
    [Permission(Group = PermissionGroup.Reports, Order = 5)]
    public const string ReportUserRegistrationsView = "VREPUR";
    [Permission(Group = PermissionGroup.Reports, Order = 6)]
    public const string ReportOperatorOperationsView = "VREPOPOPS";
    [Permission(Group = PermissionGroup.Reports, Order = 7)]
    public const string ReportDeviceActivationInfosView = "VREPDEACS";
    [Permission(Group = PermissionGroup.Reports, Order = 8)]
    public const string ReportPushNotificationsView = "VREPPUSHN";
    [Permission(Group = PermissionGroup.Reports, Order = 9)]
    public const string ReportWorkerDataView = "VRWORKER";
    
    /// <summary>
    /// ClientLimits block: five permissions, Order 1 to 5. Order 5 is the log code "GVCLLOPLOG",
    /// which is one letter away from the Clients log code "GVCLOPLOG".
    /// </summary>
    [Permission(Group = PermissionGroup.ClientLimits, Order = 1)]
    public const string ClientLimitsViewList = "VIEWLIMIT";
    [Permission(Group = PermissionGroup.ClientLimits, Order = 2)]
    public const string ClientLimitsAdd = "ADDLIMIT";
    [Permission(Group = PermissionGroup.ClientLimits, Order = 3)]
    public const string ClientLimitsModify = "MODLIMIT";
    [Permission(Group = PermissionGroup.ClientLimits, Order = 4)]
    public const string ClientLimitsDelete = "DELLIMIT";
    [Permission(Group = PermissionGroup.ClientLimits, Order = 5)]
    public const string ClientLimitsViewOperationsLog = "GVCLLOPLOG";
    
    /// <summary>
    /// Utilities block: a single permission, so Order 1 is both its first and last value.
    /// </summary>
    [Permission(Group = PermissionGroup.Utilities, Order = 1)]
    public const string UtilitiesModify = "MODUTIL";
    
    /// <summary>
    /// History block: a single permission, Order 1.
    /// </summary>
    [Permission(Group = PermissionGroup.History, Order = 1)]
    public const string HistoryViewFullOperationsLog = "HVFLOG";
        
    /// <summary>
    /// DocumentTemplates block: four permissions, Order 1 to 4, view, add, modify, delete.
    /// </summary>
    [Permission(Group = PermissionGroup.DocumentTemplates, Order = 1)]
    public const string DocumentTemplatesView = "VIEWDT";
    [Permission(Group = PermissionGroup.DocumentTemplates, Order = 2)]
    public const string DocumentTemplatesAdd = "ADDDT";
    [Permission(Group = PermissionGroup.DocumentTemplates, Order = 3)]
    public const string DocumentTemplatesModify = "MODDT";
    [Permission(Group = PermissionGroup.DocumentTemplates, Order = 4)]
    public const string DocumentTemplatesDelete = "DELDT";
    
    /// <summary>
    /// UserTemplates block: five permissions, Order 1 to 5. The member at Order 5 has a name
    /// starting with ClientUserTemplates, yet its Group is UserTemplates. The attribute, not the
    /// name, decides where it is grouped.
    /// </summary>
    [Permission(Group = PermissionGroup.UserTemplates, Order = 1)]
    public const string UserTemplatesView = "VIEWUT";
    [Permission(Group = PermissionGroup.UserTemplates, Order = 2)]
    public const string UserTemplatesAdd = "ADDUT";
    [Permission(Group = PermissionGroup.UserTemplates, Order = 3)]
    public const string UserTemplatesModify = "MODUT";
    [Permission(Group = PermissionGroup.UserTemplates, Order = 4)]
    public const string UserTemplatesDelete = "DELUT";
    [Permission(Group = PermissionGroup.UserTemplates, Order = 5)]
    public const string ClientUserTemplatesViewOperationsLog = "GVCUTOPLOG";

    /// <summary>
    /// PaymentGroups block: four permissions, Order 1 to 4. Only the view member uses the plural
    /// PaymentGroups in its name.
    /// </summary>
    [Permission(Group = PermissionGroup.PaymentGroups, Order = 1)]
    public const string PaymentGroupsView = "VIEWPG";
    [Permission(Group = PermissionGroup.PaymentGroups, Order = 2)]
    public const string PaymentGroupAdd = "ADDPG";
    [Permission(Group = PermissionGroup.PaymentGroups, Order = 3)]
    public const string PaymentGroupModify = "MODPG";
    [Permission(Group = PermissionGroup.PaymentGroups, Order = 4)]
    public const string PaymentGroupDelete = "DELPG";
    
    /// <summary>
    /// UserRegistration block: two permissions, Order 1 and 2, one to view blocked registrations
    /// and one to unblock.
    /// </summary>
    [Permission(Group = PermissionGroup.UserRegistration, Order = 1)]
    public const string BlockedUserRegistrationsView = "USRGVW";
    [Permission(Group = PermissionGroup.UserRegistration, Order = 2)]
    public const string UserRegistrationUnblock = "USRGUNBL";
    
    /// <summary>
    /// CorporateApi block: two permissions, Order 1 and 2, with the same view-then-unblock pairing
    /// as UserRegistration.
    /// </summary>
    [Permission(Group = PermissionGroup.CorporateApi, Order = 1)]
    public const string BlockedCorporateApiAuthenticationAttemptsView = "CPAUTVW";
    [Permission(Group = PermissionGroup.CorporateApi, Order = 2)]
    public const string CorporateApiAuthenticationAttemptIpUnblock = "CPAUTUNBL";
    
    /// <summary>
    /// RateSuggestion block: six permissions, Order 1 to 6. It mixes suggesting, viewing, rejecting
    /// and availability settings under one group, each with its own code.
    /// </summary>
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 1)]
    public const string SuggestRateForClients = "SRFC";
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 2)]
    public const string ViewAllRateSuggestions = "VARS";
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 3)]
    public const string RejectAcceptedRateSuggestion = "RARS";
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 4)]
    public const string RateSuggestionAvailabilityView = "VIEWRSA";
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 5)]
    public const string RateSuggestionAvailabilityModify = "MODRSA";
    [Permission(Group = PermissionGroup.RateSuggestion, Order = 6)]
    public const string ManageRateSuggestions = "MARASA";
    
    /// <summary>
    /// SignableFiles is the only group here that sets Module. Its three permissions are tied to the
    /// "AlrabexEkengSign" module, while every other permission leaves Module unset. All three must
    /// carry the same Module string, or the group would be split between the module and no module.
    /// </summary>
    [Permission(Group = PermissionGroup.SignableFiles, Module = "AlrabexEkengSign", Order = 1)]
    public const string ViewAllSignableFiles = "SFVIEW";
    [Permission(Group = PermissionGroup.SignableFiles, Module = "AlrabexEkengSign", Order = 2)]
    public const string UploadSignableFile = "SFUP";
    [Permission(Group = PermissionGroup.SignableFiles, Module = "AlrabexEkengSign", Order = 3)]
    public const string ApproveSignableFile = "SFAPP";
    
    /// <summary>
    /// MailTemplates block: a single view permission, Order 1.
    /// </summary>
    [Permission(Group = PermissionGroup.MailTemplates, Order = 1)]
    public const string ViewMailTemplates = "VMAILTMP";
    
    /// <summary>
    /// Directories block: a single view permission, Order 1.
    /// </summary>
    [Permission(Group = PermissionGroup.Directories, Order = 1)]
    public const string ViewDirectories = "VDIRECTRS";
    
    /// <summary>
    /// ClientRegistrationConfiguration block: three permissions, Order 1 to 3, covering view, add
    /// and delete. No modify member is declared.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientRegistrationConfiguration, Order = 1)]
    public const string ViewClientRegistrationConfiguration = "CLRGCNVW";
    [Permission(Group = PermissionGroup.ClientRegistrationConfiguration, Order = 2)]
    public const string AddClientRegistrationConfiguration = "CLRGCNAD";
    [Permission(Group = PermissionGroup.ClientRegistrationConfiguration, Order = 3)]
    public const string DeleteClientRegistrationConfiguration = "CLRGCNDL";
    
    /// <summary>
    /// AttachedCardTransfers block: a single permission, Order 1. It is the last group in the
    /// class, and a new group would follow it as one more contiguous block.
    /// </summary>
    [Permission(Group = PermissionGroup.AttachedCardTransfers, Order = 1)]
    public const string TransferToAttachedCard = "GACTRATC";
}
