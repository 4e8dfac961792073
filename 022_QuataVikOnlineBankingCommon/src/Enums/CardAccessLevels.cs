/*
 * Card permission flags; View is the only real bit, and FullControl has the same value as View.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

[Flags]
public enum CardAccessLevels : byte
{
    None = 0,

    View = 1,

    FullControl = View,
}
