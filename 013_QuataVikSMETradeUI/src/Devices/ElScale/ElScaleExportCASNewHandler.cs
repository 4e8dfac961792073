/*
 * Writes goods for CAS scales in the newer XML layout: AddHeader opens a NewDataSet element,
 * SerializeGood emits one Report element per good, and AddFooter closes the set.
 */
using System.Text;

using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Devices.ElScale;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class ElScaleExportCASNewHandler : ElScaleExportExtensionHandler
{
	protected override string AddHeader()
	{
		StringBuilder data = new StringBuilder();
		data.Append("<NewDataSet>");
		data.Append(Environment.NewLine);

		return data.ToString();
	}

	protected override string SerializeGood(MaterialCacheRow good)
	{
		StringBuilder data = new StringBuilder();

		data.AppendFormat("<CodeSort>{0}</CodeSort>", GetBarCodeByGoodIDAndUnit(good.Id, good.Unit));
		data.AppendFormat("<Code>{0}</Code>", GetPLUCode(good));
		// NameInterpretation "2" sends the full caption with surrounding spaces trimmed; "1" and
		// any other value fall back to the short caption.
		string caption = NameInterpretation switch
		{
			"1" => good.Caption,
			"2" => good.FullCaption.Trim(),
			_ => good.Caption
		};
		data.AppendFormat("<GoodName>{0}</GoodName>", caption);
		// AppendFormat is given no format provider, so the price is written in the current
		// culture's number format.
		data.AppendFormat("<PriceOut2>{0}</PriceOut2>", GetPriceByGoodIDAndUnit(good.Id, good.Unit));
		// IsPiece is "1" only for the piece unit.
		data.AppendFormat("<IsPiece>{0}</IsPiece>", good.Unit == PieceItemUnit ? "1" : "0");

		return string.Format("<Report>{0}</Report>", data.ToString());
	}

	protected override string AddFooter()
	{
		StringBuilder data = new StringBuilder();
		data.Append("</NewDataSet>");
		data.Append(Environment.NewLine);

		return data.ToString();
	}

	public override string ScaleType => Resources.CasNew;
	public override string ExportedFileExtension => ".xml";
	public override string ExportedFileDescription => "XML Files"; 
}
