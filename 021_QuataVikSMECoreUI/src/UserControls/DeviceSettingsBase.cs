using System;
using System.Collections;
using System.IO.Ports;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.UserControls;

public abstract class DeviceSettingsBase : UserControl
{
    #region Static 

    /// <summary>
    /// Получить список COM-портов.
    /// </summary>
    /// <returns>Список COM-портов.</returns>
    protected static ArrayList GetComPortList()
    {
        // On failure the error is reported and null is returned, not an empty list.
        try
        {
            ArrayList arrayList = new ArrayList();
            string[] portNames = SerialPort.GetPortNames();
            foreach (string entry in portNames)
                arrayList.Add(entry);
            return arrayList;
        }
        catch (Exception err)
        {
            Settings.ErrorHandler(err);
            return null;
        }
    }

    /// <summary>
    /// Получить список плотностей информации в бит/сек.
    /// </summary>
    /// <returns>Список битовых плотностей.</returns>
    protected static ArrayList GetBaudRateList()
    {
        // Values are strings for display, so callers must parse them.
        return new ArrayList()
        {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "28800",
            "38400",
            "56000",
            "57600",
            "115200",
            "128000",
            "256000"
        };
    }

    /// <summary>
    /// Получить список битов данных.
    /// </summary>
    /// <returns>Список битов данных.</returns>
    protected static ArrayList GetDataBitList()
    {
        // Covers the serial data-bit range from 5 to 8.
        return new ArrayList()
        {
            "5",
            "6",
            "7",
            "8"
        };
    }

    /// <summary>
    /// Получить список контроля четности.
    /// </summary>
    /// <returns>Список контроля четности.</returns>
    protected static ArrayList GetParityList()
    {
        // The order matches System.IO.Ports.Parity values 0 to 4, from None to Space.
        return new ArrayList()
        {
            "NO",
            "ODD",
            "EVEN",
            "MARK",
            "SPACE"
        };
    }

    /// <summary>
    /// Получить список стоповых битов.
    /// </summary>
    /// <returns>Список стоповых битов.</returns>
    protected static ArrayList GetStopBitsList()
    {
        // This does not follow the StopBits enum, where OnePointFive is 3, so map by text, not by
        // index.
        return new ArrayList()
        {
            "1",
            "1.5",
            "2"
        };
    }
    #endregion
}
