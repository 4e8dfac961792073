namespace QuataVik.TaxService.Enums;

/// <summary>
/// Փոխադրումն իրականացնելու եղանակի տեսակը<br/>
/// <br/><b>ՀԴՄ Փոխադրումն իրականացնելու եղանակի տեղեկագիր N-12.1</b>
/// </summary>
public enum TransportationMethod
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Օդային տրանսպորտ
    /// </summary>
    Air = 1,

    /// <summary>
    /// Ցամաքային տրանսպորտ
    /// </summary>
    Overland = 2,

    /// <summary>
    /// Այլ
    /// </summary>
    Other = 3
}
