/*
 * Document status codes run from 0 to 7, and None is the default zero.
 */
namespace QuataVik.TaxService.Enums;

public enum Status
{
    None = 0,
    Issued = 1,
    Approved = 2,
    Draft = 3,
    Invalid = 4,
    WaitingInvalidationAcceptance = 5,
    Cancelled = 6,
    Deleted = 7
}
