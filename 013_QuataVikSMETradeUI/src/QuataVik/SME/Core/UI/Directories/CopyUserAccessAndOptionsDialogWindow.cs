/*
 * Copies access settings and options from one chosen user to a list of selected users through the
 * API client. The constructor loads the selected users and records whether any of them is an
 * admin, and then builds the controls. When the source user changes, the permission and
 * cash-access options are switched on or off. The actual copying happens in the window validation
 * handler, and a failure there keeps the dialog open.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using ResXTrade = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Directories;

public class CopyUserAccessAndOptionsDialogWindow : DialogWindow
{
    private DropDownControl _sourceUser;
    private CheckEditExt _userPermissions;
    private CheckEditExt _copyStoragesAccesses;
    private CheckEditExt _copyCashesAccesses;
    private CheckEditExt _copyDocOptions;
    private CheckEditExt _copyMTFavourites;
    /// <summary>
    /// These are filled once in the constructor and read both when building the controls and during
    /// validation.
    /// </summary>
    private List<UsersCacheRow> _selectedUsers;
    /// <summary>
    /// Set to true if at least one selected user is an admin; while it is true, the permission and
    /// cash-access boxes stay disabled.
    /// </summary>
    private bool _selectedRowsContainAdmins = false;

    public CopyUserAccessAndOptionsDialogWindow(List<int> usersIDList) : base()
    {
        _selectedUsers = new List<UsersCacheRow>();

        foreach (var item in usersIDList)
        {
            // Each id is looked up in the user cache, and the flag is read from the row that comes
            // back.
            var userRow = Settings.CoreCacheService.User.GetItem(item);
            if (userRow.Admin)
            {
                _selectedRowsContainAdmins = true;
            }
            _selectedUsers.Add(userRow);
        }

        // Dialog has to run after the loop, because it reads _selectedRowsContainAdmins to enable
        // or disable the two checkboxes.
        Dialog();

        // The copy itself runs in this validation handler, so confirming the dialog is what sends
        // the requests.
        WindowValidation += CopyUserAccessAndOptionsDialogWindow_WindowValidation;
    }

    private void CopyUserAccessAndOptionsDialogWindow_WindowValidation(object sender, DialogWindowValidationArgs args)
    {
        try
        {
            int sourceId = Settings.CoreCacheService.User.GetItemByName(_sourceUser.Code).UserId;

            var request = new CopyUserAccessRequestModel
            {
                SourceId = sourceId,
                CopyUserPermissions = _userPermissions.IsChecked.Value,
                CopyStorageAccess = _copyStoragesAccesses.IsChecked.Value,
                CopyCashesAccess = _copyCashesAccesses.IsChecked.Value,
                CopyDocOptions = _copyDocOptions.IsChecked.Value,
                CopyMTFavourites = _copyMTFavourites.IsChecked.Value
            };

            // If none of the options is ticked, nothing is sent and the exception below keeps the
            // dialog open.
            if (request.CopyUserPermissions || request.CopyStorageAccess || request.CopyCashesAccess || request.CopyDocOptions || request.CopyMTFavourites)
            {
                foreach (var item in _selectedUsers)
                {
                    // One request object is reused for every user and only DestId changes. Users
                    // are handled in list order, so a destination equal to the source throws after
                    // the users before it have already been sent.
                    request.DestId = item.UserId;

                    if (request.SourceId != request.DestId)
                    {
                        Core.UI.Settings.CreateApiClient().UserAccessRoutes.CopyUserAccessInfoFromOtherUser(request);
                    }
                    else
                    {
                        throw (new ASException(CommonResources.OperationNotWritten));
                    }
                }

            }
            else
            {
                throw (new ASException(CommonResources.OperationNotWritten));
            }
        }
        catch (Exception ex)
        {
            // Every exception, including ones from the lookup or the API call, is reported and
            // marks the dialog invalid.
            ErrorHandler(ex);
            args.isValid = false;
        }
    }

    private void SourceUser_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
        // A source name that matches no user maps to -1; if the lookup by -1 returns nothing, the
        // null check sends control to the non-admin branch.
        int userId = Settings.CoreCacheService.User.GetItemByName(_sourceUser.Code)?.UserId ?? -1;
        var userCacheRow = Settings.CoreCacheService.User.GetItem(userId);
        // An admin source clears and disables the permission and cash-access options.
        if (userCacheRow is not null && userCacheRow.Admin)
        {
            _userPermissions.IsChecked = false;
            _userPermissions.IsEnabled = false;
            _copyCashesAccesses.IsChecked = false;
            _copyCashesAccesses.IsEnabled = false;
        }
        else
        {
            // Without an admin source, the options are enabled only when no selected user is an
            // admin, so an admin on either side blocks them.
            _copyCashesAccesses.IsEnabled = !_selectedRowsContainAdmins;
            _userPermissions.IsEnabled = !_selectedRowsContainAdmins;
        }
    }

    public void Dialog()
    {
        Caption = CommonResources.CopyUserAccessInfo;
        var messageTextBlock = AddTextBlock(CommonResources.CopyUserAccessInformationMessage);
        messageTextBlock.FontWeight = System.Windows.FontWeights.Bold;
        messageTextBlock.Padding = new System.Windows.Thickness(10, 0, 5, 7);

        _sourceUser = AddDropDownControl("UserName", CommonResources.CopyFromSpecifiedUser, new DropDowns.UsersFilter());
        _sourceUser.EditValueChanged += SourceUser_EditValueChanged;
        _userPermissions = AddBooleanControl("CopyUserPermissions", CommonResources.EditAccessMenuList);
        _copyStoragesAccesses = AddBooleanControl("CopyStoragesAccesses", ResXTrade.StorageOptions);
        _copyCashesAccesses = AddBooleanControl("CopyCashesAccesses", ResXTrade.CashesAccess);
        // The starting state matches the non-admin branch of SourceUser_EditValueChanged.
        _copyCashesAccesses.IsEnabled = !_selectedRowsContainAdmins;
        _userPermissions.IsEnabled = !_selectedRowsContainAdmins;
        _copyDocOptions = AddBooleanControl("CopyDocOptions", CommonResources.DocAdditionalOptions);
        _copyMTFavourites = AddBooleanControl("CopyMTFavourites", ResXTrade.MTFavorites);
    }
}
