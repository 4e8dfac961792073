/*
 * Lists online licenses in a grid and lets an administrator revoke one or open the processes
 * attached to it. Both actions read the focused row from the current view panel. Delete asks for
 * confirmation and then removes the license through the cloud client. The ShowLicenses context
 * function opens an OnlineLicenseInstances view for the row's license identifier.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.Cloud.Client;
    using QuataVik.SME.Common;
    using QuataVik.SME.Core.UI.DataViewsData;
    using QuataVik.SME.Core.UI.Documents;
    using System;
    using System.Windows;

    [DataView(25)]
    public class OnlineLicenses : DataView<OnlineLicensesDataProvider.DataRow, OnlineLicensesDataProvider.Param>
    {
        public OnlineLicenses()
        {
            DataProvider = new OnlineLicensesDataProvider();
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "AdminTools_OnlineLicenses";

        public override bool AllowDelete
        {
            get
            {
                return Settings.LoginService.IsAdmin;
            }
        }

        public override void Delete()
        {
            var onlineLicense = (OnlineLicensesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (onlineLicense != null)
            {
                // LicenseId is compared as text with the Guid's ToString output, so the license of
                // the current login is refused with an ASException before any prompt appears.
                if (onlineLicense.LicenseId == Settings.LoginService.LicenseId.ToString())
                {
                    throw new ASException(Resources.LicenseCannotBeRevoked);
                }

                // The default button is No, so the removal runs only after an explicit Yes.
                if (MessageBox.Show(
                    Resources.ConfirmLicenseRevocation,
                    Settings.ProgramName,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // The client is disposed when the block ends. The token is set before the
                    // removal call, and the panel refreshes at the revoked license's key only if
                    // that call returns without throwing.
                    using (var client = Settings.CloudClient)
                    {
                        client.Token = Settings.GetApplicationToken();
                        client.PRIVIDEX.RemoveOlineLicense(Guid.Parse(onlineLicense.LicenseId));
                        Settings.HostingEnvironment.CurrentViewPanel.Update(onlineLicense.LicenseId);
                    }
                }
            }
        }

        public override void InitContextFunctions()
        {
            // Without an open panel there is nothing to attach the context function to.
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction(
                "ContextFunctions",
                "ShowLicenses",
                Resources.ViewProcessesAttachedToTheLicense,
                ShowLicenses,
                "",
                "",
                false);
        }

        private void ShowLicenses()
        {
            var onlineLicense = (OnlineLicensesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (onlineLicense != null)
            {
                var dw = new OnlineLicenseInstances(onlineLicense.LicenseId);
                dw.Show(false, false);
            }
        }
    }
}
