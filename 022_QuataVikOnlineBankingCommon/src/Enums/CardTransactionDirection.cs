/*
 * Direction of a card transaction; values start at 1, so zero is not a named member.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardTransactionDirection : byte
{
    In = 1,
    Out = 2,
}
