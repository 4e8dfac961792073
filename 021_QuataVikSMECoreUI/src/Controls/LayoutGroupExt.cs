/*
 * Makes layout groups build a group box that toggles between normal and maximized when the area
 * around its maximize button is clicked.
 */
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Core.UI.Controls
{
    public class LayoutGroupExt : LayoutGroup
    {
        protected override GroupBox CreateGroupBox()
        {
            return new GroupBoxExt();
        }

        public class GroupBoxExt : GroupBox
        {
            private FrameworkElement _titleElement;

            /// <summary>
            /// Does nothing, not even the base call, unless the maximize or minimize element is
            /// visible. The handler is detached from the old title element before the template is
            /// reapplied, so repeated calls do not stack handlers.
            /// </summary>
            public override void OnApplyTemplate()
            {
                if (MaximizeElementVisibility == Visibility.Visible || MinimizeElementVisibility == Visibility.Visible)
                {
                    if (_titleElement != null)
                    {
                        _titleElement.MouseLeftButtonDown -= OnTitleElementMouseLeftButtonDown;
                    }
                    base.OnApplyTemplate();
                    // The title element is the nearest LayoutGroup ancestor of the
                    // "MaximizeElement" template part, and it may be null.
                    _titleElement = LayoutHelper.FindParentObject<LayoutGroup>(GetTemplateChild("MaximizeElement"));
                    if (_titleElement != null)
                    {
                        _titleElement.MouseLeftButtonDown += OnTitleElementMouseLeftButtonDown;
                    }
                }
            }

            private void OnTitleElementMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                // Any state other than Normal, including Minimized, returns to Normal; Normal goes
                // to Maximized.
                State = ((State != GroupBoxState.Normal) ? GroupBoxState.Normal : GroupBoxState.Maximized);
            }
        }
    }
}
