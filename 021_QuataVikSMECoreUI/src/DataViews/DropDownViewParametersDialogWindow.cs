/*
 * Adds a parameter dialog for a drop-down view on top of DialogWindow. The constructor picks the
 * owner window and routes the window's Closed, PreviewKeyDown and WindowValidation events through
 * SafeEventHandler wrappers to the handlers below. ShowDialog runs the base modal loop and calls
 * the overridable ApplyParams only when the user confirms. Subclasses hook in by overriding
 * ApplyParams and DialogValidation.
 */
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Xpf.LayoutControl;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.DataViews
{
    public abstract class DropDownViewParametersDialogWindow : DialogWindow
    {
        IDropDownView idv;
        Dictionary<string, DataViewDefinition> dvds;
        public bool AlwaysUseDataViewDefinition { get; set; }
        Button optionsButton;

        public DropDownViewParametersDialogWindow(IDropDownView idv, Window owner = null)
            : base(null)
        {
            this.idv = idv;
            AlwaysUseDataViewDefinition = false;
            this.Foreground = Settings.GetForegroundBrush();
            // With no explicit owner, the dialog is parented to the hosting environment, which
            // must therefore be a Window or the cast throws.
            if (owner == null)
                Owner = (Window)Settings.HostingEnvironment;
            else
                Owner = owner;
            this.Closed += new SafeEventHandler<System.EventArgs>(DataViewParametersDialogWindow_Closed).Handler;
            this.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DialogWindow_PreviewKeyDown).Handler;
            // Validation is forwarded to the virtual DialogValidation so subclasses can check
            // input without subscribing to the event themselves.
            this.WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>((d, a) => DialogValidation((DialogWindow)d, a)).Handler;
        }

        public virtual void ApplyParams()
        {
        }

        protected virtual void DialogValidation(DialogWindow dialog, DialogWindowValidationArgs args)
        {
        }

        /// <summary>
        /// This hides the base ShowDialog and turns its nullable result into a plain bool: true
        /// only when the base dialog returns true.
        /// </summary>
        public bool ShowDialog()
        {
            List<string> existDVDnames=null;
            bool dialogExtensionWillNotExist = false || false && (existDVDnames.Count == 0);
            if (dialogExtensionWillNotExist)
            {
                LayoutGroup horizontallayoutgroup = null;
                if (HasControls())
                    AddLine();
                else
                {
                    horizontallayoutgroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
                    AddStoreValuesButton(horizontallayoutgroup);
                }
            }
            if (base.ShowDialog().Value)
            {
                // ApplyParams runs only on confirmation, so a cancelled dialog leaves the view's
                // parameters untouched.
                ApplyParams();
                DataViewDefinition dvd = null;
                if (!dialogExtensionWillNotExist && existDVDnames != null)
                    if (existDVDnames.Count > 0)
                    {
                        dvd = getDVD(existDVDnames[0]);
                        ApplyParams(dvd);
                    }
                return true;
            }
            return false;
        }

        void ApplyParams(DataViewDefinition dvd)
        {
            // Any extension values the definition already holds are dropped: the dictionary is
            // created if absent or emptied otherwise, and a null definition or extension is
            // ignored.
            if (dvd == null)
                return;
            if (dvd.DialogExtension == null)
                return;
            if (dvd.DialogExtension.Values == null)
                dvd.DialogExtension.Values = new Dictionary<string, object>();
            else
                dvd.DialogExtension.Values.Clear();
        }

        void ApplyParams(UI.MetaData.UIElement el, DataViewDefinition dvd)
        {
        }

        DataViewDefinition getDVD(string dvdName)
        {
            // The cache is created lazily, and a name not in it gives null rather than an
            // exception.
            if (dvds == null)
                dvds = new Dictionary<string, DataViewDefinition>();
            if (dvds.ContainsKey(dvdName))
                return dvds[dvdName];
            else
                return null;
        }

        void OptionsButton_Click(object sender, RoutedEventArgs e)
        {
            OptionsButtonClick();
        }

        void OptionsButtonClick()
        {
        }

        void DataViewParametersDialogWindow_Closed(object sender, System.EventArgs e)
        {

        }

        void DialogWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The modifier test is an exact match, so Ctrl+O triggers but Ctrl+Shift+O does not.
            // It fires only once an options button exists.
            if (e.Key == Key.O && Keyboard.Modifiers == ModifierKeys.Control
                && optionsButton != null)
            {
                OptionsButtonClick();
                // Marking the key handled stops Ctrl+O from reaching controls inside the dialog.
                e.Handled = true;
            }
        }
    }
}
