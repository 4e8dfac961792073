/*
 * Builds a product-code search box and a drop-down-style button in code, then lets the user pick
 * the code search mode from a touch dialog. The constructor stores the owner, loads the mode from
 * the registry, places the controls, styles them and wires the button, in that order. The current
 * mode lives in the public `CodeSearchButtonMode` field. A confirmed pick in the dialog updates
 * that field and writes it back under the same registry name and path that are read at startup, so
 * the choice carries over to the next panel created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.SmartEnums;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	/// <summary>
	/// Interaction logic for POSSearchPanelControl.xaml
	/// </summary> 
    public partial class POSSearchPanelControl : UserControl
    {
        /// <summary>
        /// These fields are created by their initializers before the constructor body runs, so they
        /// already exist when `SetControlsPlaces` adds them to the grid. They are public, so a host
        /// can reach the search box and button directly.
        /// </summary>
        public TextEdit CodeSearchTextEdit = new TextEdit();
        public CWCSimpleButton ProductSearchModesOpeningButton = new CWCSimpleButton();
        public DXImage ProductSearchModesOpeningButtonImage = new DXImage();
        public string CodeSearchButtonMode;
        /// <summary>
        /// Used as the owner window of the search-mode dialog.
        /// </summary>
        private readonly Window _owner;

        public POSSearchPanelControl(Window owner)
        {
			_owner = owner;
            InitializeComponent();
            GetSearchButtonModeFromRegistry();
            ConstructUI();
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// This method creates control UI from the very beginning.
        /// </summary>
        private void ConstructUI()
        {
            SetControlsPlaces();
            SetControlsProperties();
            SetControlsEvents();
        }

        private void GetSearchButtonModeFromRegistry()
        {
            CodeSearchButtonMode = RegistryHelper.ReadStringFromRegistry("POSCodeSearchButtonMode", @"Document Windows\POS", POSCodeSearchModesSE.MixedSearch);
        }

        private void SetControlsPlaces()
        {
            // The text edit goes in column 0 and the button in column 2; neither control is placed
            // in column 1.
            Grid.SetColumn(CodeSearchTextEdit, 0);
            Grid.SetColumn(ProductSearchModesOpeningButton, 2);
            CodeSearchControlGrid.Children.Add(CodeSearchTextEdit);
            CodeSearchControlGrid.Children.Add(ProductSearchModesOpeningButton);
        }

        private void SetControlsProperties()
        {
            // The arrow image becomes the button's content, so the button shows only the image.
            ProductSearchModesOpeningButtonImage.Source = ImageService.GetImage("pos_comboBox_down_button.svg");
            ProductSearchModesOpeningButtonImage.Style = (Style)Application.Current.Resources["POSButtonWithOnlyImageStyle"];
            ProductSearchModesOpeningButton.Content = ProductSearchModesOpeningButtonImage;
            // The `Resources` indexer is used here rather than `FindResource`. It looks only in
            // the application dictionary and returns null for a missing key, which would leave the
            // control with no style.
            CodeSearchTextEdit.Style = (Style)Application.Current.Resources["SampleModeSearchTextEditStyle"];
            ProductSearchModesOpeningButton.Style = (Style)Application.Current.Resources["InsideControlTextEditActionButtonStyle"];
        }

        private void SetControlsEvents()
        {
            ProductSearchModesOpeningButton.Click += ProductSearchModesOpeningButton_Click;
        }

        private void ProductSearchModesOpeningButton_Click(object sender, RoutedEventArgs e)
        {
            var val = new TouchGridControlWithCodeCaptionPair(_owner, GetSearchButtonModesList(),
                QuataVik.SME.Trade.Common.Resources.ProductSearchMode, CodeSearchButtonMode);
            // The mode changes only when the dialog returns true and a non-null item is selected.
            // Otherwise both the field and the registry keep their old value.
            if (val.ShowDialog().Value)
            {
                CodeName item = val.GetSelectedItem();
                if (item != null)
                {
                    // The field is updated before the registry write, so the panel uses the new
                    // mode even if the store step has trouble later.
                    CodeSearchButtonMode = item.Code;
                    RegistryHelper.StoreToRegistry("POSCodeSearchButtonMode", CodeSearchButtonMode, @"Document Windows\POS");
                }
            }
        }

        private List<CodeName> GetSearchButtonModesList()
        {
            var list = new List<CodeName>();
            foreach (POSCodeSearchModesSE val in POSCodeSearchModesSE.List)
            {
                list.Add(new CodeName(val.Value, val.Caption));
            }
            // Sorted by the `Code` string with the default string comparer, so the dialog order
            // follows the codes rather than the order of `POSCodeSearchModesSE.List`.
            return list.OrderBy((CodeName c) => c.Code).ToList();
        }
    }
}
