/*
 * Extends the database connections list with a context action that opens the working periods of
 * the users behind the chosen connections, and makes that action the view's default function.
 * InitContextFunctions offers the action only while a row has focus. UsersWorkingPeriod collects
 * user IDs from the marked rows or the focused row and passes them to UsersWorkingPeriods as one
 * comma-separated string.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Trade.Client.Data.Reports;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    /// <summary>
    ///Список соединений к серверной базе данных.
    /// </summary>
    [QuataVik.SME.Core.UI.Documents.DataView(9)]
    public class TradeDatabaseConnections : DatabaseConnections
    {
        public TradeDatabaseConnections()
            : base()
        {
        }
        /// <summary>
        ///     Заполнение контектсного меню
        /// </summary>
        public override void InitContextFunctions()
        {
            // добавление в контекстное меню функции,  отображающей рабочий период пользователя

            base.InitContextFunctions();
            if (HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
                HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "UsersWorkingPeriod", Resources.OptionWorkPeriod, UsersWorkingPeriod);
        }
        /// <summary>
        ///     Отобразить рабочие периоды пользователей
        /// </summary>
        private void UsersWorkingPeriod()
        {
            List<int> users = new List<int>();
            // Если выбрана одна запись или спозиционированы на одну
            if (HostingEnvironment.CurrentViewPanel.GetSelectedCount() <= 1)
            {
                // Both branches below overwrite this empty row, so the null check that follows
                // covers the cases where nothing is selected and nothing has focus.
                DatabaseConnectionsDataProvider.DataRow connection = new DatabaseConnectionsDataProvider.DataRow();
                // Exactly one marked row wins over the focused row, so with zero marked rows the
                // action falls back to the row under the cursor.
                if (HostingEnvironment.CurrentViewPanel.GetSelectedCount() == 1)
                {
                    connection = HostingEnvironment.CurrentViewPanel.GetSelectedRows<DatabaseConnectionsDataProvider.DataRow>().FirstOrDefault();
                }
                else
                {
                    connection = (DatabaseConnectionsDataProvider.DataRow)HostingEnvironment.CurrentViewPanel.FocusedRow();
                }
                if (connection != null) users.Add(connection.UserID);
            }
            else
            {
                // Отмечены записи
                foreach (DatabaseConnectionsDataProvider.DataRow row in HostingEnvironment.CurrentViewPanel.GetSelectedRows<DatabaseConnectionsDataProvider.DataRow>())
                {
                    // Duplicate user IDs are skipped, so connections with UserID 5, 5 and 7 yield
                    // the list 5, 7.
                    if (!users.Contains(row.UserID)) users.Add(row.UserID);
                }
            }
            // The IDs are joined with commas, so the list 5, 7 becomes "5,7".
            new UsersWorkingPeriods(string.Join(",", users)).Show(false);
        }

        /// <summary>
        ///     Функция по умолчанию для представления.
        /// </summary>
        public override string GetDefaultFunction()
        {
            // Matches the ID registered in InitContextFunctions, so the default action opens the
            // users' working periods.
            return "UsersWorkingPeriod";
        }
    }
}
