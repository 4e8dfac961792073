namespace QuataVik.TaxService.Enums;

/// <summary>
/// Տվյալի աղբյուրի տեսակը<br/>
/// <br/><b>ՀԴՄ Տեղեկագիր տվյալների մուտքագրման աղբյուրի տեսակ N-14.1</b>
/// </summary>
public enum Source
{
    /// <summary>
    /// Values follow the N-14.1 source-type directory, with None meaning unset.
    /// </summary>
    None = 0,
    Import = 1,
    Web = 2,
    Batch = 3,
    API = 4
}
