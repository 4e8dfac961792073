/*
 * Exception carrying an integer line number alongside its message, set at construction.
 */
using System;

namespace QuataVik.SME.Trade.UI.Helpers;

public class TerminalHandlerException : Exception
{
    public int LineNumber;

    public TerminalHandlerException(int lineNumber, string message) : base(message)
    {
        this.LineNumber = lineNumber;
    }

}
