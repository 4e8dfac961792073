/*
 * Shows a themed modal dialog that stands in for the standard message box. The constructor sets
 * the title, icon, text and visible buttons from the MessageBoxButton value, and can add a help
 * button and a remember-the-answer checkbox. For YesNo and YesNoCancel with a positive timeToLive,
 * a DispatcherTimer counts down on the default button's label and then clicks that button. Each
 * click handler stops the timer, stores Result and sets DialogResult to close the window. Closing
 * cancels a Yes/No dialog while Result is still None, so its close box is hidden after load. On
 * first activation the default button gets focus and any override cursor is cleared, then restored
 * as a wait cursor on close.
 */
namespace QuataVik.SME.Core.UI;

using System.Windows;
using System.Media;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils.Themes;
using DevExpress.Utils;
using DevExpress.Mvvm.Native;
using QuataVik.SME.Common;

/// <summary>
/// Окно сообщения приложения
/// </summary>
public partial class MessageBoxWindow : ThemedWindow
{
    /// <summary>
    /// The caller's default choice: it picks which button gets focus on first activation and which
    /// button the countdown clicks.
    /// </summary>
    private readonly MessageBoxResult _defaultResult;
    private readonly System.Windows.MessageBoxButton _button;
    private readonly DispatcherTimer _timer;
    private readonly DateTime _timerStart;
    /// <summary>
    /// Countdown length in seconds; set only when the timer is created.
    /// </summary>
    private readonly int _timeToLive;
    /// <summary>
    /// These three fields are set only when a countdown runs; the old label text keeps the plain
    /// caption so each tick can rebuild it with a new remaining-seconds suffix.
    /// </summary>
    private readonly Button _defaultButton;
    private readonly Label _defaultButtonLabel;
    private readonly string _defaultButtonLabelOld;
    
    private readonly string _helpID;

    /// <summary>
    /// Starts as None and is set by the button handlers; Closing reads it to decide whether the
    /// window may close, and callers read it to learn which button was chosen.
    /// </summary>
    public MessageBoxResult Result { get; set; }

    public bool RememberTheAnswerChecked
    {
        get
        {
            return ButtonRememberTheAnswer.IsChecked.GetValueOrDefault();
        }
    }

    private bool _firstActivation = true;
    /// <summary>
    /// Becomes false once Activated has removed an override cursor, telling Closing to put a wait
    /// cursor back.
    /// </summary>
    private bool _isMouseOverrideCursorNothing = true;

