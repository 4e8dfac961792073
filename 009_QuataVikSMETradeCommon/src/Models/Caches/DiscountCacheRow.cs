/*
 * Carries one discount definition for the cache: its group, date range, active flag, use and
 * document types, percent, amount and gift fields, a segment, a scale and a condition. Its key is
 * Code alone, serialized by KeyJSON. The full constructor fills only the identifying and
 * descriptive fields. Storage, the amount and gift fields, PriceType, Message, SegmentNegation,
 * UseDayHours, the scale and the condition keep their initial values until they are set.
 */
using System;
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;
using static QuataVik.SME.Trade.Common.Models.Directories.Discount;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Common.Models.Caches;

/// <summary>
/// Զեղչի տողի տվյալ առանձնացված է որպես զու
/// </summary>
public class DiscountCacheRow : CacheRowBase<string>
{
    public string Code { get; set; }
    public string Caption { get; set; }
    public string DiscountGroupCode { get; set; } = string.Empty;
    public string DiscountGroupCaption { get; set; }
    public DateOnly StartDate { get; set; }
    public DateOnly? EndDate { get; set; }
    public bool IsActive { get; set; } = true;
    public string Storage { get; set; } = string.Empty;
    public string UseType { get; set; } = "1";
    public string UseTypeCaption { get; set; }
    public string DiscountDocType { get; set; } = string.Empty;
    public string DiscountDocTypeCaption { get; set; }
    public decimal Percent { get; set; }
    public decimal Amount { get; set; }
    public decimal GiftQuantity { get; set; }
    public bool IsDistrInProportion { get; set; }
    public bool IsMultiple { get; set; }
    public bool SelectGift { get; set; }
    public decimal GiftPrice { get; set; }
    /// <summary>
    /// Starts at 100 rather than zero, and neither constructor changes it, so each new row has that
    /// value until it is set.
    /// </summary>
    public decimal GiftDiscountPercent { get; set; } = 100m;
    public string PriceType { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
    public string SegmentCode { get; set; } = string.Empty;
    public string SegmentCaption { get; set; }
    public bool SegmentNegation { get; set; }
    public int GiftGoodID { get; set; }
    public byte Priority { get; set; }
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// Has no initializer and neither constructor assigns it, so it is null until set.
    /// </summary>
    public List<DiscountScaleRow> DiscountScale { get; set; }
    /// <summary>
    /// Each row gets its own Condition instance, created with Type "1", so rows never share a
    /// condition through this default.
    /// </summary>
    public Condition DiscountCondition { get; set; } = new Condition() { Type = "1" };
    public bool UseDayHours { get; set; }

    public override string KeyJSON => JsonSerializer.Serialize(Code);

    /// <summary>
    /// Argument order differs from property order: priority comes right after isActive, and
    /// dateStart and dateEnd fill StartDate and EndDate.
    /// </summary>
    public DiscountCacheRow(string code, string caption, string discountGroupCode, string discountGroupCaption, DateOnly dateStart, DateOnly? dateEnd, bool isActive, byte priority, string useType, string useTypeCaption, string discountDocType, string discountDocTypeCaption, string segmentCode, string segmentCaption, string description, byte[] ts)
    {
        Code                    = code;
        Caption                 = caption;
        DiscountGroupCode       = discountGroupCode;
        DiscountGroupCaption    = discountGroupCaption;
        StartDate               = dateStart;
        EndDate                 = dateEnd;
        IsActive                = isActive;
        Priority                = priority;
        UseType                 = useType;
        UseTypeCaption          = useTypeCaption;
        DiscountDocType         = discountDocType;
        DiscountDocTypeCaption  = discountDocTypeCaption;
        SegmentCode             = segmentCode;
        SegmentCaption          = segmentCaption;
        Description             = description;
        TS                      = ts;

    }
    public DiscountCacheRow(){}
}
