// Does Excel's part for the add-in, against the Excel and application-server stand-ins: creates
// ThisAddIn, starts it, fills a cell with a formula function's value and imports a partner.
using System;
using Microsoft.Office.Tools;
using QuataVik.SME.Core.AddIn;
using QuataVik.SME.Trade.AddIn;
using QuataVik.SME.Trade.AddIn.Client.Models;
using QuataVik.Stubs.TradeAddInServer;
using Excel = Microsoft.Office.Interop.Excel;

class Program
{
    static void Main()
    {
        using (var server = new TradeAddInServer())
        {
            server.AddUser("id-token-anna", "Anna", 7);
            server.AddFormulaValue("TGetCompanyName", "Ararat LLC");

            var excel = new Excel.Application();
            var addIn = new ThisAddIn(new Microsoft.Office.Tools.Excel.ApplicationFactory(), new HostServices(excel));
            addIn.Start();
            var connector = (TradeExcelConnector)addIn.GetAutomationObject();

            // What the cloud login form leaves once the user picked a database.
            Settings.ServiceAddress = server.BaseAddress;
            Settings.IdToken = "id-token-anna";
            Settings.Database = "Shop";
            Settings.DatabaseId = 7;
            Settings.IsLoggedIn = true;

            Excel.Range cell = excel.Workbooks.Add().ActiveSheet.get_Range("A1");
            cell.Formula = "=TGetCompanyName()";
            cell.Value2 = connector.TGetCompanyName();
            Console.WriteLine("A1: " + cell.Value2);

            bool imported = connector.ImportPartner(new Partner { Code = "P1", Name = "Ararat LLC" }, "", "", "AMD", "", "Main",
                null, "", "", 0, false, 0, false, 0, null, null, false);
            Console.WriteLine("Partner P1 imported: " + imported + ", server holds " + server.Imported.Count + " entity");

            addIn.Stop();
        }
    }
}
