/*
 * Sub-status values are numbered implicitly from 0 in declaration order, so inserting or
 * reordering members shifts every later number; Pending is 0 and thus the default.
 */
namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ենթակարգավիճակի տեսակը<br/>
/// <br/><b>ՀԴՄ Ենթակարգավիճակի տեղեկագիր N-13.2</b>
/// </summary>
public enum SubStatusType
{
    Pending,

    /// <summary>
    /// The Checked group is 1–4 and the Unchecked group that follows is 5–11.
    /// </summary>
    CheckedInProgress,
    CheckedChanged,
    CheckedNotChanged,
    CheckedPartiallyChanged,

    UncheckedInProgress,
    UncheckedChanged,
    UncheckedNotChanged,
    UncheckedPartiallyChanged,
    UncheckedAutoChanged,
    UncheckedAutoNotChanged,
    UncheckedAutoPartiallyChanged,

    /// <summary>
    /// The Rev groups take 12–15 (checked) and 16–19 (unchecked).
    /// </summary>
    CheckedRevInProgress,
    CheckedRevChanged,
    CheckedRevNotChanged,
    CheckedRevPartiallyChanged,

    UncheckedRevInProgress,
    UncheckedRevChanged,
    UncheckedRevNotChanged,
    UncheckedRevPartiallyChanged,
}
