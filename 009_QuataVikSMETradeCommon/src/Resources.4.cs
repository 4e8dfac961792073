/*
 * Supplies localized interface text as static read-only string properties, one per caption or
 * message. Each getter reads the language flags of LanguageService on every call, testing Armenian
 * first, then Russian, and falls back to English. Because nothing is cached, a language switch
 * shows up on the next read. Most strings are plain labels, confirmation questions or titles of
 * integrity-check steps. Some are composite-format templates with indexed placeholders such as
 * {0}, and callers must supply matching arguments before showing them.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
	public static partial class Resources
	{
		/// <summary>
		/// Every property below repeats this getter shape: a chain of early returns, so only the
		/// order of the tests decides the result. If both flags were true, the Armenian text would
		/// win, and any language not tested falls through to the English literal.
		/// </summary>
		public static string CashInOpTypeRevenueInput
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գումարի մուտքագրում այլ դրամարկղից";
				if (LanguageService.IsRussian)
					return "Розничная выручка";
				// The last return has no condition, so it is the default for every language other
				// than Armenian and Russian. Each getter in the class ends this way and always
				// returns a non-null literal.
				return "Retail revenue input";
			}
		}
		/// <summary>
		/// A short column-style caption; the Armenian variant is abbreviated with a period, so
		/// edits should keep all three versions similarly compact.
		/// </summary>
		public static string OpType
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գործ. տեսակ";
				if (LanguageService.IsRussian)
					return "Вид операции";
				return "Operation type";
			}
		}
		/// <summary>
		/// Names the desk money leaves from; it is plain text with no placeholders, like the
		/// operation-type captions that follow.
		/// </summary>
		public static string CashOutDesk
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ելքի դրամարկղ";
				if (LanguageService.IsRussian)
					return "Из кассы";
				return "Output cash desk";
			}
		}
		/// <summary>
		/// One of the cash-out operation-type captions, each naming a destination: here another
		/// desk, then a partner, then a bank account. None of them take format arguments.
		/// </summary>
		public static string CashOutOpTypeAmountOutput
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գումարի ելք դեպի այլ դրամարկղ";
				if (LanguageService.IsRussian)
					return "Выдача денежных средств в розницу";
				return "Cash out to retail point";
			}
		}
		public static string OpTypeToPartner
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գումարի վճարում գործընկերոջը";
				if (LanguageService.IsRussian)
					return "Оплата поставщику";
				return "Cash payment to partner";
			}
		}
		public static string OpTypeToSettlAcc
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գումարի ելք դեպի բանկային հաշիվ";
				if (LanguageService.IsRussian)
					return "Передача денежных средств на банковский счет";
				return "Cash output to bank account";
			}
		}
		/// <summary>
		/// The "(F6)" suffix is part of the returned text in all three languages, so the key hint
		/// appears wherever this caption is used.
		/// </summary>
		public static string CashPayment
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կանխիկ (F6)";
				else if (LanguageService.IsRussian)
					return "Наличные (F6)";
				return "By cash (F6)";
			}
		}
		/// <summary>
		/// Same payment word as CashPayment without the key hint. For example, in English "By cash
		/// (F6)" there becomes just "Cash" here.
		/// </summary>
		public static string CashPaymentForPrint
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կանխիկ";
				else if (LanguageService.IsRussian)
					return "Наличные";
				return "Cash";
			}
		}
		/// <summary>
		/// The Armenian and Russian forms are truncated with a period, while English returns the
		/// full word "Cash", the same text CashPaymentForPrint gives in English.
		/// </summary>
		public static string CashShort
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կանխ․";
				if (LanguageService.IsRussian)
					return "Налич.";
				return "Cash";
			}
		}
		public static string CategorizationCriteria
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դասակարգման ցուցանիշ";
				if (LanguageService.IsRussian)
					return "Показатель классификации";
				return "Classification criteria";
			}
		}
		public static string Category
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դաս";
				if (LanguageService.IsRussian)
					return "Классификация";
				return "Category";
			}
		}
		/// <summary>
		/// Plain error caption with no placeholders, so it can be displayed directly without a
		/// formatting call.
		/// </summary>
		public static string CBInvalidDocPasses
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սխալ փաստաթուղթ";
				if (LanguageService.IsRussian)
					return "Неверный документ";
				return "Wrong document";
			}
		}
		/// <summary>
		/// The three actualness-date strings give a command title, a completion message and a
		/// progress title. English renders the term as "reliability date", the same wording
		/// CheckReportActualnessDate uses further down.
		/// </summary>
		public static string ChangeActualnessDate
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տեղափոխել հավաստիության ամսաթիվը";
				if (LanguageService.IsRussian)
					return "Управление датой актуальности";
				return "Transfer reliability date";
			}
		}
		public static string ChangeActualnessDateSucc
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հավաստիության ամսաթվի տեղափոխումը ավարտվեց բարեհաջող";
				if (LanguageService.IsRussian)
					return "Перенос даты актуальности прошел успешно!";
				return "Reliability date transfer completed successfully";
			}
		}
		public static string ChangingActualnessDate
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հավաստիության տեղափոխում";
				if (LanguageService.IsRussian)
					return "Перенос даты актуальности";
				return "Reliability date change";
			}
		}
		/// <summary>
		/// Title and failure text for the same RowID adjustment. "RowID" stays untranslated in
		/// every language because it names a column literally.
		/// </summary>
		public static string ChangeMTDecomplectationRowID
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապակոմպլեկտավորում փաստաթղթերի RowID սյան արժեքների կարգավորում";
				if (LanguageService.IsRussian)
					return "Регулировка значений колонки RowID документа Декомплектации";
				return "Reverse kitting document RowID column value configuration";
			}
		}
		public static string ChangeMTDecomplectationRowIDError
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Չհաջողվեց կարգավորել Ապակոմպլեկտավորում փաստաթղթերի RowID սյան արժեքները";
				if (LanguageService.IsRussian)
					return "Не удалось отрегулировать значения колонки RowID документа Декомплектации";
				return "Failed to configure values of RowID column in Reverse kitting document.";
			}
		}
		public static string ChangeNewPrices
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ձևավորել նոր գները";
				if (LanguageService.IsRussian)
					return "Сформировать новые цены";
				return "Form new prices";
			}
		}
		/// <summary>
		/// A yes/no question. In the Armenian text the question mark sits inside the verb instead
		/// of at the end, so it must not be re-punctuated or trimmed like ordinary trailing
		/// punctuation.
		/// </summary>
		public static string ChangeStorageValues
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փոխե՞լ պահեստ դաշտի արժեքները";
				if (LanguageService.IsRussian)
					return "Заменить значения в колонке Склад?";
				return "Change values in Storage column?";
			}
		}
		/// <summary>
		/// Progress captions naming the MTHI table and one of its columns (RowID here, Trans next)
		/// verbatim inside the localized sentences.
		/// </summary>
		public static string ChangingMTHIRowIDs
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փոփոխվում են MTHI աղյուսակի RowID սյան արժեքները";
				if (LanguageService.IsRussian)
					return "Идет процесс изменения значений колонки RowID таблицы MTHI";
				return "ChangingMTHIRowIDs";
			}
		}
		public static string ChangingMTHITrans
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փոփոխվում են MTHI աղյուսակի Trans սյան արժեքները";
				if (LanguageService.IsRussian)
					return "Идет процесс изменения значений колонки Trans таблицы MTHI";
				return "ChangingMTHITrans";
			}
		}
		/// <summary>
		/// The English literal embeds escaped double quotes, so the document name appears in
		/// quotation marks in the displayed text.
		/// </summary>
		public static string ChangingMTOverheadExpDocsBaseISN
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փոփոխվում են ՀԾԲ փաստաթղթերի հիմք փաստաթղթերը";
				if (LanguageService.IsRussian)
					return "Идет процесс изменения документов оснований для документа Распределение доп. расходов";
				return "Changing base documents of \"Allocation of overhead expenses\" documents";
			}
		}
		/// <summary>
		/// Label for a numeric setting; the row count itself is not part of the string and is shown
		/// by whatever control holds the value.
		/// </summary>
		public static string ChartRowCount
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դիագրամում ցուցադրվող տողերի թիվը";
				if (LanguageService.IsRussian)
					return "Количество строк, показанных в диаграмме";
				return "Number of rows in the chart";
			}
		}
		/// <summary>
		/// In the Armenian and Russian texts "Check" is the word for a sales receipt, the same
		/// sense CheckPrinter below uses.
		/// </summary>
		public static string Check
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կտրոն";
				else if (LanguageService.IsRussian) return "Чек";
				return "Check";
			}
		}
		/// <summary>
		/// Starts a run of Check...Integrity titles. Each names one directory, register or journal
		/// whose consistency is verified, and none take format arguments.
		/// </summary>
		public static string CheckAccRestIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաշիվների մնացորդների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности реестра Остатки (Партнеры, Касса, Банк)";
				return "Account's balance integrity checking";
			}
		}
		public static string CheckConnection
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կապի ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка соединения";
				return "Check connection";
			}
		}
		public static string CheckContractsIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պայմանագրերի ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности подчиненного справочника Договоры партнеров";
				return "Contracts integrity checking";
			}
		}
		public static string CheckCurrExchangeIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Արտարժույթի փոխարժեքների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Курсы валют";
				return "Currency exchange integrity checking";
			}
		}
		public static string CheckListsIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պահեստի փաստաթղթերի ցուցակների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности Табличных элементов складских документов ";
				return "Integrity checking  of Storage documents lists";
			}
		}
		public static string CheckMaterialIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների և ծառայությունների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Товары и услуги";
				return "Products and services integrity checking";
			}
		}
		public static string CheckMTBarCodesIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների և ծառայությունների գծ. կոդերի ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности штрихкодов товаров и услуг";
				// The English literal ends with a space, and that space is returned as part of the
				// text. Code comparing against or concatenating this value sees it.
				return "Products and services barcodes integrity checking ";
			}
		}
		public static string CheckMTComplectsIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կոմպլեկտների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Комплекты";
				return "Kits' integrity checking";
			}
		}
		public static string CheckMTGroupIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների և ծառայությունների խմբերի ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Группы товаров и услуг";
				return "Products and services groups integrity checking";
			}
		}
		public static string CheckMTQntUnitsIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների և ծառայությունների չափման միավորների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности подчиненного справочника Единицы измерения товаров и услуг";
				return "Products and services units of measures integrity checking";
			}
		}
		public static string CheckPartiesIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Խմբաքանակների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Партии товаров";
				return "Batches integrity check";
			}
		}
		public static string CheckPricesIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности справочника Цены";
				return "Prices integrity checking";
			}
		}
		public static string CheckPrinter
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կտրոնի տպիչ";
				else if (LanguageService.IsRussian)
					return "Чековый принтер";
				return "Check printer";
			}
		}
		/// <summary>
		/// A confirmation question ending in "Continue?", meant to pair with a yes/no prompt. The
		/// Russian variant adds a sentence about reposting documents that the other two do not
		/// have.
		/// </summary>
		public static string CheckReportActualnessDate
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաշվետվությունը կանչված է հավաստիության ամսաթվից ավելի ուշ ամսաթվով: Տվյալները կարող են ճիշտ չլինել: Շարունակե՞լ:";
				else if (LanguageService.IsRussian)
					return "Отчет будет сформирован датой более поздней чем Дата актуальности. Данные отчета могут быть неверными. Возможно, следует перепровести документы. Продолжить?";
				return "Report date is greater than reliability date. Data can be incorrect. Continue?";
			}
		}
		public static string CheckSalesIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Վաճառքների մատյանի ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности журнала Продажи";
				return "Sales journal integrity check";
			}
		}
		public static string CheckStoragesAccessIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պահեստների հասանելիությունների ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности настроек прав доступа справочника Склады";
				return "Integrity checking of storages accessibility";
			}
		}
		public static string CheckTurnOverIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Շրջանառության ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности регистра Обороты";
				return "Turnover integrity checking";
			}
		}
		public static string CheckTurnOverIntegrityMaterial
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների գործողությունների մատյանի ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности реестра Операции (Товары)";
				return "Products operations journal integrity checking";
			}
		}
		public static string CheckTurnOverRetailIntegrityMaterial
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանքների շրջանառության(Մանրածախ) ամբողջականության ստուգում";
				else if (LanguageService.IsRussian)
					return "Проверка целостности регистра Обороты (Товары в рознице)";
				return "Products turnover (Retail) integrity checking";
			}
		}
		/// <summary>
		/// Message telling the operator that a buyer card is already selected and must be cleared
		/// before continuing; no placeholders.
		/// </summary>
		public static string ClearCardInfo
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կա ընտրված գնորդի քարտ, նախ պետք է մաքրել գնորդի քարտը";
				else if (LanguageService.IsRussian)
					return "Карта покупателя указана. Сначала следует очистить введённую карту";
				return "Buyer's card is indicated. You must clear the entered card first.";
			}
		}
		public static string ClientMap
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պատվիրողների քարտեզ";
				else if (LanguageService.IsRussian)
					return "Карта заказчиков";
				return "Clients map";
			}
		}
		/// <summary>
		/// Cash-desk closing caption, distinct from the cashier-shift captions that follow, which
		/// have their own confirmation texts further down.
		/// </summary>
		public static string CloseCashBalance
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դրամարկղի մնացորդի փակում";
				else if (LanguageService.IsRussian)
					return "Закрытие кассового остатка";
				return "Closing cash balance";
			}
		}
		public static string CloseCashierShift
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փակել հերթափոխը";
				else if (LanguageService.IsRussian)
					return "Закрыть смену";
				return "Close cashier shift";
			}
		}
		/// <summary>
		/// The cmd...Enter captions label input modes (bar code, code, name, quantity). The
		/// localized versions are abbreviated with periods, and the English quantity label is
		/// upper-case "QTY".
		/// </summary>
		public static string cmdBarCodeEnter
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գծ.կոդ";
				else if (LanguageService.IsRussian)
					return "Штрихкод";
				return "Bar code";
			}
		}
		public static string cmdCodeEnter
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կոդ";
				else if (LanguageService.IsRussian)
					return "Код";
				return "Code";
			}
		}
		public static string cmdNameEnter
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Անվ.";
				else if (LanguageService.IsRussian)
					return "Наимен.";
				return "Name";
			}
		}
		public static string cmdQtyEnter
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Քան.";
				else if (LanguageService.IsRussian)
					return "Кол.";
				return "QTY";
			}
		}
		public static string ComfirmDiscountCalc
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաստատել զեղչերի հաշվարկը";
				else if (LanguageService.IsRussian)
					return "Подтвердить расчет скидок";
				return "Confirm discounts calculation";
			}
		}
		public static string Command
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հրաման";
				else if (LanguageService.IsRussian)
					return "Команда";
				return "Command";
			}
		}
		public static string Commands
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հրամաններ";
				else if (LanguageService.IsRussian)
					return "Команды";
				return "Commands";
			}
		}
		public static string Commodity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ապրանք";
				else if (LanguageService.IsRussian)
					return "Товар";
				return "Product";
			}
		}
		/// <summary>
		/// The localized texts say "bonus server" where English says "discount server"; the same
		/// pairing appears in the connect strings below.
		/// </summary>
		public static string CompareWithDiscountServer
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Համեմատել Բոնուսային սերվերի հետ";
				else if (LanguageService.IsRussian)
					return "Сравнить с Бонусным сервером";
				return "Compare with Discount Server";
			}
		}
		/// <summary>
		/// Forward kitting caption, the counterpart of the reverse-kitting wording used in the
		/// RowID strings above.
		/// </summary>
		public static string Complection
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կոմպլեկտավորում";
				else if (LanguageService.IsRussian)
					return "Комплектация";
				return "Kitting";
			}
		}
		/// <summary>
		/// The shift confirmations come as a pair, closing here and opening next, with parallel
		/// wording in each language.
		/// </summary>
		public static string ConfirmCashierShiftClosing
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաստատել հերթափոխի փակումը";
				else if (LanguageService.IsRussian)
					return "Подтвердите закрытие смены";
				return "Confirm closing cashier shift";
			}
		}
		public static string ConfirmCashierShiftOpening
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաստատել հերթափոխի բացումը";
				else if (LanguageService.IsRussian)
					return "Подтвердите открытие смены";
				return "Confirm opening cashier shift";
			}
		}
		public static string ConfirmSummChange
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաստատեք գումարի փոփոխությունը";
				else if (LanguageService.IsRussian)
					return "Подтвердите изменение суммы";
				return "Confirm amount change";
			}
		}
		/// <summary>
		/// Title for confirming a user's right to perform an action; English words it as user
		/// eligibility.
		/// </summary>
		public static string ConfirmUser
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Իրավասության հաստատում";
				else if (LanguageService.IsRussian)
					return "Подтверждение права";
				return "Confirm user eligibility";
			}
		}
		public static string Connected
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Միացված է";
				if (LanguageService.IsRussian)
					return "Подключен";
				return "Connected";
			}
		}
		public static string Connection
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Միացում";
				else if (LanguageService.IsRussian)
					return "Подключение";
				return "Connection";
			}
		}
		/// <summary>
		/// {0} receives the database name and sits inside escaped quotes. For example,
		/// string.Format(ConnectionConfirmedWithDB, "Main") in Russian yields: Соединение с базой
		/// данных "Main" установлено.
		/// </summary>
		public static string ConnectionConfirmedWithDB
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կապը \"{0}\" Տվյալների պահոցի հետ բարեհաջող հաստատվեց";
				else if (LanguageService.IsRussian)
					return "Соединение с базой данных \"{0}\" установлено";
				return "Connection to  \"{0}\" database established successfully";
			}
		}
		/// <summary>
		/// The server name is written literally into all three texts; it is not a placeholder and
		/// does not change with any argument.
		/// </summary>
		public static string ConnectTob2bquatavikDiscountServer
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Միանալ b2b.quatavik Բոնուսային սերվերին";
				else if (LanguageService.IsRussian)
					return "Подключиться к b2b.quatavik Бонусному серверу";
				return "Connect to b2b.quatavik discount server";
			}
		}
		/// <summary>
		/// The \r\n sequences split the message into three lines, an introduction and two lines
		/// starting with a dash, so the control that shows it must accept multi-line text.
		/// </summary>
		public static string ConnectTob2bquatavikDiscServInfoMsg
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հնարավորություն քարտով գործարքի ժամանակ.  \r\n-  օնլայն հարցում կատարել սերվերին բոլոր խանութներով վաճառքների և կուտակված բոնուսների  վերաբերյալ, \r\n-  կուտակված կամ օգտագործված բոնուսային միավորները օնլայն գրանցել սերվերում:";
				else if (LanguageService.IsRussian)
					return "Возможность при сделке с картой.  \r\n-  Выполнять онлайн запросы серверу относительно продаж и накопленных бонусов во всех магазинах, \r\n-  Выполнять онлайн регистрацию накопленных или использованных бонусных единиц в сервере.";
				return "During transactions with the card the possibility:\r\n- To perform online requests to the server regarding sales and accumulated bonuses in all stores\r\n- To perform online registration of accumulated or used bonus units in the server";
			}
		}
		/// <summary>
		/// Abbreviated form in Armenian and Russian; English uses the full word, the same pattern
		/// as CashShort.
		/// </summary>
		public static string ContinueShort
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Շարուն.";
				else if (LanguageService.IsRussian)
					return "Продолж.";
				return "Continue";
			}
		}
		public static string ContractCode
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պայմանագրի կոդ";
				else if (LanguageService.IsRussian)
					return "Код договора";
				return "Contract code";
			}
		}
		/// <summary>
		/// {0} is the contract identifier only; the two mismatching currency codes are not passed
		/// in and do not appear in the message.
		/// </summary>
		public static string ContractCurrCodeAndDocCurrCodeIsNotValid
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" պայմանգրի և փաստաթղթի արժույթները չեն համընկնում";
				else if (LanguageService.IsRussian)
					return "Валюты \"{0}\" договора и документа не совпадают";
				return "Currencies of \"{0}\" contract and document are not the same";
			}
		}
		/// <summary>
		/// Placeholders are matched by index, not by position in the sentence: {0} is the partner,
		/// {1} the contract and {2} the currency, even though Russian starts the sentence with {2}.
		/// </summary>
		public static string ContractCurrIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" գործընկերոջ \"{1}\" պայմանագրի \"{2}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից";
				else if (LanguageService.IsRussian)
					return "Валюта \"{2}\" договора \"{1}\" с партнером \"{0}\" отсутствует в справочнике Валюты";
				// Example: with arguments "P1", "C7", "USD" this English text gives: "USD"
				// currency of "C7" Contract by "P1" partner is missing from "Currencies"
				// directory.
				return "\"{2}\" currency of \"{1}\" Contract by \"{0}\" partner is missing from \"Currencies\" directory";
			}
		}
		/// <summary>
		/// This and ContractForUseBonus are fixed messages without arguments, one for bonus
		/// calculation and one for bonus redemption.
		/// </summary>
		public static string ContractForCalcBonus
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Բոնուս հաշվարկելու համար անհրաժեշտ է նշել բոնուսային պայմանագիր";
				else if (LanguageService.IsRussian)
					return "Для расчета бонуса необходимо выбрать бонусный договор";
				return "For calculating bonus, contract with bonus must be selected";
			}
		}
		public static string ContractForUseBonus
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Բոնուսը մարելու համար անհրաժեշտ է նշել բոնուսային պայմանագիր";
				else if (LanguageService.IsRussian)
					return "Для погашения бонуса необходимо выбрать бонусный договор";
				return "For bonus redemption bonus contract should be selected";
			}
		}
		/// <summary>
		/// {0} is the partner and {1} the contract in every language. With ("P", "K1") the Russian
		/// text gives: По договору "K1" партнера "P" записана транзакция.
		/// </summary>
		public static string ContractInUse
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" գործընկերոջ \"{1}\" պայմանագրով գրանցված է գործողություն";
				else if (LanguageService.IsRussian)
					return "По договору \"{1}\" партнера \"{0}\" записана транзакция";
				return "There is registered operation with {0} Partner's \"{1}\" contract";
			}
		}
		/// <summary>
		/// Uses the same argument order as ContractInUse, {0} partner and {1} contract, so both can
		/// be filled from the same pair of values.
		/// </summary>
		public static string ContractInUseGrpRevalList
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" գործընկերոջ \"{1}\" պայմանագրով գրանցված է \"Գործընկերների խմբային վերագնահատում\" փաստաթուղթ";
				else if (LanguageService.IsRussian)
					return "По договору \"{1}\" партнера \"{0}\" зарегистрирован документ Групповая переоценка остатков по партнерам";
				return "There is registered \"Partners group revaluation\" document with {0} partner's \"{1}\"contracts";
			}
		}
		/// <summary>
		/// Again {0} is the partner and {1} the contract code, matching the order of the two
		/// messages above.
		/// </summary>
		public static string ContractIsNotBonusCard
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" գործընկերոջ  \"{1}\" կոդով պայմանագրի վրա բոնուսային քարտ հայտանիշը նշված չէ";
				else if (LanguageService.IsRussian)
					return "На договоре \"{1}\" партнера \"{0}\" не указан значок «Бонусная карта»";
				return "\"Bonus card\" is not selected on \"{0}\" partner \"{1}\" contract";
			}
		}
		public static string ContractLimit
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Պայմանագրի գումարի սահման";
				else if (LanguageService.IsRussian)
					return "Лимит суммы по договору";
				return "Contract amount limit";
			}
		}
		/// <summary>
		/// Takes three arguments: {0} is the partner's internal system number (ISN), {1} the
		/// contract and {2} the currency.
		/// </summary>
		public static string ContractPartnerAbsentIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" ներքին սիստեմային բնութագրիչով գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից, պայմանագիր \"{1}\", արժույթ \"{2}\"";
				else if (LanguageService.IsRussian)
					return "Партнер с внутренним системным идентификатором \"{0}\" отсутствует в справочнике Партнеры, договор \"{1}\", валюта \"{2}\"";
				return "Partner with {0} system number (ISN) is missing from \"Partners\" directory, contract \"{1}\", currency \"{2}\"";
			}
		}
		/// <summary>
		/// Unlike the message above, the ISN is not an argument here: the text itself states the
		/// empty value as -1, so {0} is the contract and {1} the currency.
		/// </summary>
		public static string ContractPartnerEmptyIntegrity
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գործընկերոջ ներքին սիստեմային բնութագրիչը դատարկ է(-1), պայմանագիր \"{0}\" , արժույթ \"{1}\"";
				else if (LanguageService.IsRussian)
					return "Внутренний системный идентификатор партнера пуст (-1), договор \"{0}\", валюта \"{1}\" ";
				return "Partner inner system number (ISN) is missing (-1), contract \"{0}\", currency \"{1}\".";
			}
		}
	}
}
