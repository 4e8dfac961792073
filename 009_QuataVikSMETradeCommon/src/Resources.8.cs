/*
 * Supplies the localized labels, captions and error texts used by the trade, stock, pricing and
 * sales-integrity screens, each as a static string property of a partial class. Every getter asks
 * LanguageService which language is active at the moment of the read. It tests Armenian first,
 * then Russian, and returns the English text when neither flag is set. Many texts contain
 * composite-format items from {0} up to {4}, which callers fill by formatting. Values bind by item
 * index, not by where an item sits in the sentence, so one translation may place {3} before {2}
 * and still take the same argument list.
 */
namespace QuataVik.SME.Trade.Common
{
	public static partial class Resources
	{
		/// <summary>
		/// Takes four arguments: {0} the document, {1} the product code, {2} the row count from
		/// products turnover and {3} the row count from the sales journal. For example, ("S-12",
		/// "P01", 5, 4) in English gives: Rows count mismatch of product with "P01" code of S-12
		/// document in Products turnover(5) and Sales journal (4).
		/// </summary>
		public static string MTHISalesIntegrityCountErr
		{
			// Because the Armenian test comes first, Armenian wins if both language flags are ever
			// true at once. The flags are read on every access, so a value stored by a caller
			// keeps the old language after a switch.
			get
			{
				// Each doubled quote inside a verbatim literal yields one quote character, so the
				// document and product code appear quoted in the output.
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի տողերի քանակի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
				// The Russian sentence names {3} before {2}. Composite formatting binds by index,
				// so the same four arguments produce the right figures here too.
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружено расхождение между количеством строк журнала продаж (кол. строк - {3}) и журнала операций (кол. строк - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Rows count mismatch of product with ""{1}"" code of {0} document in Products turnover({2}) and Sales journal ({3})";
			}
		}

		/// <summary>
		/// Uses the same four-argument layout as the row-count text, with {2} and {3} holding the
		/// foreign-currency totals. The number formatting of those totals is decided at the call,
		/// since the text only places them.
		/// </summary>
		public static string MTHISalesIntegrityCurSummErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր արժույթով գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружена разница между итоговыми суммами журнала продаж (вал. сумма - {3}) и журнала операций (вал. сумма - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Total amount in foreign currency mismatch of product with ""{1}"" code of {0} document in Products turnover({2}) and Sales journal ({3})";
			}
		}

		/// <summary>
		/// Same argument order as the other sales-integrity mismatch texts, with {2} and {3}
		/// holding total quantities. Switching between these texts therefore needs no change to the
		/// argument list.
		/// </summary>
		public static string MTHISalesIntegrityQtyErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր քանակի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружена разница между общим количеством в журнале продаж (кол. - {3}) и в журнале операций (кол. - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Total quantity mismatch of product with ""{1}"" code of {0} document in Products turnover({2}) and Sales journal ({3})";
			}
		}

