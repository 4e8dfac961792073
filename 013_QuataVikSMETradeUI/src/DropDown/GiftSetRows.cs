/*
 * Drop-down for choosing a gift from a given set of kit part rows. The caller's rows are forwarded
 * to the provider as its GiftRows parameter, and each entry is chosen by its MTCode, up to 20
 * characters, with its Caption as the comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    /// <summary>
    /// 1) определить выпадающий список и добавить переменные которые нужно передать в запрос
    /// 2) создать провайдер данных для запроса по выпадающему списку
    /// </summary>
    public class GiftSetRows : DropDownView<GiftSetRowsDataProvider.DataRow, GiftSetRowsDataProvider.Param>
    {
        /// <summary>
        /// Holds the caller's list by reference, so replacing or changing it before the next
        /// parameter application changes what the provider receives.
        /// </summary>
        public List<MTComplectsPartsDataProvider.DataRow> GiftRows { get; set; }
        public GiftSetRows(List<MTComplectsPartsDataProvider.DataRow> giftRows)
        {
            GiftRows = giftRows;
            DataProvider = new GiftSetRowsDataProvider();
            FillColumnsFromDataProvider();
        }
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.GiftRows = GiftRows;
        }
        public override string Caption => Resources.SelectGift;
        public override short ValueMemberLength() => 20;
        public override string ValueMember(int index) => Data[index].MTCode;
        public override string CommentMember(int index) => Data[index].Caption;
    }
}
