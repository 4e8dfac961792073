/*
 * Lists the goods held for an ElScale from rows the caller places in ParamRows, which go to the
 * provider's parameters before loading. Column handling follows the scale code. Unlike the export
 * view, ingredients stay visible for every scale type and no goods directory link is added.
 */
using System.Collections.Generic;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewDataProvider;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Goods
{
	public class ElScaleGoodsShowDataView : TradeDataView<ElScaleGoodsShowDataProvider.DataRow, ElScaleGoodsShowDataProvider.Param>
	{
		public ElScaleGoodsShowDataView(string elScalecaption, string elScaleCode)
		{
			_elScaleCaption = elScalecaption;
			_elScaleCode = elScaleCode;
			DataProvider = new ElScaleGoodsShowDataProvider();
			FillColumnsFromDataProvider();
		}

		protected override void ApplyParametersToDataProvider()
		{
			// ParamRows must be set before loading; an unset list reaches the provider as null.
			ParametersProvider.Rows = ParamRows;
		}

		public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);
			// Any code other than the three direct types hides LabelN and BarCodeN.
			if (_elScaleCode != ElScaleTypesSE.TMADirect.Value
			    && _elScaleCode != ElScaleTypesSE.DigiDirect.Value
			    && _elScaleCode != ElScaleTypesSE.CasDirect.Value)
			{
				dvp.Set_ColumnVisible("LabelN", false);
				dvp.Set_ColumnVisible("BarCodeN", false);
			}
			if (_elScaleCode == ElScaleTypesSE.CasDirect.Value)
			{
				// The inner test is always true here, so the caption is always Prefix followed by
				// " (Group)".
				Columns[@"BarCodePrefix"].Caption = Resources.Prefix + (_elScaleCode == ElScaleTypesSE.CasDirect.Value ? " (Group)" : "");
			}
			// The default sort by CodeInScale applies only when no sort is set, which keeps a sort
			// the user chose.
			if (!dvp.IsSorted)
				dvp.Set_ColumnSortOrder("CodeInScale", DevExpress.Data.ColumnSortOrder.Ascending);
		}

		public override string Name { get { return DataProvider.Name; } }

		public override string Caption { get { return Resources.ViewScaleItemList + " (" + _elScaleCaption + ")"; } }

		public override bool RefreshSupported { get { return false; } }

		public List<ElScaleGoodsShowDataProvider.DataRow> ParamRows { get; set; }

		private readonly string _elScaleCaption;
		private string _elScaleCode;
	}
}
