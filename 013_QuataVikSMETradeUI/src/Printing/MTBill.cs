/*
 * Builds the printable model of a bill: ConstructTemplate copies a Common.Models.Documents.MTBill,
 * an optional source ECR check, parameter values and cache lookups into the PrintDataMember
 * properties that a report template binds to. Header fields, the payment breakdown, the supplier
 * and buyer blocks and the ECR check header are filled first. Each specification row then goes
 * through BuildListRow into the item lists, the per-party list and, when checks are sent to the
 * check printer, the VAT and non-VAT ECR departments. Totals and amounts in words are computed
 * last from the live rows, and InitXtraReportDataSource hands the filled object to the report.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Cache;
using QuataVik.SME.Trade.UI.Helpers;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using QuataVik.SME.Trade.Common.SmartEnums;
using Document = QuataVik.SME.Common.Models.Documents.Document;
using MTInvoiceSpecificationRow = QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase.MTInvoiceSpecificationRow;
using ResourcesCommon = QuataVik.SME.Common.Resources;
using ResourcesTrade = QuataVik.SME.Trade.Common.Resources;
using PriceHelper = QuataVik.SME.Trade.Common.Helpers.PriceHelper;

namespace QuataVik.SME.Trade.UI.Printing;

[PrintModel(PrintTemplateDocumentTypeSE.MTBillConst)]
public class MTBill : TradeDocumentPrintWrapper
{
	/// <summary>
	/// Source check data from the constructor; it may be null, and then the ECR check header fields
	/// are left empty while the department lists are still created.
	/// </summary>
	private readonly Common.Models.PrintableElements.ECRCheckInfo<MTInvoiceSpecificationRow> _ecrCheck;

	protected readonly CoreCacheService _coreCacheService;

	/// <summary>
	/// Only the three-argument constructor sets this, and ConstructTemplate reads it throughout, so
	/// a template can only be built from an instance created that way.
	/// </summary>
	private Common.Models.Documents.MTBill _doc;

	protected readonly TradeCacheService _tradeCacheService;

	private QuataVik.SME.Common.Models.Caches.CurrenciesCacheRow _mCurr;

	/// <summary>
	/// Read in ConstructTemplate; when false, no row is added to either ECR department and their
	/// sums stay as created.
	/// </summary>
	private bool _isPrintECRCheckOnCheckPrinter;

	private Common.Models.Caches.PartnerCacheRow? _partnerRow;

	/// <summary>
	/// Party rows that FillPartyInfo filters by grid row; ConstructTemplate assigns it before the
	/// row loop that calls FillPartyInfo.
	/// </summary>
	private List<Common.Models.Documents.PartyRow> _mtExpDocSelectedPartiesList;

	/// <summary>
	/// Settings passed to ECRHelpers in BuildListRow; ConstructTemplate loads them before any row
	/// is built.
	/// </summary>
	private string _asECRCheckItemCode;

	private string _asECRCheckItemName;

	/// <summary>
	/// Next row number used by BuildListRow; it advances only after a live row, so a deleted row
	/// shares the number of the next live one: live A, deleted B, live C get 1, 2, 2.
	/// </summary>
	private int _iRowNumber = 1;

	public MTBill() { }

	public MTBill(Common.Models.Documents.MTBill doc, Common.Models.PrintableElements.ECRCheckInfo<MTInvoiceSpecificationRow> ecrCheck,
		QuataVik.SME.Common.Models.Caches.TemplatesCacheRow template) : base(template)
	{
		_doc = doc;
		_ecrCheck = ecrCheck;
		// Resolved once per instance: the trade cache serves material lookups in BuildListRow, the
		// core cache serves currency and supplier bank lookups.
		_coreCacheService = Settings.ServiceProvider.GetRequiredService<Core.UI.Caches.CoreCacheService>();
		_tradeCacheService = Settings.ServiceProvider.GetRequiredService<Cache.TradeCacheService>();
	}

	public override DocumentPrintWrapper ConstructTemplate()
	{
		// These fields are loaded first because BuildListRow and FillPartyInfo read them during
		// the row loop below.
		_asECRCheckItemCode = Settings.ParametersService.ASECRCheckItemCode();
		_asECRCheckItemName = Settings.ParametersService.ASECRCheckItemName();
		_mtExpDocSelectedPartiesList = _doc.MTExpDocSelectedPartiesList;
		_isPrintECRCheckOnCheckPrinter = Settings.ParametersService.PrintECRCheckOnCheckPrinter();
		PrintPartnerTinOnCheck = _doc.PrintPartnerTinOnCheck.Value;
		DocNum = _doc.DocNum;
		// The barcode text is the Base64 of the UTF-16 bytes of the number, e.g. "A1" gives bytes
		// 41 00 31 00 and the text "QQAxAA==".
		DocNum_BarCode = Convert.ToBase64String(Encoding.Unicode.GetBytes(DocNum));
		DocDate = _doc.DocDate;
		DocDateToSymbol = _doc.DocDate.ToDateTime().DateToSymbol( );
		Curr = _doc.CurrCode;
		_mCurr = _coreCacheService.Currency.GetItem(_doc.CurrCode);
		// Payer is the cash tendered rounded to 2 places, set only when the currency is found in
		// the cache; SumCash starts from it.
		if (_mCurr != null)
		{
			Payer = _doc.SummaCash.Value.RoundAs(2);
		}
		SalesConsultant = new CodeCaption
		{
			Code = _doc.SalesConsultant,
		};
		if (!string.IsNullOrWhiteSpace(_doc.SalesConsultant))
		{
			Common.Models.Caches.EmployeeCacheRow? employee = TradeSettings.TradeCacheService.Employee.GetItem(_doc.SalesConsultant);
			if (employee != null)
			{
				SalesConsultant.Name = employee.Caption.Trim();
			}
		}
		SumCash = Payer;
		// If all tenders together exceed the document sum, change is shown on its own line;
		// otherwise it is folded into the cash amount. Example: sum 900, cash 1000, nothing else
		// gives 1000 > 900, so ChangeSum takes SummaChange and SumCash stays 1000.
		if (_doc.SummaPlCard.Value + _doc.SummaCredit.Value + _doc.SummaCash.Value + _doc.SummaPayByBonus.Value + _doc.SumAddedBonus.Value +
		    _doc.SummaPrePayment.Value > _doc.Summ)
		{
			ChangeSum = _doc.SummaChange.Value.RoundAs(2);
		}
		else
		{
			SumCash += _doc.SummaChange.Value.RoundAs(2);
		}
		SumPlCart = _doc.SummaPlCard.Value.RoundAs(2);
		SumCredit = _doc.SummaCredit.Value.RoundAs(2);
		SumPayByPrePayment = _doc.SummaPrePayment.Value.RoundAs(2);
		SumAddedBonus = _doc.SumAddedBonus.Value;
		SumPayByBonus = _doc.SummaPayByBonus.Value.RoundAs(2);
		ChangeSum1 = ChangeSum.CurrencyFormat() + " " + _mCurr.UnitName;
		UserDescription = Settings.LoginService.UserDescription;
		Comment = _doc.Comment;
		Owner = _doc.Owner;
		DocState = Common.SmartEnums.DocumentStateSE.FromValue(_doc.State).Caption;

		// Each nonzero tender appends one line to PaymentsLabel and one to Payments, in the order
		// cash, card, credit, prepayment, so the two strings stay aligned line by line; bonus
		// payments are not listed here.
		if (SumCash != 0)
		{
			AddNewPaymentInPaymentsLabel(ResourcesTrade.CashPaymentForPrint, SumCash);
		}

		if (SumPlCart != 0)
		{
			AddNewPaymentInPaymentsLabel(ResourcesTrade.PlasticCartPaymentDialog, SumPlCart);
		}

		if (SumCredit != 0)
		{
			AddNewPaymentInPaymentsLabel(ResourcesTrade.CreditSale, SumCredit);
		}

		if (SumPayByPrePayment != 0)
		{
			AddNewPaymentInPaymentsLabel(ResourcesTrade.PrePayment, SumPayByPrePayment);
		}
		// Code "3" gives a one-line total label; "4" adds a line with a zero VAT rate, "2" adds
		// the VAT-included line, and any other code adds the configured VAT rate. The line count
		// matches TotalSumm, which gets a VAT line for every code except "3".
		switch (_doc.VATType.Trim())
		{
			case "3":
				DocumentsTotalLabel = ResourcesCommon.DocumentsInvoiceItogo;
				break;
			case "4":
				DocumentsTotalLabel = ResourcesCommon.DocumentsInvoiceItogo + "\r" +
				                      string.Format("{0:#,##0.00}", 0) + ResourcesCommon.DocumentsInvoiceVAT;
				break;
			case "2":
				DocumentsTotalLabel = ResourcesCommon.DocumentsInvoiceItogo + "\r" +
				                      ResourcesTrade.DocumentsInvoiceVATIn;
				break;
			default:
				DocumentsTotalLabel = ResourcesCommon.DocumentsInvoiceItogo + "\r" + string.Format("{0:#,##0.00}",
					Settings.ParametersService.VAT()) + ResourcesCommon.DocumentsInvoiceVAT;
				break;
		}
		// Storage stays unassigned for a blank code; for a code not in the cache only the trimmed
		// code is filled.
		if (!string.IsNullOrWhiteSpace(_doc.Storage.Trim()))
		{
			Storage = new();
			Common.Models.Caches.StoragesCacheRow? storage = TradeSettings.TradeCacheService.Storage.GetItem(_doc.Storage);
			if (storage != null)
			{
				Storage.Code = storage.Code;
				Storage.Caption = storage.Caption;
				Storage.Address = storage.Address;
				Storage.Response = storage.Response;
			}
			else
			{
				Storage.Code = _doc.Storage.Trim();
			}
		}
		
		Supplier = new InvSupplierInfo
		{
			Name = Settings.ParametersService.CompanyName(),
		};

		Supplier.Address = Settings.ParametersService.CompanyAddress();
		Supplier.LegalAddresses = Supplier.Address;
		string businessAddress = Settings.ParametersService.CompanyBusinessAddress();
		// A missing business address, or one equal to the legal address, gives a single address
		// line; otherwise label and address each become two lines, legal first.
		if (string.IsNullOrEmpty(businessAddress) || businessAddress == Supplier.Address)
		{
			Supplier.AddressLabel = ResourcesCommon.Address;
		}
		else
		{
			Supplier.AddressLabel = ResourcesCommon.LegalAddresses + "\r" + ResourcesCommon.BusinessAddress;
			Supplier.Address += "\r" + businessAddress.Trim();
		}
		Common.Models.Caches.AccountInBankCacheRow? defaultSettlementAccount = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount();

		// The bank code is LeftAlign(5) of the default settlement account and keys the bank
		// lookup; with no default account the settlement and bank fields stay unset.
		if (defaultSettlementAccount != null)
		{
			Supplier.SettlementAccount = defaultSettlementAccount.SettlAccount;
			Supplier.BankCode = defaultSettlementAccount.SettlAccount.LeftAlign(5);
			QuataVik.SME.Common.Models.Caches.BanksCacheRow? bank = _coreCacheService.Bank.GetItem(Supplier.BankCode);
			Supplier.Bank = bank?.Name;
		}
		Supplier.TaxCode = Settings.ParametersService.TaxCode();
		Supplier.ManagerName = Settings.ParametersService.ManagerName();
		Supplier.ManagerPost = Settings.ParametersService.ManagerPost();
		Supplier.ChiefAccountantPost = Settings.ParametersService.ChiefAccountantPost();
		Supplier.ChiefAccountantFIO = Settings.ParametersService.ChiefAccountantName();
		Supplier.PhoneNumber = Settings.ParametersService.PhoneNumber();

		// A PartnerID of -1 leaves Buyer unassigned; a partner id not found in the cache leaves a
		// Buyer with empty fields.
		if (_doc.PartnerID != -1)
		{
			Buyer = new InvBuyerInfo();

			_partnerRow = TradeSettings.TradeCacheService.Partner.GetItemById(_doc.PartnerID);

			if (_partnerRow != null)
			{
				Buyer.Code = _partnerRow.PartCode;
				Buyer.FullName = string.IsNullOrWhiteSpace(_partnerRow.FullCaption)
					? _partnerRow.Caption
					: _partnerRow.FullCaption;
				Buyer.LegalAddresses = _partnerRow.Address;
				Buyer.BusAddress = _partnerRow.BusinessAddress;
				Buyer.Name = _partnerRow.Caption;
				Buyer.FullName = _partnerRow.FullCaption;
				Buyer.GroupParent = _partnerRow.GroupRow?.Parent ?? "";
				Common.Models.Caches.PartnerGroupCacheRow? partnerGroup = TradeSettings.TradeCacheService.PartnerGroup.GetItem(Buyer.GroupParent ?? "");
				Buyer.GroupParentCaption = partnerGroup?.Caption;
				Buyer.SettlementAccount = _partnerRow.SettlAcc;
				Buyer.StateRegNumber = _partnerRow.PartStateRegister;
				Buyer.TaxCode = _partnerRow.TaxCode;
				Buyer.Passport = _partnerRow.Passport;
				Buyer.ManagerName = _partnerRow.ManagerFIO;
				Buyer.ManagerPost = _partnerRow.ManagerPost;
				Buyer.ChiefAccountantFIO = _partnerRow.ChiefaccFIO;
				Buyer.ChiefAccountantPost = _partnerRow.ChiefaccPost;
				
				// Bank name and code are set only when the code derived from the partner's account
				// matches a cached bank.
				if (!string.IsNullOrWhiteSpace(_partnerRow.SettlAcc))
				{
					var bankCode = _partnerRow.SettlAcc.LeftAlign(5);
					QuataVik.SME.Common.Models.Caches.BanksCacheRow? bank = Settings.CoreCacheService.Bank.GetItem(bankCode);
					if (bank != null)
					{
						Buyer.Bank = bank.Name;
						Buyer.BankCode = bank.Code;
					}
				}
				Buyer.PhoneNumber = _partnerRow.Phone;
				// Contract details are copied only when the document names a contract and that
				// contract is found for this partner.
				if (!string.IsNullOrWhiteSpace(_doc.PartnerContractGroup.ContractCode))
				{
					Common.Models.Caches.PartnerCacheRow.ContractRow? partnerContract = TradeSettings.TradeCacheService.Partner.GetContract(_partnerRow, _doc.PartnerContractGroup.ContractCode);
					if (partnerContract != null)
					{
						Buyer.Contract = partnerContract.Caption;
						if (partnerContract.ContractDate != null)
						{
							Buyer.ContractDate = partnerContract.ContractDate.FormatDDMMYY();
						}
						Buyer.Contract = partnerContract.Caption;
						Buyer.ContractCode = partnerContract.Contract;
						Buyer.Bonus = partnerContract.Bonus;
						Buyer.Point = partnerContract.Point;
						Buyer.DiscountCard = partnerContract.DiscountCard;
						Buyer.IsBonusCard = partnerContract.IsBonusCard;
					}
				}
				// With a state register number, tax code, register number and passport are printed
				// as three lines with matching labels; with neither that nor a tax code, the
				// passport alone; in every other case, the tax code alone, even if blank.
				if (!string.IsNullOrWhiteSpace(_partnerRow.PartStateRegister))
				{
					Buyer.TaxCodeStateRegNumPassport = _partnerRow.TaxCode + "\r" + _partnerRow.PartStateRegister + "\r" + _partnerRow.Passport;
					Buyer.TaxCodeStateRegNumPassportLabel = ResourcesCommon.OptionsTaxCode + "\r" + ResourcesCommon.OptionsStateRegister + "\r" + ResourcesCommon.Passport;
				}
				else if (string.IsNullOrWhiteSpace(_partnerRow.TaxCode) && !string.IsNullOrWhiteSpace(_partnerRow.Passport))
				{
					Buyer.TaxCodeStateRegNumPassport = _partnerRow.Passport;
					Buyer.TaxCodeStateRegNumPassportLabel = ResourcesCommon.Passport;
				}
				else
				{
					Buyer.TaxCodeStateRegNumPassport = _partnerRow.TaxCode;
					Buyer.TaxCodeStateRegNumPassportLabel = ResourcesCommon.OptionsTaxCode;
				}
				// Same single-or-two-line address rule as the supplier, comparing the business
				// address with the trimmed legal address.
				if (string.IsNullOrWhiteSpace(_partnerRow.BusinessAddress) || _partnerRow.BusinessAddress == _partnerRow.Address.Trim())
				{
					Buyer.AddressLabel = ResourcesCommon.Address;
					Buyer.Address = _partnerRow.Address.Trim();
				}
				else
				{
					Buyer.AddressLabel = ResourcesCommon.LegalAddresses + "\r" + ResourcesCommon.BusinessAddresses;
					Buyer.Address = _partnerRow.Address.Trim() + "\r" + _partnerRow.BusinessAddress.Trim();
				}
			}
		}

		// Output lists and both ECR departments are created anew on each call, so the loop below
		// always starts from empty lists.
		ItemListWithDeleted = new();
		ECRCheck = new ECRCheckInfo<MTBillGridRow>();
		ECRCheck.ECRDepWithVAT = new ECRDepartmentInfo<MTBillGridRow>();
		ECRCheck.ECRDepWithOutVAT = new ECRDepartmentInfo<MTBillGridRow>();
		ECRCheck.ECRDepWithVAT.ItemList = new BindingList<MTBillGridRow>();
		ECRCheck.ECRDepWithOutVAT.ItemList = new BindingList<MTBillGridRow>();

		if (_ecrCheck != null)
		{
			ECRCheck.ECRDepWithVAT.Type = new CodeCaption() { Code = _ecrCheck.ECRDepWithVAT.Type.Code, Name = _ecrCheck.ECRDepWithVAT.Type.Name };
			ECRCheck.ECRDepWithOutVAT.Type = new CodeCaption() { Code = _ecrCheck.ECRDepWithOutVAT.Type.Code, Name = _ecrCheck.ECRDepWithOutVAT.Type.Name };
			ECRCheck.Address = _ecrCheck.Address;
			ECRCheck.ChangeSum = _ecrCheck.ChangeSum;
			ECRCheck.ECRCRN = _ecrCheck.ECRCRN;
			ECRCheck.ECRSN = _ecrCheck.ECRSN;
			ECRCheck.FiscalNum = _ecrCheck.FiscalNum;
			ECRCheck.LotteryNum = _ecrCheck.LotteryNum;
			ECRCheck.Prize = _ecrCheck.Prize;
			// A document check number that is blank or equal to "XXXXXXXX" is ignored and the
			// source check's number is used; otherwise the document's number is printed and the
			// source number goes to PrePaymentECRCheckNum.
			if (_doc.ECRCheckNum != "XXXXXXXX" && !string.IsNullOrWhiteSpace(_doc.ECRCheckNum))
			{
				ECRCheck.ECRCheckNum = _doc.ECRCheckNum;
				ECRCheck.PrePaymentECRCheckNum = _ecrCheck.ECRCheckNum;
			}
			else
			{
				ECRCheck.ECRCheckNum = _ecrCheck.ECRCheckNum;
			}
			ECRCheck.CompanyName = _ecrCheck.CompanyName;
			ECRCheck.Time = _ecrCheck.Time;
			ECRCheck.TaxCode = _ecrCheck.TaxCode;
			ECRCheck.Total = _ecrCheck.Total;
			ECRCheck.ECROperator = new CodeCaption() { Code = _ecrCheck.ECROperator.Code, Name = _ecrCheck.ECROperator.Name };
			ECRCheck.ECRDepWithVAT.Name = _ecrCheck.ECRDepWithVAT.Name;
			ECRCheck.ECRDepWithVAT.Code = _ecrCheck.ECRDepWithVAT.Code;
			ECRCheck.ECRDepWithOutVAT.Name = _ecrCheck.ECRDepWithOutVAT.Name;
			ECRCheck.ECRDepWithOutVAT.Code = _ecrCheck.ECRDepWithOutVAT.Code;
			ECRCheck.EMarksCount = _ecrCheck.EMarksCount;
			ECRCheck.VerificationNumber = _ecrCheck.VerificationNumber;
		}

		MTBillGridRow row = new();
		ItemList = new();
		PartyList = new();

		// Every row goes to ItemListWithDeleted; only rows not marked deleted reach the ECR
		// departments, ItemList, PartyList, the bonus total and the row counter.
		foreach (MTInvoiceSpecificationRow item in _doc.MTList)
		{
			row = BuildListRow(item);
			ItemListWithDeleted.Add(row);
			if (item.IsDeleted == false)
			{
				if (_isPrintECRCheckOnCheckPrinter)
				{
					// Rows flagged with VAT add their sum and a computed VAT amount to the VAT
					// department; other rows add only their sum to the non-VAT department.
					if ((bool)item.VAT)
					{
						ECRCheck.ECRDepWithVAT.ItemList.Add(row);
						ECRCheck.ECRDepWithVAT.SummaVAT += PriceHelper.CalcVATAmountByType(row.Summ, "5",
							item.VAT.HasValue && (bool)item.VAT, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
						ECRCheck.ECRDepWithVAT.Summ += row.Summ;
					}
					else
					{
						ECRCheck.ECRDepWithOutVAT.ItemList.Add(row);
						ECRCheck.ECRDepWithOutVAT.Summ += row.Summ;
					}
				}
				ItemList.Add(row);
				// Each live row is repeated in PartyList once per matching party with a positive
				// quantity.
				var party = FillPartyInfo(item.RowID);
				AddPartyList(item, ref party);
				SumAccumulatedByBonus += item.AccumulatedBonus;
				_iRowNumber++;
			}
		}

		// Prints section code and name, then the department type with its sum, then the VAT label
		// with the VAT sum, each block separated by a new line; sums use two decimals.
		ECRCheck.ECRDepWithVAT.AllInOne = string.Format("{0} {1} - {2}{3}{4}   =   {5}{6}{7}   =   {8}{9}",
			ResourcesCommon.SectionShort,
			ECRCheck.ECRDepWithVAT.Code,
			ECRCheck.ECRDepWithVAT.Name,
			Environment.NewLine,
			ECRCheck.ECRDepWithVAT.Type?.Name,
			ECRCheck.ECRDepWithVAT.Summ.ToString("n2"),
			Environment.NewLine,
			ResourcesTrade.ECRDepVATSumLabel,
			ECRCheck.ECRDepWithVAT.SummaVAT.ToString("n2"),
			Environment.NewLine);

		ECRCheck.ECRDepWithOutVAT.AllInOne = string.Format("{0} {1} - {2}{3}{4}   =   {5}{6}{7}   =   {8}{9}",
			ResourcesCommon.SectionShort,
			ECRCheck.ECRDepWithOutVAT.Code,
			ECRCheck.ECRDepWithOutVAT.Name,
			Environment.NewLine,
			ECRCheck.ECRDepWithOutVAT.Type?.Name,
			ECRCheck.ECRDepWithOutVAT.Summ.ToString("n2"),
			Environment.NewLine,
			ResourcesTrade.ECRDepVATSumLabel,
			ECRCheck.ECRDepWithOutVAT.SummaVAT.ToString("n2"),
			Environment.NewLine);
		// Row counts are taken after the loop, so they count live rows only.
		ECRCheck.ECRDepWithVAT.RowCount = ECRCheck.ECRDepWithVAT.ItemList.Count;
		ECRCheck.ECRDepWithOutVAT.RowCount = ECRCheck.ECRDepWithOutVAT.ItemList.Count;
		RowCount = ItemList.Count;

		// Bonus accrued on live rows is rounded before the document's added bonus is included.
		SumAccumulatedByBonus = SumAccumulatedByBonus.RoundAs(2) + SumAddedBonus;
		Summ = _doc.Summ.Value.RoundAs(2);
		Summ1 = _doc.Summ.Value.RoundAs(2).CurrencyFormat() + " " + _mCurr.UnitName;
		// TotalSumm is the rounded sum of live row amounts, with a second line holding the
		// document VAT for every VAT code but "3".
		TotalSumm = ItemList.Select(row => row.Summ).Sum().RoundAs(2).CurrencyFormat();
		TotalDiscountSum = ItemList.Select(row => row.DiscountSum).Sum().RoundAs(2).CurrencyFormat() + " " + _mCurr.UnitName;
		if (_doc.VATType.Trim() != "3")
		{
			TotalSumm += "\r" + _doc.SummVAT.RoundAs(2).CurrencyFormat();
		}
		// The same sum is written in words twice: in the document currency's unit names and in the
		// fixed Dram and Luma names.
		SummInWords = Summ.STOC(_mCurr.UnitName, _mCurr.CentName);
		SummInWordsAMD = Summ.STOC(ResourcesTrade.Dram, ResourcesTrade.Luma);
		Time = DateTime.Now.ToString("HH:mm:ss");
		return this;
	}

	/// <summary>
	/// Copies the row once per party, numbering copies from 1 for each item and replacing the
	/// quantity with the party's quantity; the ref argument is only enumerated, which runs
	/// FillPartyInfo's filter.
	/// </summary>
	private void AddPartyList(MTInvoiceSpecificationRow Row, ref IEnumerable<Common.Models.Documents.PartyRow> ExpList)
	{
		MTBillGridRow newRow;
		int RowNum = 1;

		foreach (Common.Models.Documents.PartyRow itm in ExpList)
		{
			newRow = BuildListRow(Row);
			newRow.RowNumber = RowNum;
			newRow.Quantity = itm.ExpQty;
			PartyList.Add(newRow);
			RowNum++;
		}
	}

	/// <summary>
	/// Maps one specification row to a grid row numbered with the current _iRowNumber; name,
	/// description and ECR code and name fields come from the material cache and stay unset when
	/// the item code is not cached.
	/// </summary>
	private MTBillGridRow BuildListRow(MTInvoiceSpecificationRow row)
	{
		MTBillGridRow newRow = new()
		{
			RowNumber = _iRowNumber,
			Storage = row.Storage,
			Code = row.ItemCode,
			BarCode = row.BarCode,
			RowDescription = row.RowDescription
		};

		Common.Models.Caches.MaterialCacheRow? material = _tradeCacheService.Material.GetItem(row.ItemCode);

		if (material != null)
		{
			newRow.Description = material.Description.Trim();
			newRow.CPACode = material.CPACode.Trim();

			// FullNameDir is set only when the row has no full name of its own; a material with no
			// full caption falls back to its caption.
			if (string.IsNullOrWhiteSpace(row.FullName))
			{
				newRow.FullNameDir = string.IsNullOrWhiteSpace(material.FullCaption) ? material.Caption : material.FullCaption.Trim();
			}

			newRow.NameDir = string.IsNullOrWhiteSpace(row.ShortName) ? material.Caption.Trim() : row.ShortName.Trim();
			newRow.CodeForECR = ECRHelpers.GetItemCode(_asECRCheckItemCode, material);
			newRow.NameForECR = ECRHelpers.GetItemName(_asECRCheckItemName, material, row.ItemName);
		}
		newRow.Name = row.ItemName;

		newRow.Quantity = row.Quantity.RoundAs(3);
		newRow.UnitCode = row.UnitCode;
		newRow.UnitBrief = row.UnitBrief;
		newRow.VAT = Convert.ToBoolean(row.VAT ?? false);
		newRow.Summ = row.Summa.RoundAs(2);
		newRow.DiscountPercent = row.Discount;
		newRow.DiscountSum = row.DiscountSumma.RoundAs(2);
		newRow.UsedBonus = row.UsedBonus;
		newRow.AccumulatedBonus = row.AccumulatedBonus;
		newRow.Gift = Convert.ToBoolean(row.IsGift);
		// Summ1 is price times quantity, e.g. price 150 and quantity 2 give 300, while Summ keeps
		// the row amount, e.g. 270.
		newRow.Summ1 = (row.Price * row.Quantity).RoundAs(2);
		// The test uses the quantity rounded to 3 places, so a quantity such as 0.0004 leaves both
		// prices unset; otherwise DiscountPrice is amount over quantity, e.g. 270 / 2 = 135.
		if (newRow.Quantity != 0)
		{
			newRow.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2);
			newRow.Price = row.Price.RoundAs(2);
		}

		return newRow;
	}

	/// <summary>
	/// Returns a deferred filter over the party list for this row id with positive quantity; it is
	/// evaluated when AddPartyList enumerates it.
	/// </summary>
	private IEnumerable<Common.Models.Documents.PartyRow> FillPartyInfo(int RowID)
	{
		return _mtExpDocSelectedPartiesList.Where(x => x.GridRow == RowID && x.ExpQty > 0);
	}

	/// <summary>
	/// Appends one label line and one amount line with the currency unit; both strings accumulate
	/// across calls in ConstructTemplate.
	/// </summary>
	private void AddNewPaymentInPaymentsLabel(string paymentLabel, decimal sum)
	{
		PaymentsLabel += paymentLabel + "`\r";
		Payments += sum.CurrencyFormat() + " " + _mCurr.UnitName + "\r";
	}

	/// <summary>
	/// Wraps this instance in a one-element binding list for the report and returns the document
	/// number as the file name.
	/// </summary>
	public override string InitXtraReportDataSource(ref object dataSource)
	{
		string filename = string.Empty;
		BindingList<MTBill> mybindinglist = new();
		if (this is MTBill)
		{
			MTBill mybindinglist_temp = this;
			mybindinglist.Add(mybindinglist_temp);
			filename = mybindinglist_temp.DocNum;
		}
		dataSource = mybindinglist;
		return filename;
	}

	/// <summary>
	/// Bound under a key that differs from the property name; templates must use the key.
	/// </summary>
	[PrintDataMember("PrintExpenseJustifyingCheck")]
	public bool PrintPartnerTinOnCheck { get; set; }

	[PrintDataMember("ECRCheck")]
	public ECRCheckInfo<MTBillGridRow> ECRCheck { get; set; }

	[PrintDataMember("Formula")]
	public FormulaEngine Formulas { get; set; }

	[PrintDataMember("Supplier")]
	public InvSupplierInfo Supplier { get; set; }

	[PrintDataMember("Buyer")]
	public InvBuyerInfo Buyer { get; set; }

	[PrintDataMember("DocNumber")]
	public string DocNum { get; set; }

	[PrintDataMember("DocNumWithBarCode")]
	public string DocNum_BarCode { get; set; }

	[PrintDataMember("DateWord")]
	public DateOnly DocDate { get; set; }

	[PrintDataMember("DocumentState")]
	public string DocState { get; set; }

	[PrintDataMember("DateInWords")]
	public string DocDateToSymbol { get; set; }

	/// <summary>
	/// Declared with new, so this Curr hides the base member of the same name and the template
	/// receives this value.
	/// </summary>
	[PrintDataMember("Curr")]
	public new string Curr { get; set; }

	[PrintDataMember("Comment")]
	public string Comment { get; set; }

	[PrintDataMember("DocOwner")]
	public string Owner { get; set; }

	[PrintDataMember("Storage")]
	public StorageRow Storage { get; set; }

	[PrintDataMember("Cash")]
	public CashRow Cash { get; set; }

	[PrintDataMember("TotalSum")]
	public string TotalSumm { get; set; }

	[PrintDataMember("Summa")]
	public decimal Summ { get; set; }

	[PrintDataMember("Summa1")]
	public string Summ1 { get; set; }

	[PrintDataMember("CashPaymentForPrint")]
	public decimal SumCash { get; set; }

	[PrintDataMember("PlasticCartPaymentDialog")]
	public decimal SumPlCart { get; set; }

	[PrintDataMember("CreditSale")]
	public decimal SumCredit { get; set; }

	[PrintDataMember("PrePayment")]
	public decimal SumPayByPrePayment { get; set; }

	[PrintDataMember("PayByBonus")]
	public decimal SumPayByBonus { get; set; }

	[PrintDataMember("AccumulatedBonus")]
	public decimal SumAccumulatedByBonus { get; set; }

	[PrintDataMember("CurrentBonusRemain")]
	public decimal CurrentBonusRemain { get; set; }

	[PrintDataMember("AddedBonus")]
	public decimal SumAddedBonus { get; set; }

	[PrintDataMember("TotalBonus")]
	public decimal TotalBonus { get; set; }

	[PrintDataMember("Discount")]
	public string TotalDiscountSum { get; set; }

	[PrintDataMember]
	public string SummInWords { get; set; }

	[PrintDataMember]
	public string SummInWordsAMD { get; set; }

	[PrintDataMember("Payer")]
	public decimal Payer { get; set; }

	[PrintDataMember("Bonuses")]
	public string Bonuses { get; set; }

	[PrintDataMember("BonusesLabelForPrint")]
	public string BonusesLabel { get; set; }

	[PrintDataMember("PaymentsForPrint")]
	public string Payments { get; set; }

	[PrintDataMember("PaymentsLabelForPrint")]
	public string PaymentsLabel { get; set; }

	[PrintDataMember("UserDescription")]
	public string UserDescription { get; set; }

	[PrintDataMember("Time")]
	public string Time { get; set; }

	[PrintDataMember("RowCount")]
	public int RowCount { get; set; }

	[PrintDataMember("SummaChange")]
	public decimal ChangeSum { get; set; }

	[PrintDataMember("SummaChange1")]
	public string ChangeSum1 { get; set; }

	[PrintDataMember("PrepaymentCash")]
	public decimal PrePaymentCashAmount { get; set; }

	[PrintDataMember("PrepaymentByCard")]
	public decimal PrePaymentCardAmount { get; set; }

	[PrintDataMember("PrepaymentTotalIn")]
	public decimal PrePaymentTotalAmount { get; set; }

	[PrintDataMember("SalesConsultant")]
	public CodeCaption SalesConsultant { get; set; }

	[PrintDataMember("DocumentsTotalLabel")]
	public string DocumentsTotalLabel { get; set; }

	/// <summary>
	/// ItemList holds live rows only, ItemListWithDeleted holds every row, and PartyList holds one
	/// copy of a live row per party.
	/// </summary>
	[PrintDataMember("ItemList", typeof(MTBillGridRow))]
	public BindingList<MTBillGridRow> ItemList { get; set; }

	[PrintDataMember("ItemListWithDeletedRows", typeof(MTBillGridRow))]
	public BindingList<MTBillGridRow> ItemListWithDeleted { get; set; }

	[PrintDataMember("ItemListWithParty", typeof(MTBillGridRow))]
	public BindingList<MTBillGridRow> PartyList { get; set; }
	
	[PrintDataMember("PartnerRem")]
	public decimal PartnerDebt { get; set; }
}
