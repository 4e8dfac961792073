/*
 * Holds one discount group with its type, type caption and priority, keyed by Code alone, which
 * KeyJSON serializes as a quoted JSON string. The full constructor sets every declared field plus
 * the base TS value.
 */
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Caches;

/// <summary>
/// Զեղչի տեսակի տողի տվյալ առանձնացված է որպես զու
/// </summary>
public class DiscountGroupCacheRow : CacheRowBase<string>
{
    public string Code { get; set; }
    public string Caption { get; set; }
    public string Type { get; set; }
    public string TypeCaption { get; set; }
    public byte Priority { get; set; }
    public override string KeyJSON => JsonSerializer.Serialize(Code);

    public DiscountGroupCacheRow(string code, string caption, string type, string typeCaption, byte priority, byte[] ts)
    {
        Code            = code;
        Caption         = caption;
        Type            = type;
        TypeCaption     = typeCaption;
        Priority        = priority;
        TS              = ts;
    }
    public DiscountGroupCacheRow(){}
}
