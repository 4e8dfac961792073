/*
 * Drives a customer-facing second screen during a sale. The caller pushes the current row, the
 * running totals, the buyer's bonus data and the goods count through the public setters, and uses
 * ClearScreen to reset them. On load, the window reads the PoleDisplayInfo singleton to decide
 * whether the header and image groups are shown. It then applies an optional background picture
 * file and maximizes itself on the configured monitor. The current item ID and unit are cached in
 * fields so the product picture is fetched again only when the displayed item changes. A registry
 * flag, read in the constructor, switches the window to enlarged fonts.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.Common.Models.Documents;
using System.Windows.Forms;
using System.Drawing;
using QuataVik.SME.Trade.Common.Parameters;
using System.IO;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Models.Caches;
using Core = QuataVik.SME.Core;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Interaction logic for PoleDisplayWindow.xaml
    /// </summary>
    public partial class PoleDisplayWindow : ThemedWindow
    {
        /// <summary>
        /// ItemID of the row whose picture was last requested. The value -1 means none, so the next
        /// real row always triggers a load.
        /// </summary>
        private int mGoodID;
        /// <summary>
        /// Unit code of that same row. LoadImage passes it with mGoodID to the material cache
        /// lookup.
        /// </summary>
        private string qntUnit;

        public PoleDisplayWindow()
        {
            mGoodID = -1;
            qntUnit = "";
            // The handler is hooked before InitializeComponent but runs only once the window is
            // shown, when all named elements exist.
            this.Loaded += new RoutedEventHandler(new Core.UI.SafeEventHandler<RoutedEventArgs>(PoleDisplayWindow_Loaded).Handler);
            InitializeComponent();
            // The enlarged layout is applied after InitializeComponent because it sets properties
            // on elements created from the XAML.
            if (RedesignPoleDisplay())
            {
                SpecificDesignConfigs();
            }
        }

        /// <summary>
        /// Enlarges the text: the header to 72, the buyer, bonus and row texts to 70, and every
        /// totals caption and value to 60. It collapses the bonus heading and the row count, so
        /// their setters still write text that is not visible.
        /// </summary>
        private void SpecificDesignConfigs()
        {
            RowInfoLayoutItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            txtBonus_lbl.Visibility = Visibility.Collapsed;
            txtRowCount.Visibility = Visibility.Collapsed;

            BuyerAndTotalLayout.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            txtRowCount.Visibility = Visibility.Collapsed;

            txtHeader.FontSize = 72;
            txtBuyerName.FontSize = 70;
            txtAccumulatedBonus_lbl.FontSize = 70;
            txtBonusRemain_lbl.FontSize = 70;
            txtAccumulatedBonus.FontSize = 70;
            txtBonusRemain.FontSize = 70;
            RowInfoTextBlock.FontSize = 70;
            TotalCaptionTextBlock.FontSize = 60;
            DiscountCaptionTextBlock.FontSize = 60;
            CashCaptionTextBlock.FontSize = 60;
            NonCashCaptionTextBlock.FontSize = 60;
            UsedBonusCaptionTextBlock.FontSize = 60;
            FromPrepayCaptionTextBlock.FontSize = 60;
            CreditSaleCaptionTextBlock.FontSize = 60;
            ForPayCaptionTextBlock.FontSize = 60;
            TotalTextBlock.FontSize = 60;
            DiscountTextBlock.FontSize = 60;
            CashTextBlock.FontSize = 60;
            NonCashTextBlock.FontSize = 60;
            UsedBonusTextBlock.FontSize = 60;
            FromPrepayTextBlock.FontSize = 60;
            CreditSaleTextBlock.FontSize = 60;
            ForPayTextBlock.FontSize = 60;
        }

        /// <summary>
        /// Passing clearAll false keeps the buyer and bonus section and clears only the row, totals
        /// and picture. A non-blank message replaces the row text in red, with a lighter red on the
        /// dark theme. That colour stays until SetRowInfo shows a real row. Resetting mGoodID to -1
        /// makes the next row reload its picture, even for the same item.
        /// </summary>
        public void ClearScreen(bool clearAll = true, string messageForPoleDispaly = "")
        {
            txtRowCount.Text = "";

            if (string.IsNullOrWhiteSpace(messageForPoleDispaly))
            {
                RowInfoTextBlock.Text = string.Empty;
            }
            else
            {
                RowInfoTextBlock.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#fb7376") : (SolidColorBrush)new BrushConverter().ConvertFrom("#ff0000");
                RowInfoTextBlock.Text = messageForPoleDispaly;
            }

            ClearTotalsInfo();
            if (clearAll)
            {
                ClearBuyerInfo();
            }
            imgGoods.Source = null;
            mGoodID = -1;
            qntUnit = "";
        }

        public void SetRowInfo(ISaleRow row = null)
        {
            try
            {
                // A null row or a blank name empties the row text and picture, but leaves mGoodID
                // as it is.
                if (row is null || string.IsNullOrWhiteSpace(row.ItemName))
                {
                    RowInfoTextBlock.Text = "";
                    imgGoods.Source = null;
                    return;
                }

                // The line sum is quantity times discounted price, rounded to 2 places by RoundAs.
                // For example, 2 × 3.5 gives 7.
                decimal rowSum = (row.Quantity * row.DiscountPrice).RoundAs(2);

                RowInfoTextBlock.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffff") : (SolidColorBrush)new BrushConverter().ConvertFrom("#212121");
                RowInfoTextBlock.Text = row.ItemName.Trim() + Environment.NewLine;
                // Whole values get precision 0. Otherwise the quantity gets 3 and the amounts get
                // 2. For example, quantity 2 → 0, quantity 1.25 → 3, price 3.5 → 2 and sum 7 → 0,
                // so only the fractional parts show decimals.
                RowInfoTextBlock.Text += string.Format("{0} {1} x {2} = {3}", 
                    row.Quantity.CurrencyFormat(16, precision: (short)(row.Quantity == decimal.Floor(row.Quantity) ? 0 : 3)), 
                    row.UnitBrief.Trim(), 
                    row.DiscountPrice.CurrencyFormat(16, precision: (short)(row.DiscountPrice == decimal.Floor(row.DiscountPrice) ? 0 : 2)), 
                    rowSum.CurrencyFormat(16, precision: (short)(rowSum == decimal.Floor(rowSum) ? 0 : 2)));

                // The picture is reloaded only when the item differs from the cached one. A
                // quantity change on the same item therefore does not query the image service
                // again. The source is cleared first so that an item with no picture does not show
                // the previous one.
                if (PoleDisplayInfo.GetInstance().ShowImage &&  mGoodID != row.ItemID)
                {
                    mGoodID = row.ItemID;
                    qntUnit = row.UnitCode;
                    imgGoods.Source = null;
                    LoadImage(); 
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the shared error handler instead of reaching the caller.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// The total field shows total plus discountSum. For example, total 90 and discount 10
        /// display 100. When that sum is zero, every value is blanked and the other arguments are
        /// ignored.
        /// </summary>
        public void SetTotalInfo(decimal total = 0, decimal discountSum = 0, decimal cashSum = 0, decimal nonCashSum = 0, decimal usedBonusSum = 0, decimal fromPrePaySumm = 0, decimal creditSaleSumm = 0, decimal sumForPay = 0)
        {
            if (total + discountSum == decimal.Zero)
            {
                ClearTotalsInfo();
            }
            else
            {
                string too = (total + discountSum).CurrencyFormat().ToString();
                TotalTextBlock.Text = too;
                DiscountTextBlock.Text = discountSum.CurrencyFormat().ToString();
                CashTextBlock.Text = cashSum.CurrencyFormat().ToString();
                NonCashTextBlock.Text = nonCashSum.CurrencyFormat().ToString();
                UsedBonusTextBlock.Text = usedBonusSum.CurrencyFormat().ToString();
                FromPrepayTextBlock.Text = fromPrePaySumm.CurrencyFormat().ToString();
                CreditSaleTextBlock.Text = creditSaleSumm.CurrencyFormat().ToString();

                // The sign of sumForPay picks the caption. A value of zero or less shows
                // ForPayShort with the absolute value, so -25 displays 25. A positive value shows
                // SummaChange, so 5 displays 5.
                if (sumForPay <= decimal.Zero)
                {
                    ForPayCaptionTextBlock.Text = QuataVik.SME.Trade.Common.Resources.ForPayShort;
                    ForPayTextBlock.Text = Math.Abs(sumForPay).CurrencyFormat().ToString();
                }
                else
                {
                    ForPayCaptionTextBlock.Text = QuataVik.SME.Trade.Common.Resources.SummaChange;
                    ForPayTextBlock.Text = sumForPay.CurrencyFormat().ToString();
                }
            }
        }

        /// <summary>
        /// A blank buyerCode clears the whole buyer section. Otherwise the name is always set. The
        /// bonus texts are filled only when the contract code is non-blank, bonuses are enabled,
        /// the contract is found in the partner cache and it is a bonus card. In every other case
        /// the bonus texts are left untouched until ClearBuyerInfo runs.
        /// </summary>
        public void SetBuyerInfo(string buyerCode, string buyerName, string contractCode, decimal currentAccumulatedBonus, decimal currentBonusRemain)
        {
            if (string.IsNullOrWhiteSpace(buyerCode))
            {
                ClearBuyerInfo();
                return;
            }

            txtBuyerName.Text = buyerName;
            if (!string.IsNullOrWhiteSpace(contractCode) && Settings.ParametersService.UseBonus())
            {
                PartnerCacheRow.ContractRow contractRecord = TradeSettings.TradeCacheService.Partner.GetContract(buyerCode, contractCode);
                if (contractRecord != null && contractRecord.IsBonusCard)
                {
                    txtBonus_lbl.Text = QuataVik.SME.Trade.Common.Resources.BonusOnly;
                    txtAccumulatedBonus_lbl.Text = QuataVik.SME.Trade.Common.Resources.CurrentAccumulate;
                    txtAccumulatedBonus.Text = currentAccumulatedBonus.CurrencyFormat().ToString();
                    txtBonusRemain_lbl.Text = QuataVik.SME.Trade.Common.Resources.CurrentBonusRemain;
                    txtBonusRemain.Text = currentBonusRemain.CurrencyFormat().ToString();
                }
            }
        }

        /// <summary>
        /// A count of zero leaves the previous text in place. ClearScreen is what empties it.
        /// </summary>
        public void SetRowCountInfo(int RowCount = 0)
        {
            if (RowCount != 0)
            {
                txtRowCount.Text = string.Format("{0} {1}", QuataVik.SME.Trade.Common.Resources.GoodsCount, RowCount);
            }
        }

        private void PoleDisplayWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // With the header disabled, the whole group is collapsed instead of just leaving the
            // text empty.
            if (PoleDisplayInfo.GetInstance().ShowHeader)
            {
                txtHeader.Text = PoleDisplayInfo.GetInstance().HeaderText;
            }
            else
            {
                grpHeader.Visibility = Visibility.Collapsed;
            }
            
            if (!PoleDisplayInfo.GetInstance().ShowImage)
            {
                grpImage.Visibility = Visibility.Collapsed;
            }

            // The background and the monitor placement run last, after the visibility of the
            // groups is settled.
            SetBackgroundImage();
            ShowToCertainDisplay();
        }

        /// <summary>
        /// Picks each screen whose DeviceName occurs inside the configured DisplayDevice string.
        /// The window is centred on that screen before being maximized so the maximize happens
        /// there. If several screens match, the last one wins. If none match, the window stays
        /// where it opened.
        /// </summary>
        private void ShowToCertainDisplay()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (PoleDisplayInfo.GetInstance().Monitor.DisplayDevice.Contains(screen.DeviceName))
                {
                    this.Left = screen.Bounds.Location.X + (screen.Bounds.Width - this.Width) / 2;
                    this.Top = screen.Bounds.Location.Y + (screen.Bounds.Height - this.Height) / 2;
                    this.WindowState = WindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Resolves the material row for mGoodID and qntUnit. It takes the row's image GUID and
        /// asks the image service for the bytes of that material picture. If the cache returns no
        /// row, a null GUID is passed on. The picture is set only when the service returns
        /// non-empty bytes, which are decoded from a memory stream.
        /// </summary>
        private void LoadImage()
        {
            try
            {
                Core.UI.Services.IImagesService imagesService = Settings.ImagesService;
                short imageItemType = ImageItemTypeSE.Materials.Value;
                var materialRow = TradeSettings.TradeCacheService.Material.GetQntUnit(mGoodID, qntUnit);
                string itemGuid = materialRow?.ImageGUID.ToString();
                byte[] image = imagesService.GetItemImage(imageItemType, itemGuid);

                if (image is not null && image != null && image.Length > 0)
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.CreateOptions = BitmapCreateOptions.None;
                    bitmapImage.CacheOption = BitmapCacheOption.Default;
                    bitmapImage.StreamSource = new MemoryStream(image);
                    bitmapImage.EndInit();

                    imgGoods.Source = bitmapImage;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        private void SetBackgroundImage()
        {
            try
            {
                // The background is replaced only when the setting is on, the path is non-blank
                // and the file exists. Otherwise the background from the XAML stays.
                if (PoleDisplayInfo.GetInstance().ShowBackgroundImage && !string.IsNullOrWhiteSpace(PoleDisplayInfo.GetInstance().BackgroundImage))
                {

                    if (File.Exists(PoleDisplayInfo.GetInstance().BackgroundImage))
                    {
                        System.Windows.Media.ImageBrush imgBrush = new System.Windows.Media.ImageBrush();
                        imgBrush.ImageSource = (ImageSource)new ImageSourceConverter().ConvertFromString(PoleDisplayInfo.GetInstance().BackgroundImage);
                        // UniformToFill covers the whole window while keeping the aspect ratio,
                        // cropping any overflow.
                        imgBrush.Stretch = System.Windows.Media.Stretch.UniformToFill;
                        imgBrush.TileMode = System.Windows.Media.TileMode.None;

                        this.Background = imgBrush;
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        private void SetBackground(System.Windows.Media.Brush xBrush)
        {
            this.Background = xBrush;
        }
        private void SetFontColor(System.Windows.Media.Brush xBrush)
        {
        }
        private void SetHeaderForeground(System.Windows.Media.Brush xForeground)
        {
            txtHeader.Foreground = xForeground;
        }

        /// <summary>
        /// Clears only the values. The captions stay, including whichever text SetTotalInfo last
        /// put in the for-pay caption.
        /// </summary>
        private void ClearTotalsInfo()
        {
            TotalTextBlock.Text = "";
            DiscountTextBlock.Text = "";
            CashTextBlock.Text = "";
            NonCashTextBlock.Text = "";
            UsedBonusTextBlock.Text = "";
            FromPrepayTextBlock.Text = "";
            CreditSaleTextBlock.Text = "";
            ForPayTextBlock.Text = "";
        }

        /// <summary>
        /// Empties the buyer name and all bonus labels and values. SetBuyerInfo uses this for a
        /// blank buyer, and ClearScreen uses it when clearAll is true.
        /// </summary>
        private void ClearBuyerInfo()
        {
            txtBuyerName.Text = "";
            txtBonus_lbl.Text = "";
            txtAccumulatedBonus_lbl.Text = "";
            txtAccumulatedBonus.Text = "";
            txtBonusRemain_lbl.Text = "";
            txtBonusRemain.Text = "";
        }

        /// <summary>
        /// Static, so the constructor can call it without relying on instance state. A true result
        /// selects the enlarged layout.
        /// </summary>
        private static bool RedesignPoleDisplay()
        {
            return RegistryHelper.ReadBoolFromRegistry("Redesign", "PoleDisplay");
        }
    }

    /// <summary>
    /// Plain holder for an IP, a port and a MAC address, all kept as strings. The constructor
    /// assigns them without checks, and the properties remain settable afterwards.
    /// </summary>
    public class IPAndMacAddress
    {
        public string IP { get; set; }
        public string Port { get; set; }
        public string MacAddress { get; set; }
        public IPAndMacAddress(string ip, string port, string macAddress)
        {
            IP = ip;
            Port = port;
            MacAddress = macAddress;
        }
    }
}
