/*
 * Shows the change history of one document, identified by the Guid stored as the "ISN" parameter.
 * The constructor builds the caption from the document's description, and
 * ApplyParametersToDataProvider passes the Guid to the provider. Before each load, BeforeLoadData
 * hides internal columns and sorts by date when no sort is set. If the panel is active, it also
 * rebuilds the caption, showing a warning box if that fails.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using DevExpress.Xpf.Docking;
using System;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Core.UI.Documents;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    [DataView(Common.SmartEnums.DataProviderTypeSE.DocumentLogConst)]
    public class DocumentLog :DataView<DocumentLogDataProvider.DataRow, DocumentLogDataProvider.Param>
    {
        private string _caption;
        public DocumentLog(Guid isn)
        {
            DataProvider = new DocumentLogDataProvider(Settings.CreateApiClient());
            AddParameter("ISN", Resources.DocumentISN, isn );
            // Unlike the refresh in BeforeLoadData, an exception from the description lookup here
            // is not caught and escapes the constructor.
            _caption = string.Format(Resources.DocumentLogCaption, Settings.HostingEnvironment.GetDocumentDescription(ISN));
            FillColumnsFromDataProvider();
        }
        public override string Name => "DocumentLog";

        public override string Caption => _caption;
     
        /// <summary>
        /// Unboxes the parameter; this throws if the value is null or is not a Guid.
        /// </summary>
        public Guid ISN => (Guid)Parameters["ISN"].Value;


        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ISN = ISN;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("UserID", false);
            dvp.Set_ColumnVisible("State", false);
            // The change description column stays visible only in the client-server system type.
            if (Settings.SystemType != SystemTypes.ClientServer)
            {
                dvp.Set_ColumnVisible("ChangeDescription", false);
            }
            // The default date sort applies only when no sort is set, so a sort the user chose is
            // kept.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("Date", DevExpress.Data.ColumnSortOrder.Ascending);
            }
            if (dvp.IsActive)
            {
                try
                {
                    _caption = string.Format(Resources.DocumentLogCaption, Settings.HostingEnvironment.GetDocumentDescription(ISN));
                }
                catch (Exception e)
                {
                    // If the lookup fails, the warning is shown and the previous caption stays in
                    // place.
                    MessageBox.Show(e.Message, Resources.ErrorWord, System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Warning);
                }

                
                
            }
        }

       
       

    }
}
