/*
 * Builds a tab-separated worksheet for CAS scales: AddHeader writes one line of numbered column
 * titles, and SerializeGood writes one row of fields per good, taking the PLU, caption, barcode
 * and price from the base class helpers. Every field, including the last, is followed by a tab.
 */
using System.Text;
using QuataVik.EVVOVEX.Common.Language.Extensions;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Devices.ElScale;


namespace QuataVik.SME.Trade.UI.Devices.ElScale;

public class ElScaleExportCASHandler : ElScaleExportExtensionHandler
{
	public override string ExportedFileExtension =>".xls";
	public override string ExportedFileDescription => "Excel Worksheets";
	public override string ScaleType => Resources.Cas;


	/// <summary>
	/// Экспортируемые данные таблицы
	/// </summary>
	protected override string AddHeader()
	{
		StringBuilder sb = new StringBuilder();

		// The header has 49 columns and SerializeGood emits the same count, so adding a column
		// here needs a matching field there.
		sb.Append("1.Department No\t");
		sb.Append("2.PLU No\t"); //PLUCodeInElScale
		sb.Append("4.PLU Type\t");
		sb.Append("11.ItemCode\t");
		sb.Append("10.Name\t");
		sb.Append("30.Name2\t");
		sb.Append("31.Name3\t");
		sb.Append("9.Group No\t");
		sb.Append("49.ExeBarcode\t"); //BarCode
		sb.Append("80.Label No\t");
		sb.Append("81.Aux Label No\t");
		sb.Append("55.Origin No\t");
		sb.Append("5.Unit Weight\t");
		sb.Append("100.FixedWeight\t");
		sb.Append("3.Prefix\t");
		sb.Append("14.Pieces\t");
		sb.Append("15.Qty Unit No\t");
		sb.Append("26.Use Fixed Price Type\t");
		sb.Append("6.Price\t");
		sb.Append("91.SpecialPrice\t");
		sb.Append("8.Tax No\t");
		sb.Append("13.Tare\t");
		sb.Append("12.Tare No\t");
		sb.Append("24.%Tare\t");
		sb.Append("23.Tare % limit\t");
		sb.Append("85.Barcode ID\t");
		sb.Append("86.Barcode ID2\t");
		sb.Append("20.ProducedDate\t");
		sb.Append("18.Packed Date\t");
		sb.Append("19.Packed Time\t");
		sb.Append("16.Sell By Date\t");
		sb.Append("22.CookByDate\t");
		sb.Append("25.Ingredient No\t");
		sb.Append("35.Traceability No\t");
		sb.Append("50.Bonus\t");
		sb.Append("70.NutriFact No\t");
		sb.Append("90.Sales Msg No\t");
		sb.Append("71.Reference Dept\t");
		sb.Append("69.Reference PLU\t");
		sb.Append("64.Coupled Dept\t");
		sb.Append("68.Coupled PLU\t");
		sb.Append("60.# of LinkPLU\t");
		sb.Append("61.Link Dept1\t");
		sb.Append("65.Link PLU1\t");
		sb.Append("62.Link Dept2\t");
		sb.Append("66.Link PLU2\t");
		sb.Append("99.Direct Ingredient\t");
		sb.Append("101.PLU Picture\t");
		sb.Append("102.Use Barcode\t");
		sb.Append(Environment.NewLine);

		return sb.ToString();
	}

	protected override string SerializeGood(MaterialCacheRow good)
	{
		StringBuilder data = new StringBuilder();
		data.Append("1\t");
		data.Append(GetPLUCode(good) + "\t");
		data.Append("1\t");
		data.Append(good.MTCode + "\t");
		string caption = GetCaption(good);
		// The caption is written twice, once through ToArmenianANSI and once through
		// TranslitArmenian(false), filling the two fields after the item code; the next field
		// stays empty.
		data.Append(caption.ToArmenianANSI() + "\t");
		data.Append(caption.TranslitArmenian(false) + "\t");
		data.Append('\t');
		// The eighth field is the piece prefix for the piece unit and the weight prefix otherwise;
		// it is followed by the barcode for the good's unit.
		data.Append((good.Unit == PieceItemUnit ? PieceItemPrefix : WeightItemPrefix) + "\t");
		data.Append(GetBarCodeByGoodIDAndUnit(good.Id, good.Unit) + "\t");

		for (int i = 0; i <= 2; i++)
		{
			data.Append("0\t");
		}

		// Unit flag: "0" for piece goods, "1" for any other unit.
		data.Append((good.Unit.Equals(PieceItemUnit) ? "0" : "1") + "\t");
		data.Append("0\t");
		data.Append('\t');
		data.Append("1\t");
		data.Append("0\t");
		data.Append("0\t");
		// The price is sent in hundredths, with digits beyond that truncated, e.g. 12.345 becomes
		// 1234.
		data.Append(((int)(GetPriceByGoodIDAndUnit(good.Id, good.Unit) * 100)).ToString() + "\t");

		// The 27 zeros and the three empty fields below pad the row out to the header's 49
		// columns.
		for (int i = 0; i <= 26; i++)
		{
			data.Append("0\t");
		}

		for (int i = 0; i <= 2; i++)
		{
			data.Append('\t');
		}

		return data.ToString();
	}
}
