/*
 * Builds the metadata for the bill return document type, the return counterpart of the bill
 * document. One static factory method creates a TradeDocDefinition and sets its document-level
 * flags, the journals tied to it and its single allowed base document type. It then chains header
 * fields, three partner and contract groups and an item grid onto that object. The chained result
 * is returned as the DocDefinition. Each field gets a key, a caption delegate and, for most
 * fields, a second name such as "TotalAmount". There is no shared state: every call builds and
 * returns a new definition.
 */
namespace QuataVik.SME.Trade.Common.Documents.Definition;

using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

public static partial class TradeDefinitionCreation
{
	/// <summary>
	/// Each call constructs a new definition object, so callers never share or mutate one cached
	/// instance. Header fields come first, then the item grid "MTList"; the chain's final value is
	/// what gets returned.
	/// </summary>
	public static DocDefinition CreateMTBillReturn()
	{
		// Fields and Grids are created in the object initializer, and that runs before any of the
		// chained Add calls. Both use OrdinalIgnoreCase, so keys such as "DocNum" and "docnum"
		// count as the same key. BaseDocTypes holds only the bill type, so a bill is the only
		// listed base for this return. RelatedProvidersAccessIds lists the access ids of the
		// document, stock, cash desk, partner, receipt, sales analysis and bonus journals tied to
		// this document. The payment split is covered by the card, cash, prepayment, credit and
		// bonus sum fields below. Captions are lambdas, so a resource property is read each time
		// its delegate runs, not once when the definition is built. The RowID precision is
		// (short)int.MaxValue.ToString().Length. int.MaxValue is 2147483647, which has 10
		// characters, so RowID allows 10 digits with 0 decimals and is typed as int. "Storage" is
		// defined both on the header and inside the grid; the grid keeps its own field set, so the
		// two do not share a dictionary entry.
		return new TradeDocDefinition(DocumentTypeSE.MTBillReturn)
		{
			AllowStoreAsDraft = true,
			IsDocNumberUnique = true,
			SetDuplicateDocNumAutomatic = true,
			NextDocNumParamId = 10124,
			HelpId = "Sales_Documents_PosReturn",
			RelatedProvidersAccessIds =
			[
				UserAccessIdSE.DocumentsJournal.Value,
				UserAccessIdSE.MatRepOperationsJournal.Value,
				UserAccessIdSE.MatRepTAccount.Value,
				UserAccessIdSE.CashOpJournal.Value,
				UserAccessIdSE.CashDeskTAccount.Value,
				UserAccessIdSE.PartOpJournal.Value,
				UserAccessIdSE.PartRepCard.Value,
				UserAccessIdSE.SaleDocumentsJournal.Value,
				UserAccessIdSE.ECRCheckDocumentsJournal.Value,
				UserAccessIdSE.ECRCheckDocumentsListJournal.Value,
				UserAccessIdSE.MatRepSalesAnalysis.Value,
				UserAccessIdSE.CashDocumentsJournal.Value,
				UserAccessIdSE.MatRepOperationsRetail.Value,
				UserAccessIdSE.BonusOpJournal.Value,
				UserAccessIdSE.BonusTAccount.Value,
			],
			BaseDocTypes = [DocumentTypeSE.MTBill.Value],
			Fields = new(StringComparer.OrdinalIgnoreCase),
			Grids = new(StringComparer.OrdinalIgnoreCase),
			IsExchangeable = true,
		}
		.AddFieldDefinition(new DateFieldDefinition("DocDate", () => Resources.DateWord, true, true, null, "Date"))
		.AddFieldDefinition(new StringFieldDefinition("DocNum", () => Resources.DocNumber, 12, true, true, null, "DocumentNumber"))
		.AddFieldDefinition(new StringFieldDefinition("BaseISN", () => Resources.BaseDoc, 50, true, true, null, "BaseDocumentISN"))
		.AddFieldDefinition(new PartnerContractGroupDefinition
		(
		 "PartnerContractGroup",
		 () => Resources.Partner,
		 false
		)
		{
		 // Inside the buyer group, the partner field is captioned as the buyer and the contract
		 // field as the contract. The inner keys "PartnerCode" and "ContractCode" also appear in
		 // the two other groups below, so a given code field is identified by its group together
		 // with its key.
		 PartnerFieldDefinition = new("PartnerCode", () => Resources.Buyer, false, true, false),
		 ContractFieldDefinition = new("ContractCode", () => Resources.Contract, false, false),
		})
		.AddFieldDefinition(new SumFieldDefinition("SummaChange", () => TradeResources.SummaChange, false, false, true, null, "ChangeAmount"))
		.AddFieldDefinition(new PartnerContractGroupDefinition
		(
		 "BankAcquiring",
		 () => Resources.Bank,
		 false
		)
		{
		 // In the "BankAcquiring" group the same partner and contract keys are captioned as the
		 // POS terminal partner and the POS terminal contract. This group sits next to the card
		 // refund sum "ECRReturnByCardSum" and the payment system number field.
		 PartnerFieldDefinition = new("PartnerCode", () => TradeResources.POSTerminalPart, false, false, false),
		 ContractFieldDefinition = new("ContractCode", () => TradeResources.POSTerminalContract, false, false),
		})
		.AddFieldDefinition(new SumFieldDefinition("ECRReturnByCardSum", () => TradeResources.PlasticCartPaymentDialog, false, true, true, null, "NonCashAmount"))
		.AddFieldDefinition(new SumFieldDefinition("ECRReturnByCashSum", () => TradeResources.CashPaymentForPrint, false, false, true, null, "CashAmount"))
		.AddFieldDefinition(new SumFieldDefinition("ECRReturnByPrePaymentSum", () => TradeResources.PrePayment, false, true, true, null, "PrepaymentAmount"))
		.AddFieldDefinition(new SumFieldDefinition("SummaCredit", () => TradeResources.CreditSale, false, true, true, null, "CreditAmount"))
		.AddFieldDefinition(new SumFieldDefinition("SummaPayByBonus", () => TradeResources.PayByBonus, false, true, true, null, "BonusAmount"))
		.AddFieldDefinition(new StringFieldDefinition("ECRCheckNum", () => Resources.ECRCheckNum, 8, false, true, null, "ECRReturnCheckNumber"))
		.AddFieldDefinition(new StringFieldDefinition("PrePaymentECRCheckNum", () => TradeResources.PrePaymentECRCheckNum, 8, false, true, null, "PrepaymentECRCheckNumber"))
		.AddFieldDefinition(new NumberFieldDefinition("NonCashPaymentMethod", () => Resources.PaymentSystem, 2, 0, true, false, null, true, null, "PaymentSystem"))
		.AddFieldDefinition(new PartnerContractGroupDefinition
		(
		 "PrepaymentGroup",
		 () => Resources.Bank,
		 false
		)
		{
		 // The "PrepaymentGroup" uses the bank caption for the group itself, but its inner partner
		 // and contract fields reuse the buyer and contract captions and flags from the first
		 // group. It pairs with the prepayment sum and the prepayment receipt number fields above
		 // it.
		 PartnerFieldDefinition = new("PartnerCode", () => Resources.Buyer, false, true, false),
		 ContractFieldDefinition = new("ContractCode", () => Resources.Contract, false, false),
		})
		.AddFieldDefinition(new BoolFieldDefinition("PaymentRefundAccepted", () => Resources.State, false, true))
		.AddFieldDefinition(new StringFieldDefinition("Comment", () => Resources.Comment, 255, false, true, null, "Comment"))
		.AddFieldDefinition(new StringFieldDefinition("Owner", () => Resources.DocOwner, 50, false, true, null, "Owner"))
		.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => Resources.Curr, 3, true, true))
		.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate", () => Resources.ExchangeRateShort, true, true, true))
		.AddFieldDefinition(new StringFieldDefinition("VATType", () => Resources.VATCalculationType, 1, true, true, null, "VATCalculationType"))
		.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => Resources.SummaVAT, false, true, true, null, "VATAmount"))
		.AddFieldDefinition(new SumFieldDefinition("Summ", () => Resources.Total, false, true, true, null, "TotalAmount"))
		.AddFieldDefinition(new StringFieldDefinition("SalesConsultant", () => TradeResources.SalesConsultant, 12, false, true, null, "Seller"))
		.AddFieldDefinition(new BoolFieldDefinition("IsDeferred", () => TradeResources.DeferShort, false, true))
		.AddFieldDefinition(new StringFieldDefinition("Storage", () => Resources.Storage, 5, false, true, null, "Storage"))
		.AddFieldDefinition(new StringFieldDefinition("CashDesk", () => Resources.Cash, 8, true, true, null, "CashDesk"))
		.AddFieldDefinition(new StringFieldDefinition("CashierShiftNumber", () => TradeResources.CashierShiftNum, 12, false, true, null, "CashierShiftNumber"))
		.AddGridDefinition(new GridDefinition("MTList", () => Resources.ItemList, true, true, null, "ItemList")
			.AddFieldDefinition(new StringFieldDefinition("Storage", () => Resources.Storage, 5, false, true, null, "Storage"))
			.AddFieldDefinition(new StringFieldDefinition("BarCode", () => Resources.BarCode, 20, false, true, null, "Barcode"))
			.AddFieldDefinition(new StringFieldDefinition("ItemCode", () => Resources.Code, 20, true, true, null, "Code"))
			.AddFieldDefinition(new StringFieldDefinition("ItemName", () => Resources.Name, 200, false, true, null, "Name"))
			.AddFieldDefinition(new StringFieldDefinition("UnitCode", () => Resources.Unit, 3, true, true, null, "Unit"))
			.AddFieldDefinition(new StringFieldDefinition("UnitBrief", () => Resources.Brief, 6, false, true, null, "UnitAbbreviation"))
			.AddFieldDefinition(new QuantityFieldDefinition("Quantity", () => Resources.Quantity, true, true, true, null, "Quantity"))
			.AddFieldDefinition(new PriceFieldDefinition("BeginPrice", () => Resources.MTTAccSalePrice, true, true, null, "SalePrice"))
			.AddFieldDefinition(new PercentFieldDefinition("Discount", () => Resources.DiscountPercent, false, false, true, null, "DiscountPercent"))
			.AddFieldDefinition(new PriceFieldDefinition("DiscountPrice", () => Resources.DiscountedPrice, false, true, null, "DiscountedPrice"))
			.AddFieldDefinition(new SumFieldDefinition("Summa", () => Resources.Summa, false, true, true, null, "DiscountedAmount"))
			.AddFieldDefinition(new SumFieldDefinition("DiscountSumma", () => TradeResources.DiscountSumm, false, false, true, null, "DiscountAmount"))
			.AddFieldDefinition(new SumFieldDefinition("UsedBonus", () => TradeResources.BonusUse, false, true, true, null, "UsedBonus"))
			.AddFieldDefinition(new BoolFieldDefinition("IsRowMarkable", () => Resources.Markable, false, true))
			.AddFieldDefinition(new BoolFieldDefinition("VAT", () => Resources.OptionsVAT, false, true, null, "VAT"))
			.AddFieldDefinition(new StringFieldDefinition("RowDescription", () => Resources.Description, 50, false, true, null, "Description"))
			.AddFieldDefinition(new SumFieldDefinition("AccumulatedBonus", () => TradeResources.AccumulateBonus, false, true, true, null, "AccumulatedBonus"))
			.AddFieldDefinition(new NumberFieldDefinition("RowID", () => TradeResources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true, null, "RowId"))
			.AddFieldDefinition(new BoolFieldDefinition("IsDeleted", () => TradeResources.DeletedShort, false, true, null, "Deleted"))
		)
		;
	}
}
