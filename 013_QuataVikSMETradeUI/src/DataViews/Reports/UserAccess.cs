/*
 * Extends the core user-access report so that the access table is seeded only for a user whose
 * access has not yet been modified. In that case it walks the navigation access tree, collects
 * rows for each top-level entry through Fill, and sends them all to the API in one call.
 */
using System.Collections.Generic;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Trade.UI.Navigation;
using QuataVik.SME.Client.Models;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common.SmartEnums;


namespace QuataVik.SME.Trade.UI.DataViews.Reports
{
    [DataView(DataProviderTypeSE.UsersAccessConst)]
    public class UserAccess : Core.UI.DataViews.UserAccess
    {
        public UserAccess(string userName, int? localUserId)
            : base(userName, localUserId)
        {
        }

        protected override void FillUserAccessTable()
        {
            // The local user id takes precedence, and UserId is used only when _localUserId is
            // null. The same id is used for both the check and the insert.
            if (!CreateApiClient().UserAccessRoutes.UserAccessHasBeenModified(_localUserId ?? UserId))
            {
                var accessTree = new UserAccessManager(false).AccessTree;
                var models = new List<UserAccessRow>();

                foreach (KeyValuePair<short, AsNavigationTreeNode> access in accessTree)
                {
                    // Fill appends into the shared models list through ref, building one flat list
                    // across all tree entries.
                    Fill(access.Key, access.Value, ref models);
                }

                CreateApiClient().UserAccessRoutes.AddUserAccesses(models, _localUserId ?? UserId);
            }
        }
    }
}
