/*
 * Shows the goods exported to an ElScale, identified by a caption and a scale code. The caller
 * fills ParamRows, and those rows are handed to the provider's parameters before loading.
 * BeforeLoadData adjusts the grid by scale code, sets a default sort, and adds a goods directory
 * link on the trade code.
 */
using System.Collections.Generic;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataViewDataProvider;

namespace QuataVik.SME.Trade.UI.DataView.Reports.Goods
{
	public class ElScaleGoodsExportResultDataView : TradeDataView<ElScaleGoodsExportDataProvider.DataRow, ElScaleGoodsExportDataProvider.Param>
	{
		public ElScaleGoodsExportResultDataView(string elScaleCaption, string elScaleCode)
		{
			_elScaleCaption = elScaleCaption;
			_elScaleCode = elScaleCode;
			DataProvider = new ElScaleGoodsExportDataProvider();
			FillColumnsFromDataProvider();
		}

		protected override void ApplyParametersToDataProvider()
		{
			// The caller must assign ParamRows before loading; if it is left unset, the provider
			// gets null rows.
			ParametersProvider.Rows = ParamRows;
		}

		public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);
			// LabelN and BarCodeN stay visible only for the TMA, Digi and CAS direct codes; any
			// other code, such as an unknown one, hides both.
			if (_elScaleCode != ElScaleTypesSE.TMADirect.Value
			    && _elScaleCode != ElScaleTypesSE.DigiDirect.Value
			    && _elScaleCode != ElScaleTypesSE.CasDirect.Value)
			{
				dvp.Set_ColumnVisible("LabelN", false);
				dvp.Set_ColumnVisible("BarCodeN", false);
			}
			if (_elScaleCode == ElScaleTypesSE.DigiDirect.Value)
			{
				// Only the Digi direct scale hides the ingredients column.
				dvp.Set_ColumnVisible("Ingredients", false);
			}
			if (_elScaleCode == ElScaleTypesSE.CasDirect.Value)
			{
				// Inside this branch the inner test is always true, so the caption is always
				// Prefix followed by " (Group)".
				Columns[@"BarCodePrefix"].Caption = Resources.Prefix + (_elScaleCode == ElScaleTypesSE.CasDirect.Value ? " (Group)" : "");
			}
			// The default sort applies only when the grid has no sort yet, so a sort the user
			// picked is kept.
			if (!dvp.IsSorted)
				dvp.Set_ColumnSortOrder("CodeInScale", DevExpress.Data.ColumnSortOrder.Ascending);
			Columns.AddDirectoryLinkColumn((short)DirectoryTypeSE.Goods, "CodeInTrade", "Name", "", "", true, true);
		}

		public override bool RefreshSupported { get { return false; } }

		public override string Name { get { return DataProvider.Name; } }

		public override string Caption { get { return Resources.ScaleExportedGoods + " (" + _elScaleCaption + ")"; } }

		public List<ElScaleGoodsExportDataProvider.DataRow> ParamRows { get; set; }

		private readonly string _elScaleCaption;
		private string _elScaleCode;
	}
}
