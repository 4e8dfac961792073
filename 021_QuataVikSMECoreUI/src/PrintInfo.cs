/*
 * Holds one report's print options and persists them in the current user's registry, in a subkey
 * under Settings.RegistryKey and "Print Settings" named after the report kind, or "Default" when
 * the kind is blank. The constructor loads the values straight away. Callers then change
 * properties and call StoreSettings to write them back to the same subkey. When the subkey does
 * not exist, hard-coded defaults are used. The company-name and grid-line flags are resolved
 * separately, after the main read.
 */
namespace QuataVik.SME.Core.UI
{
    using System;
    using System.Linq;
    using Microsoft.Win32;

    public class PrintInfo
    {
        /// <summary>
        /// Selects the registry subkey for both loading and StoreSettings; an empty or whitespace
        /// value maps to "Default".
        /// </summary>
        private string _repKind;
        private string _orientation;
        private float _marginLeft;
        private float _marginRight;
        private float _marginTop;
        private float _marginBottom;
        private bool _printDate;
        private bool _printPageNumbers;
        private bool _fitToPage;
        private bool _printFilterCondition;
        private string _printHeader;
        private bool _enablePageBreaks;
        private bool _printASInfo;
        private bool _printCompanyName;
        private bool _showLines;
        private int _scalePercent;

        public PrintInfo(string reportName = "")
        {
            this._repKind = reportName;
            this.GetConfigurationSettings(this._repKind);
        }

        public string PaperOrientation
        {
            get => this._orientation;
            set => this._orientation = value;
        }

        public float MarginLeft
        {
            get => this._marginLeft;
            set => this._marginLeft = value;
        }

        public float MarginRight
        {
            get => this._marginRight;
            set => this._marginRight = value;
        }

        public float MarginTop
        {
            get => this._marginTop;
            set => this._marginTop = value;
        }

        public float MarginBottom
        {
            get => this._marginBottom;
            set => this._marginBottom = value;
        }

        public bool PrintDate
        {
            get => this._printDate;
            set => this._printDate = value;
        }

        public bool PrintPageNumbers
        {
            get => this._printPageNumbers;
            set => this._printPageNumbers = value;
        }

        public bool FitToPage
        {
            get => this._fitToPage;
            set => this._fitToPage = value;
        }

        public bool PrintFilterCondition
        {
            get => this._printFilterCondition;
            set => this._printFilterCondition = value;
        }

        public string PrintHeader
        {
            get => this._printHeader;
            set => this._printHeader = value;
        }

        public bool EnablePageBreaks
        {
            get => this._enablePageBreaks;
            set => this._enablePageBreaks = value;
        }

        public bool PrintASInfo
        {
            get => this._printASInfo;
            set => this._printASInfo = value;
        }

        public bool PrintCompanyName
        {
            get => this._printCompanyName;
            set => this._printCompanyName = value;
        }

        public bool ShowLines
        {
            get => this._showLines;
            set => this._showLines = value;
        }

        public int ScalePercent
        {
            get => this._scalePercent;
            set => this._scalePercent = value;
        }

