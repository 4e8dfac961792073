/*
 * Shows a color picker dialog that stores the chosen color in the shared hosting settings. The
 * constructor wires the window's Loaded event and the inner ColorEdit's ColorChanged event, and
 * the _loaded flag tells the handler which phase it is in. Before load finishes, a change only
 * makes sure a theme-based default brush exists. After load, the first change saves the color,
 * sets DialogResult to true and hides the window.
 */
using DevExpress.Xpf.Core;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Report
{
    /// <summary>
    /// Interaction logic for AsColors.xaml
    /// </summary>
    public partial class AsColors
    {
        /// <summary>
        /// False until AsColors_Loaded reaches its last line, so any ColorChanged raised before
        /// then, including while the default color is being assigned, is treated as setup rather
        /// than a user pick.
        /// </summary>
        bool _loaded;

        public AsColors()
        {
            InitializeComponent();

            _loaded = false;
            Loaded += new SafeEventHandler<System.Windows.RoutedEventArgs>(AsColors_Loaded).Handler;
            InnerColorChooser.ColorChanged += new SafeEventHandler<System.Windows.RoutedEventArgs>(InnerColorChooser_ColorChanged).Handler;
        }

        private void InnerColorChooser_ColorChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // After load, a single color change commits and hides the dialog at once, with no
            // separate OK step.
            if (_loaded)
            {
                Settings.HostingEnvironment.UserColor.Color = ColorChooser.Color;

                DialogResult = true;

                Hide();
            }
            else
            {
                // Same fallback as in AsColors_Loaded, so gUserColor is non-null even if a change
                // fires before the window loads; for example, a theme name containing "Dark"
                // yields a dark red brush, and any other name yields yellow.
                if (Settings.HostingEnvironment.gUserColor == null)
                {
                    if (ApplicationThemeHelper.ApplicationThemeName.Contains("Dark"))
                        Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.DarkRed);
                    else
                        Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.Yellow);
                }
            }
        }

        private void AsColors_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Title = QuataVik.SME.Common.Resources.Color;

            if (Settings.HostingEnvironment.gUserColor == null)
            {
                if (ApplicationThemeHelper.ApplicationThemeName.Contains("Dark"))
                    Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.DarkRed);
                else
                    Settings.HostingEnvironment.gUserColor = new SolidColorBrush(Colors.Yellow);
            }
            // This runs while _loaded is still false, so the picker's starting color comes from
            // the saved UserColor.
            ColorChooser.DefaultColor = Settings.HostingEnvironment.UserColor.Color;

            // Set last, so that changes raised during the steps above never close the dialog.
            _loaded = true;
        }

        /// <summary>
        /// The getter builds a new brush from the current color on each read. The setter copies
        /// only Color, so assigning null throws a NullReferenceException.
        /// </summary>
        public SolidColorBrush ColorBrush
        {
            get
            {
                return new SolidColorBrush(ColorChooser.Color);
            }
            set
            {
                ColorChooser.Color = value.Color;
            }
        }

        public DevExpress.Xpf.Editors.ColorEdit ColorChooser
        {
            get { return InnerColorChooser; }
        }
    }
}
