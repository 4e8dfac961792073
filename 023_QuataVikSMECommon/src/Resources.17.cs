/*
 * Supplies localized interface text as read-only static string properties of the partial Resources
 * class, each one picked from three fixed variants at the moment it is read. Every getter checks
 * LanguageService.IsArmenian first, then LanguageService.IsRussian, and falls back to English when
 * neither is true. English is therefore the default for any other language setting. If both flags
 * were true, Armenian would win. Because the properties are expression-bodied, nothing is cached:
 * a change to the flags shows up on the next read, while a string a caller already holds stays in
 * the old language.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
	/// <summary>
	/// Composite format string with one placeholder, {0}, for the name of the document being
	/// created. If the string is shown without string.Format, the braces appear literally. The
	/// Armenian text ends with the Armenian full stop (։) and the others end with a period, so
	/// punctuation must be kept per variant when editing.
	/// </summary>
	public static string ErrDifferentCurrNotAllowedForDocument => LanguageService.IsArmenian ? "\"{0}\" փաստաթուղթը չի կարող ստեղծվել տարբեր արժույթ ունեցող տողերի հիման վրա։" :
		LanguageService.IsRussian ? "\"{0}\" не может быть создан на основании строк с разными валютами." :
		"\"{0}\" document cannot be created on the basis of lines with different currencies.";

	/// <summary>
	/// Same shape as the currency message above, with partners in place of currencies. All three
	/// variants keep exactly one {0}, so one format call fills whichever language is active.
	/// </summary>
	public static string ErrDifferentPartNotAllowedForDocument => LanguageService.IsArmenian ? "\"{0}\" փաստաթուղթը չի կարող ստեղծվել տարբեր գործընկերներ ունեցող տողերի հիման վրա։" :
		LanguageService.IsRussian ? "\"{0}\" не может быть создан на основании строк с разными партнерами." :
		"\"{0}\" document cannot be created on the basis of lines with different partners.";

	/// <summary>
	/// A one-line version of the same three-way choice. The layout differs from the multi-line
	/// entries, but the order of the checks is the same.
	/// </summary>
	public static string PayOnlyNonCash => LanguageService.IsArmenian ? "Մարումը պետք է կատարել անկանխիկ ձևով" : LanguageService.IsRussian ? "Оплата должна производиться в безналичной форме" : "Non-cash payment must be made";
	public static string CashLimit => LanguageService.IsArmenian ? "Կանխիկի սահմանաչափ" : LanguageService.IsRussian ? "Лимит наличных" : "Cash limit";
	public static string CashLimits => LanguageService.IsArmenian ? "Կանխիկի սահմանաչափեր" : LanguageService.IsRussian ? "Лимиты наличных" : "Cash limits";
	/// <summary>
	/// The amount is fixed text, not a computed or culture-formatted number, so changing the limit
	/// means editing all three variants. The Armenian and Russian texts group digits as 300.000 and
	/// the English text as 300,000, whatever the current culture is.
	/// </summary>
	public static string CashLimitSumm => LanguageService.IsArmenian ? "300.000 դրամ" : LanguageService.IsRussian ? "300.000 драм" : "300,000 AMD";
	public static string NoLimit => LanguageService.IsArmenian ? "Սահմանաչափ չի գործում" : LanguageService.IsRussian ? "Лимит не применяется" : "Without any limit";
	/// <summary>
	/// Reads as a limit value like CashLimitSumm, but states a zero limit where every payment must
	/// be non-cash. The figure is fixed text here as well.
	/// </summary>
	public static string WholeSummNonCash => LanguageService.IsArmenian ? "0 դրամ (բոլոր վճարումները միայն անկանխիկ)" : LanguageService.IsRussian ? "0 драм (все платежи только безналичными)" : "0 AMD (only non-cash payments)";
	public static string ApplicationType => LanguageService.IsArmenian ? "Ծրագրի տեսակ" : LanguageService.IsRussian ? "Тип программы" : "Application type";
	public static string MobileApp => LanguageService.IsArmenian ? "Մոբայլ հավելված" : LanguageService.IsRussian ? "Мобильное приложение" : "Mobile app";
	public static string WebClient => LanguageService.IsArmenian ? "Վեբ կլիենտ" : LanguageService.IsRussian ? "Веб-клиент" : "Web client";
	public static string BasedOnDocExists => LanguageService.IsArmenian ? "Փաստաթղթի հիման վրա ստեղծված է փաստաթուղթ" : LanguageService.IsRussian ? "На основании документа создан документ" : "Another document was created based on the document";
	public static string DiscountNotCalculated => LanguageService.IsArmenian ? "Զեղչի հաշվարկը կատարված չէ" : LanguageService.IsRussian ? "Расчет скидки не сделан" : "Discount is not calculated";
	public static string PaymentByBank => LanguageService.IsArmenian ? "Անկանխիկ մարում" : LanguageService.IsRussian ? "Оплата безналичными" : "Non-cash payment";
	public static string PaymentByCash => LanguageService.IsArmenian ? "Կանխիկ մարում" : LanguageService.IsRussian ? "Оплата наличными" : "In cash";
	public static string PaymentByPrePay => LanguageService.IsArmenian ? "Կանխավճարով մարում" : LanguageService.IsRussian ? "Оплата авансом" : "Prepayment";
	public static string ShowPayments => LanguageService.IsArmenian ? "Ցույց տալ գումարի բացվածքը" : LanguageService.IsRussian ? "Показать оплаты" : "Show payments";
	public static string DoneFromWebServices => LanguageService.IsArmenian ? "Կատարվել է WebSevice-ից" : LanguageService.IsRussian ? "Сделано из WebSevice-а" : "Done from WebSevices";

	/// <summary>
	/// One of the few entries that names a display option rather than a message. Its wording
	/// differs slightly between languages but has no placeholder.
	/// </summary>
	public static string ShowOutSumNegative => LanguageService.IsArmenian ? "Ցույց տալ ելքերի գումարները բացասական" :
		LanguageService.IsRussian ? "Показывать суммы расходов негативными" :
		"Show output amounts as negatives";

	/// <summary>
	/// Ends with a colon (or, in Armenian, its own punctuation sign) and no trailing space. A
	/// caller that appends the export path must supply its own separator.
	/// </summary>
	public static string GroupExportOk => LanguageService.IsArmenian ? "Ֆայլերը բարեհաջող արտահանված են: Ֆայլերի ճանապարհը`" :
		LanguageService.IsRussian ? "Файлы успешно экспортированы. Путь к файлу:" :
		"Files are exported successfully. File path:";

	public static string GroupExport => LanguageService.IsArmenian ? "Արտահանել նշվածները" :
		LanguageService.IsRussian ? "Экспорт отмеченных" :
		"Group export";

	/// <summary>
	/// Label text only. The server version itself is not part of this string and has to be shown
	/// next to it.
	/// </summary>
	public static string SQLServerVersion => LanguageService.IsArmenian ? "SQL Server-ի տարբերակ" :
		LanguageService.IsRussian ? "Версия SQL Server" :
		"SQL Server version";

	/// <summary>
	/// The six EInvoicing labels from here on sort documents into draft, received and submitted.
	/// Each group has an accounting-document variant and an invoice variant, so a new group would
	/// need both to stay symmetric.
	/// </summary>
	public static string EInvoicingDraftAccDocs => LanguageService.IsArmenian ? "Սևագիր հաշիվ վավերագրեր" :
		LanguageService.IsRussian ? "Черновые расчетные документы" :
		"Draft sales accounting documents";

	public static string EInvoicingDraftInvoices => LanguageService.IsArmenian ? "Սևագիր հարկային հաշիվներ" :
		LanguageService.IsRussian ? "Черновые налоговые счета" :
		"Draft sales invoices";

	public static string EInvoicingReceivedAccDocs => LanguageService.IsArmenian ? "Ստացված հաշիվ վավերագրեր" :
		LanguageService.IsRussian ? "Полученные расчетные документы" :
		"Received accounting documents";

	public static string EInvoicingReceivedInvoices => LanguageService.IsArmenian ? "Ստացված հարկային հաշիվներ" :
		LanguageService.IsRussian ? "Полученные налоговые счета" :
		"Received invoices";

	public static string EInvoicingSubmittedAccDocs => LanguageService.IsArmenian ? "Դուրս գրված հաշիվ վավերագրեր" :
		LanguageService.IsRussian ? "Выписанные расчетные документы" :
		"Sales accounting documents";

	public static string EInvoicingSubmittedInvoices => LanguageService.IsArmenian ? "Դուրս գրված հարկային հաշիվներ" :
		LanguageService.IsRussian ? "Выписанные налоговые счета" :
		"Sales invoices";

	public static string AssignAccDocTransportationInvNums => LanguageService.IsArmenian ? "Տեղափոխման փաստաթղթերի սերիա-համարների վերագրում" :
		LanguageService.IsRussian ? "Присвоение серии и номера документов перемещения" :
		"Assignment of transportation documents' series and numbers";

	/// <summary>
	/// The two registry messages differ only in the hive they name, current user or local machine.
	/// Neither has a placeholder, so the failing key path is not part of the text.
	/// </summary>
	public static string ErrorCreatingRegKeyInCurrentUser => LanguageService.IsArmenian ? "Չհաջողվեց ստեղծել ռեեստրի բանալի ընթացիկ օգտագործողի համար" : LanguageService.IsRussian ? "Ошибка при создании ключа реестра для текущего пользователя" : "Error while creating the registry key in current user";
	public static string ErrorCreatingRegKeyInLocalMachine => LanguageService.IsArmenian ? "Չհաջողվեց ստեղծել ռեեստրի բանալի լոկալ մեքենայի համար" : LanguageService.IsRussian ? "Ошибка при создании ключа реестра на локальном компьютере" : "Error while creating the registry key in local machine";
	public static string ImportFiles => LanguageService.IsArmenian ? "Ներմուծման ֆայլեր" : LanguageService.IsRussian ? "Файлы импорта" : "Import files";
	/// <summary>
	/// Placeholder {0} takes the path. It sits inside escaped double quotes, so the formatted
	/// message shows the path in quotes in all three languages.
	/// </summary>
	public static string IncorrectDirectoryPath => LanguageService.IsArmenian ? "\"{0}\" ճանապարհը սխալ է կամ հասանելի չէ" : LanguageService.IsRussian ? "\"{0}\" путь неверен или недоступен" : "\"{0}\" path is incorrect or is not accessible";
	public static string RegisterExcelAddin => LanguageService.IsArmenian ? "Գրանցել Excel-ի Add-in-ները" : LanguageService.IsRussian ? "Зарегистрировать надстройку в Excel" : "Register Excel Add-in";
	/// <summary>
	/// Asks for administrator rights. It has no placeholder and is the same sentence whatever
	/// operation needed those rights.
	/// </summary>
	public static string RunPrilaLoristrator => LanguageService.IsArmenian ? "Անհրաժեշտ է համակարգը գործարկել ադմինիստրատորի իրավասություններով" : LanguageService.IsRussian ? "Необходимо запустить программу от имени администратора" : "It is necessary to run the program as administrator";

	/// <summary>
	/// Multi-line form of the same conditional. The nested ternary is the Russian check and is
	/// reached only when IsArmenian is false.
	/// </summary>
	public static string NameRU => LanguageService.IsArmenian
		? "Անվանում (ռուսերեն)"
		: LanguageService.IsRussian
			? "Наименование (русский)"
			: "Name (russian)";

	public static string ShowRussianNames => LanguageService.IsArmenian
		? "Հաշվային պլանում ցուցադրել ռուսերեն անվանումը"
		: LanguageService.IsRussian
			? "Наименование плана счетов показывать на русском"
			: "Display russian names in chart of accounts";

	public static string PrePayOnlyNonCash => LanguageService.IsArmenian ? "Կանխավճարը պետք է լինի անկանխիկ" : LanguageService.IsRussian ? "Предоплата должна быть безналичной" : "Prepayment must be non-cash";
	public static string CopyAsXMLTemplate => LanguageService.IsArmenian ? "Պատճենել որպես XML ձևանմուշ" : LanguageService.IsRussian ? "Копировать как XML-шаблон" : "Copy as XML Template";
	public static string NoAvailableDBForUser => LanguageService.IsArmenian ? "Օգտագործողը չունի հասանելի տվյալների պահոցներ" : LanguageService.IsRussian ? "У пользователя нет доступных баз данных" : "User has no available database";
	public static string SyncECR => LanguageService.IsArmenian ? "ՀԴՄ Համաժամանակեցում" : LanguageService.IsRussian ? "Синхронизация ККМ" : "ECR synchronization";
	public static string SyncCompleted => LanguageService.IsArmenian ? "Համաժամանակեցումը կատարված է" : LanguageService.IsRussian ? "Синхронизация завершена" : "Synchronization completed";
	/// <summary>
	/// Has no placeholder, so the prepayment and total amounts cannot be inserted into the message
	/// and must be shown separately if needed.
	/// </summary>
	public static string ErrPrePaymentSumField => LanguageService.IsArmenian ? "Կանխավճարի գումարը պետք է փոքր լինի ընդհանուր գումարից" : LanguageService.IsRussian ? "Сумма аванса не должна превосходить итоговую сумму" : "Prepayment amount should be smaller than total amount.";
	public static string TaxAccountWithExcise => LanguageService.IsArmenian ? "Ակցիզային հարկով հարկվող ապրանքների Հ/Հ" : LanguageService.IsRussian ? "Налоговый счет облагаемый акцизным налогом" : "Tax account with excise";
	public static string ExportToTaxProgram => LanguageService.IsArmenian ? "Արտահանում հարկային ծրագիր" : LanguageService.IsRussian ? "Экспорт в налоговую программу" : "Export to tax program";
	public static string EInvCanceled => LanguageService.IsArmenian ? "Չեղարկված" : LanguageService.IsRussian ? "Отменен" : "Cancelled";
	public static string EInvInvalid => LanguageService.IsArmenian ? "Անվավեր" : LanguageService.IsRussian ? "Недействителен" : "Invalid";
	/// <summary>
	/// The EInvType and EInv status labels are plain nouns or phrases with no placeholders. They
	/// can be put side by side in lists without formatting.
	/// </summary>
	public static string EInvTypeLeasing => LanguageService.IsArmenian ? "Լիզինգի Առարկայի Հանձնման-Ընդունման Ակտ" : LanguageService.IsRussian ? "Акт приема-передачи лизинга" : "Act of acceptance and transfer of leasing";
	public static string EInvTypeVatRerutn => LanguageService.IsArmenian ? "ԱԱՀ-ի վերադարձի հաշիվ" : LanguageService.IsRussian ? "Счет возврата НДС" : "VAT return invoice";
	public static string EInvWaitForInvalidAcceptance => LanguageService.IsArmenian ? "Չեղարկման ընթացքում" : LanguageService.IsRussian ? "Во время отмены" : "During cancellation";
	public static string InvFormJoinCaseMng => LanguageService.IsArmenian ? "Համատեղ գործերը վարողի անունից" : LanguageService.IsRussian ? "От имени совместного куратора" : "On behalf of the joint curator";
	public static string InvFormPrincipal => LanguageService.IsArmenian ? "Հանձնարարողի (Պրինցիպալի) անունից" : LanguageService.IsRussian ? "От имени цедента (Принципала)" : "On behalf of the assignor (Principal)";
	/// <summary>
	/// Payment-service names. For most of these, the Russian and English branches return the same
	/// Latin text, so only the Armenian reading differs. The checks still run, but they yield only
	/// two distinct strings.
	/// </summary>
	public static string MobiDram => LanguageService.IsArmenian ? "ՄոբիԴրամ" : LanguageService.IsRussian ? "MobiDram" : "MobiDram";
	/// <summary>
	/// The Russian branch returns the English words "Card Payment", so Russian-language users see
	/// English text here.
	/// </summary>
	public static string CardPayment => LanguageService.IsArmenian ? "Քարտային վճարում" : LanguageService.IsRussian ? "Card Payment" : "Card Payment";
	public static string FastShift => LanguageService.IsArmenian ? "Ֆաստ շիֆթ" : LanguageService.IsRussian ? "Fast Shift" : "Fast Shift";
	public static string StakProcessing => LanguageService.IsArmenian ? "Ստակ պրոցեսինգ" : LanguageService.IsRussian ? "Stak Processing" : "Stak Processing";
	public static string TeamPay => LanguageService.IsArmenian ? "Թիմ փեյ" : LanguageService.IsRussian ? "TeamPay" : "TeamPay";
	public static string AccDocExportEEU => LanguageService.IsArmenian ? "ԵՏՄ արտահանման հաշիվ վավերագիր" : LanguageService.IsRussian ? "Расчетный счет для экспорт в ЕАЭС" : "Accounting document for export to EAEU";
	public static string AccDocGoods => LanguageService.IsArmenian ? "Ապրանքների մատակարարման հաշիվ վավերագիր" : LanguageService.IsRussian ? "Расчетный счет на поставку товаров" : "Accounting document for the supply of goods";
	public static string AccDocServices => LanguageService.IsArmenian ? "Ծառայությունների մատուցման, աշխատանքների կատարման հաշիվ վավերագիր" : LanguageService.IsRussian ? "Расчетный счет за оказания услуг, выполнении работ" : "Accounting document for the provision of services, performance of work";
	public static string AccDocTraceableG => LanguageService.IsArmenian ? "Հետաձգելիության ենթակա ապրանքի տեղափոխության բեռնագիր" : LanguageService.IsRussian ? "Накладная на перемещение товаров подлежащей отсрочки" : "Waybill for goods movement subject to deferral";
	public static string AccDocTransportation => LanguageService.IsArmenian ? "Ապրանքի տեղափոխության բեռնագիր" : LanguageService.IsRussian ? "Накладная на перемещение товаров" : "Waybill for goods movement";
	/// <summary>
	/// Has only two branches and no IsRussian check, so Russian-language users get the English
	/// sentence. Adding a Russian text means adding a nested ternary like the other entries.
	/// </summary>
	public static string AgreeWithTermsAndConditionsSalesManagement => LanguageService.IsArmenian ? "XY-Վաճառքների Կառավարում համակարգն օգտագործելիս Դուք համաձայնվում եք հրապարակային օֆերտայի պայմաններին:" : "By using XY-Sales Management system you agree to terms and conditions of General offer.";

	/// <summary>
	/// The marking labels from here on share the multi-line layout. Each nested ternary runs only
	/// when IsArmenian is false.
	/// </summary>
	public static string Marking => LanguageService.IsArmenian
		? "Դրոշմավորում"
		: LanguageService.IsRussian
			? "Маркировка"
			: "Marking";

	public static string UseMarking => LanguageService.IsArmenian
		? "Ապրանքների դրոշմավորում"
		: LanguageService.IsRussian
			? "Маркировка товаров"
			: "Products marking";

	public static string Add => LanguageService.IsArmenian
		? "Ավելացնել"
		: LanguageService.IsRussian
			? "Добавить"
			: "Add";

	/// <summary>
	/// Complete and InComplete form a pair of status words with matching grammar in each language.
	/// Editing one usually means checking the other.
	/// </summary>
	public static string Complete => LanguageService.IsArmenian
		? "Լրացված է"
		: LanguageService.IsRussian
			? "Полный"
			: "Complete";

	/// <summary>
	/// This is the full-sentence form of the same condition that GreaterThanCountInRow states
	/// briefly. Neither carries a placeholder, so the counts do not appear in the text.
	/// </summary>
	public static string GreaterMarkingListCount => LanguageService.IsArmenian
		? "Դրոշմավորման ցուցակի քանակը մեծ է տողի քանակից"
		: LanguageService.IsRussian
			? "Количество в списке маркировки больше, чем количество в строке"
			: "The marking list count is greater than the quantity in the row";

	public static string GreaterThanCountInRow => LanguageService.IsArmenian
		? "Ավել է տողի քանակից"
		: LanguageService.IsRussian
			? "Больше, чем количество в строке"
			: "Greater than count in row";

	public static string InComplete => LanguageService.IsArmenian
		? "Թերի է"
		: LanguageService.IsRussian
			? "Неполный"
			: "Incomplete";

	public static string Markable => LanguageService.IsArmenian
		? "Դրոշմավորվող"
		: LanguageService.IsRussian
			? "Маркируется"
			: "Markable";

	public static string NeedToFill => LanguageService.IsArmenian
		? "Ենթակա է լրացման"
		: LanguageService.IsRussian
			? "Необходимо заполнить"
			: "Need to fill";

	public static string NotMarkable => LanguageService.IsArmenian
		? "Ենթակա չէ դրոշմավորման"
		: LanguageService.IsRussian
			? "Не подлежит маркировке"
			: "Not subject to marking";

	public static string ValueIsInList => LanguageService.IsArmenian
		? "Արժեքը առկա է ցուցակում"
		: LanguageService.IsRussian
			? "Значение присутствует в списке"
			: "Value is in the list";

	/// <summary>
	/// Two sentences in each variant: the first reports the excess, the second announces that the
	/// item quantity will be updated. The text describes a follow-up action as well as the problem.
	/// </summary>
	public static string CodesCountExceedsItemsQuantity => LanguageService.IsArmenian
		? "Մուտքագրված կոդերի քանակը գերազանցում է փաստաթղթի ապրանքի քանակը: Ապրանքի քանակը կթարմացվի:"
		: LanguageService.IsRussian
			? "Количество введенных кодов превышает количество товара в в документе. Количество товаров будет обновлено."
			: "The number of entered codes exceeds the quantity of items in the document. The product quantity will be updated.";

	/// <summary>
	/// Three placeholders with the custom format #,##0, which rounds to a whole number and adds
	/// group separators from the current culture. For example, string.Format with 1500, 500 and
	/// 2000 under a comma-grouping culture gives "Entered: 1,500 (Remained: 500) Item Quantity:
	/// 2,000". A value of 2.6 would show as 3. The arguments must be numeric for the format to
	/// apply.
	/// </summary>
	public static string MarkingSelectWindowQuantityInfo => LanguageService.IsArmenian
		? "Մուտքագրված է` {0:#,##0} (Մնացել է` {1:#,##0})  Ապրանքի քանակ` {2:#,##0}"
		: LanguageService.IsRussian
			? "Введено: {0:#,##0} (осталось: {1:#,##0}) Количество товара: {2:#,##0}"
			: "Entered: {0:#,##0} (Remained: {1:#,##0}) Item Quantity: {2:#,##0}";

	public static string ChooseWord => LanguageService.IsArmenian
		? "Ընտրել"
		: LanguageService.IsRussian
			? "Выбрать"
			: "Choose";

	public static string AmountByPriceType => LanguageService.IsArmenian
		? "Գումար ըստ գնի տեսակի"
		: LanguageService.IsRussian
			? "Сумма по типу цены"
			: "Amount by price type";

	public static string PriceByPriceType => LanguageService.IsArmenian
		? "Գին ըստ գնի տեսակի"
		: LanguageService.IsRussian
			? "Цена по типу цены"
			: "Price by price type";

	/// <summary>
	/// Both size labels fix the unit as MB in all three languages. The Russian SizeMB below speaks
	/// of the source file explicitly, while the English says only Size.
	/// </summary>
	public static string CompressedSizeMB => LanguageService.IsArmenian
		? "Սեղմված չափը (MB)"
		: LanguageService.IsRussian
			? "Размер сжатого файла (MB)"
			: "Zipped size (MB)";

	public static string SizeMB => LanguageService.IsArmenian
		? "Չափը (MB)"
		: LanguageService.IsRussian
			? "Размер исходного файла (MB)"
			: "Size (MB)";

	/// <summary>
	/// The ECR settings labels run from here through ECRPrintTestCheck and include addresses,
	/// ports, passwords and models. They are labels only and contain no values.
	/// </summary>
	public static string ECRSettings => LanguageService.IsArmenian
		? "ՀԴՄ-ի կարգավորումներ"
		: LanguageService.IsRussian
			? "Настройки ККМ "
			: "ECR settings";

	/// <summary>
	/// Only the Armenian variant is translated. The Russian and English branches return the same
	/// English text.
	/// </summary>
	public static string ISN => LanguageService.IsArmenian
		? "Սիստեմային համար (ISN)"
		: LanguageService.IsRussian
			? "System number (ISN)"
			: "System number (ISN)";

	public static string MarkableFrom => LanguageService.IsArmenian
		? "Դրոշմավորվող է սկսած"
		: LanguageService.IsRussian
			? "Маркируется от"
			: "Markable from";

	public static string ECRIPAddress => LanguageService.IsArmenian
		? "ՀԴՄ IP հասցե"
		: LanguageService.IsRussian
			? "IP-адрес ККМ"
			: "ECR IP Address";

	/// <summary>
	/// The Russian text is abbreviated with a period ("соед."), and ECRCompIP below abbreviates in
	/// all three languages. Abbreviations should be kept consistent per variant when editing.
	/// </summary>
	public static string ECRCheckConnection => LanguageService.IsArmenian
		? "Ստուգել կապը"
		: LanguageService.IsRussian
			? "Проверка соед."
			: "Check connection";

	public static string ECRCompIP => LanguageService.IsArmenian
		? "Ավտ․ համակարգի IP հասցե"
		: LanguageService.IsRussian
			? "IP-адрес торгов. системы"
			: "IP address of aut. system";

	public static string ECRDep => LanguageService.IsArmenian
		? "ՀԴՄ բաժին"
		: LanguageService.IsRussian
			? "Секция ККМ"
			: "ECR department";

	public static string ECRMode => LanguageService.IsArmenian
		? "ՀԴՄ-ի մոդել"
		: LanguageService.IsRussian
			? "Модель ККМ"
			: "ECR model";

	/// <summary>
	/// Each ECRModel entry returns the same model name in all three branches, so the language
	/// checks do not change its result. The name is the whole text.
	/// </summary>
	public static string ECRModelAISINO => LanguageService.IsArmenian
		? "Aisino A90"
		: LanguageService.IsRussian
			? "Aisino A90"
			: "Aisino A90";

	public static string ECRModelCASTLES => LanguageService.IsArmenian
		? "CASTLES Vega 3000"
		: LanguageService.IsRussian
			? "CASTLES Vega 3000"
			: "CASTLES Vega 3000";

	public static string ECRModelINGENICO => LanguageService.IsArmenian
		? "Ingenico Move/3500"
		: LanguageService.IsRussian
			? "Ingenico Move/3500"
			: "Ingenico Move/3500";

	public static string ECRModelMITAC => LanguageService.IsArmenian
		? "MITAC MF2351"
		: LanguageService.IsRussian
			? "MITAC MF2351"
			: "MITAC MF2351";

	public static string ECRModelNEWLAND => LanguageService.IsArmenian
		? "Newland SP930"
		: LanguageService.IsRussian
			? "Newland SP930"
			: "Newland SP930";

	public static string ECRModelPAX => LanguageService.IsArmenian
		? "PAX S900"
		: LanguageService.IsRussian
			? "PAX S900"
			: "PAX S900";

	public static string ECRModelPAYMOB => LanguageService.IsArmenian
		? "PAYMOB A90"
		: LanguageService.IsRussian
			? "PAYMOB A90"
			: "PAYMOB A90";

	/// <summary>
	/// ECROperatorPass and ECRPassword are distinct labels, one for the operator and one for the
	/// device. Both are plain captions without placeholders.
	/// </summary>
	public static string ECROperatorPass => LanguageService.IsArmenian
		? "ՀԴՄ օպերատորի գաղտնաբառ"
		: LanguageService.IsRussian
			? "Пароль оператора ККМ"
			: "ECR operator password";

	public static string ECRPassword => LanguageService.IsArmenian
		? "ՀԴՄ գաղտնաբառ"
		: LanguageService.IsRussian
			? "Пароль ККМ"
			: "ECR password";

	public static string ECRPort => LanguageService.IsArmenian
		? "ՀԴՄ պորտ"
		: LanguageService.IsRussian
			? "Порт ККМ"
			: "ECR port";

	public static string ECRPrintTestCheck => LanguageService.IsArmenian
		? "Տպել փորձնական ՀԴՄ կտրոն"
		: LanguageService.IsRussian
			? "Распечатать тестовый чек ККМ"
			: "Print a test ECR check";

	/// <summary>
	/// Describes the cloud-version support group in words. It has no link or placeholder, so any
	/// contact target must come from elsewhere.
	/// </summary>
	public static string TextForTelegramSupport => LanguageService.IsArmenian
		? "Ամպային տարբերակի տեխ. սպասարկման խումբ"
		: LanguageService.IsRussian
			? "Группа для тех. поддержки облачной версии"
			: "Group for cloud version technical support";

	public static string RemoteConnectionSupport => LanguageService.IsArmenian
		? "Հեռահար միացում համակարգչին աջակցության համար"
		: LanguageService.IsRussian
			? "Дистанционное подключение к компьютеру для поддержки"
			: "Remote connection to a computer for support";

	public static string Support => LanguageService.IsArmenian
		? "Սպասարկում"
		: LanguageService.IsRussian
			? "Поддержка"
			: "Support";

	/// <summary>
	/// Placeholder {0} takes the barcode. It falls at a different position in each language: at the
	/// start in Armenian and English, and after "штрихкодом" in Russian. For that reason, fill it
	/// with a format call rather than string concatenation.
	/// </summary>
	public static string ProductWithBarCodeDoesNotExist => LanguageService.IsArmenian
		? "\"{0}\" գծիկավոր կոդով ապրանք չի հայտնաբերվել"
		: LanguageService.IsRussian
			? "Товар со штрихкодом \"{0}\" не найден."
			: "No product found with barcode \"{0}\"";

	/// <summary>
	/// A past-tense status word without terminal punctuation or a placeholder, like Complete and
	/// InComplete above.
	/// </summary>
	public static string Restored => LanguageService.IsArmenian
		? "Վերականգնվել է"
		: LanguageService.IsRussian
			? "Восстановлено"
			: "Restored";
}
