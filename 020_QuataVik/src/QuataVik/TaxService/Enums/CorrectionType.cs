namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ուղղման տեսակը<br/>
/// <br/><b>ՀԴՄ Ուղղման տեսակի տեղեկագրքի N-3.4</b>
/// </summary>
public enum CorrectionType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Դրական
    /// </summary>
    Increasing = 1,

    /// <summary>
    /// Բացասական
    /// </summary>
    Decreasing = 2
}
