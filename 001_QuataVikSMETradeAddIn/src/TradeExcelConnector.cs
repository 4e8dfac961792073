#pragma warning disable 1591

namespace QuataVik.SME.Trade.AddIn
{
    using QuataVik.SME.Core.AddIn;
    using QuataVik.SME.Trade.AddIn.Client;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;


    /// <summary>
    /// COM-visible entry point that Excel (VBA or worksheet formulas) calls for every add-in
    /// function. ClassInterfaceType.None means COM clients see only the members of
    /// ITradeExcelConnector, so a public method added here stays invisible to Excel until it is
    /// also declared on that interface. The class reads and writes process-wide state in Settings
    /// and TradeSettings, so two instances share one login, one status bar and one date range.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TradeExcelConnector :  ITradeExcelConnector
    {
        /// <summary>
        /// Holds the message of the most recent failed import or edit. Every import/edit method
        /// sets it to an empty string on success and to the exception message on failure. No other
        /// method touches it. It is null until the first import or edit call, so callers must treat
        /// null and empty alike as "no error".
        /// </summary>
        private string _lastErrorMessage;
        /// <summary>
        /// Per-instance flag set by StartSession and cleared by EndSession. Within this class only
        /// Session() reads it; the worksheet functions below never look at it.
        /// </summary>
        private bool _inSession;

        /// <summary>
        /// Folder name that GetTempPath appends to the settings temp path.
        /// </summary>
        private const string ExcelAddInTempDirectoryName = "ExcelAddin";

        #region Props

        /// <summary>
        /// Gate for every worksheet function below: any non-zero value makes them return their
        /// empty result ("" for strings, 0 for numbers, null for dates) without contacting the
        /// server. Zero is the only value that lets real data through.
        /// </summary>
        public int CalcMode { set; get; }

        /// <summary>
        /// Lazily created by InitFormulaEngine and dropped (set to null) by CloseConnection. A new
        /// login therefore always gets a fresh engine, along with its find caches, instead of one
        /// tied to the previous user or database.
        /// </summary>
        internal FormulaEngineRoutes FormulaEngine;

        #endregion

        #region Init

        /// <summary>
        /// Creates new instance of Excel interface
        /// </summary>
        public TradeExcelConnector()
        {
        }

        /// <summary>
        /// Checks whether the session to the database is active 
        /// </summary>
        /// <returns>True if connected, false otherwise</returns>
        public bool IsConnected()
        {
            // Connection state lives in TradeSettings, not in this instance.
            return TradeSettings.IsConnected();
        }

        /// <summary>
        /// Closes the session to the database, clearing the data structures
        /// </summary>
        public void CloseConnection()
        {
            // Order matters: IsLoggedIn must be false before FormulaEngine is cleared. Otherwise a
            // formula recalculating in between could run InitFormulaEngine and rebuild an engine
            // from the old login.
            Settings.IsLoggedIn = false;
            Settings.ClearLoginInfo();
            // The next InitFormulaEngine call creates a new engine only once a user is logged in
            // again.
            FormulaEngine = null;
            // The Excel application reference may not be set yet, for example when this runs
            // before the host has been attached. In that case the status bar is left alone.
            if (TradeSettings.ExcelApplication != null)
            {
                TradeSettings.ExcelApplication.StatusBar = "";
            }
        }

        /// <summary>
        /// Shows connection window enabling to establish a new connection  
        /// </summary>
        public void Connect()
        {
            // Always tears down the existing login first, so opening the dialog never leaves a
            // half-valid session or an engine bound to the previous database.
            CloseConnection();
            // Settings and cultures are reset before the dialog shows, so the login form sees
            // default values rather than those of the previous session.
            Settings.InitData();
            TradeSettings.SetCultures();

            try
            {
                // Modal dialog; the method blocks here until the user closes it. Connection
                // success is not reported back. Callers check IsConnected() afterwards, as
                // TryConnect and ShowCalculateParams do.
                var oIndex = new CloudLoginForm();
                oIndex.ShowDialog();
            }
            catch (Exception e)
            {
                // Any failure while building or showing the login form is only shown to the user.
                // Execution then continues, so the status bar and dates below are still set even
                // after a failed login.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            // This runs whether or not the login succeeded. After a cancelled dialog it shows
            // whatever Database and UserName hold at that point (possibly blank after InitData).
            // Unlike CloseConnection, this line has no null check, so ExcelApplication must
            // already be set.
            TradeSettings.ExcelApplication.StatusBar =
                Settings.Database + " " + Settings.UserName;

            // Default work range, fixed at connect time. gCurrentDate keeps the time of day,
            // gDateBegin is midnight on the first of the month, and gDateEnd is midnight today.
            // Example: connecting at 14:30 on the 17th gives begin = 1st 00:00, end = 17th 00:00,
            // current = 17th 14:30. The dates do not advance on their own. A session left open
            // past midnight keeps the old "today" until Connect runs again.
            TradeSettings.gCurrentDate = DateTime.Now;
            // First day of the current month, taken from gCurrentDate so both values come from the
            // same clock reading.
            TradeSettings.gDateBegin = new DateTime(TradeSettings.gCurrentDate.Year, TradeSettings.gCurrentDate.Month, 1);
            // DateTime.Today has no time part, unlike gCurrentDate. A remain on gCurrentDate and a
            // turnover ending at gDateEnd can therefore cover different points of the same day.
            TradeSettings.gDateEnd = DateTime.Today;
        }

        /// <summary>
        /// Checks the connection and tries to connect 
        /// </summary>
        /// <param name="message">The message related to the connection</param>
        /// <returns>True if connection is successful, false otherwise</returns>
        public bool TryConnect(ref string message)
        {
            // Opens the login dialog only when there is no live connection, so calling this
            // repeatedly costs nothing once connected.
            if (!IsConnected())
            {
                Connect();

                // Checked again because Connect does not report whether the user actually logged
                // in or cancelled.
                if (!IsConnected())
                {
                    // The message comes from the shared Core resource strings, so its text follows
                    // the UI culture set by TradeSettings.SetCultures during Connect.
                    message = Core.AddIn.Resources.DatabaseNotConnected;
                    return false;
                }
            }
            // On success the message is cleared to null, not to an empty string.
            message = null;
            return true;
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Creates the formula engine on first use and reuses it afterwards. It returns false,
        /// without trying to create anything, while no user is logged in. Every worksheet function
        /// calls this after checking IsConnected, so the engine is only ever built for a live,
        /// logged-in session.
        /// </summary>
        private bool InitFormulaEngine()
        {
            // Both conditions are needed: an existing engine is kept even if IsLoggedIn has since
            // turned false. The only thing that drops it is CloseConnection.
            if (FormulaEngine == null && Settings.IsLoggedIn)
            {
                // A new API client is built only to take its FormulaEngine. The engine, not the
                // client, is what this class keeps.
                FormulaEngine = TradeSettings.CreateApiClient().FormulaEngine;
            }
            return FormulaEngine != null;
        }
        #endregion

        /// <summary>
        /// Clears find results (for GetByName and GetByCode functions)
        /// </summary>
        public void CleanDict()
        {
          // Requires the engine to exist. It is created only by InitFormulaEngine on the first
          // worksheet function call after login, and is null after CloseConnection.
          FormulaEngine.Clear();
        }

        /// <summary>
        /// Returns the last error message
        /// </summary>
        /// <returns>The last error message</returns>
        public string LastErrorMessage()
        {
            // Returns null if no import or edit has run yet, and an empty string after a
            // successful one.
            return _lastErrorMessage;
        }

        /// <summary>
        /// Shows procedure enabling to show the message and so informs user
        /// </summary>
        /// <param name="Text">Window message</param>
        /// <param name="Caption">The title of the message window</param>
        /// <param name="icon">icon type</param>
        public void MessageBox(string Text, int icon = 0, string Caption = "")
        {
            MessageBoxIcon oIcon;

            if (icon == 16)
            {
                oIcon = MessageBoxIcon.Error;
            }
            else if (icon == 48)
            {
                oIcon = MessageBoxIcon.Warning;
            }
            else if (icon == 64)
            {
                oIcon = MessageBoxIcon.Information;
            }
            else
            {
                oIcon = MessageBoxIcon.None;
            }

            // An empty or null caption falls back to the program name, so VBA callers can omit the
            // title.
            if (string.IsNullOrEmpty(Caption)) Caption = TradeSettings.ProgramName;
            System.Windows.Forms.MessageBox.Show(Text, Caption, MessageBoxButtons.OK, oIcon);
        }

        /// <summary>
        /// The procedure enabling to calculate the custom params
        /// </summary>
        public bool ShowCalculateParams(int sheetsCount)
        {
            try
            {
                // May open the login dialog. A user who cancels it gets false from the check
                // below, without any message.
                if(!IsConnected())
                {
                    Connect();
                }

                if (!IsConnected()) return false;

                // The "calculate all sheets" choice is offered only for workbooks with more than
                // one sheet. With one sheet TradeSettings.CalcAll keeps its previous value.
                if (sheetsCount > 1)
                {
                    var oIndexOptions = new CalculationOptionsForm();
                    if (oIndexOptions.ShowDialog() == DialogResult.OK)
                    {
                        TradeSettings.CalcAll = oIndexOptions.CalcAllSheets;
                    }
                    else
                    {
                        // Cancelling the sheet-scope dialog aborts the whole operation, and the
                        // options form below is never shown.
                        return false;
                    }
                }

                // CalculationMode is forced off before the form is shown. What the form does with
                // it is decided inside OptionsForm.
                var form = new OptionsForm()
                {
                    CalculationMode = false
                };

                return form.ShowDialog() == DialogResult.OK;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Includes the session 
        /// </summary>
        public void StartSession()
        {
            // Only the in-memory flag changes. No connection is opened or closed here.
            _inSession = true;
        }

        /// <summary>
        /// Ends the session
        /// </summary>
        public void EndSession()
        {
            _inSession = false;
        }

        /// <summary>
        /// Checks if the session is active 
        /// </summary>
        /// <returns>True if session is active, false otherwise</returns>
        public bool Session()
        {
            return _inSession;
        }



        #region Functions

        /// <summary>
        ///  Identifies the company name
        /// </summary>
        /// <returns>company name</returns>
        public string TGetCompanyName()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyName();
        }

        /// <summary>
        ///  Identifies the company address
        /// </summary>
        /// <returns>company address</returns>
        public string TGetCompanyAddress()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyAddress();
        }
        /// <summary>
        ///  Identifies the company bussines address
        /// </summary>
        /// <returns>company bussines address</returns>
        public string TGetCompanyBussAddress()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyBussAddress();
        }

        /// <summary>
        ///  Identifies the company state registration number
        /// </summary>
        /// <returns>company state registration number</returns>
        public string TGetCompanyStateRegN()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyStateRegN();
        }

        /// <summary>
        ///  Identifies the company TIN
        /// </summary>
        /// <returns>company TIN</returns>
        public string TGetCompanyTIN()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyTIN();
        }

