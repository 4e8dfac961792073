/*
 * Builds and runs a WPF settings panel for a barcode scanner, a magnetic card reader, check and
 * label printers, cashier and pole displays, and an electronic scale. The constructor fills the
 * combo boxes from the machine's serial port names, fixed lists of serial parameters, installed
 * printers and display devices found through EnumDisplayDevices, and adds connect buttons with
 * status text built in code. FillSettings copies values from the singleton info objects into the
 * controls, and StoreSettings writes them back and asks each object to persist itself. The connect
 * handlers open a SerialPort through the hosting environment or ScaleConnector. The Update*Info
 * methods then reread the port state into the _*Connected flags, which decide what the next click
 * does.
 */
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.SmartEnums;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Common = QuataVik.SME.Trade.Common;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI
{
    public partial class DeviceSettings
    {
        /// <summary>
        /// Filled once in the constructor by GetMonitorsList, which returns null if enumeration
        /// throws. FillSettings searches it by index, so its order must match the items in
        /// PDMonitors.
        /// </summary>
        private readonly List<MonitorRow> _monitorsList;
        /// <summary>
        /// Also the ItemsSource of TouchModesComboBox, so an index in this list is the same index
        /// in the combo box.
        /// </summary>
        private readonly List<CodeCaptionPairsCacheRow> _touchModesList;
        /// <summary>
        /// Entry 0 has an empty code and name and stands for no scale. The other entries carry the
        /// codes that are passed to ScaleConnector.ChooseProtocol.
        /// </summary>
        private readonly List<CodeCaptionPairsCacheRow> _scaleTypesList;
        // Scanner connection controls
        private readonly Button _scannerConnect;
        /// <summary>
        /// Status text next to the scanner button. ScannerOptionsEnable collapses it when the
        /// scanner is switched off.
        /// </summary>
        private readonly TextBlock _scannerConnectionResult;
        /// <summary>
        /// Port state cached by UpdateScannerInfo. ScannerConnect_Click reads it after
        /// disconnecting to decide whether it should open the port again, which turns the button
        /// into a toggle.
        /// </summary>
        private bool _scannerConnected;
        // MCR connection controls
        private readonly Button _mcrConnect;
        /// <summary>
        /// Status text next to the card reader button. MCROptionsEnable hides it when the reader is
        /// switched off.
        /// </summary>
        private readonly TextBlock _mcrConnectionResult;
        /// <summary>
        /// Cached by UpdateMCRInfo and read by MCRConnect_Click in the same toggle pattern as
        /// _scannerConnected.
        /// </summary>
        private bool _mcrConnected;
        // Scale connection controls
        private readonly Button _scaleConnect;
        /// <summary>
        /// Shows the result of the last scale connection check in green or red.
        /// </summary>
        private readonly TextBlock _scaleConnectionResult;
        /// <summary>
        /// UpdateScaleInfo sets this flag and clears it again at once after closing the port, so it
        /// is false between clicks.
        /// </summary>
        private bool _scaleConnected;

        /// <summary>
        /// The order matters: lists are built and bound before the code-built rows are added, and
        /// the rows must exist before FillSettings calls the enable and update methods that touch
        /// them.
        /// </summary>
        public DeviceSettings()
        {
            // Creates the XAML-named controls (gbScanerOptions, COMPort and the rest) that every
            // following line uses.
            InitializeComponent();

            // Serial ports, printers and monitors are read only here, so a device attached later
            // does not appear until a new instance is created.
            _monitorsList = GetMonitorsList();
            _touchModesList = GetTouchModeTypesList();
            _scaleTypesList = GetElScaleTypesList();

            gbScanerOptions.Header = CommonResources.ScannerOptions;
            gbMagneticCardReader.Header = TradeResources.MCROptions;
            gbCheckPrinter.Header = TradeResources.CheckPrinter;
            gbLabelPrinter.Header = TradeResources.LabelPrinter;

            // Both printer combos share one list instance. If GetPrintersList reports an error and
            // returns null, both are left empty.
            CheckPrinter.ItemsSource = GetPrintersList();
            LabelPrinter.ItemsSource = CheckPrinter.ItemsSource;
            // The scanner's port and parameter lists are reused below as the sources for the card
            // reader and scale combos.
            COMPort.ItemsSource = GetComPortList();
            BaudRate.ItemsSource = GetBaudRateList();
            StopBits.ItemsSource = GetStopBitsList();
            Parity.ItemsSource = GetParityList();
            DataBits.ItemsSource = GetDataBitList();

            //Scanner connection controls initialization
            StackPanel stackControlPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalAlignment = HorizontalAlignment.Left
            };

            // Content is left unset here; UpdateScannerInfo, reached through FillSettings, sets it
            // to Connect or Disconnect.
            _scannerConnect = new Button() { HorizontalAlignment = HorizontalAlignment.Left };
            _scannerConnect.Click += new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(ScannerConnect_Click)).Handler;
            _scannerConnectionResult = new TextBlock();
            stackControlPanel.Children.Add(_scannerConnect);
            _scannerConnectionResult.Margin = new Thickness(10, 0, 0, 0);
            _scannerConnectionResult.VerticalAlignment = VerticalAlignment.Center;
            stackControlPanel.Children.Add(_scannerConnectionResult);

            // Wrapping the row in LayoutItemWithRequired makes it a layout item of the group,
            // appended after the XAML-declared scanner fields.
            LayoutItemWithRequired layoutItem = new LayoutItemWithRequired { Content = stackControlPanel };
            gbScanerOptions.Children.Add(layoutItem);

            //Initializing magnetic card reader options
            COMPort.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(new EventHandler<KeyEventArgs>(COMPort_PreviewKeyDown)).Handler;

            // These are the same list instances as the scanner's, not copies, so all three devices
            // offer identical choices.
            MCRCOMPort.ItemsSource =COMPort.ItemsSource;
            MCRBaudRate.ItemsSource = BaudRate.ItemsSource;
            MCRStopBits.ItemsSource = StopBits.ItemsSource;
            MCRParity.ItemsSource = Parity.ItemsSource;
            MCRDataBits.ItemsSource = DataBits.ItemsSource;

            //MCR connection controls initialization
            stackControlPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalAlignment = HorizontalAlignment.Left
            };

            // Like the scanner button, it gets its caption from UpdateMCRInfo rather than here.
            _mcrConnect = new Button() { HorizontalAlignment = HorizontalAlignment.Left };
            _mcrConnect.Click += new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(MCRConnect_Click)).Handler;
            _mcrConnectionResult = new TextBlock();
            stackControlPanel.Children.Add(_mcrConnect);
            _mcrConnectionResult.Margin = new Thickness(10, 0, 0, 0);
            _mcrConnectionResult.VerticalAlignment = VerticalAlignment.Center;
            stackControlPanel.Children.Add(_mcrConnectionResult);

            layoutItem = new LayoutItemWithRequired { Content = stackControlPanel };
            // Inserted at the index of lCtrMCRSeperator, so the connect row lands just above the
            // separator instead of after the prefix and suffix fields.
            gbMagneticCardReader.Children.Insert(gbMagneticCardReader.Children.IndexOf(lCtrMCRSeperator), layoutItem);

            //Add incapsulated localization label to MCR prefix and suffix options
            lCtrMCRPrefix.Label = TradeResources.Prefix;
            lCtrMCRSuffix.Label = TradeResources.Suffix;

            //Initializing Pole Display settings
            gbPoleDisplayOptions.Header = TradeResources.PoleDisplayOptions;
            gbCashierDisplayOptions.Header = TradeResources.CashierDisplayOptions;
            liResolution.Label = CommonResources.Resolution;
            ShowBarCodeInAvailList.Label = TradeResources.ShowBarCodeInGoodsSelectList;
            AllowSaleWithQRCodesLayoutItem.Label = TradeResources.AllowSaleWithQRCodes;
            AllowChangeCardSize.Label = TradeResources.AllowChangeCardViewSize;
            InFavoritesFirtsGroups.Label = TradeResources.InFavoritesFirtsGroups;
            liTouchMode.Label = CommonResources.TypeWord;
            // Strings taken from the constants of DevicesConst.Resolutions. FillSettings finds the
            // stored value in them with IndexOf.
            Resolutions.ItemsSource = GetResolutions();
            TouchModesComboBox.ItemsSource = _touchModesList;
            PDMonitors.ItemsSource = _monitorsList;
            liPDMonitors.Label = TradeResources.PoleDisplayOptionsMonitor;
            liPDHeader.Label = TradeResources.PoleDisplayOptionsHeader;
            liPDShowPicture.Label = TradeResources.PoleDisplayOptionsPicture;
            liPDShowBackGround.Label = TradeResources.PoleDisplayOptionsBackground;

            //Initializing Electronic Scale settings
            ScaleCOMPort.ItemsSource = COMPort.ItemsSource;
            ScaleBaudRate.ItemsSource = BaudRate.ItemsSource;
            ScaleDataBits.ItemsSource = DataBits.ItemsSource;
            ScaleParity.ItemsSource = Parity.ItemsSource;
            ScaleStopBits.ItemsSource = StopBits.ItemsSource;

            //Scale connection controls initialization
            stackControlPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalAlignment = HorizontalAlignment.Left
            };

            // Unlike the scanner and card reader, this caption is fixed. UpdateScaleInfo closes
            // the port after each check, so the button only ever checks and never toggles.
            _scaleConnect = new Button() { Content = CommonResources.CheckConnection, HorizontalAlignment = HorizontalAlignment.Left };
            _scaleConnect.Click += new SafeEventHandler<RoutedEventArgs>(new EventHandler<RoutedEventArgs>(ScaleConnect_Click)).Handler;
            _scaleConnectionResult = new TextBlock();
            stackControlPanel.Children.Add(_scaleConnect);
            _scaleConnectionResult.Margin = new Thickness(10, 0, 0, 0);
            _scaleConnectionResult.VerticalAlignment = VerticalAlignment.Center;
            stackControlPanel.Children.Add(_scaleConnectionResult);

            layoutItem = new LayoutItemWithRequired { Content = stackControlPanel };
            gbElScaleOptions.Children.Add(layoutItem);

            ScaleTypes.ItemsSource = _scaleTypesList;
            // Hooked to SelectionChanged, so the handler runs on every selection change, including
            // the SelectedIndex assignment in FillSettings, and enables or disables the scale port
            // fields.
            ScaleTypes.SelectionChanged += new SafeEventHandler<EventArgs>(new EventHandler<EventArgs>(this.ScaleTypes_DropDownClosed)).Handler;

            liScaleType.Label = TradeResources.ScaleType;
            gbElScaleOptions.Header = TradeResources.ElScaleOptions;

            this.SetFontSettings();
        }

        /// <summary>
        /// Must run after the constructor, because it selects items by index in the lists built
        /// there. It also refreshes the connection captions from the live port state, not from
        /// stored settings.
        /// </summary>
        public void FillSettings()
        {
            // Scanner settings
            ScannerOn.IsChecked = ScannerInfo.GetInstance().ScannerOn;
            COMPort.Text = ScannerInfo.GetInstance().COMPort;
            BaudRate.Text = ScannerInfo.GetInstance().BaudRate;
            Parity.Text = ScannerInfo.GetInstance().Parity;
            StopBits.Text = ScannerInfo.GetInstance().StopBits;
            DataBits.Text = ScannerInfo.GetInstance().DataBits;
            // Called explicitly because assigning IsChecked raises no Checked or Unchecked event
            // when the value does not change, so the field states would otherwise stay as they
            // were.
            ScannerOptionsEnable(ScannerInfo.GetInstance().ScannerOn);
            // Reads whether the hosting environment's scanner port is open and sets the button
            // caption and status text to match.
            UpdateScannerInfo();

            // Magnetic card reader settings
            MCROn.IsChecked = MCRInfo.GetInstance().MCROn;
            MCRCOMPort.Text = MCRInfo.GetInstance().COMPort;
            MCRBaudRate.Text = MCRInfo.GetInstance().BaudRate;
            MCRParity.Text = MCRInfo.GetInstance().Parity;
            MCRStopBits.Text = MCRInfo.GetInstance().StopBits;
            MCRDataBits.Text = MCRInfo.GetInstance().DataBits;
            MCRPrefix.Text = MCRInfo.GetInstance().Prefix;
            MCRSuffix.Text = MCRInfo.GetInstance().Suffix;
            MCROptionsEnable(MCRInfo.GetInstance().MCROn);
            UpdateMCRInfo();

            //Printers
            CheckPrinter.Text = CheckPrinterInfo.GetInstance().CheckPrinterName;
            LabelPrinter.Text = LabelPrinterInfo.GetInstance().LabelPrinterName;
            // IndexOf returns -1 when the stored resolution is not one of the listed constants,
            // which leaves Resolutions with no selection.
            Resolutions.SelectedIndex = Resolutions.Items.IndexOf(CashierDisplayInfo.GetInstance().Resolution);
            // In offline mode the options backed by Settings.ParametersService are hidden and not
            // loaded. StoreSettings checks the same flag and skips saving them.
            if(Settings.IsOffline)
            {
                InFavAndShowBarCodeLayoutGroup.Visibility = Visibility.Collapsed;
                ShowBarCodeInAvailList.Visibility = Visibility.Collapsed;
                AllowSaleWithQRCodesCheckEdit.Visibility = Visibility.Collapsed;
                AllowChangeCardSize.Visibility = Visibility.Collapsed;
                InFavoritesFirtsGroups.Visibility = Visibility.Collapsed;
            }
            else
            {
                InFavAndShowBarCodeLayoutGroup.Visibility = Visibility.Visible;
                ShowBarCodeInAvailList.Visibility = Visibility.Visible;
                AllowSaleWithQRCodesCheckEdit.Visibility = Visibility.Visible;
                AllowChangeCardSize.Visibility = Visibility.Visible;
                InFavoritesFirtsGroups.Visibility = Visibility.Visible;
                ShowBarCodeInAvailListCheck.IsChecked = Settings.ParametersService.ShowBarCodeInAvailList();
                AllowSaleWithQRCodesCheckEdit.IsChecked = Settings.ParametersService.AllowSaleWithQRCodes();
                AllowChangeCardSizeCheck.IsChecked = Settings.ParametersService.AllowCardViewSizeChange();
                InFavoritesFirtsGroupsCheck.IsChecked = Settings.ParametersService.InFavoritesFirtsGroups();
            }
            // No break: if two modes share a code, the last one wins. If none matches, the
            // previous selection stays. Example: a stored TouchMode equal to the code of item 2
            // sets SelectedIndex to 2.
            for (int i = 0; i <= _touchModesList.Count - 1; i++)
            {
                if (_touchModesList[i].Code == CashierDisplayInfo.GetInstance().TouchMode)
                    TouchModesComboBox.SelectedIndex = i;
            }

            //Pole display
            for (int i = 0; i <= _monitorsList.Count - 1; i++)
            {
                // Matching needs both the description and the device name, so two monitors with
                // the same description on different devices are told apart.
                if (_monitorsList[i].Name == PoleDisplayInfo.GetInstance().Monitor.Name && _monitorsList[i].DisplayDevice == PoleDisplayInfo.GetInstance().Monitor.DisplayDevice)
                {
                    PDMonitors.SelectedIndex = i;
                }
            }
            PDShowHeader.IsChecked = PoleDisplayInfo.GetInstance().ShowHeader;
            PDHeaderText.Text = PoleDisplayInfo.GetInstance().HeaderText;
            // The header text box is editable only while the header is shown, the same rule
            // PDShowHeader_Checked and PDShowHeader_Unchecked apply later.
            PDHeaderText.IsEnabled = PoleDisplayInfo.GetInstance().ShowHeader;
            PDShowItemsPicture.IsChecked = PoleDisplayInfo.GetInstance().ShowImage;
            PDBackgroundImage.Text = PoleDisplayInfo.GetInstance().BackgroundImage;
            PDShowBackground.IsChecked = PoleDisplayInfo.GetInstance().ShowBackgroundImage;
            PDBackgroundImage.IsEnabled = PoleDisplayInfo.GetInstance().ShowBackgroundImage;

            //Scale
            for (int i = 0; i <= _scaleTypesList.Count - 1; i++)
            {
                // A stored empty type matches entry 0 (no scale). The selection change also fires
                // ScaleTypes_DropDownClosed.
                if (_scaleTypesList[i].Code == ElScaleInfo.GetInstance().ElScaleType)
                {
                    ScaleTypes.SelectedIndex = i;
                }
            }
            ScaleCOMPort.Text = ElScaleInfo.GetInstance().COMPort;
            ScaleBaudRate.Text = ElScaleInfo.GetInstance().BaudRate;
            ScaleParity.Text = ElScaleInfo.GetInstance().Parity;
            ScaleDataBits.Text = ElScaleInfo.GetInstance().DataBits;
            ScaleStopBits.Text = ElScaleInfo.GetInstance().StopBits;
            // Passes the stored code. Empty or whitespace disables the port fields and the check
            // button.
            ElScaleOptionsEnable(ElScaleInfo.GetInstance().ElScaleType);
        }

        /// <summary>
        /// Writes each device block into its singleton and calls its StoreSettings, in the order
        /// scanner, card reader, check printer, label printer, cashier display, pole display,
        /// scale.
        /// </summary>
        public void StoreSettings()
        {
            // Scanner settings
            ScannerInfo.GetInstance().ScannerOn = Convert.ToBoolean(ScannerOn.IsChecked);
            ScannerInfo.GetInstance().COMPort = COMPort.Text;
            ScannerInfo.GetInstance().BaudRate = BaudRate.Text;
            ScannerInfo.GetInstance().Parity = Parity.Text;
            ScannerInfo.GetInstance().StopBits = StopBits.Text;
            ScannerInfo.GetInstance().DataBits = DataBits.Text;
            // Persists the scanner values before the card reader block starts.
            ScannerInfo.GetInstance().StoreSettings();
            // Magnetic card reader settings
            MCRInfo.GetInstance().MCROn = Convert.ToBoolean(MCROn.IsChecked);
            MCRInfo.GetInstance().COMPort = MCRCOMPort.Text;
            MCRInfo.GetInstance().BaudRate = MCRBaudRate.Text;
            MCRInfo.GetInstance().Parity = MCRParity.Text;
            MCRInfo.GetInstance().StopBits = MCRStopBits.Text;
            MCRInfo.GetInstance().DataBits = MCRDataBits.Text;
            MCRInfo.GetInstance().Prefix = MCRPrefix.Text;
            MCRInfo.GetInstance().Suffix = MCRSuffix.Text;
            MCRInfo.GetInstance().StoreSettings();
            CheckPrinterInfo.GetInstance().CheckPrinterName = CheckPrinter.Text;
            CheckPrinterInfo.GetInstance().StoreSettings();
            LabelPrinterInfo.GetInstance().LabelPrinterName = LabelPrinter.Text;
            LabelPrinterInfo.GetInstance().StoreSettings();
            // Assumes a touch mode is selected, as FillSettings arranges when the stored code
            // matches an entry. The cast takes the row's code, not its caption.
            CashierDisplayInfo.GetInstance().TouchMode = ((CodeCaptionPairsCacheRow)TouchModesComboBox.SelectedItem).Code;
            // Convert.ToString of a null SelectedValue gives an empty string, so having no
            // selected resolution is stored as "".
            CashierDisplayInfo.GetInstance().Resolution = Convert.ToString(Resolutions.SelectedValue);
            if (!Settings.IsOffline)
            {
                // IsChecked!.Value assumes the check boxes hold true or false. These four values
                // go straight to the parameters service under the current login's user id instead
                // of into an info singleton.
                Settings.ParametersService.ShowBarCodeInAvailList_set(ShowBarCodeInAvailListCheck.IsChecked!.Value, Settings.LoginService!.UserId, false);
                Settings.ParametersService.AllowSaleWithQRCodes_set(AllowSaleWithQRCodesCheckEdit.IsChecked!.Value, Settings.LoginService!.UserId, false);
                Settings.ParametersService.AllowCardViewSizeChange_set(AllowChangeCardSizeCheck.IsChecked!.Value, Settings.LoginService!.UserId, false);
                Settings.ParametersService.InFavoritesFirtsGroups_set(InFavoritesFirtsGroupsCheck.IsChecked!.Value, Settings.LoginService!.UserId, false);
            }
            // Saved after the online-only parameters, but holds only TouchMode and Resolution from
            // this block.
            CashierDisplayInfo.GetInstance().StoreSettings();
            // With no selected monitor, PoleDisplayInfo keeps its previous Name and DisplayDevice.
            if (PDMonitors.SelectedItem is not null)
            {
                if (PDMonitors.SelectedItem is MonitorRow selectedMonitorRow)
                {
                    PoleDisplayInfo.GetInstance().Monitor.Name = selectedMonitorRow.Name;
                    PoleDisplayInfo.GetInstance().Monitor.DisplayDevice = selectedMonitorRow.DisplayDevice;
                }
            }
            PoleDisplayInfo.GetInstance().ShowHeader = Convert.ToBoolean(PDShowHeader.IsChecked);
            PoleDisplayInfo.GetInstance().HeaderText = PDHeaderText.Text;
            PoleDisplayInfo.GetInstance().ShowImage = Convert.ToBoolean(PDShowItemsPicture.IsChecked);
            PoleDisplayInfo.GetInstance().BackgroundImage = PDBackgroundImage.Text;
            PoleDisplayInfo.GetInstance().ShowBackgroundImage = Convert.ToBoolean(PDShowBackground.IsChecked);
            PoleDisplayInfo.GetInstance().StoreSettings();
            // With no scale type row selected, the stored type is left as it was, while the port
            // values below are always overwritten.
            if (ScaleTypes.SelectedValue is CodeCaptionPairsCacheRow selectedElScaleType)
            {
                ElScaleInfo.GetInstance().ElScaleType = selectedElScaleType.Code;
            }
            ElScaleInfo.GetInstance().COMPort = ScaleCOMPort.Text;
            ElScaleInfo.GetInstance().Parity = ScaleParity.Text;
            ElScaleInfo.GetInstance().BaudRate = ScaleBaudRate.Text;
            ElScaleInfo.GetInstance().StopBits = ScaleStopBits.Text;
            ElScaleInfo.GetInstance().DataBits = ScaleDataBits.Text;
            ElScaleInfo.GetInstance().StoreSettings();
        }


        /// <returns>
        /// Возвращает список доступных COM-портов на компьютере.
        /// </returns>
        private static System.Collections.ArrayList GetComPortList()
        {
            // Copies the names from SerialPort.GetPortNames into an ArrayList for the combo boxes.
            // On any exception it reports through Settings.ErrorHandler and returns null.
            try
            {
                ArrayList strings = new ArrayList();
                string[] portNames = SerialPort.GetPortNames();
                foreach (string portName in portNames)
                {
                    strings.Add(portName);
                }
                return strings;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        /// <returns>
        /// Возвращает список скоростей COM-порта.
        /// </returns>
        private static System.Collections.ArrayList GetBaudRateList()
        {
            // Kept as text. The connect handlers turn the chosen value into a number with
            // Convert.ToInt32, e.g. "9600" becomes 9600.
            ArrayList strings = new ArrayList { "110", "300", "600", "1200", "2400", "4800", "9600", "14400", "19200", "28800", "38400", "56000", "57600", "115200", "128000", "256000" };
            return strings;
        }

        /// <returns>
        /// Возвращает список количества бит в посылаемом символе.
        /// </returns>
        private static System.Collections.ArrayList GetDataBitList()
        {
            // Parsed with Convert.ToInt32 in the connect handlers into SerialPort.DataBits.
            ArrayList Strings = new ArrayList { "5", "6", "7", "8" };
            return Strings;
        }

        /// <returns>
        /// Возвращает список доступных четностей к посылаемому символу.
        /// </returns>
        private static System.Collections.ArrayList GetParityList()
        {
            // The connect handlers parse these case-insensitively into System.IO.Ports.Parity:
            // "ODD" becomes Parity.Odd, and "NO" matches no member, so it falls back to
            // Parity.None.
            ArrayList list = new ArrayList { "NO", "ODD", "EVEN", "MARK", "SPACE" };
            return list;
        }

        /// <returns>
        /// Возвращает список количества стоп-битов в посылаемом символе.
        /// </returns>
        private static System.Collections.ArrayList GetStopBitsList()
        {
            // Enum.TryParse reads "1" and "2" as the numeric values of StopBits.One and
            // StopBits.Two. Text that does not parse falls back to StopBits.One.
            ArrayList list = new ArrayList { "1", "1.5", "2" };
            return list;
        }

        /// <returns>
        /// Возвращает список моделей электронных весов.
        /// </returns>
        private static List<CodeCaptionPairsCacheRow> GetElScaleTypesList()
        {
            // The handler for SelectionChanged passes Name, and FillSettings passes Code. Both are
            // empty only for entry 0, so either way that entry alone disables the scale fields.
            var list = new List<CodeCaptionPairsCacheRow> { new() { Name = "", Code = "" }, new() { Name = "CAS PR-II", Code = "3" }, new() { Name = "Shtrih slim(POS2)", Code = "4" }};
            return list;
        }

        private static IEnumerable<string> GetResolutions()
        {
            // GetRawConstantValue reads the value of each public static field in
            // DevicesConst.Resolutions. The strings are returned in the order reflection lists the
            // fields.
            return typeof(DevicesConst.Resolutions).GetFields().Select(x => x.GetRawConstantValue().ToString());
        }

        private void COMPort_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PageDown opens the scanner port drop-down from the keyboard. The card reader and
            // scale port combos do not get this handler.
            if (e.Key == Key.PageDown)
                COMPort.IsDropDownOpen = true;
        }

        private List<CodeCaptionPairsCacheRow> GetTouchModeTypesList()
        {
            // Keeps only screen modes flagged ShowInDropDown and maps Caption to Name and Value to
            // Code. FillSettings and StoreSettings match on Code.
            return POSScreenModesSE.List.Where(x => x.ShowInDropDown).Select(x =>
            new CodeCaptionPairsCacheRow()
            {
                Name = x.Caption,
                Code = x.Value
            }).ToList();
        }

        /// <summary>
        /// Native error code that GetPrintersList maps to the localized spooler-stopped message.
        /// </summary>
        private const int SPOOLER_NOT_RUNNING = 1722;

        /// <summary>
        /// Lists installed printer names for both printer combos. On failure it reports the error
        /// and returns null, which leaves both combos empty.
        /// </summary>
        private static System.Collections.ArrayList GetPrintersList()
        {
            ArrayList list = new ArrayList();
            try
            {
                // InstalledPrinters yields printer names as strings, so the combo Text saved in
                // StoreSettings is a printer name.
                for (int i = 0; i <= System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count - 1; i++)
                {
                    list.Add(System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
                }

                return list;
            }
            catch (Win32Exception ex)
            {
                // A Win32Exception with the spooler code is wrapped in ASException with a
                // localized message. Any other native code keeps the original message.
                Settings.ErrorHandler(new ASException(ex.NativeErrorCode == SPOOLER_NOT_RUNNING ? TradeResources.ErrPrintSpoolerStopped : ex.Message, ex), true);
                return null;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        private void ScannerOn_Checked(object sender, RoutedEventArgs e)
        {
            ScannerOptionsEnable(true);
        }

        private void ScannerOn_Unchecked(object sender, RoutedEventArgs e)
        {
            ScannerOptionsEnable(false);
        }

        /// <summary>
        /// Shared by FillSettings and the ScannerOn check box handlers, so the enable state always
        /// follows the check box. Switching off also collapses the status text.
        /// </summary>
        private void ScannerOptionsEnable(bool enable)
        {
            BaudRate.IsEnabled = enable;
            COMPort.IsEnabled = enable;
            Parity.IsEnabled = enable;
            StopBits.IsEnabled = enable;
            DataBits.IsEnabled = enable;
            _scannerConnect.IsEnabled = enable;
            _scannerConnectionResult.Visibility = enable ? Visibility.Visible : Visibility.Collapsed;
        }

        private void MCROn_Checked(object sender, RoutedEventArgs e)
        {
            MCROptionsEnable(true);
        }

        private void MCROn_Unchecked(object sender, RoutedEventArgs e)
        {
            MCROptionsEnable(false);
        }

        /// <summary>
        /// Same pattern as ScannerOptionsEnable for the card reader. The prefix and suffix fields
        /// are not touched and stay editable.
        /// </summary>
        private void MCROptionsEnable(bool enable)
        {
            MCRBaudRate.IsEnabled = enable;
            MCRCOMPort.IsEnabled = enable;
            MCRParity.IsEnabled = enable;
            MCRStopBits.IsEnabled = enable;
            MCRDataBits.IsEnabled = enable;
            _mcrConnect.IsEnabled = enable;
            _mcrConnectionResult.Visibility = enable ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Takes text rather than a flag: any non-whitespace value enables the scale fields, e.g.
        /// code "3" enables them and "" disables them.
        /// </summary>
        private void ElScaleOptionsEnable(string value)
        {
            var enable = !string.IsNullOrWhiteSpace(value);
            ScaleCOMPort.IsEnabled = enable;
            ScaleBaudRate.IsEnabled = enable;
            ScaleStopBits.IsEnabled = enable;
            ScaleDataBits.IsEnabled = enable;
            ScaleParity.IsEnabled = enable;
            _scaleConnect.IsEnabled = enable;
            _scaleConnectionResult.Visibility = enable ? Visibility.Visible : Visibility.Collapsed;
        }

        private void PDShowHeader_Checked(object sender, RoutedEventArgs e)
        {
            PDHeaderText.IsEnabled = true;
        }

        private void PDShowHeader_Unchecked(object sender, RoutedEventArgs e)
        {
            PDHeaderText.IsEnabled = false;
        }

        /// <summary>
        /// Managed mirror of the Win32 DISPLAY_DEVICE structure. cb must be set to its marshalled
        /// size before each EnumDisplayDevices call, and the ByValTStr sizes are the fixed
        /// character buffers of the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DISPLAY_DEVICE
        {
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceString;
            [MarshalAs(UnmanagedType.U4)] public DisplayDeviceStateFlags StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceKey;
        }

        /// <summary>
        /// State bits of the StateFlags member in DISPLAY_DEVICE.
        /// </summary>
        [Flags]
        private enum DisplayDeviceStateFlags : uint
        {
            /// <summary>The device is part of the desktop.</summary>
            AttachedToDesktop = 0x1,
            MultiDriver = 0x2,
            PrimaryDevice = 0x4,
            /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
            MirroringDriver = 0x8,
            /// <summary>The device is VGA compatible.</summary>
            VGACompatible = 0x10,
            /// <summary>The device is removable; it cannot be the primary display.</summary>
            Removable = 0x20,
            /// <summary>The device has more display modes than its output devices support.</summary>
            ModesPruned = 0x8000000,
            Remote = 0x4000000,
            /// <summary>The device is disconnected.</summary>
            Disconnect = 0x2000000
        }

        /// <summary>
        /// Returns false once iDevNum is past the last device, which ends the loop in
        /// GetMonitorsList.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "EnumDisplayDevices", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        static extern Boolean EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// The outer call with a null device walks display adapters by index until it returns
        /// false. For each adapter, the inner call with the adapter name and index 0 fetches the
        /// first monitor on it. Only that first monitor is read per adapter, and monitors with a
        /// blank description are skipped.
        /// </summary>
        private static List<MonitorRow> GetMonitorsList()
        {
            List<MonitorRow> list = new List<MonitorRow>();
            try
            {
                DISPLAY_DEVICE displayDevice = new DISPLAY_DEVICE();
                DISPLAY_DEVICE secondDisplayDevice = new DISPLAY_DEVICE();
                displayDevice.cb = Marshal.SizeOf(displayDevice);
                secondDisplayDevice.cb = Marshal.SizeOf(secondDisplayDevice);
                uint devNum = 0;

                // The same struct instances are reused on every pass. cb was set once above and
                // stays valid.
                while (EnumDisplayDevices(null, devNum, ref displayDevice, 0))
                {
                    // The index is advanced before the inner call, so a failing inner lookup
                    // cannot stall the loop. Example: adapters 0 and 1 succeed, index 2 returns
                    // false and the loop ends.
                    devNum = Convert.ToUInt32(devNum + 1);
                    if (EnumDisplayDevices(displayDevice.DeviceName, 0, ref secondDisplayDevice, 1))
                    {
                        if (!string.IsNullOrWhiteSpace(secondDisplayDevice.DeviceString))
                        {
                            list.Add(new MonitorRow
                            {
                                Name = secondDisplayDevice.DeviceString,
                                DisplayDevice = secondDisplayDevice.DeviceName
                            });
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                return null;
            }
        }

        /// <summary>
        /// One selectable monitor: Name holds its description and DisplayDevice its device name.
        /// Both must match for FillSettings to select the row, and both are copied into
        /// PoleDisplayInfo by StoreSettings.
        /// </summary>
        public class MonitorRow
        {
            public string Name { get; set; } = "";

            public string DisplayDevice { get; set; } = "";
        }

        /// <summary>
        /// The text box keeps its old path when the dialog returns no file.
        /// </summary>
        private void PDBackgroundImage_DefaultButtonClick(object? sender, RoutedEventArgs e)
        {
            var filePath = BrowseBackgroundImage();

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                PDBackgroundImage.Text = filePath;
            }
        }

        /// <summary>
        /// Shows a WinForms open-file dialog for picture files. A chosen path is written into
        /// PoleDisplayInfo at once, before StoreSettings runs, and is also returned. Returns ""
        /// when no file is chosen or when anything throws.
        /// </summary>
        private string BrowseBackgroundImage()
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new()
                {
                    //Provide all pictures as a first filter, otherwise previously set *.* or other filter will be applied.
                    Filter = "All Picture files|*.jpeg;*.png;*.jpg;*.gif|JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif",
                    FilterIndex = 1
                };

                // When the current text points into a folder that does not exist, the dialog
                // starts in the process's working folder. Otherwise it keeps its own default
                // folder.
                if(!string.IsNullOrWhiteSpace(PDBackgroundImage.Text) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(PDBackgroundImage.Text)) is false)
                {
                    dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
                }

                dialog.DefaultExt = "";
                if (System.Convert.ToBoolean(dialog.ShowDialog()))
                {
                    var fileName = dialog.FileName;

                    // Guards against storing an empty FileName in PoleDisplayInfo.
                    if(!string.IsNullOrWhiteSpace(fileName))
                    {
                        PoleDisplayInfo.GetInstance().BackgroundImage = fileName;
                    }
                   
                    return fileName;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// The background path box is editable only while the background image is enabled.
        /// </summary>
        private void PDShowBackground_Checked(object sender, RoutedEventArgs e)
        {
            PDBackgroundImage.IsEnabled = true;
        }

        private void PDShowBackground_Unchecked(object sender, RoutedEventArgs e)
        {
            PDBackgroundImage.IsEnabled = false;
        }

        /// <summary>
        /// Runs on every SelectionChanged of ScaleTypes. The cast assumes the selected value is a
        /// CodeCaptionPairsCacheRow, as all items in _scaleTypesList are.
        /// </summary>
        private void ScaleTypes_DropDownClosed(object? sender, EventArgs e)
        {
            var selectedItem = (CodeCaptionPairsCacheRow)ScaleTypes.SelectedValue;
            ElScaleOptionsEnable(selectedItem.Name);
        }

        /// <summary>
        /// Always disconnects first. If the cached flag said the port was closed, it builds a
        /// SerialPort from the combos and connects it. Example: while connected, a click
        /// disconnects, skips reopening, and UpdateScannerInfo then shows Disconnected with a
        /// Connect caption.
        /// </summary>
        private void ScannerConnect_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                Settings.HostingEnvironment.ScannerDisconnect();
                if (!_scannerConnected)
                {
                    // Convert.ToInt32 throws on empty or non-numeric baud or data bits text. The
                    // catch then reports the error after the disconnect has already happened.
                    SerialPort port = new SerialPort
                    {
                        PortName = COMPort.Text,
                        BaudRate = Convert.ToInt32(BaudRate.Text),
                        DataBits = Convert.ToInt32(DataBits.Text),
                        Parity = Enum.TryParse<Parity>(Parity.Text, true, out Parity parity) ? parity : System.IO.Ports.Parity.None,
                        StopBits = Enum.TryParse<StopBits>(StopBits.Text, out StopBits stopBits) ? stopBits : System.IO.Ports.StopBits.One
                    };
                    Settings.HostingEnvironment.ScannerConnect(port);
                    // The hosting environment signals an open failure through this flag and error
                    // text instead of throwing.
                    if (Settings.HostingEnvironment.FailedToOpenComPort)
                    {
                        MessageBox.Show(Settings.HostingEnvironment.FailedToOpenComPortError,
                            CommonResources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Stop);
                    }
                }
                // Runs whether or not a connection was attempted, so the flag and captions always
                // reflect the port's real state.
                UpdateScannerInfo();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }
        // Обновляет информацию о подключенном сканере штрихкодов.
        private void UpdateScannerInfo()
        {
            // A missing scanner object counts as disconnected.
            _scannerConnected = Settings.HostingEnvironment.Scanner?.IsOpen ?? false;
            _scannerConnect.Content = _scannerConnected ? CommonResources.Disconnect : CommonResources.Connect;
            _scannerConnectionResult.Text = _scannerConnected ? CommonResources.Connected : CommonResources.Disconnected;
            _scannerConnectionResult.Foreground = _scannerConnected ? Brushes.Green : Brushes.Red;
        }

        /// <summary>
        /// Same disconnect-then-maybe-connect toggle as ScannerConnect_Click, using the card reader
        /// combos and the hosting environment's MCR methods.
        /// </summary>
        private void MCRConnect_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                Settings.HostingEnvironment.MCRDisconnect();
                if (!_mcrConnected)
                {
                    SerialPort port = new SerialPort
                    {
                        PortName = MCRCOMPort.Text,
                        BaudRate = Convert.ToInt32(MCRBaudRate.Text),
                        DataBits = Convert.ToInt32(MCRDataBits.Text),
                        Parity = Enum.TryParse<Parity>(MCRParity.Text, true, out Parity parity) ? parity : System.IO.Ports.Parity.None,
                        StopBits = Enum.TryParse<StopBits>(MCRStopBits.Text, out StopBits stopBits) ? stopBits : System.IO.Ports.StopBits.One
                    };
                    Settings.HostingEnvironment.MCRConnect(port);
                    if (Settings.HostingEnvironment.FailedToOpenComPort)
                    {
                        MessageBox.Show(Settings.HostingEnvironment.FailedToOpenComPortError,
                            CommonResources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Stop);
                    }
                }
                UpdateMCRInfo();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }
        // Обновляет информацию о магнитном устройстве чтения карт.
        private void UpdateMCRInfo()
        {
            // A missing card reader object counts as disconnected.
            _mcrConnected = Settings.HostingEnvironment.MCR?.IsOpen ?? false;
            _mcrConnect.Content = _mcrConnected ? CommonResources.Disconnect : CommonResources.Connect;
            _mcrConnectionResult.Text = _mcrConnected ? CommonResources.Connected : CommonResources.Disconnected;
            _mcrConnectionResult.Foreground = _mcrConnected ? Brushes.Green : Brushes.Red;
        }

        /// <summary>
        /// Performs a connection check rather than a toggle: UpdateScaleInfo leaves _scaleConnected
        /// false, so the connect branch runs on every click. ReadTimeout is 3000 ms.
        /// </summary>
        private void ScaleConnect_Click(object? sender, RoutedEventArgs e)
        {
            try
            {
                ScaleConnector.ScaleDisconnect();
                if (!_scaleConnected)
                {
                    var port = new SerialPort
                    {
                        PortName = ScaleCOMPort.Text,
                        BaudRate = Convert.ToInt32(ScaleBaudRate.Text),
                        DataBits = Convert.ToInt32(ScaleDataBits.Text),
                        Parity = Enum.TryParse<Parity>(ScaleParity.Text, true, out Parity parity) ? parity : System.IO.Ports.Parity.None,
                        StopBits = Enum.TryParse<StopBits>(ScaleStopBits.Text, out StopBits stopBits) ? stopBits : System.IO.Ports.StopBits.One,
                        ReadTimeout = 3000
                    };

                    ScaleConnector.ScaleConnect(port);
                    // The protocol is chosen only after the port is connected, and only for a
                    // selected type with a non-blank code, so entry 0 (no scale) connects without
                    // choosing a protocol.
                    if (ScaleTypes.SelectedValue is CodeCaptionPairsCacheRow selectedElScaleType && !string.IsNullOrWhiteSpace(selectedElScaleType.Code))
                    {
                        ScaleConnector.ChooseProtocol(selectedElScaleType.Code);
                    }
                }
                UpdateScaleInfo();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }
        // Обновляет информацию о подключенных электронных весах.
        private void UpdateScaleInfo()
        {
            // Reads whether the test opened the port and shows that result. If it did, the port is
            // closed again and the flag cleared, so the status text shows the last check while the
            // port stays closed.
            _scaleConnected = ScaleConnector.Scale?.IsOpen ?? false;
            _scaleConnectionResult.Text = _scaleConnected ? CommonResources.Connected : CommonResources.Disconnected;
            _scaleConnectionResult.Foreground = _scaleConnected ? Brushes.Green : Brushes.Red;
            if(_scaleConnected)
            {
                _scaleConnected = false;
                ScaleConnector.ClosePort();
            }
        }
    }
}
