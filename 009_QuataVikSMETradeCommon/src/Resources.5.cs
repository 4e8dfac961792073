/*
 * Supplies user-facing text for the trade module in Armenian, Russian and English. Each static
 * property reads the LanguageService flags at the moment it is called: it returns the Armenian
 * text if IsArmenian is set, otherwise the Russian text if IsRussian is set, and otherwise
 * English. Nothing is cached or stored, so the properties share no state, need no call order, and
 * a change of language shows up on the next read. Texts that hold {0} are templates, and a caller
 * fills them with one argument through a formatting call. This part of the partial class runs from
 * contract and cost labels through to the document currency label.
 */
using System;
using System.Linq;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
	/// <summary>
	/// Used to contain constant strings
	/// </summary>
	public static partial class Resources
	{
		#region Discount Card strings
		/// <summary>
		/// The if/else chain here returns the same results as the one-line conditional form used by
		/// most entries below, so either form can be rewritten as the other without changing what
		/// callers get.
		/// </summary>
		static public string ContractSalePercent
		{
			get
			{
				// Armenian is tested before Russian, so if both flags were ever true the Armenian
				// text would win. Swapping these branches would change that outcome here and would
				// leave this entry out of step with every other entry in the class.
				if (LanguageService.IsArmenian)
					return "Պայմանագրի զեղչի տոկոս";
				else if (LanguageService.IsRussian)
					return "Процент скидки договора";
				else
					return "Percent of contract discount";
			}
		}
		/// <summary>
		/// The {0} slot sits mid-sentence in every language, so one argument list serves all three.
		/// For example, formatting with a value X gives "Contract with X partner" in English. Used
		/// without formatting, the braces appear literally in the returned text.
		/// </summary>
		static public string ContractWithPartner { get { return LanguageService.IsArmenian ? "Պայմանագիր {0} գործընկերոջ հետ" : LanguageService.IsRussian ? "Договор с {0} партнером" : "Contract with {0} partner"; } }
		static public string ControlReceivables { get { return LanguageService.IsArmenian ? "Դեբիտորական պարտքի հսկողություն" : LanguageService.IsRussian ? "Контроль дебиторской задолженности" : "Receivables control"; } }
		/// <summary>
		/// Pairs with CostSummaNCC on the next line. This entry leaves the currency open through
		/// {0}, while that one fixes it to drams.
		/// </summary>
		static public string CostSummaCurr				{ get { return LanguageService.IsArmenian ? "Ինքնարժեքը {0}-ով"                : LanguageService.IsRussian ? "Себест. в {0}"               : "Cost in {0}"; } }
		/// <summary>
		/// The currency is written into the literal in all three languages, so this text takes no
		/// formatting argument.
		/// </summary>
		static public string CostSummaNCC				{ get { return LanguageService.IsArmenian ? "Ինքնարժեքը դրամով"                : LanguageService.IsRussian ? "Себест. в драмах"            : "Cost in AMD"; } }
		/// <summary>
		/// The Russian text ends with a space, and that space is part of the returned value, which
		/// matters to anything that compares or measures these strings.
		/// </summary>
		static public string CostVATSumm				{ get { return LanguageService.IsArmenian ? "Ինքնարժեքի գումարի ԱԱՀ"           : LanguageService.IsRussian ? "НДС себестоим. "             : "VAT of cost's amount"; } }
		static public string CountOfBills { get { return LanguageService.IsArmenian ? "Կտրոնների քանակը" : LanguageService.IsRussian ? "Количество чеков" : "Count of bills"; } }
		static public string CountOfRows { get { return LanguageService.IsArmenian ? "Տողերի քանակը" : LanguageService.IsRussian ? "Количество строк" : "Count of rows"; } }		
		/// <summary>
		/// The Armenian and Russian texts wrap the {0} value in escaped double quotes, while the
		/// English text leaves it bare. A caller gets whichever form matches the active language.
		/// </summary>
		static public string CountryInMaterials			{ get { return LanguageService.IsArmenian ? "\"{0}\" երկիրը չի կարելի հեռացնել" : LanguageService.IsRussian ? "\"{0}\" страну нельзя удалять" : "{0} country cannot be deleted"; } }
		/// <summary>
		/// Same quoting pattern as the entry above: quotes around {0} appear only in the Armenian
		/// and Russian variants.
		/// </summary>
		static public string CountryInParties			{ get { return LanguageService.IsArmenian ? "\"{0}\" երկրով գոյություն ունի խմբաքանակ" : LanguageService.IsRussian ? "С \"{0}\" страной существует партия" : "With {0} country there is a batch"; } }
		/// <summary>
		/// States the wholesale-storage requirement for creating a Sale (Invoice) document.
		/// CreateBasedMTInvoiceRetailError below holds the retail counterpart in the if/else form,
		/// so a wording change to one may need a matching look at the other.
		/// </summary>
		static public string CreateBasedMTInvoiceError	{ get { return LanguageService.IsArmenian ? "Վաճառք (Հաշիվ-Ապրանքագիր) փաստաթուղթ հնարավոր է ստեղծել միայն Մեծածախ պահեստ նշված լինելու դեպքում" : LanguageService.IsRussian ? "Документ Реализация (Счет-Фактура) можно создать только для оптового склада" : "Sale (Invoice) document can be created only for wholesale storage"; } }
		static public string CreateBasedMTInvoiceRetailError
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Վաճառք (Մանրածախ) փաստաթուղթ հնարավոր է ստեղծել միայն մանրածախ պահեստ նշված լինելու դեպքում";
				else if (LanguageService.IsRussian)
					return "Документ Продажа (Розница) можно создать только для розничного склада";
				else
					return "Sale (Retail) document can be created only for retail storage";
			}
		}
		static public string CreateMTMoveOrder			{ get { return LanguageService.IsArmenian ? "Ստեղծել ապրանքների տեղաշարժի պատվեր" : LanguageService.IsRussian ? "Создать заказ на перемещение товаров" : "Create Products movement order"; } }
		static public string CreateNewDocuments			{ get { return LanguageService.IsArmenian ? "Փաստաթղթերի գրանցում" : LanguageService.IsRussian ? "Запись документов" : "Create documents"; } }
		/// <summary>
		/// The Russian variant carries a trailing space inside the literal, and the value is
		/// returned with it.
		/// </summary>
		static public string CreateRetToSuppForCorrInv	{ get { return LanguageService.IsArmenian ? "Ճշգրտող հաշվի համար կարելի է ստեղծել միայն վերադարձ մատակարարին փաստաթուղթ" : LanguageService.IsRussian ? "Для корректировочного счета можно создать только документ Возврат поставщику " : "For correction invoice only Return to supplier document can be created"; } }
		static public string CreditNC { get { return LanguageService.IsArmenian ? "Կրեդիտ դրամով" : LanguageService.IsRussian ? "Кредит в Драмах" : "Credit in Dram"; } }
		static public string CreditSale { get { return LanguageService.IsArmenian ? "Ապառիկ" : LanguageService.IsRussian ? "Кредит" : "Credit"; } }
		static public string CreditSaleBuyer { get { return LanguageService.IsArmenian ? "Անհրաժեշտ է նշել գնորդին" : LanguageService.IsRussian ? "Введите покупателя" : "Select buyer"; } }
		/// <summary>
		/// The Russian variant here is CreditSale's Russian word plus a trailing space, so the two
		/// returned strings differ only by that space.
		/// </summary>
		static public string CreditSaleShort { get { return LanguageService.IsArmenian ? "Ապառ." : LanguageService.IsRussian ? "Кредит " : "Sale credit"; } }
		static public string CumulativePercentage { get { return LanguageService.IsArmenian ? "Կուտակային տոկոս" : LanguageService.IsRussian ? "Накопительный процент" : "Cumulative percentage"; } }
		static public string CurrentAccumulate { get { return LanguageService.IsArmenian ? "Ընթացիկ կուտակում" : LanguageService.IsRussian ? "Текущее начисление" : "Current earning"; } }
		static public string CurrentBonusRemain { get { return LanguageService.IsArmenian ? "Ընթացիկ մնացորդ" : LanguageService.IsRussian ? "Текущий остаток" : "Current balance"; } }
		/// <summary>
		/// Currentprice and CurrPrice are separate members. C# names are case-sensitive and their
		/// spellings differ, so each caller reaches only the one it names.
		/// </summary>
		static public string Currentprice { get { return LanguageService.IsArmenian ? "Ընթացիկ գին" : LanguageService.IsRussian ? "Текущая цена" : "Current price"; } }
		static public string CurrPrice { get { return LanguageService.IsArmenian ? "Գին արժույթով" : LanguageService.IsRussian ? "Сумма в валюте" : "Price in currency"; } }
		static public string CustomDuty { get { return LanguageService.IsArmenian ? "Մաքսատուրք" : LanguageService.IsRussian ? "Таможенная пошлина" : "Customs duty"; } }
		static public string Customers				{ get { return LanguageService.IsArmenian ? "Գնորդներ"                    : LanguageService.IsRussian ? "Покупатели"                  : "Customers"; } }
		/// <summary>
		/// Like CostSummaNCC, the currency is fixed in the text, so no argument is expected.
		/// </summary>
		static public string CustomFee { get { return LanguageService.IsArmenian ? "Մաքսավճար (դրամ)" : LanguageService.IsRussian ? "Таможенный сбор (драм)" : "Customs fee (AMD)"; } }
		static public string CustomHouse			{ get { return LanguageService.IsArmenian ? "Մաքսատուն"                    : LanguageService.IsRussian ? "Таможня"                     : "Customs"; } }
		static public string CustomSumma { get { return LanguageService.IsArmenian ? "Մաքսային արժեք" : LanguageService.IsRussian ? "Таможенная стоимость" : "Customs value"; } }
		static public string DatabaseId { get { return LanguageService.IsArmenian ? "Տվյալների պահոցի նույնացուցիչ" : LanguageService.IsRussian ? "Идентификатор базы данных" : "Database identifier"; } }
		static public string DatabaseShort { get { return LanguageService.IsArmenian ? "Պահոց" : LanguageService.IsRussian ? "База" : "Database"; } }
		/// <summary>
		/// Unlike the country messages above, this entry quotes the {0} value in all three
		/// languages.
		/// </summary>
		static public string DatabaseTransferStart	{ get { return LanguageService.IsArmenian ? "\"{0}\" տվյալների պահոցի տեղափոխում" : LanguageService.IsRussian ? "Перенос базы данных \"{0}\"" : "\"{0}\" database transfer"; } }
		static public string DataExchange				{ get { return LanguageService.IsArmenian ? "Տվյալների փոխանակում"              : LanguageService.IsRussian ? "Обмен данными"               : "Data Exchange"; } }
		static public string DataImport				{ get { return LanguageService.IsArmenian ? "Տվյալների ներմուծում"              : LanguageService.IsRussian ? "Импорт данных"               : "Data import"; } }
		/// <summary>
		/// Pairs with DataTransferStart on the next line. The two are separate properties, so each
		/// resolves the language on its own read.
		/// </summary>
		static public string DataTransferEnd			{ get { return LanguageService.IsArmenian ? "Տվյալների տեղափոխման ավարտ"       : LanguageService.IsRussian ? "Конец обмена данными"        : "Data transfer end"; } }
		static public string DataTransferStart			{ get { return LanguageService.IsArmenian ? "Տվյալների տեղափոխման սկիզբ"       : LanguageService.IsRussian ? "Начало обмена данными"       : "Data transfer start"; } }
		/// <summary>
		/// The accepted version numbers are written into each literal. Changing which versions the
		/// message names means editing all three language strings together.
		/// </summary>
		static public string DBVersionInconsistencyForConverted { get { return LanguageService.IsArmenian ? "Փոխարկման համար անհրաժեշտ է, որ տվյալները  համապատասխանեն  3.4.6 կամ 3.4.7 տարբերակին:" : LanguageService.IsRussian ? "Для конвертации необходимо чтобы данные соответствовали версиям 3.4.6 или 3.4.7" : "For converting data the database version must be 3.4.6 or 3.4.7"; } }
		static public string DebitNC { get { return LanguageService.IsArmenian ? "Դեբետ դրամով" : LanguageService.IsRussian ? "Дебет в Драмах" : "Debit in Dram"; } }
		static public string DebtDecrease { get { return LanguageService.IsArmenian ? "Պարտքի նվազում" : LanguageService.IsRussian ? "Уменьшение долга" : "Decrease of debt"; } }
		static public string DebtIncrease { get { return LanguageService.IsArmenian ? "Պարտքի աճ" : LanguageService.IsRussian ? "Увеличение долга" : "Increase of debt"; } }
		static public string DebtSum { get { return LanguageService.IsArmenian ? "Պարտքի գումարը" : LanguageService.IsRussian ? "Сумма долга" : "Debt amount"; } }
		static public string DecCrAccMustNotBeSame { get { return LanguageService.IsArmenian ? "Դեբետ և կրեդիտ հաշվարկային հաշիվները պետք է լինեն տարբեր:" : LanguageService.IsRussian ? "Банковские счета дебета и кредита должны быть разными" : "Debit and credit accounts must be different."; } }
		static public string Decomplection { get { return LanguageService.IsArmenian ? "Ապակոմպլեկտավորում" : LanguageService.IsRussian ? "Разукомплектация" : "Reverse kitting"; } }
		/// <summary>
		/// A compact column-style label. The English form "Qty -" keeps the same
		/// abbreviation-plus-minus shape as the Armenian and Russian texts.
		/// </summary>
		static public string Decrease { get { return LanguageService.IsArmenian ? "Քան. -" : LanguageService.IsRussian ? "Кол. -" : "Qty -"; } }
		static public string DecreasedBonus { get { return LanguageService.IsArmenian ? "Բոնուսի նվազում" : LanguageService.IsRussian ? "Уменьшение бонуса" : "Decrease of bonus"; } }
		static public string DefaultBankAcc { get { return LanguageService.IsArmenian ? "Հիմնական հաշվարկային հաշիվ" : LanguageService.IsRussian ? "Основной банковский счет" : "Default settlement account"; } }
		static public string DefaultContract { get { return LanguageService.IsArmenian ? "Հիմնական պայմանագիր" : LanguageService.IsRussian ? "Основной договор" : "Default contract"; } }
		static public string DefaultContractMustBeAtLeastOne { get { return LanguageService.IsArmenian ? "Առնվազն մեկ պայմանագիր պետք է նշված լինի որպես հիմնական:" : LanguageService.IsRussian ? "Один из договоров должен быть отмечен как основной" : "At least one contract must be checked"; } }
		static public string DefaultSettlAccInBankMustBeAtLeastOne { get { return LanguageService.IsArmenian ? "Առնվազն մեկ հաշվարկային հաշիվ պետք է նշված լինի որպես հիմնական:" : LanguageService.IsRussian ? "Один из банковских счетов должен быть отмечен как основной" : "At least one settlement account must be checked"; } }
		/// <summary>
		/// DeferShort on the next line returns the same Russian text as this entry, so in Russian
		/// the two labels are indistinguishable.
		/// </summary>
		static public string Defer { get { return LanguageService.IsArmenian ? "Հետաձգել" : LanguageService.IsRussian ? "Отложить" : "Hold"; } }
		static public string DeferShort { get { return LanguageService.IsArmenian ? "Հետաձգ․" : LanguageService.IsRussian ? "Отложить" : "Put on hold"; } }
		/// <summary>
		/// {0} marks the boundary point of the deletion; this text speaks of shifts opened after
		/// it, and the next entry speaks of shifts closed before it.
		/// </summary>
		static public string DeleteCashierShiftsForFirstDB { get { return LanguageService.IsArmenian ? "{0}-ից հետո բացված հերթափոխերի հեռացում" : LanguageService.IsRussian ? "Удаление смен открытых после {0}" : "Deleting the shifts opened after {0}"; } }
		static public string DeleteCashierShiftsForSecondDB { get { return LanguageService.IsArmenian ? "Մինչև {0}-ը փակված հերթափոխերի հեռացում" : LanguageService.IsRussian ? "Удаление смен закрытых до {0}" : "Deleting shifts closed before {0}"; } }
		/// <summary>
		/// One-letter markers. The Armenian and Russian forms end with a period and the English one
		/// does not, so their lengths differ by language.
		/// </summary>
		static public string DeletedShort { get { return LanguageService.IsArmenian ? "Հ." : LanguageService.IsRussian ? "У." : "D"; } }
		static public string DeleteFromDiscountServer { get { return LanguageService.IsArmenian ? "Հեռացում բոնուսային սերվերից" : LanguageService.IsRussian ? "Удаление из бонусного сервера" : "Delete from discount server"; } }
		/// <summary>
		/// An abbreviated label whose Armenian, Russian and English forms are all shortened, suited
		/// to narrow buttons or headers.
		/// </summary>
		static public string DeleteRow { get { return LanguageService.IsArmenian ? "Հեռ․տողը" : LanguageService.IsRussian ? "Удал.строку" : "Del.row"; } }
		static public string DenyAccessToOtherOwnerDocs { get { return LanguageService.IsArmenian ? "Սահմանափակել աշխատանքը այլ օգտագործողներին պատկանող փաստաթղթերի հետ" : LanguageService.IsRussian ? "Запретить работу с документами другого пользователя" : "Limit access to other users documents"; } }
		static public string DetailByContrac { get { return LanguageService.IsArmenian ? "Բացված ըստ պայմանագրերի" : LanguageService.IsRussian ? "Детализировать по договорам" : "Opened by contracts"; } }
		static public string DetailByStorage { get { return LanguageService.IsArmenian ? "Բացված ըստ պահեստների" : LanguageService.IsRussian ? "Детализировать по складам" : "Opened by storages"; } }
		static public string Difference { get { return LanguageService.IsArmenian ? "Տարբերություն" : LanguageService.IsRussian ? "Разница" : "Difference"; } }
		static public string Discount { get { return LanguageService.IsArmenian ? "Զեղչ" : LanguageService.IsRussian ? "Скидка" : "Discount"; } }
		/// <summary>
		/// The Armenian and English texts name the buyer, while the Russian text is an abbreviation
		/// pair joined by a slash. The label therefore reads differently depending on the active
		/// language.
		/// </summary>
		static public string DiscountBonusCard { get { return LanguageService.IsArmenian ? "Գնորդի" : LanguageService.IsRussian ? "Бон./Скд." : "Buyer"; } }
		static public string DiscountCardCode { get { return LanguageService.IsArmenian ? "Քարտի կոդ" : LanguageService.IsRussian ? "Код карты" : "Discount card code"; } }
		/// <summary>
		/// A currency template: for example, formatting with a value Y gives "Discount amount in Y"
		/// in English. The Armenian text attaches the value with a hyphenated suffix.
		/// </summary>
		static public string DiscountCurSumm { get { return LanguageService.IsArmenian ? "Զեղչի գումար {0}-ով" : LanguageService.IsRussian ? "Сумма со скидкой {0}" : "Discount amount in {0}"; } }
		/// <summary>
		/// The percent sign leads in the Russian text and follows the word in the Armenian and
		/// English texts. Code that splits or parses this label must not assume a fixed position
		/// for it.
		/// </summary>
		static public string DiscountDescription { get { return LanguageService.IsArmenian ? "Զեղչի % / նկարագրություն" : LanguageService.IsRussian ? "% скидки / Описание" : "Discount % / Description"; } }
		static public string DiscountedSumm { get { return LanguageService.IsArmenian ? "Զեղչված գումար" : LanguageService.IsRussian ? "Сумма со скидкой" : "Discounted amount"; } }
		static public string DiscountPercentSymbol { get { return LanguageService.IsArmenian ? "Զեղչի %" : LanguageService.IsRussian ? "% скидки" : "Discount %"; } }
		static public string DiscountPeriod { get { return LanguageService.IsArmenian ? "Կիրառման ժամանակահատված" : LanguageService.IsRussian ? "Период применения" : "Discount Period"; } }
		static public string DiscountPriceType { get { return LanguageService.IsArmenian ? "Զեղչի գնի տեսակ" : LanguageService.IsRussian ? "Тип скидочной цены" : "Discount price type"; } }
		static public string Discounts { get { return LanguageService.IsArmenian ? "Զեղչեր" : LanguageService.IsRussian ? "Скидки" : "Discounts"; } }
		static public string DiscountsAndBonuses { get { return LanguageService.IsArmenian ? "Զեղչեր և բոնուսներ" : LanguageService.IsRussian ? "Скидки и бонусы" : "Discounts and bonuses"; } }
		static public string DiscountScale { get { return LanguageService.IsArmenian ? "Զեղչի սանդղակ" : LanguageService.IsRussian ? "Шкала скидок" : "Discount range"; } }
		static public string DiscountsDeclaration { get { return LanguageService.IsArmenian ? "Հրապարակային զեղչերի հայտարարություն" : LanguageService.IsRussian ? "Объявление об публичных скидках" : "Public discounts posting"; } }
		static public string DiscountServer { get { return LanguageService.IsArmenian ? "Բոնուսային սերվեր" : LanguageService.IsRussian ? "Бонусный сервер" : "Discount Server"; } }
		static public string DiscountServerBonusSumComparison { get { return LanguageService.IsArmenian ? "Համեմատում պահոցի տվյալների հետ" : LanguageService.IsRussian ? "Сверка с данными базы" : "Comparison with database data"; } }
		/// <summary>
		/// Both the Russian and English texts are returned exactly as written; the Russian one
		/// includes a trailing space.
		/// </summary>
		static public string DiscountsForDeclarationNotFound { get { return LanguageService.IsArmenian ? "Հայտարարման ենթակա զեղչված ապրանքներ կամ ծառայություններ չեն հայտնաբերվել" : LanguageService.IsRussian ? "Товаров или услуг со скидкой которые подлежат объявлению не обнаружено " : "No discounted products or services for posting founded"; } }
		static public string DiscountShort { get { return LanguageService.IsArmenian ? "Զեղչ" : LanguageService.IsRussian ? "Скидка" : "Discount"; } }
		static public string DiscountSumm { get { return LanguageService.IsArmenian ? "Զեղչի գումար" : LanguageService.IsRussian ? "Сумма скидки" : "Discount amount"; } }
		static public string DiscountType { get { return LanguageService.IsArmenian ? "Զեղչի տեսակ" : LanguageService.IsRussian ? "Тип скидки" : "Discount type"; } }
		static public string DiscountTypes { get { return LanguageService.IsArmenian ? "Զեղչի տեսակներ" : LanguageService.IsRussian ? "Типы скидок" : "Discount types"; } }
		static public string DiscountUse { get { return LanguageService.IsArmenian ? "Վաճառքի ժամանակ թույլատրել օգտագործել զեղչ" : LanguageService.IsRussian ? "В документах продажи использовать скидки" : "Allow discount during sale"; } }
		/// <summary>
		/// The English text uses a typographic apostrophe rather than the straight one used in
		/// CostVATSumm, so the two VAT labels differ in that character.
		/// </summary>
		static public string DiscountVATSumm { get { return LanguageService.IsArmenian ? "Զեղչի գումարի ԱԱՀ" : LanguageService.IsRussian ? "НДС скидки" : "VAT of discount’s amount"; } }
		/// <summary>
		/// Only the Armenian and Russian texts mention drams; the English text names the amount
		/// without a currency.
		/// </summary>
		static public string DistributedSumm { get { return LanguageService.IsArmenian ? "Բաշխված գումար դրամով" : LanguageService.IsRussian ? "Распределенная сумма в драмах" : "Allocated amount"; } }
		static public string DistributionSumm { get { return LanguageService.IsArmenian ? "Բաշխվող գումար" : LanguageService.IsRussian ? "Распределяемая сумма" : "Distribution amount"; } }
		/// <summary>
		/// The Russian text ends with two spaces inside the literal, and they are kept in the
		/// returned value.
		/// </summary>
		static public string DocAllowchangePrices { get { return LanguageService.IsArmenian ? "Թույլ տալ խմբագրել վաճառքի գինը" : LanguageService.IsRussian ? "Разрешить редактирование цен продаж  " : "Allow to edit sales price"; } }
		static public string DocBaseISNDuplicate { get { return LanguageService.IsArmenian ? "Ընտրված հիմք փաստաթղթով հավելյալ ծախսերի բաշխման փաստաթուղթ գոյություն ունի" : LanguageService.IsRussian ? "Для указанного документа основания зарегистрирован документ Распределение дополнительных расходов" : "Overhead expenses document already exist for the chosen base document."; } }
		/// <summary>
		/// The English and Armenian texts put the operation name in escaped double quotes; the
		/// Russian text names it without quotes.
		/// </summary>
		static public string DocCantBeEdit { get { return LanguageService.IsArmenian ? "\"Արխիվացում\" գործողությամբ ստեղծված փաստաթղթի համար տվյալ գործողությունը թույլատրելի չէ" : LanguageService.IsRussian ? "Данная операция не разрешена для документов созданных при Архивации " : "Given operation is not allowed for the document created by \"Archive\" operation."; } }
		static public string DocConstraints { get { return LanguageService.IsArmenian ? "Աշխատանքի սահմանափակումներ" : LanguageService.IsRussian ? "Ограничение на работу" : "Work restrictions"; } }
		/// <summary>
		/// The English text has two spaces between its words, and callers receive it that way.
		/// </summary>
		static public string DocCurr { get { return LanguageService.IsArmenian ? "Փաստաթղթի արժույթ" : LanguageService.IsRussian ? "Валюта документа" : "Document  currency"; } }
		#endregion
	}
}
