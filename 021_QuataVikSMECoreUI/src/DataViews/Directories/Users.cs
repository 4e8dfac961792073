/*
 * Lists application users and handles deleting one. The constructor asks the cloud client whether
 * the current login owns the customer and, if so, keeps its customer info. That info, or PrilaLor
 * login mode, is what enables add and delete. The static helpers collect the role ids a user is
 * allowed in a database and fail when there are none.
 */
using System.Windows;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common.Models.Authentication;
using DevExpress.Data;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.DataViews.Directories;

public class Users : DataView<UsersDataProvider.DataRow, UsersDataProvider.Param>
{
    /// <summary>
    /// Set only outside PrilaLor mode when the login owns the customer, and it gates AllowAdd and
    /// AllowDelete.
    /// </summary>
    private readonly CustomerInfo? _customerInfo;
    public Users()
    {
        DataProvider = new UsersDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
        using (var cloudClient = Settings.CloudClient)
        {
            // In PrilaLor mode the && short-circuits, so the ownership check never runs.
            if (!ConfigHelper.PrilaLorLogin && cloudClient.PRIVIDEX.IsMeOwnerForCustomer(Settings.LoginService.CustomerId))
            {
                _customerInfo = cloudClient.PRIVIDEX.GetCustomerInfo(Settings.LoginService.CustomerId);
            }
        }
    }

    public override void BeforeLoadData(DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        dvp.Set_ColumnVisible("UserId", false);
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Name", ColumnSortOrder.Ascending);
        }
    }

    public override string HelpId => "AdminTools_Users";

    public override bool AllowAdd => ConfigHelper.PrilaLorLogin || _customerInfo != null;

    public override bool AllowView => true;

    public override bool AllowEdit => AllowOperation;

    public override bool AllowDelete => ConfigHelper.PrilaLorLogin || _customerInfo != null;

    public override bool AllowCreateCopy => false;

    public override void Delete()
    {
        // Nothing is deleted when no view panel is current.
        if (Settings.HostingEnvironment.CurrentViewPanel == null)
        {
            return;
        }

        UsersDataProvider.DataRow? dataRow = (UsersDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
        if (dataRow != null)
        {
            // Deleting your own account is refused before any prompt appears.
            if (dataRow.UserId == Settings.LoginService.UserId)
            {
                throw new ASException(Resources.UserCanntRemoveMyself);
            }
            // The prompt defaults to No, so only an explicit Yes continues.
            var response = MessageBox.Show(String.Format(Resources.ConfRecordDel, dataRow.Name),
                Settings.ProgramName, MessageBoxButton.YesNo,
                MessageBoxImage.Question, MessageBoxResult.No);
            if (response == MessageBoxResult.Yes)
            {
                // The steps run in order: validation, removal from the users mapping, then cleanup
                // that depends on the login mode. Each call creates a fresh API client.
                Settings.CreateApiClient().UserRoutes.ValidateDelete(dataRow.UserId);
                Settings.CreateApiClient().UserRoutes.DeleteFromUsersMapping(dataRow.UserId);
                if (ConfigHelper.PrilaLorLogin)
                {
                    Settings.CreateApiClient().AdminCloud.DeleteCloudKeyMapping(ADHelper.PrilaLorB2CToken, Settings.LoginService.Key, dataRow.UserId);
                    Settings.CreateApiClient().UserRoutes.UpdateUsersByPrilaLor(ADHelper.PrilaLorB2CToken);
                }
                else
                {
                    using (var cloudClientSvc = Settings.CloudClient)
                    {
                        // The cloud client gets the application token before deleting the user
                        // under the login key. The user is then deleted through UserRoutes with
                        // the ADB2C token.
                        cloudClientSvc.Token = Settings.GetApplicationToken();
                        cloudClientSvc.PRIVIDEX.DeleteUser(Settings.LoginService.Key, dataRow.UserId);
                        Settings.CreateApiClient().UserRoutes.Delete(ADHelper.ADB2CToken, dataRow.UserId);
                    }
                }
                // The user cache is refreshed and the panel is updated for the deleted id.
                Settings.CoreCacheService.User.Refresh();
                Settings.HostingEnvironment.CurrentViewPanel.Update(dataRow.UserId);
            }
        }

    }

    /// <summary>
    /// Returns the allowed subsystem ids for the current database. An empty list raises ASException
    /// naming the user and the database.
    /// </summary>
    public static List<short> CheckForAvailableSubsystems(int userId, string userName)
    {
        var availableSubsystems = GetAvailableSubsystems(userId, Settings.LoginService.DatabaseId);
        if (availableSubsystems.Count == 0)
        {
            throw new ASException(string.Format(Resources.AccessForUserToAllSubsystemsDenied,
                userName, Settings.LoginService.Database), 64);
        }
        return availableSubsystems;
    }

    /// <summary>
    /// Collects the RoleId of every role marked Allow. In PrilaLor mode the roles come from the
    /// admin cloud API, otherwise from the PRIVIDEX client. The result keeps the source order, does
    /// not remove duplicates, and is empty when no role is allowed.
    /// </summary>
    public static List<short> GetAvailableSubsystems(int userId, int dbId)
    {
        List<short> list = new List<short>();
        if (ConfigHelper.PrilaLorLogin)
        {
            foreach (var i in Settings.CreateApiClient().AdminCloud.GetUserRoles(ADHelper.PrilaLorB2CToken, dbId, userId))
            {
                if (i.Allow)
                {
                    list.Add(i.RoleId);
                }
            }
        }
        else
        {
            using (var cloudClientSvc = Settings.CloudClient)
            {
                foreach (var role in cloudClientSvc.PRIVIDEX.GetUserRoles(dbId, userId).Roles)
                {
                    if (role.Allow)
                    {
                        list.Add(role.RoleId);
                    }
                }
            }
        }
        return list;
    }

}
