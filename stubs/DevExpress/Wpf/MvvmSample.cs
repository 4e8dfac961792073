// Stand-in for DevExpress.Xpf.Core.MvvmSample (not served), the module navigation 013's metro
// navigation screens stand on: a root that holds module descriptions (a view model type and its
// view type), shows one module at a time and keeps persistent modules alive between visits.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace DevExpress.Xpf.Core.MvvmSample
{
    /// <summary>A module the root can show: the view model type and the view that shows it.</summary>
    public class ModuleDescription
    {
        public Type ModuleType { get; set; }
        public Type ViewType { get; set; }
    }

    /// <summary>
    /// A view model the root shows. InitializeCommands runs while the module is constructed, before
    /// the root is known; the commands it makes look the root up when they run.
    /// </summary>
    public abstract class Module : ObservableObject
    {
        protected Module() => InitializeCommands();

        /// <summary>A persistent module is created once and shown again on later visits.</summary>
        public bool IsPersistentModule { get; set; }

        internal MvvmRoot Root { get; set; }

        protected virtual void InitializeCommands() { }
    }

    /// <summary>A module that can send the root to other modules and knows which one is shown.</summary>
    public abstract class MainModule : Module
    {
        public Module CurrentModule { get; internal set; }

        public ICommand CreateShowModuleCommand<T>() where T : Module => new RelayCommand(() => Root?.ShowModule(typeof(T)));
    }

    /// <summary>The base of the views the root shows; the module is the view's DataContext.</summary>
    public class ModuleView : UserControl { }

    /// <summary>
    /// Holds the module descriptions. The first module added between BeginInit and EndInit is shown
    /// when EndInit runs; modules added later are only registered for navigation.
    /// </summary>
    public class MvvmRoot : ContentControl
    {
        private readonly Dictionary<Type, Module> _persistentModules = new Dictionary<Type, Module>();
        private int _countAtBeginInit = -1;

        public ObservableCollection<ModuleDescription> Modules { get; } = new ObservableCollection<ModuleDescription>();

        /// <summary>The first main module the root showed; it follows which module is current.</summary>
        public MainModule MainModule { get; private set; }

        public override void BeginInit()
        {
            base.BeginInit();
            _countAtBeginInit = Modules.Count;
        }

        public override void EndInit()
        {
            base.EndInit();
            var start = _countAtBeginInit;
            _countAtBeginInit = -1;
            if (start >= 0 && Modules.Count > start && Content == null)
            {
                ShowModule(Modules[start].ModuleType);
            }
        }

        /// <summary>Shows the module of the given type in its view; a type with no description shows nothing.</summary>
        internal void ShowModule(Type moduleType)
        {
            var description = Modules.FirstOrDefault(m => m.ModuleType == moduleType);
            if (description == null) return;

            if (!_persistentModules.TryGetValue(moduleType, out var module))
            {
                module = (Module)Activator.CreateInstance(moduleType);
                module.Root = this;
                if (module.IsPersistentModule) _persistentModules[moduleType] = module;
            }

            MainModule ??= module as MainModule;
            var view = (FrameworkElement)Activator.CreateInstance(description.ViewType);
            view.DataContext = module;
            Content = view;
            if (MainModule != null) MainModule.CurrentModule = module;
        }
    }
}
