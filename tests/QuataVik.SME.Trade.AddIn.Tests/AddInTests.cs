/*
 * Loads ThisAddIn into an Excel application object, starts it, and casts its automation object to
 * TradeExcelConnector. The tests then call the connector as worksheet formulas and import macros
 * do, with a server object supplying users, formula values and imports. Each test calls SignIn,
 * which writes the login state into the static Settings, before any call that reaches the server.
 * Ribbon buttons are pressed by id through Ribbon.Click, and AnswerMessageBoxes confirms any
 * dialog they open. Dispose resets the calculation mode and connection before stopping the add-in
 * and the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools;
using QuataVik.SME.Core.AddIn;
using QuataVik.SME.Trade.AddIn;
using QuataVik.SME.Trade.AddIn.Client.Models;
using QuataVik.Stubs.TradeAddInServer;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace QuataVik.SME.Trade.AddIn.Tests
{
    /// <summary>
    /// Excel's part: loads the add-in into the Excel stand-in, then calls it as the workbook's
    /// formulas and import macros do, against the application server stand-in.
    /// </summary>
    public class AddInTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own server and Excel
        /// application.
        /// </summary>
        private readonly TradeAddInServer _server = new TradeAddInServer();
        private readonly Excel.Application _excel = new Excel.Application();
        private readonly ThisAddIn _addIn;
        private readonly TradeExcelConnector _connector;

        public AddInTests()
        {
            _addIn = new ThisAddIn(new Microsoft.Office.Tools.Excel.ApplicationFactory(), new HostServices(_excel));
            _addIn.Start();
            // The connector is taken after Start and is used by every test method of this
            // instance.
            _connector = (TradeExcelConnector)_addIn.GetAutomationObject();
            // Only this id token is known, so signing in with any other makes server calls fail
            // with Unauthorized.
            _server.AddUser("id-token-anna", "Anna", 7);
        }

        /// <summary>
        /// What the cloud login form leaves behind once the user picked a database.
        /// </summary>
        private void SignIn(string idToken)
        {
            // Settings is static and keeps whatever an earlier test stored, so it is cleared
            // first.
            Settings.ClearLoginInfo();
            Settings.ServiceAddress = _server.BaseAddress;
            Settings.IdToken = idToken;
            Settings.Database = "Shop";
            Settings.DatabaseId = 7;
            Settings.IsLoggedIn = true;
        }

        public void Dispose()
        {
            // Excel keeps one automation object for the whole session, so it is reset here.
            _connector.CalcMode = 0;
            _connector.CloseConnection();
            _addIn.Stop();
            _server.Dispose();
        }

        [Fact]
        public void StartInstallsTheWorkbookAddInAndTheRibbonClosesTheConnection()
        {
            // Start has installed this workbook add-in in Excel.
            Assert.True(_excel.AddIns["AsTradeCloudAddIn"].Installed);
            // The workbook opened only to install the add-in is closed again.
            Assert.Equal(0, _excel.Workbooks.Count);

            Ribbon ribbon = _addIn.LoadRibbon();
            // The ribbon markup must contain the product caption text.
            Assert.Contains("ՀԾ Առևտուր", ribbon.Markup.ToString());

            SignIn("id-token-anna");
            // A status bar text is set so the test can see Close clear it to an empty string.
            _excel.StatusBar = "Shop Anna";
            ribbon.Click("Close");
            Assert.False(_connector.IsConnected());
            Assert.Equal("", _excel.StatusBar);
        }

        /// <summary>
        /// The user's part: answers each message box the add-in shows with OK.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerMessageBoxes()
        {
            // Every 50 ms the timer sets DialogResult OK on every open form, which closes a modal
            // box. Disposing the timer through using stops the answers.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies OpenForms first, because closing forms during the loop would
                // change the collection being enumerated.
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void RibbonEncodesFormulasToTextAndDecodesThemBack()
        {
            SignIn("id-token-anna");
            Ribbon ribbon = _addIn.LoadRibbon();
            Excel.Worksheet sheet = _excel.Workbooks.Add().ActiveSheet;
            sheet.get_Range("A1").Formula = "=TGetCompanyName()";
            sheet.get_Range("A2").Formula = "=TGetCompanyTIN()";
            // B1 holds plain text, which encoding and decoding leave as it is.
            sheet.get_Range("B1").Formula = "Total";

            using (AnswerMessageBoxes())
            {
                ribbon.Click("EncodeFormulas");
                Assert.Equal("\u0007=TGetCompanyName()", sheet.get_Range("A1").Value2);
                Assert.Equal("\u0007=TGetCompanyTIN()", sheet.get_Range("A2").Value2);

                ribbon.Click("DecodeFormulas");
            }
            // Decoding restores the formula and leaves no value in the cell.
            Assert.Equal("=TGetCompanyName()", sheet.get_Range("A1").Formula);
            Assert.Null(sheet.get_Range("A1").Value2);
            Assert.Equal("Total", sheet.get_Range("B1").Formula);
        }

        [Fact]
        public void FormulaValueComesFromTheServerIntoACell()
        {
            SignIn("id-token-anna");
            // The two values differ only in Materials and share SummaType 2, which the
            // NCCSummWithVAT call matches. Asking for "M1,M2" yields 100 + 25.5 = 125.5.
            _server.AddFormulaValue("TMTRemSum", 100m, new Dictionary<string, string> { { "Materials", "M1" }, { "Storages", "S1" }, { "SummaType", "2" } });
            _server.AddFormulaValue("TMTRemSum", 25.5m, new Dictionary<string, string> { { "Materials", "M2" }, { "Storages", "S1" }, { "SummaType", "2" } });
            Excel.Range cell = _excel.Workbooks.Add().ActiveSheet.get_Range("B2");

            cell.Formula = "=TMTRemSum(2,\"M1,M2\",,\"S1\")";
            // The formula text only records what is computed; the cell's value comes from calling
            // the connector directly.
            cell.Value2 = _connector.TMTRemSum(Enums.SummaTypes.NCCSummWithVAT, "M1,M2", null, "S1");

            Assert.Equal(125.5m, cell.Value2);
        }

        [Fact]
        public void FormulaGivesItsEmptyValueWhileTheReportIsCalculated()
        {
            SignIn("id-token-anna");
            _server.AddFormulaValue("TGetCompanyName", "Ararat LLC");
            Assert.Equal("Ararat LLC", _connector.TGetCompanyName());

            // In CalcMode 1 the same function returns an empty string, even though the server
            // still holds the name.
            _connector.CalcMode = 1;
            Assert.Equal("", _connector.TGetCompanyName());
        }

        [Fact]
        public void FormulasGiveValuesAgainAfterACalculationFails()
        {
            SignIn("id-token-anna");
            _server.AddFormulaValue("TGetCompanyName", "Ararat LLC");
            Ribbon ribbon = _addIn.LoadRibbon();

            // With no workbook open the calculation fails and says so.
            using (AnswerMessageBoxes())
                ribbon.Click("CalculateReport");

            // After the failed calculation, formulas read their values from the server again and
            // do not stay empty.
            Assert.Equal("Ararat LLC", _connector.TGetCompanyName());
        }

        [Fact]
        public void GroupSaleDiscountSumAsksForTheDiscountNotTheSale()
        {
            SignIn("id-token-anna");
            var groups = new Dictionary<string, string> { { "MTGroups", "G1" }, { "SummaType", "2" } };
            // Sale and discount sums are registered with the same parameters, so only the function
            // name tells them apart. Getting 12 and not 500 shows the discount function was asked.
            _server.AddFormulaValue("TMTGroupSaleSum", 500m, groups);
            _server.AddFormulaValue("TMTGroupSaleDiscountSum", 12m, groups);

            Assert.Equal(12m, _connector.TMTGroupSaleDiscountSum(Enums.SummaTypes.NCCSummWithVAT, "G1"));
        }

        [Fact]
        public void CurrencyTurnoversByGroupAndContractAskForTheCurrencyFigures()
        {
            SignIn("id-token-anna");
            var group = new Dictionary<string, string> { { "PrGroup", "PG1" }, { "Cur", "USD" } };
            _server.AddFormulaValue("TTurnPrOperByGroup", 16000m, group);
            // Each figure is registered under both the plain and the currency function with the
            // same parameters. Getting 40 and 20 shows the currency functions were asked.
            _server.AddFormulaValue("TCurTurnPrOperByGroup", 40m, group);
            var contract = new Dictionary<string, string> { { "Partner", "P1" }, { "Contract", "C1" } };
            _server.AddFormulaValue("TTurnPrOperByContract", 8000m, contract);
            _server.AddFormulaValue("TCurTurnPrOperByContract", 20m, contract);

            Assert.Equal(40m, _connector.TCurTurnPrOperByGroup("USD", 1, "PG1"));
            Assert.Equal(20m, _connector.TCurTurnPrOperByContract(1, "P1", "C1"));
        }

        [Fact]
        public void ImportSendsThePartnerAndReportsARefusedDuplicate()
        {
            SignIn("id-token-anna");
            var partner = new Partner { Code = "P1", Name = "Ararat LLC" };

            // Only the partner carries data; the other arguments are empty strings, zeros, false
            // or null. The server's Imported list records the type and code of each entity it
            // accepts.
            Assert.True(_connector.ImportPartner(partner, "", "", "AMD", "", "Main", null, "", "", 0, false, 0, false, 0, null, null, false));
            Assert.Equal("Partner", _server.Imported[0].Type);
            Assert.Equal("P1", _server.Imported[0].Code);

            // The same code a second time is refused. The connector returns false and keeps the
            // server's message for LastErrorMessage.
            Assert.False(_connector.ImportPartner(partner, "", "", "AMD", "", "Main", null, "", "", 0, false, 0, false, 0, null, null, false));
            Assert.Equal("Partner P1 already exists", _connector.LastErrorMessage());
        }

        [Fact]
        public void LoginTheServerRefusesFailsTheImport()
        {
            SignIn("id-token-unknown");

            // The unknown id token is refused with Unauthorized before anything is imported.
            Assert.False(_connector.ImportPartner(new Partner { Code = "P2" }, "", "", "AMD", "", "Main", null, "", "", 0, false, 0, false, 0, null, null, false));
            Assert.Equal("Unauthorized", _connector.LastErrorMessage());
            Assert.Empty(_server.Imported);
        }
    }
}