		/// <summary>
		/// Same layout, with {2} and {3} holding the total amounts compared between products
		/// turnover and the sales journal.
		/// </summary>
		public static string MTHISalesIntegritySummErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружена разница между итоговыми суммами журнала продаж (сумма в ларах - {3}) и журнала операций (сумма в ларах - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Total amount mismatch of product with ""{1}"" code of {0} document in Products turnover({2}) and Sales journal ({3})";
			}
		}

		/// <summary>
		/// Same four-argument layout as the amount text, with {2} and {3} holding the VAT totals of
		/// the two journals.
		/// </summary>
		public static string MTHISalesIntegritySummVATErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր ԱԱՀ-ի գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружена разница между итоговыми суммами НДС журнала продаж (сумма НДС - {3}) и журнала операций (сумма НДС - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Total VAT amount mismatch of product with ""{1}"" code of {0} document in Products turnover({2}) and Sales journal ({3})";
			}
		}

		/// <summary>
		/// Has no format items, so it can be shown directly. If it is passed through formatting, no
		/// arguments are needed, and any extra ones are ignored.
		/// </summary>
		public static string MTHotKeysMustDiffer
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Տարբեր տողեր չեն կարող ունենալ նույն արագ հասանելիության ստեղնը";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Разные строки не могут иметь одинаковые клавиши быстрого доступа";
				return @"Different rows cannot have same hot keys";
			}
		}

		/// <summary>
		/// Short direction label with no format items. It pairs with MTOut below, which holds the
		/// opposite direction.
		/// </summary>
		public static string MTIn
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Մուտք";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Приход";
				return @"Input";
			}
		}

		/// <summary>
		/// Plain caption for the product input operation, with no format items.
		/// </summary>
		public static string MTIncome
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքի մուտք";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Оприходование товаров";
				return @"Product's input";
			}
		}

		/// <summary>
		/// Column caption without format items. Only the Armenian and Russian texts name the
		/// national currency; the English one gives just the amount.
		/// </summary>
		public static string MTIncomeSumm
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"ՊՄՕ գումար դրամով";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Сумма поступления в драмах";
				return @"Input order amount";
			}
		}

		/// <summary>
		/// Caption for the purchasing-type field, returned as is with no arguments.
		/// </summary>
		public static string MTIncomeType
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"ՆԱ-ի ձեռք բերման տեսակ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Вид приобретения ТМЦ";
				return @"Product's purchasing type";
			}
		}

		/// <summary>
		/// Plain list caption. As with every property here, English is the fallback when neither
		/// language flag is set.
		/// </summary>
		public static string MTLIST
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների ցուցակ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Список товаров";
				return @"Products list";
			}
		}

		/// <summary>
		/// Title text for the sales journal integrity check, with no format items.
		/// </summary>
		public static string MTListSalesIntegrity
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Վաճառքների մատյանի և վաճառքի փաստաթղթերի անվանացուցակների ամբողջականության ստուգում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Проверка целостности реестра Продаж и Табличных элементов документов по продажам";
				return @"Sales journal and sales documents lists integrity checking";
			}
		}

		/// <summary>
		/// Takes two arguments: {0} the document and {1} the product code whose row was not found
		/// in the sales journal. Formatting it with fewer than two arguments throws a
		/// FormatException.
		/// </summary>
		public static string MTListsSalesIntegrityBaseErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի անվանացուցակի ""{1}"" կոդով ապրանքի տողը բացակայում է վաճառքների մատյանից";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Запись товара с кодом ""{1}"" из документа ""{0}"" отсутствует в Журнале продаж";
				return @"Product's row with the ""{1}"" code  in {0} Documents' item list is missing from Sales journal";
			}
		}

		/// <summary>
		/// Takes four arguments. {2} and {3} are the two compared figures, from the document item
		/// list and from the sales journal, placed in that order in the English text.
		/// </summary>
		public static string MTListsSalesIntegritySummErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն ""{1}"" փաստաթղթի անվանացուցակում ({2}) և վաճառքների մատյանում ({3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружено расхождение между количеством строк журнала продаж (кол. строк - {3}) и списка документа (кол. строк - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"Total amount mismatch of product with ""{0}"" code in ""{1}"" documents items list ({2}) and Sales journal  ({3})";
			}
		}

		/// <summary>
		/// Caption for the movement of products between storages, with no format items.
		/// </summary>
		public static string MTMove
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների տեղաշարժ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Перемещение товаров";
				return @"Products movement";
			}
		}

		/// <summary>
		/// Validation text for a movement whose input and output storages are the same. It has no
		/// format items.
		/// </summary>
		public static string MTMoveErrSameStorages
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Մուտքի և ելքի պահեստները պետք է տարբեր լինեն";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Приходные и расходные склады должны быть разными";
				return @"Input and output storages should differ";
			}
		}

		/// <summary>
		/// Message for a storage that already has product movement. No arguments are needed.
		/// </summary>
		public static string MTMoveExists
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Տվյալ պահեստով գոյություն ունի ապրանքների շարժ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"По данному складу существует движение товаров";
				return @"Products movement exists by given storage.";
			}
		}

		/// <summary>
		/// Caption for a movement order document, returned without formatting.
		/// </summary>
		public static string MTMoveOrder
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների տեղաշարժի պատվեր";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Заказ на перемещение товаров";
				return @"Products movement order";
			}
		}

		/// <summary>
		/// Takes three arguments: {0} the date, {1} the document and {2} the product. The Russian
		/// text refers only to {0} and {1}, and composite formatting ignores surplus arguments, so
		/// the same three-argument call works in every language. The English sentence puts {2}
		/// first, which changes nothing because binding is by index.
		/// </summary>
		public static string MTNewAndOldCostsAreEqual
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" ամսաթվով և ""{1}"" փաստաթղթով մուտքագրված ""{2}"" ապրանքների հաշվառման և նոր գները նույնն են";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Для товара с приходом по дате ""{0}"" и с документом ""{1}"" учетная и новая цена одинаковы";
				return @"""{2}"" product', entered with ""{1}"" document on {0} date, current and new prices are the same";
			}
		}

		/// <summary>
		/// Takes one argument, the product in {0}. It is the shorter form of the price-equality
		/// text above, without a date or document.
		/// </summary>
		public static string MTNewAndOldCostsAreEqualForAvg
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" ապրանքի հաշվառման և նոր գները նույնն են";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Учетная и новая цена товара ""{0}"" одинаковы";
				return @"Current and new prices are the same for ""{0}"" product";
			}
		}

		/// <summary>
		/// Plain caption for products operations, with no format items.
		/// </summary>
		public static string MTOperations
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողություններ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров";
				return @"Products operations";
			}
		}

		/// <summary>
		/// Two arguments around a dash, {0} the start and {1} the end of a range, placed after the
		/// journal title. For example, ("A", "B") in English gives: Products operations journal  A
		/// - B.
		/// </summary>
		public static string MTOperationsBetween
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողությունների մատյան {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров {0} - {1}";
				return @"Products operations journal  {0} - {1}";
			}
		}

		/// <summary>
		/// The same title without the range, returned as is. The Russian text matches MTOperations.
		/// </summary>
		public static string MTOperationsJournal
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողությունների մատյան";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров";
				return @"Products operations journal";
			}
		}

		/// <summary>
		/// Retail variant of the operations caption, with no format items.
		/// </summary>
		public static string MTOperationsRetail
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողություններ (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров (Розница)";
				return @"Products operations (Retail)";
			}
		}

		/// <summary>
		/// Two arguments, {0} and {1}, joined by a dash after the price caption.
		/// </summary>
		public static string MTOrServicePrices
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքի կամ ծառայության գին {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Цена на товар или услугу {0} - {1}";
				return @"Products and services price {0} - {1}";
			}
		}

		/// <summary>
		/// Counterpart of MTIn for the opposite direction, with no format items.
		/// </summary>
		public static string MTOut
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ելք";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Расход";
				return @"Output";
			}
		}

		/// <summary>
		/// Takes two arguments: {0} the date and {1} the number of the overhead expense document
		/// whose base document is empty. The Russian and English sentences name {1} before {0}, and
		/// binding by index keeps the values correct.
		/// </summary>
		public static string MTOverheadExpBaseEmpty
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" ամսաթվով ""{1}"" համարով hավելյալ ծախսերի բաշխման հիմք փաստաթուղթը լրացված չէ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Документ основания для распределения доп. расходов с номером ""{1}"" на дату ""{0}"" не заполнен";
				return @"The base document for ""{1}"" overhead expenses on ""{0}"" is not selected";
			}
		}

		/// <summary>
		/// Validation text for an allocation document dated before its base document. It has no
		/// format items.
		/// </summary>
		public static string MTOvExpDateValidate
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Հավելյալ ծախսերի բաշխման փաստաթղթի ամսաթիվը պետք է փոքր չլինի հիմք փաստաթղթի ամսաթվից";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Дата документа Распределение дополнительных расходов не может быть меньше даты документа основания.";
				return @"The date of Overhead expenses' allocation document cannot be less than the date of the base document";
			}
		}

		/// <summary>
		/// Takes four arguments: {0} and {1} joined by a dash, then {2} and {3} inside parentheses.
		/// Calling it with fewer than four arguments throws a FormatException when it is formatted.
		/// </summary>
		public static string MTPrices
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքի գներ {0} - {1} ({2} - {3})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Цены товара {0} - {1} ({2} - {3})";
				return @"Product's prices {0} - {1} ({2} - {3})";
			}
		}

		/// <summary>
		/// Needs five arguments, {0} to {4}. {4} is the price type shown after the second pair, so
		/// a call that fills only four values fails to format.
		/// </summary>
		public static string MTPricesByPriceType
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքի գներ {0} - {1} (Ապրանք` {2} - {3}, Գնի տեսակ` {4})";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Цены товара {0} - {1} (Товар- {2} - {3}, Тип цены- {4})";
				return @"Product's prices {0} - {1} (Product {2} - {3}, price type {4})";
			}
		}

		/// <summary>
		/// Two arguments joined by a dash after the price caption.
		/// </summary>
		public static string MTPricesCaption
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքի գին {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Цена товара {0} - {1}";
				return @"Product's price {0} - {1}";
			}
		}

		/// <summary>
		/// Plain caption, with no format items.
		/// </summary>
		public static string MTPropTypes
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Հատկությունների տեսակներ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Типы свойств";
				return @"Properties types";
			}
		}

		/// <summary>
		/// Two arguments after the caption and a comma, written as {0} - {1}.
		/// </summary>
		public static string MTPropValue
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Հատկության արժեք, {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Значение свойства, {0} - {1}";
				return @"Property value, {0} - {1}";
			}
		}

		/// <summary>
		/// Plural caption with no format items. It differs from MTPropValue, which takes arguments.
		/// </summary>
		public static string MTPropValues
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Հատկության արժեքներ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Значения свойства";
				return @"Property values";
			}
		}

		/// <summary>
		/// Takes one argument, the product code in {0}. It is the message for a fractional quantity
		/// entered for a unit that has no fractional part.
		/// </summary>
		public static string MTQntUnitHavntFractionalPart
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" կոդով ապրանքի չափման միավորը չունի կոտորակային մաս";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Единица измерения товара с кодом ""{0}"" не имеет дробной части";
				return @"The U/M of ""{0}"" product has no fractional part";
			}
		}

		/// <summary>
		/// Caption for units of measure of products and services, with no format items.
		/// </summary>
		public static string MTQntUnits
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների և ծառայությունների չ/մ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Единицы измерения товаров и услуг";
				return @"Products and services units of measures";
			}
		}

		/// <summary>
		/// Title text for the quantity integrity check between document lists and the operations
		/// journal.
		/// </summary>
		public static string MTQuantityIntegrityCheck
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Փաստաթղթերի ցուցակների և ապրանքների գործողությունների մատյանի քանակների ամբողջականության ստուգում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Проверка целостности реестра Операций по движению товаров и Табличных элементов документов.";
				return @"Integrity checking of documents lists and products operations journal quantities.";
			}
		}

		/// <summary>
		/// Takes only two arguments, {0} the document and {1} the product code. Unlike the sales
		/// mismatch texts, it carries no compared figures.
		/// </summary>
		public static string MTQuantityIntegrityErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր քանակի անհամապատասխանություն փաստաթղթի ցուցակում և գործողությունների մատյանում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружено расхождение между общим количеством в журнале операций и списка документа. Документ - ""{0}"", товар - ""{1}""";
				return @"{0} document's product with ""{1}"" code total quantity mismatch in documents lists and operations journal.";
			}
		}

		/// <summary>
		/// Report caption for retail balances. MTRepRetailAvailShort below is the shorter caption
		/// for the same report.
		/// </summary>
		public static string MTRepRetailAvail
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների մնացորդներ (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Остатки по товарам (розница)";
				return @"Products balance (Retail)";
			}
		}

		/// <summary>
		/// Shorter caption for the retail availability report, with no format items.
		/// </summary>
		public static string MTRepRetailAvailShort
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Առկայություն (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Остатки (розница)";
				return @"Availability (Retail)";
			}
		}

		/// <summary>
		/// Report caption for the retail operations journal, with no format items.
		/// </summary>
		public static string MTRepRetailOpJournal
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողությունների մատյան (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров (розница)";
				return @"Products operations journal (Retail)";
			}
		}

		/// <summary>
		/// Shorter form of the retail operations journal caption.
		/// </summary>
		public static string MTRepRetailOpJournalShort
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Գործողությունների մատյան (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции (Розница)";
				return @"Operations journal (Retail)";
			}
		}

		/// <summary>
		/// Report caption for retail turnover, with no format items.
		/// </summary>
		public static string MTRepRetailTurn
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների շրջանառություն (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обороты по товарам (розница)";
				return @"Products turnover (Retail) journal";
			}
		}

		/// <summary>
		/// Shorter form of the retail turnover caption.
		/// </summary>
		public static string MTRepRetailTurnShort
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Շրջանառություն (Մանրածախ)";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обороты (Розница)";
				return @"Turnover journal (Retail)";
			}
		}

		/// <summary>
		/// Report caption with no format items.
		/// </summary>
		public static string MTRepSalesAnalysis
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Վաճառքների վերլուծություն";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Анализ продаж";
				return @"Sales analysis";
			}
		}

		/// <summary>
		/// Title text for the retail operations journal integrity check, with no format items.
		/// </summary>
		public static string MTRetailHIIntegrity
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների մանրածախ գործողությունների մատյանի ամբողջականության ստուգում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Проверка целостности журнала Операции по движению товаров в рознице";
				return @"Products retail operations journal integrity checking";
			}
		}

		/// <summary>
		/// Takes two arguments: {0} the document and {1} the product code whose row is missing from
		/// the retail journal.
		/// </summary>
		public static string MTRetailHIIntegrityBaseErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի տողը բացակայում է մանրածախ շրջանառության մատյանից";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружено расхождение между журналом операций (розница) и списка документа. Товар ""{1}"" из документа ""{0}"" отсутствует в журнале операций (розница)";
				return @"In {0} document row with ""{1}"" product's code is missing from retail turnover journal.";
			}
		}

		/// <summary>
		/// Takes four arguments, with {2} and {3} holding the total quantities of the two compared
		/// journals. The Russian text again names {3} before {2}.
		/// </summary>
		public static string MTRetailHIIntegrityQtyErr
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"""{0}"" փաստաթղթի ""{1}"" կոդով ապրանքի ընդհանուր քանակների անհամապատասխանություն ապրանքների շրջանառության ({2}) և մանրածախ շրջանառության ({3}) մատյաններում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обнаружена разница между общим количеством в журнале операций (розница) (кол. - {3}) и в журнале операций (кол. - {2}). Документ - ""{0}"", товар - ""{1}""";
				return @"{0} document's product with ""{1}"" code total quantity mismatch in Products turnover ({2}) and wholesale turnover ({3}) journals.";
			}
		}

		/// <summary>
		/// Retail form of MTOperationsBetween, with the same two range arguments, {0} and {1}.
		/// </summary>
		public static string MTRetailOperationsBetween
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների գործողությունների մատյան(Մանրածախ) {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Операции товаров (розница) {0} - {1}";
				return @"Products operations journal (Retail) {0} - {1}";
			}
		}

		/// <summary>
		/// Takes one argument, the return number in {0}, shown after "N".
		/// </summary>
		public static string MTRetFromCustomerDeferd
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"N {0} վերադարձը հետաձգված է";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Документ возврата N {0} отложен";
				return @"N {0} return is put on hold";
			}
		}

		/// <summary>
		/// Takes one argument in {0}: the point before which the base documents of the listed
		/// returns were created.
		/// </summary>
		public static string MTRetFromCustomerDocumentsCorrection
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Վերադարձ գնորդից փաստաթղթերի կարգավորում, որոնց հիմք փաստաթղթերը {0}-ից առաջ են";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Настройка документов Возврат от покупателя, документы основания которых зарегистрированы до {0}";
				return @"Managing Return from buyer documents, which base documents were created before {0}";
			}
		}

		/// <summary>
		/// Takes one argument in {0}, the same cut-off as in the correction text above.
		/// </summary>
		public static string MTReturnFromCustomerIntegrity
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Մինչև {0}-ը ստեղծված վերադարձ գնորդից փաստաթղթեր, որոնցում նշված է դրամարկղ, բայց կանխիկի գումարը 0 է";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Документы Возврат от покупателя созданные до {0} , в которых указана касса, но сумма наличной оплаты 0.";
				return @"Till {0} there are “Return from customer” documents where cash desk selected, but cash amount is 0";
			}
		}

		/// <summary>
		/// Plain caption. The property name's casing is kept as it stands, and callers must use it
		/// exactly.
		/// </summary>
		public static string MtSales
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Վաճառքներ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Продажи";
				return @"Sales";
			}
		}

		/// <summary>
		/// Option label for all storages, with no format items.
		/// </summary>
		public static string MTTAccByAllStorages
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Բոլոր պահեստներով";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"По всем складам";
				return @"By all storages";
			}
		}

		/// <summary>
		/// Two arguments joined by a dash after the storage label.
		/// </summary>
		public static string MTTAccByTheStorage
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Պահեստ՝ {0} - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Склад: {0} - {1}";
				return @"Storage {0} - {1}";
			}
		}

		/// <summary>
		/// Two arguments: {0} comes first and {1} follows the code label. For example, ("Item",
		/// "P01") in English gives: Item Code- P01.
		/// </summary>
		public static string MTTAccCaptionMaterial
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"{0} Կոդ - {1}";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"{0} Код - {1}";
				return @"{0} Code- {1}";
			}
		}

		/// <summary>
		/// Column caption with no format items.
		/// </summary>
		public static string MTTAccCorObjectName
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Գործընկեր/Պահեստ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Партнер/Склад";
				return @"Partner/Storage";
			}
		}

		/// <summary>
		/// Dialog option label for grouping by the partner or storage column.
		/// </summary>
		public static string MTTAccDlgGroupByCorObj
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Խմբավորել ըստ Գործընկեր/պահեստ սյան";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Группировать по колонке партнер/склад";
				return @"Group by Partner/Storage Column";
			}
		}

		/// <summary>
		/// Dialog option label for showing the end-of-day balance.
		/// </summary>
		public static string MTTAccDlgShowDailyRem
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ցույց տալ մնացորդը օրվա վերջում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Выводить остатки в конце дня";
				return @"Show daily balance";
			}
		}

		/// <summary>
		/// Column caption with no format items.
		/// </summary>
		public static string MTTAccQuantitative
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Քանակ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Количество";
				return @"Quantitative";
			}
		}

		/// <summary>
		/// Two arguments as the start and end of the turnover period.
		/// </summary>
		public static string MTTurnOver
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների շրջանառություն {0} - {1} ժամանակահատվածում";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обороты по товарам за период {0} - {1}";
				return @"Products turnover journal {0} - {1}";
			}
		}

		/// <summary>
		/// Retail form of MTTurnOver, with the same two arguments, {0} and {1}.
		/// </summary>
		public static string MTTurnOverRetail
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Ապրանքների շրջանառություն (Մանրածախ) {0} - {1} ժամանակահատվածում ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Обороты по товарам (Розница) за период {0} - {1}";
				return @"Products retail turnover journal {0} - {1}";
			}
		}

		/// <summary>
		/// Message shown when a buyer's card is already chosen, with no format items.
		/// </summary>
		public static string MustClearPartnerCard
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Գնորդի քարտ արդեն ընտրված է, նախ պետք է այն մաքրել";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Карта покупателя указана. Сначало необходимо очистить данное поле.";
				return @"Buyer's card is already chosen, first it must be removed";
			}
		}

		/// <summary>
		/// Message telling the user to save the document before editing units of measure, with no
		/// format items.
		/// </summary>
		public static string MustStoreGoodDocForEditUnits
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Չափման միավորները փոփոխելու համար անհրաժեշտ է գրանցել այս փաստաթուղթը";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Для изменения единиц измерения необходимо зарегистрировать документ";
				return @"You must save this document to edit the units of measurement";
			}
		}

		/// <summary>
		/// Option label with no format items.
		/// </summary>
		public static string NameInterpretation
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Որպես անվանում վերցնել";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Использовать как название";
				return @"Take as a name";
			}
		}

		/// <summary>
		/// Validation text for a missing server or database name, with no format items.
		/// </summary>
		public static string NameServerOrDBIsNotSpecified
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Սերվերը կամ Տվյալների պահոցը նշված չէ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Не указан Сервер или База данных ";
				return @"Server or Database are not specified";
			}
		}

		/// <summary>
		/// Display name of the national currency, returned without formatting.
		/// </summary>
		public static string NCCName
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Հայկական դրամ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Драм";
				return @"Armenian Dram";
			}
		}

		/// <summary>
		/// Column caption for the sales price in the national currency.
		/// </summary>
		public static string NCCSalePrice
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Վաճառքի գին դրամով";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Цена продажи в драмах";
				return @"Sales price in AMD";
			}
		}

		/// <summary>
		/// Short label for the national-currency-only option, with no format items.
		/// </summary>
		public static string NCOnly
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"ԱԴՄ-ով";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"в драмах";
				return @"In Dram";
			}
		}

		/// <summary>
		/// Full caption for a new barcode. NewBarcodeShort below is its shorter form.
		/// </summary>
		public static string NewBarcode
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Նոր գծիկավոր կոդ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Новый штрихкод";
				return @"New barcode";
			}
		}

		/// <summary>
		/// Shorter form of NewBarcode. Only the Armenian text is abbreviated; the Russian and
		/// English texts match the full caption.
		/// </summary>
		public static string NewBarcodeShort
		{
			get
			{
				if (QuataVik.SME.Common.LanguageService.IsArmenian)
					return @"Նոր գծ. կոդ";
				if (QuataVik.SME.Common.LanguageService.IsRussian)
					return @"Новый штрихкод";
				return @"New barcode";
			}
		}
	}
}
