namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հաստատման կարգավիճակի տեսակը<br/>
/// <br/><b>ՀԴՄ Տվյալների հաստատումների տեղեկագիրքի N-13.1</b>
/// </summary>
public enum ApprovalState
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Հաշվապահական փաստաթղթի տվյալները հաստատված է
    /// </summary>
    Approved = 1,

    /// <summary>
    /// Սպասում է հաստատմանը
    /// </summary>
    Pending = 2
}
