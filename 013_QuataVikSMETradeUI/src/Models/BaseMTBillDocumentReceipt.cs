/*
 * Builds a receipt header from a trade document. It copies the number, date, type code and total,
 * and takes the type's caption from DocumentTypeSE. When the document has a partner and a contract
 * code, it reads that contract's discount card from the partner cache.
 */
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.UI.Models
{
	public class BaseMTBillDocumentReceipt
	{
		public string DocNum { get; set; }

		public DateOnly DocDate { get; set; }

		public short DocTypeCode { get; set; }

		public string DocTypeName { get; set; }

		public decimal? TotalSum { get; set; }

		public string BuyerCardCode { get; set; }

		public BaseMTBillDocumentReceipt(TradeDocument tradeDocument)
		{
			DocNum = tradeDocument.DocNum;
			DocDate = tradeDocument.DocDate;
			DocTypeCode = tradeDocument.POType;
			// If DocumentTypeSE has no entry for the code, the null-conditional leaves DocTypeName
			// null.
			DocTypeName = DocumentTypeSE.FromValue(DocTypeCode)?.Caption;
			TotalSum = tradeDocument.Summ;

			// A PartnerID of -1 skips the card lookup, and BuyerCardCode stays null.
			if (tradeDocument.PartnerID != -1)
			{
				if (!string.IsNullOrWhiteSpace(tradeDocument.PartnerContractGroup?.ContractCode))
				{
					BuyerCardCode = TradeSettings.TradeCacheService.Partner.GetContract(tradeDocument.PartnerID, tradeDocument.PartnerContractGroup?.ContractCode)?.DiscountCard;
				}
			}
		}

		public BaseMTBillDocumentReceipt()
		{
		}
	}
}
