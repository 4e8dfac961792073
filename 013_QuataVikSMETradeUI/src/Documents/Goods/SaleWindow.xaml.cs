/*
 * Declares part of a point-of-sale sale window that extends BasePOSSaleWindow and implements the
 * IScanable and IMagneticCardReadable interfaces. This portion holds a fixed help identifier, four
 * touch-pad user controls, a set of decimal bonus and payment amounts with a bonus-card flag, and
 * a private event for row-info changes.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.LayoutControl;
using System.Collections.Concurrent;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using Cursors = System.Windows.Input.Cursors;
using Excel = Microsoft.Office.Interop.Excel;
using Image = System.Windows.Controls.Image;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using UserControl = System.Windows.Controls.UserControl;
using WindowStartupLocation = System.Windows.WindowStartupLocation;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Expression-bodied, so every read returns the same constant and there is no backing field
        /// to change.
        /// </summary>
        public string HelpID => "POS_Sale";
        
        /// <summary>
        /// The four pad controls are readonly, so they can be assigned only in a constructor or
        /// initializer and never replaced afterwards.
        /// </summary>
        private readonly SaleTouchModeButtonsPadUserControl _saleTouchModeButtonsPadUserControl;
        private readonly SaleTouchModeWithFavoritesButtonsPadUserControl _saleTouchModeWithFavoritesButtonsPadUserControl;
        private readonly SaleTouchModeWithFavoritesAltModeButtonsPadUserControl _saleTouchModeWithFavoritesAltModeButtonsPadUserControl;
        private readonly FavoritesTouchPadControl _favoritesTouchPadControl;

        /// <summary>
        /// These decimal amounts start at zero and the flag below starts false until code sets
        /// them.
        /// </summary>
        private decimal _partContractBonusPercentOrPoint;
        private decimal _currentBonusRemain;
        private bool _isBonusCard;
        private decimal _addedBonusValue;
        private decimal _summaPayByBonusValue;
        private decimal _summaCreditValue;
        private decimal _summaPrePaymentValue;
        private decimal _calculatedBonusValue;
        private decimal _summaCashSubtractBonus;
        private decimal _summaPlCardSubtractBonus;
        private decimal _summaPrePaymentSubtractBonus;

        /// <summary>
        /// The event is private, so only this class can subscribe or raise it, and it is null while
        /// it has no handlers.
        /// </summary>
        private event RowInfoChangedEventHandler RowInfoChangedEvent;
    }
}
