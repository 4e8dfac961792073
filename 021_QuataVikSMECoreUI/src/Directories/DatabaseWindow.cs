/*
 * A dialog for creating, editing or viewing a database entry: its name, its caption and a grid of
 * per-user role checkboxes. The constructor builds the controls, loads the database into them and
 * then applies read-only flags for the mode. The role columns are unbound, so
 * Grid_CustomUnboundColumnData maps each column to either a row's SelectAll flag or a role id in
 * its Roles collection. On validation, new mode checks the name with the cloud service, reserves
 * the database, shows creation progress and then saves the roles. Edit mode saves the caption and
 * roles directly, and any failure is reported and leaves validation marked invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Client;
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.Cloud.Client.Edge;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Directories
{
    public class DatabaseWindow : DialogWindow
    {
        private TextEditExt _name;
        private TextEditExt _comment;
        private DocumentGridControl _usersRolesGrid;
        /// <summary>
        /// Filled by LoadDataToControls and bound as the grid's ItemsSource, so checkbox edits land
        /// in these rows; DialogValidation validates and saves this list.
        /// </summary>
        private List<Database.UserRoles> _userRoles;
        private readonly Database _database;
        /// <summary>
        /// The call order matters: LoadDataToControls writes into controls that ConstructUI
        /// creates, and SetControlsReadOnly runs last so the mode's flags are applied to the
        /// finished controls.
        /// </summary>
        public DatabaseWindow(DialogWindowMode mode, Database database) : base(null)
        {
            Mode = mode;
            _database = database;

            ConstructUI();
            LoadDataToControls();
            SetControlsReadOnly();

            Caption = CommonResources.Database;
            HelpId = "AdminTools_Databases";
        }

        private void ConstructUI()
        {
            _name = AddStringControl("Name", CommonResources.Name, 20);
            _comment = AddStringControl("Caption", CommonResources.Comment, 50);

            var groupUserList = AddHorizontalLayoutGroup();
            groupUserList.View = LayoutGroupView.Group;
            groupUserList.Header = CommonResources.UserAccessEditDbLabel;
            _usersRolesGrid = AddGridControl(groupUserList, "UsersRoles");
            // For PaymentKiosk the role grid is hidden, and DialogValidation also skips its admin
            // check for this system type.
            if (Settings.SystemType == SystemTypes.PaymentKiosk)
            {
                groupUserList.Visibility = System.Windows.Visibility.Collapsed;
                _usersRolesGrid.Visibility = System.Windows.Visibility.Collapsed;
            }

            _usersRolesGrid.Width = SizeCalculator.Width(880);
            _usersRolesGrid.Height = SizeCalculator.Height(250);
            _usersRolesGrid.AllowAdd = false;
            _usersRolesGrid.AllowDelete = false;
            _usersRolesGrid.AllowDelete = false;
            _usersRolesGrid.AllowDuplicate = false;
            _usersRolesGrid.ShowButtons = false;
            _usersRolesGrid.View.AllowMoveColumnToDropArea = false;
            _usersRolesGrid.View.IsColumnMenuEnabled = false;
            _usersRolesGrid.View.AutoWidth = true;
            // Role columns have no backing property, so their values are supplied and stored
            // through this handler.
            _usersRolesGrid.Grid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(Grid_CustomUnboundColumnData).Handler;
            var userName = _usersRolesGrid.AddStringColumn("UserName", CommonResources.UserName, 50, true);
            userName.AllowEditing = DefaultBoolean.True;
            userName.CellTemplate = Settings.GenericResources["DisabledStringCellTemplate"] as System.Windows.DataTemplate;
            var userCaption = _usersRolesGrid.AddStringColumn("UserCaption", CommonResources.UserDescription, 50, true);
            userCaption.AllowEditing = DefaultBoolean.True;
            userCaption.CellTemplate = Settings.GenericResources["DisabledStringCellTemplate"] as System.Windows.DataTemplate;
            // Key 0 is the "All" column, followed by one column per subsystem; the field name
            // carries the role id after the underscore, e.g. a subsystem with key 3 gets "Role_3",
            // which GetRoleFromByColumnName parses back to 3.
            var roles = new Dictionary<short, string>();
            roles.Add(0, CommonResources.All);
            foreach (var role in roles.Union(Settings.HostingEnvironment.Subsystems))
            {
                var roleColumn = _usersRolesGrid.AddBooleanColumn($"Role_{role.Key}", role.Value);
                roleColumn.UnboundDataType = typeof(bool);
                roleColumn.CellTemplate = Settings.GenericResources["DisabledBooleanCellTemplate"] as System.Windows.DataTemplate;
            }

            // In edit mode the name is read-only, so focus starts on the caption.
            if (Mode == DialogWindowMode.EditMode)
            {
                SetFocusOnActivation = _comment;
            }
        }

        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            var row = (Database.UserRoles)e.Source.GetRowByListIndex(e.ListSourceRowIndex);
            if (e.IsGetData)
            {
                // "Role_0" is not a role id; it reads and writes the row's nullable SelectAll flag
                // instead of Roles.
                if (e.Column.FieldName == "Role_0")
                {
                    e.Value = row.SelectAll;
                    return;
                }

                // A role cell shows checked only when Roles contains the id parsed from the column
                // name.
                e.Value = row.Roles.Contains(GetRoleFromByColumnName(e.Column.FieldName));
                return;
            }

            if (e.IsSetData)
            {
                if (e.Column.FieldName == "Role_0")
                {
                    row.SelectAll = (bool?)e.Value;
                }
                else if ((bool)e.Value)
                {
                    row.Roles.Add(GetRoleFromByColumnName(e.Column.FieldName));
                }
                else
                {
                    row.Roles.Remove(GetRoleFromByColumnName(e.Column.FieldName));
                }
            }
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                base.DialogValidation(args);

                // Pushes any pending cell edit into _userRoles so that the admin check and the
                // save see it.
                _usersRolesGrid.View.CommitEditing();
                if (!ConfigHelper.PrilaLorLogin && Settings.SystemType != SystemTypes.PaymentKiosk)
                {
                    // At least one row must be an admin whose login is enabled and who holds at
                    // least one role.
                    var isValidAdmin = _userRoles.Any(p => p.UserIsAdmin && p.UserLoginEnabled && p.Roles.Count > 0);
                    if (!isValidAdmin)
                        throw new ASException(CommonResources.OneMustBeAdmin);
                }

                // New database: verify the name, reserve it, create it with progress shown, then
                // save roles against the new id.
                if (Mode == DialogWindowMode.NewMode)
                {
                    CloudClient cloudClient = Settings.CloudClient;
                    // The client taken from Settings is disposed when this block ends.
                    using (cloudClient)
                    {
                        var checkResponse = cloudClient.PRIVIDEX.CheckCloudDatabaseName(_name.Text);
                        // A non-empty response is the rejection message and becomes the reported
                        // error.
                        if (!string.IsNullOrEmpty(checkResponse))
                        {
                            throw new ASException(checkResponse);
                        }

                        var dbReservationRequest = new DatabaseReservationRequest
                        {
                            DbName = _name.Text,
                            Caption = _comment.Text,
                            Key = Settings.LoginService.Key,
                            PSMode = Settings.LoginService.PSMode,
                            AppService = Settings.LoginService.ServiceAddress,
                        };

                        DatabaseReservationResponse response = cloudClient.PRIVIDEX.ReserveCloudDatabase(dbReservationRequest);
                        // The reservation response supplies the new id, the suggested template and
                        // the edge service used to create the database.
                        var createDbProgressWindow = new CreateDatabaseProgressWindow(new DatabaseCreateRequest
                        {
                            DbId = response.DbId,
                            Template = response.SuggestedTemplate
                        }, response.EdgeService);
                        createDbProgressWindow.ShowDialog();

                        // Roles are saved only after the progress dialog has closed.
                        DatabaseHelper.UpdateUsersRoles(response.DbId, _userRoles);

                        // The current view panel, if any, is refreshed to show the new database.
                        if (Settings.HostingEnvironment.CurrentViewPanel != null)
                        {
                            Settings.HostingEnvironment.CurrentViewPanel.Update(response.DbId);
                        }
                    }
                }
                else
                {
                    // The description is updated only outside the PrilaLorLogin case, but user
                    // roles are saved in both cases.
                    if (!ConfigHelper.PrilaLorLogin)
                    {
                        DatabaseHelper.UpdateDatabaseInfo(_database.DbId, _comment.Text);
                    }

                    DatabaseHelper.UpdateUsersRoles(_database.DbId, _userRoles);

                    if (Settings.HostingEnvironment.CurrentViewPanel != null)
                    {
                        Settings.HostingEnvironment.CurrentViewPanel.Update(_database.DbId);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                args.isValid = false;
            }
        }

        /// <summary>
        /// Takes the text after the last underscore, so "Role_12" gives 12; Convert.ToInt16 throws
        /// if that text is not a number in the short range.
        /// </summary>
        private static short GetRoleFromByColumnName(string name)
        {
            return Convert.ToInt16(name.Split('_').LastOrDefault());
        }

        private void LoadDataToControls()
        {
            _name.EditValue = _database.Name;
            _comment.EditValue = _database.Caption;
            // ToList gives the grid its own list, so rows are not added to or removed from
            // _database.UsersRoles through it.
            _userRoles = _database.UsersRoles.ToList();
            _usersRolesGrid.ItemsSource = _userRoles;
        }

        private void SetControlsReadOnly()
        {
            bool isViewMode = Mode == DialogWindowMode.ViewMode;
            // The name is editable only outside edit and view modes, such as in new mode, and the
            // caption is editable in every mode except view.
            _name.IsReadOnly = Mode == DialogWindowMode.EditMode || isViewMode;
            _comment.IsReadOnly = isViewMode;
            _usersRolesGrid.IsReadOnly = isViewMode;
        }
    }
}
