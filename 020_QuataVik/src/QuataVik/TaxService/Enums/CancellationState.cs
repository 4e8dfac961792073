/*
 * Cancellation progress values; None is zero, which is the enum's default value.
 */
namespace QuataVik.TaxService.Enums;

public enum CancellationState
{
    None = 0,
    Pending = 1,
    Accept = 2,
    Decline = 3
}
