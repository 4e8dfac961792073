/*
 * Reads one weight from a scale over an already open serial port in three steps. It sends the
 * enquiry character and requires the acknowledge code back, then sends the request character and
 * waits 200 ms. It then takes whatever text is buffered and keeps only its digits and dots,
 * converted and rounded to the weight item precision.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.HelpClasses;
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls;

public class CASPRIIScaleProtocol : IScaleProtocol
{
    private readonly char[] _enquiry = { (char)5 };
    private readonly char[] _request = { (char)0x11 };

    private const int _enq = 5;
    private const int _ack = 6;

    public decimal GetWeight(SerialPort port)
    {
        TryEstablishConnection(port);

        SendRequest(port);

        return ParseResponse(GetResponse(port));
    }

    private void TryEstablishConnection(SerialPort port)
    {
        // ReadChar blocks until a character arrives or the port's read timeout expires, so a
        // silent scale surfaces as a TimeoutException rather than as this error.
        if (TryGetAcknowledgement(port) != _ack)
        {
            throw new ASException("Scale Error");
        }
    }

    private int TryGetAcknowledgement(SerialPort port)
    {
        port.Write(_enquiry, 0, _enquiry.Length);
        int inByte = port.ReadChar();
        return inByte;
    }

    private void SendRequest(SerialPort port)
    {
        port.Write(_request, 0, _request.Length);
        // The pause gives the scale time to fill the input buffer, because GetResponse does not
        // wait for data.
        Thread.Sleep(200);
    }

    private string GetResponse(SerialPort port)
    {
        string s = port.ReadExisting();
        return s;
    }

    private decimal ParseResponse(string response)
    {
        // For example, "  12.345 kg" becomes "12.345". A reply with no digits becomes an empty
        // string, which Convert.ToDecimal rejects with a FormatException.
        return Convert.ToDecimal(Regex.Replace(response, @"[^0-9.]", "")).RoundAs(WeightItemInfo.GetInstance().Precision);
    }
}
