/*
 * A dialog that registers an app for receiving marked receipts through an API client. In new mode,
 * ConstructUI fetches a datamatrix image, shows it with scan instructions and creates a one-second
 * timer. OnContentRendered starts that timer, ActivationTimer_Tick polls for activation for up to
 * five minutes, and OnClosed tears the timer down. On validation it checks activation and copies
 * the token, refresh token, CRN and activation flag into the record. It then uploads the name and
 * a PNG logo as metadata, and shows a message for success or failure.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Exceptions;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.EMarkReceiptClient.Services;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Input;
using System.Windows.Threading;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.EMarkReceiptConst)]
    public class EMarkReceiptDialogWindow : DirectoryDialogWindow<EMarkReceiptApp>
    {
        /// <summary>
        /// Counted from _activationStartTime. Once this limit passes, the next tick closes the
        /// window.
        /// </summary>
        private static readonly TimeSpan _activationTimeout = TimeSpan.FromMinutes(5);
        /// <summary>
        /// Built with default options. In edit mode, DialogValidation replaces it with a client
        /// bound to the stored DeviceId.
        /// </summary>
        private EMarkApiClient _eMarkApiClient = new EMarkApiClient(new EMarkOptions());
        private TextEditExt _name;
        /// <summary>
        /// Filled only in new mode. Its datamatrix_file_id becomes the record's DeviceId in
        /// DialogValidation.
        /// </summary>
        private DatamatrixResponse _datamatrixResponse;
        private DispatcherTimer _activationTimer;
        private DateTime _activationStartTime;

        public EMarkReceiptDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner)
        {
        }

        public EMarkReceiptDialogWindow(EMarkReceiptApp directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner)
        {
        }

        protected override void ConstructUI()
        {
            _code = AddButtonEditControl(Definition.Fields[nameof(EMarkReceiptApp.Code)], 1);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = SME.Common.Resources.CodeNextNumbers;
            _code.MagicClick += Code_MagicClick;
            _name = AddStringControl(Definition.Fields[nameof(EMarkReceiptApp.Name)]);
            // An EMarkApiException is rethrown as ASException with the same message. Any other
            // error goes to the shared error handler, and base.ConstructUI still runs afterwards.
            try
            {

                if (Mode == DialogWindowMode.NewMode)
                {
                    // The response's image bytes are shown directly as the value of the image
                    // editor below.
                    _datamatrixResponse = _eMarkApiClient.GetDatamatrix(default);
                    var bytes = _datamatrixResponse.imagebytes;
                    
                    var image = new ImageEdit
                    {
                        EditValue = bytes,
                        ShowMenu = false,
                        ShowBorder = false,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        Width = 400,
                        Height = 250
                    };
                    AddControl("DataMatrix", "", image);
                    
                    var blueBrush = Core.UI.Constants.ColorsAS.Foreground.BlueBrush;
                    
                    var scanInstruction = AddTextBlock(null, Common.Resources.EMarkReceiptAddText);
                    scanInstruction.Foreground = blueBrush;

                    var moreTextBlock = AddTextBlock(null, SME.Common.Resources.More);
                    moreTextBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    moreTextBlock.Foreground = blueBrush;
                    moreTextBlock.TextDecorations = TextDecorations.Underline;
                    moreTextBlock.Cursor = Cursors.Hand;
                    // UseShellExecute = true is needed to open a web address through the shell's
                    // default handler rather than starting it as an executable.
                    moreTextBlock.MouseLeftButtonDown += (s, e) =>
                    {
                        var psi = new System.Diagnostics.ProcessStartInfo("https://www.vendor.example/banners/EMarkReceipt.htm")
                        {
                            UseShellExecute = true
                        };
                        System.Diagnostics.Process.Start(psi);
                    };
                }
                
                // The timer exists only in new mode. OnContentRendered and OnClosed use the same
                // mode check before touching it.
                if (Mode == DialogWindowMode.NewMode)
                {
                    _activationTimer = new DispatcherTimer
                    {
                        Interval = TimeSpan.FromSeconds(1)
                    };
                    _activationTimer.Tick += ActivationTimer_Tick;
                }
            }
            catch (Exception ex)
            {
                if (ex is EMarkApiException emarkException)
                    throw new ASException(emarkException.Message);
                Core.UI.Settings.ErrorHandler(ex);
            }
            base.ConstructUI();
        }
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            if (Mode == DialogWindowMode.NewMode)
            {
                // The five-minute window is measured from the first render, not from construction.
                _activationStartTime = DateTime.Now;
                _activationTimer.Start();
            }
        }
        private void ActivationTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the tick runs. The finally block restarts it only if the
            // window is still visible. So the next check comes one interval after this one
            // finishes, and no restart happens after Close.
            _activationTimer.Stop();

            try
            {
                var elapsed = DateTime.Now - _activationStartTime;
                // For example, a tick at 5 min 1 s after rendering closes the window without
                // checking activation.
                if (elapsed > _activationTimeout)
                {
                    Close();
                    return;
                }

                var result = _eMarkApiClient.CheckActivation();
                // Once the service reports activation, the inherited OnValidationWindow is called
                // without waiting for the user.
                if (result.activated)
                {
                    OnValidationWindow(true, false);
                }
            }
            finally
            {
                if (IsVisible)
                    _activationTimer.Start();
            }
        }

        /// <summary>
        /// In new mode the timer is stopped, its handler detached and the field cleared, so no
        /// further ticks reach a closed window.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (Mode == DialogWindowMode.NewMode)
            {
                _activationTimer.Stop();
                _activationTimer.Tick -= ActivationTimer_Tick;
                _activationTimer = null;
            }
            base.OnClosed(e);
        }

        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();

            if (Mode == DialogWindowMode.NewMode)
            {
                // A new registration defaults its name to the program name, and that name is later
                // sent with the uploaded metadata.
                _name.Text = Core.UI.Settings.ProgramName;
            }

            // Code has focus in new mode and name in edit mode, where SetControlsReadOnlyInner
            // makes the code read-only.
            SetFocusOnActivation = Mode == DialogWindowMode.NewMode ? _code : _name;
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            try
            {
                // New mode takes the device id from the datamatrix response. Edit mode builds a
                // client with the stored DeviceId so the activation check uses that id.
                if (Mode == DialogWindowMode.NewMode)
                {
                    Directory.DeviceId = _datamatrixResponse.datamatrix_file_id;
                }
                else if (Mode == DialogWindowMode.EditMode)
                {
                    _eMarkApiClient = new EMarkApiClient(new EMarkOptions()
                    {
                        Datamatrix_file_id = Directory.DeviceId
                    });
                }

                var status = _eMarkApiClient.CheckActivation();

                // These fields are copied before the activation test. So a failed check still
                // overwrites Token, RefreshToken and CRN and sets Enabled to false.
                Directory.Token = status.token;
                Directory.RefreshToken = status.refresh_token;
                Directory.CRN = status.crn;
                Directory.Enabled = status.activated;

                // When not activated, the dialog shows an error and marks validation as failed. It
                // returns early, skipping the metadata upload, the base validation and the Close
                // call, so the window stays open.
                if (!status.activated)
                {
                    Core.UI.MessageBox.Show(SME.Common.Resources.OperationNotSucceededTryAgain, Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                    args.isValid = false;
                    return;
                }
                
                // Edit mode asks for a fresh token pair, replacing the tokens that CheckActivation
                // just stored.
                if (Mode == DialogWindowMode.EditMode)
                {
                    var refreshToken = _eMarkApiClient.GetRefreshToken();
                    Directory.Token = refreshToken.token;
                    Directory.RefreshToken = refreshToken.refresh_token;
                }

                // The logo is sent as PNG bytes along with the current name, keyed by DeviceId. A
                // false result shows an error and marks validation as failed.
                var logo = ImageSourceToByteArray();
                var success = _eMarkApiClient.UploadMetadata(Directory.DeviceId, _name.Text, logo, "ASTrade_128.png");
                
                if (success)
                {
                    Core.UI.MessageBox.Show(SME.Common.Resources.OperationSucceeded, Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    Core.UI.MessageBox.Show(SME.Common.Resources.OperationNotSucceededTryAgain, Core.UI.Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
                    args.isValid = false;
                }
                
                // Base validation runs after the upload. If the upload or the base validation left
                // args invalid, the window is closed.
                base.DialogValidation(args);
                if (!args.isValid)
                    Close();
            }
            catch (Exception ex)
            {
                // Validation errors are mapped the same way as in ConstructUI.
                if (ex is EMarkApiException emarkException)
                    throw new ASException(emarkException.Message);
                Core.UI.Settings.ErrorHandler(ex);
            }
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();

            _code.IsReadOnly = Mode == DialogWindowMode.EditMode;
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            dvp.Update(Directory.Code);
        }

        /// <summary>
        /// The method loads the logo through ImageService. If the result is not a BitmapSource, it
        /// throws InvalidOperationException. Otherwise it encodes the image as a single-frame PNG
        /// into a memory stream and returns the bytes. The using declaration disposes the stream
        /// after ToArray has copied it.
        /// </summary>
        public static byte[] ImageSourceToByteArray()
        {
            var imageSource = ImageService.GetImage("ASTrade_128.png", false, null, default, true) as BitmapSource;
            
            if (imageSource == null)
                throw new InvalidOperationException("Only BitmapSource types are supported.");

            var pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(imageSource));

            using var memoryStream = new MemoryStream();
            pngEncoder.Save(memoryStream);
            return memoryStream.ToArray();
        }
    }
}
