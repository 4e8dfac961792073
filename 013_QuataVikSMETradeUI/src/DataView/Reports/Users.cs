/*
 * Extends the core users directory with trade actions: menu access, cash and storage availability,
 * document default options, favourite goods, and copying access settings from another user. Add,
 * Edit and View open UserWindow in the matching mode, the last two only when a row has focus. Each
 * per-user action reads the focused row, builds a display name from Caption or Name, calls
 * CheckForAvailableSubsystems for that user, and then opens its window. Most windows get
 * LocalUserId, falling back to UserId when LocalUserId is null.
 */
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Trade.UI.DataViews.Reports;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.Navigation;
using QuataVik.SME.Trade.Client.Data.Directories;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    /// <summary>
    /// Список пользователей.
    /// </summary> 
    [QuataVik.SME.Core.UI.Documents.DataView(12)]
    public class Users : QuataVik.SME.Core.UI.DataViews.Directories.Users
    {
        /// <summary>
        /// Заполнение контекстного меню
        /// </summary>
        public override void InitContextFunctions()
        {
            // Добавление в контекстное меню функции,  отображающей права доступа для пользователя
            base.InitContextFunctions();
            // The per-user actions are registered only while a row has focus, because most of them
            // read that row when they run.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowUserAccess", Resources.EditAccessMenuList, ShowUserAccess);
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowUserCashesAccess", TradeResources.CashesAccess, ShowUserCashesAccess);
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowUserStorageOptions", TradeResources.StorageOptions, ShowUserStorageOptions);
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowDocOptions", Resources.DocAdditionalOptions, ShowDocOptions, "", "", true);
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "ShowFavoriteGoods", TradeResources.MTFavorites, ShowFavoriteGoods, "favorite_16.svg");
                // The separators place the copy action in a group of its own.
                HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CopyUserAccessInfoFromOtherUser", Resources.CopyUserAccessInfo, CopyUserAccessInfoFromOtherUser);
                HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
            }
        }

        public override void Add()
        {
            // No row is passed, because a new user has no data yet.
            var wnd = new UserWindow(null, DialogWindowMode.NewMode, HostingEnvironment);
            wnd.ShowDialog();
        }

        public override void Edit()
        {
            // Without a focused row, Edit does nothing and shows no message.
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                var wnd = new UserWindow((UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow(), DialogWindowMode.EditMode, HostingEnvironment);
                wnd.ShowDialog();
            }
        }

        public override void View()
        {
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                var wnd = new UserWindow((UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow(), DialogWindowMode.ViewMode, HostingEnvironment);
                wnd.ShowDialog();
            }
        }

        /// <summary>
        ///     Отобразить права доступа для пользователя
        /// </summary>
        private void ShowUserAccess()
        {
            var userR = (UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (userR != null)
            {
                // Only an Admin value of true shows the message; any other value opens the access
                // editor.
                if (userR.Admin == true)
                {
                    MessageBox.Show(Resources.AdminHaveAllAllow, Settings.ProgramName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                }
                else
                {
                    // The trimmed Caption is used as the display name when it is not blank:
                    // Caption " Manager " gives "Manager", while an empty or whitespace Caption
                    // falls back to Name as stored.
                    string userNam = string.IsNullOrWhiteSpace(userR.Caption) ? userR.Name : userR.Caption.Trim();
                    CheckForAvailableSubsystems(userR.UserId, userNam);
                    // The full navigation access tree comes from a new UserAccessManager and is
                    // handed to the window as its set of all nodes.
                    UserAccessManager manager = new UserAccessManager(false);
                    Dictionary<short, QuataVik.SME.Core.UI.Navigation.AsNavigationTreeNode> treeNodes = manager.AccessTree;

                    // Unlike the other actions, this window gets LocalUserId unchanged in its
                    // constructor, and the UserId property is set separately.
                    UserAccess df = new UserAccess(userNam, userR.LocalUserId)
                    {
                        UserId = userR.UserId,
                        AllNavigationTreeNodes = treeNodes
                    };
                    df.Show(false);
                }
            }
        }

        /// <summary>
        ///     Отобразить доступные кассы для пользователя
        /// </summary>
        private void ShowUserCashesAccess()
        {
            var userR = (UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (userR != null)
            {
                string userNam = string.IsNullOrWhiteSpace(userR.Caption) ? userR.Name : userR.Caption.Trim();
                QuataVik.SME.Core.UI.DataViews.Directories.Users.CheckForAvailableSubsystems(userR.UserId, userNam);

                // When LocalUserId is null the UserId is used, so a row with no LocalUserId and
                // UserId 12 opens the view for user 12.
                UserCashesAccess df = new UserCashesAccess(userR.LocalUserId ?? userR.UserId, userNam);
                df.Show(false);
            }
        }

        /// <summary>
        ///     Отобразить доступные склады для пользователя
        /// </summary>
        private void ShowUserStorageOptions()
        {
            var userR = (UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (userR != null)
            {
                string userNam = string.IsNullOrWhiteSpace(userR.Caption) ? userR.Name : userR.Caption.Trim();
                QuataVik.SME.Core.UI.DataViews.Directories.Users.CheckForAvailableSubsystems(userR.UserId, userNam);

                UserStorageOptions df = new UserStorageOptions(userR.LocalUserId ?? userR.UserId, userNam);
                df.Show(false);
            }
        }

        private void ShowDocOptions()
        {
            UsersDataProvider.DataRow userR = (UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (userR != null)
            {
                string userNam = string.IsNullOrWhiteSpace(userR.Caption) ? userR.Name : userR.Caption.Trim();
                QuataVik.SME.Core.UI.DataViews.Directories.Users.CheckForAvailableSubsystems(userR.UserId, userNam);

                // Opens the options dialog modally, so this action waits for it to close; the
                // Admin flag goes along with the display name and ID.
                DocDefaultValues frm = new DocDefaultValues(userNam, userR.LocalUserId ?? userR.UserId, userR.Admin);
                frm.ShowDialog();
            }
        }

        /// <summary>
        ///     Открытие представления "Избранные товары" для выбранного пользователя.
        /// </summary>
        private void ShowFavoriteGoods()
        {
            UsersDataProvider.DataRow userR = (UsersDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (userR != null)
            {
                var userName = string.IsNullOrWhiteSpace(userR.Caption) ? userR.Name : userR.Caption.Trim();
                QuataVik.SME.Core.UI.DataViews.Directories.Users.CheckForAvailableSubsystems(userR.UserId, userName);

                // The same fallback ID is passed to the constructor and also assigned to UserId.
                var favorites = new MTFavorites(userR.LocalUserId ?? userR.UserId)
                {
                    UserId = userR.LocalUserId ?? userR.UserId,
                    UserName = userName
                };

                favorites.Show(false);
            }
        }

        private void CopyUserAccessInfoFromOtherUser()
        {
            // Works on all marked rows, or on the focused row when none are marked, while the
            // other actions use only the focused row.
            List<UsersDataProvider.DataRow> users = HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<UsersDataProvider.DataRow>();
            List<int> localUserIds = new List<int>();
            // With a null list no user is checked and no dialog opens.
            if (users != null)
            {
                foreach (var u in users)
                {
                    var userName = string.IsNullOrWhiteSpace(u.Caption) ? u.Name : u.Caption.Trim();
                    // Each chosen user is checked in turn before the dialog is built.
                    QuataVik.SME.Core.UI.DataViews.Directories.Users.CheckForAvailableSubsystems(u.UserId, userName);

                    // Rows with LocalUserId 3 and 8 add 3 and 8; the resulting list is handed to
                    // the copy dialog as a whole.
                    localUserIds.Add(u.LocalUserId ?? u.UserId);
                }

                var copyFrm = new QuataVik.SME.Core.UI.Directories.CopyUserAccessAndOptionsDialogWindow(localUserIds);
                copyFrm.ShowDialog();
            }
        }
    }
}
