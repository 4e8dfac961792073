/*
 * Shows a dialog where the user types or scans a barcode, looks that code up in the shared cloud
 * product catalog, and shows the matched product's name next to the input. The constructor builds
 * the layout and wires the barcode field's change event. Typed edits and scanner input both go
 * through ProcessBarCodeData. That method queries the cloud only for codes of 8, 12 or 13
 * characters and keeps BarCode, CloudUnitedProduct and the status text in step. Static helpers
 * fetch products by one barcode, a list of barcodes or a name, map each cloud record to a
 * b2bUnitedProductRowBase, and rethrow failures as ASException.
 */
using QuataVik.Cloud.Client.Directories;
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.HelpClasses;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI
{
    public class BarcodeFromb2bCloudDialogWindow : DialogWindow
    {
        /// <summary>
        /// Set only by ProcessBarCodeData. It is null whenever the current text has the wrong
        /// length, fails validation or matches no product, so a caller reading it after the dialog
        /// closes gets either a real match or null.
        /// </summary>
        public b2bUnitedProductRowBase CloudUnitedProduct { get; private set; }
        /// <summary>
        /// Holds the field text once it passes validation and the length check, even when the cloud
        /// finds no product. It is reset to an empty string when the text is rejected.
        /// </summary>
        public string BarCode { get; set; } = "";
        private readonly TextEditExt _barCode;
        private readonly TextBlock _statusTextBlock;
        private readonly CheckEditExt _chkNotShowAgain;

        public BarcodeFromb2bCloudDialogWindow() : base()
        {
            Caption = CommonResources.AddNewMT;
            BorderBrush = (Brush)Brushes.Black;
            Width = 2000;

            #region Logo and help label
            var stackGrp = AddHorizontalLayoutGroup(viewType: LayoutGroupView.Default);

            var image = new ImageEdit
            {
                Source = ImageService.GetImage("acs_160x80.svg", false),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = Stretch.Fill,
                Height = 80,
                Width = 160,
                Margin = new Thickness(0, 0, 0, 0),
            };

            var text = new Label()
            {
                Margin = new Thickness(0, 17, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Left,
                Width = SizeCalculator.Width(590),
                Height = SizeCalculator.Height(50),
                Content = new TextBlock
                {
                    Text = CommonResources.Unitedb2bCloudGoodsCatalog,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextWrapping = TextWrapping.Wrap,
                    FontSize = 26,
                    Foreground = Brushes.Gray
                }
            };

            AddControl(stackGrp, "CloudImage", "", image);
            AddControl(stackGrp, "Title", "", text);

            stackGrp = AddHorizontalLayoutGroup(viewType: LayoutGroupView.Default);

            var label = new Label
            {
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(150, 0, 0, 0),
                Width = SizeCalculator.Width(550),
                Height = SizeCalculator.Height(120),
                Content = new TextBlock
                {
                    Text = string.Format(CommonResources.Unitedb2bCloudGoodsCatalogText, Settings.ProgramName),
                    TextWrapping = TextWrapping.Wrap,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextAlignment = TextAlignment.Center,
                    Foreground = Brushes.Gray,
                    FontSize = 13,
                    LineHeight = 20
                }
            };
            AddControl(stackGrp, "Text", "", label);

            stackGrp = AddHorizontalLayoutGroup(viewType: LayoutGroupView.Default);

            image = new ImageEdit
            {
                Source = ImageService.GetImage("ScanBarcode.svg", false),
                Stretch = Stretch.Fill,
                IsEnabled = false,
                ShowBorder = false,
                Margin = new Thickness(290, 0, 0, 0),
                Height = 179,
                Width = 459
            };

            AddControl(stackGrp, "ScanBarcode", "", image);

            label = new Label
            {
                Content = new TextBlock
                {
                    Text = CommonResources.FillBarCode,
                    TextWrapping = TextWrapping.Wrap,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    TextAlignment = TextAlignment.Center,
                    Foreground = Brushes.Gray,
                    FontSize = 13,
                    LineHeight = 20
                },
                BorderThickness = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(279, -35, 0, 0),
                Width = SizeCalculator.Width(250),
                Height = SizeCalculator.Height(50)
            };
            stackGrp = AddHorizontalLayoutGroup(viewType: LayoutGroupView.Default);
            AddControl(stackGrp, "BarCodeText", "", label);
            #endregion

            var stackItemGrp = AddVerticalLayoutGroup();
            stackItemGrp.HorizontalAlignment = HorizontalAlignment.Center;
            // The left offset of the whole input group depends on the UI language: -50 for
            // English, -93 otherwise.
            if (LanguageService.IsEnglish)
                stackItemGrp.Margin = new Thickness(-50, 0, 0, 0);

            else
                stackItemGrp.Margin = new Thickness(-93, 0, 0, 0);
            #region Barcode string control

            stackGrp = AddHorizontalLayoutGroup(parent: stackItemGrp,
                viewType: LayoutGroupView.Default);
            stackGrp.Margin = new Thickness(72, 0, 0, 0);

            _barCode = AddStringControl(stackGrp, "BarCode", CommonResources.BarCode + " (F2)", 20, labelPosition: LayoutItemLabelPosition.Left);

            label = new Label();
            _statusTextBlock = new TextBlock()
            {
                Text = "",
                Width = 250.0,
                Foreground = Settings.IsDarkTheme ? Brushes.LightSkyBlue : Brushes.Blue
            };
            label.Content = _statusTextBlock;
            AddControl(stackGrp, "StatusText", "", label);
            #endregion

            #region Do not show again
            var grpText = AddHorizontalLayoutGroup(parent: stackItemGrp, viewType: LayoutGroupView.Default);
            grpText.Margin = new Thickness(72, 0, 0, 0);
            _chkNotShowAgain = AddBooleanControl(grpText, "NotShowAgain", CommonResources.DontShowNextTimeThisWindow);
            // Taking the checkbox out of tab order keeps keyboard navigation between the barcode
            // field and the dialog buttons.
            _chkNotShowAgain.IsTabStop = false;
            #endregion

            // Every edit runs a lookup once the text has an accepted length. For example, typing a
            // 13-digit code one key at a time queries the cloud at 8, 12 and 13 characters, and
            // the status text shows whatever the latest query returned.
            _barCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(BarCode_EditValueChanged).Handler;

            // Focusing the field means typed digits go straight into it as soon as the dialog
            // opens.
            _barCode.Focus();
        }

        /// <summary>
        /// The base checks run first. The checkbox state is then written under the
        /// "ShowGoodsUnifiedAdditionWindow" registry key each time validation runs, whatever it
        /// returns.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);
            RegistryHelper.StoreToRegistry("ShowGoodsUnifiedAdditionWindow", _chkNotShowAgain.IsChecked);
        }

        /// <summary>
        /// Scanner input replaces the field text and then runs the lookup directly. Focus moves to
        /// the OK button only if the lookup did not throw. Only ASException is caught here; any
        /// other exception propagates to the caller.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            try
            {
                _barCode.Text = scannerData;
                ProcessBarCodeData();
                _okButton.Focus();
            }
            catch (ASException aex)
            {
                Settings.ErrorHandler(aex);
            }
        }

        /// <summary>
        /// Unlike the scanner path, this handler catches every exception type and reports it
        /// through Settings.ErrorHandler, so a failing lookup while typing never escapes the event.
        /// </summary>
        private void BarCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                ProcessBarCodeData();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Accepts the text only if the editor validates it, it is not blank, and its length is
        /// exactly 8, 12 or 13. For example, "12345" has length 5, so it takes the else branch: the
        /// status shows NothingWasFound and both BarCode and CloudUnitedProduct are cleared.
        /// Whitespace-only text is rejected the same way.
        /// </summary>
        private void ProcessBarCodeData()
        {
            if (_barCode.DoValidate() && !string.IsNullOrWhiteSpace(_barCode.Text) &&
                (_barCode.Text.Length == 8 || _barCode.Text.Length == 12 || _barCode.Text.Length == 13))
            {
                BarCode = _barCode.Text;
                // If this call throws, BarCode has already been updated, but CloudUnitedProduct
                // and the status text keep their values from the previous run.
                var product = GetGoodFromBarCode(_barCode.Text);
                if (product != null)
                {
                    CloudUnitedProduct = product;
                    _statusTextBlock.Text = CloudUnitedProduct.Name;
                }
                else
                {
                    CloudUnitedProduct = null;
                    _statusTextBlock.Text = CommonResources.NothingWasFound;
                }
            }
            else
            {
                _statusTextBlock.Text = CommonResources.NothingWasFound;
                BarCode = "";
                CloudUnitedProduct = null;
            }
        }

        /// <summary>
        /// Each call takes a client from Settings.CloudClient, sets the application token before
        /// querying, and disposes the client afterwards. A null answer from the service yields
        /// null. A BadRequest status becomes a "product does not exist" ASException, an unreachable
        /// endpoint becomes IBEndpointNotFound, and any other error becomes an ASException carrying
        /// the original message.
        /// </summary>
        public static b2bUnitedProductRowBase GetGoodFromBarCode(string barCode)
        {
            try
            {
                using (var client = Settings.CloudClient)
                {
                    client.Token = Settings.GetApplicationToken();

                    b2bUnitedProductRowBase product = null;
                    var p = client.Directories.GetUnitedProduct(barCode);
                    if (p != null) product = GetGoodFromCloudProduct(p);

                    return product;
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException enfe)
            {
                // The endpoint exception is replaced by a localized message; its details are not
                // passed on.
                throw new ASException(CommonResources.IBEndpointNotFound);
            }
            catch (QuataVik.Cloud.Client.RESTException ex) when (ex.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                throw new ASException(CommonResources.ProductWithBarCodeDoesNotExistInB2B);                
            } 
            catch (Exception ex)
            {
                throw new ASException(ex.Message);
            }
        }

        /// <summary>
        /// Sends all barcodes in one request and maps each non-null result. Null entries are
        /// skipped, so the returned list can be shorter than the input, and its order follows the
        /// service response. A null response gives an empty list. Unlike the single lookup, a
        /// BadRequest is not given its own message here.
        /// </summary>
        public static System.Collections.Generic.List<b2bUnitedProductRowBase> GetGoodsListFromBarCodes(System.Collections.Generic.List<string> barCodes)
        {
            var resultProducts = new System.Collections.Generic.List<b2bUnitedProductRowBase>();
            try
            {
                using (var client = Settings.CloudClient)
                {
                    client.Token = Settings.GetApplicationToken();
                    var products = client.Directories.GetUnitedProducts(barCodes);
                    if (products != null)
                    {
                        foreach (var product in products)
                        {
                            if (product != null)
                            {
                                resultProducts.Add(GetGoodFromCloudProduct(product));
                            }
                        }
                    }
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException enfe)
            {
                throw new ASException(CommonResources.IBEndpointNotFound);
            }
            catch (Exception ex)
            {
                throw new ASException(ex.Message);
            }

            return resultProducts;
        }

        /// <summary>
        /// Converts one cloud record. IsWeight is the inverse of IsQuantitative. IsVatTaxable must
        /// have a value, otherwise .Value throws; the public callers turn that exception into an
        /// ASException.
        /// </summary>
        private static b2bUnitedProductRowBase GetGoodFromCloudProduct(QuataVik.Cloud.Client.Directories.UnitedProduct product)
        {
            b2bUnitedProductRowBase resultProduct;
            resultProduct = new b2bUnitedProductRowBase()
            {
                Barcode = product.Barcode,
                Name = product.Name,
                FullName = product.FullName,
                CPACode = product.Classifier,
                IsWeight = !product.IsQuantitative,
                IsVatTaxable = product.IsVatTaxable.Value,
                Description = product.Description,
                CPACaption = string.Empty
            };

            // The classifier code is resolved against the local CPA cache. A code missing from the
            // cache leaves CPACaption empty rather than failing.
            CPACodesCacheRow cp = Settings.CoreCacheService.CPACode.GetItem(resultProduct.CPACode, false);
            resultProduct.CPACaption = cp != null ? cp.Name : string.Empty;

            return resultProduct;
        }

        /// <summary>
        /// Searches the catalog by name and maps every returned record. The result is iterated
        /// without a null check, and any failure, including an endpoint that cannot be reached,
        /// reaches the caller as an ASException.
        /// </summary>
        public static System.Collections.Generic.List<b2bUnitedProductRowBase> GetGoodFromName(string name)
        {
            try
            {
                var products = new System.Collections.Generic.List<b2bUnitedProductRowBase>();
                using (var client = Settings.CloudClient)
                {
                    client.Token = Settings.GetApplicationToken();
                    var p = client.Directories.GetUnitedProducts(name);
                   
                    foreach (var product in p)
                    {                        
                        products.Add(GetGoodFromCloudProduct(product));
                    }
                }
                return products;
            }
            catch (System.ServiceModel.EndpointNotFoundException enfe)
            {
                throw new ASException(CommonResources.IBEndpointNotFound);
            }
            catch (Exception ex)
            {
                throw new ASException(ex.Message);
            }
        }
    }
}
