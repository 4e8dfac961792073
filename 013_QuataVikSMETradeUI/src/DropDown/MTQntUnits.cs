/*
 * Lists the quantity units of items, either for one item or across items, filtered by group,
 * complects only and item type. The constructor builds the columns from MTQntUnitDataProvider.
 * Item code and caption columns are shown only when no item code is given. The caption names the
 * item when the material cache finds it. The key pairs MTID with the unit, because a unit code on
 * its own repeats across items.
 */
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.MTQntUnitDataProvider;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Единицы измерения номенклатуры
/// </summary>
public class MTQntUnits : DropDownView<DataRow, Param>
{
    public string GoodCode { get; set; }
    public string GroupCode { get; set; }
    public bool IsShowOnlyComplects { get; set; }
    public ItemTypesSE ItemType { get; set; }

    public MTQntUnits(string goodCode = "", bool isShowQntUnitCaption = false,
        bool isShowOnlyComplects = false, string group = "", string itemType = "0", bool showImageExists = true)
    {
        GoodCode = goodCode;
        IsShowOnlyComplects = isShowOnlyComplects;
        GroupCode = group;
        // The item type arrives as text, with "0" by default, and is converted to ItemTypesSE once
        // here.
        ItemType = ItemTypesSE.FromValue(itemType);

        DataProvider = new MTQntUnitDataProvider();
        FillColumnsFromDataProvider();

        // A null, empty or blank item code means units of many items are listed, so the item
        // columns are needed to tell the rows apart.
        var isMaterialCodeEmpty = string.IsNullOrWhiteSpace(goodCode);
        Columns["MTCode"].Visible = isMaterialCodeEmpty;
        Columns["MTCaption"].Visible = isMaterialCodeEmpty;
        Columns["ImageExists"].Visible = showImageExists;
        Columns.AddSorting("QntUnit", false);
    }

    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.MTCode = GoodCode;
        ParametersProvider.GroupCode = GroupCode;
        ParametersProvider.IsShowOnlyComplects = IsShowOnlyComplects;
        ParametersProvider.ItemType = ItemType;
    }

    public override string Caption
    {
        get
        {
            // Only an exactly empty code skips the cache lookup.
            if (GoodCode == "")
                return Resources.MTQntUnits;
            else
            {
                // If the item is not in the cache, the generic units title is used; otherwise the
                // item code and caption are placed into the MaterialQUNITS format.
                var mtItem = TradeSettings.TradeCacheService.Material.GetItem(GoodCode, false);
                return mtItem == null
                    ? Resources.MTQntUnits
                    : string.Format(Resources.MaterialQUNITS, mtItem.MTCode, mtItem.Caption);
            }
        }
    }

    public override string Name => nameof(MTQntUnits);

    public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

    public override short ValueMemberLength() => 3;

    public override string ValueMember(int index) => Data[index].QntUnit;

    public override string CommentMember(int index) => Data[index].QntUnitCaption;

    public override bool KeyMemberSupported => true;

    /// <summary>
    /// A new key object is built on each call from the row's MTID and QntUnit.
    /// </summary>
    public override object KeyMember(int index)
    {
        return new DataRow.Key
        {
            MTID = Data[index].MTID,
            QntUnit = Data[index].QntUnit
        };
    }
}
