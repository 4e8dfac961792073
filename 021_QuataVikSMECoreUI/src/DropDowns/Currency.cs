/*
 * Lists currencies with Curr as the value and Caption as the comment. Two filters are stored at
 * construction: the NCC exclusion flag and a currency code. ApplyParametersToDataProvider copies
 * both to the provider parameters. The NCC flag also chooses between the Currencies and Curres
 * captions.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(6)]
    public class Currency : DropDownView<CurrencyDataProvider.DataRow, CurrencyDataProvider.Param>
    {
        private readonly bool _withOutNCC;
        private readonly string _currCode;

        /// <summary>
        /// Defaults to full mode, with NCC included and an empty currency code.
        /// </summary>
        public Currency() : this(false, false)
        {
        }

        public Currency(bool shortMode, bool withOutNCC = false, string currCode = "")
        {
            _withOutNCC = withOutNCC;
            _currCode = currCode;
            DataProvider = new CurrencyDataProvider();
            FillColumnsFromDataProvider();
            // Short mode hides the UnitName and CentName columns. Otherwise both stay visible; for
            // example, new Currency() shows them.
            Columns["UnitName"].Visible = !shortMode;
            Columns["CentName"].Visible = !shortMode;
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.WithOutNCC = _withOutNCC;
            ParametersProvider.Currency = _currCode;
        }

        public override string HelpId => "Directory_Currencies";

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        public override string Caption => _withOutNCC? Resources.Currencies : Resources.Curres;

        public override short ValueMemberLength()
        {
            return 3;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Curr;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
