/*
 * Prints a receipt on a cash register device in five steps: connect, operator login, print, logout
 * and disconnect. Without tracking, the whole sequence runs inside the constructor. With tracking,
 * the constructor starts a countdown and queues PrintCheckAsync on the dispatcher, and the dialog
 * shows each step's state through RunOperation, OperationSucceeded and OperationFailed.
 * _currentlyInProcess records the step that a failure is charged to. The cancel button, or the
 * countdown running out, cancels the shared token source passed to each async device call. Data
 * returned by the device is copied into the public properties, and Succeeded reports the outcome.
 */
using QuataVik.ECRConnector;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI.Controls
{
    using ECR = QuataVik.ECRConnector.ECR;

    /// <summary>
    /// Interaction logic for ECRPrintCheckWindow.xaml
    /// </summary>
    public partial class ECRPrintCheckWindow
    {
        #region Delegates
        /// <summary>
        /// Takes a check number and an error message. RunOperation raises it when printing starts,
        /// and PrintCheckAsync raises it with an empty number and the exception message on some
        /// errors.
        /// </summary>
        public delegate void PrintingStartedOrErrorHappenedEventHandler(string checkNumber, string errorMessage);
        #endregion Delegates

        #region Enums
        /// <summary>
        /// Chooses which device call both print methods make and the type that _request is cast to.
        /// Standard and PrePayment share the receipt call, and Report matches no case, so no print
        /// call is made for it.
        /// </summary>
        public enum ECRCheckType
        {
            Standard = 0,
            Return = 1,
            PrePayment = 2,
            CashInOut = 3,
            Report = 4
        }

        /// <summary>
        /// Steps shown in the tracking dialog. Idle is the state before any step runs and has no
        /// label or image, so every switch skips it.
        /// </summary>
        public enum ECROperation
        {
            Idle = 0,
            Connect = 1,
            Login = 2,
            Printing = 3,
            Disconnect = 4,
            Logout = 5
        }
        #endregion Enums

        #region Private members
        /// <summary>
        /// Ticks every 10 ms to refresh the cancel countdown. It is created only when a positive
        /// time-to-live is configured, so it can stay null.
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// _timerStart and _timeToLive together define the countdown window in whole seconds.
        /// </summary>
        private DateTime _timerStart;
        private int _timeToLive;

        private readonly ImageSource _imageSucceeded;
        private readonly ImageSource _imageRun;
        private readonly ImageSource _imageFailed;
        private readonly ImageSource _imageNotStarted;

        /// <summary>
        /// Last step started by RunOperation. HandleFailure and the logout catch mark this step as
        /// failed.
        /// </summary>
        private ECROperation _currentlyInProcess;
        /// <summary>
        /// Set by any failure before logout. It decides both DialogResult and Succeeded.
        /// </summary>
        private bool _printFailed;

        //Cancellation
        private CancellationTokenSource _cts;

        //Printing
        private readonly int _ecrOperator;
        private readonly string _ecrOperatorPassword;

        private readonly bool _showECRTracking;
        /// <summary>
        /// Cast according to CheckType. A mismatched type throws inside the try block and is
        /// handled like any other print failure.
        /// </summary>
        private readonly object _request;

        /// <summary>
        /// Optional callback that runs after the device print, with this window and the response.
        /// The response is null for CashInOut.
        /// </summary>
        private readonly Action<ECRPrintCheckWindow, PrintReceiptResponse> _printOnOtherPrinter;
        #endregion Private members

        #region Public members
        public ECRCheckType CheckType { get; private set; }

        public ECR ECR { get; private set; }

        public string CheckNumber { get; set; }

        public string TaxCode { get; set; }

        public string CompanyName { get; set; }

        public string CompanyAddress { get; set; }

        public string ECRCrn { get; set; }

        /// <summary>
        /// Reading this can block. With tracking on, it opens the window modally until
        /// PrintCheckAsync sets DialogResult, and a true result counts as success. Otherwise,
        /// including the untracked case where printing already ran in the constructor, the failure
        /// flag decides.
        /// </summary>
        public bool Succeeded
        {
            get
            {
                if (!_showECRTracking || ShowDialog() != true)
                {
                    return !_printFailed;
                }

                return true;
            }
        }
        #endregion Public members

        #region Ctor
        public ECRPrintCheckWindow(Window owner, ECR ecr, string ecrOperator, string ecrOperatorPassword, bool showECRTracking, object request, ECRCheckType checkType, Action<ECRPrintCheckWindow, PrintReceiptResponse> printOnOtherPrinter = null, PrintingStartedOrErrorHappenedEventHandler printingStartedOrErrorHappened = null)
        {
            Loaded += new SafeEventHandler<RoutedEventArgs>(ECRPrintCheckWindow_Loaded).Handler;
            Closing += new SafeEventHandler<EventArgs>(ECRWaitingWindow_Closing).Handler;

            InitializeComponent();

            if (!Settings.IsWin11Theme)
                WindowStyle = WindowStyle.ToolWindow;

            CancelButton.Click += new SafeEventHandler<RoutedEventArgs>(CancelButton_Click).Handler;
            LabelCancel.Content = SME.Common.Resources.Cancel;

            // The four images stand for the step states not started, running, succeeded and
            // failed.
            _imageSucceeded = ImageService.GetImage("check_20.svg", false, null, default(Size), true);
            _imageRun = ImageService.GetImage("run_20.svg", false, null, default(Size), true);
            _imageFailed = ImageService.GetImage("delete_20.svg", false, null, default(Size), true);
            _imageNotStarted = ImageService.GetImage("check_disable_20.svg", false, null, default(Size), true);

            ConnectImage.Source = _imageNotStarted;
            LoginImage.Source = _imageNotStarted;
            PrintingImage.Source = _imageNotStarted;
            LogoutImage.Source = _imageNotStarted;
            DisconnectImage.Source = _imageNotStarted;

            ImageCancel.Source = ImageService.GetImage("cancel_16.svg", false, null, default(Size), true);

            _currentlyInProcess = ECROperation.Idle;
            _printFailed = false;

            _cts = new CancellationTokenSource();

            ECR = ecr;

            // int.Parse throws on null or non-numeric input, so a bad operator value fails the
            // constructor before any device call.
            _ecrOperator = int.Parse(ecrOperator);
            _ecrOperatorPassword = ecrOperatorPassword;

            _showECRTracking = showECRTracking;
            _request = request;
            CheckType = checkType;

            CheckNumber = string.Empty;
            TaxCode = string.Empty;
            CompanyName = string.Empty;
            CompanyAddress = string.Empty;
            ECRCrn = string.Empty;

            this.Title = SME.Common.Resources.ECRC;

            Owner = owner;

            // The handler is attached before printing starts so that it can receive the
            // printing-started notification.
            if (printingStartedOrErrorHappened is not null)
                PrintingStartedOrErrorHappened += printingStartedOrErrorHappened;
            _printOnOtherPrinter = printOnOtherPrinter;

            // In the tracked path the print is queued rather than awaited, so the constructor
            // returns and the caller can open the dialog through Succeeded while the steps run.
            // Exceptions that escape go to the global handler.
            if (showECRTracking)
            {
                ConfigureTimer();

                Dispatcher.BeginInvoke(new Action(async () =>
                {
                    try
                    {
                        await PrintCheckAsync();
                    }
                    catch (Exception exception)
                    {
                        Settings.ErrorHandler(exception, true);
                    }
                }));
            }
            else
            {
                PrintCheck();
            }
        }
        #endregion Ctor

        #region Events

        public event PrintingStartedOrErrorHappenedEventHandler PrintingStartedOrErrorHappened;

        /// <summary>
        /// Removes the title-bar control buttons, so the window has no close button while it is
        /// shown.
        /// </summary>
        private void ECRPrintCheckWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ControlBoxButtonSet = DevExpress.Xpf.Core.ControlBoxButtons.None;
        }

        /// <summary>
        /// Stops the countdown and disables the button against repeated clicks. It then cancels the
        /// token that the pending async device call was given.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            StopTimer();
            CancelButton.IsEnabled = false;
            LabelCancel.Content = SME.Common.Resources.Cancel;

            _cts.Cancel();
        }

        private void ECRWaitingWindow_Closing(object sender, EventArgs e)
        {
            StopTimer();
        }

        /// <summary>
        /// Shows the remaining whole seconds on the cancel label. For example, with 180 and 45 s
        /// elapsed the label reads "Cancel (135)". At exactly the limit the count is dropped. Past
        /// the limit the timer stops and a Click is raised on the cancel button, which takes the
        /// same path as a user click.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            var dateDiff = (int)SME.Common.Extensions.DateExtension.DateDiff(SME.Common.Extensions.DateExtension.Interval.Second, _timerStart, DateTime.Now);

            if (dateDiff < _timeToLive)
            {
                LabelCancel.Content = $"{SME.Common.Resources.Cancel} ({_timeToLive - dateDiff})";
            }
            else if (dateDiff == _timeToLive)
            {
                LabelCancel.Content = SME.Common.Resources.Cancel;
            }
            else
            {
                StopTimer();
                CancelButton.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            }
        }
        #endregion Events

        #region Methods
        /// <summary>
        /// Defaults to 180 s. Zero or a negative value creates no timer and shows a plain Cancel
        /// label, so nothing is cancelled automatically.
        /// </summary>
        private void ConfigureTimer(int timeToLive = 180)
        {
            _timeToLive = timeToLive;

            if (_timeToLive > 0)
            {
                _timer = new DispatcherTimer
                {
                    Interval = new TimeSpan(0, 0, 0, 0, 10)
                };
                _timerStart = DateTime.Now;
                LabelCancel.Content = $"{SME.Common.Resources.Cancel} ({_timeToLive})";
                _timer.Tick += new SafeEventHandler<EventArgs>(Timer_Tick).Handler;
                _timer.Start();
            }
            else
            {
                LabelCancel.Content = SME.Common.Resources.Cancel;
            }
        }

        /// <summary>
        /// Replaces the token source as well as restarting the countdown, so a cancellation already
        /// requested does not reach calls made afterwards.
        /// </summary>
        public void ResetTimer(int timeToLive)
        {
            StopTimer();
            _cts = new CancellationTokenSource();
            ConfigureTimer(timeToLive);
        }

        /// <summary>
        /// Does nothing when no timer exists or the timer is already stopped.
        /// </summary>
        private void StopTimer()
        {
            if (_timer is not null && _timer.IsEnabled)
            {
                _timer.Stop();
            }
        }

        /// <summary>
        /// Marks a step as running with a bold label and the run icon, and records the step. For
        /// Printing it also raises the event with a fixed eight-character check number and no
        /// error. Idle matches no case and only updates the field.
        /// </summary>
        private void RunOperation(ECROperation operation)
        {
            switch (operation)
            {
                case ECROperation.Connect:
                    ConnectLabel.FontWeight = FontWeights.Bold;
                    ConnectImage.Source = _imageRun;
                    break;
                case ECROperation.Login:
                    LoginLabel.FontWeight = FontWeights.Bold;
                    LoginImage.Source = _imageRun;
                    break;
                case ECROperation.Printing:
                    PrintingLabel.FontWeight = FontWeights.Bold;
                    PrintingImage.Source = _imageRun;
                    PrintingStartedOrErrorHappened?.Invoke("XXXXXXXX", string.Empty);
                    break;
                case ECROperation.Logout:
                    LogoutLabel.FontWeight = FontWeights.Bold;
                    LogoutImage.Source = _imageRun;
                    break;
                case ECROperation.Disconnect:
                    DisconnectLabel.FontWeight = FontWeights.Bold;
                    DisconnectImage.Source = _imageRun;
                    break;
            }
            _currentlyInProcess = operation;
        }

        /// <summary>
        /// Changes only the icon; the label stays bold from RunOperation.
        /// </summary>
        private void OperationSucceeded(ECROperation operation)
        {
            switch (operation)
            {
                case ECROperation.Connect:
                    ConnectImage.Source = _imageSucceeded;
                    break;
                case ECROperation.Login:
                    LoginImage.Source = _imageSucceeded;
                    break;
                case ECROperation.Printing:
                    PrintingImage.Source = _imageSucceeded;
                    break;
                case ECROperation.Logout:
                    LogoutImage.Source = _imageSucceeded;
                    break;
                case ECROperation.Disconnect:
                    DisconnectImage.Source = _imageSucceeded;
                    break;
            }
        }

        /// <summary>
        /// A failure recorded while still Idle matches no case, so no icon changes.
        /// </summary>
        private void OperationFailed(ECROperation operation)
        {
            switch (operation)
            {
                case ECROperation.Connect:
                    ConnectImage.Source = _imageFailed;
                    break;
                case ECROperation.Login:
                    LoginImage.Source = _imageFailed;
                    break;
                case ECROperation.Printing:
                    PrintingImage.Source = _imageFailed;
                    break;
                case ECROperation.Logout:
                    LogoutImage.Source = _imageFailed;
                    break;
                case ECROperation.Disconnect:
                    DisconnectImage.Source = _imageFailed;
                    break;
            }
        }

        /// <summary>
        /// rseq is zero-padded to eight characters, so 123 becomes 00000123. Longer values are kept
        /// whole.
        /// </summary>
        private void GetDataFromECRResponse(PrintReceiptResponse response)
        {
            CheckNumber = response.rseq.ToString().PadLeft(8, '0');
            TaxCode = response.tin;
            CompanyName = response.taxpayer;
            CompanyAddress = response.address;
            ECRCrn = response.crn;
        }

        /// <summary>
        /// Marks the running step as failed and sets the failure flag. It then restarts a 20-second
        /// countdown with a fresh token source, which the later logout call uses instead of the
        /// cancelled one.
        /// </summary>
        private void HandleFailure()
        {
            OperationFailed(_currentlyInProcess);

            _printFailed = true;

            ResetTimer(20);
        }

        /// <summary>
        /// Synchronous version with no step display. The connected and loggedIn flags make sure
        /// only the steps that succeeded are undone. Any error before logout is reported and sets
        /// the failure flag, logout errors are ignored, and disconnect runs whenever connect
        /// succeeded.
        /// </summary>
        private void PrintCheck()
        {
            var connected = false;
            var loggedIn = false;

            try
            {
                ECR.Connect();
                connected = true;

                ECR.OperatorLogin(_ecrOperator, _ecrOperatorPassword);
                loggedIn = true;

                PrintReceiptResponse response = null;

                switch (CheckType)
                {
                    case ECRCheckType.Standard:
                    case ECRCheckType.PrePayment:
                        response = ECR.PrintReceipt((PrintReceiptRequest)_request);
                        GetDataFromECRResponse(response);
                        break;
                    case ECRCheckType.Return:
                        response = ECR.PrintReturnReceipt((PrintReturnReceiptRequest)_request);
                        GetDataFromECRResponse(response);
                        break;
                    case ECRCheckType.CashInOut:
                        ECR.PrintCashInOut((PrintCashInOutRequest)_request);
                        // CashInOut returns no receipt data, so a zero check number and empty
                        // company fields are set instead.
                        CheckNumber = new string('0', 8);
                        TaxCode = string.Empty;
                        CompanyName = string.Empty;
                        CompanyAddress = string.Empty;
                        ECRCrn = string.Empty;
                        break;
                }

                if (_printOnOtherPrinter is not null)
                {
                    _printOnOtherPrinter.Invoke(this, response);
                }
            }
            catch (Exception exception)
            {
                // Only the original message is passed on, wrapped in a new ASException.
                Settings.ErrorHandler(new ASException(exception.Message), true);
                _printFailed = true;
            }

            try
            {
                if (loggedIn)
                {
                    ECR.OperatorLogout();
                }

            }
            catch (Exception)
            {
                //Don't handle this exception
            }
            finally
            {
                if (connected)
                {
                    ECR.DisConnect();
                }
            }
        }

        /// <summary>
        /// Same sequence as PrintCheck, but each call is awaited with the cancellation token and
        /// each step is shown in the dialog. It ends by setting DialogResult, which closes the
        /// modal window opened by Succeeded.
        /// </summary>
        public async Task PrintCheckAsync()
        {
            var connected = false;
            var loggedIn = false;

            try
            {
                RunOperation(ECROperation.Connect);
                await ECR.ConnectAsync(_cts.Token);
                connected = true;
                OperationSucceeded(ECROperation.Connect);

                RunOperation(ECROperation.Login);
                await ECR.OperatorLoginAsync(_ecrOperator, _ecrOperatorPassword, _cts.Token);
                loggedIn = true;
                OperationSucceeded(ECROperation.Login);

                RunOperation(ECROperation.Printing);

                PrintReceiptResponse response = null;

                switch (CheckType)
                {
                    case ECRCheckType.Standard:
                    case ECRCheckType.PrePayment:
                        response = await ECR.PrintReceiptAsync((PrintReceiptRequest)_request, _cts.Token);
                        GetDataFromECRResponse(response);
                        break;
                    case ECRCheckType.Return:
                        response = await ECR.PrintReturnReceiptAsync((PrintReturnReceiptRequest)_request, _cts.Token);
                        GetDataFromECRResponse(response);
                        break;
                    case ECRCheckType.CashInOut:
                        await ECR.PrintCashInOutAsync((PrintCashInOutRequest)_request, _cts.Token);
                        CheckNumber = new string('0', 8);
                        TaxCode = string.Empty;
                        CompanyName = string.Empty;
                        CompanyAddress = string.Empty;
                        ECRCrn = string.Empty;
                        break;
                }

                if (_printOnOtherPrinter is not null)
                {
                    _printOnOtherPrinter.Invoke(this, response);
                }

                // Printing is marked as succeeded only after the other-printer callback returns,
                // so an exception from the callback marks the print step as failed.
                OperationSucceeded(ECROperation.Printing);
            }
            catch (OperationCanceledException)
            {
                // Cancellation by the button or by the countdown counts as a failure. It is not
                // sent to the error handler or the event.
                HandleFailure();
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(new ASException(exception.Message), true);

                HandleFailure();

                // The error event fires only after login succeeded, and not for an API exception
                // whose Code is 20007.
                if (loggedIn && exception is not SME.Client.ApiException { Code: 20007 })
                    PrintingStartedOrErrorHappened?.Invoke(string.Empty, exception.Message);
            }
            finally
            {
                // A logout error marks that step as failed but leaves the failure flag, and so the
                // outcome, unchanged.
                try
                {
                    if (loggedIn)
                    {
                        RunOperation(ECROperation.Logout);
                        await ECR.OperatorLogoutAsync(_cts.Token);
                        OperationSucceeded(ECROperation.Logout);
                    }
                }
                catch (Exception)
                {
                    OperationFailed(_currentlyInProcess);
                }
                finally
                {
                    // Disconnect runs whenever connect succeeded, even if logout threw.
                    if (connected)
                    {
                        RunOperation(ECROperation.Disconnect);
                        ECR.DisConnect();
                        OperationSucceeded(ECROperation.Disconnect);
                    }
                }
            }

            // Set only after cleanup, so the window stays open until disconnect has run.
            DialogResult = !_printFailed;
        }
        #endregion Methods
    }
}
