namespace QuataVik.TaxService.Enums;

/// <summary>
/// Կազմակերպության հարկման սկզբունքի տեսակը<br/>
/// <br/><b>ՀԴՄ Կազմակերպության հարկման սկզբունքի տեղեկագիր N-15</b>
/// </summary>
public enum SupplierTaxRegime
{
    /// <summary>
    /// None is 0 and is the default; Any excludes Micro, so it is not a plain wildcard.
    /// </summary>
    None = 0,

    /// <summary>
    /// ԱԱՀ վճարող
    /// </summary>
    Vat = 1,

    /// <summary>
    /// Շրջանառության հարկի վճարող
    /// </summary>
    Turnover = 2,

    /// <summary>
    /// Միկրոձեռնարկատիրական կազմակերպություն  
    /// </summary>
    Micro = 3,

    /// <summary>
    /// Ցանկացած հարկատու, բացի Միկրոձեռնարկատիրական կազմակերպությունից 
    /// </summary>
    Any = 4
}
