/*
 * Filters cards by who attached them, with Any as the zero default.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CardAttachmentType : byte
{
    Any = 0,
    AttachedByUser,
    AttachedBySystem
}
