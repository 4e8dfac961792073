/*
 * Internal enum with implicit values: Created is 0, Issued is 1, Supply is 2.
 */
namespace QuataVik.TaxService.Enums;

internal enum FilterDateType
{
    Created,
    Issued,
    Supply
}
