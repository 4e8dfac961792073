/*
 * Code-behind for a start screen built from DevExpress tiles. It shows or hides section tiles and
 * quick-start tiles based on the user's accessible subsystems, admin flag, offline mode and
 * parameter switches, and widens one section tile when the visible count is odd. The setup runs
 * from the Loaded event and is guarded so it completes once per instance; it also restores the
 * collapsed or expanded state of four page sections from the registry. The four collapse handlers
 * toggle those sections and write the same registry keys back, so both sides must agree on the key
 * names. Section tiles run navigation commands wired in the constructor, while quick-start and
 * support tiles open data windows, new documents, web pages or local support programs through
 * click handlers subscribed via SafeEventHandler wrappers; hover handlers swap brushes and icons
 * by matching the sender tile's Name.
 */
using DevExpress.Xpf.Core.MvvmSample;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.MetroNavigation.ViewModel;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using System.Windows.Data;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.Parameters;
using Ardalis.SmartEnum;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    public partial class MainView : ModuleView
    {
        /// <summary>
        /// Guards the one-time setup in MainView_Initialized. That method is subscribed to Loaded,
        /// which WPF can raise again when the view is re-added to the visual tree; without the flag
        /// another hyperlink would be appended to CloudLogoText and the whole visibility pass would
        /// rerun. It is cleared only at the very end of the setup, so an exception partway through
        /// leaves it true and the next Loaded tries again.
        /// </summary>
        private bool _firstActivated = true;

        /// <summary>
        /// Wires the section tiles to NavigationMain commands, then subscribes the remaining
        /// handlers and applies font settings to the view.
        /// </summary>
        public MainView()
        {
            // Must run first: it creates the named tiles referenced below, and they are null
            // before it.
            InitializeComponent();

            // The nine section tiles act through commands rather than Click handlers; whether each
            // one is visible is decided later in MainView_Initialized, not here.
            PurchasesTile.Command = NavigationMain.ShowPurchaseViewCommand;
            SalesTile.Command = NavigationMain.ShowSaleViewCommand;
            POSTile.Command = NavigationMain.ShowPointOfSaleViewCommand;
            StorageSectionTile.Command = NavigationMain.ShowStorageViewCommand;
            CashBankSectionTile.Command = NavigationMain.ShowCashBankViewCommand;
            AnalysisSectionTile.Command = NavigationMain.ShowAnalysisReportsCommand;            
            EInvoicingSectionTile.Command = NavigationMain.ShowEInvoicingViewCommand;            
            AdminToolsSectionTile.Command = NavigationMain.ShowAdminToolsViewCommand;            
            UserAWPSSTile.Command = NavigationMain.ShowUserAWPViewCommand;            

            // Among other things this subscribes MainView_Initialized to Loaded, so the visibility
            // pass happens after construction rather than inside it.
            AddSafeEventHandlers();

            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// Runs on Loaded despite its name. It decides each section tile's visibility while
        /// counting the visible ones, sizes them, restores section collapse states, fills captions
        /// from resources, decides quick-start tile visibility, and finally applies the
        /// ShowOnlyUserAWP switch, which overrides earlier choices.
        /// </summary>
        private void MainView_Initialized(object sender, EventArgs e)
        {
            if (_firstActivated)
            {
                // Counts every section tile made visible by the checks below, including the
                // e-invoicing, admin and UserAWP tiles, which are not passed to SetTileSize later.
                var tilesCount = (short)0;
                // Fetched once and reused by every Any check in this method; a tile's subsystem
                // counts as granted only when some entry's SubsystemId equals that tile's
                // constant.
                var accessibleSubsystems = Settings.UserAccessService.GetAccessibleSubsystems();

                // Appends a hyperlink to CloudLogoText; it has to stay inside the first-run guard
                // because each call adds one more link.
                CreateHyperlinkItem(CloudLogoText, QuataVik.SME.Common.Resources.CloudBenefits.ToUpper());                

                EInvoicingSectionTile.Visibility = Visibility.Collapsed;

                // Each section tile below follows the same rule unless noted otherwise: visible
                // and counted only when its subsystem is accessible and the application is online,
                // otherwise collapsed.
                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.PurchasesConst) && !Settings.IsOffline)
                {
                    PurchasesTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    PurchasesTile.Visibility = Visibility.Collapsed;
                }

                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst) && !Settings.IsOffline)
                {
                    SalesTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    SalesTile.Visibility = Visibility.Collapsed;
                }

                // POS is the only section tile that can appear offline. It shows whenever the POS
                // subsystem itself is accessible, online or not; failing that, it shows offline
                // when Sales is accessible and the MTBill navigator node permission allows
                // viewing. Comparing AllowView with true means only a definite true grants the
                // tile.
                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.PointOfSaleConst))
                {
                    POSTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else if (Settings.IsOffline && (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst) && Settings.UserAccessService.GetNavigatorNodePermission(2, UserAccessIdSE.MTBill).AllowView == true))
                {
                    POSTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    POSTile.Visibility = Visibility.Collapsed;
                }

                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.StorageConst) && !Settings.IsOffline)
                {
                    StorageSectionTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    StorageSectionTile.Visibility = Visibility.Collapsed;
                }

                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.CashBankConst) && !Settings.IsOffline)
                {
                    CashBankSectionTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    CashBankSectionTile.Visibility = Visibility.Collapsed;
                }

                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.AnalysisReportsConst) && !Settings.IsOffline)
                {
                    AnalysisSectionTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    AnalysisSectionTile.Visibility = Visibility.Collapsed;
                }

                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.EInvoicingConst) && !Settings.IsOffline)
                {
                    EInvoicingSectionTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    EInvoicingSectionTile.Visibility = Visibility.Collapsed;
                }

                // The admin tile does not look at subsystems at all; it depends only on the
                // login's IsAdmin flag and being online.
                if (Settings.LoginService.IsAdmin == true && !Settings.IsOffline)
                {
                    AdminToolsSectionTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    AdminToolsSectionTile.Visibility = Visibility.Collapsed;
                }

                // Needs three things at once: the UserAWP subsystem, a navigator name from
                // parameters that is not null, empty or whitespace, and being online.
                if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.UserAWPConst) && !string.IsNullOrWhiteSpace(Settings.ParametersService.UserAWPNavigatorName()) && !Settings.IsOffline)
                {
                    UserAWPSSTile.Visibility = Visibility.Visible;
                    tilesCount += 1;
                }
                else
                {
                    UserAWPSSTile.Visibility = Visibility.Collapsed;
                }

                // Example: Purchases, Sales, POS, Storage and Admin visible gives 5, and 5 % 2 =
                // 1, so the first tile sized below becomes large; with 4 visible, every sized tile
                // keeps the normal size.
                bool tilesCountOdd = (tilesCount % 2) != 0;

                // Only these six tiles are sized, in this fixed order; SetTileSize enlarges at
                // most the first tile it receives, so this order decides which visible tile takes
                // the large slot.
                if (PurchasesTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref PurchasesTile);
                }

                if (SalesTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref SalesTile);
                }

                if (POSTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref POSTile);
                }

                if (StorageSectionTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref StorageSectionTile);
                }

                if (CashBankSectionTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref CashBankSectionTile);
                }

                if (AnalysisSectionTile.Visibility == Visibility.Visible)
                {
                    SetTileSize(tilesCountOdd, ref AnalysisSectionTile);
                }

                // Restores the stored expanded or collapsed state of the four page sections and
                // binds their arrow icons.
                GetSectionsCollapseStates();

                // Headers and quick-start captions come from resource strings; the three support
                // service titles are fixed text.
                AS_Trade_Header.Content = Common.Resources.ProgramName;
                AS_Trade_MobileApp_Header.Content = QuataVik.SME.Common.Resources.MobileApp;
                AS_Trade_QuickStart_Header.Content = QuataVik.SME.Common.Resources.QuickStartCentre;
                AS_Trade_Helper_Header.Content = QuataVik.SME.Common.Resources.HelperCentre;
                AS_Accountant_Remote_Support.Content = QuataVik.SME.Common.Resources.Support;
                MobileAppText.Text = QuataVik.SME.Common.Resources.ScanQRAandInstallMobileApp;
                CompanyTileTextBlock.Text = QuataVik.SME.Common.Resources.CompanyInformation;
                GoodsTileTextBlock.Text = Common.Resources.AddGoodsAndServices;
                GoodRemainsTileTextBlock.Text = Common.Resources.EnterGoodsRemains;
                PartnersTileTextBlock.Text = QuataVik.SME.Common.Resources.AddPartners;
                PartnersRemCorrectTextBlock.Text = Common.Resources.EnterPartAccBalance;
                CashesTileTextBlock.Text = Common.Resources.EnterYourCashes;
                BankAccountsTileTextBlock.Text = QuataVik.SME.Common.Resources.AddSettlementAccounts;
                YouTubeLearningVideosLessonsTileTextBlock.Text = Common.Resources.ASTrade7TrainingLessons.ToUpper();
                YouTubeLearningVideosTileTextBlock.Text = Common.Resources.WatchASTrade7TrainingVideos.ToUpper();
                TeamViewerTileLabel.Content = "TeamViewer";
                TeamViewerTileContentTextBlock.Text = QuataVik.SME.Common.Resources.RemoteConnectionSupport;
                AnyDeskTileTitleLabel.Content = "AnyDesk";
                AnyDeskTileContentTextBlock.Text = QuataVik.SME.Common.Resources.RemoteConnectionSupport;
                TelegramTileLabel.Content = "Telegram";
                TelegramTileTextBlock.Text = QuataVik.SME.Common.Resources.TextForTelegramSupport;

                // Quick-start tile visibility is decided only online; offline, these tiles keep
                // whatever visibility the markup gives them.
                if (!Settings.IsOffline)
                {
                    // Purchases or Storage access shows both the goods tile and the goods-remains
                    // tile; Sales alone shows goods without remains; none of the three hides both.
                    if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.PurchasesConst) || accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.StorageConst))
                    {
                        GoodsTile.Visibility = Visibility.Visible;
                        GoodRemainsTile.Visibility = Visibility.Visible;
                    }
                    else if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst))
                    {
                        GoodsTile.Visibility = Visibility.Visible;
                        GoodRemainsTile.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        GoodsTile.Visibility = Visibility.Collapsed;
                        GoodRemainsTile.Visibility = Visibility.Collapsed;
                    }

                    // Purchases or Sales access shows all four partner and money tiles; CashBank
                    // alone shows partners, cashes and bank accounts but hides the partner balance
                    // correction tile.
                    if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.PurchasesConst) || accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.SalesConst))
                    {
                        PartnersTile.Visibility = Visibility.Visible;
                        PartnersRemCorrectTile.Visibility = Visibility.Visible;
                        CashesTile.Visibility = Visibility.Visible;
                        BankAccountsTile.Visibility = Visibility.Visible;
                    }
                    else if (accessibleSubsystems.Any(p => p.SubsystemId == Trade.Common.SmartEnums.SubsystemTypesSE.CashBankConst))
                    {
                        PartnersTile.Visibility = Visibility.Visible;
                        CashesTile.Visibility = Visibility.Visible;
                        BankAccountsTile.Visibility = Visibility.Visible;
                        PartnersRemCorrectTile.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        PartnersTile.Visibility = Visibility.Collapsed;
                        PartnersRemCorrectTile.Visibility = Visibility.Collapsed;
                        CashesTile.Visibility = Visibility.Collapsed;
                        BankAccountsTile.Visibility = Visibility.Collapsed;
                    }
                }

                // This only ever collapses the quick-start grid; when the parameter is on, the
                // grid keeps its visibility from markup.
                if (!Settings.ParametersService.ShowQuickStartCentre())
                {
                    AS_Trade_QuickStart_Grid.Visibility = Visibility.Collapsed;
                }

                // Runs last so it overrides the checks above, after SetTileSize has already run.
                // It collapses six section tiles; the POS, admin and UserAWP tiles keep the
                // visibility decided earlier.
                if (Settings.ParametersService.ShowOnlyUserAWP())
                {
                    PurchasesTile.Visibility = Visibility.Collapsed;
                    SalesTile.Visibility = Visibility.Collapsed;                                        
                    StorageSectionTile.Visibility = Visibility.Collapsed;                    
                    CashBankSectionTile.Visibility= Visibility.Collapsed;
                    AnalysisSectionTile.Visibility = Visibility.Collapsed;
                    EInvoicingSectionTile.Visibility = Visibility.Collapsed;                    
                }
                
                _firstActivated = false;
            }
        }

        /// <summary>
        /// True until SetTileSize has run once. Because the setup runs once per instance, it marks
        /// the first visible tile in the sizing order.
        /// </summary>
        private bool _setTileSize_firstCall = true;

        /// <summary>
        /// For each of four sections it reads a Boolean from the registry, shows or collapses the
        /// section body, and binds the section's arrow image through the ImageByNameConverter
        /// resource. A collapsed section gets the down icon name as converter parameter and an
        /// expanded one gets the up icon name. The registry key names here must match those written
        /// by the Collapse*Section_Clicked handlers.
        /// </summary>
        private void GetSectionsCollapseStates()
        {

            // FindResource throws if no resource with this key is found in the lookup chain, so
            // the converter must be declared in markup or application resources.
            IValueConverter imgConverter = (IValueConverter)this.FindResource("ImageByNameConverter");
            // The binding has no Path or Source, so the converter receives the image's DataContext
            // as its value; only the ConverterParameter varies between sections.
            Binding bnd = new Binding
            {
                Converter = imgConverter
            };


            // A false result means the section opens expanded with the up arrow.
            bool isCollapsed_MobileAppSection = RegistryHelper.ReadBoolFromRegistry("MobileAppSectionIsCollapsed");
            if (isCollapsed_MobileAppSection)
            {
                MobileAppContentSectionScrollView.Visibility = Visibility.Collapsed;
                bnd.ConverterParameter = "down_16.svg";
            }
            else
            {
                MobileAppContentSectionScrollView.Visibility = Visibility.Visible;
                bnd.ConverterParameter = "up_16.svg";
            }

            // SetBinding replaces any binding already set on Image.Source for this image.
            BindingOperations.SetBinding(MobileAppSectionColapseImage, Image.SourceProperty, bnd);

            // Each section gets its own Binding object because a Binding cannot be modified once
            // it has been applied, and each one carries a different ConverterParameter.
            Binding bnd_QuickStartSection = new Binding
            {
                Converter = imgConverter
            };

            bool isCollapsed_QuickStartSection = RegistryHelper.ReadBoolFromRegistry("QuickStartSectionIsCollapsed");
            if (isCollapsed_QuickStartSection)
            {
                AS_Trade_QuickStart_Header_ScrollViewer.Visibility = Visibility.Collapsed;
                bnd_QuickStartSection.ConverterParameter = "down_16.svg";
            }
            else
            {
                AS_Trade_QuickStart_Header_ScrollViewer.Visibility = Visibility.Visible;
                bnd_QuickStartSection.ConverterParameter = "up_16.svg";
            }

            BindingOperations.SetBinding(QuickStartSectionCollapseImage, Image.SourceProperty, bnd_QuickStartSection);

            Binding bind_WorkingHelperSection = new Binding
            {
                Converter = imgConverter
            };

            bool isCollapsed_WorkingHelperSection = RegistryHelper.ReadBoolFromRegistry("WorkingHelperSectionIsCollapsed");
            if (isCollapsed_WorkingHelperSection)
            {
                AS_Trade_Helper_Header_ScrollViewer.Visibility = Visibility.Collapsed;
                bind_WorkingHelperSection.ConverterParameter = "down_16.svg";
            }
            else
            {
                AS_Trade_Helper_Header_ScrollViewer.Visibility = Visibility.Visible;
                bind_WorkingHelperSection.ConverterParameter = "up_16.svg";
            }

            BindingOperations.SetBinding(WorkingHelperSectionCollapseImage, Image.SourceProperty, bind_WorkingHelperSection);


            Binding bind_RemoteSupportSection = new Binding
            {
                Converter = imgConverter
            };

            bool isCollapsed_RemoteSupportSection = RegistryHelper.ReadBoolFromRegistry("RemoteSupportSectionIsCollapsed");
            if (isCollapsed_RemoteSupportSection)
            {
                AS_Trade_Remote_Support_ScrollViewer.Visibility = Visibility.Collapsed;
                bind_RemoteSupportSection.ConverterParameter = "down_16.svg";
            }
            else
            {
                AS_Trade_Remote_Support_ScrollViewer.Visibility = Visibility.Visible;
                bind_RemoteSupportSection.ConverterParameter = "up_16.svg";
            }

            BindingOperations.SetBinding(RemoteSupportSectionColapseImage, Image.SourceProperty, bind_RemoteSupportSection);

        }

        /// <summary>
        /// Every subscription here wraps the target method in SafeEventHandler&lt;T&gt;, and that
        /// wrapper's Handler member is what gets attached to the event.
        /// </summary>
        private void AddSafeEventHandlers()
        {
            // Loaded, not Initialized, drives the setup; repeated Loaded events are what the
            // _firstActivated guard exists for.
            Loaded += new RoutedEventHandler(new SafeEventHandler<EventArgs>(this.MainView_Initialized).Handler);

            CompanyTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.CompanyTile_Click).Handler);
            GoodsTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.GoodsTile_Click).Handler);
            GoodRemainsTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.GoodRemainsTile_Click).Handler);
            PartnersTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.PartnersTile_Click).Handler);
            PartnersRemCorrectTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.PartnersRemCorrectTile_Click).Handler);
            CashesTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.CashesTile_Click).Handler);
            BankAccountsTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.BankAccountsTile_Click).Handler);
            // The cloud logo responds both to a click on the tile and to a left-button release on
            // its text, and both routes reach CloudLogoTile_Click.
            CloudLogoTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.CloudLogoTile_Click).Handler);            
            CloudLogoText.MouseLeftButtonUp += new MouseButtonEventHandler(new SafeEventHandler<EventArgs>(this.CloudLogoTile_Click).Handler);
            YouTubeLearningVideosTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.YouTubeLearningVideosTile_Click).Handler);
            YouTubeLearningVideosLessonsTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.YouTubeLearningVideosLessonsTile_Click).Handler);
            TeamViewerTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.TeamViewerTile_Click).Handler);
            AnyDeskTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.AnyDeskTile_Click).Handler);
            TelegramTile.Click += new EventHandler(new SafeEventHandler<EventArgs>(this.TelegramTile_Click).Handler);
        }

        /// <summary>
        /// Builds a hyperlink containing cmdCaption as a single run and appends it to the
        /// TextBlock's inlines, so calling it twice on the same block yields two links. The link
        /// copies the TextBlock's Name, which NavigateHyperLink checks to decide whether to open
        /// the page.
        /// </summary>
        private static void CreateHyperlinkItem(TextBlock txt, string cmdCaption)
        {
            var httpLink = new Hyperlink();
            var linkRun = new Run(cmdCaption);
            httpLink.Name = txt.Name;
            httpLink.Inlines.Add(linkRun);
            txt.Inlines.Add(httpLink);

            // BrushConverter parses the hex colour string into a SolidColorBrush; a string it
            // cannot parse would throw here.
            httpLink.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#66676a");
            // A WPF Hyperlink raises RequestNavigate on click only when NavigateUri is set; the
            // handler ignores this address and opens its own fixed page instead.
            httpLink.NavigateUri = new Uri("http://www.product-site.example");
            httpLink.RequestNavigate += new RequestNavigateEventHandler(new SafeEventHandler<RequestNavigateEventArgs>(NavigateHyperLink).Handler);
        }

        /// <summary>
        /// Each tile passed in gets width 298 and height 86; the first call also switches the tile
        /// to TileSize.Large, but only when the visible count is odd. The tile is passed by ref,
        /// yet only its properties change and the reference is never reassigned.
        /// </summary>
        private void SetTileSize(bool tilesCountOdd, ref Tile tile)
        {

            // Example: five visible tiles with Purchases hidden make Sales the first call, so
            // Sales becomes Large; with four visible, the first call only clears the flag and no
            // tile is enlarged.
            if (_setTileSize_firstCall && tilesCountOdd)
            {
                tile.Size = TileSize.Large;
                tile.Width = 298;
            }
            else
            {
                tile.Width = 298;
            }
            tile.Height = 86;

            // Cleared on the first call whatever the parity, so later tiles never become large
            // even when the count is odd.
            if (_setTileSize_firstCall)
            {
                _setTileSize_firstCall = false;
            }
        }

        /// <summary>
        /// Handles RequestNavigate for links built by CreateHyperlinkItem. The cast assumes the
        /// sender is a Hyperlink; only a link named CloudLogoText opens the page, and other names
        /// do nothing.
        /// </summary>
        private static void NavigateHyperLink(object sender, RequestNavigateEventArgs e)
        {
            if (((Hyperlink)sender).Name == "CloudLogoText")
            {
                // UseShellExecute = true lets the shell open the address with the default browser;
                // without it Process.Start would try to run the address as an executable.
                Process.Start(new ProcessStartInfo { FileName = "https://www.product-site.example/cloud", UseShellExecute = true });
            }
        }

        /// <summary>
        /// Opens the options window through the hosting environment; this handler makes no
        /// permission check.
        /// </summary>
        private void CompanyTile_Click(object sender, EventArgs e)
        {
            Settings.HostingEnvironment.ShowOptionsWindow();
        }

        /// <summary>
        /// Requires view permission on the Goods data provider, and comparing with true means only
        /// an explicit true grants access. Otherwise a warning names the user and the refused
        /// section.
        /// </summary>
        private void GoodsTile_Click(object sender, EventArgs e)
        {
            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.Goods).AllowView == true)
            {
                new DataView.Goods().Show(false, true, null, false);
            }
            else
            {
                // MessageBox here is the Core.UI class from the using alias, not the WPF one; the
                // format string receives the user name first and the section name second.
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, Common.Resources.MaterialsAndServices), Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
            
        }

        /// <summary>
        /// Entering remains creates a new MTIncome document, so the check is add permission on that
        /// document type rather than view permission on a data provider.
        /// </summary>
        private void GoodRemainsTile_Click(object sender, EventArgs e)
        {
            if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.MTIncome).AllowAdd == true)
            {
                // Create builds the document first and ShowWindow opens it in NewCreate mode; the
                // last argument is passed as -1.
                Settings.DocumentService.ShowWindow(Settings.DocumentService.Create(DocumentTypeSE.MTIncome), Core.UI.Enums.WindowViewMode.NewCreate, -1);
            }
            else
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, Common.Resources.DocMTIncomeRem), QuataVik.SME.Trade.Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// Opens a video playlist in the default browser through the shell.
        /// </summary>
        private void YouTubeLearningVideosTile_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://www.youtube.com/playlist?list=PL0knAScOnicZjJMflRlBfRW-k6dqzkZYK") { UseShellExecute = true });
        }

        /// <summary>
        /// Same pattern as GoodsTile_Click, gated on view permission for the Partners provider.
        /// </summary>
        private void PartnersTile_Click(object sender, EventArgs e)
        {
            if ( Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.Partners).AllowView == true)
            {
                new DataView.Partners().Show(false, true, null, false);
            }
            else
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, QuataVik.SME.Common.Resources.Partners), Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }

        }

        /// <summary>
        /// Opens a new PartnerRemGroupCorrect document in NewCreate mode when the user may add that
        /// document type; otherwise it shows the refusal warning.
        /// </summary>
        private void PartnersRemCorrectTile_Click(object sender, EventArgs e)
        {
            if (Settings.UserAccessService.GetDocumentPermission(DocumentTypeSE.PartnerRemGroupCorrect).AllowAdd == true)
            {
                Settings.DocumentService.ShowWindow(Settings.DocumentService.Create(DocumentTypeSE.PartnerRemGroupCorrect), Core.UI.Enums.WindowViewMode.NewCreate, -1);
            }
            else
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, Common.Resources.PartnerRemGroupCorrection), QuataVik.SME.Trade.Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }
        }
        /// <summary>
        /// Gated on view permission for the CashDesks provider before DataView.Cashes is shown.
        /// </summary>
        private void CashesTile_Click(object sender, EventArgs e)
        {
            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.CashDesks).AllowView == true)
            {
                new DataView.Cashes().Show(false, true, null, false);
            }
            else
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, QuataVik.SME.Common.Resources.Cashes), QuataVik.SME.Trade.Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }

        }

        /// <summary>
        /// Gated on view permission for the AccountsInBank provider before DataView.AccountInBanks
        /// is shown.
        /// </summary>
        private void BankAccountsTile_Click(object sender, EventArgs e)
        {
            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.AccountsInBank).AllowView == true)
            {
                new DataView.AccountInBanks().Show(false, true, null, false);
            }
            else
            {
                MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.MenuItemNotAllowedForUser, Settings.LoginService.UserName, QuataVik.SME.Common.Resources.SettlementAccounts), QuataVik.SME.Trade.Common.Resources.ProgramName,
               MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
            }

        }

        /// <summary>
        /// Opens a second playlist through the shell, the same way YouTubeLearningVideosTile_Click
        /// does.
        /// </summary>
        private void YouTubeLearningVideosLessonsTile_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://www.youtube.com/watch?v=pMl9t6LvSDw&list=PL0knAScOnicb_059jAJZ3SVemlaMAlZgf") { UseShellExecute = true });
        }

        /// <summary>
        /// Hover styling for the support-area tiles, chosen by the sender's Name. The cast throws
        /// if the sender is not a Tile, and a name not listed falls to default and changes nothing.
        /// The two video tiles also get a gradient background, while the three service tiles only
        /// change their text colour.
        /// </summary>
        private void AS_Trade_Helper_Tiles_MouseEnter(object sender, MouseEventArgs e)
        {
            var tempTile = (Tile)sender;

            var tempForeground = Settings.GetApplicationBrush();

            // Vertical gradient from top centre to bottom centre. The second stop sits at offset
            // 1.3, past the tile's bottom edge, so at that edge the blend is only about 1 / 1.3 ≈
            // 77% of the way to the second colour.
            LinearGradientBrush gradObj = new LinearGradientBrush();
            gradObj.StartPoint = new System.Windows.Point(0.5, 0);
            gradObj.EndPoint = new System.Windows.Point(0.5, 1);
            gradObj.GradientStops.Add(new GradientStop((Color)(ColorConverter.ConvertFromString("#F38020")), 0.0));
            gradObj.GradientStops.Add(new GradientStop((Color)(ColorConverter.ConvertFromString("#FFFFFF")), 1.3));

            switch (tempTile.Name)
            {
                case "YouTubeLearningVideosLessonsTile":
                    YouTubeLearningVideosLessonsTileBorder.Background = gradObj;
                    YouTubeLearningVideosLessonsTileTextBlock.Foreground = tempForeground;
                    break;
                case "YouTubeLearningVideosTile":
                    YouTubeLearningVideosTileBorder.Background = gradObj;
                    YouTubeLearningVideosTileTextBlock.Foreground = tempForeground;
                    break;
                case "TeamViewerTile":
                    TeamViewerTileContentTextBlock.Foreground = tempForeground;
                    TeamViewerTileLabel.Foreground = tempForeground;
                    break;
                case "AnyDeskTile":
                    AnyDeskTileContentTextBlock.Foreground = tempForeground;
                    AnyDeskTileTitleLabel.Foreground = tempForeground;
                    break;
                case "TelegramTile":
                    TelegramTileTextBlock.Foreground = tempForeground;
                    TelegramTileLabel.Foreground = tempForeground;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Undoes the hover styling: the video tiles get a solid background brush built fresh on
        /// each call, and every listed tile's text returns to the foreground brush from Settings.
        /// The case names must stay in step with the MouseEnter handler.
        /// </summary>
        private void AS_Trade_Helper_Tiles_MouseLeave(object sender, MouseEventArgs e)
        {
            var tempTile = (Tile)sender;
            var tehpBgrd = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#439467")));

            var tempForeground = Settings.GetForegroundBrush();

            switch (tempTile.Name)
            {
                case "YouTubeLearningVideosLessonsTile":
                    YouTubeLearningVideosLessonsTileBorder.Background = tehpBgrd;
                    YouTubeLearningVideosLessonsTileTextBlock.Foreground = tempForeground;
                    break;
                case "YouTubeLearningVideosTile":
                    YouTubeLearningVideosTileBorder.Background = tehpBgrd;
                    YouTubeLearningVideosTileTextBlock.Foreground = tempForeground;
                    break;
                case "TeamViewerTile":
                    TeamViewerTileContentTextBlock.Foreground = tempForeground;
                    TeamViewerTileLabel.Foreground = tempForeground;
                    break;
                case "AnyDeskTile":
                    AnyDeskTileContentTextBlock.Foreground = tempForeground;
                    AnyDeskTileTitleLabel.Foreground = tempForeground;
                    break;
                case "TelegramTile":
                    TelegramTileTextBlock.Foreground = tempForeground;
                    TelegramTileLabel.Foreground = tempForeground;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Hover for quick-start tiles: the caption takes the application brush and the icon
        /// switches to a green variant loaded by file name through ImageService.
        /// </summary>
        private void AS_Trade_QuickStart_Tiles_MouseEnter(object sender, MouseEventArgs e)
        {
            var tempTile = (Tile)sender;

            var tempForeground = Settings.GetApplicationBrush(); 

            switch (tempTile.Name)
            {
                case "CompanyTile":
                    CompanyTileTextBlock.Foreground = tempForeground;
                    CompanyTileImage.Source = ImageService.GetImage("building_tools_Trade_green_32.svg");
                    break;
                case "GoodsTile":
                    GoodsTileTextBlock.Foreground = tempForeground;
                    GoodsTileImage.Source = ImageService.GetImage("package_front_Trade_green_32.svg");
                    break;
                // The goods-remains tile reuses the goods icon, here and in the MouseLeave
                // handler.
                case "GoodRemainsTile":
                    GoodRemainsTileTextBlock.Foreground = tempForeground;
                    GoodRemainsTileImage.Source = ImageService.GetImage("package_front_Trade_green_32.svg");
                    break;
                case "PartnersTile":
                    PartnersTileTextBlock.Foreground = tempForeground;
                    PartnersTileImage.Source = ImageService.GetImage("fill_partners_info_Trade_green_32.svg");
                    break;
                case "PartnersRemCorrectTile":
                    PartnersRemCorrectTextBlock.Foreground = tempForeground;
                    PartnersRemCorrectTileImage.Source = ImageService.GetImage("fill_partners_rem_Trade_green_32.svg");
                    break;
                case "CashesTile":
                    CashesTileTextBlock.Foreground = tempForeground;
                    CashesTileImage.Source = ImageService.GetImage("fill_cashes_Trade_green_32.svg");
                    break;
                case "BankAccountsTile":
                    BankAccountsTileTextBlock.Foreground = tempForeground;
                    BankAccountsTileImage.Source = ImageService.GetImage("building_coins_Trade_green_32.svg");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores quick-start tiles to the foreground brush and gray icons; each case mirrors the
        /// matching case in the MouseEnter handler.
        /// </summary>
        private void AS_Trade_QuickStart_Tiles_MouseLeave(object sender, MouseEventArgs e)
        {
            var tempTile = (Tile)sender;

            var tempForeground = Settings.GetForegroundBrush();
            

            switch (tempTile.Name)
            {
                case "CompanyTile":
                    CompanyTileTextBlock.Foreground = tempForeground;
                    CompanyTileImage.Source = ImageService.GetImage("building_tools_Trade_gray_32.svg");
                    break;
                case "GoodsTile":
                    GoodsTileTextBlock.Foreground = tempForeground;
                    GoodsTileImage.Source = ImageService.GetImage("package_front_Trade_gray_32.svg");
                    break;
                case "GoodRemainsTile":
                    GoodRemainsTileTextBlock.Foreground = tempForeground;
                    GoodRemainsTileImage.Source = ImageService.GetImage("package_front_Trade_gray_32.svg");
                    break;
                case "PartnersTile":
                    PartnersTileTextBlock.Foreground = tempForeground;
                    PartnersTileImage.Source = ImageService.GetImage("fill_partners_info_Trade_gray_32.svg");
                    break;
                case "PartnersRemCorrectTile":
                    PartnersRemCorrectTextBlock.Foreground = tempForeground;
                    PartnersRemCorrectTileImage.Source = ImageService.GetImage("fill_partners_rem_Trade_gray_32.svg");
                    break;
                case "CashesTile":
                    CashesTileTextBlock.Foreground = tempForeground;
                    CashesTileImage.Source = ImageService.GetImage("fill_cashes_Trade_gray_32.svg");
                    break;
                case "BankAccountsTile":
                    BankAccountsTileTextBlock.Foreground = tempForeground;
                    BankAccountsTileImage.Source = ImageService.GetImage("building_coins_Trade_gray_32.svg");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the same cloud page as NavigateHyperLink; both the tile click and the mouse-up on
        /// the logo text reach this method.
        /// </summary>
        private void CloudLogoTile_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo { FileName = "https://www.product-site.example/cloud", UseShellExecute = true });
        }

        /// <summary>
        /// Prefers a local AnyDesk.exe and otherwise falls back to a download address; the shell
        /// opens either one, launching a local program or passing the address to the browser.
        /// Exceptions are caught and passed to Settings.ErrorHandler with true as the second
        /// argument instead of propagating.
        /// </summary>
        private void AnyDeskTile_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built from Environment.CurrentDirectory, the process working
                // directory, which need not be the folder the program's files live in.
                var name = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + "AnyDesk.exe";

                if (!System.IO.File.Exists(name))
                {
                    name = "https://download.anydesk.com/AnyDesk.exe";
                }

                Process.Start(new ProcessStartInfo { FileName = name, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Same local-then-download scheme as AnyDeskTile_Click, but the local file looked for is
        /// ASRemoteSupport.exe.
        /// </summary>
        private void TeamViewerTile_Click(object sender, EventArgs e)
        {
            try
            {                
                var name = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + "ASRemoteSupport.exe";

                if (!System.IO.File.Exists(name))
                {
                    name = "https://download.product-site.example/TechSupport/AsRemoteSupport.exe";
                }

                Process.Start(new ProcessStartInfo { FileName = name, UseShellExecute = true });
                
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Opens the support chat address through the shell; there is no local fallback, and any
        /// exception goes to Settings.ErrorHandler.
        /// </summary>
        private void TelegramTile_Click(object sender, EventArgs e) 
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://t.me/+J-zFNtGhRX5lNmVi") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Toggles the mobile-app section, treating its current Visibility as the state, swaps the
        /// arrow icon, and stores the new state under the key GetSectionsCollapseStates reads, so
        /// the choice survives a restart.
        /// </summary>
        private void CollapseMobileAppSection_Clicked(object sender, RoutedEventArgs e)
        {
            IValueConverter imgConverter = (IValueConverter)this.FindResource("ImageByNameConverter");
            // A new Binding is built on every click because an applied Binding cannot be modified;
            // SetBinding below replaces the previous one on the image.
            Binding bnd = new Binding
            {
                Converter = imgConverter
            };

            if (MobileAppContentSectionScrollView.Visibility == Visibility.Collapsed)
            {
                MobileAppContentSectionScrollView.Visibility = Visibility.Visible;
                bnd.ConverterParameter = "up_16.svg";
                RegistryHelper.StoreToRegistry("MobileAppSectionIsCollapsed", false);
            }
            else
            {
                MobileAppContentSectionScrollView.Visibility = Visibility.Collapsed;
                bnd.ConverterParameter = "down_16.svg";
                RegistryHelper.StoreToRegistry("MobileAppSectionIsCollapsed", true);
            }

            BindingOperations.SetBinding(MobileAppSectionColapseImage, Image.SourceProperty, bnd);            
        }

        /// <summary>
        /// Same toggle for the quick-start section; its key must match QuickStartSectionIsCollapsed
        /// in GetSectionsCollapseStates.
        /// </summary>
        private void CollapseQuickStartSection_Clicked(object sender, RoutedEventArgs e)
        {
            IValueConverter imgConverter = (IValueConverter)this.FindResource("ImageByNameConverter");
            Binding bnd = new Binding
            {
                Converter = imgConverter
            };

            if (AS_Trade_QuickStart_Header_ScrollViewer.Visibility == Visibility.Collapsed)
            {
                AS_Trade_QuickStart_Header_ScrollViewer.Visibility = Visibility.Visible;
                bnd.ConverterParameter = "up_16.svg";
                RegistryHelper.StoreToRegistry("QuickStartSectionIsCollapsed", false);
            }
            else
            {
                AS_Trade_QuickStart_Header_ScrollViewer.Visibility = Visibility.Collapsed;
                bnd.ConverterParameter = "down_16.svg";
                RegistryHelper.StoreToRegistry("QuickStartSectionIsCollapsed", true);
            }

            BindingOperations.SetBinding(QuickStartSectionCollapseImage, Image.SourceProperty, bnd);
        }

        /// <summary>
        /// Toggles the helper section; its key is WorkingHelperSectionIsCollapsed, which does not
        /// follow the method name and must match the load side.
        /// </summary>
        private void CollapseHelperSection_Clicked(object sender, RoutedEventArgs e)
        {
            IValueConverter imgConverter = (IValueConverter)this.FindResource("ImageByNameConverter");
            Binding bnd = new Binding
            {
                Converter = imgConverter
            };

            if (AS_Trade_Helper_Header_ScrollViewer.Visibility == Visibility.Collapsed)
            {
                AS_Trade_Helper_Header_ScrollViewer.Visibility = Visibility.Visible;
                bnd.ConverterParameter = "up_16.svg";
                RegistryHelper.StoreToRegistry("WorkingHelperSectionIsCollapsed", false);
            }
            else
            {
                AS_Trade_Helper_Header_ScrollViewer.Visibility = Visibility.Collapsed;
                bnd.ConverterParameter = "down_16.svg";
                RegistryHelper.StoreToRegistry("WorkingHelperSectionIsCollapsed", true);
            }

            BindingOperations.SetBinding(WorkingHelperSectionCollapseImage, Image.SourceProperty, bnd);
        }

        /// <summary>
        /// Toggles the remote-support section and persists the new state under
        /// RemoteSupportSectionIsCollapsed.
        /// </summary>
        private void CollapseRemoteSupportSection_Clicked(object sender, RoutedEventArgs e)
        {
            IValueConverter imgConverter = (IValueConverter)this.FindResource("ImageByNameConverter");
            Binding bnd = new Binding
            {
                Converter = imgConverter
            };

            if (AS_Trade_Remote_Support_ScrollViewer.Visibility == Visibility.Collapsed)
            {
                AS_Trade_Remote_Support_ScrollViewer.Visibility = Visibility.Visible;
                bnd.ConverterParameter = "up_16.svg";
                RegistryHelper.StoreToRegistry("RemoteSupportSectionIsCollapsed", false);
            }
            else
            {
                AS_Trade_Remote_Support_ScrollViewer.Visibility = Visibility.Collapsed;
                bnd.ConverterParameter = "down_16.svg";
                RegistryHelper.StoreToRegistry("RemoteSupportSectionIsCollapsed", true);
            }

            BindingOperations.SetBinding(RemoteSupportSectionColapseImage, Image.SourceProperty, bnd);
        }
    }
}
