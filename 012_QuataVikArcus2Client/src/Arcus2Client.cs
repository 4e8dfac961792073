/*
 * Wraps a handle from the native POS library arccom.dll. The constructor creates the handle. Each
 * operation writes its inputs to the handle as ASCII key/value byte pairs through SetParameter,
 * calls ITPosRun with an operation number, and then either accepts the returned code or throws an
 * Arcus2InternalException. Results such as the RRN and terminal id are read back from the same
 * handle through GetParameter after the run. Every call shares the single _posObject handle, so
 * Open must succeed first, and Dispose releases the handle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using static QuataVik.Arcus2Client.Constants;

namespace QuataVik.Arcus2Client;

public sealed partial class Arcus2Client : IDisposable
{
    /// <summary>
    /// Parameter keys for the native set and get calls. They are copied to static arrays once, so
    /// every call reuses the same bytes.
    /// </summary>
    private static readonly byte[] _amountKey = "amount"u8.ToArray();
    private static readonly byte[] _originalAmountKey = "original_amount"u8.ToArray();
    private static readonly byte[] _currencyKey = "currency"u8.ToArray();
    private static readonly byte[] _rrnKey = "rrn"u8.ToArray();
    private static readonly byte[] _responseCodeKey = "response_code"u8.ToArray();
    /// <summary>
    /// Sent as the currency parameter by Purchase, Refund and Cancel.
    /// </summary>
    private static readonly byte[] _amdISONumeric = "051"u8.ToArray();
    private static readonly byte[] _arcusID = "ARCUS_ID"u8.ToArray();
    private static readonly byte[] _terminalId = "terminal_id"u8.ToArray();
    /// <summary>
    /// Native handle from CreateITPos. Zero means it was never created or Dispose has already
    /// released it.
    /// </summary>
    private IntPtr _posObject;

    [SupportedOSPlatform("windows")]
    public Arcus2Client(string arcusID = "")
    {
        Open(arcusID);
    }

    [LibraryImport("arccom.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static partial IntPtr CreateITPos();

    private void Open(string arcusID = "")
    {
        _posObject = CreateITPos();
        // A zero handle counts as a creation failure and is reported as InitializationException.
        if (_posObject == IntPtr.Zero)
        {
            throw new Arcus2InternalException(Constants.Arcus2InternalException.InitializationException);
        }

        // Blank or whitespace IDs are skipped, so no ARCUS_ID parameter is written.
        if (!string.IsNullOrWhiteSpace(arcusID))
        {
            SetParameter(_arcusID, System.Text.Encoding.ASCII.GetBytes(arcusID));
        }
    }

    public TerminalResponse Purchase(decimal amount)
    {
        // The amount is turned into coin text first, so 12.5 becomes "1250". Parameters must be
        // set before ITPosRun runs.
        SetParameter(_amountKey, Helpers.ExchangeToCoinsAndConvertToBytes(amount));
        SetParameter(_currencyKey, _amdISONumeric);

        // The return value is checked against four accepted codes, not only zero.
        var responseCode = ITPosRun(_posObject, (int)Arcus2OperationType.Purchase);

        if (!Helpers.Arcus2TransactionAccepted(responseCode))
        {
            throw new Arcus2InternalException((Arcus2ResponseCode)responseCode);
        }

        // Both values are read after the run. Either read throws GetException if the library
        // returns no bytes.
        return new TerminalResponse(rrn: GetParameter(_rrnKey), terminalId: GetParameter(_terminalId));
    }

    [LibraryImport("arccom.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static partial int ITPosRun(IntPtr posObject, int command);

    [LibraryImport("arccom.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static partial IntPtr DeleteITPos(IntPtr posObject);

    public void CancelLastTransaction()
    {
        var responseCode = ITPosRun(_posObject, (int)Arcus2OperationType.VoidOfTheLastTransaction);

        // Only zero counts as success here. On failure, the reported code is parsed from the
        // response_code parameter, not taken from the run's return value, and a non-numeric value
        // makes Convert.ToInt32 throw FormatException.
        if (responseCode != Arcus2Success)
        {
            throw new Arcus2InternalException((Arcus2ResponseCode)Convert.ToInt32(GetParameter(_responseCodeKey)));
        }
    }

    public TerminalResponse Refund(decimal amount, decimal originalAmount, string rrn)
    {
        SetParameter(_amountKey, Helpers.ExchangeToCoinsAndConvertToBytes(amount));
        // Refund also sends the original amount and the original RRN before the run.
        SetParameter(_originalAmountKey, Helpers.ExchangeToCoinsAndConvertToBytes(originalAmount));
        SetParameter(_currencyKey, _amdISONumeric);
        SetParameter(_rrnKey, System.Text.Encoding.ASCII.GetBytes(rrn));

        var responseCode = ITPosRun(_posObject, (int)Arcus2OperationType.Refund);

        if (!Helpers.Arcus2TransactionAccepted(responseCode))
        {
            throw new Arcus2InternalException((Arcus2ResponseCode)responseCode);
        }

        return new TerminalResponse(
            rrn: GetParameter(_rrnKey),
            terminalId: GetParameter(_terminalId)
        );
    }

    /// <summary>
    /// Runs the Void operation with the given amount and RRN, and returns nothing on success.
    /// </summary>
    public void Cancel(decimal amount, string rrn)
    {
        SetParameter(_amountKey, Helpers.ExchangeToCoinsAndConvertToBytes(amount));
        SetParameter(_currencyKey, _amdISONumeric);
        SetParameter(_rrnKey, System.Text.Encoding.ASCII.GetBytes(rrn));

        var responseCode = ITPosRun(_posObject, (int)Arcus2OperationType.Void);

        if (!Helpers.Arcus2TransactionAccepted(responseCode))
        {
            throw new Arcus2InternalException((Arcus2ResponseCode)responseCode);
        }
    }

    public void Dispose()
    {
        // Setting the handle back to zero makes a second Dispose skip DeleteITPos.
        if (_posObject != IntPtr.Zero)
        {
            DeleteITPos(_posObject);
            _posObject = IntPtr.Zero;
        }
    }

    private void SetParameter(byte[] key, byte[] value)
    {
        var responseCode = ITPosSet(_posObject, key, value, -1);

        // Any nonzero return is reported as SetException, and the native code is not kept.
        if (responseCode != Arcus2Success)
        {
            throw new Arcus2InternalException(Constants.Arcus2InternalException.SetException);
        }
    }

    [LibraryImport("arccom.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static partial int ITPosSet(IntPtr posObject, [In] byte[] key, [In] byte[] value, int length);

    private string GetParameter(byte[] key)
    {
        // The buffer is Arcus2GetBufferMaxSize (80) bytes, and its length is passed to the native
        // call as the limit.
        byte[] buffer = new byte[Arcus2GetBufferMaxSize];

        var resultLength = ITPosGet(_posObject, key, buffer, buffer.Length);

        // A zero or negative length, which includes an empty value, raises GetException. Otherwise
        // only the first resultLength bytes are decoded as ASCII.
        if (resultLength <= 0)
        {
            throw new Arcus2InternalException(Constants.Arcus2InternalException.GetException);
        }

        return System.Text.Encoding.ASCII.GetString(buffer, 0, resultLength);
    }

    [LibraryImport("arccom.dll")]
    [UnmanagedCallConv(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static partial int ITPosGet(IntPtr posObject, [In] byte[] key, [Out] byte[] value, int length);
}
