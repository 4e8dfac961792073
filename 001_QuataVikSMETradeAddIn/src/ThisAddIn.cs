using System;
using System.Windows.Forms;
using System.IO;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Permissions;
using Microsoft.Office.Tools;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using System.Reflection;
using System.Collections.Generic;
using QuataVik.SME.Core.AddIn;

namespace QuataVik.SME.Trade.AddIn
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public sealed class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        private Dictionary<string, bool> CheckedFiles;

        protected override object RequestComAddInAutomationService()
        {
            if (TradeSettings.Connector == null)
            {
                TradeSettings.Connector = new TradeExcelConnector();
            }
            return TradeSettings.Connector;
        }

        protected override Office.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new AddInRibbon();
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            int ind = 0;
            Settings.SystemType = Settings.SystemTypes.Trade;
            TradeSettings.ExcelApplication = this.Application;

            AppDomain.CurrentDomain.AssemblyResolve += BinAssemblyResolver;

            if (Convert.ToDecimal(TradeSettings.ExcelApplication.Version) > 12)
            {
                Excel.AddIns2 addIns = TradeSettings.ExcelApplication.AddIns2;
                bool Found = false;

                foreach (Excel.AddIn item in addIns)
                {
                    if (item.Name.ToUpper().EndsWith("AsTradeCloudAddIn.xla".ToUpper()))
                    {
                        Found = true;
                        break;
                    }
                }

                if (!Found)
                {
                    if (TradeSettings.ExcelApplication.Workbooks.Count == 0)
                    {
                        TradeSettings.ExcelApplication.Workbooks.Add();
                        ind = TradeSettings.ExcelApplication.Workbooks.Count;
                    }

                    TradeSettings.AddInPath = AppDomain.CurrentDomain.BaseDirectory + "AsTradeCloudAddIn.XLA";
                    addIns.Add(TradeSettings.AddInPath, Type.Missing);
                    TradeSettings.ExcelApplication.AddIns["AsTradeCloudAddIn"].Installed = true;
                    if (ind > 0)
                        ((Excel.Workbook)TradeSettings.ExcelApplication.Workbooks[ind]).Close(Type.Missing, Type.Missing, Type.Missing);
                }
            }
            else
            {
                try
                {
                    string UserAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\AddIns";
                    string srcFile = AppDomain.CurrentDomain.BaseDirectory + "AsTradeCloudAddIn.XLA";
                    string dstFile = UserAppDataFolder + @"\AsTradeCloudAddIn.xla";

                    TradeSettings.AddInPath = dstFile;

                    bool needInstall = !File.Exists(dstFile);

                    File.Copy(srcFile,
                        dstFile,
                        true);

                    if (needInstall)
                    {
                        TradeSettings.ExcelApplication.AddIns["AsTradeCloudAddIn"].Installed = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public Assembly BinAssemblyResolver(object sender, ResolveEventArgs args)
        {
            if (CheckedFiles == null)
            {
                CheckedFiles = new Dictionary<string, bool>();
            }
            string curAssemblyName = args.Name.Split(new char[] { ',' })[0];

            if (CheckedFiles.ContainsKey(curAssemblyName))
            {
                if (CheckedFiles[curAssemblyName] == false)
                {
                    // same file checked. Just return.
                    return null;
                }
            }

            string assemblyPath = Path.Combine(@AppDomain.CurrentDomain.BaseDirectory, @"Bin");
            string assemblyFileName = curAssemblyName + ".dll";

            string fullAssemblyFileName = Path.Combine(@assemblyPath, assemblyFileName);
            if (File.Exists(fullAssemblyFileName))
            {
                Assembly MyAssembly = Assembly.LoadFrom(fullAssemblyFileName);
                CheckedFiles[curAssemblyName] = true;
                return MyAssembly;
            }
            CheckedFiles.Add(curAssemblyName, false);
            return null;
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            Settings.IsLoggedIn = false;
        }

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        internal Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        internal Microsoft.Office.Interop.Excel.Application Application;

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private object missing = Type.Missing;

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            this.Application = base.GetHostItem<Microsoft.Office.Interop.Excel.Application>(typeof(Microsoft.Office.Interop.Excel.Application), "Application");
            Globals.ThisAddIn = this;

            System.Windows.Forms.Application.EnableVisualStyles();

            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (this.DataHost == null)
                return;
            if (this.DataHost.IsCacheInitialized)
                this.DataHost.FillCachedData((object)this);
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void InitializeData()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [DebuggerNonUserCode]
        private void BindToData()
        {
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching((object)this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching((object)this, MemberName);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached((object)this, MemberName);
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void BeginInitialization()
        {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.VstoSmartTags.BeginInit();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void EndInitialization()
        {
            this.VstoSmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void InitializeControls()
        {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection((System.IServiceProvider)null, (IHostItemProvider)null, "CustomTaskPanes", "CustomTaskPanes", (object)this);
            this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection((System.IServiceProvider)null, (IHostItemProvider)null, "VstoSmartTags", "VstoSmartTags", (object)this);
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private void InitializeComponents()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill((object)this, MemberName);
        }

        [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        protected override void OnShutdown()
        {
            ((System.IDisposable)this.VstoSmartTags).Dispose();
            ((System.IDisposable)this.CustomTaskPanes).Dispose();
            base.OnShutdown();
        }
    }
}
