/*
 * Two members numbered from 1; a default zero value names neither of them.
 */
namespace QuataVik.TaxService.Enums;

public enum PhoneType
{
    Esem = 1,
    Nikita = 2
}
