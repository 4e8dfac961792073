/*
 * Counts live instances per runtime type. Register adds one for an object's exact type and
 * UnRegister subtracts one, both on a static dictionary guarded by a lock. GetInfoText lists each
 * type whose count is not zero. The window shows that list when it loads, on a button press, after
 * a forced garbage collection, and every second through a DispatcherTimer. The timer is created in
 * Loaded and stopped in Closing.
 */
namespace QuataVik.SME.Core.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Threading;

using DevExpress.Xpf.Core;

/// <summary>
/// Interaction logic for FinalizeTracer.xaml
/// </summary>
public partial class FinalizeTracer
{
    public FinalizeTracer()
    {
        InitializeComponent();
        Closing += new CancelEventHandler(new SafeEventHandler<CancelEventArgs>(FinalizeTracer_Closing).Handler);
        Loaded += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(FinalizeTracer_Loaded).Handler);

        QuataVik.SME.Core.UI.Helpers.ASFontHelper.SetFontSettings(this);
    }

    public static void Register(object obj)
    {
        var type = obj.GetType();
        lock (_info)
        {
            int cnt;
            // The first object of a type adds an entry with count 1; later ones increment it.
            if (_info.TryGetValue(type, out cnt))
                _info[type] = cnt + 1;
            else
                _info.Add(type, 1);
        }
    }

    public static void UnRegister(object obj)
    {
        var type = obj.GetType();
        lock (_info)
        {
            int cnt;
            // Types that were never registered are ignored. Calling UnRegister more often than
            // Register drives the count below zero, and GetInfoText then lists the negative value.
            if (_info.TryGetValue(type, out cnt))
                _info[type] = cnt - 1;
        }
    }

    public static string GetInfoText()
    {
        var sb = new StringBuilder();
        lock (_info)
        {
            foreach (var keyValue in _info)
            {
                // Types that have dropped back to 0 are skipped but stay in the dictionary.
                if (keyValue.Value == 0)
                    continue;
                sb.Append(keyValue.Key.Name);
                sb.Append(" - ");
                sb.AppendLine(keyValue.Value.ToString());
            }
        }

        return sb.ToString();
    }

    public static void ShowWindow()
    {
        var w = new FinalizeTracer();
        w.Owner = Settings.HostingEnvironment;
        w.Show();
    }

    private static readonly Dictionary<Type, int> _info = new Dictionary<Type, int>();
    private DispatcherTimer _timer;

    private void ShowInfo_Click(object sender, RoutedEventArgs e)
    {
        InfoTB.Text = GetInfoText();
    }

    private void CallAllFinalize_Click(object sender, RoutedEventArgs e)
    {
        // The second collection reclaims objects whose finalizers ran during
        // WaitForPendingFinalizers, so the counts are read after a full cleanup.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        InfoTB.Text = GetInfoText();
    }

    private void FinalizeTracer_Closing(object sender, CancelEventArgs e)
    {
        _timer.Stop();
    }

    private void FinalizeTracer_Loaded(object sender, RoutedEventArgs e)
    {
        InfoTB.Text = GetInfoText();

        // This DispatcherTimer constructor starts the timer immediately, ticking once a second on
        // the window's dispatcher.
        _timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 1), DispatcherPriority.Normal,
            new EventHandler(new SafeEventHandler<EventArgs>(TimerEventHandler).Handler), Dispatcher);
    }

    private void TimerEventHandler(object sender, EventArgs e)
    {
        InfoTB.Text = GetInfoText();
    }
}