        /// <summary>
        ///  Identifies the company manager name
        /// </summary>
        /// <returns>company manager name</returns>
        public string TGetCompanyManagerName()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyManagerName();
        }

        /// <summary>
        ///  Identifies the company manager post 
        /// </summary>
        /// <returns>company manager post</returns>
        public string TGetCompanyManagerPost()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyManagerPost();
        }

        /// <summary>
        ///  Identifies the company accountant name 
        /// </summary>
        /// <returns>company accountant name</returns>
        public string TGetCompanyGenAccName()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyGenAccName();
        }

        /// <summary>
        ///  Identifies the company accountant post 
        /// </summary>
        /// <returns>company accountant post</returns>
        public string TGetCompanyGenAccPost()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyGenAccPost();
        }

        /// <summary>
        ///  Identifies the company phone
        /// </summary>
        /// <returns>Phone of the company</returns>
        public string TGetCompanyPhone()
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetCompanyPhone();
        }

        /// <summary>
        ///  Identifies the precision of decimal part
        /// </summary>
        /// <returns></returns>
        public int Precision()
        {
            return TradeSettings.gPrecision;
        }

        /// <summary>
        /// Identifies the divider of decimal part
        /// </summary>
        /// <returns></returns>
        public int Divider()
        {
            return TradeSettings.gDivider;
        }

         
        /// <summary>
        /// Converts windows encoding("ISO-8859-1") char to UTF-8
        /// </summary>
        /// <param name="msg">ISO-8859-1 value</param>
        /// <returns>UTF-8 value</returns>
        public string ToArmenianUnicode(string msg)
        {
            return msg.ToArmenianUnicode();
        }

        /// <summary>
        /// Only for work partition
        /// </summary>
        /// <param name="msg">value</param>
        /// <returns>converting value</returns>
        public string ToGeorgianUnicode(string msg) => "";

        /// <summary>
        /// Gets running language abbreviation
        /// </summary>
        /// <returns></returns>
        public string Lang()
        {
            if (TradeSettings.gLang.ToString() == "1")
            {
                return "A";
            }
            else if (TradeSettings.gLang.ToString() == "2")
            {
                return "E";
            }
            else
            {
                return "G";
            }
        }

        /// <summary>
        /// Identifies the user name
        /// </summary>
        /// <returns>Name of the user</returns>
        public string UserName()
        {
            // Returns "" rather than a stale name once CloseConnection has cleared IsLoggedIn.
            return Settings.IsLoggedIn
                ? Settings.UserName : "";
        }

        /// <summary>
        /// Identifies the database
        /// </summary>
        /// <returns>Name of the database</returns>
        public string DatabaseName()
        {
            // Returns "" rather than a stale database name once CloseConnection has cleared
            // IsLoggedIn.
            return Settings.IsLoggedIn
                ? Settings.Database : "";
        }


        /// <summary>
        /// Gets partner name by code
        /// </summary>
        /// <param name="PartnerCode">Partner's code</param>
        /// <param name="IsFullName"></param>
        /// <returns>The name's partner</returns>
        public string TGetPartNameByCode(string PartnerCode, bool IsFullName = false)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetPartNameByCode(PartnerCode, IsFullName);
        }

        /// <summary>
        /// Gets partner code by partner TaxCode 
        /// </summary>
        /// <param name="TaxCode">Partner's TaxCode </param>
        /// <returns>The partner code</returns>
        public string TGetPartCodeByTaxCode(string TaxCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetPartCodeByTaxCode(TaxCode);
        }

        /// <summary>
        /// Gets partner code by partner Passport 
        /// </summary>
        /// <param name="Passport">Passport's code</param>
        /// <returns>The partner's code</returns>
        public string TGetPartCodeByPassport(string Passport)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetPartCodeByPassport(Passport);
        }

        /// <summary>
        /// Gets material name by code
        /// </summary>
        /// <param name="MTCode">material's code</param>
        /// <param name="IsFullName"></param>
        /// <returns>The name of material</returns>
        public string TGetMTNameByCode(string MTCode, bool IsFullName = false)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTNameByCode(MTCode, IsFullName);
        }

        /// <summary>
        /// Gets material code by name
        /// </summary>
        /// <param name="MTName">material's name</param>
        /// <param name="IsFullName"></param>
        /// <returns>The code of material</returns>
        public string TGetMTCodeByName(string MTName, bool IsFullName = false)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTCodeByName(MTName, IsFullName);
        }

        /// <summary>
        /// Gets the CPA code of goodss
        /// </summary>
        /// <param name="MTCode"></param>
        public string TGetMTCPACodeByMTCode(string MTCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTCPACodeByMTCode(MTCode);
        }

        /// <summary>
        /// Get external code of service by service code
        /// </summary>
        /// <param name="MTCode">Material's code </param>
        /// <returns></returns>
        public string TGetMTDescriptionByMTCode(string MTCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTDescriptionByMTCode(MTCode);
        }

        /// <summary>
        /// Gets unit of material by bar code
        /// </summary>
        /// <param name="BarCode">Material's bar code</param>
        /// <returns>unit</returns>
        public string TGetMTUnitCodeByMTBarCode(string BarCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTUnitCodeByMTBarCode(BarCode);
        }

        /// <summary>
        /// Get material code by material external code
        /// </summary>
        /// <param name="ExternalCode">External code</param>
        /// <returns></returns>
        public string TGetMTCodeByMTExternalCode(string ExternalCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTCodeByMTExternalCode(ExternalCode);
        }

        /// <summary>
        /// Gets the group code of material 
        /// </summary>
        /// <param name="MTCode">The materials code</param>
        /// <returns>The group code</returns>
        public string TGetMTGroupCodeByMTCode(string MTCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return string.Empty;
            return FormulaEngine.TGetMTGroupCodeByMTCode(MTCode);
        }

        /// <summary>
        /// Gets material group name by code 
        /// </summary>
        /// <param name="MTCode">materail's code</param>
        /// <returns>material group name </returns>
        public string TGetMTGroupNameByMTCode(string MTCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return string.Empty;
            return FormulaEngine.TGetMTGroupNameByMTCode(MTCode);
        }

        /// <summary>
        /// Gets material coefficient 
        /// </summary>
        /// <param name="MTCode">Material code</param>
        /// <param name="Unit">Unit of material</param>
        /// <returns>material coefficient </returns>
        public decimal TGetMTCoeffByMTCodeAndUnit(string MTCode, string Unit = "")
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return 0;
            return FormulaEngine.TGetMTCoeffByMTCodeAndUnit(MTCode, Unit);
        }

        /// <summary>
        /// Gets unit of material by name of unit 
        /// </summary>
        /// <param name="UnitName">UnitName's code</param>
        /// <returns></returns>
        public string TGetQntUnitCodeByName(string UnitName)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetQntUnitCodeByName(UnitName);
        }

        /// <summary>
        /// Gets the default contract code by partners code 
        /// </summary>
        /// <param name="PartCode">Partners code </param>
        /// <returns>contract code</returns>
        public string TGetDefContractCodeByPartCode(string PartCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetDefContractCodeByPartCode(PartCode);
        }

        /// <summary>
        /// Rounds number with specified precision
        /// </summary>
        /// <param name="Number">Original number</param>
        /// <param name="Precision">The precision</param>
        /// <returns>The rounded number</returns>
        public decimal AsRound(decimal Number, int Precision)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            return Number.RoundAs(Precision);
        }

        /// <summary>
        /// Gets the start date of work interval 
        /// </summary>
        /// <returns>start date</returns>
        public DateTime TStartDate()
        {
            return TradeSettings.gDateBegin;
        }

        /// <summary>
        /// Gets the end of work interval  
        /// </summary>
        /// <returns>end date</returns>
        public DateTime TEndDate()
        {
            return TradeSettings.gDateEnd;
        }

        /// <summary>
        /// Gets the current date
        /// </summary>
        /// <returns>Current date</returns>
        public DateTime TCurrentDate()
        {
            return TradeSettings.gCurrentDate;
        }

        /// <summary>
        /// Gets material remain with specified SummaType 
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="Materials">Materials code</param>
        /// <param name="RemDate">RemainDate optional,if "" CurrentDate</param>
        /// <param name="Storages">Storages code</param>
        /// <returns>material remain</returns>
        public decimal TMTRemSum(Enums.SummaTypes SummaType, string Materials = "", object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            // The null check must come first: Convert.ToDateTime(null) would give
            // DateTime.MinValue instead of the connect-time date.
            DateTime lRemDate = Convert.ToDateTime(RemDate==null? TradeSettings.gCurrentDate : RemDate);
            // The connection and CalcMode checks above run before the date is converted, but the
            // engine is created only after it. A bad date therefore throws even when the engine
            // could not have been created.
            return InitFormulaEngine()
                ? FormulaEngine.TMTRemSum(SummaType, Materials, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material remain with  specified SummaType by material groups 
        /// </summary>
        /// <param name="MTGroups">Materials code</param>
        /// <param name="SummaType">summa type</param>
        /// <param name="RemDate">RemainDate optional,if "" CurrentDate</param>
        /// <param name="Storages"> Storage Code.</param>
        /// <returns></returns>
        public decimal TMTGroupRemSum(Enums.SummaTypes SummaType, string MTGroups, object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate==null? TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupRemSum(SummaType, MTGroups, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material remain(retail sum) by goods code 
        /// </summary>
        /// <param name="Materials">goods code</param>
        /// <param name="RemDate">remainDate</param>
        /// <param name="Storages">material remain(retail sum)</param>
        /// <returns></returns>
        public decimal TMTRemRetailSum(string Materials = "", object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate==null? TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTRemRetailSum(Materials, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material remain(retail sum) by goods group's code 
        /// </summary>
        /// <param name="MTGroups">goods group's code</param>
        /// <param name="RemDate">Remain date optional,if "" CurrentDate </param>
        /// <param name="Storages">Storage code </param>
        /// <returns>material remain sum</returns>
        public decimal TMTGroupRemRetailSum(string MTGroups, object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate==null? TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupRemRetailSum(MTGroups, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material count by materials code 
        /// </summary>
        /// <param name="Materials">Material code</param>
        /// <param name="RemDate">Remainder date optional,if "" CurrentDate</param>
        /// <param name="Storages">Storage code</param>
        /// <returns>material count</returns>
        public decimal TMTRemCount(string Materials = "", object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTRemCount(Materials, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material count by material groups 
        /// </summary>
        /// <param name="MTGroups">Materials code</param>
        /// <param name="RemDate">Remainder date optional,if "" CurrentDate </param>
        /// <param name="Storages">Storage Code.</param>
        /// <returns></returns>
        public decimal TMTGroupRemCount(string MTGroups, object RemDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate==null? TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupRemCount(MTGroups, lRemDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material income sum
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="Materials">Material's code</param>
        /// <param name="StartDate">date begin</param>
        /// <param name="EndDate"> date end</param>
        /// <param name="Storages">Storage Code</param>
        /// <returns></returns>
        public decimal TMTTurnInSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            // Unlike the remain functions, the null test is done outside Convert.ToDateTime. The
            // result is the same: null never reaches the converter.
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);
            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnInSum(SummaType, Materials, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material income sum by material groups
        /// </summary>
        /// <param name="SummaType"> Summety type</param>
        /// <param name="MTGroups">Material Group code</param>
        /// <param name="StartDate"> begin date</param>
        /// <param name="EndDate"> end date</param>
        /// <param name="Storages">Storage Code.</param>
        /// <returns></returns>
        public decimal TMTGroupTurnInSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnInSum(SummaType, MTGroups, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material income retail sum
        /// </summary>
        /// <param name="Materials">material's code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Storages">storage code</param>
        /// <returns>material income sum</returns>
        public decimal TMTTurnInRetailSum(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnInRetailSum(Materials, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material income retail sum by material group
        /// </summary>
        /// <param name="MTGroups">material group code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns></returns>
        public decimal TMTGroupTurnInRetailSum(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnInRetailSum(MTGroups,lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material income count 
        /// </summary>
        /// <param name="Materials">materials code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material income count</returns>
        public decimal TMTTurnInCount(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnInCount(Materials, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material count by material group code 
        /// </summary>
        /// <param name="MTGroups">material group code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material count</returns>
        public decimal TMTGroupTurnInCount(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnInCount(MTGroups, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material outcome sum
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="Materials">materials code</param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material outcome sum</returns>
        public decimal TMTTurnOutSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnOutSum(SummaType, Materials, lStartDate, lEndDate, Storages)
                : 0;
        }


        /// <summary>
        /// Gets material outcome sum by material groups
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="MTGroups">material group code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material outcome sum</returns>
        public decimal TMTGroupTurnOutSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null,
                                            object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnOutSum(SummaType, MTGroups, lStartDate, lEndDate, Storages)
                : 0;
        }


        /// <summary>
        /// Gets material outcome retail sum 
        /// </summary>
        /// <param name="Materials">materials code </param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>outcome retail sum</returns>
        public decimal TMTTurnOutRetailSum(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnOutRetailSum(Materials, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material outcome retail sum by material group
        /// </summary>
        /// <param name="MTGroups">material group code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>outcome retail sum</returns>
        public decimal TMTGroupTurnOutRetailSum(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnOutRetailSum(MTGroups, lStartDate, lEndDate, Storages)
                : 0;
        }


        /// <summary>
        /// Gets material outcome  count 
        /// </summary>
        /// <param name="Materials">material's code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material outcome count</returns>
        public decimal TMTTurnOutCount(string Materials = "", object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTTurnOutCount(Materials, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material outcome count by material group
        /// </summary>
        /// <param name="MTGroups">material group code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <returns>material count</returns>
        public decimal TMTGroupTurnOutCount(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupTurnOutCount(MTGroups, lStartDate, lEndDate, Storages)
                : 0;
        }

        /// <summary>
        /// Gets material movement sum
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="StorageIn">incoming storage</param>
        /// <param name="StorageOut">outcome storage</param>
        /// <param name="Materials">material code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <returns>movement sum</returns>
        public decimal TMTMoveSum(Enums.SummaTypes SummaType, string StorageIn, string StorageOut,
            string Materials = "", object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTMoveSum(SummaType, StorageIn, StorageOut, Materials,
                    lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets material movement sum by material group
        /// </summary>
        /// <param name="SummaType">summa type</param>
        /// <param name="MTGroup">material group code</param>
        /// <param name="StorageIn">incoming storage</param>
        /// <param name="StorageOut">outcome storage</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <returns>movement sum</returns>
        public decimal TMTGroupMoveSum(Enums.SummaTypes SummaType, string MTGroup, string StorageIn, string StorageOut,
            object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupMoveSum(SummaType, MTGroup, StorageIn, StorageOut, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets material movement count 
        /// </summary>
        /// <param name="StorageIn">incoming storage</param>
        /// <param name="StorageOut">outcome storage</param>
        /// <param name="StartDate">start date</param>
        /// <param name="Materials">material's code</param>
        /// <param name="EndDate">end date</param>
        /// <returns>material movement count</returns>
        public decimal TMTMoveCount(string StorageIn, string StorageOut, string Materials = "", object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTMoveCount(StorageIn, StorageOut, Materials,
                        lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets material movement count by material group
        /// </summary>
        /// <param name="MTGroup">material group code</param>
        /// <param name="StorageIn">incoming storage</param>
        /// <param name="StorageOut">outcome storage</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <returns>movement count</returns>
        public decimal TMTGroupMoveCount(string MTGroup, string StorageIn, string StorageOut, object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TMTGroupMoveCount(MTGroup, StorageIn, StorageOut, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets material  quantity by material's code 
        /// </summary>
        /// <param name="Materials">material's code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">Partner's code</param>
        /// <param name="OpTypes">operation's code</param>
        /// <returns>material quantity</returns>
        public decimal TMTSaleQty(
            string Materials = "",
            object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                // lStartDate and lEndDate are already DateTime values, so the extra
                // Convert.ToDateTime calls return them unchanged.
                return FormulaEngine.TMTSaleQty(Materials,
                    Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes);
            }

            return 0;
        }


        /// <summary>
        /// Gets material sale qty by description
        /// </summary>
        /// <param name="Description">description</param>
        /// <param name="Materials">materials code</param>
        /// <param name="StartDate">begin period</param>
        /// <param name="EndDate">end period</param>
        /// <param name="Storages">Storage Code.</param>
        /// <param name="Partners">Partners Codes</param>
        /// <param name="OpTypes">Operations Codes</param>
        /// <returns>material sale qty by description</returns>
        public decimal TMTSaleQtyByDescr(string Description, string Materials = "", object StartDate = null,
            object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTSaleQtyByDescr(Description, Materials, Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes);
            }

            return 0;
        }

      

        /// <summary>
        ///  Gets Material Griup's sale qty
        /// </summary>
        /// <param name="MTGroups">Material Griup's  code</param>
        /// <param name="StartDate">begin period</param>
        /// <param name="EndDate">end period</param>
        /// <param name="Storages">Storage Code.</param>
        /// <param name="Partners">Partners Codes</param>
        /// <param name="OpTypes">Operations Codes</param>
        /// <returns> Material Griup's sale qty </returns>
        public decimal TMTGroupSaleQty(string MTGroups, object StartDate = null, object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTGroupSaleQty(MTGroups, Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets sale cost sum  
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="Materials">material's code </param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">Storage Code.</param>
        /// <param name="Partners">Partners Codes</param>
        /// <param name="OpTypes">Operations Codes</param>
        /// <returns>sale cost sum</returns>
        public decimal TMTSaleCostSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTSaleCostSum(SummaType, Materials, Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets material groups sale cost sum  
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="MTGroups">Materials code</param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">Storage Code.</param>
        /// <param name="Partners">partners code</param>
        /// <param name="OpTypes">operation code </param>
        /// <returns>material groups sale cost sum</returns>
        public decimal TMTGroupSaleCostSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTGroupSaleCostSum(SummaType, MTGroups, Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets materials sale retail sum 
        /// </summary>
        /// <param name="Materials">material's code</param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partners code</param>
        /// <param name="OpTypes">operation code</param>
        /// <returns></returns>
        public decimal TMTRetailSum(string Materials = "", object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTRetailSum(Materials, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets material groups sale retail sum
        /// </summary>
        /// <param name="MTGroups">Materials code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage codes</param>
        /// <param name="Partners">partners codes</param>
        /// <param name="OpTypes">operations codes</param>
        /// <returns> groups Retail sum </returns>
        public decimal TMTGroupRetailSum(string MTGroups, object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTGroupRetailSum(MTGroups, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// The procedure enabling to identify the last(or the geatest) balance sale for the partner(without parametrs) , or the partner contract(with parametrs) 
        /// </summary>
        /// <param name="summaType"> Discount summa</param>
        /// <param name="partner">Partner code</param>
        /// <param name="opTypes">The operation type </param>
        /// <returns></returns>
        public decimal TLastSaleSum(Enums.SummaTypes summaType, string partner = "", string opTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            if (InitFormulaEngine())
            {
                return FormulaEngine.TLastSaleSum(summaType, partner, opTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets material goods sale sum by material group 
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="Materials">material's code </param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <param name="Discount">Discount</param>
        /// <returns>material sale sum </returns>
        public decimal TMTSaleSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTSaleSum(SummaType, Materials, Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes, Discount);
            }

            return 0;
        }

        /// <summary>
        /// Gets material sale sum 
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="Description">true if description else false</param>
        /// <param name="Materials">material's code </param>
        /// <param name="StartDate">begin date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <param name="Discount">Discount</param>
        /// <returns>sale footer for service(in fact is material)by description sum</returns>
        public decimal TMTSaleSumByDescr(Enums.SummaTypes SummaType, string Description, string Materials = "", object StartDate = null,
            object EndDate = null, string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTSaleSumByDescr(SummaType, Description, Materials, 
                    Convert.ToDateTime(lStartDate), Convert.ToDateTime(lEndDate),
                       Storages, Partners, OpTypes, Discount);
            }

            return 0;
        }

        /// <summary>
        /// Gets  material's  group sale sum
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="MTGroups">material groups code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <param name="Discount">Discount</param>
        /// <returns>material group sale sum</returns>
        public decimal TMTGroupSaleSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "", string Discount = "0")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTGroupSaleSum(SummaType, MTGroups, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes, Discount);
            }

            return 0;
        }

        /// <summary>
        /// Gets  product's (material 'M' type ) group sale sum
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="PrGroups">PrGroups code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Materials">material code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <param name="Discount">Discount</param>
        /// <returns>product's group sale sum</returns>
        public decimal TPrGroupSaleSum(Enums.SummaTypes SummaType, string PrGroups, object StartDate = null, object EndDate = null,
            string Storages = "", string Materials = "", string OpTypes = "", string Discount = "0")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TPrGroupSaleSum(SummaType, PrGroups, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Materials, OpTypes, Discount);
            }

            return 0;
        }

        /// <summary>
        /// Gets material discount sum
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="Materials">material's code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns>material discount sum</returns>
        public decimal TMTSaleDiscountSum(Enums.SummaTypes SummaType, string Materials = "", object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTSaleDiscountSum(SummaType, Materials, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets material group's discount sum
        /// </summary>
        /// <param name="SummaType">summa types</param>
        /// <param name="MTGroups">material groups code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <param name="Storages">storage code</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns>material group discount sum</returns>
        public decimal TMTGroupSaleDiscountSum(Enums.SummaTypes SummaType, string MTGroups, object StartDate = null, object EndDate = null,
            string Storages = "", string Partners = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ?  TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTGroupSaleDiscountSum(SummaType, MTGroups, Convert.ToDateTime(lStartDate),
                    Convert.ToDateTime(lEndDate), Storages, Partners, OpTypes);
            }

            return 0;
        }

        /// <summary>
        /// Gets material price by price type 
        /// </summary>
        /// <param name="Material">material code</param>
        /// <param name="PriceType">price type code</param>
        /// <param name="Unit">unit </param>
        /// <param name="Date">begin date</param>
        /// <returns>material's price</returns>
        public decimal TMTPriceByPriceType(string Material, string PriceType, string Unit = "", object Date = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lDate = Convert.ToDateTime(Date == null ? (object)TradeSettings.gCurrentDate : Date);

            if (InitFormulaEngine())
            {
                return FormulaEngine.TMTPriceByPriceType(Material, PriceType, Unit, lDate);
            }

            return 0;
        }

        /// <summary>
        /// Gets goods code by bar code 
        /// </summary>
        /// <param name="BarCode">goods bar code</param>
        /// <returns>goods code</returns>
        public string TGetMTCodeByBarCode(string BarCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTCodeByBarCode(BarCode);
        }


        /// <summary>
        /// Get external code of service by service code
        /// </summary>
        /// <param name="Code">Material's code</param>
        /// <returns></returns>
        public string TGetMTExternalCodeByMTCode(string Code)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTExternalCodeByMTCode(Code);
        }

        /// <summary>
        /// Gets material unit/alt unit by material code 
        /// </summary>
        /// <param name="MTCode">material code</param>
        /// <param name="IsAltUnit">true if Alt unit, otherwise false</param>
        /// <returns>unit of the material</returns>
        public string TGetMTUnitByCode(string MTCode, bool IsAltUnit = false)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTUnitByCode(MTCode, IsAltUnit);
        }

        /// <summary>
        ///  Gets MTBarCode by its code and units 
        /// </summary>
        /// <param name="MTCode">material code</param>
        /// <param name="Unit">unit of the material</param>
        /// <returns>the codebar</returns>
        public string TGetMTBarCodeByCodeAndUnit(string MTCode, string Unit = "")
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return "";
            return FormulaEngine.TGetMTBarCodeByCodeAndUnit(MTCode, Unit);
        }

        /// <summary>
        /// Gets material discount by material code 
        /// </summary>
        /// <param name="MTCode">material code</param>
        /// <returns>material discount</returns>
        public decimal TGetMTDiscountByCode(string MTCode)
        {
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return 0;
            return FormulaEngine.TGetMTDiscountByCode(MTCode);
        }

        /// <summary>
        /// Gets the date of the last stock taking of the material
        /// </summary>
        /// <param name="MTCode">material code</param>
        /// <param name="Storage">storage code</param>
        /// <returns>last stock taking date</returns>
        public DateTime? TGetMTLastStockTakingDate(string MTCode, string Storage = "")
        {
            // Returns null rather than a date when blocked, so a sheet gets an empty value instead
            // of a zero date.
            if (CalcMode != 0 || !IsConnected() || !InitFormulaEngine()) return null;
            return FormulaEngine.TGetMTLastStockTakingDate(MTCode, Storage);
        }


        /// <summary>
        /// Gets the remain in cash by cash type
        /// </summary>
        /// <param name="RemDate">remain date</param>
        /// <param name="Cash">cash</param>
        /// <param name="Cur">current code </param>
        /// <returns>the remain of cash</returns>
        public decimal TRemCash(object RemDate = null, string Cash = "", string Cur = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TRemCash(lRemDate, Cash, Cur)
                : 0;
        }

        /// <summary>
        /// Gets the remain in cash by cash type
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="RemDate">remain date</param>
        /// <param name="Cash">cash</param>
        /// <returns>The remain of cash</returns>
        public decimal TCurRemCash(string Cur, object RemDate = null, string Cash = "")
        {
            if (CalcMode != 0 || !IsConnected())
            {
                return 0;
            }

            var lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurRemCash(Cur, lRemDate, Cash)
                : 0;
        }

        /// <summary>
        /// Gets the cash In by cash type
        /// </summary>
        /// <param name="Cash">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns></returns>
        public decimal TTurnCashIn(object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "",
                                    string Partners = "", string Cur = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnCashIn(lStartDate, lEndDate, Cash, PRGroup, Partners, Cur, OpTypes)
                : 0;
        }

        /// <summary>
        /// Gets the cash out by cash type
        /// </summary>
        /// <param name="Cash">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns></returns>
        public decimal TTurnCashOut(object StartDate = null, object EndDate = null, string Cash = "", string PRGroup = "",
                                    string Partners = "", string Cur = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnCashOut(lStartDate, lEndDate, Cash, PRGroup, Partners, Cur, OpTypes)
                : 0;
        }


        /// <summary>
        /// Gets the cash in by cash type
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="Cash">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <returns></returns>
        public decimal TCurTurnCashIn(string Cur, object StartDate = null, object EndDate = null, string Cash = "",
                                        string PRGroup = "", string Partners = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnCashin(Cur, lStartDate, lEndDate, Cash, PRGroup, Partners)
                : 0;
        }

        /// <summary>
        /// Gets the cash out by cash type
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="Cash">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <returns></returns>
        public decimal TCurTurnCashOut(string Cur, object StartDate = null, object EndDate = null, string Cash = "",
                                       string PRGroup = "", string Partners = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnCashOut(Cur, lStartDate, lEndDate, Cash, PRGroup, Partners)
                : 0;
        }

        /// <summary>
        /// Gets the remain in bank
        /// </summary>
        /// <param name="RemDate">remain date</param>
        /// <param name="Bank">bank</param>
        /// <param name="Cur">current code </param>
        /// <returns>the remain of bank</returns>
        public decimal TRemBank(object RemDate = null, string Bank = "", string Cur = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;
            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TRemBank(lRemDate, Bank, Cur)
                : 0;
        }

        /// <summary>
        /// Gets the remain bank by bank type
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="RemDate">remain date</param>
        /// <param name="Bank">bank code</param>
        /// <returns>return Remain Bank function</returns>
        public decimal TCurRemBank(string Cur, object RemDate = null, string Bank = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            var lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurRemBank(Cur, lRemDate, Bank)
                : 0;
        }

        /// <summary>
        /// Gets the cashin by bank type 
        /// </summary>
        /// <param name="Bank">bank code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns></returns>
        public decimal TTurnBankIn(object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "",
                                    string Partners = "", string Cur = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnBankIn(lStartDate, lEndDate, Bank, PRGroup, Partners, Cur, OpTypes)
                : 0;
        }

        /// <summary>
        /// Gets the cashout  by cash type
        /// </summary>
        /// <param name="Bank">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="OpTypes">operation's codes</param>
        /// <returns></returns>
        public decimal TTurnBankOut(object StartDate = null, object EndDate = null, string Bank = "", string PRGroup = "",
                                    string Partners = "", string Cur = "", string OpTypes = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnBankOut(lStartDate, lEndDate, Bank, PRGroup, Partners, Cur, OpTypes)
                : 0;
        }


        /// <summary>
        /// Gets the bank in by cash type
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="Bank">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <returns></returns>
        public decimal TCurTurnBankIn(string Cur, object StartDate = null, object EndDate = null, string Bank = "",
                                        string PRGroup = "", string Partners = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnBankIn(Cur, lStartDate, lEndDate, Bank, PRGroup, Partners)
                : 0;
        }

        /// <summary>
        /// Gets the Bank out by cash type
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="Bank">cash code </param>
        /// <param name="PRGroup">group code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <returns></returns>
        public decimal TCurTurnBankOut(string Cur, object StartDate = null, object EndDate = null, string Bank = "",
                                        string PRGroup = "", string Partners = "")
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = Convert.ToDateTime(StartDate == null ? (object)TradeSettings.gDateBegin : StartDate);
            DateTime lEndDate = Convert.ToDateTime(EndDate == null ? (object)TradeSettings.gDateEnd : EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnBankOut(Cur, lStartDate, lEndDate, Bank, PRGroup, Partners)
                : 0;
        }

        /// <summary>
        /// Gets the remain of partner 
        /// </summary>
        /// <param name="RemDate">remain date</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Customer, -1 means no filter</param>
        /// <returns>the remain of partner</returns>
        public decimal TRemPr(object RemDate = null, string Partners = "", string Cur = "",
                                short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TRemPr(lRemDate, Partners, Cur, Supplier, Customer)
                : 0;
        }


        /// <summary>
        /// Gets the remain of partner in current currency
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="RemDate">remain date</param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns> partner remain in course currency</returns>
        public decimal TCurRemPr(string Cur, object RemDate = null, string Partners = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurRemPr(Cur, lRemDate, Partners, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain of partner filtered by group
        /// </summary>
        /// <param name="PrGroup">the partners group code </param>
        /// <param name="RemDate">the remain date</param>
        /// <param name="Cur">current code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns> partner group remain</returns>
        public decimal TRemPrByGroup(string PrGroup, object RemDate = null, string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TRemPrByGroup(PrGroup, lRemDate, Cur, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain of partner filtered by group in current currency
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="PrGroup">the partners group code</param>
        /// <param name="RemDate">the remain date</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns> partner group remain in course currency </returns>
        public decimal TCurRemPrByGroup(string Cur, string PrGroup, object RemDate = null, short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurRemPrByGroup(Cur, PrGroup, lRemDate, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain in partner by partner contract
        /// </summary>
        /// <param name="Partner">partners </param>
        /// <param name="Contract">contract code</param>
        /// <param name="RemDate">remainder date</param>
        /// <returns></returns>
        public decimal TRemPrByContract(string Partner, string Contract, object RemDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TRemPrByContract(Partner, Contract, lRemDate)
                : 0;
        }

        /// <summary>
        /// Gets the remain in partner by partner contract in course currency
        /// </summary>
        /// <param name="Partner">partner</param>
        /// <param name="Contract">contract</param>
        /// <param name="RemDate">remainder date</param>
        /// <returns></returns>
        public decimal TCurRemPrByContract(string Partner, string Contract, object RemDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lRemDate = Convert.ToDateTime(RemDate == null ? (object)TradeSettings.gCurrentDate : RemDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurRemPrByContract(Partner, Contract, lRemDate)
                : 0;
        }


        /// <summary>
        /// Gets the remain out of partner between dates
        /// </summary>
        /// <param name="Cur">current code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TTurnPrIn(object StartDate = null, object EndDate = null, string Partners = "",
                                    string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrIn(lStartDate, lEndDate, Partners, Cur, Supplier, Customer)
                : 0;
        }


        /// <summary>
        /// Gets the remain in by group  between dates
        /// </summary>
        /// <param name="PrGroup">the partners group code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Cur">current code </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TTurnPrInByGroup(string PrGroup, object StartDate = null, object EndDate = null,
                                        string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrInByGroup(PrGroup, lStartDate, lEndDate, Cur, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the partner in partner by group  between dates
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="PrGroup">the partners group code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TCurTurnPrInByGroup(string Cur, string PrGroup, object StartDate = null, object EndDate = null,
                                            short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrInByGroup(Cur, PrGroup, lStartDate, lEndDate, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain out by partners  between dates
        /// </summary>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Cur">current code </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TTurnPrOut(object StartDate = null, object EndDate = null, string Partners = "",
                                string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOut(lStartDate, lEndDate, Partners, Cur, Supplier, Customer)
                : 0;
        }


        /// <summary>
        /// Gets the remain in by group  between dates
        /// </summary>
        /// <param name="PrGroup">the partners code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Cur">current code </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TTurnPrOutByGroup(string PrGroup, object StartDate = null, object EndDate = null,
                                        string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOutByGroup(PrGroup, lStartDate, lEndDate, Cur, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain in partner between dates and group
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TCurTurnPrIn(string Cur, object StartDate = null, object EndDate = null, string Partners = "",
                                    short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrIn(Cur, lStartDate, lEndDate, Partners, Supplier, Customer)
                : 0;
        }


        /// <summary>
        ///  Gets the remain out partner between dates and group
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TCurTurnPrOut(string Cur, object StartDate = null, object EndDate = null, string Partners = "",
                                    short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOut(Cur, lStartDate, lEndDate, Partners, Supplier, Customer)
                : 0;
        }


        /// <summary>
        /// Gets the remain out partner between dates and group
        /// </summary>
        /// <param name="Cur">current code</param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <param name="PrGroup">the partners group code </param>
        /// <returns></returns>
        public decimal TCurTurnPrOutByGroup(string Cur, string PrGroup, object StartDate = null, object EndDate = null,
                                            short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOutByGroup(Cur, PrGroup, lStartDate, lEndDate, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the revenue in partner between dates with cotract
        /// </summary>
        /// <param name="Partner">partners </param>
        /// <param name="Contract">contract code</param>
        /// <param name="StartDate">satars date</param>
        /// <param name="EndDate">end date</param>
        /// <returns></returns>
        public decimal TTurnPrInByContract(string Partner, string Contract, object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrInByContract(Partner, Contract, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets the revenue in partner between dates with cotract in current currency
        /// </summary>
        /// <param name="Partner">partner</param>
        /// <param name="Contract">contract</param>
        /// <param name="StartDate">satars date</param>
        /// <param name="EndDate">end date</param>
        /// <returns></returns>
        public decimal TCurTurnPrInByContract(string Partner, string Contract, object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrInByContract(Partner, Contract, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets the revenue out partner between dates with cotract
        /// </summary>
        /// <param name="Partner">partners </param>
        /// <param name="Contract">contract code</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <returns></returns>
        public decimal TTurnPrOutByContract(string Partner, string Contract, object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOutByContract(Partner, Contract, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets the revenue out partner between dates with cotract in current currency
        /// </summary>
        /// <param name="Partner">partner</param>
        /// <param name="Contract">contract</param>
        /// <param name="StartDate">start date</param>
        /// <param name="EndDate">end date</param>
        /// <returns></returns>
        public decimal TCurTurnPrOutByContract(string Partner, string Contract, object StartDate = null, object EndDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOutByContract(Partner, Contract, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets the remain by operation in partner between dates
        /// </summary>
        /// <param name="OpType">operation type </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Partners">partner's code</param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <param name="Cur">current code </param>
        /// <returns></returns>
        public decimal TTurnPrOper(short OpType, object StartDate = null, object EndDate = null, string Partners = "",
                                    string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOper(OpType, lStartDate, lEndDate, Partners, Cur, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain by operation in partner between dates filtered by group
        /// </summary>
        /// <param name="OpType">operation type </param>
        /// <param name="PrGroup">the partners group code </param>
        /// <param name="StartDate">date begin </param>
        /// <param name="EndDate">date end </param>
        /// <param name="Cur">current code </param>
        /// <param name="Supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="Customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TTurnPrOperByGroup(short OpType, string PrGroup, object StartDate = null, object EndDate = null,
                                            string Cur = "", short Supplier = -1, short Customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = StartDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(StartDate);
            DateTime lEndDate = EndDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(EndDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOperByGroup(OpType, PrGroup, lStartDate, lEndDate, Cur, Supplier, Customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain by operation in partner between dates in current currency filtered by group
        /// </summary>
        /// <param name="cur">current code</param>
        /// <param name="opType">operation type </param>
        /// <param name="startDate">date begin </param>
        /// <param name="endDate">date end </param>
        /// <param name="partners">partner's code</param>
        /// <param name="supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TCurTurnPrOper(string cur, short opType, object startDate = null, object endDate = null,
                                        string partners = "", short supplier = -1, short customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = startDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(startDate);
            DateTime lEndDate = endDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(endDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOper(opType, lStartDate, lEndDate, partners, cur, supplier, customer)
                : 0;
        }

        /// <summary>
        /// Gets the remain by operation in partner between dates in current currency filtered by group
        /// </summary>
        /// <param name="cur">current code</param>
        /// <param name="opType">operation type </param>
        /// <param name="prGroup">the partners group code </param>
        /// <param name="startDate">date begin </param>
        /// <param name="endDate">date end </param>
        /// <param name="supplier">is it correct Supplier, -1 means no filter</param>
        /// <param name="customer">is it correct Supplier, -1 means no filter</param>
        /// <returns></returns>
        public decimal TCurTurnPrOperByGroup(string cur, short opType, string prGroup, object startDate = null, object endDate = null,
                                            short supplier = -1, short customer = -1)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = startDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(startDate);
            DateTime lEndDate = endDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(endDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOperByGroup(opType, prGroup, lStartDate, lEndDate, cur, supplier, customer)
                : 0;
        }

        /// <summary>
        /// Gets the revenue by operation in partner between dates by contract
        /// </summary>
        /// <param name="opType">operation type </param>
        /// <param name="partner">partners </param>
        /// <param name="contract">contract code</param>
        /// <param name="startDate">date begin </param>
        /// <param name="endDate">date end </param>
        /// <returns></returns>
        public decimal TTurnPrOperByContract(short opType, string partner, string contract, object startDate = null, object endDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = startDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(startDate);
            DateTime lEndDate = endDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(endDate);

            return InitFormulaEngine()
                ? FormulaEngine.TTurnPrOperByContract(opType, partner, contract, lStartDate, lEndDate)
                : 0;
        }

        /// <summary>
        /// Gets the revenue by operation in partner between dates by contract in current currency
        /// </summary>
        /// <param name="opType">operation type </param>
        /// <param name="partner">partner</param>
        /// <param name="contract">contract</param>
        /// <param name="startDate">date begin </param>
        /// <param name="endDate">date end </param>
        /// <returns></returns>
        public decimal TCurTurnPrOperByContract(short opType, string partner, string contract, object startDate = null, object endDate = null)
        {
            if (CalcMode != 0 || !IsConnected()) return 0;

            DateTime lStartDate = startDate == null ? TradeSettings.gDateBegin : Convert.ToDateTime(startDate);
            DateTime lEndDate = endDate == null ? TradeSettings.gDateEnd : Convert.ToDateTime(endDate);

            return InitFormulaEngine()
                ? FormulaEngine.TCurTurnPrOperByContract(opType, partner, contract, lStartDate, lEndDate)
                : 0;
        }

        #endregion

        #region Import


        public Client.Models.Partner CreatePartner()
        {
            return new Client.Models.Partner();
        }

        /// <summary>
        /// Imports partner to the database
        /// </summary>
        /// <param name="partner">Partner</param>
        /// <param name="birthday">Partner birthday</param>
        /// <param name="settlementAccount">Account number in other banks</param>
        /// <param name="defaultContractCurr">Average currency code</param>
        /// <param name="defaultContractPriceType">Main price type</param>
        /// <param name="defaultContractName">Default contract name</param>
        /// <param name="defaultContractDate">Contract date</param>
        /// <param name="defaultContractDescription">Description</param>
        /// <param name="defaultContractDiscountCard">Discount card</param>
        /// <param name="defaultContractDiscPercent">Discount</param>
        /// <param name="defaultContractIsBonusCard">Is bonus contract</param>
        /// <param name="defaultContractBonus">Bonus</param>
        /// <param name="defaultContractControlReceivables">Debt limit</param>
        /// <param name="defaultContractReceivablesLimit">Debt limit amount</param>
        /// <param name="defaultContractBCValidPeriodStart">Bonus card valid period start</param>
        /// <param name="defaultContractBCValidPeriodEnd">Bonus card vallid period end</param>
        /// <param name="defaultContractBCCanceled">Is bonus card canceled or not</param>
        /// <returns>True if partner is successfully imported, false otherwise</returns>
        public bool ImportPartner(
                Client.Models.Partner partner, string birthday, string settlementAccount,
                string defaultContractCurr, string defaultContractPriceType, string defaultContractName, DateTime? defaultContractDate,
                string defaultContractDescription, string defaultContractDiscountCard, decimal defaultContractDiscPercent,
                bool defaultContractIsBonusCard, decimal defaultContractBonus, bool defaultContractControlReceivables,
                decimal defaultContractReceivablesLimit, DateTime? defaultContractBCValidPeriodStart, 
                DateTime? defaultContractBCValidPeriodEnd, bool defaultContractBCCanceled)
        {
            try
            {
                // Birthday is optional and lenient. A blank value, or one DateTime.TryParse
                // rejects in the current culture, leaves partner.Birthday as the caller set it,
                // and no error is raised.
                if (!string.IsNullOrWhiteSpace(birthday))
                {
                    if (DateTime.TryParse(birthday, out DateTime birthdayDate))
                    {
                        partner.Birthday = birthdayDate;
                    }
                }

                // The partner is imported together with exactly one contract, marked as default.
                // Other contract fields come straight from the arguments; null dates stay null.
                Client.Models.PartnerContract defaultPartnerContract = new Client.Models.PartnerContract
                {
                    Name = defaultContractName,
                    CurrencyCode = defaultContractCurr,
                    PriceType = defaultContractPriceType,
                    Percent = defaultContractDiscPercent,
                    DiscountCard = defaultContractDiscountCard,
                    ContractDate = defaultContractDate,
                    Description = defaultContractDescription,
                    IsDefault = true,
                    IsBonusCard = defaultContractIsBonusCard,
                    Bonus = defaultContractBonus,
                    ControlReceivables = defaultContractControlReceivables,
                    ReceivablesLimit = defaultContractReceivablesLimit,
                    BonusCardValidPeriodStart = defaultContractBCValidPeriodStart,
                    BonusCardValidPeriodEnd = defaultContractBCValidPeriodEnd,
                    BonusCardCanceled = defaultContractBCCanceled
                };

                // Replaces any contracts the caller put on the partner, so only the default
                // contract built above is sent.
                partner.PartnerContracts = new List<Client.Models.PartnerContract>() { defaultPartnerContract};

                // A blank settlement account leaves SettlementAccounts as the caller set it. A
                // non-blank one replaces that list with a single entry.
                if (!string.IsNullOrWhiteSpace(settlementAccount))
                {
                    partner.SettlementAccounts = new List<Client.Models.PartnerSettlementAccount>();
                    var splAcc = new Client.Models.PartnerSettlementAccount()
                    {
                        Account = settlementAccount
                    };

                    partner.SettlementAccounts.Add(splAcc);
                }

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(partner);

                // Reached only when the import did not throw.
                _lastErrorMessage ="";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }

        }



        /// <summary>
        /// Edits partners by code
        /// </summary>
        /// <param name="partner">partner</param>
        /// <param name="supplier">Is the partner supplier or not</param>
        /// <param name="customer">Is the partner customer or not</param>
        /// <param name="foreign">Is the partner foreign or not</param>
        /// <param name="birthday">partner birthday</param>
        /// <returns>True if partner is successfully edited, false otherwise</returns>
        public bool EditPartner(Client.Models.Partner partner, string supplier, string customer, string foreign, string birthday)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(supplier))
                {
                    partner.Supplier = Convert.ToBoolean(Convert.ToInt16(supplier));
                }

                if (!string.IsNullOrWhiteSpace(customer))
                {
                    partner.Customer = Convert.ToBoolean(Convert.ToInt16(customer));
                }

                if (!string.IsNullOrWhiteSpace(foreign))
                {
                    partner.Foreign = Convert.ToBoolean(Convert.ToInt16(foreign));
                }

                // Birthday follows the same lenient rule as in ImportPartner: unparsable text is
                // ignored without an error.
                if (!string.IsNullOrWhiteSpace(birthday))
                {
                    if(DateTime.TryParse(birthday, out DateTime birthdayDate))
                    {
                        partner.Birthday = birthdayDate;
                    }
                }

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                // The partner object is sent with whatever other fields the caller set, including
                // ones left at their defaults.
                oApiClient.ExchangeRoutes.Edit(partner);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary> 
        /// Edits partner code
        /// </summary>
        /// <param name="oldCode">partners code</param>
        /// <param name="newCode">partners code</param>
        /// <returns>True if partner is successfully edited, false otherwise</returns>
        public bool UpdatePartnerCode(string oldCode, string newCode)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.EditOnlyCode(oldCode, newCode);
                _lastErrorMessage = string.Empty;
                return true;
            }
            catch (Exception oException)
            {
                _lastErrorMessage = oException.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports contract to the database
        /// </summary>
        /// <param name="partnerCode">partner code</param>
        /// <param name="contractCode">contract code</param>
        /// <param name="currCode">currency code</param>
        /// <param name="priceType">price type</param>
        /// <param name="contractName">contract code</param>
        /// <param name="contractDate">contract date</param>
        /// <param name="description">description</param>
        /// <param name="discountCard">discount card</param>
        /// <param name="discountPercent">discount percent card</param>
        /// <param name="isBonusCard">is bonus card or not</param>
        /// <param name="bonus">bonus</param>
        /// <param name="point">point</param>
        /// <param name="controlReceivables">is indebtness controlled or not</param>
        /// <param name="receivablesLimit">maximum resivable amount</param>
        /// <param name="bonusCardValidPeriodStart">bonus card validation start date</param>
        /// <param name="bonusCardValidPeriodEnd">bonus card validation end date</param>
        /// <param name="bonusCardCanceled">is bonus card cancelled or not</param>
        /// <returns>True if contract is imported successfully, false otherwise</returns>
        public bool ImportContract(string partnerCode, string contractCode, string currCode, string priceType,
            string contractName, DateTime? contractDate, string description, string discountCard,
            decimal discountPercent, bool isBonusCard, decimal bonus, decimal point,
            bool controlReceivables, decimal receivablesLimit, DateTime? bonusCardValidPeriodStart, DateTime? bonusCardValidPeriodEnd, bool bonusCardCanceled)
        {
            try
            {
                var contract = new Client.Models.Contract()
                {
                    PartnerCode = partnerCode,
                    Code = contractCode,
                    Name = contractName,
                    PriceType = priceType,
                    Percent = discountPercent,
                    IsDefault = false,
                    CurrencyCode = currCode,
                    DiscountCard = discountCard,
                    IsBonusCard = isBonusCard,
                    Bonus = bonus,
                    Point = point,
                    ControlReceivables = controlReceivables,
                    ReceivablesLimit = receivablesLimit,
                    ContractDate = contractDate,
                    Description = description,
                    BonusCardValidPeriodStart = bonusCardValidPeriodStart,
                    BonusCardValidPeriodEnd = bonusCardValidPeriodEnd,
                    BonusCardCanceled = bonusCardCanceled
                };

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(contract);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Edits contract by code
        /// </summary>
        /// <param name="partnerCode">partner code</param>
        /// <param name="contractCode">contract code </param>
        /// <param name="currCode">currency code </param>
        /// <param name="priceType">Price Type </param>
        /// <param name="contractName">contract name</param>
        /// <param name="contractDate">contract date </param>
        /// <param name="description">description </param>
        /// <param name="discountCard">discount card </param>
        /// <param name="discountPercent">discount percent </param>
        /// <param name="isBonusCard">is bonus card</param>
        /// <param name="bonus">bonus </param>
        /// <param name="point">point</param>
        /// <param name="controlReceivables">is debtlimit control</param>
        /// <param name="receivablesLimit">debt limit amount </param>
        /// <param name="bonusCardValidPeriodStart">bonus card validation start date</param>
        /// <param name="bonusCardValidPeriodEnd">bonus card validation end date</param>
        /// <param name="bonusCardCanceled">is bonus card cancelled or not</param>
        /// <returns>True if contract successfully edited, false otherwise</returns>
        public bool EditContract(string partnerCode, string contractCode, string currCode, string priceType, string contractName,
                                DateTime? contractDate, string description, string discountCard, string discountPercent,
                                string isBonusCard, string bonus, string point, string controlReceivables, string receivablesLimit,
                                string bonusCardValidPeriodStart, string bonusCardValidPeriodEnd, string bonusCardCanceled)
        {
            try
            {
                var contract = new Client.Models.Contract()
                {
                    PartnerCode = partnerCode,
                    Code = contractCode,
                    Name = contractName,
                    PriceType = priceType,
                    CurrencyCode = currCode,
                    DiscountCard = discountCard,
                    ContractDate = contractDate,
                    Description = description
                };

                // The IsNullOrWhiteSpace check is redundant with TryParse, which also rejects
                // blank text. It is harmless and only makes the intent explicit.
                if (!string.IsNullOrWhiteSpace(discountPercent) && decimal.TryParse(discountPercent, out decimal percent))
                {
                    contract.Percent = percent;
                }

                // Flag rule: "0" gives false, any other integer gives true, and non-numeric text
                // throws and fails the call.
                if (!string.IsNullOrWhiteSpace(isBonusCard))
                {
                    contract.IsBonusCard = Convert.ToBoolean(Convert.ToInt16(isBonusCard));
                }

                if (!string.IsNullOrWhiteSpace(bonus) && decimal.TryParse(bonus, out decimal bonusAmount))
                {
                    contract.Bonus = bonusAmount;
                }

                if (!string.IsNullOrWhiteSpace(point) && decimal.TryParse(point, out decimal pointAmount))
                {
                    contract.Point = pointAmount;
                }

                if (!string.IsNullOrWhiteSpace(controlReceivables))
                {
                    contract.ControlReceivables = Convert.ToBoolean(Convert.ToInt16(controlReceivables));
                }

                if (!string.IsNullOrWhiteSpace(receivablesLimit) && decimal.TryParse(receivablesLimit, out decimal recLimitAmount))
                {
                    contract.ReceivablesLimit = recLimitAmount;
                }

                if (!string.IsNullOrWhiteSpace(bonusCardCanceled))
                {
                    contract.BonusCardCanceled = Convert.ToBoolean(Convert.ToInt16(bonusCardCanceled));
                }

                if (!string.IsNullOrWhiteSpace(bonusCardValidPeriodStart) && DateTime.TryParse(bonusCardValidPeriodStart, out DateTime bonCardValStartDate))
                {
                    contract.BonusCardValidPeriodStart = bonCardValStartDate;
                }

                if (!string.IsNullOrWhiteSpace(bonusCardValidPeriodEnd) && DateTime.TryParse(bonusCardValidPeriodEnd, out DateTime bonCardValEndDate))
                {
                    contract.BonusCardValidPeriodEnd = bonCardValEndDate;
                }

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Edit(contract);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports partner settlement account to the database
        /// </summary>
        /// <param name="partnerCode">partner code</param>
        /// <param name="accCode">account code</param>
        /// <param name="accName">account name</param>
        /// <param name="isDefault">is default</param>
        /// <returns>True if partner settlement account is</returns>
        public bool ImportPartSettlementAccount(string partnerCode, string accCode, string accName, bool isDefault)
        {
            try
            {
                Client.Models.Partner partner = new Client.Models.Partner() 
                { 
                    Code = partnerCode,
                    SettlementAccounts = new List<Client.Models.PartnerSettlementAccount>()
                };

                var partnerSettlementAccount = new Client.Models.PartnerSettlementAccount()
                {
                    Account = accCode,
                    IsDefault = isDefault
                };
                // A blank name leaves Name at the model's default rather than an empty string.
                if (!string.IsNullOrWhiteSpace(accName))
                {
                    partnerSettlementAccount.Name = accName;
                }
                partner.SettlementAccounts.Add(partnerSettlementAccount);

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.ImportSettlementAccount(partner);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.Goods CreateGood()
        {
            return new Client.Models.Goods();
        }

        /// <summary>
        /// Imports goods to the database
        /// </summary>
        /// <param name="good">goods</param>
        /// <param name="pluCode">PLU code</param>
        /// <param name="imagePath">goods image path</param>
        /// <returns>True if product is imported successfully, false otherwise</returns>
        public bool ImportGood(Client.Models.Goods good, string pluCode, string imagePath)
        {
            try
            {
                good.AltUnit = good.Unit;

                // In import, a blank PLU code is sent as null, clearing any value the caller put
                // on the model. A non-blank value must parse as an int, otherwise the call fails
                // with the resource message. Example: "0042" gives 42, "4.2" fails. Negative
                // numbers such as "-5" parse here and reach the server.
                if (string.IsNullOrWhiteSpace(pluCode))
                {
                    good.PLUCode = null;
                }
                else
                {
                    if (int.TryParse(pluCode, out int pluCodeNumber))
                    {
                        good.PLUCode = pluCodeNumber;
                    }
                    else
                    {
                        throw new Exception(Resources.PLUCodeNegetivValueErrorMessage);
                    }
                }

                // The image file is read fully into memory and sent base64-encoded, which grows it
                // by about a third. Example: a 3 MB picture becomes about 4 MB of text. A file
                // that cannot be opened fails the whole import through ReadFileToStream's message.
                if (!string.IsNullOrWhiteSpace(imagePath))
                {
                    good.Image = Convert.ToBase64String(ReadFileToByteArray(imagePath));
                }

                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(good);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Edits goods by code
        /// </summary>
        /// <param name="good">goods</param>
        /// <param name="vat">is goods with VAT</param>
        /// <param name="showInPriceList">is in price list</param>
        /// <param name="isWeight">is weight</param>
        /// <param name="minQTY">min QTY</param>
        /// <param name="maxQty">max QTY</param>
        /// <param name="extraPercent">extra Percent</param>
        /// <param name="bonus">bonus</param>
        /// <param name="point">point</param>
        /// <param name="coeff">coeff</param>
        /// <param name="discount">discount</param>
        /// <param name="barCode">bar code</param>
        /// <param name="ecoFeeRate">ECO fee rate</param>
        /// <param name="pluCode">PLU code</param>
        /// <param name="checkMarking">is checked for marking</param>
        /// <param name="labelCoeff">Label coefficient</param>
        /// <param name="imagePath">goods image path</param>
        /// <param name="ignoreBonus">is bonus ignored</param>
        /// <returns>True if product is successfully edited, false otherwise</returns>
        public bool EditGood(QuataVik.SME.Trade.AddIn.Client.Models.Goods good, 
            string vat, string showInPriceList, string isWeight, string minQTY, string maxQty,
            string extraPercent, string bonus, string point, string coeff, string discount, 
            string barCode, string ecoFeeRate, string pluCode, string checkMarking, string labelCoeff,
            string imagePath, string ignoreBonus = "")
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(vat))
                {
                    good.VAT = Convert.ToBoolean(Convert.ToInt16(vat));
                }

                if (!string.IsNullOrWhiteSpace(showInPriceList))
                {
                    good.ShowInPriceList = Convert.ToBoolean(Convert.ToInt16(showInPriceList));
                }

                if (!string.IsNullOrWhiteSpace(isWeight))
                {
                    good.IsWeight = Convert.ToBoolean(Convert.ToInt16(isWeight));
                }

                if (!string.IsNullOrWhiteSpace(checkMarking))
                {
                    good.CheckMarking = Convert.ToBoolean(Convert.ToInt16(checkMarking));
                }

                if (!string.IsNullOrWhiteSpace(labelCoeff) && decimal.TryParse(labelCoeff, out decimal lableCoef))
                {
                    good.LabelCoeff = lableCoef;
                }

                if (!string.IsNullOrWhiteSpace(minQTY) && decimal.TryParse(minQTY, out decimal minQty))
                {
                    good.MinQTY = minQty;
                }

                if (!string.IsNullOrWhiteSpace(maxQty) && decimal.TryParse(maxQty, out decimal maxQtyValue))
                {
                    good.MaxQTY = maxQtyValue;
                }

                if (!string.IsNullOrWhiteSpace(extraPercent) && decimal.TryParse(extraPercent, out decimal extraPrc))
                {
                    good.Extra = extraPrc;
                }

                if (!string.IsNullOrWhiteSpace(bonus) && decimal.TryParse(bonus, out decimal bonusValue))
                {
                    good.Bonus = bonusValue;
                }

                if (!string.IsNullOrWhiteSpace(point) && decimal.TryParse(point, out decimal pointValue))
                {
                    good.Point = pointValue;
                }

                if (!string.IsNullOrWhiteSpace(ignoreBonus))
                {
                    good.IgnoreBonus = Convert.ToBoolean(Convert.ToInt16(ignoreBonus));
                }

                if (!string.IsNullOrWhiteSpace(coeff) && decimal.TryParse(coeff, out decimal coeffValue))
                {
                    good.Coeff = coeffValue;
                }

                if (!string.IsNullOrWhiteSpace(discount) && decimal.TryParse(discount, out decimal discountValue))
                {
                    good.Discount = discountValue;
                }

                if (!string.IsNullOrWhiteSpace(ecoFeeRate) && decimal.TryParse(ecoFeeRate, out decimal ecoFree))
                {
                    good.EnvironmentalFeePercent = ecoFree;
                }
                if (!string.IsNullOrWhiteSpace(pluCode))
                {
                    if (int.TryParse(pluCode, out int pluCodeInt))
                    {
                        good.PLUCode = pluCodeInt;
                    }
                    else
                    {
                        // An unparsable PLU code fails the call with the resource message.
                        // Negative integers pass this check.
                        throw new ApiException(Resources.PLUCodeNegetivValueErrorMessage);
                    }
                }

                if (!string.IsNullOrWhiteSpace(imagePath))
                {
                    good.Image = Convert.ToBase64String(ReadFileToByteArray(imagePath));
                }
                // Unlike the other fields, BarCode is always assigned. A blank or null barCode
                // argument therefore overwrites whatever the caller set on the model.
                good.BarCode = barCode;
                TradeAddInClient oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Edit(good);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception oException)
            {
                _lastErrorMessage = oException.Message;
                return false;
            }
        }

        /// <summary>
        /// Edits material code
        /// </summary>
        /// <param name="oldCode">old material code</param>
        /// <param name="newCode">new material code</param>
        /// <returns>True if product is successfully edited, false otherwise</returns>
        public bool UpdateGoodCode(string oldCode, string newCode)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.GoodEditOnlyCode(oldCode, newCode);
                _lastErrorMessage = string.Empty;
                return true;
            }
            catch (Exception oException)
            {
                _lastErrorMessage = oException.Message;

                return false;
            }
        }

        /// <summary>
        /// Imports complects
        /// </summary>
        /// <param name="complectCode">complect code</param>
        /// <param name="partCode">part code</param>
        /// <param name="unitCode">unit code</param>
        /// <param name="qty">quantity</param>
        /// <param name="complectQty">complect quantity</param>
        /// <param name="summPart">recalc part summ</param>
        /// <param name="summ">recalc summ</param>
        /// <returns>True if complect is successfully imported, false otherwise</returns>
        public bool ImportComplects(string complectCode, string partCode, string unitCode, decimal qty, decimal complectQty, string summPart, string summ)
        {
            try
            {
                var complect = new Client.Models.ComplectPart()
                {
                    DestCode = complectCode,
                    SourceCode = partCode,
                    Unit = unitCode,
                    Quantity = qty,
                    ComplectQuantity = complectQty
                };

                if (!string.IsNullOrWhiteSpace(summPart))
                {
                    complect.SummPart = Convert.ToDecimal(summPart);
                }

                if (!string.IsNullOrWhiteSpace(summ))
                {
                    complect.Summ = Convert.ToDecimal(summ);
                }

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(complect);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports Quantity Units
        /// </summary>
        /// <param name="goodCode">goods code</param>
        /// <param name="unitCode">unit code</param>
        /// <param name="coef">coefficient</param>
        /// <param name="isAltUnit">is alt unit</param>
        /// <param name="imagePath">goods image path</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportQntUnits(string goodCode, string unitCode, decimal coef, bool isAltUnit, string imagePath)
        {
            try
            {
                var quantityUnit = new Client.Models.QuantityUnitPart()
                {
                    GoodsCode = goodCode,
                    Unit = unitCode,
                    Coef = coef,
                    IsAltUnit = isAltUnit
                };

                if (!string.IsNullOrWhiteSpace(imagePath))
                {
                    quantityUnit.Image = Convert.ToBase64String(ReadFileToByteArray(imagePath));
                }

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(quantityUnit);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Edits Quantity Unit
        /// </summary>
        /// <param name="goodCode">goods code</param>
        /// <param name="unitCode">unit code</param>
        /// <param name="coef">coefficient</param>
        /// <param name="isAltUnit">is alt unit</param>
        /// <param name="imagePath">goods image path</param>
        /// <returns>True if edited successfully, false otherwise</returns>
        public bool EditQntUnit(string goodCode, string unitCode, string coef, string isAltUnit, string imagePath)
        {
            try
            {
                var quantityUnit = new Client.Models.QuantityUnitPart()
                {
                    GoodsCode = goodCode,
                    Unit = unitCode
                };

                if (!string.IsNullOrWhiteSpace(coef) && decimal.TryParse(coef, out decimal coefficeient))
                {
                    quantityUnit.Coef = coefficeient;
                }

                if (!string.IsNullOrWhiteSpace(isAltUnit))
                {
                    quantityUnit.IsAltUnit = Convert.ToBoolean(Convert.ToInt16(isAltUnit));
                }

                if (!string.IsNullOrWhiteSpace(imagePath))
                {
                    quantityUnit.Image = Convert.ToBase64String(ReadFileToByteArray(imagePath));
                }

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Edit(quantityUnit);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports bar codes
        /// </summary>
        /// <param name="goodCode">goods code</param>
        /// <param name="unitCode">unit code</param>
        /// <param name="barCode">bar code</param>
        /// <returns>True if edited successfully, false otherwise</returns>
        public bool ImportBarCodes(string goodCode, string unitCode, string barCode)
        {
            try
            {
                var barC = new Client.Models.MTBarCode()
                {
                    GoodsCode = goodCode,
                    Unit = unitCode,
                    BarCode = barCode
                };

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(barC);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports goods to segment
        /// </summary>
        /// <param name="segmentCode">segment code</param>
        /// <param name="goodCode">goods code</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportAddGoodsToSegment(string segmentCode, string goodCode)
        {
            try
            {
                var goodBySegment = new Client.Models.GoodsBySegment()
                {
                    SegmentCode = segmentCode,
                    MTCode = goodCode
                };

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(goodBySegment);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports prices
        /// </summary>
        /// <param name="priceTypeCode">price type code</param>
        /// <param name="goodCode">goods code</param>
        /// <param name="unitCode">unit</param>
        /// <param name="priceDate">price date</param>
        /// <param name="currCode">currency code</param>
        /// <param name="price">price</param>
        /// <returns>True if imported sucessfully, false otherwise</returns>
        public bool ImportPrices(string priceTypeCode, string goodCode, string unitCode, DateTime priceDate, string currCode, decimal price)
        {
            try
            {
                var prices = new Client.Models.Prices()
                {
                    PriceType = priceTypeCode,
                    Code = goodCode,
                    Unit = unitCode,
                    Date = priceDate,
                    CurrencyCode = currCode,
                    Price = price
                };

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(prices);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Imports contragent's material
        /// </summary>
        /// <param name="partnerCode">partner code</param>
        /// <param name="type">type)"Material" for good table and "Service" for service table</param>
        /// <param name="partnerItemCode">partner material code</param>
        /// <param name="partnerItemName">contragent's material(or service) name </param>
        /// <param name="coeff">coefficient</param>
        /// <param name="partnerItemUnit">unit</param>
        /// <param name="internalItemCode">goods code</param>
        /// <param name="internalItemUnitCode">trade unit</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportPartnersMT(string partnerCode, string type, string partnerItemCode, string partnerItemName, string partnerItemUnit, decimal coeff, 
                                    string internalItemCode, string internalItemUnitCode)
        {
            try
            {
                var partnersMt = new Client.Models.PartnersMT()
                {
                    PartnerCode = partnerCode,
                    Type = type,
                    PartnerItemCode = partnerItemCode,
                    PartnerItemName = partnerItemName,
                    PartnerItemUnitName = partnerItemUnit,
                    Coeff = coeff,
                    ItemCode = internalItemCode,
                    ItemUnitCode = internalItemUnitCode
                };

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(partnersMt);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.CashIn CreateCashIn()
        {
            return new Client.Models.CashIn();
        }

        /// <summary>
        /// Imports CashInDoc document to the database
        /// </summary>
        /// <param name="cashIn">cash in document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportCashIn(QuataVik.SME.Trade.AddIn.Client.Models.CashIn cashIn)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(cashIn);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.CashOut CreateCashOut()
        {
            return new Client.Models.CashOut();
        }

        /// <summary>
        /// Imports CashOutDoc document to the database
        /// </summary>
        /// <param name="cashOut">cash out document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportCashOut(QuataVik.SME.Trade.AddIn.Client.Models.CashOut cashOut)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(cashOut);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.BankIn CreateBankIn()
        {
            return new Client.Models.BankIn();
        }

        /// <summary>
        /// Imports BankInDoc document to the database
        /// </summary>
        /// <param name="bankIn">bank in document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportBankIn(QuataVik.SME.Trade.AddIn.Client.Models.BankIn bankIn)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(bankIn);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.BankOut CreateBankOut()
        {
            return new Client.Models.BankOut();
        }

        /// <summary>
        /// Imports bankOut document to the database
        /// </summary>
        /// <param name="bankOut">bank out document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportBankOut(QuataVik.SME.Trade.AddIn.Client.Models.BankOut bankOut)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(bankOut);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.PartnerRemGroupCorrect CreatePartnerRemGroupCorrect()
        {
            return new Client.Models.PartnerRemGroupCorrect();
        }

        /// <summary>
        /// Imports partner remain group correction to the database
        /// </summary>
        /// <param name="partnerRemGroupCorrect">partner remain group correction document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportPartnerRemGroupCorrect(QuataVik.SME.Trade.AddIn.Client.Models.PartnerRemGroupCorrect partnerRemGroupCorrect)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(partnerRemGroupCorrect);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.BonusGroupCorrect CreateBonusGroupCorrect()
        {
            return new Client.Models.BonusGroupCorrect();
        }

        /// <summary>
        /// Imports bonus group correction to the database
        /// </summary>
        /// <param name="bonusGroupCorrect">bonus group correction document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportBonusGroupCorrect(QuataVik.SME.Trade.AddIn.Client.Models.BonusGroupCorrect bonusGroupCorrect)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(bonusGroupCorrect);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTMove CreateMTMove()
        {
            return new Client.Models.MTMove();
        }

        /// <summary>
        /// Imports MTMoveDoc document to the database
        /// </summary>
        /// <param name="mtMove">movement document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTMove(QuataVik.SME.Trade.AddIn.Client.Models.MTMove mtMove)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtMove);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.MTMoveWithConfirmation CreateMTMoveWithConfirmation()
        {
            return new Client.Models.MTMoveWithConfirmation();
        }

        /// <summary>
        /// Imports MTmovewithconfirmation document to the database
        /// </summary>
        /// <param name="mtMoveWithConfirmation">movement with confirmation document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTMoveWithConfirmation(QuataVik.SME.Trade.AddIn.Client.Models.MTMoveWithConfirmation mtMoveWithConfirmation)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtMoveWithConfirmation);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.MTMoveOrder CreateMTMoveOrder()
        {
            return new Client.Models.MTMoveOrder();
        }

        /// <summary>
        /// Imports MTMoveOrder document to the database
        /// </summary>
        /// <param name="mtMoveOrder">movement order document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTMoveOrder(QuataVik.SME.Trade.AddIn.Client.Models.MTMoveOrder mtMoveOrder)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtMoveOrder);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.MTExpense CreateMTExpense()
        {
            return new Client.Models.MTExpense();
        }

        /// <summary>
        /// Imports MTexpense document to the database
        /// </summary>
        /// <param name="mtExpense">expense document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTExpense(QuataVik.SME.Trade.AddIn.Client.Models.MTExpense mtExpense)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtExpense);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.PartnerRemMove CreatePartnerRemMove()
        {
            return new Client.Models.PartnerRemMove();
        }

        /// <summary>
        /// Imports PartnerRemMove document to the database
        /// </summary>
        /// <param name="partnerRemMove">partner remain movement document</param>
        /// <returns>True if succeed, false otherwise</returns>
        public bool ImportPartnerRemMove(QuataVik.SME.Trade.AddIn.Client.Models.PartnerRemMove partnerRemMove)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(partnerRemMove);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTReturnToSupplier CreateMTReturnToSupplier()
        {
            return new Client.Models.MTReturnToSupplier();
        }

        /// <summary>
        /// Imports MTReturnToSuppleirDoc to the database
        /// </summary>
        /// <param name="mtReturnToSupplier">return to supplier document</param>
        /// <returns>True if imported to the database successfully, false otherwise</returns>
        public bool ImportMTReturnToSupplier(QuataVik.SME.Trade.AddIn.Client.Models.MTReturnToSupplier mtReturnToSupplier)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtReturnToSupplier);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTIncome CreateMTIncome()
        {
            return new Client.Models.MTIncome();
        }

        /// <summary>
        /// Imports MTIncome document to the database
        /// </summary>
        /// <param name="mtIncome">delivery document</param>
        /// <param name="byPrice">Imports or not byprice unit cost</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTIncome(QuataVik.SME.Trade.AddIn.Client.Models.MTIncome mtIncome, bool byPrice)
        {
            // The byPrice option does not travel inside the document. It is serialized to JSON
            // with the shared options and passed as a separate parameter alongside the document,
            // so the parameter names come from JsonSerializerFactory.JsonOptions.
            try
            {
                var reqPars = new Client.Models.MTIncomeRequestParams()
                {
                    ByPrice = byPrice
                };

                string lParam = System.Text.Json.JsonSerializer.Serialize(reqPars, JsonSerializerFactory.JsonOptions);

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtIncome, lParam);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTIncomeImport CreateMTIncomeImport()
        {
            return new Client.Models.MTIncomeImport();
        }

        /// <summary>
        /// Imports MTIncomeImportDoc document to the database
        /// </summary>
        /// <param name="mtIncomeImport">import delivery document</param>
        /// <param name="byPrice">Imports or not by unit cost</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTIncomeImport(QuataVik.SME.Trade.AddIn.Client.Models.MTIncomeImport mtIncomeImport, bool byPrice)
        {
            // Same split as ImportMTIncome: byPrice goes to the server as a separate JSON
            // parameter, not as a document field.
            try
            {
                var reqPars = new Client.Models.MTIncomeImportRequestParams()
                {
                    ByPrice = byPrice
                };
                string lParam = System.Text.Json.JsonSerializer.Serialize(reqPars, JsonSerializerFactory.JsonOptions);

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtIncomeImport, lParam);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTIncomeRetail CreateMTIncomeRetail()
        {
            return new Client.Models.MTIncomeRetail();
        }

        /// <summary>
        /// Imports MTIncomeretailDoc document to the database
        /// </summary>
        /// <param name="mtIncomeRetail">retail delivery document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTIncomeRetail(QuataVik.SME.Trade.AddIn.Client.Models.MTIncomeRetail mtIncomeRetail)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtIncomeRetail);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Factory for the document imported by ImportMTIncomeRem below.
        /// </summary>
        public Client.Models.MTIncomeRem CreateMTIncomeRem()
        {
            return new Client.Models.MTIncomeRem();
        }

        public Client.Models.ReceivedService CreateReceivedService()
        {
            return new Client.Models.ReceivedService();
        }

        /// <summary>
        /// Imports ReceivedService document to the database
        /// </summary>
        /// <param name="receivedService">received service document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportReceivedService(QuataVik.SME.Trade.AddIn.Client.Models.ReceivedService receivedService)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(receivedService);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Imports delivery remain document to the database
        /// </summary>
        /// <param name="mtIncomeRem">delivery remain document</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTIncomeRem(QuataVik.SME.Trade.AddIn.Client.Models.MTIncomeRem mtIncomeRem)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtIncomeRem);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTInvoice CreateMTInvoice()
        {
            return new Client.Models.MTInvoice();
        }

        /// <summary>
        /// Imports MTInvoice document to the database
        /// </summary>
        /// <param name="mtInvoiceDoc">object mtInvoiceDoc</param>
        /// <param name="byPrice">default false</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTInvoice(QuataVik.SME.Trade.AddIn.Client.Models.MTInvoice mtInvoiceDoc, bool byPrice = false)
        {
            // byPrice defaults to false for COM callers that omit it. It is sent as a separate
            // JSON parameter, as in ImportMTIncome.
            try
            {
                var reqPars = new Client.Models.MTInvoiceRequestParams()
                {
                    ByPrice = byPrice
                };

                string lParam = System.Text.Json.JsonSerializer.Serialize(reqPars, JsonSerializerFactory.JsonOptions);

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtInvoiceDoc, lParam);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTInvoiceRetail CreateMTInvoiceRetail()
        {
            return new Client.Models.MTInvoiceRetail();
        }

        /// <summary>
        /// Imports MTInvoice document to the database
        /// </summary>
        /// <param name="mtInvoiceRetailDoc">object mtInvoiceRetailDoc</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTInvoiceRetail(QuataVik.SME.Trade.AddIn.Client.Models.MTInvoiceRetail mtInvoiceRetailDoc)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtInvoiceRetailDoc);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTBill CreateMTBill()
        {
            return new Client.Models.MTBill();
        }

        /// <summary>
        /// Imports MTBill document to the database
        /// </summary>
        /// <param name="mtBillDoc">object mtBill</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTBill(QuataVik.SME.Trade.AddIn.Client.Models.MTBill mtBillDoc)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtBillDoc);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTComplectation CreateMTComplectation()
        {
            return new Client.Models.MTComplectation();
        }

        /// <summary>
        /// Imports MTComplectation document to the database
        /// </summary>
        /// <param name="mtComplectation">object mtComplectation</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTComplectation(QuataVik.SME.Trade.AddIn.Client.Models.MTComplectation mtComplectation)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtComplectation);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTDecomplectation CreateMTDecomplectation()
        {
            return new Client.Models.MTDecomplectation();
        }

        /// <summary>
        /// Imports MTDecomplectation document to the database
        /// </summary>
        /// <param name="mtDecomplectation">object mtDecomplectation</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTDecomplectation(QuataVik.SME.Trade.AddIn.Client.Models.MTDecomplectation mtDecomplectation)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtDecomplectation);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.MTReturnFromCustomer CreateMTReturnFromCustomer()
        {
            return new Client.Models.MTReturnFromCustomer();
        }

        /// <summary>
        /// Imports MTReturnFromCustomer document to the database
        /// </summary>
        /// <param name="mtRetFromCustDoc">return document</param>
        /// <param name="baseDocType">base document type</param>
        /// <param name="baseDocDate">base document date</param>
        /// <param name="baseDocNum">base document number</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTReturnFromCustomer(QuataVik.SME.Trade.AddIn.Client.Models.MTReturnFromCustomer mtRetFromCustDoc,
            string baseDocType, string baseDocDate, string baseDocNum)
        {
            // The base document reference is passed as three strings, with the date kept as text,
            // and serialized into the request parameters. None of them is parsed or validated
            // here.
            try
            {
                var reqPars = new Client.Models.MTReturnFromCustomerRequestParams()
                {
                    BaseDocType = baseDocType,
                    BaseDocDate = baseDocDate,
                    BaseDocNum = baseDocNum
                };

                string lParam = System.Text.Json.JsonSerializer.Serialize(reqPars, JsonSerializerFactory.JsonOptions);

                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtRetFromCustDoc, lParam);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }

        public Client.Models.MTStockTaking CreateMTStockTaking()
        {
            return new Client.Models.MTStockTaking();
        }

        /// <summary>
        /// Imports MTStockTaking document to the database
        /// </summary>
        /// <param name="mtStockTakingDoc">object mtStockTakingDoc</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTStockTaking(QuataVik.SME.Trade.AddIn.Client.Models.MTStockTaking mtStockTakingDoc)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtStockTakingDoc);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        public Client.Models.MTStockTakingRetail CreateMTStockTakingRetail()
        {
            return new Client.Models.MTStockTakingRetail();
        }

        /// <summary>
        /// Imports MTStockTakingRetail document to the database
        /// </summary>
        /// <param name="mtStockTakingRetailDoc">object mtStockTakingRetailDoc</param>
        /// <returns>True if imported successfully, false otherwise</returns>
        public bool ImportMTStockTakingRetail(QuataVik.SME.Trade.AddIn.Client.Models.MTStockTakingRetail mtStockTakingRetailDoc)
        {
            try
            {
                var oApiClient = TradeSettings.CreateApiClient();
                oApiClient.ExchangeRoutes.Import(mtStockTakingRetailDoc);

                _lastErrorMessage = "";

                return true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Loads the whole file into memory. There is no size limit, so very large images are held
        /// twice for a short time: once in the stream copy and once in the returned array.
        /// </summary>
        public byte[] ReadFileToByteArray(string fileFullName)
        {
            byte[] result;
            using (var memoryStream = new System.IO.MemoryStream())
            {
                // The file stream is disposed before the array is taken, so the file is not held
                // open while the caller encodes the bytes.
                using (var stream = ReadFileToStream(fileFullName))
                {
                    stream.CopyTo(memoryStream);
                }

                result = memoryStream.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Reads file from file to stream
        /// </summary>
        /// <param name="fileFullName">full file name</param>
        /// <returns>stream</returns>
        public System.IO.Stream ReadFileToStream(string fileFullName)
        {
            try
            {
                return System.IO.File.OpenRead(fileFullName);
            }
            catch (Exception)
            {
                throw new Exception(string.Format(Core.AddIn.Resources.FileDoesNotExist, fileFullName));
            }
        }


        /// <summary>
        /// Joins the settings temp path and the folder name without adding a separator. Example:
        /// "C:\Temp\" gives "C:\Temp\ExcelAddin". The result is correct only when the settings path
        /// ends with a separator. No directory is created here.
        /// </summary>
        public string GetTempPath()
        {
            string path = Settings.GetTempPath();
            return $"{path}{ExcelAddInTempDirectoryName}";
        }

        #endregion
    }
}

#pragma warning restore 1591
