namespace QuataVik.SME.Trade.Common
{
	using Common = QuataVik.SME.Common;

	public static partial class Resources
	{
		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Second database comment","Комментарий 2-ой БД","Երկրորդ ՏՊ-ի մեկնաբանություն"
		/// </code>
		/// </summary>
		public static string ArchivationSecondDBComment => Common.LanguageService.IsArmenian ? "Երկրորդ ՏՊ-ի մեկնաբանություն" : Common.LanguageService.IsRussian ? "Комментарий 2-ой БД" : "Second database comment";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Second database name","Наименование 2-ой БД","Երկրորդ ՏՊ-ի անվանում"
		/// </code>
		/// </summary>
		public static string ArchivationSecondDBName => Common.LanguageService.IsArmenian ? "Երկրորդ ՏՊ-ի անվանում" : Common.LanguageService.IsRussian ? "Наименование 2-ой БД" : "Second database name";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Archivation start","Начало архивации","Արխիվացման սկիզբ"
		/// </code>
		/// </summary>
		public static string ArchivationStart => Common.LanguageService.IsArmenian ? "Արխիվացման սկիզբ" : Common.LanguageService.IsRussian ? "Начало архивации" : "Archivation start";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Archivation successfully completed","Архивация прошла успешно","Արխիվացումն անցավ բարեհաջող"
		/// </code>
		/// </summary>
		public static string ArchivationSuccessful => Common.LanguageService.IsArmenian ? "Արխիվացումն անցավ բարեհաջող" : Common.LanguageService.IsRussian ? "Архивация прошла успешно" : "Archivation successfully completed";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Closing cash desks, banks and partners balances","Закрытие остатков кассы, банковских счетов и партнеров","Դրամարկղերի, հաշվարկային հաշիվների և գործընկերների մնացորդների փակում"
		/// </code>
		/// </summary>
		public static string ArchivationUpdateAccRestFirstPart => Common.LanguageService.IsArmenian ? "Դրամարկղերի, հաշվարկային հաշիվների և գործընկերների մնացորդների փակում" : Common.LanguageService.IsRussian ? "Закрытие остатков кассы, банковских счетов и партнеров" : "Closing cash desks, banks and partners balances";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Archive","Архивация","Արխիվացում"
		/// </code>
		/// </summary>
		public static string Archive => Common.LanguageService.IsArmenian ? "Արխիվացում" : Common.LanguageService.IsRussian ? "Архивация" : "Archive";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Assign to internal product's code","Создать соответствие с внутренними кодами","Համապատասխանեցնել ներքին ապրանքին"
		/// </code>
		/// </summary>
		public static string AssignMTCode => Common.LanguageService.IsArmenian ? "Համապատասխանեցնել ներքին ապրանքին" : Common.LanguageService.IsRussian ? "Создать соответствие с внутренними кодами" : "Assign to internal product's code";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Assignment of serial numbers","Присвоение серии и номера налоговой ТТН","Սերիա-համարների վերագրում"
		/// </code>
		/// </summary>
		public static string AssignMTMoveInvNums => Common.LanguageService.IsArmenian ? "Սերիա-համարների վերագրում" : Common.LanguageService.IsRussian ? "Присвоение серии и номера налоговой ТТН" : "Assignment of serial numbers";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Assign new barcode","Назначить новый штрихкод","Վերագրել նոր գծիկավոր կոդ"
		/// </code>
		/// </summary>
		public static string AssignNewBarcode => Common.LanguageService.IsArmenian ? "Վերագրել նոր գծիկավոր կոդ" : Common.LanguageService.IsRussian ? "Назначить новый штрихкод" : "Assign new barcode";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "New barcode assignment completed. Number of assigned codes: {0}","Присвоение новых штрихкодов завершена. Количество присвоенных кодов {0}","Նոր գծիկավոր կոդերի վերագրումն ավարտվեց: Վերագրված գծ. կոդերի քանակը` {0}"
		/// </code>
		/// </summary>
		public static string AssignNewBarcodeCompleted => Common.LanguageService.IsArmenian ? "Նոր գծիկավոր կոդերի վերագրումն ավարտվեց: Վերագրված գծ. կոդերի քանակը` {0}" : Common.LanguageService.IsRussian ? "Присвоение новых штрихкодов завершена. Количество присвоенных кодов {0}" : "New barcode assignment completed. Number of assigned codes: {0}";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Online Course - 18 lessons", "Учебный курс - 18 уроков","ՏԵՍԱԴԱՍԸՆԹԱՑ - 18 դաս"
		/// </code>
		/// </summary>
		public static string ASTrade7TrainingLessons => Common.LanguageService.IsArmenian ? "ՏԵՍԱԴԱՍԸՆԹԱՑ - 18 դաս" : Common.LanguageService.IsRussian ? "Учебный курс - 18 уроков" : "Online Course - 18 lessons";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "AS-Trade User","AS-Trade Пользователь","ՀԾ-Առևտուր համակարգի օգտագործող"
		/// </code>
		/// </summary>
		public static string ASTradeUser => Common.LanguageService.IsArmenian ? "ՀԾ-Առևտուր համակարգի օգտագործող" : Common.LanguageService.IsRussian ? "AS-Trade Пользователь" : "AS-Trade User";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property 1 empty, but Property 2 has value", "Значение поля Свойство 2 заполнено, в то время как значение поля Свойство 1 не задано.", "Հատկություն 1 դատարկ է, սակայն հատկություն 2 ունի արժեք"
		/// </code>
		/// </summary>
		public static string Attr1EmptyButAttr2HasValue => Common.LanguageService.IsArmenian ? "Հատկություն 1 դատարկ է, սակայն հատկություն 2 ունի արժեք" : Common.LanguageService.IsRussian ? "Значение поля Свойство 2 заполнено, в то время как значение поля Свойство 1 не задано." : "Property 1 empty, but Property 2 has value";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Types of Property 1 and Property 2 are the same", "Типы свойств 1 и 2 совпадают", "Հատկություն 1-ի և հատկություն 2-ի տեսակները համընկնում են"
		/// </code>
		/// </summary>
		public static string Attr1EqualAttr2 => Common.LanguageService.IsArmenian ? "Հատկություն 1-ի և հատկություն 2-ի տեսակները համընկնում են" : Common.LanguageService.IsRussian ? "Типы свойств 1 и 2 совпадают" : "Types of Property 1 and Property 2 are the same";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property","Свойство","Հատկություն"
		/// </code>
		/// </summary>
		public static string Attribute => Common.LanguageService.IsArmenian ? "Հատկություն" : Common.LanguageService.IsRussian ? "Свойство" : "Property";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property 1", "Свойство 1", "Հատկություն 1"
		/// </code>
		/// </summary>
		public static string Attribute1 => Common.LanguageService.IsArmenian ? "Հատկություն 1" : Common.LanguageService.IsRussian ? "Свойство 1" : "Property 1";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property 2", "Свойство 2", "Հատկություն 2"
		/// </code>
		/// </summary>
		public static string Attribute2 => Common.LanguageService.IsArmenian ? "Հատկություն 2" : Common.LanguageService.IsRussian ? "Свойство 2" : "Property 2";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "{0} property cannot be deleted", "Свойство \"{0}\" нельзя удалить", "\"{0}\" հատկությունը չի կարելի հեռացնել"
		/// </code>
		/// </summary>
		public static string AttributeInMaterials => Common.LanguageService.IsArmenian ? "\"{0}\" հատկությունը չի կարելի հեռացնել" : Common.LanguageService.IsRussian ? "Свойство \"{0}\" нельзя удалить" : "{0} property cannot be deleted";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property type", "Тип свойства", "Հատկության տեսակ"
		/// </code>
		/// </summary>
		public static string AttributeType => Common.LanguageService.IsArmenian ? "Հատկության տեսակ" : Common.LanguageService.IsRussian ? "Тип свойства" : "Property type";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property type 1", "Тип свойства 1", "Հատկության տեսակ 1"
		/// </code>
		/// </summary>
		public static string AttributeType1 => Common.LanguageService.IsArmenian ? "Հատկության տեսակ 1" : Common.LanguageService.IsRussian ? "Тип свойства 1" : "Property type 1";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property type 2", "Тип свойства 2", "Հատկության տեսակ 2"
		/// </code>
		/// </summary>
		public static string AttributeType2 => Common.LanguageService.IsArmenian ? "Հատկության տեսակ 2" : Common.LanguageService.IsRussian ? "Тип свойства 2" : "Property type 2";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Property value", "Значение свойства", "Հատկության արժեք"
		/// </code>
		/// </summary>
		public static string AttributeValue => Common.LanguageService.IsArmenian ? "Հատկության արժեք" : Common.LanguageService.IsRussian ? "Значение свойства" : "Property value";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Form prices by formula","Формировать цены с помощью формулы","Ձևավորել գները բանաձևի միջոցով"
		/// </code>
		/// </summary>
		public static string AutoForming => Common.LanguageService.IsArmenian ? "Ձևավորել գները բանաձևի միջոցով" : Common.LanguageService.IsRussian ? "Формировать цены с помощью формулы" : "Form prices by formula";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Availability and turnover","Остатки и оборот","Առկայություն և շարժ"
		/// </code>
		/// </summary>
		public static string AvailabilityAndTurn => Common.LanguageService.IsArmenian ? "Առկայություն և շարժ" : Common.LanguageService.IsRussian ? "Остатки и оборот" : "Availability and turnover";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Available", "Доступен", "Հասանելի է"
		/// </code>
		/// </summary>
		public static string Available => Common.LanguageService.IsArmenian ? "Հասանելի է" : Common.LanguageService.IsRussian ? "Доступен" : "Available";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Avail. and turn.","Ост. и оборот","Առկ. և շարժ"
		/// </code>
		/// </summary>
		public static string AvailAndTurn => Common.LanguageService.IsArmenian ? "Առկ. և շարժ" : Common.LanguageService.IsRussian ? "Ост. и оборот" : "Avail. and turn.";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Average quantity of rows", "Среднее количество по строке", "Տողերի միջին քանակը"
		/// </code>
		/// </summary>
		public static string AverageQuantityOfRows => Common.LanguageService.IsArmenian ? "Տողերի միջին քանակը" : Common.LanguageService.IsRussian ? "Среднее количество по строке" : "Average quantity of rows";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Average sum of bills","Средняя сумма по чеку","Կտրոնների միջին գումարը"
		/// </code>
		/// </summary>
		public static string AverageSumOfBills => Common.LanguageService.IsArmenian ? "Կտրոնների միջին գումարը" : Common.LanguageService.IsRussian ? "Средняя сумма по чеку" : "Average sum of bills";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Average sum of rows", "Средняя сумма по строке","Տողերի միջին գումարը"
		/// </code>
		/// </summary>
		public static string AverageSumOfRows => Common.LanguageService.IsArmenian ? "Տողերի միջին գումարը" : Common.LanguageService.IsRussian ? "Средняя сумма по строке" : "Average sum of rows ";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Products with average expense method must be revaluated separately.","Товары с средневзвешенным учетом переоцениваются отдельно","Միջին կշռված գնով հաշվառվող ապրանքները վերագնահատվում են առանձին"
		/// </code>
		/// </summary>
		public static string AvgWeigtItemsRevaluatedSeparately => Common.LanguageService.IsArmenian ? "Միջին կշռված գնով հաշվառվող ապրանքները վերագնահատվում են առանձին" : Common.LanguageService.IsRussian ? "Товары с средневзвешенным учетом переоцениваются отдельно" : "Products with average expense method must be revaluated separately.";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Product from b2b.quatavik.am is not found in internal directory","Товар из b2b.quatavik не обнаружен во внутреннем справочнике","Ապրանքը b2b.quatavik հարթակից գտնված չէ ներքին տեղեկատուում"
		/// </code>
		/// </summary>
		public static string b2bProductComparisonMaterialFromB2BNotFound => Common.LanguageService.IsArmenian ? "Ապրանքը b2b.quatavik հարթակից գտնված չէ ներքին տեղեկատուում" : Common.LanguageService.IsRussian ? "Товар из b2b.quatavik не обнаружен во внутреннем справочнике" : "Product from b2b.quatavik.am is not found in internal directory";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Product is not found in b2b.quatavik.am products","Товар не обнаружен в списке товаров на b2b.quatavik","Ապրանքը գտնված չէ b2b.quatavik հարթակի ապրանքների ցուցակում"
		/// </code>
		/// </summary>
		public static string b2bProductComparisonMaterialNotFoundInB2B => Common.LanguageService.IsArmenian ? "Ապրանքը գտնված չէ b2b.quatavik հարթակի ապրանքների ցուցակում" : Common.LanguageService.IsRussian ? "Товар не обнаружен в списке товаров на b2b.quatavik" : "Product is not found in b2b.quatavik.am products";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Service from b2b.quatavik.am is not found in services","Услуга из b2b.quatavik не обнаружена во внутреннем справочнике","Ծառայությունը b2b.quatavik հարթակից գտնված չէ"
		/// </code>
		/// </summary>
		public static string b2bProductComparisonServiceFromB2BNotFound => Common.LanguageService.IsArmenian ? "Ծառայությունը b2b.quatavik հարթակից գտնված չէ" : Common.LanguageService.IsRussian ? "Услуга из b2b.quatavik не обнаружена во внутреннем справочнике" : "Service from b2b.quatavik.am is not found in services";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Service is not found in b2b.quatavik.am services","Услуга не обнаружена в списке услуг на b2b.quatavik","Ծառայությունը գտնված չէ b2b.quatavik հարթակում"
		/// </code>
		/// </summary>
		public static string b2bProductComparisonServiceNotFoundInB2B => Common.LanguageService.IsArmenian ? "Ծառայությունը գտնված չէ b2b.quatavik հարթակում" : Common.LanguageService.IsRussian ? "Услуга не обнаружена в списке услуг на b2b.quatavik" : "Service is not found in b2b.quatavik.am services";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Central DB", "Центральная БД", "Կենտրոնական ՏՊ"
		/// </code>
		/// </summary>
		public static string BackOffice => Common.LanguageService.IsArmenian ? "Կենտրոնական ՏՊ" : Common.LanguageService.IsRussian ? "Центральная БД" : "Central DB";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank","Банк","Բանկ"
		/// </code>
		/// </summary>
		public static string Bank => Common.LanguageService.IsArmenian ? "Բանկ" : Common.LanguageService.IsRussian ? "Банк" : "Bank";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Settlement account repetition in the table" ,"Повтор банковского счета в таблице" ,"Աղյուսակում հաշվարկային հաշվի կրկնություն"
		/// </code>
		/// </summary>
		public static string BankAccDuplicate => Common.LanguageService.IsArmenian ? "Աղյուսակում հաշվարկային հաշվի կրկնություն" : Common.LanguageService.IsRussian ? "Повтор банковского счета в таблице" : "Settlement account repetition in the table";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "There are operations with {0} settlement account" ,"С банковским счетом \"{0}\" существуют операции." ,"\"{0}\" հաշվարկային հաշվով գոյություն ունեն գործողություններ"
		/// </code>
		/// </summary>
		public static string BankAccHaveEntry => Common.LanguageService.IsArmenian ? "\"{0}\" հաշվարկային հաշվով գոյություն ունեն գործողություններ" : Common.LanguageService.IsRussian ? "С банковским счетом \"{0}\" существуют операции." : "There are operations with {0} settlement account";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank documents journal", "Банковские документы", "Բանկային փաստաթղթեր"
		/// </code>
		/// </summary>
		public static string BankDocumentsJournal => Common.LanguageService.IsArmenian ? "Բանկային փաստաթղթեր" : Common.LanguageService.IsRussian ? "Банковские документы" : "Bank documents journal";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank input","Поступление на банк. счет","Բանկի մուտք"
		/// </code>
		/// </summary>
		public static string BankIn => Common.LanguageService.IsArmenian ? "Բանկի մուտք" : Common.LanguageService.IsRussian ? "Поступление на банк. счет" : "Bank input";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "{1} bank code selected in {0} partner's bank account is missing from \"Banks\" directory" ,"Банк \"{1}\" указанный в банковском счете партнера \"{0}\" отсутствует в справочнике \"Банки\"" ,"\"{0}\" գործընկերոջ հաշվարկային հաշվում նշված \"{1}\" բանկը բացակայում է \"Բանկեր\" տեղեկատուից"
		/// </code>
		/// </summary>
		public static string BankNotExist => Common.LanguageService.IsArmenian ? "\"{0}\" գործընկերոջ հաշվարկային հաշվում նշված \"{1}\" բանկը բացակայում է \"Բանկեր\" տեղեկատուից" : Common.LanguageService.IsRussian ? "Банк \"{1}\" указанный в банковском счете партнера \"{0}\" отсутствует в справочнике \"Банки\"" : "{1} bank code selected in {0} partner's bank account is missing from \"Banks\" directory";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank accounts' operations", "Операции по банковским счетам", "Բանկային հաշիվների գործողություններ"
		/// </code>
		/// </summary>
		public static string BankOp => Common.LanguageService.IsArmenian ? "Բանկային հաշիվների գործողություններ" : Common.LanguageService.IsRussian ? "Операции по банковским счетам" : "Bank accounts' operations";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank accounts operations journal", "Банковские операции", "Բանկային հաշիվների գործողությունների մատյան"
		/// </code>
		/// </summary>
		public static string BankOpJournal => Common.LanguageService.IsArmenian ? "Բանկային հաշիվների գործողությունների մատյան" : Common.LanguageService.IsRussian ? "Банковские операции" : "Bank accounts operations journal";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank output","Списание с банк. счета","Բանկի ելք"
		/// </code>
		/// </summary>
		public static string BankOut => Common.LanguageService.IsArmenian ? "Բանկի ելք" : Common.LanguageService.IsRussian ? "Списание с банк. счета" : "Bank output";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank accounts balances", "Остатки на банковских счетах", "Բանկային հաշիվների մնացորդներ"
		/// </code>
		/// </summary>
		public static string BankRemains => Common.LanguageService.IsArmenian ? "Բանկային հաշիվների մնացորդներ" : Common.LanguageService.IsRussian ? "Остатки на банковских счетах" : "Bank accounts balances";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Banks T-account","Карточки операций банковских счетов","Բանկային հաշիվների քարտ"
		/// </code>
		/// </summary>
		public static string BanksTAccount => Common.LanguageService.IsArmenian ? "Բանկային հաշիվների քարտ" : Common.LanguageService.IsRussian ? "Карточки операций банковских счетов" : "Banks T-account";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank T-account", "Карточка операций банковского счета", "Բանկային հաշվի քարտ"
		/// </code>
		/// </summary>
		public static string BankTAccount => Common.LanguageService.IsArmenian ? "Բանկային հաշվի քարտ" : Common.LanguageService.IsRussian ? "Карточка операций банковского счета" : "Bank T-account";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bank accounts turnover journal", "Обороты банковских счетов", "Բանկային հաշիվների շրջանառություն"
		/// </code>
		/// </summary>
		public static string BankTurn => Common.LanguageService.IsArmenian ? "Բանկային հաշիվների շրջանառություն" : Common.LanguageService.IsRussian ? "Обороты банковских счетов" : "Bank accounts turnover journal";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Input barcode and press Enter or input code and press Code (F8)", "Введите штрих код и нажмите на Enter, или код товара и нажмите (F8)", "Մուտքագրեք գծ․ կոդը և սեղմեք Enter կամ ապրանքի կոդը և Կոդ (F8) կոճակը"
		/// </code>
		/// </summary>
		public static string BarCodeAndCodeInputNullText => Common.LanguageService.IsArmenian ? "Մուտքագրեք գծ․ կոդը և սեղմեք Enter կամ ապրանքի կոդը և Կոդ (F8) կոճակը" : Common.LanguageService.IsRussian ? "Введите штрих код и нажмите на Enter, или код товара и нажмите (F8)" : "Input barcode and press Enter or input code and press Code (F8)";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Product or service with the specified {0} barcode does not exist." , "Товара или услуги с штрих кодом {0} не существует", "{0} գծիկավոր կոդով ապրանք կամ ծառայություն գոյություն չունի:"
		/// </code>
		/// </summary>
		public static string BarCodeNotExist => Common.LanguageService.IsArmenian ? "{0} գծիկավոր կոդով ապրանք կամ ծառայություն գոյություն չունի:" : Common.LanguageService.IsRussian ? "Товара или услуги с штрих кодом {0} не существует" : "Product or service with the specified {0} barcode does not exist.";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "No product found for this barcode.\r\nBarcodes` {0}" , "Товар со штрихкодом не найден.\r\nШтрихкоды` {0}", "Գծիկավոր կոդով ապրանք չի հայտնաբերվել։\r\nԳծիկավոր կոդեր` {0}"
		/// </code>
		/// </summary>
		public static string BarCodesNotExist => Common.LanguageService.IsArmenian ? "Գծիկավոր կոդով ապրանք չի հայտնաբերվել։\r\nԳծիկավոր կոդեր` {0}" : Common.LanguageService.IsRussian ? "Товар со штрихкодом не найден.\r\nШтрихкоды` {0}" : "No product found for this barcode.\r\nBarcodes` {0}";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "base", "основание", "հիմք"
		/// </code>
		/// </summary>
		public static string Base => Common.LanguageService.IsArmenian ? "հիմք" : Common.LanguageService.IsRussian ? "основание" : "base";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "The base document for \"{0}\" is missing from the document's journal\r\n(internal number {1})","Основание документа \"{0}\" отсутствует в журнале документов (внутренний номер {1})","\"{0}\" փաստաթղթի հիմք փաստաթուղթը բացակայում է փաստաթղթերի մատյանից\r\n(ներքին համար {1})"
		/// </code>
		/// </summary>
		public static string BaseDocNotExistByDocType => Common.LanguageService.IsArmenian ? "\"{0}\" փաստաթղթի հիմք փաստաթուղթը բացակայում է փաստաթղթերի մատյանից\r\n(ներքին համար {1})" : Common.LanguageService.IsRussian ? "Основание документа \"{0}\" отсутствует в журнале документов (внутренний номер {1})" : "The base document for \"{0}\" is missing from the document's journal\r\n(internal number {1})";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base document is missing","Документ основания отсутствует","Հիմք փաստաթուղթը բացակայում է"
		/// </code>
		/// </summary>
		public static string BaseDocNotInDocs => Common.LanguageService.IsArmenian ? "Հիմք փաստաթուղթը բացակայում է" : Common.LanguageService.IsRussian ? "Документ основания отсутствует" : "Base document is missing";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base document", "Документ основания", "Հիմք փաստաթուղթ"
		/// </code>
		/// </summary>
		public static string BaseDocument => Common.LanguageService.IsArmenian ? "Հիմք փաստաթուղթ" : Common.LanguageService.IsRussian ? "Документ основания" : "Base document";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base ECR Checks", "Чеки основания", "Հիմք կտրոններ"
		/// </code>
		/// </summary>
		public static string BaseECRCheckDocuments => Common.LanguageService.IsArmenian ? "Հիմք կտրոններ" : Common.LanguageService.IsRussian ? "Чеки основания" : "Base ECR Checks";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base price type:   \r\n   {0}\r\n    ({1}{2})" , "Базовые цены:\r\n{0}\r\n({1}{2})", "Հիմքային գնի տեսակ`\r\n     {0}\r\n     ({1}{2})"
		/// </code>
		/// </summary>
		public static string BasePriceCurrVAT => Common.LanguageService.IsArmenian ? "Հիմքային գնի տեսակ`\r\n     {0}\r\n     ({1}{2})" : Common.LanguageService.IsRussian ? "Базовые цены:\r\n{0}\r\n({1}{2})" : "Base price type:   \r\n   {0}\r\n    ({1}{2})";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base unit of measure", "Основная единица измерения" , "Հիմնական չափման միավոր"
		/// </code>
		/// </summary>
		public static string BaseQUNIT => Common.LanguageService.IsArmenian ? "Հիմնական չափման միավոր" : Common.LanguageService.IsRussian ? "Основная единица измерения" : "Base unit of measure";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Base U/M","Основная ед. изм.","Հիմնական չ/մ"
		/// </code>
		/// </summary>
		public static string BaseQUNITShort => Common.LanguageService.IsArmenian ? "Հիմնական չ/մ" : Common.LanguageService.IsRussian ? "Основная ед. изм." : "Base U/M";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Before proceeding with the sale, you must register or put on hold current sale", "Перед продолжением продажи нужно сохранить или отменить текущую продажу", "Վաճառքը շարունակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել"
		/// </code>
		/// </summary>
		public static string BeforContinueStoreOrDefer => Common.LanguageService.IsArmenian ? "Վաճառքը շարունակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել" : Common.LanguageService.IsRussian ? "Перед продолжением продажи нужно сохранить или отменить текущую продажу" : "Before proceeding with the sale, you must register or put on hold current sale";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Before closing the sale, you must register or put on hold current sale","Перед закрытием продажи нужно сохранить или отложить текущую продажу","Վաճառքը փակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել"
		/// </code>
		/// </summary>
		public static string BeforExitStoreOrDefer => Common.LanguageService.IsArmenian ? "Վաճառքը փակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել" : Common.LanguageService.IsRussian ? "Перед закрытием продажи нужно сохранить или отложить текущую продажу" : "Before closing the sale, you must register or put on hold current sale";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Before registering the return, you must register or put on hold current sale", "Для формирования возврата нужно сохранить или отменить текущую продажу", "Վերադարձ գրանցելու համար անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել"
		/// </code>
		/// </summary>
		public static string BeforReturnStoreOrDefer => Common.LanguageService.IsArmenian ? "Վերադարձ գրանցելու համար անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել" : Common.LanguageService.IsRussian ? "Для формирования возврата нужно сохранить или отменить текущую продажу" : "Before registering the return, you must register or put on hold current sale";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Before registering the sale, you must register or put on hold current return", "Перед вводом документа возврата необходимо провести или отложить текущую продажу", "Վաճառք գրանցելու համար անհրաժեշտ է ընթացիկ վերադարձը գրանցել կամ հետաձգել"
		/// </code>
		/// </summary>
		public static string BeforSaleStoreOrDefer => Common.LanguageService.IsArmenian ? "Վաճառք գրանցելու համար անհրաժեշտ է ընթացիկ վերադարձը գրանցել կամ հետաձգել" : Common.LanguageService.IsRussian ? "Перед вводом документа возврата необходимо провести или отложить текущую продажу" : "Before registering the sale, you must register or put on hold current return";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Difference cannot be greater than {0} drams","Разница не может быть больше {0} драм","Տարբերությունը չի կարող մեծ լինել {0} դրամից"
		/// </code>
		/// </summary>
		public static string BigDifference => Common.LanguageService.IsArmenian ? "Տարբերությունը չի կարող մեծ լինել {0} դրամից" : Common.LanguageService.IsRussian ? "Разница не может быть больше {0} драм" : "Difference cannot be greater than {0} drams";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus ({0})","Бонус ({0})","Բոնուս ({0})"
		/// </code>
		/// </summary>
		public static string Bonus => Common.LanguageService.IsArmenian ? "Բոնուս ({0})" : Common.LanguageService.IsRussian ? "Бонус ({0})" : "Bonus ({0})";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Accumulation of bonuses","Накопление бонуса","Բոնուսի կուտակում"
		/// </code>
		/// </summary>
		public static string BonusAccumulation => Common.LanguageService.IsArmenian ? "Բոնուսի կուտակում" : Common.LanguageService.IsRussian ? "Накопление бонуса" : "Accumulation of bonuses";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s condition","Условие начисления","Կուտակման պայման "
		/// </code>
		/// </summary>
		public static string BonusAccumulationBase => Common.LanguageService.IsArmenian ? "Կուտակման պայման " : Common.LanguageService.IsRussian ? "Условие начисления" : "Bonus earning’s condition";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Accumulated sales amount","Сумма накопленных продаж","Կուտակված վաճառքների գումար"
		/// </code>
		/// </summary>
		public static string BonusAccumulationBaseAccumulatedSalesAmount => Common.LanguageService.IsArmenian ? "Կուտակված վաճառքների գումար" : Common.LanguageService.IsRussian ? "Сумма накопленных продаж" : "Accumulated sales amount";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "One-time sale amount","Сумма документа продажи","Միանվագ վաճառքի գումար"
		/// </code>
		/// </summary>
		public static string BonusAccumulationBaseOneTimeSaleSum => Common.LanguageService.IsArmenian ? "Միանվագ վաճառքի գումար" : Common.LanguageService.IsRussian ? "Сумма документа продажи" : "One-time sale amount";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s conditions","Условие начисления","Կուտակման պայմաններ "
		/// </code>
		/// </summary>
		public static string BonusAccumulationBases => Common.LanguageService.IsArmenian ? "Կուտակման պայմաններ " : Common.LanguageService.IsRussian ? "Условие начисления" : "Bonus earning’s conditions";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Without condition","Без условий ","Առանց պայմանի"
		/// </code>
		/// </summary>
		public static string BonusAccumulationBaseWithoutCondition => Common.LanguageService.IsArmenian ? "Առանց պայմանի" : Common.LanguageService.IsRussian ? "Без условий " : "Without condition";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s condition - period","Условие начисления - Период","Կուտակման  պայման - Ժամանակահատված"
		/// </code>
		/// </summary>
		public static string BonusAccumulationConditionPeriod => Common.LanguageService.IsArmenian ? "Կուտակման  պայման - Ժամանակահատված" : Common.LanguageService.IsRussian ? "Условие начисления - Период" : "Bonus earning’s condition - period";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s condition - amount is greater","Условие начисления – Сумма большая","Կուտակման  պայման - Արժեքը մեծ է"
		/// </code>
		/// </summary>
		public static string BonusAccumulationConditionSumGreater => Common.LanguageService.IsArmenian ? "Կուտակման  պայման - Արժեքը մեծ է" : Common.LanguageService.IsRussian ? "Условие начисления – Сумма большая" : "Bonus earning’s condition - amount is greater";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s method","Метод начисления","Կուտակման եղանակ"
		/// </code>
		/// </summary>
		public static string BonusAccumulationMethod => Common.LanguageService.IsArmenian ? "Կուտակման եղանակ" : Common.LanguageService.IsRussian ? "Метод начисления" : "Bonus earning’s method";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Use partner’s card %","Применить % карты партнера","Գործընկերոջ քարտի %-ի  կիրառում"
		/// </code>
		/// </summary>
		public static string BonusAccumulationMethodPartnerCard => Common.LanguageService.IsArmenian ? "Գործընկերոջ քարտի %-ի  կիրառում" : Common.LanguageService.IsRussian ? "Применить % карты партнера" : "Use partner’s card %";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus earning’s methods","Методы начисления","Կուտակման եղանակներ"
		/// </code>
		/// </summary>
		public static string BonusAccumulationMethods => Common.LanguageService.IsArmenian ? "Կուտակման եղանակներ" : Common.LanguageService.IsRussian ? "Методы начисления" : "Bonus earning’s methods";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Use scale","Применить шкалу","Սանդղակի կիրառում"
		/// </code>
		/// </summary>
		public static string BonusAccumulationMethodScale => Common.LanguageService.IsArmenian ? "Սանդղակի կիրառում" : Common.LanguageService.IsRussian ? "Применить шкалу" : "Use scale";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Simple (use of selected % or point)","Простой (указанный % или бонусный балл)","Ապրանքի համար նշված %-ի կամ միավորի կիրառում"
		/// </code>
		/// </summary>
		public static string BonusAccumulationMethodSimple => Common.LanguageService.IsArmenian ? "Ապրանքի համար նշված %-ի կամ միավորի կիրառում" : Common.LanguageService.IsRussian ? "Простой (указанный % или бонусный балл)" : "Simple (use of selected % or point)";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "For calculating bonus, no bonus redemption should be done","Для расчета бонуса необходимо чтобы не было погашения бонусом","Բոնուս հաշվարկելու համար անհրաժեշտ է, որ  բոնուսով մարում չլինի կատարված"
		/// </code>
		/// </summary>
		public static string BonusCalcValidate => Common.LanguageService.IsArmenian ? "Բոնուս հաշվարկելու համար անհրաժեշտ է, որ  բոնուսով մարում չլինի կատարված" : Common.LanguageService.IsRussian ? "Для расчета бонуса необходимо чтобы не было погашения бонусом" : "For calculating bonus, no bonus redemption should be done";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Bonus card","Бонусная карта","Բոնուսային քարտ"
		/// </code>
		/// </summary>
		public static string BonusCard => Common.LanguageService.IsArmenian ? "Բոնուսային քարտ" : Common.LanguageService.IsRussian ? "Бонусная карта" : "Bonus card";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Canceled","Аннулирована","Կասեցված"
		/// </code>
		/// </summary>
		public static string BonusCardCanceled => Common.LanguageService.IsArmenian ? "Կասեցված" : Common.LanguageService.IsRussian ? "Аннулирована" : "Canceled";

		/// <summary>
		/// Resource identifier for resource
		/// <code>
		/// "Contract with foreign currency cannot be bonus Card","Валютный договор не может быть бонусной картой","Արտարժութային պայմանագիրը չի կարող հանդիսանալ բոնուսային քարտ"
		/// </code>
		/// </summary>
		public static string BonusCardMustBeNCC => Common.LanguageService.IsArmenian ? "Արտարժութային պայմանագիրը չի կարող հանդիսանալ բոնուսային քարտ" : Common.LanguageService.IsRussian ? "Валютный договор не может быть бонусной картой" : "Contract with foreign currency cannot be bonus Card";
	} // class Resources
} // namespace QuataVik.SME.Trade.Common
