namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ուղղման կարգավիճակի տեսակը<br/>
/// <br/><b>ՀԴՄ Ուղղման կարգավիճակի տեղեկագրքի N-3.5</b>
/// </summary>
public enum CorrectionState
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Ուղղվում է
    /// </summary>
    Correcting = 1,

    /// <summary>
    /// Ուղղեալ
    /// </summary>
    Corrected = 2,

    /// <summary>
    /// Ուղղում
    /// </summary>
    Corrector = 3
}
