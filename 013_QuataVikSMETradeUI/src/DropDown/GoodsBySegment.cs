/*
 * Goods drop-down limited to one segment. The segment code given at construction is kept privately
 * and passed to the provider as SegmentCode, and the base parameter logic still runs after it.
 * Entries are chosen by MTCode, which is also the key field.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Client.Data.Directories.GoodsBySegmentDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class GoodsBySegment : DropDownView<GoodsBySegmentDataProvider.DataRow, GoodsBySegmentDataProvider.Param>
    {
        private string segmentCode = string.Empty;
        /// <summary>
        /// With the default empty code, an empty SegmentCode is sent to the provider.
        /// </summary>
        public GoodsBySegment(string segmentCode = "")
        {
            this.segmentCode = segmentCode;
            DataProvider = new GoodsBySegmentDataProvider(TradeSettings.CreateTradeClient());
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.SegmentCode = segmentCode;
            base.ApplyParametersToDataProvider();
        }

        public override string Caption => Resources.GoodBySegment;
        public override string Name => "GoodBySegment";

        public override short ValueMemberLength() => 20;
        public override string ValueMember(int index) => Data[index].MTCode;
        public override string CommentMember(int index) => Data[index].Caption;

        public override string KeyFieldName()
        {
            return "MTCode";
        }
    }
}
