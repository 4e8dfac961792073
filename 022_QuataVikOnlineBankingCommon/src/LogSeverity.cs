/*
 * Byte-sized severity levels numbered in declaration order, so Debug is 4 and Unhandled is 5.
 */
namespace QuataVik.OnlineBanking.Common;

public enum LogSeverity : byte
{
    Information,
    Warning,
    Error,
    Critical,
    Debug,
    Unhandled
}
