namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// How property is searched: by personal data, by property data, or by tax code.
/// </summary>
public enum PropertySearchMethod : byte
{
    NotSet = 0,
    ByPersonalData = 1,
    ByPropertyData = 2,
    ByPropertyTaxCode = 3
}