        /// <summary>
        /// Fills every option from the report's subkey, or from defaults when it is absent, and
        /// then resolves PrintCompanyName and ShowLines in the two blocks at the end.
        /// </summary>
        private void GetConfigurationSettings(string reportKind)
        {
            var key = Registry.CurrentUser;
            // OpenSubKey opens the key read-only and returns null when it does not exist, which is
            // the case the first branch handles.
            var subkey = key.OpenSubKey($"{Settings.RegistryKey}\\{"Print Settings"}\\{(string.IsNullOrWhiteSpace(reportKind) ? "Default" : reportKind)}");

            if (subkey == null)
            {
                this.PaperOrientation = "Portrait";
                this.MarginLeft = Convert.ToSingle(0.5);
                this.MarginRight = Convert.ToSingle(0.5);
                this.MarginTop = Convert.ToSingle(0.5);
                this.MarginBottom = Convert.ToSingle(0.5);
                this.PrintHeader = "DoNotPrint";
                this.PrintDate = false;
                this.PrintPageNumbers = false;
                this.PrintFilterCondition = false;
                this.FitToPage = true;
                this.EnablePageBreaks = false;
                this.ScalePercent = 100;
                // PrintASInfo is only assigned for the blank kind; for a named report it keeps the
                // field default, false.
                if (string.IsNullOrWhiteSpace(reportKind))
                {
                    this.PrintASInfo = true;
                }
            }
            else
            {
                this._repKind = reportKind;
                // A value missing from an existing subkey gives the Convert result for null: an
                // empty string, 0 or false. A partial subkey therefore yields margins of 0 and a
                // ScalePercent of 0 rather than the defaults of 0.5 and 100.
                this.PaperOrientation = Convert.ToString(subkey.GetValue("PaperOrientation"));
                this.MarginLeft = Convert.ToSingle(subkey.GetValue("PaperMarginsLeft"));
                this.MarginRight = Convert.ToSingle(subkey.GetValue("PaperMarginsRight"));
                this.MarginTop = Convert.ToSingle(subkey.GetValue("PaperMarginsTop"));
                this.MarginBottom = Convert.ToSingle(subkey.GetValue("PaperMarginsBottom"));
                this.PrintHeader = Convert.ToString(subkey.GetValue("PrintHeader"));
                this.PrintDate = Convert.ToBoolean(subkey.GetValue("PrintDate"));
                this.PrintPageNumbers = Convert.ToBoolean(subkey.GetValue("PrintPageNumbers"));
                this.PrintFilterCondition = Convert.ToBoolean(subkey.GetValue("PrintFilterCondition"));
                this.FitToPage = Convert.ToBoolean(subkey.GetValue("PrintFitToPage"));
                this.EnablePageBreaks = Convert.ToBoolean(subkey.GetValue("PrintEnablePageBreaks"));
                this.ScalePercent = Convert.ToInt32(subkey.GetValue("ScalePercent"));
                // PrintSystemName is read only for the blank kind, matching StoreSettings, which
                // writes it only in that case.
                if (string.IsNullOrWhiteSpace(reportKind))
                {
                    if (!subkey.GetValueNames().Contains("PrintSystemName"))
                    {
                        this.PrintASInfo = true;
                    }
                    else
                    {
                        this.PrintASInfo = Convert.ToBoolean(subkey.GetValue("PrintSystemName"));
                    }

                    // Whatever ShowLines is set to here is assigned again by the block that starts
                    // at the ShowGridLines check further down.
                    if (!subkey.GetValueNames().Contains("ShowGridLines"))
                    {
                        this.ShowLines = false;
                    }
                    else
                    {
                        this.ShowLines = Convert.ToBoolean(subkey.GetValue("ShowGridLines"));
                    }
                }
            }

            var key1 = Registry.CurrentUser;
            // Handle on the Default subkey, used as the fallback source for the two flags below;
            // when reportKind is blank, this is the same path as subkey.
            var subkey1 = key1.OpenSubKey($"{Settings.RegistryKey}\\{"Print Settings"}\\{"Default"}");

            // The report subkey's own PrintCompanyName wins when present. Otherwise only the blank
            // kind consults Default, and every other case gives false. For example, a kind of
            // "Invoices" without the value gets false even if Default stores true.
            if (subkey == null || !subkey.GetValueNames().Contains("PrintCompanyName"))
            {
                if (string.IsNullOrWhiteSpace(reportKind))
                {
                    if (subkey1 != null && subkey1.GetValueNames().Contains("PrintCompanyName"))
                    {
                        this.PrintCompanyName = Convert.ToBoolean(subkey1.GetValue("PrintCompanyName"));
                    }
                    else
                    {
                        this.PrintCompanyName = false;
                    }
                }
                else
                {
                    this.PrintCompanyName = false;
                }
            }
            else if (subkey != null)
            {
                this.PrintCompanyName = Convert.ToBoolean(subkey.GetValue("PrintCompanyName"));
            }
            else
            {
                this.PrintCompanyName = false;
            }

            // ShowLines follows the same precedence as PrintCompanyName, using the ShowGridLines
            // value.
            if (subkey == null || !subkey.GetValueNames().Contains("ShowGridLines"))
            {
                if (string.IsNullOrWhiteSpace(reportKind))
                {
                    if (subkey1 != null && subkey1.GetValueNames().Contains("ShowGridLines"))
                    {
                        this.ShowLines = Convert.ToBoolean(subkey1.GetValue("ShowGridLines"));
                    }
                    else
                    {
                        this.ShowLines = false;
                    }
                }
                else
                {
                    this.ShowLines = false;
                }
            }
            else if (subkey != null)
            {
                this.ShowLines = Convert.ToBoolean(subkey.GetValue("ShowGridLines"));
            }
            else
            {
                this.ShowLines = false;
            }
        }

        /// <summary>
        /// CreateSubKey opens or creates the subkey for _repKind with write access. SetValue stores
        /// the int ScalePercent as a DWORD and the float and bool values as their string forms,
        /// which the Convert calls in GetConfigurationSettings parse back.
        /// </summary>
        public void StoreSettings()
        {
            var key = Registry.CurrentUser;
            var subkey = key.CreateSubKey($"{Settings.RegistryKey}\\{"Print Settings"}\\{(string.IsNullOrWhiteSpace(this._repKind) ? "Default" : this._repKind)}");
            try
            {
                subkey.SetValue("PaperOrientation", this.PaperOrientation);
                subkey.SetValue("PaperMarginsLeft", this.MarginLeft);
                subkey.SetValue("PaperMarginsRight", this.MarginRight);
                subkey.SetValue("PaperMarginsTop", this.MarginTop);
                subkey.SetValue("PaperMarginsBottom", this.MarginBottom);
                subkey.SetValue("PrintHeader", this.PrintHeader);
                subkey.SetValue("PrintDate", this.PrintDate);
                subkey.SetValue("PrintPageNumbers", this.PrintPageNumbers);
                subkey.SetValue("PrintFilterCondition", this.PrintFilterCondition);
                subkey.SetValue("PrintFitToPage", this.FitToPage);
                subkey.SetValue("PrintEnablePageBreaks", this.EnablePageBreaks);
                subkey.SetValue("ScalePercent", this.ScalePercent);
                // PrintSystemName is written only for the blank kind, so named reports never get
                // this value.
                if (string.IsNullOrWhiteSpace(this._repKind))
                {
                    subkey.SetValue("PrintSystemName", this.PrintASInfo);
                }

                subkey.SetValue("PrintCompanyName", this.PrintCompanyName);
                subkey.SetValue("ShowGridLines", this.ShowLines);
            }
            finally
            {
                // The handle is released even when a SetValue call throws; the null-conditional
                // call covers a null return from CreateSubKey.
                subkey?.Dispose();
            }
        }
    }
}
