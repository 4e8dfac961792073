namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ստորագրվելու կարգավիճակի տեսակը<br/>
/// <br/><b>ՀԴՄ Ստորագրվելու կարգավիճակի տեղեկագիր N-8.1</b>
/// </summary>
public enum SignState
{
    /// <summary>
    /// Հաշվարկվում է
    /// </summary>
    HashCalculating = 1,

    /// <summary>
    /// Սպասում է ստորագրման կարգավիճակը փոխելուն
    /// </summary>
    SignWaiting,

    /// <summary>
    /// Ձախողված է
    /// </summary>
    Failed,

    /// <summary>
    /// Ստորագրվող կարգավիճակը փոխելու գործընթացի մեջ է
    /// </summary>
    SignProcessing,

    /// <summary>
    /// Ստորագրված է
    /// </summary>
    Signed,

    /// <summary>
    /// Ստորագրումը ձախողված է
    /// </summary>
    SignFailed
}
