/*
 * Offers goods for a price type, narrowed by LikeName, with columns taken from
 * OfflineGoodsFilterDataProvider. Picking a row yields the item code, up to 20 characters, as the
 * value and its caption as the comment.
 */
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.OfflineGoodsFilterDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown;

public class OfflineGoodsFilter : DropDownView<DataRow, Param>
{
    public string PriceType { get; set; }
    public string LikeName { get; set; }

    /// <summary>
    /// likeName defaults to an empty string, which is passed to the provider unchanged.
    /// </summary>
    public OfflineGoodsFilter(string priceType, string likeName = "")
    {
        PriceType = priceType;
        LikeName = likeName;
        DataProvider = new OfflineGoodsFilterDataProvider();
        FillColumnsFromDataProvider();
    }

    protected override void ApplyParametersToDataProvider()
    {
        // Both properties are copied on each call, so changing LikeName affects the next load.
        ParametersProvider.PriceType = PriceType;
        ParametersProvider.LikeName = LikeName;
    }

    public override short ValueMemberLength() => 20;

    public override string ValueMember(int index) => Data[index].MTCode;

    public override string CommentMember(int index) => Data[index].Caption;
}
