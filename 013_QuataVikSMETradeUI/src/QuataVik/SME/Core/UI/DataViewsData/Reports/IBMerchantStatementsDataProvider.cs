/*
 * Builds a report of internet-bank merchant transactions for an account and date range, and marks
 * each transaction with the ECR check document it was paid against, if there is one. GetSchema
 * describes the report columns, and each column's Source names a DataRow property. Execute fetches
 * the transactions from the bank service and loads the QR-accepted check documents that fall
 * within the transactions' own operation dates. It then matches documents to transactions by RRN
 * and adds one output row per transaction.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Core.UI.DataViewsData.Reports;

public class IBMerchantStatementsDataProvider : DataProvider<IBMerchantStatementsDataProvider.DataRow, IBMerchantStatementsDataProvider.Param>
{
	/// <summary>
	/// One output row holds the bank fields copied as received, plus CreatedDoc fields that are
	/// filled only on a match and otherwise keep their defaults (null, or 0 for CreatedDocState).
	/// </summary>
	public class DataRow : ExtendableRow
	{
		public DateOnly? OperationDate { get; set; }

		public DateTime? TransactionDate { get; set; }

		public string TransactionType { get; set; }

		public string Currency { get; set; }

		public decimal Amount { get; set; }

		public decimal MerchantFee { get; set; }

		public decimal AmountWithoutMerchantFee { get; set; }

		public string MerchantName { get; set; }

		public string CardNumber { get; set; }

		public string CardType { get; set; }

		public string CardBelongingName { get; set; }

		public string TokenPan { get; set; }

		public string RRN { get; set; }

		public string TerminalId { get; set; }

		public string AuthorizationCode { get; set; }

		public Guid? CreatedDocISN { get; set; }

		public string CreatedDocDescription { get; set; }

		public byte CreatedDocState { get; set; }

		public string CreatedDocStateName { get; set; }
	}

	/// <summary>
	/// Sent straight to the bank service; its dates do not bound the document search, which uses
	/// the transactions' own dates instead.
	/// </summary>
	public class Param
	{
		public DateOnly StartDate { get; set; }

		public DateOnly EndDate { get; set; }

		public string Account { get; set; }
	}

	public override string Name => "IBMerchantStatements";

	/// <summary>
	/// No client is passed to the base; Execute gets its data from Settings.InternetBankService and
	/// from a trade client it creates itself.
	/// </summary>
	public IBMerchantStatementsDataProvider()
		: base(null)
	{
	}

	public override Schema GetSchema()
	{
		Schema schema = new Schema
		{
			Name = Name,
			Caption = DataProviderTypeSE.IBMerchantStatements.Caption
		};
		// Each Source matches a DataRow property name, so renaming a property means changing its
		// Source here as well.
		schema.Columns = new List<Column>
		{
			new Column
			{
				// OperationDate is a DateOnly? on DataRow but is declared here as a DateTime
				// column.
				Name = "OperationDate",
				Caption = Trade.Common.Resources.PostingDate,
				Source = "OperationDate",
				Type = SupportedType.DateTime
			},
			new Column
			{
				Name = "TransactionDate",
				Caption = Trade.Common.Resources.TransactionDate,
				Source = "TransactionDate",
				Type = SupportedType.DateTime
			},
			new Column
			{
				Name = "CreatedDocDescription",
				Caption = QuataVik.SME.Common.Resources.Matched,
				Source = "CreatedDocDescription",
				Type = SupportedType.String
			},
			new Column
			{
				Name = "CreatedDocStateName",
				Caption = QuataVik.SME.Common.Resources.State,
				Source = "CreatedDocStateName",
				Type = SupportedType.String
			},
			new Column
			{
				Name = "TransactionType",
				Caption = Trade.Common.Resources.TransactionType,
				Source = "TransactionType"
			},
			new Column
			{
				Name = "Currency",
				Caption = Trade.Common.Resources.TransactionCurrency,
				Source = "Currency"
			},
			new Column
			{
				Name = "Amount",
				Caption = Trade.Common.Resources.TransactionAmount,
				Source = "Amount",
				Type = SupportedType.Decimal,
				FooterSum = true,
				Format = ((short)16).GetCurrencyFormat(2)
			},
			new Column
			{
				Name = "MerchantFee",
				Caption = Trade.Common.Resources.Commission,
				Source = "MerchantFee",
				Type = SupportedType.Decimal,
				FooterSum = true,
				Format = ((short)16).GetCurrencyFormat(2)
			},
			new Column
			{
				Name = "AmountWithoutMerchantFee",
				Caption = Trade.Common.Resources.AmountWithoutCommision,
				Source = "AmountWithoutMerchantFee",
				Type = SupportedType.Decimal,
				FooterSum = true,
				Format = ((short)16).GetCurrencyFormat(2)
			},
			new Column
			{
				Name = "MerchantName",
				Caption = Trade.Common.Resources.MerchantName,
				Source = "MerchantName"
			},
			new Column
			{
				Name = "CardNumber",
				Caption = Trade.Common.Resources.UserCardNumber,
				Source = "CardNumber"
			},
			new Column
			{
				Name = "CardType",
				Caption = Trade.Common.Resources.CardType,
				Source = "CardType"
			},
			new Column
			{
				Name = "CardBelongingName",
				Caption = Trade.Common.Resources.CardBelongingType,
				Source = "CardBelongingName"
			},
			new Column
			{
				Name = "TokenPan",
				Caption = Trade.Common.Resources.TokenPan,
				Source = "TokenPan"
			},
			new Column
			{
				Name = "RRN",
				Caption = Trade.Common.Resources.RRN,
				Source = "RRN"
			},
			new Column
			{
				Name = "TerminalId",
				Caption = Trade.Common.Resources.TerminalNumber,
				Source = "TerminalId"
			},
			new Column
			{
				Name = "AuthorizationCode",
				Caption = Trade.Common.Resources.AuthorizationCode,
				Source = "AuthorizationCode"
			}
		};
		return schema;
	}

	public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
	{
		DataProviderResult<DataRow> dataProviderResult = new DataProviderResult<DataRow>
		{
			Rows = new List<DataRow>()
		};
		// The DateOnly bounds are turned into DateTime values before the bank call.
		List<InternetBank.MerchantTransactionRow> merchantTransactions = global::QuataVik.SME.Core.UI.Settings.InternetBankService.GetMerchantTransactions(param.StartDate.ToDateTime(), param.EndDate.ToDateTime(), param.Account);
		// A null or empty reply returns a result whose Rows is an empty list, not null.
		if (merchantTransactions == null || merchantTransactions.Count == 0)
		{
			return dataProviderResult;
		}
		// Documents are searched from the earliest to the latest transaction OperationDate, not
		// over the requested range; if a month-long request returns transactions on two days only,
		// just those days of documents are loaded.
		List<DocumentsJournalDataProvider.DataRow> rows = new ECRCheckDocumentsJournalDataProvider(TradeSettings.CreateTradeClient()).GetRows(new DocumentsJournalDataProvider.Param
		{
			StartDate = merchantTransactions.Min((InternetBank.MerchantTransactionRow d) => d.OperationDate),
			EndDate = merchantTransactions.Max((InternetBank.MerchantTransactionRow d) => d.OperationDate),
			ReportType = ReportTypesSE.ECRCheckDocument.Value,
			ShowPayments = true
		}, true);
		// Where is deferred, so each FirstOrDefault below filters rows again; only documents with
		// an accepted QR payment can match.
		IEnumerable<DocumentsJournalDataProvider.DataRow> documents = rows.Where((DocumentsJournalDataProvider.DataRow d) => d.QRPaymentAccepted);
		foreach (InternetBank.MerchantTransactionRow row in merchantTransactions)
		{
			DataRow dataRow = new DataRow
			{
				OperationDate = row.OperationDate,
				TransactionDate = row.TransactionDate,
				TransactionType = row.TransactionType,
				Currency = row.Currency,
				Amount = row.Amount,
				MerchantFee = row.MerchantFee,
				AmountWithoutMerchantFee = row.AmountWithoutMerchantFee,
				MerchantName = row.MerchantName,
				CardNumber = row.CardNumber,
				CardType = row.CardTypeName,
				CardBelongingName = row.CardBelongingName,
				TokenPan = row.TokenPan,
				RRN = row.RRN,
				TerminalId = row.TerminalId,
				AuthorizationCode = row.AuthorizationCode
			};
			// A document matches when its QRPaymentID contains the RRN as a substring, so RRN
			// "4711" matches "QR-4711-A"; when several documents match, the first in journal order
			// wins.
			DocumentsJournalDataProvider.DataRow dataRow2 = documents.FirstOrDefault((DocumentsJournalDataProvider.DataRow p) => p.QRPaymentID.Contains(row.RRN));
			if (dataRow2 != null)
			{
				dataRow.CreatedDocISN = dataRow2.ISN;
				dataRow.CreatedDocState = dataRow2.DocState;
				dataRow.CreatedDocStateName = dataRow2.DocStateName;
				// Fills the resource pattern with the document type caption looked up in
				// DocumentTypeSE, then the document number and the document date.
				dataRow.CreatedDocDescription = string.Format(QuataVik.SME.Common.Resources.DocDescrWithDate, SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), dataRow2.DocType.ToString()), dataRow2.DocNum, dataRow2.DocDate.FormatDDMMYYYY());
			}
			// Each transaction adds a row whether it matched or not, so the output has the same
			// count and order as the bank list.
			dataProviderResult.Rows.Add(dataRow);
		}
		return dataProviderResult;
	}
}