    public MessageBoxWindow(string messageBoxText, string caption, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon,
        MessageBoxResult defaultResult, int timeToLive, string helpID = "", bool enableRememberTheAnswer = false)
    {
        this.InitializeComponent();
        FontFamily = Settings.FontFamily;
        FontSize = Settings.GetFontSize();

        // A blank caption falls back to the program name only when a hosting environment exists;
        // otherwise the caption is used as given.
        if (string.IsNullOrWhiteSpace(caption) && (Settings.HostingEnvironment != null))
        {
            Title = Settings.ProgramName;
        }
        else
        {
            Title = caption;
        }

        if (enableRememberTheAnswer)
        {
            RememberTheAnswerPanel.Visibility = Visibility.Visible;
            LabelRememberTheAnswer.Content = Common.Resources.RememberTheAnswer;
        }

        InitImageSource(icon);

        Foreground = Settings.GetForegroundBrush();

        MsgTextBlock.Text = messageBoxText;

        // In OK mode the OK button is both default and cancel, so Enter and Esc both choose it;
        // any other value hides OK and shows Yes and No, keeping Cancel only for YesNoCancel.
        if (button == MessageBoxButton.OK)
        {
            YesButton.Visibility = Visibility.Collapsed;
            NoButton.Visibility = Visibility.Collapsed;
            CancelButton.Visibility = Visibility.Collapsed;
            OkButton.IsDefault = true;
            OkButton.IsCancel = true;
            LabelOk.Content = "Ok";
        }
        else
        {
            OkButton.Visibility = Visibility.Collapsed;
            if (button != MessageBoxButton.YesNoCancel)
            {
                CancelButton.Visibility = Visibility.Collapsed;
            }
            LabelNo.Content = Common.Resources.No;
            LabelYes.Content = Common.Resources.Yes;
            LabelCancel.Content = Common.Resources.Cancel;
        }
        _defaultResult = defaultResult;
        _button = button;
        Result = MessageBoxResult.None;
        _helpID = helpID;

        ImageOK.Source = ImageService.GetImage("accept_16.svg");
        ImageYes.Source = ImageService.GetImage("accept_16.svg");
        ImageNo.Source = ImageService.GetImage("cancel_16.svg");
        ImageCancel.Source = ImageService.GetImage("cancel_true_16.svg");
        ImageHelp.Source = ImageService.GetImage("help_16.svg");

        if (string.IsNullOrWhiteSpace(_helpID))
        {
            HelpButton.Visibility = Visibility.Collapsed;
        }
        else
        {
            LabelHelp.Content = Common.Resources.Help;
        }

        // A default result other than Yes or No, None included, makes Cancel the button the
        // countdown targets.
        if (button == MessageBoxButton.YesNoCancel || button == MessageBoxButton.YesNo)
        {
            if (timeToLive > 0)
            {
                if (defaultResult == MessageBoxResult.Yes)
                {
                    _defaultButton = YesButton;
                    _defaultButtonLabel = LabelYes;
                    _defaultButtonLabelOld = Common.Resources.Yes;
                }
                else if (defaultResult == MessageBoxResult.No)
                {
                    _defaultButton = NoButton;
                    _defaultButtonLabel = LabelNo;
                    _defaultButtonLabelOld = Common.Resources.No;
                }
                else
                {
                    _defaultButton = CancelButton;
                    _defaultButtonLabel = LabelCancel;
                    _defaultButtonLabelOld = Common.Resources.Cancel;
                }
                _timer = new DispatcherTimer();
                // The tick recomputes elapsed time from _timerStart instead of counting ticks, so
                // the shown seconds do not drift if ticks arrive late.
                _timer.Interval = TimeSpan.FromMilliseconds(10);
                _timeToLive = timeToLive;
                _timerStart = DateTime.Now;
                // With timeToLive 5 and a Yes default, the label starts as the Yes caption
                // followed by " (5)".
                _defaultButtonLabel.Content = _defaultButtonLabelOld + " (" + timeToLive.ToString() + ")";
                _timer.Start();
                _timer.Tick += new SafeEventHandler<EventArgs>(Timer_Tick).Handler;
            }
        }

        Loaded += new SafeEventHandler<RoutedEventArgs>(MessageBoxWindow_Loaded).Handler;
        Activated += new SafeEventHandler<EventArgs>(MessageBoxWindow_Activated).Handler;
        Closing += new SafeEventHandler<System.ComponentModel.CancelEventArgs>(MessageBoxWindow_Closing).Handler;
        PreviewKeyDown += new SafeEventHandler<System.Windows.Input.KeyEventArgs>(MessageBoxWindow_PreviewKeyDown).Handler;
    }

    /// <summary>
    /// Question uses a 48 px image and the others 32 px; None shares the information image, and any
    /// other value leaves ImageIcon unchanged.
    /// </summary>
    private void InitImageSource(System.Windows.MessageBoxImage icon)
    {
        string icon_file_name = string.Empty;

        switch (icon)
        {
            case System.Windows.MessageBoxImage.Question:
                icon_file_name = "question_48.svg";
                break;
            case System.Windows.MessageBoxImage.Warning:
                icon_file_name = "warning_32.svg";
                break;
            case System.Windows.MessageBoxImage.Information:
            case System.Windows.MessageBoxImage.None:
                icon_file_name = "information_32.svg";
                break;
            case System.Windows.MessageBoxImage.Error:
                icon_file_name = "error_32.svg";
                break;

            default:
                break;
        }

        if (!string.IsNullOrWhiteSpace(icon_file_name))
        {
            ImageIcon.Source = ImageService.GetImage(icon_file_name);
        }
    }

    private void MessageBoxWindow_Loaded(object sender, RoutedEventArgs e)
    {
        if (_button == MessageBoxButton.YesNoCancel || _button == MessageBoxButton.YesNo)
        {
            // Deferred through BeginInvoke so the control box change runs after loading finishes;
            // Yes/No dialogs cannot be closed without a choice, so the close box is removed.
            Dispatcher.BeginInvoke(new Action(HideCloseButton));
        }
    }

    private void HideCloseButton()
    {
        ControlBoxButtonSet = ControlBoxButtons.None;
    }

