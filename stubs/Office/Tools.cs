// Stand-in for the Office tools runtime (Microsoft.Office.Tools), which is not served: the base
// class Excel's add-in loader starts, and the host side of that loader, so a short example can do
// Excel's part: create the add-in, start it, load its ribbon, click a ribbon button, take its
// automation object and shut it down.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }
}

namespace Microsoft.Office.Tools
{
    public interface IHostItemProvider
    {
    }

    /// <summary>
    /// The data cache of a document; the add-in host here keeps none, so AddInBase.DataHost is null.
    /// </summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    public class Factory
    {
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            => new CustomTaskPaneCollection();

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            => new SmartTagCollection();
    }

    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    /// <summary>
    /// What the host hands to an add-in: here only the Excel application it runs in.
    /// </summary>
    public class HostServices : IServiceProvider
    {
        private readonly Interop.Excel.Application _application;
        public HostServices(Interop.Excel.Application application) { _application = application; }
        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(_application) ? _application : null;
    }

    public abstract class AddInBase
    {
        private readonly IServiceProvider _serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            _serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected ICachedDataHost DataHost => null;

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual object RequestComAddInAutomationService() => null;
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() => null;

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        protected T GetHostItem<T>(Type primaryType, string primaryCookie) => (T)_serviceProvider.GetService(primaryType);

        protected void BeginInit() { }
        protected void EndInit() { }

        // The host side: what Excel's loader does with the add-in.

        private object _automationObject;

        /// <summary>
        /// Connects the add-in: initializes it, takes its automation object (what workbook code
        /// calls) and raises Startup.
        /// </summary>
        public void Start()
        {
            Initialize();
            _automationObject = RequestComAddInAutomationService();
            FinishInitialization();
            InitializeDataBindings();
        }

        public object GetAutomationObject() => _automationObject;

        /// <summary>
        /// Asks the add-in for its ribbon markup and calls the markup's onLoad callback.
        /// </summary>
        public Ribbon LoadRibbon(string ribbonId = "Microsoft.Excel.Workbook")
        {
            IRibbonExtensibility extensibility = CreateRibbonExtensibilityObject();
            string markup = extensibility?.GetCustomUI(ribbonId);
            if (markup == null)
                return null;
            var ribbon = new Ribbon(extensibility, XDocument.Parse(markup));
            string onLoad = (string)ribbon.Markup.Root.Attribute("onLoad");
            if (onLoad != null)
                ribbon.Invoke(onLoad, ribbon);
            return ribbon;
        }

        public void Stop() => OnShutdown();
    }

    /// <summary>
    /// A loaded ribbon: the parsed markup and the object whose callbacks it names.
    /// </summary>
    public class Ribbon : IRibbonUI
    {
        private readonly object _callbacks;

        internal Ribbon(object callbacks, XDocument markup)
        {
            _callbacks = callbacks;
            Markup = markup;
        }

        public XDocument Markup { get; }

        /// <summary>
        /// Clicks the control with this id: calls its onAction callback with the control.
        /// </summary>
        public void Click(string controlId)
        {
            XElement control = Markup.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == controlId)
                ?? throw new ArgumentException("No ribbon control " + controlId);
            Invoke((string)control.Attribute("onAction"), new RibbonControl());
        }

        internal void Invoke(string callback, object argument)
        {
            MethodInfo method = _callbacks.GetType().GetMethod(callback) ?? throw new MissingMethodException(_callbacks.GetType().Name, callback);
            try
            {
                method.Invoke(_callbacks, new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private class RibbonControl : IRibbonControl
        {
        }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory : Factory
    {
    }
}
