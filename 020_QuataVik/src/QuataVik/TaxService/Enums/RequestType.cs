/*
 * Request kinds start at 1, so an unset zero value matches neither member.
 */
namespace QuataVik.TaxService.Enums;

public enum RequestType
{
    Issue = 1,
    Approve = 2
}
