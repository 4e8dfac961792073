/*
 * Per-scale protocol that reads a weight as a decimal through the given serial port.
 */
using System.IO.Ports;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public interface IScaleProtocol
    {
        decimal GetWeight(SerialPort port);
    }
}
