/*
 * Base for barcode items that embed an item code and a quantity after a two-character prefix.
 */
using QuataVik.SME.Common.Extensions;
using System;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
	public abstract class WeightOrPieceItem
	{
		public string? Prefix;
		public short CodeLength;
		public short Precision;
		public string? Unit;
		public abstract void StoreSettings();

		public bool IsValidBarCode(string scannerData) =>
			scannerData.Length >= 13 && scannerData.Substring(0, 2) == Prefix;

		/// <summary>
		/// With "2812345012345", CodeLength 5 and Precision 3, the code is "12345" and the digits
		/// "01234" (the last character is left out) divided by 1000 give 1.234.
		/// </summary>
		public decimal GetQuantity(string barCode) =>
			(Convert.ToDecimal(Convert.ToDecimal((barCode.Substring(2 + CodeLength,
			   barCode.Length - 2 - CodeLength - 1))) / (decimal)Math.Pow(10, Precision))).RoundAs((int)Precision);

		public string GetCode(string barCode) => barCode.Substring(2, CodeLength);
	}
}
