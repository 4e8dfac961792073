/*
 * Reads a weight by sending a fixed request, waiting 200 ms and reading up to 20 bytes. Bytes 7
 * and 8 of the reply are combined into a whole number, which is divided by ten to the weight item
 * precision.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.HelpClasses;
using System;
using System.IO.Ports;
using System.Threading;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

public class ShtrihSlimPOS2ScaleProtocol : IScaleProtocol
{
    private readonly byte[] _request = { 0x02, 0x05, 0x3A, 0x30, 0x30, 0x33, 0x30, 0x3C }; // stx enq :0030<

    public decimal GetWeight(SerialPort port)
    {
        SendRequest(port);
        return ParseResponse(GetResponse(port));
    }

    private void SendRequest(SerialPort port)
    {
        port.Write(_request, 0, _request.Length);
        Thread.Sleep(200);
    }

    private byte[] GetResponse(SerialPort port)
    {
        byte[] response = new byte[21];
        // Read may return fewer than 20 bytes; the bytes it does not fill stay zero.
        port.Read(response, 0, 20);
        return response;
    }

    private decimal ParseResponse(byte[] response)
    {
        if (response.Length == 0)
        {
            return 0;
        }

        // On little-endian machines the two bytes are swapped first. The received byte 8 becomes
        // the high byte: received 0x10 at 7 and 0x27 at 8 give 0x27 × 256 + 0x10 = 10000, which is
        // 10.000 at precision 3.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(response, 7, 2);
        }
        
        return (Convert.ToDecimal((Convert.ToInt32(response[7]) << 8) + Convert.ToDecimal(response[8])) /
                (decimal)Math.Pow(10, WeightItemInfo.GetInstance().Precision)).RoundAs(WeightItemInfo.GetInstance().Precision);
    }
}
