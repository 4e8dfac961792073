/*
 * One drop-down serves both scale types and terminal types. The caller supplies a code-to-caption
 * dictionary and a flag. The flag only selects the caption, and the dictionary is handed to the
 * provider as its Source each time parameters are applied.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class ElScaleOrTerminalTypes : DropDownView<ElScaleOrTerminalTypesDataProvider.DataRow, ElScaleOrTerminalTypesDataProvider.Param>
    {
        public Dictionary<string, string> _source;
        private readonly bool _isScale;
        public ElScaleOrTerminalTypes(Dictionary<string, string> elScaleTypes, bool isScale)
        {
            // The caller's dictionary is kept by reference, so later changes to it reach the
            // provider at the next parameter application.
            _source = elScaleTypes;
            _isScale = isScale;
            DataProvider = new ElScaleOrTerminalTypesDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.Source = _source;
        }
        public override string Caption => _isScale ? Resources.ScaleTypes : Resources.TerminalTypes;
        public override short ValueMemberLength()
        {
            return 3;
        }
        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }
        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
