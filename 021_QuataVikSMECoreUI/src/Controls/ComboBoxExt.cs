/*
 * A standard WPF combo box that moves keyboard focus to the next element when Enter is pressed.
 * Its ControlVisibility property reads and writes the visibility of its parent, which must be a
 * Control.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Контрол ComboBoxExt
    /// </summary>
    public class ComboBoxExt : ComboBox
    {

        /// <summary>
        /// Конструктор
        /// </summary>
        public ComboBoxExt()
            : base()
        {
            this.KeyDown += PopupCalcEditExt_KeyDown;
        }

        private void PopupCalcEditExt_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Видимость контрола
        /// </summary>
        public Visibility ControlVisibility
        {
            get
            {
                // This shows or hides the parent, not this combo box; a parent that is not a
                // Control fails the cast.
                return ((Control)Parent).Visibility;
            }
            set
            {
                ((Control)Parent).Visibility = value;
            }
        }
    }
}
