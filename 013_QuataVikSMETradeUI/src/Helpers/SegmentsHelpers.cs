/*
 * Decides whether a discount tied to a goods segment applies to a given good, using a list of
 * good-to-segment rows.
 */
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.UI.Helpers;

public static class SegmentsHelpers
{
    public static bool IsGoodInMySegment(
        this DiscountCacheRow discount,
        int goodId,
        List<GoodsBySegmentDataProvider.DataRow> segmentsProviderRows
    )
    {
        // A discount without a segment code applies to every good.
        return string.IsNullOrWhiteSpace(discount.SegmentCode) || IsGoodInSegment(goodId, discount.SegmentCode, discount.SegmentNegation, segmentsProviderRows);
    }

    public static bool IsGoodInSegment(
        int materialId,
        string segmentCode,
        bool segmentNegation,
        List<GoodsBySegmentDataProvider.DataRow> segmentsProviderRows)
    {
        // Parses as (Any == segmentNegation) == false: a listed good matches unless negated, and
        // with negation true only unlisted goods match.
        return segmentsProviderRows.Any(x => x.MTID == materialId && x.SegmentCode == segmentCode) == segmentNegation == false;
    }
}
