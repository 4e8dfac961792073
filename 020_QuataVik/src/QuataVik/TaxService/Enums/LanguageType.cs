/*
 * Language values start at 1, so a default zero matches no member.
 */
namespace QuataVik.TaxService.Enums;

public enum LanguageType
{
    Armenian = 1,

    English = 2,
}