    private void MessageBoxWindow_Activated(object sender, EventArgs e)
    {
        // Runs only once, so focus is not pulled back to the default button each time the window
        // is reactivated.
        if (_firstActivation)
        {
            if (_button == MessageBoxButton.YesNoCancel || _button == MessageBoxButton.YesNo)
            {
                if (_defaultResult == MessageBoxResult.Yes)
                {
                    YesButton.Focus();
                }
                else if (_defaultResult == MessageBoxResult.No)
                {
                    NoButton.Focus();
                }
                else if (_defaultResult == MessageBoxResult.Cancel)
                {
                    CancelButton.Focus();
                }
                else
                {
                    // A default of None or OK in a Yes/No dialog focuses Yes.
                    YesButton.Focus();
                }
            }
            else
            {
                OkButton.Focus();
            }
            _firstActivation = false;

            // Clears a cursor such as a wait cursor set by the caller so the dialog shows a normal
            // pointer; the flag records that it must be restored.
            if (Mouse.OverrideCursor != null)
            {
                Mouse.OverrideCursor = null;
                _isMouseOverrideCursorNothing = false;

            }
        }
    }

    /// <summary>
    /// The four click handlers share one pattern: stop a running countdown so it cannot click
    /// another button later, record the choice, then set DialogResult to true, which closes the
    /// window; callers tell the choices apart through Result, since DialogResult is always true.
    /// </summary>
    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        if (!(_timer is null) && _timer.IsEnabled)
        {
            _timer.Stop();
        }
        Result = MessageBoxResult.OK;
        base.DialogResult = true;
    }
    private void NoButton_Click(object sender, RoutedEventArgs e)
    {
        if (!(_timer is null) && _timer.IsEnabled)
        {
            _timer.Stop();
        }
        Result = MessageBoxResult.No;
        base.DialogResult = true;
    }
    private void YesButton_Click(object sender, RoutedEventArgs e)
    {
        if (!(_timer is null) && _timer.IsEnabled)
        {
            _timer.Stop();
        }
        Result = MessageBoxResult.Yes;
        base.DialogResult = true;
    }
    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        if (!(_timer is null) && _timer.IsEnabled)
        {
            _timer.Stop();
        }
        Result = MessageBoxResult.Cancel;
        base.DialogResult = true;
    }

    private void MessageBoxWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (!(_timer is null) && _timer.IsEnabled)
        {
            _timer.Stop();
        }

        // For Yes/No dialogs, closing without a chosen button is cancelled, which also covers
        // Ctrl+F4; other dialogs closed without a click receive a non-None Result here.
        if (_button == MessageBoxButton.YesNoCancel || _button == MessageBoxButton.YesNo)
        {
            if (Result == MessageBoxResult.None)
            {
                e.Cancel = true;
                return;
            }
        }
        else
        {
            if (Result == MessageBoxResult.None)
            {
                Result = _defaultResult;
                Result = MessageBoxResult.No;
            }
        }

        // Puts a wait cursor back only when Activated removed an override cursor.
        if (!_isMouseOverrideCursorNothing)
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }
    }

    /// <summary>
    /// Elapsed seconds are rounded to the nearest whole number. With timeToLive 3: 0.4 s gives 0
    /// and shows (3), 1.6 s gives 2 and shows (1), and a rounded 3 shows the plain caption. From
    /// 3.5 s the value is 4, so the timer stops and a Click is raised on the default button, which
    /// runs its handler as a real click would.
    /// </summary>
    private void Timer_Tick(object sender, EventArgs e)
    {
        int timerValue = Convert.ToInt32((DateTime.Now - _timerStart).TotalSeconds);
        if (timerValue < _timeToLive)
        {
            _defaultButtonLabel.Content = _defaultButtonLabelOld + " (" + (_timeToLive - timerValue).ToString() + ")";
        }
        else if (timerValue == _timeToLive)
        {
            _defaultButtonLabel.Content = _defaultButtonLabelOld;
        }
        else
        {
            _timer.Stop();
            _defaultButton.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }
    }

    private void MessageBoxWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Ctrl+F4 goes through Close, so the Closing rules still apply.
        if (e.Key == System.Windows.Input.Key.F4 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
        {
            e.Handled = true;
            Close();
        }
        // F1 is always marked handled, but help opens only when a help ID was given.
        if (e.Key == System.Windows.Input.Key.F1)
        {
            e.Handled = true;
            if (!string.IsNullOrWhiteSpace(_helpID))
            {
                Settings.HostingEnvironment.ShowHelp(_helpID);
            }
        }
    }

    private void HelpButton_Click(object sender, RoutedEventArgs e)
    {
        // The help button is visible only when the help ID is non-blank, as set in the
        // constructor.
        Settings.HostingEnvironment.ShowHelp(_helpID);
    }
}
