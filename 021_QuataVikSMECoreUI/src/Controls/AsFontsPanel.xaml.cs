/*
 * Panel for choosing font size, application theme and dark mode. FillSettings loads the current
 * values and the selectable items into the editors, and SaveSettings writes the choices to the
 * registry and reports whether any of them differ from what was stored.
 */
using System.Windows;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Common;
using System;

namespace QuataVik.SME.Core.UI.Controls
{
   public partial class AsFontsPanel
   {
      public AsFontsPanel()
      {
         InitializeComponent();
         FontSizeLayoutItem.Label = QuataVik.SME.Common.Resources.FontSize;
         ThemeLayoutItem.Label = QuataVik.SME.Common.Resources.Themes;
         liDarkThemeCheckBox.Label = QuataVik.SME.Common.Resources.UseDarkTheme;
      }

      public void FillSettings()
      {
         FontSizeComboBox.EditValue = Settings.GetFontSize(true);
         FontSizeComboBox.Items.AddRange(new object[]{"10", "11", "12", "13", "14"});
         DarkThemeCheckBox.IsChecked = Settings.IsApplicationThemeDark();
         ThemeComboBox.EditValue = Settings.ApplicationTheme();
         ThemeComboBox.Items.AddRange([SmartEnums.ApplicationThemeSE.Office.Value, SmartEnums.ApplicationThemeSE.Win11.Value]);
      }

      public bool SaveSettings() {
         bool hasChanges = false;

         // IsChecked is nullable; a null never equals the stored bool, so it is written as false.
         if (DarkThemeCheckBox.IsChecked != Settings.IsApplicationThemeDark())
         {
            bool value = DarkThemeCheckBox.IsChecked ?? false;
            RegistryHelper.StoreToRegistry("ApplicationThemeIsDark", value);
            hasChanges = true;
         }
         // Stored values are read before the writes below, so the comparison sees the old values;
         // for example, stored 12 with "14" selected gives a change.
         var fontSize = RegistryHelper.ReadDoubleFromRegistry("FontSize", "", 0.0);
         var appTheme = RegistryHelper.ReadStringFromRegistry("ApplicationTheme", "", "");
         hasChanges |= fontSize != Convert.ToDouble(FontSizeComboBox.EditValue) || appTheme != (string)ThemeComboBox.EditValue;
         RegistryHelper.StoreToRegistry("FontSize", Convert.ToDouble(FontSizeComboBox.EditValue).ToString());
         // The font size is applied at once, while the theme is only stored.
         Settings.HostingEnvironment.SetValue(FontSizeProperty, Convert.ToDouble(FontSizeComboBox.EditValue));

         RegistryHelper.StoreToRegistry("ApplicationTheme", (string)ThemeComboBox.EditValue);
         return hasChanges;
      }
   }
}
