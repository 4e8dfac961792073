/*
 * Serializes each good as one semicolon-separated line for Shtrih scales. Only SerializeGood and
 * ScaleType are overridden, so the header, footer and file extension come from the base class.
 */
using System.Globalization;
using System.Text;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Devices.ElScale;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class ElScaleExportShtrihHandler : ElScaleExportExtensionHandler
{
	public override string ScaleType => Resources.ShtrihPrint;
	

	protected override string SerializeGood(MaterialCacheRow good)
	{
		StringBuilder data = new StringBuilder();

		string barCode = GetBarCodeByGoodIDAndUnit(good.Id, good.Unit);

		data.Append(GetPLUCode(good));
		data.Append(";");
		data.Append(GetCaption(good));
		data.Append(";");
		data.Append(";");
		// The price is rounded to two places and printed with a comma as decimal separator,
		// whatever the current culture.
		NumberFormatInfo formatInfo = new NumberFormatInfo();
		formatInfo.NumberDecimalSeparator = ",";
		formatInfo.NumberGroupSeparator = ".";

		data.Append(GetPriceByGoodIDAndUnit(good.Id, good.Unit).RoundAs(2).ToString(formatInfo));
		data.Append(";");
		data.Append("0;");
		data.Append("0;");
		data.Append("0;");
		data.Append(barCode);
		data.Append(";");
		data.Append("0;");
		data.Append("0;");
		data.Append(";");
		data.Append("01.01.01");
		data.Append(";");
		// Piece goods are flagged "1" and every other unit "0"; the surrounding zeros and fixed
		// date strings are the same for every good.
		data.Append((good.Unit.Equals(PieceItemUnit) ? "1" : "0") + ";");
		data.Append("0;");
		data.Append("0;");
		data.Append("0;");
		data.Append("01.01.01");
		data.Append(";");

		return data.ToString();
	}	
}
