/*
 * Keeps one shared serial port for the electronic scale and the protocol that matches the
 * configured scale type, both held in static state. Initialize builds the port from ElScaleInfo
 * and picks the protocol, but only when no port is held, a scale type is set and the configured
 * COM port is present. Each GetWeight call opens the port, asks the protocol for a weight and
 * closes the port again. ScaleConnect and ScaleDisconnect set or release the port directly.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Common;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

public class ScaleConnector
{
    public static SerialPort Scale { get; internal set; }
    private static IScaleProtocol _protocol;
    
    public static void Initialize()
    {
        // When the conditions fail nothing is built; Scale stays null, so GetWeight returns 0.
        if (CanInitialize())
        {
            InitializePort();
            ChooseProtocol();
        }
    }
    
    private static bool CanInitialize() =>
        Scale == null && !string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType) &&
        SerialPort.GetPortNames().Contains(ElScaleInfo.GetInstance().COMPort);
    
    private static void InitializePort()
    {
        var settings = ElScaleInfo.GetInstance();
        Scale = new SerialPort
        {
            PortName = settings.COMPort,
            BaudRate = Convert.ToInt32(settings.BaudRate),
            DataBits = Convert.ToInt32(settings.DataBits),
            Parity = settings.GetParity()
        };
        // Enum.TryParse accepts names or numbers, so "1" gives StopBits.One. Unparseable text
        // leaves the port's own stop-bits setting.
        if (Enum.TryParse<StopBits>(settings.StopBits, out var stopBits))
        {
            Scale.StopBits = stopBits;
        }
        // Reads wait at most 3000 ms; after that the protocol's read throws TimeoutException,
        // which GetWeight reports as a connection problem.
        Scale.ReadTimeout = 3000;
    }
    
    public static void ChooseProtocol(string? scaleType = "")
    {
        // A non-blank argument overrides the stored type. "3" selects the CAS protocol and "4" the
        // Shtrih protocol; any other value leaves the previous protocol in place.
        var settingScaleType = !string.IsNullOrWhiteSpace(scaleType) ? scaleType : ElScaleInfo.GetInstance().ElScaleType;
        switch (settingScaleType)
        {
            case "3":
                _protocol = new CASPRIIScaleProtocol();
                break;
            case "4":
                _protocol = new ShtrihSlimPOS2ScaleProtocol();
                break;
        }
    }
    
    public static decimal GetWeight(bool showException = true)
    {
        if (Scale == null) return 0m;
        try
        {
            OpenPort();
            return _protocol.GetWeight(Scale);
        }
        catch (Exception exception)
        {
            // With showException false every failure is swallowed and 0 is returned. Otherwise
            // timeouts and IO errors are rethrown as an ASException with the connection message,
            // and other errors go to Settings.ErrorHandler before 0 is returned.
            if (showException)
            {
                if (exception is TimeoutException or IOException)
                {
                    throw new ASException(Resources.CheckScaleConnection);
                }

                Settings.ErrorHandler(exception);
            }

            return 0m;
        }
        finally
        {
            // The port is closed after every read, including a rethrown error, so it is held open
            // only while a weight is being read.
            ClosePort();
        }
    }
    
    private static void OpenPort()
    {
        if (!Scale.IsOpen)
        {
            Scale.Open();
        }
    }
    
    public static void ClosePort()
    {
        if (Scale != null && Scale.IsOpen)
        {
            Scale.BaseStream.Flush();
            Scale.Close();
        }
    }
    
    public static void ScaleConnect(SerialPort port)
    {
        // An existing port is kept and the argument ignored. The new port is opened only if its
        // name is among the present ports. After an open failure the message is shown, and Scale
        // still refers to the unopened port.
        if (Scale == null)
        {
            Scale = port;
            try
            {
                if (SerialPort.GetPortNames().Contains(Scale.PortName) && !Scale.IsOpen)
                {
                    Scale.Open();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, QuataVik.SME.Common.Resources.ErrorWord, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }
        }
    }
    
    public static void ScaleDisconnect()
    {
        if (Scale != null)
        {
            // Clearing Scale after disposing it lets Initialize or ScaleConnect set up a port
            // again.
            Scale.Close();
            Scale.Dispose();
            Scale = null;
        }
    }
}
