/*
 * Writes goods for DIGI scales as XML: AddHeader and AddFooter supply a NewDataSet wrapper around
 * one Report element per good, carrying its code, caption, price, barcode and piece flag.
 */
using System.Text;

using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Devices.ElScale;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class ElScaleExportDIGIHandler : ElScaleExportExtensionHandler
{
	public override string ExportedFileExtension => ".xml";
	public override string ExportedFileDescription => "XML Files"; 
	public override string ScaleType => Resources.Digi;
	

	protected override string AddHeader()
	{
		return $"<NewDataSet>{Environment.NewLine}";
	}

	protected override string SerializeGood(MaterialCacheRow good)
	{
		var data = new StringBuilder();
		data.AppendFormat("<Code>{0}</Code>", GetPLUCode(good));
		string caption = GetCaption(good).Trim();
		// Captions over 26 characters get a space inserted at position 26. For example, a
		// 30-character caption becomes 31 characters with a break after the 26th; shorter
		// captions, or ones of exactly 26, are unchanged.
		if (caption.Length > 26)
		{
			caption = caption.Insert(26, " ");
		}
		data.AppendFormat("<Caption>{0}</Caption>", caption);
		data.AppendFormat("<Price>{0}</Price>", GetPriceByGoodIDAndUnit(good.Id, good.Unit));
		data.AppendFormat("<BarCode>{0}</BarCode>", GetBarCodeByGoodIDAndUnit(good.Id, good.Unit));
		// IsPiece is "1" for the piece unit and "0" for any other.
		data.AppendFormat("<IsPiece>{0}</IsPiece>", (good.Unit.Equals(PieceItemUnit) ? "1" : "0"));
		return string.Format("<Report>{0}</Report>", data);
	}

	protected override string AddFooter()
	{
		return $"</NewDataSet>{Environment.NewLine}";
	}	
}
