using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// A themed replacement for the WPF MessageBox. Every overload checks its enum arguments, plays
    /// the sound for the icon, picks an owner and shows the dialog modally.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// Displays a message box that has a message and returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the message to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user</returns>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Passing -1 for timeToLive means no time limit is given; the short overloads also use
            // Settings.ProgramName as the caption.
            return ShowCoreShow(messageBoxText, Settings.ProgramName, MessageBoxButton.OK,
                 MessageBoxImage.None, MessageBoxResult.None, null, -1, null);
        }

        /// <summary>
        /// Displays a message box that has a message and that 
        /// returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the text to display.</param>
        /// <param name="caption">Specifies the title bar caption to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user.</returns>
        /// 
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return ShowCoreShow(messageBoxText, caption, MessageBoxButton.OK,
                MessageBoxImage.None, MessageBoxResult.None, null, -1, null);
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, 
        /// and button; and that returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the text to display.</param>
        /// <param name="caption">Specifies the title bar caption to display.</param>
        /// <param name="button">Specifies the <see cref="MessageBoxButton"/> 
        /// to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user.</returns>
        /// 
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return ShowCoreShow(messageBoxText, caption, button,
                    MessageBoxImage.None, MessageBoxResult.None, null, -1, null);
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, 
        /// button and icon; and that accepts a default message box result 
        /// and returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the text to display.</param>
        /// <param name="caption">Specifies the title bar caption to display.</param>
        /// <param name="button">Specifies the <see cref="MessageBoxButton"/> 
        /// to display.</param>
        /// <param name="icon">Specifies the <see cref="MessageBoxImage"/> 
        /// to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user.</returns>
        /// 
        public static MessageBoxResult Show(string messageBoxText, string caption,
                                            MessageBoxButton button, MessageBoxImage icon)
        {
            return ShowCoreShow(messageBoxText, caption, button,
                icon, MessageBoxResult.None, null, -1, null);
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, button,
        /// and icon; and that accepts a default message box result and returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the text to display.</param>
        /// <param name="caption">Specifies the title bar caption to display.</param>
        /// <param name="button">Specifies the <see cref="MessageBoxButton"/> 
        /// to display.</param>
        /// <param name="icon">Specifies the <see cref="MessageBoxImage"/> 
        /// to display.</param>
        /// <param name="defaultResult">Specifies the default 
        /// <see cref="MessageBoxResult"/>.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user.</returns>
        /// 
        public static MessageBoxResult Show(string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return ShowCoreShow(messageBoxText, caption, button,
                icon, defaultResult, null, -1, null);
        }

        /// <summary>
        /// Displays a message box that has a message, title bar caption, button,
        /// and icon; and that accepts a default message box result, 
        /// owner window and returns a result.
        /// </summary>
        /// <param name="messageBoxText">Specifies the text to display.</param>
        /// <param name="caption">Specifies the title bar caption to display.</param>
        /// <param name="button">Specifies the <see cref="MessageBoxButton"/> 
        /// to display.</param>
        /// <param name="icon">Specifies the <see cref="MessageBoxImage"/> 
        /// to display.</param>
        /// <param name="defaultResult">Specifies the default 
        /// <see cref="MessageBoxResult"/>.</param>
        /// <param name="owner">Specifies the owner window.</param>
        /// <returns>A <see cref="MessageBoxResult"/> object that indicates 
        /// which button was clicked by the user.</returns>
        /// 
        public static MessageBoxResult Show(string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner)
        {
            return ShowCoreShow(messageBoxText, caption, button,
                icon, defaultResult, owner, -1, null);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption,
           MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, int timeToLive, string helpID = "")
        {
            return ShowCoreShow(messageBoxText, caption, button,
                icon, defaultResult, owner, timeToLive, helpID);
        }

        /// <summary>
        /// The override cursor is cleared during the modal loop so a wait cursor set by the caller
        /// does not cover the dialog, and is restored afterwards.
        /// </summary>
        public static MessageBoxResult Show(MessageBoxWindow messageBox)
        {
            System.Windows.Input.Cursor cursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = null;
            messageBox.ShowDialog();
            System.Windows.Input.Mouse.OverrideCursor = cursor;

            return messageBox.Result;
        }

        /// <summary>
        /// Builds a grouped warning window from the list and shows it through the cursor-safe Show
        /// above.
        /// </summary>
        public static MessageBoxResult Show(List<WarningModel> warnings, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, int timeToLive = -1, string helpID = "")
        {
            return Show(CreateMessageBoxWindow(warnings, caption, button, icon, defaultResult, owner, timeToLive, helpID));
        }

        /// <summary>
        /// Builds the window without showing it, so callers can adjust it before calling
        /// Show(MessageBoxWindow).
        /// </summary>
        public static MessageBoxWindow CreateMessageBoxWindow(string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, int timeToLive, string helpID = "", bool enableRememberTheAnswer = false)
        {
            // The checks run before any sound plays, so an invalid argument throws without an
            // audible side effect.
            if (!IsValidMessageBoxButton(button))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("button", (int)button, typeof(MessageBoxButton));
            }

            if (!IsValidMessageBoxImage(icon))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("icon", (int)icon, typeof(MessageBoxImage));
            }

            if (!IsValidMessageBoxResult(defaultResult))
            {
                throw new System.ComponentModel.InvalidEnumArgumentException("defaultResult", (int)defaultResult, typeof(MessageBoxResult));
            }

            // Hand is the same value as Error, Exclamation as Warning, and Asterisk as
            // Information, so each pair maps to one sound; None plays nothing.
            SystemSound sound = null;

            switch (icon)
            {
                case MessageBoxImage.Error:
                    sound = SystemSounds.Hand;
                    break;
                case MessageBoxImage.Question:
                    sound = SystemSounds.Question;
                    break;
                case MessageBoxImage.Exclamation:
                    sound = SystemSounds.Exclamation;
                    break;
                case MessageBoxImage.Information:
                    sound = SystemSounds.Asterisk;
                    break;
            }

            if (sound != null)
            {
                // Any failure to play the sound is swallowed so the message is still shown.
                try
                {
                    sound.Play();
                }
                catch (Exception)
                {
                }
            }

            MessageBoxWindow win = new MessageBoxWindow(messageBoxText, caption, button, icon, defaultResult, timeToLive, helpID, enableRememberTheAnswer);

            // With no explicit owner, the active application window is used; the window is never
            // made its own owner.
            if (owner == null)
            {
                Window topWindow = CalcOwner();
                if (topWindow != null && topWindow != win)
                {
                    win.Owner = topWindow;
                }
            }
            else
            {
                win.Owner = owner;
            }
            return win;
        }

        /// <summary>
        /// A single warning with no details is shown as plain text followed by the continue prompt.
        /// </summary>
        public static MessageBoxWindow CreateMessageBoxWindow(List<WarningModel> warnings, string caption,
           MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, int timeToLive = -1, string helpID = "", bool enableRememberTheAnswer = false)
        {
            // An empty list throws on warnings[0]; the list must not be null.
            if (warnings.Count == 1 && warnings[0].Details.Count == 0)
            {
                return CreateMessageBoxWindow(warnings[0].Message + "\r\n" + Common.Resources.AskContinue, caption, button, icon, defaultResult, owner, timeToLive, helpID, enableRememberTheAnswer);
            }
            var win = CreateMessageBoxWindow("", caption, button, icon, defaultResult, owner, timeToLive, helpID, enableRememberTheAnswer);

            win.ImageIcon.VerticalAlignment = VerticalAlignment.Top;

            win.MsgTextBlock.Visibility = Visibility.Collapsed;

            // Warnings with no details are sorted to the top. OrderByDescending is stable, so each
            // group keeps its input order, and the caller's list is left untouched.
            warnings = warnings.OrderByDescending(p => p.Details.Count == 0).ToList();
            for (int i = 0; i <= warnings.Count - 1; i++)
            {
                // Groups start collapsed and are disabled when they have no details, so only
                // warnings with details can be expanded.
                LayoutGroupExt layoutGroup = new LayoutGroupExt
                {
                    Margin = new Thickness(0, 0, 0, 10),
                    ScrollBars = DevExpress.Xpf.Core.ScrollBars.Auto,

                    IsCollapsible = true,
                    IsCollapsed = true,
                    IsEnabled = warnings[i].Details.Count > 0,

                    GroupBoxDisplayMode = DevExpress.Xpf.LayoutControl.GroupBoxDisplayMode.Header,
                    VerticalAlignment = VerticalAlignment.Top,
                    Orientation = System.Windows.Controls.Orientation.Vertical,
                    View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox,
                    Header = $"{i + 1}. {warnings[i].Message}"
                };

                MemoEditControl memo = new MemoEditControl()
                {
                    IsTextEditable = false,
                    AllowDefaultButton = false,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    ShowEditorButtons = false,
                    MaxHeight = 200,
                    ShowBorder = false,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                // Each detail becomes an indented, numbered line, such as "    1. detail \r\n",
                // with a trailing space before the line break.
                for (int j = 0; j <= warnings[i].Details.Count - 1; j++)
                {
                    memo.Text += $"    {j + 1}. {warnings[i].Details[j]} \r\n";
                }
                layoutGroup.Children.Add(memo);

                win.MsgTextBlockPanel.Children.Add(layoutGroup);

            }

            // The continue prompt always comes last, after every warning group.
            win.MsgTextBlockPanel.Children.Add(new System.Windows.Controls.TextBlock()
            {
                Text = Common.Resources.AskContinue
            });

            return win;
        }

        /// <summary>
        /// Mirrors CreateMessageBoxWindow but shows the dialog at once and never offers the
        /// remember-the-answer option.
        /// </summary>
        private static MessageBoxResult ShowCoreShow(string messageBoxText, string caption,
            MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, Window owner, int timeToLive, string helpID = "")
        {
            if (!IsValidMessageBoxButton(button))
            {
                throw new InvalidEnumArgumentException("button", (int)button, typeof(MessageBoxButton));
            }

            if (!IsValidMessageBoxImage(icon))
            {
                throw new InvalidEnumArgumentException("icon", (int)icon, typeof(MessageBoxImage));
            }

            if (!IsValidMessageBoxResult(defaultResult))
            {
                throw new InvalidEnumArgumentException("defaultResult", (int)defaultResult, typeof(MessageBoxResult));
            }

            SystemSound sound = null;

            switch (icon)
            {
                case MessageBoxImage.Error:
                    sound = SystemSounds.Hand;
                    break;
                case MessageBoxImage.Question:
                    sound = SystemSounds.Question;
                    break;
                case MessageBoxImage.Exclamation:
                    sound = SystemSounds.Exclamation;
                    break;
                case MessageBoxImage.Information:
                    sound = SystemSounds.Asterisk;
                    break;
            }

            if (sound != null)
            {
                try
                {
                    sound.Play();
                }
                catch (Exception)
                {
                }
            }
            MessageBoxWindow msgBox = new MessageBoxWindow(messageBoxText, caption, button, icon, defaultResult, timeToLive, helpID);

            if (owner == null)
            {
                Window topWindow = CalcOwner();
                if (topWindow != null)
                {
                    if (topWindow != msgBox)
                    {
                        msgBox.Owner = topWindow;
                    }
                }
            }
            else
            {
                msgBox.Owner = owner;
            }

            System.Windows.Input.Cursor cursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.OverrideCursor = null;
            msgBox.ShowDialog();
            System.Windows.Input.Mouse.OverrideCursor = cursor;
            return msgBox.Result;
        }

        /// <summary>
        /// Returns null when there is no Application or when called off the UI thread, and also
        /// when the application has no windows.
        /// </summary>
        internal static Window CalcOwner()
        {
            Window win = null;


            if (System.Windows.Application.Current != null && System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                // If several windows report active, the last one in enumeration order wins.
                foreach (var item in System.Windows.Application.Current.Windows)
                {
                    var wnd = (Window)item;
                    if (wnd.IsActive)
                    {
                        win = wnd;
                    }
                }
                // With no active window, the first window in Application.Current.Windows is used.
                if (win == null)
                {
                    if (System.Windows.Application.Current.Windows.Count > 0)
                    {
                        win = (Window)System.Windows.Application.Current.Windows[0];
                    }
                }
            }

            return win;
        }

        /// <summary>
        /// Accepts None, Hand, Question, Exclamation and Asterisk. The Error, Stop, Warning and
        /// Information aliases share these values and pass too.
        /// </summary>
        private static bool IsValidMessageBoxImage(MessageBoxImage value)
        {
            if (((value != MessageBoxImage.None) && (value != MessageBoxImage.Hand))
                && ((value != MessageBoxImage.Question) && (value != MessageBoxImage.Exclamation)))
            {
                return (value == MessageBoxImage.Asterisk);
            }

            return true;
        }

        /// <summary>
        /// OKCancel is rejected, so only OK, YesNo and YesNoCancel are allowed.
        /// </summary>
        private static bool IsValidMessageBoxButton(MessageBoxButton value)
        {
            if (((value != MessageBoxButton.OK) && (value != MessageBoxButton.YesNoCancel))
                && (value != MessageBoxButton.YesNo))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts None, OK, Cancel, Yes and No.
        /// </summary>
        private static bool IsValidMessageBoxResult(MessageBoxResult value)
        {
            if (((value != MessageBoxResult.OK) && (value != MessageBoxResult.Cancel))
                && (value != MessageBoxResult.Yes) && (value != MessageBoxResult.No))
            {
                return (value == MessageBoxResult.None);
            }

            return true;
        }
    }
}
