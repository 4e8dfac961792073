/*
 * Builds the row of tile-bar links that the module pages show for jumping to other subsystems.
 * SystemsUIList reads the user's accessible subsystems, the offline flag and a parameter to decide
 * which entries apply. It hands each entry to CreateSysItem, which wraps a caption and a
 * navigation command in a TileBarItem. Each view passes its own subsystem, so that subsystem is
 * left out of its own bar.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using QuataVik.SME.Trade.UI.MetroNavigation.ViewModel;
using DevExpress.Xpf.Navigation;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Trade.Common.Parameters;

namespace QuataVik.SME.Trade.UI.MetroNavigation.View
{
    public class BaseView
    {
        /// <summary>
        /// Entries come in a fixed order: Purchases, Sales, point of sale, Storage, cash and bank,
        /// analysis reports, e-invoicing, then administrative tools. An entry is added only when
        /// the accessible subsystems contain its id and it is not currentSystem. Example: online,
        /// with the parameter off, a non-admin on the cash-and-bank page with access to Sales and
        /// CashBank gets one item, Sales.
        /// </summary>
        public static List<TileBarItem> SystemsUIList(Trade.Client.Enums.SubSystemTypes currentSystem)
        {
            var result = new List<TileBarItem>();

            var subsystems = Core.UI.Settings.UserAccessService.GetAccessibleSubsystems();

            // In offline mode nothing is added, so the list comes back empty and the page shows no
            // subsystem links, not even administrative tools.
            if (!Core.UI.Settings.IsOffline)
            {
                // When this parameter is set, point of sale is the only subsystem offered. It is
                // skipped on the point-of-sale page itself, which leaves that page with at most
                // the admin entry.
                if (ParametersExtensions.ShowOnlyUserAWP(Core.UI.Settings.ParametersService))
                {
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.PointOfSaleSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.PointOfSaleSS))
                        {
                            result.Add(CreateSysItem(Trade.Common.Resources.PointOfSalePOS, NavigationMain.ShowPointOfSaleViewCommand));
                        }
                    }
                }
                else
                {
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.PurchasesSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.PurchasesSS))
                        {
                            result.Add(CreateSysItem(Trade.Common.Resources.Purchases, NavigationMain.ShowPurchaseViewCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.SalesSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.SalesSS))
                        {
                            result.Add(CreateSysItem(Resources.Sales, NavigationMain.ShowSaleViewCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.PointOfSaleSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.PointOfSaleSS))
                        {
                            result.Add(CreateSysItem(Trade.Common.Resources.PointOfSalePOS, NavigationMain.ShowPointOfSaleViewCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.StorageSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.StorageSS))
                        {
                            result.Add(CreateSysItem(Resources.Storage, NavigationMain.ShowStorageViewCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.CashBankSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.CashBankSS))
                        {
                            result.Add(CreateSysItem(Trade.Common.Resources.CashBank, NavigationMain.ShowCashBankViewCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.AnalysisReports)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.AnalysisReports))
                        {
                            result.Add(CreateSysItem(Resources.AnalysisCaption, NavigationMain.ShowAnalysisReportsCommand));
                        }
                    }
                    if (currentSystem != Trade.Client.Enums.SubSystemTypes.eInvoicingSS)
                    {
                        if (subsystems.Any(p => p.SubsystemId == (int)Trade.Client.Enums.SubSystemTypes.eInvoicingSS))
                        {
                            result.Add(CreateSysItem(Resources.EInvoicing, NavigationMain.ShowEInvoicingViewCommand));
                        }
                    }
                }
                // Administrative tools depend on the admin flag alone, not on the
                // accessible-subsystem list, and are added after either parameter branch.
                if (Core.UI.Settings.LoginService.IsAdmin && currentSystem != Trade.Client.Enums.SubSystemTypes.AdminTools)
                {
                    result.Add(CreateSysItem(Resources.AdministrativeTools, NavigationMain.ShowAdminToolsViewCommand));
                }
            }
            return result;
        }
        /// <summary>
        /// Passing an image name shows the picture, uses the name as the tooltip and puts the
        /// command on the tile. With the default empty name, as every call here uses, the caption
        /// becomes a hyperlink that carries the command.
        /// </summary>
        private static TileBarItem CreateSysItem(string systemName, System.Windows.Input.ICommand cmd, string image = "")
        {
            var tbi = new TileBarItem();
            if (!string.IsNullOrWhiteSpace(image))
            {
                var dxImage = new DXImage
                {
                    Source = Core.UI.ImageService.GetImage(image, false)
                };
                tbi.Content = dxImage;
                tbi.Command = cmd;
                tbi.ToolTip = systemName;
                tbi.FontSize = 12;
            }
            else
            {
                // The tile's own Command stays unset in this branch, so navigation runs through
                // the link text.
                var hyperLink = new Hyperlink();
                var hyperLinkText = new Run(systemName);
                hyperLink.Inlines.Add(hyperLinkText);
                tbi.Content = hyperLink;
                hyperLink.Command = cmd;
                hyperLink.Foreground = Core.UI.Settings.GetForegroundBrush();
                // Clearing TextDecorations removes the underline WPF hyperlinks get by default, so
                // the link reads as plain text in the foreground brush.
                hyperLink.TextDecorations = null;
                tbi.Margin = new Thickness(5);
                tbi.FontSize = 14;
                tbi.FontWeight = FontWeights.Normal;
                tbi.VerticalAlignment = VerticalAlignment.Center;
            }
            return tbi;
        }
    }
}
