/*
 * Lists the current database connections and lets one be deleted. Deleting sends the focused row's
 * SPID to the common core service and then asks the panel to reload the row under that same SPID
 * as its key.
 */
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    /// <summary>
    /// Вид данных "Список подключений к БД".
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.DatabaseConnectionsConst)]
    public class DatabaseConnections : DataView<DatabaseConnectionsDataProvider.DataRow, DatabaseConnectionsDataProvider.Param>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public DatabaseConnections()
        {
            DataProvider = new DatabaseConnectionsDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        /// <inheritdoc />
        public override string HelpId => "AdminTools_DBConnections";

        /// <inheritdoc />
        public override bool AllowDelete => true;

        /// <inheritdoc />
        public override void Delete()
        {
            // Nothing happens when there is no current panel or no focused row. The delete runs
            // without a confirmation prompt.
            if (Settings.HostingEnvironment.CurrentViewPanel != null && Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                var row = (DatabaseConnectionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (row != null)
                {
                    Settings.CommonCoreService.DeleteDbConnection(row.SPID);
                    // The SPID doubles as the grid key, so the panel refreshes that one entry
                    // after the deletion.
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.SPID);
                }
            }
        }
    }
}
