/*
 * A DevExpress check editor that moves keyboard focus to the next element when Enter is pressed.
 * Under the Windows 11 theme setting it shrinks its box to 16 by 16. Its ControlVisibility
 * property reads and writes the visibility of its parent rather than its own.
 */
using QuataVik.SME.Common;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Расширение CheckEdit
    /// </summary>
    public class CheckEditExt : CheckEdit
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public CheckEditExt()
            : base()
        {
            this.KeyDown += CheckEditExt_KeyDown;
            // The size is applied only here in the constructor, so changing the theme setting
            // later does not resize existing instances.
            if (Settings.IsWin11Theme)
            {
                this.CheckBoxWidth = 16;
                this.CheckBoxHeight = 16;
            }
        }

        /// <summary>
        /// Видимость контрола
        /// </summary>
        public Visibility ControlVisibility
        {
            get
            {
                // Parent is cast to Control, so this getter and setter need the editor to sit
                // directly inside a Control; any other parent type fails the cast.
                return ((Control)Parent).Visibility;
            }
            set
            {
                ((Control)Parent).Visibility = value;
            }
        }

        private void CheckEditExt_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
