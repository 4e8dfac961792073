/*
 * Shows a united-products directory filtered by product name and sphere. The two filters live in
 * the view's Parameters collection and are exposed through the ProductName and Sphere properties.
 * A nested DataViewDialog edits them, and ApplyParametersToDataProvider copies them into the
 * provider's query parameters before loading.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.SME.Client.Models.b2b;
    using QuataVik.SME.Common;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.DataViewsData;
    using QuataVik.SME.Core.UI.DropDowns;
    using QuataVik.SME.Trade.Common.SmartEnums;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DevExpress.Xpf.Editors;

    public class b2bUnitedProductsBase : DataView<b2bUnitedProductRowBase, b2bUnitedProductsDataProviderBase.Param>
    {
        public b2bUnitedProductsBase()
        {
            DataProvider = new b2bUnitedProductsDataProviderBase();
            FillColumnsFromDataProvider();
            // Both parameters start as empty strings, and the indexer-based properties below rely
            // on these two keys existing.
            AddParameter("ProductName", Resources.Name, string.Empty, "");
            AddParameter("Sphere", Resources.Sphere, string.Empty, "");
        }

        public override string Caption
        {
            get
            {
                return Resources.UnitedProductsDirectory;
            }
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ProductName = ProductName;
            ParametersProvider.Sphere = Sphere;
        }

        public override bool DialogSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// isRefreshMode is not used. useParamValues decides whether the dialog shows the current
        /// filter values or its defaults.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            DataViewDialog d = new DataViewDialog(this, useParamValues);

            return d;
        }

        /// <summary>
        /// The getter casts the stored value to string, so a non-string value throws
        /// InvalidCastException, while null passes through.
        /// </summary>
        public string ProductName
        {
            get
            {
                return (string)Parameters["ProductName"].Value;
            }

            set
            {
                Parameters["ProductName"].Value = value;
            }
        }

        public string Sphere
        {
            get
            {
                return (string)Parameters["Sphere"].Value;
            }

            set
            {
                Parameters["Sphere"].Value = value;
            }
        }

        /// <summary>
        /// Lays out a banner image and description text in a horizontal group. Below them come a
        /// product-name text field of up to 255 characters and a sphere drop-down filled from
        /// SphereSE. ApplyParams writes both back to the data view.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly TextEditExt _productName;
            private readonly DropDownControl _sphere;
            private readonly b2bUnitedProductsBase _dataView;

            public DataViewDialog(b2bUnitedProductsBase dataView, bool useParamValues)
                : base(dataView, null)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                HelpId = _dataView.HelpId;

                LayoutGroupExt lgbase = AddHorizontalLayoutGroup();

                ImageEdit ie_Icon = new ImageEdit
                {
                    Source = ImageService.GetImage("b2b_160x80.svg"),
                    IsEnabled = false,
                    ShowBorder = false,
                    Stretch = System.Windows.Media.Stretch.Fill,
                    Height = 80,
                    Width = 160,
                    Margin = new Thickness(0, 0, 0, 0)
                };

                // Width and height go through SizeCalculator, while the image above uses a fixed
                // 160 by 80 size.
                Label lbl_Desc = new Label
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = SizeCalculator.Width(480),
                    Height = SizeCalculator.Height(90),
                    Content = new TextBlock
                    {
                        Text = "    " + string.Format(Common.Resources.CloudUnitedroductsCatalog, Settings.ProgramName),
                        HorizontalAlignment = HorizontalAlignment.Center,
                        TextAlignment = System.Windows.TextAlignment.Center,
                        TextWrapping = System.Windows.TextWrapping.Wrap,
                        FontSize = 12,
                        LineHeight = 20,
                        Foreground = Brushes.Gray
                    }
                };

                AddControl(lgbase, "CloudImage", "", ie_Icon);
                AddControl(lgbase, "Title", "", lbl_Desc);

                _productName = AddStringControl("ProductName", Common.Resources.EnterProductName, 255, true);
                // With useParamValues false, the name opens blank and the sphere opens as
                // SphereSE.HouseholdAndGrocery rather than the view's current values.
                _productName.EditValue = useParamValues ? dataView.ProductName : string.Empty;

                _sphere = AddDropDownControl("Sphere", Common.Resources.Sphere, new SmartEnum(typeof(SphereSE)), true, false, true, true);
                _sphere.Code = useParamValues ? dataView.Sphere : SphereSE.HouseholdAndGrocery;

                // The name field gets keyboard focus when the dialog activates.
                SetFocusOnActivation = _productName;
            }

            /// <summary>
            /// Copies the raw text and the selected code whatever the arguments are. The view reads
            /// them when ApplyParametersToDataProvider runs.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ProductName = _productName.Text;
                _dataView.Sphere = _sphere.Code;
            }
        }
    }
}
