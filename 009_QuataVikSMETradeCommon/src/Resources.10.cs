/*
 * Supplies localized display strings for the trade module as read-only static properties of the
 * partial Resources class, one property per message. Each getter reads LanguageService on every
 * call and picks the Armenian text, then the Russian text, and otherwise the English text, so the
 * result follows whatever the flags report at the moment of the read. Because Armenian is tested
 * first, it wins if both flags are ever true. Many strings hold composite-format slots such as {0}
 * and {1}. A caller must fill these, for example with string.Format, before the text is shown.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
	/// <summary>
    /// Сlass for working with string resources.
	/// </summary>
	public static partial class Resources
	{
		/// <summary>
		/// Every variant starts with " - ", so the value is meant to be concatenated after another
		/// caption rather than shown alone. For example, a base text "Balance" becomes "Balance -
		/// in currency".
		/// </summary>
		public static string RemWithCurr
		{
			get
			{
				// This three-way check is the pattern every property in the class repeats. English
				// is not tested for; it is simply the fallback when neither flag is set.
				if (LanguageService.IsArmenian)
				{
					return " - արժույթով";
				}
				if (LanguageService.IsRussian)
				{
					return " - в валюте";
				}
				return " - in currency";
			}
		}

		/// <summary>
		/// Companion suffix to RemWithCurr with the same leading " - ". Appending either one to the
		/// same base caption yields two parallel labels: one for the currency value and one for its
		/// dram equivalent.
		/// </summary>
		public static string RemWithNC
		{
			get
			{
				if (LanguageService.IsArmenian)
				{
					return " - համարժեք դրամով";
				}
				if (LanguageService.IsRussian)
				{
					return " - эквивалент в драмах";
				}
				return " - identical Drams";
			}
		}

		/// <summary>
		/// Abbreviated form ending in a period in all three languages, for places where the full
		/// word does not fit.
		/// </summary>
		public static string RemShort
		{
			get
			{
				if (LanguageService.IsArmenian)
				{
					return "Մն.";
				}
				if (LanguageService.IsRussian)
				{
					return "Ост.";
				}
				return "Bal.";
			}
		}

		/// <summary>
		/// Names drams explicitly and takes no argument. ShortCostPriceCurr below is the variant
		/// where the currency is supplied as a format argument.
		/// </summary>
		public static string ShortCostPrice
		{
			get
			{
				if (LanguageService.IsArmenian)
				{	
					return "Ինք․ Գին դրամով";
				}
				if (LanguageService.IsRussian)
				{	
					return "Себ: Цена в драмах";
				}
				return "Cost․ Price in AMD";
			}
		}
		
		/// <summary>
		/// One slot, {0}. In Armenian it sits directly before the suffix "-ով", so the argument is
		/// joined to that ending. For example, formatting with "USD" gives "Ինք․ Գին USD-ով" in
		/// Armenian and "Себ: Цена в USD" in Russian.
		/// </summary>
		public static string ShortCostPriceCurr
		{
			get
			{
				if (LanguageService.IsArmenian)
				{
					return "Ինք․ Գին {0}-ով";
				}
				if (LanguageService.IsRussian)
				{
					return "Себ: Цена в {0}";
				}
				return "Cost․ Price in {0}";
			}
		}
		
		/// <summary>
		/// Amount counterpart of ShortCostPrice, again fixed to drams. ShortCostSummaCurr is the
		/// variant that takes the currency.
		/// </summary>
		public static string ShortCostSumma
		{
			get
			{
				if (LanguageService.IsArmenian)
				{
					return "Ինք․ Գումար դրամով";
				}
				if (LanguageService.IsRussian)
				{
					return "Себ: Сумма в драмах";
				}
				return "Cost․ Amount in AMD";
			}
		}
		
		/// <summary>
		/// Same one-slot layout as ShortCostPriceCurr. For example, formatting with "EUR" yields
		/// "Себ: Сумма в EUR" in Russian and "Ինք․ Գումար EUR-ով" in Armenian.
		/// </summary>
		public static string ShortCostSummaCurr
		{
			get
			{
				if (LanguageService.IsArmenian)
				{
					return "Ինք․ Գումար {0}-ով";
				}
				if (LanguageService.IsRussian)
				{	
					return "Себ: Сумма в {0}";
				}
				return "Cost․ Amount in {0}";
			}
		}

		#region Продажи и возвраты
		
		/// <summary>
		/// Holds only the remove verb; the word for the seller is kept separately in
		/// SaleConsultantCaption1.
		/// </summary>
		public static string SaleConsultantCaption
		{
			get 
			{
				if (LanguageService.IsArmenian)
				{
					return "Հեռացնել";
				}
				if (LanguageService.IsRussian)
				{
					return "Удалить";
				}
				return "Remove";
			}
		}

		/// <summary>
		/// The Armenian text starts in lower case and carries a case ending. Unlike SalesConsultant
		/// further down, it is not written as a standalone heading.
		/// </summary>
		public static string SaleConsultantCaption1
		{
			get 
			{
				if (LanguageService.IsArmenian)
				{
					return "վաճառողին";
				}
				if (LanguageService.IsRussian)
				{
					return "Продавец";
				}
				return "Seller";
			}
		}
		#endregion

		public static string SaleSum
		{
			// From here on, each getter is a single nested conditional expression. The order is
			// unchanged: Armenian first, Russian second, English otherwise.
			get { return LanguageService.IsArmenian ? "Վաճառքի գումար" : LanguageService.IsRussian ? "Сумма продажи" : "Sale amount"; }
		}

		/// <summary>
		/// НДС продажи
		/// </summary>
		public static string SaleVATSumm
		{
			// Label for the VAT on the sale amount, distinct from SaleSum, which labels the amount
			// itself.
			get { return LanguageService.IsArmenian ? "Վաճառքի գումարի ԱԱՀ" : LanguageService.IsRussian ? "НДС продажи" : "VAT of sale’s amount"; }
		}

		/// <summary>
		/// При продаже регистрировать строки с нулевой себестоимостью
		/// </summary>
		public static string SalesWithZeroCost
		{
			get { return LanguageService.IsArmenian ? "Վաճառելիս գրանցել 0 ինքնարժեք" : LanguageService.IsRussian ? "При продаже регистрировать строки с нулевой себестоимостью" : "Sell with 0 cost"; }
		}

		/// <summary>
		/// "Не существует {0} с указанным номером ККМ чека"
		/// </summary>
		public static string SaleWithERCRNNotExist
		{
			// {0} is inserted as the thing that does not exist. For example, formatting with
			// "Sale" gives "There is no Sale with mentioned ECR check" in English.
			get { return LanguageService.IsArmenian ? "Նշված ՀԴՄ կտրոնի համարով {0} գոյություն չունի" : LanguageService.IsRussian ? "Не существует {0} с указанным номером ККМ чека" : "There is no {0} with mentioned ECR check"; }
		}

		public static string RePay
		{
			// The "(-)" suffix is literal text in all three languages, not a format slot, so it
			// appears exactly as written.
			get { return LanguageService.IsArmenian ? "Մարել(-)" : LanguageService.IsRussian ? "Оплат.(-)" : "Repay(-)"; }
		}

		#region Общие

		/// <summary>
		/// Возврат
		/// </summary>
		public static string ReturnWord
		{
			// A bare noun with no punctuation or slots, so it can be inserted as an argument into
			// other messages.
			get { return LanguageService.IsArmenian ? "Վերադարձ" : LanguageService.IsRussian ? "Возврат" : "Return"; }
		}
		/// <summary>
		/// Продажа
		/// </summary>
		public static string Sale
		{
			get { return LanguageService.IsArmenian ? "Վաճառք" : LanguageService.IsRussian ? "Продажа" : "Sale"; }
		}
        /// <summary>
        /// «Продаж»
        /// </summary>
		public static string SaleShort
		{
			// The Armenian and Russian abbreviations end in a period, but the English value is the
			// full word. Callers therefore cannot rely on a trailing dot to recognise the short
			// form.
			get { return LanguageService.IsArmenian ? "վաճ." : LanguageService.IsRussian ? "продаж." : "Sale"; }
		}

		/// <summary>
		/// "Продажа N"
		/// </summary>
		public static string SaleNumber
		{
			// Ends with "N" and has no trailing space or slot, so a caller appending a number must
			// add its own separator. Concatenating 15 directly would give "Sale N15".
			get { return LanguageService.IsArmenian ? "Վաճառք N" : LanguageService.IsRussian ? "Продажа N" : "Sale N"; }
		}
		/// <summary>
		/// Продавец
		/// </summary>
		public static string SalesConsultant
		{
			// Singular label; SalesConsultants below is the plural form for list or directory
			// captions.
			get { return LanguageService.IsArmenian ? "Վաճառող" : LanguageService.IsRussian ? "Продавец" : "Seller"; }
		}

		/// <summary>
		/// Продавцы
		/// </summary>
		public static string SalesConsultants
		{
			get { return LanguageService.IsArmenian ? "Վաճառողներ" : LanguageService.IsRussian ? "Продавцы" : "Sellers"; }
		}

		/// <summary>
		/// Поиск штрихкода по коду свойства 1 для партии
		/// </summary>
		public static string SearchBarCodeInPartiesWithProperty1
		{
			get { return LanguageService.IsArmenian ? "Փնտրել գծիկավոր կոդը ըստ Հատկություն1-ի կոդի" : LanguageService.IsRussian ? "Поиск штрихкода по коду свойства 1" : "Search barcode by Property 1 code"; }
		}

		/// <summary>
		/// "У указанных документов разные даты"
		/// </summary>
		public static string SelectedDocsDatesAreDifferent
		{
			// A validation message with no slots; it does not name which documents or dates
			// differ.
			get { return LanguageService.IsArmenian ? "Նշված փաստաթղթերի ամսաթվերը տարբեր են" : LanguageService.IsRussian ? "У указанных документов разные даты" : "Selected documents dates are different"; }
		}

		/// <summary>
		/// "Отметьте товары и импортируйте в программу"
		/// </summary>
		public static string SelectProductsAndImport
		{
			// The program's name is written into each text rather than passed as an argument, so
			// this string takes no format argument.
			get { return LanguageService.IsArmenian ? "Նշեք ապրանքները և ներմուծեք ՀԾ-Առևտուր համակարգ:" : LanguageService.IsRussian ? "Отметьте товары и импортируйте в программу AS-Trade." : "Select products and import to AS-Trade system."; }
		}

		/// <summary>
		/// "Установить цены продаж"
		/// </summary>
		public static string SetSalePrices
		{
			get { return LanguageService.IsArmenian ? "Լրացնել վաճառքի գները" : LanguageService.IsRussian ? "Заполнить цены продаж" : "Fill sale price"; }
		}

		public static string SaleRetailForSameStorage
		{
			// Plain validation text with no slots; the storages involved are not named in the
			// message.
			get { return LanguageService.IsArmenian ? "Վաճառք (Մանրածախ) փաստաթուղթը չի կարելի ստեղծել տարբեր պահեստների համար" : LanguageService.IsRussian ? "Создание документа Продажи (Розница) для разных складов запрещено" : "It is not allowed to create Sale (Retail) document for different storages"; }
		}

		/// <summary>
		/// Запрашивать количество
		/// </summary>
		public static string RequestQuantity
		{
			get { return LanguageService.IsArmenian ? "Լրացուցիչ նշել քանակը" : LanguageService.IsRussian ? "Запрашивать количество" : "Request quantity"; }
		}

		public static string RetailWord
		{
			get { return LanguageService.IsArmenian ? "Մանրածախ" : LanguageService.IsRussian ? "Розничный" : "Retail"; }
		}

		/// <summary>
		/// Отчеты розничной торговли
		/// </summary>
		public static string RetailReports
		{
			get { return LanguageService.IsArmenian ? "Մանրածախ հաշվետվություններ" : LanguageService.IsRussian ? "Отчеты розничной торговли" : "Retail reports"; }
		}

		/// <summary>
		/// "{0} report can be created only for retail storages"
		/// </summary>
		public static string RetailRepsForRetailStorages
		{
			// {0} is the report name. The Armenian and Russian texts wrap it in escaped double
			// quotes, while the English text leaves it bare. Passing an argument that already has
			// quotes would double them in two of the three languages.
			get { return LanguageService.IsArmenian ? "\"{0}\" հաշվետվությունը կարելի է ստանալ միայն մանրածախ պահեստների համար" : LanguageService.IsRussian ? "Отчет \"{0}\" можно сформировать только для розничных складов" : "{0} report can be created only for retail storages"; }
		}

		/// <summary>
		/// "Переоценка товаров (розница)"
		/// </summary>
		public static string RetailRevalOnlyForRetailStorage
		{
			// No slots. The message names the document type in its own words, so nothing has to be
			// supplied.
			get { return LanguageService.IsArmenian ? "Ապրանքների վերագնահատում (Մանրածախ) փաստաթուղթը կարելի է ստեղծել միայն այն դեպքում, երբ մուտքի պահեստը մանրածախ է" : LanguageService.IsRussian ? "Документ Переоценка товаров (розница) можно создать если товары приходуются на розничный склад" : "Products revaluation (Retail) document can be created only if input storage is retail type."; }
		}

		#endregion

		#region Service

		public static string ServicesList
		{
			get { return LanguageService.IsArmenian ? "Ծառայությունների ցուցակ" : LanguageService.IsRussian ? "Список услуг" : "Services list"; }
		}

		public static string ServicePrice
		{
			get
			{
				// Two slots joined by " - ". Formatting with "X" and "Y" gives "Service price X -
				// Y"; the Armenian and Russian texts place the pair the same way.
				return LanguageService.IsArmenian ? "Ծառայության գին {0} - {1}" : LanguageService.IsRussian ? "Цена услуги {0} - {1}" : "Service price {0} - {1}";
			}
		}
		public static string ServicePrices
		{
			get
			{
				// Four slots. The first pair sits before the parentheses and the second pair
				// inside them, so arguments must be passed in that order in every language.
				return LanguageService.IsArmenian ? "Ծառայության գներ {0} - {1} ({2} - {3})" : LanguageService.IsRussian ? "Цены услуги {0} - {1} ({2} - {3})" : "Service prices  {0} - {1} ({2} - {3})";
			}
		}

		public static string ServicePricesByPriceType
		{
			get
			{
				// Five slots, {0} to {4}, and the expression continues onto the next line. A range
				// comes first; inside the parentheses come a service given by two values and then
				// a price type. string.Format throws FormatException if fewer than five arguments
				// are supplied.
				return LanguageService.IsArmenian ? "Ծառայության գներ {0} - {1} (Ծառայություն` {2} - {3}, Գնի տեսակ` {4})" :
				LanguageService.IsRussian ? "Цены услуги {0} - {1} (Услуга- {2} - {3}, Тип цены- {4})" : "Service prices {0} - {1} (Service: {2} - {3},price type:{4})";
			}
		}

		/// <summary>
		/// "\"{0}\" ծառայությունն արդեն կազմում է \"{1}\" կոմպլեկտի բաղադրամաս");
		/// </summary>
		public static string ServiceIsComplectPart
		{
			// {0} is the service and {1} the kit. Each appears inside escaped quotes in all three
			// languages, so the arguments should be passed without quotes.
			get { return LanguageService.IsArmenian ? "\"{0}\" ծառայությունն արդեն կազմում է \"{1}\" կոմպլեկտի բաղադրամաս" : LanguageService.IsRussian ? "Услуга \"{0}\" уже является частью комплекта \"{1}\"" : "\"{0}\" service is already a component of the \"{1}\" kit"; }
		}
		/// <summary>
		/// "Услуга с наименованием \"{0}\" не существует");
		/// </summary>
		public static string ServiceWithNameDoesNotExist
		{
			// One slot for the service name, already quoted in every language.
			get { return LanguageService.IsArmenian ? "\"{0}\" անվանումով ծառայություն գոյություն չունի" : LanguageService.IsRussian ? "Услуга с наименованием \"{0}\" не существует" : "Service with the name \"{0}\" does not exist."; }
		}

		/// <summary>
		/// "Тип цен продажи");
		/// </summary>
		public static string SalePriceType
		{
			// Caption for choosing which price type a sale uses; it takes no argument.
			get { return LanguageService.IsArmenian ? "Վաճառքի գնի տեսակ" : LanguageService.IsRussian ? "Тип цен продажи" : "Sales price type"; }
		}
		#endregion

		public static string Sender
		{
			// The Armenian and English texts are nouns for the sending side, while the Russian
			// text is a phrase naming where goods are written off from.
			get { return LanguageService.IsArmenian ? "Փոխանցող" : LanguageService.IsRussian ? "Списать с" : "Sender"; }
		}

		/// <summary>
		/// "Анализ продаж"
		/// </summary>
		public static string SalesBetween
		{
			// Two slots bounding a range, joined by " - " just as in ServicePrice.
			get { return LanguageService.IsArmenian ? "Վաճառքների վերլուծություն {0} - {1}" : LanguageService.IsRussian ? "Анализ продаж {0} - {1}" : "Sales journal {0} - {1}"; }
		}
		/// <summary>
		/// Анализ продаж за период {0} - {1} (Склад- {2}, {3}, {4})
		/// </summary>
		public static string SalesAnalisysCaption
		{
			// Five slots. The range comes first, then inside the parentheses {2} follows the
			// storage label and {3} and {4} follow it without labels. As with
			// ServicePricesByPriceType, all five arguments are required.
			get { return LanguageService.IsArmenian ? "Վաճառքների վերլուծություն {0} - {1} ժամանակահատվածում (Պահեստ` {2}, {3}, {4})" : LanguageService.IsRussian ? "Анализ продаж за период {0} - {1} (Склад- {2}, {3}, {4})" : "Sales analysis for {0} - {1} period (Storages:{2}, {3}, {4} )"; }
		}

		#region Для сочетания клавиш

		/// <summary>
		/// "Переход на поле {0}"
		/// </summary>
		public static string SetFocusOnField
		{
			// {0} is the field caption and is already surrounded by escaped quotes in every
			// language.
			get { return LanguageService.IsArmenian ? "Անցում \"{0}\" դաշտին" : LanguageService.IsRussian ? "Переход на поле \"{0}\"" : "Shift to field \"{0}\""; }
		}

		/// <summary>
		/// "Установить фокус в таблицу"
		/// </summary>
		public static string SetFocusOnGrid
		{
			// Takes no argument, unlike SetFocusOnField. The Armenian and Russian texts name the
			// item list itself rather than the act of moving to it.
			get { return LanguageService.IsArmenian ? "Ապրանքացանկ" : LanguageService.IsRussian ? "Список товаров" : "Shift to Items list"; }
		}
		#endregion

		/// <summary>
		/// "Добавить в список POS"
		/// </summary>
		public static string SetAsPOSForCurrentDB
		{
			// No slots; the text names the POS list explicitly in all three languages.
			get { return LanguageService.IsArmenian ? "Ավելացնել Վաճառակետերի ցանկում (POS)" : LanguageService.IsRussian ? "Добавить в список POS" : "Add to POS list"; }
		}

		/// <summary>
		/// Ввод остатка
		/// </summary>
		public static string RemInput
		{
			get { return LanguageService.IsArmenian ? "Մնացորդի մուտք" : LanguageService.IsRussian ? "Ввод остатка" : "Enter balance"; }
		}

		/// <summary>
		/// "Остаток по счету \"{0}\" и валюте \"{1}\" внесен"
		/// </summary>
		public static string RemExistWithAccAndCur
		{
			// {0} is the account and {1} the currency. Both appear in the same order and inside
			// quotes in all three languages.
			get { return LanguageService.IsArmenian ? "\"{0}\" հաշվով և \"{1}\" արտարժույթով մնացորդ մուտք արված է " : LanguageService.IsRussian ? "Остаток по счету \"{0}\" и валюте \"{1}\" внесен" : "Balance by \"{0}\" account and in \"{1}\" currency has been entered"; }
		}

		/// <summary>
		/// "Удалить операции бонусного сервера"
		/// </summary>
		public static string RemoveDSTransactions
		{
			// Plain action caption with no slots.
			get { return LanguageService.IsArmenian ? "Հեռացնել բոնուսային սերվերի գործողությունները" : LanguageService.IsRussian ? "Удалить операции бонусного сервера" : "Delete discount server's operations"; }
		}

		/// <summary>
		/// "Изменение строк авансов партнеров"
		/// </summary>
		public static string RemovePrepaymentTypeAndMergeAccRest
		{
			get { return LanguageService.IsArmenian ? "Գործընկերների կանխավճարների տողերի ձևափոխում" : LanguageService.IsRussian ? "Изменение строк авансов партнеров" : "Modifying partners' prepayment rows"; }
		}

		public static string SettlAccCurrIntegrity
		{
			// {1} comes before {0} in the Russian and English texts but after it in the Armenian
			// text. Composite format refers to arguments by index, so callers pass the account
			// first and the currency second whatever the language.
			get { return LanguageService.IsArmenian ? "\"{0}\" հաշվարկային հաշվի \"{1}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից" : LanguageService.IsRussian ? "Валюта \"{1}\" банковского счета \"{0}\" отсутствует в справочнике \"Валюты\"" : "\"{1}\" currency of \"{0}\" settlement account is missing from \"Currencies\" directory"; }
		}

		/// <summary>
		/// "Номер смены \"{1}\" для кассира \"{0}\" уже существует."
		/// </summary>
		public static string ShiftNumberWithCashdeskAlreadyExists
		{
			// Uses the same index-based reordering: {0} is the cashier or cash desk and {1} the
			// shift number. They are placed differently per language but always passed in that
			// order.
			get { return LanguageService.IsArmenian ? "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխ արդեն գոյություն ունի" : LanguageService.IsRussian ? "Номер смены \"{1}\" для кассира \"{0}\" уже существует." : "There is \"{1}\" shift number with \"{0}\" cashier already."; }
		}

		public static string RevalPartners
		{
			get { return LanguageService.IsArmenian ? "Գործընկերների մնացորդները" : LanguageService.IsRussian ? "Остатки по партнерам" : "Partners balances"; }
		}

		public static string RevalCashesBankAccsPartners
		{
			// A validation message with no slots, telling the user that at least one option must
			// be checked. It sits beside the three labels RevalPartners, RevalBankAccs and
			// RevalCashes, which name those options.
			get { return LanguageService.IsArmenian ? "Հայտանիշերից առնվազն մեկը պետք է նշված լինի:" : LanguageService.IsRussian ? "Необходимо отметить хотя бы один из валютных ресурсов" : "At least one of the check boxes must be checked"; }
		}

		public static string RevalBankAccs
		{
			get { return LanguageService.IsArmenian ? "Հաշվարկային հաշիվների մնացորդները" : LanguageService.IsRussian ? "Остатки на банковских счетах" : "Settlement accounts balances"; }
		}

		public static string RevalCashes
		{
			get { return LanguageService.IsArmenian ? "Դրամարկղերի մնացորդները" : LanguageService.IsRussian ? "Остатки по кассам" : "Cash desks balances"; }
		}

		public static string ScannerReadMode
		{
			// Caption for what happens when the same barcode is scanned twice; ScannerReadModes
			// below is the heading for the list of these modes.
			get { return LanguageService.IsArmenian ? "Գծ. կոդը կրկնակի կարդալիս" : LanguageService.IsRussian ? "Повторное сканирование штрих кода" : "Bar code double scanning"; }
		}

		/// <summary>
		/// "При подключении сканера параметры должны быть заполнены"
		/// </summary>
		public static string ScannerOptionsMustBeSet
		{
			// Plain validation text with no slots; it does not name which scanner parameter is
			// missing.
			get { return LanguageService.IsArmenian ? "Սկաները միացնելու դեպքում պարամետրերը պետք է լրացված լինեն:" : LanguageService.IsRussian ? "При подключении сканера параметры должны быть заполнены" : "To turn scanner on the parameters should be filled."; }
		}
		
		/// <summary>
		/// "Переоценка себестоимости товара осуществляется из контекстного меню отчета «Остатки по товарам» (При выборе значка «По разным партиям»)"
		/// </summary>
		public static string RevMaterialFromRemains
		{
			// The Armenian and English texts embed \r\n, so they break over several lines in a
			// control that honours line breaks, while the Russian text is a single line.
			get { return LanguageService.IsArmenian ? "Ապրանքի ինքնարժեքի վերագնահատումը կատարվում է \r\n\"Ապրանքների մնացորդներ\" հաշվետվության կոնտեքստային ցանկից \r\n(\"Ըստ տարբեր խմբաքանակների\"  հայտանիշը \r\n նշված լինելու դեպքում):" : LanguageService.IsRussian ? "Переоценка себестоимости товара осуществляется из контекстного меню отчета «Остатки по товарам» (При выборе значка «По разным партиям»)" : "Product revaluation is done from context menu of \"Products balance\" report\r\n (If \"By different accounts \" and \"By different batches\" check boxes are selected)"; }
		}

		/// <summary>
		/// "Групповая переоценка партнеров осуществляется из контекстного меню текущей строки отчета \"Остатки по партнерам\""
		/// </summary>
		public static string RevPartnerFromRemains
		{
			// Same mix as RevMaterialFromRemains: the Armenian and English texts contain \r\n line
			// breaks and the Russian text does not.
			get { return LanguageService.IsArmenian ? "Գործընկերների խմբային վերագնահատումը կատարվում է\r\n\"Գործընկերների մնացորդներ\" հաշվետվության ընթացիկ տողի վրայից  բացվող կոնտեքստային ցանկից:" : LanguageService.IsRussian ? "Групповая переоценка партнеров осуществляется из контекстного меню текущей строки отчета \"Остатки по партнерам\"" : "Group revaluation of partners is done from context menu \r\nopening from report of  \"Partners balance\"."; }
		}

		/// <summary>
		/// Вид приобретения услуги
		/// </summary>
		public static string ServiceIncomType
		{
			get { return LanguageService.IsArmenian ? "Ծառայության ձեռք բերման տեսակ" : LanguageService.IsRussian ? "Вид приобретения услуги" : "Service purchasing type"; }
		}

		/// <summary>
		/// Округлять всегда в большую сторону
		/// </summary>
		public static string RoundToUpper
		{
			// Caption for an option with no slots; it sits next to RoundTo, which carries the
			// rounding target.
			get { return LanguageService.IsArmenian ? "Կլորացնել միշտ դեպի վերև" : LanguageService.IsRussian ? "Округлять всегда в большую сторону" : "Always round up"; }
		}

		/// <summary>
		/// Округлять до {0}
		/// </summary>
		public static string RoundTo
		{
			// {0} is the value to round to. Formatting with "10" gives "Round to 10" in English
			// and "Округлять до 10" in Russian.
			get { return LanguageService.IsArmenian ? "Կլորացնել մինչև {0}" : LanguageService.IsRussian ? "Округлять до {0}" : "Round to {0}"; }
		}

		public static string SavePrices
		{
			get { return LanguageService.IsArmenian ? "Հիշել գները" : LanguageService.IsRussian ? "Сохранить цены" : "Save prices"; }
		}
		/// <summary>
		/// "Сохранить прод. цены"
		/// </summary>
		public static string SaveSalePrices
		{
			// Abbreviated in Armenian and Russian but written in full in English.
			get { return LanguageService.IsArmenian ? "Հիշել վաճ. գները" : LanguageService.IsRussian ? "Сохранить прод. цены" : "Save sale prices"; }
		}

		/// <summary>
		/// Режимы использования сканера
		/// </summary>
		public static string ScannerReadModes
		{
			get { return LanguageService.IsArmenian ? "Սկաների կիրառության ռեժիմներ" : LanguageService.IsRussian ? "Режимы использования сканера" : "Scanner use modes"; }
		}

		/// <summary>
		/// Возврат к поставщику можно создать только для корректировочного счета
		/// </summary>
		public static string ReturnToSuppvalidate
		{
			// Plain validation text with no slots; the document type is named inside the string.
			get { return LanguageService.IsArmenian ? "Վերադարձ մատակարարին փաստաթուղթ կարելի է ստեղծել միայն ճշգրտող հաշվի համար" : LanguageService.IsRussian ? "Документ Возврат поставщику можно создать только для корректировочного счета" : "Return to supplier document can be created only for correction invoice"; }
		}

		public static string RowIsAlreadyDeleted
		{
			get { return LanguageService.IsArmenian ? "Տողն արդեն հեռացված է" : LanguageService.IsRussian ? "Строка уже удалена" : "The row is already deleted"; }
		}

		/// <summary>
		/// "Склады на указанных строках должны быть одинаковыми"
		/// </summary>
		public static string RowsMustHaveSameStorage
		{
			// No slots; the message does not say which rows differ.
			get { return LanguageService.IsArmenian ? "Նշված տողերի պահեստները պետք է լինեն նույնը:" : LanguageService.IsRussian ? "Склады на указанных строках должны быть одинаковыми" : "The selected row must have the same storage."; }
		}

		/// <summary>
		/// "Продажная цена из документа"
		/// </summary>
		public static string SalePrice
		{
			// Labels the price taken from the document, as opposed to SalePriceCurr, which names a
			// currency through {0}.
			get { return LanguageService.IsArmenian ? "Փաստաթղթում նշված վաճառքի գին" : LanguageService.IsRussian ? "Цена продажи указанной в документе" : "The sale price listed in the document"; }
		}

		/// <summary>
		/// "Цена продажи в {0}"
		/// </summary>
		public static string SalePriceCurr
		{
			// One slot. In Armenian, {0} is again joined to the suffix "-ով", in the same way as
			// ShortCostPriceCurr.
			get { return LanguageService.IsArmenian ? "Վաճառքի գինը {0}-ով" : LanguageService.IsRussian ? "Цена продажи в {0}" : "Sale price {0}"; }
		}

		/// <summary>
		/// "Цена"
		/// </summary>
		public static string SalePriceShort
		{
			// Short column form; the Armenian text abbreviates with periods, while the Russian
			// text drops "sale" entirely.
			get { return LanguageService.IsArmenian ? "Վճ. գին" : LanguageService.IsRussian ? "Цена" : "Sales price"; }
		}

		/// <summary>
		/// "Цена продажи"
		/// </summary>
		public static string RetailAvailabilityPrice
		{
			get { return LanguageService.IsArmenian ? "Մանրածախ հաշվառման վաճառքի գին" : LanguageService.IsRussian ? "Цена продажи (Розница)" : "Retail price"; }
		}

		/// <summary>
		/// "Тип весов"
		/// </summary>
		public static string ScaleType
		{
			// Singular caption; ScaleTypes below is the plural form.
			get { return LanguageService.IsArmenian ? "Կշեռքի տեսակ" : LanguageService.IsRussian ? "Тип весов" : "Scale type"; }
		}

		/// <summary>
		/// "Типы весов"
		/// </summary>
		public static string ScaleTypes
		{
			get { return LanguageService.IsArmenian ? "Կշեռքի տեսակներ" : LanguageService.IsRussian ? "Типы весов" : "Scale types"; }
		}

		/// <summary>
		/// "В результате архивации очищено поле Документ основания"
		/// </summary>
		public static string ReturnArchivationLogComment
		{
			get { return LanguageService.IsArmenian ? "Արխիվացման արդյունքում մաքրվել է հիմք փաստաթուղթ դաշտը`" : LanguageService.IsRussian ? "В результате архивации очищено поле Документ основания" : "During archivation process base document's field has been emptied."; }
		}

        #region Sales and returns

        public static string ReturnByCardSumMustBeZero
        {
            get
            {
                // From here to the end, each conditional is split across three lines, one per
                // language, but it is still one expression evaluated in the same order.
                return LanguageService.IsArmenian ? "Վերադարձի դեպքում անկանխիկ գումարը պետք է լինի 0" :
                    LanguageService.IsRussian ? "В случае возврата безналичная сумма должна быть 0" :
                    "In case of return, non-cash amount must be 0";
            }
        }

        /// <summary>
        /// "Сумма возврата безналичной оплаты больше суммы безналичной оплаты документа основания"
        /// </summary>
        public static string ReturnByCardSumGreaterThanBaseDocByCardSum
        {
            get
            {
                // Noncash counterpart of ReturnByCashSumGreaterThanBaseDocByCashSum. The pair lets
                // a caller report which payment part of the return exceeds the base document.
                return LanguageService.IsArmenian ? "Վերադարձվող անկանխիկ գումարը մեծ է հիմք փաստաթղթի անկանխիկ գումարից" :
                    LanguageService.IsRussian ? "Сумма возврата безналичной оплаты больше суммы безналичной оплаты документа основания" :
                    "Returning noncash amount is greater than noncash amount in base document";
            }
        }

        /// <summary>
        /// "Сумма возврата наличной оплаты больше суммы наличной оплаты документа основания"
        /// </summary>
        public static string ReturnByCashSumGreaterThanBaseDocByCashSum
        {
            get
            {
                // Cash counterpart of the message above, with the same form: no slots, and the
                // amounts themselves are not included in the text.
                return LanguageService.IsArmenian ? "Վերադարձվող կանխիկ գումարը մեծ է հիմք փաստաթղթի կանխիկ գումարից" :
                    LanguageService.IsRussian ? "Сумма возврата наличной оплаты больше суммы наличной оплаты документа основания" :
                    "Returning cash amount is greater than cash amount in base document";
            }
        }

        /// <summary>
        /// "Итоговая сумма возврата больше итоговой суммы"
        /// </summary>
        public static string ReturnSumGreaterThanTotalSum
        {
            get
            {
                // Together with ReturnSumLessThanTotalSum, covers both directions of mismatch
                // between the returned total and the total.
                return LanguageService.IsArmenian ? "Վերադարձվող ընդհանուր գումարը մեծ է Ընդհանուր գումարից" :
                    LanguageService.IsRussian ? "Итоговая сумма возврата больше итоговой суммы" :
                    "Returning total amount is greater than total amount";
            }
        }

        /// <summary>
        /// "Итоговая сумма возврата меньше итоговой суммы"
        /// </summary>
        public static string ReturnSumLessThanTotalSum
        {
            get
            {
                // The "less than" side of the pair; it takes no slots, so the actual amounts are
                // not included.
                return LanguageService.IsArmenian ? "Վերադարձվող ընդհանուր գումարը փոքր է Ընդհանուր գումարից" :
                    LanguageService.IsRussian ? "Итоговая сумма возврата меньше итоговой суммы" :
                    "Returning total amount is less than total amount";
            }
        }

        /// <summary>
        /// "Укажите сумму возврата оплаты"
        /// </summary>
        public static string ReturnSumsNotSet
        {
            get
            {
                // Plain prompt with no slots; it does not say which of the return amounts are
                // missing.
                return LanguageService.IsArmenian ? "Անհրաժեշտ է նշել վերադարձվող գումարները" :
                    LanguageService.IsRussian ? "Укажите сумму возврата оплаты" :
                    "You need to fill returned amounts";
            }
        }

        /// <summary>
        /// "Номер чека продажи не введен. Осуществить возврат без основания?"
        /// </summary>
        public static string ReturnWithoutBase
        {
            get
            {
                // Phrased as a question in every language, so it reads as a yes/no prompt rather
                // than a plain error. The Armenian text marks the question on the verb "կատարե՞լ",
                // as Armenian spelling does.
                return LanguageService.IsArmenian ? "Վաճառքի կտրոնի համար նշված չէ, կատարե՞լ վերադարձը առանց հիմքի" :
                    LanguageService.IsRussian ? "Номер чека продажи не введен. Осуществить возврат без основания?" :
                    "Sale's bill number is not specified, register return without base?";
            }
        }
        #endregion
	}
}
