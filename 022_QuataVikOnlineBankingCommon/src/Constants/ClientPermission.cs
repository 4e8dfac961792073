/*
 * Defines client permission codes as short uppercase strings, grouped by region. Most carry a
 * Permission attribute that gives a group and an order within that group, counting from 1 in each
 * group. The Overview codes have no attribute. Attributes on const fields are metadata read
 * through reflection, while ordinary code sees only the string values.
 */
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Constants;

public static class ClientPermission
{
    #region Documents
    /// <summary>
    /// Order counts from 1 within each group, so a new Documents entry would take 8.
    /// </summary>
    [Permission(Group = PermissionGroup.Documents, Order = 1)]
    public const string DocumentsViewList = "GVDOCS";

    [Permission(Group = PermissionGroup.Documents, Order = 2)]
    public const string DocumentsAdd = "GADOC";

    [Permission(Group = PermissionGroup.Documents, Order = 3)]
    public const string DocumentsModify = "GMDOC";

    [Permission(Group = PermissionGroup.Documents, Order = 4)]
    public const string DocumentsDelete = "GDDOC";

    [Permission(Group = PermissionGroup.Documents, Order = 5)]
    public const string DocumentsImport = "GIDOC";

    [Permission(Group = PermissionGroup.Documents, Order = 6)]
    public const string DocumentsModifyImported = "GMIDOC";

    /// <summary>
    /// Documents and messages each have a send-to-edit code with the STE suffix; the two differ
    /// only in DOC versus MSG.
    /// </summary>
    [Permission(Group = PermissionGroup.Documents, Order = 7)]
    public const string DocumentsSendToEdit = "GODOCSTE";
    #endregion

    #region Messages
    [Permission(Group = PermissionGroup.Messages, Order = 1)]
    public const string MessagesViewList = "GVMSGS";

    [Permission(Group = PermissionGroup.Messages, Order = 2)]
    public const string MessagesAdd = "GAMSG";

    [Permission(Group = PermissionGroup.Messages, Order = 3)]
    public const string MessagesModify = "GMMSG";

    [Permission(Group = PermissionGroup.Messages, Order = 4)]
    public const string MessagesDelete = "GDMSG";

    [Permission(Group = PermissionGroup.Messages, Order = 5)]
    public const string MessagesSendToEdit = "GOMSGSTE";
    #endregion

    #region Signatures
    /// <summary>
    /// The three signature levels are separate codes, apart from DocumentsSign, which sits at order
    /// 4 in the same group.
    /// </summary>
    [Permission(Group = PermissionGroup.Signatures, Order = 1)]
    public const string FirstSignature = "GOSGNFRST";

    [Permission(Group = PermissionGroup.Signatures, Order = 2)]
    public const string SecondSignature = "GOSGNSEC";

    [Permission(Group = PermissionGroup.Signatures, Order = 3)]
    public const string ThirdSignature = "GOSGNTHRD";

    [Permission(Group = PermissionGroup.Signatures, Order = 4)]
    public const string DocumentsSign = "GODOCSIGN";

    [Permission(Group = PermissionGroup.Signatures, Order = 5)]
    public const string DocumentsSignGroup = "GODOCSGGR";

    [Permission(Group = PermissionGroup.Signatures, Order = 6)]
    public const string MessagesSign = "GOMSGSIGN";
    #endregion

    #region Overview
    /// <summary>
    /// These codes carry no Permission attribute, unlike every other region here, so anything that
    /// collects permissions by that attribute leaves them out.
    /// </summary>
    public const string OverviewAccounts = "GVACCTS";
    public const string OverviewCards = "GVCARDS";
    public const string OverviewDeposits = "GVDEPOS";
    public const string OverviewBonds = "GVBONDS";
    public const string OverviewLoans = "GVLOANS";
    public const string OverviewRates = "GVRATES";
    public const string OverviewVehicles = "GVVEHICLES";
    public const string OverviewMerchants = "GVMERCHANTS";
    #endregion

    #region ClientAdministrator
    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 1)]
    public const string ClientAdminUsersViewList = "GVUSERS";

    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 2)]
    public const string ClientAdminUsersViewDetails = "GVUDET";

    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 3)]
    public const string ClientAdminUsersAdd = "GAUSER";

    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 4)]
    public const string ClientAdminUsersModify = "GMUSER";

    /// <summary>
    /// This code and ClientAdminAccessKeysGenerate use a CA prefix, unlike the G prefix of the rest
    /// of this group.
    /// </summary>
    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 5)]
    public const string ClientAdminClientModify = "CAMCLIENT";

    [Permission(Group = PermissionGroup.ClientAdministrator, Order = 6)]
    public const string ClientAdminAccessKeysGenerate = "CAGKEYS";
    #endregion

    #region Other
    /// <summary>
    /// OverviewClientReports carries an attribute in the Other group, even though its name matches
    /// the unattributed Overview codes above.
    /// </summary>
    [Permission(Group = PermissionGroup.Other, Order = 1)]
    public const string OverviewClientReports = "GVCLREP";

    [Permission(Group = PermissionGroup.Other, Order = 2)]
    public const string OverviewFactoringSubcontracts = "GVFACSC";
    #endregion

    #region Alrabex Ekeng Sign
    /// <summary>
    /// Only these two codes also set Module, which ties them to Module.AlrabexEkengSign. No other
    /// code here names a module.
    /// </summary>
    [Permission(Group = PermissionGroup.SignableFilesClient, Module = Module.AlrabexEkengSign, Order = 1)]
    public const string ViewSignableFiles = "SFCVIEW";

    /// <summary>
    /// Takes order 2 after ViewSignableFiles in the SignableFilesClient group and uses the same
    /// Module.
    /// </summary>
    [Permission(Group = PermissionGroup.SignableFilesClient, Module = Module.AlrabexEkengSign, Order = 2)]
    public const string UploadSignedFile = "SFCUP";
    #endregion
}
