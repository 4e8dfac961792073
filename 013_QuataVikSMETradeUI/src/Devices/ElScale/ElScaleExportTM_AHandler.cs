/*
 * Produces a tab-separated PLU download file for the TMA scale type. AddHeader and AddFooter write
 * the DWL and END lines around one PLU record per good, made of the PLU code, unit type, price,
 * caption and fixed padding.
 */
using System.Text;

using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Devices.ElScale;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class ElScaleExportTM_AHandler : ElScaleExportExtensionHandler
{
	public override string ScaleType => Resources.TMA;
	

	protected override string AddHeader()
	{
		return "DWL\tPLU\t" + Environment.NewLine;
	}

	protected override string SerializeGood(MaterialCacheRow good)
	{
		StringBuilder data = new StringBuilder();

		data.Append("PLU");
		data.Append("\t");
		data.Append(GetPLUCode(good));
		data.Append("\t");
		data.Append("0\t");
		data.Append("\t");
		// The unit type is "2" for piece goods and "1" otherwise.
		data.Append(good.Unit.Equals(PieceItemUnit) ? "2" : "1");
		data.Append("\t");
		decimal price = GetPriceByGoodIDAndUnit(good.Id, good.Unit);
		// Prices with a fraction are written in hundredths with a ",2" suffix, and whole prices
		// with ",0": 12.5 gives "1250,2" and 12 gives "12,0". Digits past the hundredths are
		// truncated.
		if ((decimal)(int)price != price)
			data.Append(((int)(price * 100)).ToString() + ",2");
		else
			data.Append(((int)price).ToString() + ",0");
		data.Append("\t");
		data.Append("0,0\t0,0\t");
		for (int i = 0; i <= 5; i++)
		{
			data.Append("0\t");
		}
		data.Append("9\t");
		// The caption is trimmed and followed by eight empty fields.
		data.Append(GetCaption(good).Trim());
		for (int i = 0; i <= 7; i++)
		{
			data.Append("\t");
		}
		for (int i = 0; i <= 11; i++)
		{
			data.Append("0\t");
		}
		data.Append("0,0\t0,0\t");
		data.Append("0\t0\t");
		data.Append("0,0\t0,0\t0,0\t");
		data.Append("0\t0\t");
		data.Append("0,0\t0,0\t0,0\t");
		data.Append("0\t0\t");
		data.Append("0,0\t0,0\t0,0\t");
		data.Append("0\t0\t");
		data.Append("0,0\t0,0\t0,0\t");
		for (int i = 0; i <= 5; i++)
		{
			data.Append("0\t");
		}
		
		return data.ToString();
	}

	protected override string AddFooter()
	{
		return "END\tPLU\t" + Environment.NewLine;
	}
}
