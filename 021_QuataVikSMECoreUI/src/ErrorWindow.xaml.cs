/*
 * Shows an exception in a dialog. The constructor takes the title and message from the optional
 * ExceptionInfo, falling back to the exception itself. For an ASException it picks an icon and
 * system sound from the Icon code and may use that exception's Title. Predefined exceptions and
 * REST exceptions hide the details area and the Save and Send buttons; otherwise GetMessage fills
 * the details text. Save writes that text to a file, and Send opens it in a mailto link.
 * Ctrl+comma closes the window.
 */
namespace QuataVik.SME.Core.UI;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Error;
using DevExpress.Xpf.Core;

using Microsoft.Win32;
using CommonResources = QuataVik.SME.Common.Resources;

/// <summary>
/// Interaction logic for ErrorWindow.xaml
/// </summary>
public partial class ErrorWindow
{
    public ErrorWindow(Exception ex, bool showDetails = false, ExceptionInfo exceptionInfo = null)
    {
        InitializeComponent();
        // Replacing a null argument with an empty ExceptionInfo lets the rest of the class read
        // its members without null checks.
        ExceptionInfo = exceptionInfo ?? new ExceptionInfo();
        Title = string.IsNullOrWhiteSpace(ExceptionInfo.Title) ? CommonResources.ErrorWord : ExceptionInfo.Title;
        // A message from ExceptionInfo wins; ex.Message is used only when that message is null, so
        // ex must not be null.
        MsgTextBlock.Text = ExceptionInfo.Message ?? ex.Message;
        MsgTextBlock.Foreground = Settings.GetForegroundBrush();
        LabelSave.Content = CommonResources.Save;
        LabelSend.Content = CommonResources.Send;
        LabelOk.Content = "Ok";
        FontFamily = Settings.FontFamily;
        FontSize = Settings.GetFontSize();

        Window owner = MessageBox.CalcOwner();

        // WPF throws if a window is made its own owner, so the owner is set only when it is a
        // different window.
        if (owner != null && !ReferenceEquals(owner, this)) Owner = owner;

        // Exceptions that are not ASException keep this Exclamation sound and the window's own
        // icon.
        SystemSound systemSound = SystemSounds.Exclamation;

        bool isPredefined = false;
        if (ex is ASException)
        {
            isPredefined = true;
            var icon = string.Empty;

            // A non-empty ASException title replaces the title set from ExceptionInfo.
            if (!string.IsNullOrEmpty(((ASException)ex).Title)) Title = ((ASException)ex).Title;

            // The codes are the numeric MessageBoxImage values. Any other code, including the
            // default -1, gets the error icon but keeps the Exclamation sound.
            switch (((ASException)ex).Icon)
            {
            case 16: //MessageBoxImage.Stop:
                systemSound = SystemSounds.Hand;
                icon = "error_32.svg";
                break;
            case 32: //MessageBoxImage.Question:
                systemSound = SystemSounds.Question;
                icon = "question_32.svg";
                break;
            case 48: //MessageBoxImage.Warning:
                systemSound = SystemSounds.Exclamation;
                icon = "warning_32.svg";
                break;
            case 64: //MessageBoxImage.Information:
                systemSound = SystemSounds.Asterisk;
                icon = "information_32.svg";
                break;
            default:
                icon = "error_32.svg";
                break;
            }

            ImageIcon.Source = ImageService.GetImage(icon);
        }

        // && binds tighter than ||, so details are hidden when the error is an ASException and
        // showDetails is false, or whenever IsRestException is set. With IsRestException true,
        // showDetails=true still hides them.
        if (isPredefined && !showDetails || ExceptionInfo.IsRestException)
        {
            DetailsExpander.Visibility = Visibility.Collapsed;
            SaveButton.Visibility = Visibility.Collapsed;
            SendButton.Visibility = Visibility.Collapsed;
        }
        else
        {
            DetailsExpander.Header = CommonResources.Details;
            TextBoxDetails.Text = GetMessage(ex);
        }

        ImageOK.Source = ImageService.GetImage("accept_16.svg");
        ImageSave.Source = ImageService.GetImage("save_16.svg");
        ImageSend.Source = ImageService.GetImage("send_mail_16.svg");

        PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(ErrorWindow_PreviewKeyDown).Handler);
        if (systemSound != null)
        {
            // A failure to play the sound is ignored so that it cannot stop the dialog from
            // opening.
            try
            {
                systemSound.Play();
            }
            catch (Exception)
            {
                ;
            }
        }
    }

    private void ErrorWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Modifiers must be exactly Control, so Ctrl+Shift+comma does not close the window.
        if (e.Key == System.Windows.Input.Key.OemComma &&
            System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
        {
            e.Handled = true;
            Close();
        }
    }

    private ExceptionInfo ExceptionInfo { get; set; }

    /// <summary>
    /// Builds the details text in three parts: each ErrorDetail with a separator line, then the
    /// stack trace from ExceptionInfo, then ex.ToString(), which includes the type, message, inner
    /// exceptions and stack trace.
    /// </summary>
    private string GetMessage(Exception ex)
    {
        StringBuilder sb = new StringBuilder();
        //Message
        if (ExceptionInfo.Details != null)
        {
            foreach (var detail in ExceptionInfo.Details)
            {
                sb.AppendLine($"Number: {detail.Number}");
                sb.AppendLine($"Message: {detail.Message}");
                sb.AppendLine("===================================================");
            }
        }

        //StackTrace
        if (ExceptionInfo.StackTrace != null)
        {
            sb.AppendLine($"StackTrace: {ExceptionInfo.StackTrace}");
            sb.AppendLine("===================================================");
        }

        sb.AppendLine($"Exception: {ex}");
        return sb.ToString();
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // The suggested name uses month, day, hour and minute, for example Error_0314_0905.
            SaveFileDialog dlg = new()
            {
                FileName = "Error_" + DateTime.Now.ToString("MMdd_HHmm"),
                DefaultExt = ".txt",
                Filter = "Text documents (.txt)|*.txt"
            };
            var result = dlg.ShowDialog();
            // ShowDialog returns bool?; the cast treats the result as set. Any error while saving
            // is ignored.
            if ((bool)result) // Test result.
                File.WriteAllText(dlg.FileName, TextBoxDetails.Text);
        }
        catch (Exception)
        {
        }
    }

    private void SendButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var to = "support@vendor.example";
            var subject = $"Exception description";
            var body = TextBoxDetails.Text;
            // The body is percent-encoded so that line breaks, '&' and '?' in the details do not
            // break the mailto query. The subject is inserted as it is.
            body = Uri.EscapeDataString(body);
            // UseShellExecute must be true for the shell to open a mailto URI with the default
            // mail handler; .NET Core defaults it to false.
            ProcessStartInfo sInfo = new ProcessStartInfo($"mailto:{to}?subject={subject}&body={body}")
                                     {
                                         UseShellExecute = true
                                     };
            using (var process = System.Diagnostics.Process.Start(sInfo))
            {
            }
        }
        catch (Exception)
        {
        }
    }

    private async void DetailsExpander_Expanded(object sender, RoutedEventArgs e)
    {
        // After a short wait for the expander to open, the width is changed and restored, which
        // makes the window run a new layout pass.
        await Task.Delay(50);
        var window = System.Windows.Window.GetWindow(this);
        if (window != null)
        {
            window.Width += 1;
            window.Width -= 1;
        }
    }
}

/// <summary>
/// Optional overrides for ErrorWindow: a null Message falls back to the exception's message, a
/// blank Title falls back to the generic error word, Details and StackTrace feed the details text,
/// and IsRestException hides details.
/// </summary>
public class ExceptionInfo
{
    public string Title { get; set; }
    public string Message { get; set; }
    public string StackTrace { get; set; }
    public List<ErrorDetail> Details { get; set; }
    public bool IsRestException { get; set; }
}
