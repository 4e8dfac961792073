/*
 * Lazily creates a DevExpress NotificationService for in-app or Windows toast notifications, and
 * brings the main window forward when a Windows toast is clicked. Both service properties read and
 * fill the one static field, so whichever getter runs first decides the configuration that both
 * then return. Registration of the COM activator and shortcut happens only when no shortcut for
 * the program name exists.
 */
using QuataVik.SME.Core.UI.StandartWindow;
using DevExpress.Data;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Grid;
using System.Runtime.InteropServices;
using System.Windows;

namespace QuataVik.SME.Core.UI;
public class ToastNotificationService
{

    static DevExpress.Mvvm.UI.NotificationService _notificationService;
    public static DevExpress.Mvvm.UI.NotificationService ProgramNotificationService
    {
        get
        {
            // In-app notification shown bottom right, using the CustomNotificationTemplate
            // resource from Settings.GenericResources.
            if (_notificationService == null)
                _notificationService = new NotificationService()
                {
                    PredefinedNotificationTemplate = NotificationTemplate.ShortHeaderAndLongText,
                    PredefinedNotificationDuration = PredefinedNotificationDuration.Default,
                    CustomNotificationPosition = NotificationPosition.BottomRight,
                    CustomNotificationTemplate = (DataTemplate)Settings.GenericResources["CustomNotificationTemplate"],
                    UseWin8NotificationsIfAvailable = false
                };
            return _notificationService;
        }
    }


    public static DevExpress.Mvvm.UI.NotificationService WindowsNotificationService
    {
        get
        {
            // Windows toast with long duration, clicks routed to WindowsNotificationActivator, and
            // the program name as both application name and id.
            if (_notificationService == null)
                _notificationService = new NotificationService()
                {
                    ApplicationIconPath = Settings.AppIconPath,
                    PredefinedNotificationTemplate = NotificationTemplate.LongHeaderAndShortText,
                    PredefinedNotificationDuration = PredefinedNotificationDuration.Long,
                    UseWin8NotificationsIfAvailable = true,
                    ApplicationActivator = typeof(WindowsNotificationActivator),
                    CreateApplicationShortcut = false,
                    ApplicationName = Settings.ProgramName,
                    ApplicationId = Settings.ProgramName
                };
            return _notificationService;
        }
    }

    /// <summary>
    /// COM-visible with a fixed class id, so Windows can create it when a toast is clicked.
    /// </summary>
    [ComVisible(true)]
    [Guid("91E68953-4F1A-42C1-8144-1DFCADED3318")]
    public class WindowsNotificationActivator : ToastNotificationActivator
    {
        public override void OnActivate(string arguments, Dictionary<string, string> data)
        {
            // Queues the work on the application's dispatcher, since MainWindow may only be
            // touched from the thread that owns it.
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                WindowsActivator();
            });
        }
    }

    internal static void WindowsActivator()
    {
        Application.Current.MainWindow.Activate();
        // A minimized window comes back maximized, not at its previous size.
        if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
            Application.Current.MainWindow.WindowState = WindowState.Maximized;
    }

    public static void RegisterWindowsNotificationActivator()
    {
        //register Activator
        if (!ShellHelper.IsApplicationShortcutExist(Settings.ProgramName))
        {
            ShellHelper.RegisterComServer(typeof(WindowsNotificationActivator));
            ShellHelper.TryCreateShortcut(Settings.ProgramName, Settings.ProgramName, null, typeof(WindowsNotificationActivator));
        }
            
    }
}
