namespace QuataVik.SME.Trade.Common
{
  using System.Resources;
  
  using QuataVik.SME.Common;

  /// <summary>
  /// Ресурсы модуля торговли
  /// </summary>
  public static partial class Resources
  {
    #region "Поля"

    /// <summary>
    /// Строка с параметрами формирования заказов уже существует
    ///
    /// Ordering parameters for {0}  product and {1} storage already exists
    /// </summary>
    public static string ExistsOrderMinMax
    {
      get
      {
        // Armenian is checked first, then Russian, and any other language falls back to English;
        // every property here follows that order. The caller fills {0} with the product and {1}
        // with the storage through string.Format, so both placeholders must stay in all three
        // texts.
        return LanguageService.IsArmenian ? "\"{0}\" կոդով \"{1}\"\" պահեստով պատվերի ձևավորման պարամետր արդեն գոյություն ունի" : LanguageService.IsRussian ? "Параметр формирования заказa для товара \"{0}\" и склада \"{1}\" уже существует" : "Ordering parameters for \"{0}\" product and \"{1}\" storage already exists";
      }
    }

    /// <summary>
    /// Параметры формирования заказов (min-max)
    ///
    /// Ordering Parameters {min-max)
    /// </summary>
    public static string MTOrderMinMax
    {
      get
      {
        // The "(min-max)" suffix is kept untranslated in every language so the caption reads the
        // same wherever it appears.
        return LanguageService.IsArmenian ? "Պատվերների ձևավորման պարամետրեր (min-max)" : LanguageService.IsRussian ? "Параметры формирования заказов (min-max)" : "Ordering Parameters (min-max)";
      }
    }

    /// <summary>
    /// Документы Реализации, Возврата и перенести в конец дня
    ///
    /// Sales, Returns and Storage outputs) to the end of the day
    /// </summary>
    public static string BringExpensesToDayEnd
    {
      get
      {
        // The embedded \r\n splits the caption over two lines. Keep the break in each language so
        // that a caption sized for two lines still fits.
        return LanguageService.IsArmenian ? "Վաճառքները, վերադարձները  և \r\nՊԵՕ-ները տեղափոխել օրվա վերջ" : LanguageService.IsRussian ? "Документы Реализации, Возврата и \r\nСписание переместить в конец дня" : "Move Sales, Returns and\r\nStorage outputs to the end of the day";
      }
    }

    /// <summary>
    /// Документы Поступления перенести в начало дня
    ///
    /// Incomes to the day begin
    /// </summary>
    public static string BringIncomesToDayBegin
    {
      get
      {
        // This is the companion caption to BringExpensesToDayEnd: incoming documents go to the
        // start of the day and outgoing ones to the end.
        return LanguageService.IsArmenian ? "ՊՄՕ-ները տեղափոխել օրվա սկիզբ" : LanguageService.IsRussian ? "Документы Поступления переместить в начало дня" : "Move entries documents to the beginning of the day";
      }
    }

    /// <summary>
    /// Расчетные данные скидок
    ///
    /// Discount calculated data
    /// </summary>
    public static string DiscountLogsJournal
    {
      get
      {
        return LanguageService.IsArmenian ? "Զեղչերի հաշվարկային տվյալներ" : LanguageService.IsRussian ? "Расчетные данные скидок" : "Discount calculated data";
      }
    }

    /// <summary>
    /// Цена со скидкой
    ///
    /// Discount price
    /// </summary>
    public static string DiscountPrice
    {
      get
      {
        return LanguageService.IsArmenian ? "Զեղչված գին" : LanguageService.IsRussian ? "Цена со скидкой" : "Discount price";
      }
    }

    /// <summary>
    /// Подтвердить удалить с параметрами формирования заказов (min-max) Item нет Склада
    ///
    /// Confirm removal of {0} product ordering parameters.
    /// </summary>
    public static string ConfOrderMinMaxDelWithoutStoage
    {
      get
      {
        // This text has one placeholder, {0}, for the product. It is used when no storage is
        // given. The variant with a storage adds {1}.
        return LanguageService.IsArmenian ? "Հաստատել \"{0}\" ապրանքի  պատվերի ձևավորման պարամետրերի հեռացնելը:" : LanguageService.IsRussian ? "Подтвердить удаление параметров формирования заказa для товара \"{0}\"" : "Confirm removal of \"{0}\" product ordering parameters.";
      }
    }

    /// <summary>
    /// Подтвердить удалить с параметрами формирования заказов (min-max) Item Склад
    ///
    /// Confirm removal of {0} product of {1} storage ordering parameters.
    /// </summary>
    public static string ConfOrderMinMaxDelWithStoage
    {
      get
      {
        // The caller supplies two arguments: {0} for the product and {1} for the storage. Both
        // must stay in every language, or formatting will drop a value.
        return LanguageService.IsArmenian ? "Հաստատել \"{0}\" ապրանքի \"{1}\" պահեստի պատվերի ձևավորման պարամետրերի հեռացնելը:" : LanguageService.IsRussian ? "Подтвердить удаление параметров формирования заказa для товара \"{0}\" и склада \"{1}\"" : "Confirm removal of \"{0}\" product of \"{1}\" storage ordering parameters.";
      }
    }

    /// <summary>
    /// Метод объединения скидок
    ///
    /// Discounts merge method
    /// </summary>
    public static string DiscountsMergeMethod
    {
      get
      {
        return LanguageService.IsArmenian ? "Զեղչերի միավորման եղանակ" : LanguageService.IsRussian ? "Метод объединения скидок" : "Discounts merge method";
      }
    }

    /// <summary>
    /// Наименование метода
    ///
    /// Method name
    /// </summary>
    public static string MethodName
    {
      get
      {
        return LanguageService.IsArmenian ? "Եղանակի անվանում" : LanguageService.IsRussian ? "Наименование метода" : "Method name";
      }
    }

    /// <summary>
    /// Наименование товара
    ///
    /// Material caption
    /// </summary>
    public static string MaterialCaption
    {
      get
      {
        return LanguageService.IsArmenian ? "Ապրանքի անվանում" : LanguageService.IsRussian ? "Наименование товара" : "Material caption";
      }
    }

    /// <summary>
    /// Код товара
    ///
    /// Material code
    /// </summary>
    public static string MaterialCode
    {
      get
      {
        return LanguageService.IsArmenian ? "Ապրանքի կոդ" : LanguageService.IsRussian ? "Код товара" : "Material code";
      }
    }

    /// <summary>
    /// Строка списка товаров
    ///
    /// N in the product list
    /// </summary>
    public static string RowNumber
    {
      get
      {
        // This is a short column caption. The abbreviations keep it narrow, so longer wording may
        // not fit the column.
        return LanguageService.IsArmenian ? "Հ/Հ ապր. ցուցակում" : LanguageService.IsRussian ? "N в списке тов." : "N in the product list";
      }
    }

    /// <summary>
    /// Наименование группы скидок
    ///
    /// Discount group name
    /// </summary>
    public static string DiscountGroupCaption
    {
      get
      {
        return LanguageService.IsArmenian ? "Զեղչի խմբի անվանում" : LanguageService.IsRussian ? "Наименование группы скидок" : "Discount group name";
      }
    }

    /// <summary>
    /// Наименование метода применения
    ///
    /// Application method name
    /// </summary>
    public static string UseTypeCaption
    {
      get
      {
        return LanguageService.IsArmenian ? "Կիրառման եղանակի անվանում" : LanguageService.IsRussian ? "Наименование метода применения" : "Application method name";
      }
    }

    /// <summary>
    /// Подчиненные справочники
    ///
    /// Subdiretories
    /// </summary>
    public static string SubDirectories
    {
      get
      {
        return LanguageService.IsArmenian ? "Ենթատեղեկատուներ" : LanguageService.IsRussian ? "Подчиненные справочники" : "Subdirectories";
      }
    }

    /// <summary>
    /// Длина кода карты
    /// </summary>
    public static string PartnerCardCodeLenght
    {
      get
      {
        return LanguageService.IsArmenian ? "Քարտի կոդի երկարություն" : LanguageService.IsRussian ? "Длина кода карты" : "Card code length";
      }
    }

    /// <summary>
    /// В поле для указания более одного префиксов используется символ разделения "||".
    /// </summary>
    public static string PartnerEmployeeBarcodePrefixButtonInfo
    {
      get
      {
        // The example values show the "||" separator that the prefix field expects between
        // prefixes. ValidatePrefixContainSymbol is the message for a single "|" inside a prefix.
        return LanguageService.IsArmenian ? "Դաշտում մեկից ավելի նախդիրները թվարկելու համար օգտագործվում են «||» բաժանման նշանները, օր.` 100||500||700:" : LanguageService.IsRussian ? "В поле для указания более одного префиксов используется символ разделения «||». Пример 100||500||700." : "Use delimiter symbol \"||\" to list more than one prefix in the field, e.g. 100||500||700.";
      }
    }

    /// <summary>
    /// Учитывать длину кода карты
    /// </summary>
    public static string UsePartnerCardCodeLenght
    {
      get
      {
        return LanguageService.IsArmenian ? "Հաշվի առնել քարտի կոդի երկարությունը" : LanguageService.IsRussian ? "Учитывать длину кода карты" : "Use card code length";
      }
    }

    /// <summary>
    /// По складам ...
    ///
    /// By storages
    /// </summary>
    public static string ByStorages
    {
      get
      {
        return LanguageService.IsArmenian ? "Ըստ պահեստների ..." : LanguageService.IsRussian ? "По складам ..." : "By storages";
      }
    }

    /// <summary>
    /// Отредактировано {0} строк
    ///
    /// {0} lines have been edited
    /// </summary>
    public static string MultipleRowsEdited
    {
      get
      {
        // {0} receives the count of edited lines. The wording does not change for one line or
        // many.
        return LanguageService.IsArmenian ? "խմբագրվել է {0} տող" : LanguageService.IsRussian ? "Отредактировано {0} строк" : "{0} lines have been edited";
      }
    }

    /// <summary>
    /// Склады в указанных строках не доступны пользователю {0}
    ///
    /// None of the storages in specified lines are accessible for user {0}
    /// </summary>
    public static string NoStrageAvailable
    {
      get
      {
        // {0} receives the user name, not a storage.
        return LanguageService.IsArmenian ? "Նշված տողերից ոչ մեկի պահեստը {0} օգտագործողին հասանելի չէ" : LanguageService.IsRussian ? "Склады в указанных строках не доступны пользователю {0}" : "None of the storages in specified lines are accessible for user {0}";
      }
    }

    /// <summary>
    /// Количество в строке документа продаж
    ///
    /// Quantity of line in sales document
    /// </summary>
    public static string OneTimeSaleRowQuantity
    {
      get
      {
        return LanguageService.IsArmenian ? "Միանվագ վաճառքի տողի քանակ" : LanguageService.IsRussian ? "Количество в строке документа продажи" : "Quantity of line in sales document";
      }
    }

    /// <summary>
    /// Новый механизм расчета скидок работает в тестовом режиме.
    ///
    /// New discount calculation mechanism works in test mode.
    /// </summary>
    public static string DiscountCalcTestMode
    {
      get
      {
        // This is an informational notice. It only describes a mode and does not switch it.
        return LanguageService.IsArmenian ? "Զեղչերի հաշվարկման նոր մեխանիզը գործում է տեստավորման ռեժիմում:" : LanguageService.IsRussian ? "Новый механизм расчета скидок работает в тестовом режиме." : "New discount calculation mechanism works in test mode.";
      }
    }

    /// <summary>
    /// Расчет скидок
    ///
    /// Discounts calculation
    /// </summary>
    public static string DiscountsCalculation
    {
      get
      {
        return LanguageService.IsArmenian ? "Զեղչերի հաշվարկ" : LanguageService.IsRussian ? "Расчет скидок" : "Discounts calculation";
      }
    }

    /// <summary>
    /// Показвать расчеты скидок
    ///
    /// Show discount calculations
    /// </summary>
    public static string ShowDiscCalcData
    {
      get
      {
        return LanguageService.IsArmenian ? "Ցույց տալ հաշվարկները" : LanguageService.IsRussian ? "Показать расчеты скидок" : "Show discount calculations";
      }
    }

    /// <summary>
    /// Дублирующая печать
    ///
    /// Duplicate print
    /// </summary>
    public static string DuplicatePrintShort
    {
      get
      {
        // Russian gives the second half of a two-part caption, while Armenian and English give the
        // whole phrase here. ECRLastCheck supplies the other half, so the two texts are shown
        // together and should be edited as a pair.
        return LanguageService.IsArmenian ? "կրկնօր. տպում" : LanguageService.IsRussian ? "послед. Чека ККМ" : "Duplicate print";
      }
    }

    /// <summary>
    /// Печать копии
    /// </summary>
    public static string ECRLastCheck
    {
      get
      {
        // This pairs with DuplicatePrintShort. Russian carries the first half here and Armenian
        // and English carry the second half, so the combined caption reads correctly only when
        // both texts are shown together.
        return LanguageService.IsArmenian ? "Վերջին ՀԴՄԿ-ի" : LanguageService.IsRussian ? "Печать копии" : "Last ECRC";
      }
    }

    /// <summary>
    /// Чек (возврат)
    /// </summary>
    public static string CheckRet
    {
      get
      {
        return LanguageService.IsArmenian ? "Կտրոն (վերադարձ)" : LanguageService.IsRussian ? "Чек (возврат)" : "Bill (Return)";
      }
    }

    /// <summary>
    /// Чек ККМ(возврат)
    /// </summary>
    public static string ECRCheckRet
    {
      get
      {
        return LanguageService.IsArmenian ? "ՀԴՄ կտրոն (վերադարձ)" : LanguageService.IsRussian ? "Чек ККМ (возврат)" : "ECR chek (Return)";
      }
    }

    /// <summary>
    /// Товарный чек(возврат)
    /// </summary>
    public static string MTCheckRet
    {
      get
      {
        return LanguageService.IsArmenian ? "Ապրանքային կտրոն (վերադարձ)" : LanguageService.IsRussian ? "Товарный чек (возврат)" : "Sales Bill (Return)";
      }
    }

    /// <summary>
    /// На данном складе указаны параметры формирования заказов
    ///
    /// There are ordering parameters for this storage
    /// </summary>
    public static string StorageExistenceInMTOrderMinMaxTable
    {
      get
      {
        return LanguageService.IsArmenian ? "Տվյալ պահեստով գոյություն ունեն պատվերների ձևավորման պարամետրեր" : LanguageService.IsRussian ? "Для данного склада указаны параметры формирования заказов" : "There are ordering parameters for this storage";
      }
    }

    /// <summary>
    /// Вывести оповещение
    ///
    /// Show message
    /// </summary>
    public static string ShowMessage
    {
      get
      {
        return LanguageService.IsArmenian ? "Ցուցադրել հաղորդագրություն" : LanguageService.IsRussian ? "Вывести оповещение" : "Show message";
      }
    }

    /// <summary>
    /// Текст сообщения
    ///
    /// Message text
    /// </summary>
    public static string Message
    {
      get
      {
        return LanguageService.IsArmenian ? "Հաղորդագրության տեքստ" : LanguageService.IsRussian ? "Текст сообщения" : "Message text";
      }
    }

    /// <summary>
    /// Дата начала периода действия не может быть больше даты конца периода
    ///
    /// Start date is greater than End date
    /// </summary>
    public static string WrongPeriod
    {
      get
      {
        return LanguageService.IsArmenian ? "Ժամկետի սկզբի ամսաթիվը մեծ է վերջի ամսաթվից" : LanguageService.IsRussian ? "Дата начала периода действия не может быть больше даты конца периода" : "Start date is greater than End date";
      }
    }

    /// <summary>
    /// Префикс содержит символ
    ///
    /// Prefix contains symbol
    /// </summary>
    public static string ValidatePrefixContainSymbol
    {
      get
      {
        // The quoted character is the single "|", which is also the building block of the "||"
        // list separator described in PartnerEmployeeBarcodePrefixButtonInfo.
        return LanguageService.IsArmenian ? "Նախդիրը պարունակում է անթույլատրելի \"|\" սիմվոլ" : LanguageService.IsRussian ? "Префикс содержит недопустимый «|» символ" : "Prefix contains symbol \"|\" which is not allowed";
      }
    }

    /// <summary>
    /// Префикс
    ///
    /// Prefixes
    /// </summary>
    public static string Prefixes
    {
      get
      {
        return LanguageService.IsArmenian ? "Նախդիրներ" : LanguageService.IsRussian ? "Префикс" : "Prefixes";
      }
    }

    /// <summary>
    /// Итоговое количество
    ///
    /// Total quantity of sales document
    /// </summary>
    public static string OneTimeSaleTotalQuantity
    {
      get
      {
        // The Russian text ends with a trailing space. A caller that concatenates it relies on
        // that spacing.
        return LanguageService.IsArmenian ? "Միանվագ վաճառքի ընդհանուր քանակ" : LanguageService.IsRussian ? "Итоговое количество в документе продаж " : "Total quantity of sales document";
      }
    }

    /// <summary>
    /// Разрешить групповое удаление документов
    ///
    /// Allow batch deletion of documents
    /// </summary>
    public static string AllowGroupDelete
    {
      get
      {
        return LanguageService.IsArmenian ? "Թույլ տալ փաստաթղթերի խմբային հեռացում" : LanguageService.IsRussian ? "Разрешить групповое удаление документов" : "Allow batch deletion of documents";
      }
    }

    /// <summary>
    /// Разрешить регистрацию ККМ  чека для получения и возврата аванса
    ///
    /// Allow to register prepayment seceipt and return ECRC
    /// </summary>
    public static string AllowPOSPrePaymentECRCheck
    {
      get
      {
        return LanguageService.IsArmenian ? "Թույլ տալ կանխավճարի ստացման և վերադարձի ՀԴՄԿ-ի գրանցում" : LanguageService.IsRussian ? "Разрешить регистрацию ККМ  чека для получения и возврата аванса" : "Allow to register prepayment receipt and return ECRC";
      }
    }

    /// <summary>
    /// Разрешить выбор покупателя из списка
    ///
    /// Allow to choose buyer from the list
    /// </summary>
    public static string AllowPOSChooseBuyer
    {
      get
      {
        return LanguageService.IsArmenian ? "Թույլ տալ գնորդի ընտրությունը ցանկից" : LanguageService.IsRussian ? "Разрешить выбор покупателя из списка" : "Allow to choose buyer from the list";
      }
    }

    /// <summary>
    /// Покупателя
    ///
    /// the buyer
    /// </summary>
    public static string POSFindBuyerLine2
    {
      get
      {
        // This is the second line of a two-line prompt whose first line is POSFindBuyerLine1. The
        // lowercase start and the grammatical case are chosen to follow that first line, so change
        // the two together.
        return LanguageService.IsArmenian ? "գնորդին" : LanguageService.IsRussian ? "покупателя" : "the buyer";
      }
    }

    /// <summary>
    /// В списке я в строке я поле я - пустое.
    ///
    /// In the item list the value of "{1}" field of "{0}" row is empty
    /// </summary>
    public static string TableCellValueIsEmpty
    {
      get
      {
        // Note the argument order: {0} is the row and {1} is the field name. The Russian text puts
        // {1} first, which works because string.Format places values by index, not by position in
        // the text.
        return LanguageService.IsArmenian ? "Անվանացուցակում  \"{0}\" տողի  \"{1}\" դաշտի արժեքը դատարկ է " : LanguageService.IsRussian ? "Не заполнено значения поля \"{1}\" в строке \"{0}\" списка товаров " : "In the item list the value of \"{1}\" field of \"{0}\" row is empty";
      }
    }

    /// <summary>
    /// цена
    ///
    /// price
    /// </summary>
    public static string PriceLowerCase
    {
      get
      {
        // The lowercase form is meant to be inserted inside a longer sentence, for example as the
        // {1} field name of TableCellValueIsEmpty.
        return LanguageService.IsArmenian ? "գին" : LanguageService.IsRussian ? "цена" : "price";
      }
    }

    /// <summary>
    /// Внимание! Во время эксплуатации не рекомендуется изменять настройки печати строки (код, наименование). Перед редактированием необходимо оценить последствия.",
    ///
    /// Attention! It is not recommended to modify line print settings (code, name) during system exploitation. Before editing, you need to evaluate the consequences.
    /// </summary>
    public static string ECRCodeNameWarning
    {
      get
      {
        // The Russian text matches the summary above. The trailing quote and comma in that summary
        // are not part of the returned string.
        return LanguageService.IsArmenian ? "Ուշադրություն: Շահագործման ընթացքում խորհուրդ չի տրվում փոխել տողի տպելու դրույթները (կոդ, անվանում): Խմբագրելուց առաջ անհրաժեշտ է գնահատել հետևանքները:" : LanguageService.IsRussian ? "Внимание! Во время эксплуатации не рекомендуется изменять настройки печати строки (код, наименование). Перед редактированием необходимо оценить последствия." : "Attention! It is not recommended to modify line print settings (code, name) during system exploitation. Before editing, you need to evaluate the consequences.";
      }
    }

    /// <summary>
    /// Возврат
    ///
    /// Return
    /// </summary>
    public static string ForReturn
    {
      get
      {
        return LanguageService.IsArmenian ? "Վերադարձման" : LanguageService.IsRussian ? "К возврату" : "Refund";
      }
    }

    /// <summary>
    /// При установке флага система будет жестко контролировать учета остатков в розничных ценах. Флаг не разрешается снимать после регистрации движения. Рекомендуется изучить специфику применения данного учета заранее",
    ///
    /// Attention! Enabling the checkbox will cause the system to strictly control the accounting of goods by retail prices. After registering the goods turnover, you won't be allowed to disable the checkbox. We strictly recommend to study the application of this accounting in advance.
    /// </summary>
    public static string StorageWarning
    {
      get
      {
        // The warning concerns a flag that cannot be cleared after goods movement has been
        // registered. The text only tells the user this; enforcement is done elsewhere.
        return LanguageService.IsArmenian ? "Ուշադրություն: Դրոշակը նշելիս համակարգը խստորեն վերահսկելու է ապրանքների մնացորդների հաշվառումը մանրածախ գներով: Ապրանքային շարժ գրանցելուց հետո դրոշակը չի թույլատրվում հանել։ Խորհուրդ է տրվում նախապես ուսումնասիրել տվյալ հաշվառման կիրառումը:" : LanguageService.IsRussian ? "Внимание! При установке флага система будет жестко контролировать учета остатков товаров по розничным ценам. Флаг не разрешается снимать после регистрации движения. Рекомендуется изучить специфику применения данного учета заранее" : "Attention! Enabling the checkbox will cause the system to strictly control the accounting of goods by retail prices. After registering the goods turnover, you won't be allowed to disable the checkbox. We strictly recommend to study the application of this accounting in advance.";
      }
    }

    /// <summary>
    /// Удалить из сегмента
    ///
    /// Remove from segment
    /// </summary>
    public static string RemoveFromSegment
    {
      get
      {
        return LanguageService.IsArmenian ? "Հեռացնել սեգմենտից" : LanguageService.IsRussian ? "Удалить из сегмента" : "Remove from segment";
      }
    }

    /// <summary>
    /// Поиск
    ///
    /// Find
    /// </summary>
    public static string POSFindBuyerLine1
    {
      get
      {
        // This is the first line of the two-line prompt finished by POSFindBuyerLine2.
        return LanguageService.IsArmenian ? "Փնտրել" : LanguageService.IsRussian ? "Поиск" : "Find";
      }
    }

    /// <summary>
    /// Есть строки с этой скидкой
    ///
    /// Lines are registered for this discount in \"Discount calculated data\" report
    /// </summary>
    public static string DiscountLogsExistsWithGivenDiscount
    {
      get
      {
        // The journal name in quotes matches the caption of DiscountLogsJournal. If that caption
        // changes, change this text too.
        return LanguageService.IsArmenian ? "Տվյալ զեղչով գրանցված են տողեր Զեղչերի հաշվարկային տվյալներում" : LanguageService.IsRussian ? "Для данной скидки зарегистрированы строки в журнале \"Расчетные данные скидок\"" : "Lines are registered for this discount in \"Discount calculated data\" report";
      }
    }

    /// <summary>
    /// Получить сдачу
    ///
    /// Get change
    /// </summary>
    public static string GetChange
    {
      get
      {
        return LanguageService.IsArmenian ? "Ստանալ մանրը" : LanguageService.IsRussian ? "Получить сдачу" : "Get change";
      }
    }

    /// <summary>
    /// Печатать Чек ККМ для возврата  аванса
    ///
    /// Print prepayment return ECRC
    /// </summary>
    public static string PrintPrePaymentRetECR
    {
      get
      {
        // The English text keeps a trailing space. A caller that concatenates it depends on that
        // spacing.
        return LanguageService.IsArmenian ? "Տպել կանխավճարի վերադարձի ՀԴՄԿ" : LanguageService.IsRussian ? "Распечатать чек ККМ для возврата аванса" : "Print prepayment return ECRC ";
      }
    }

    /// <summary>
    /// Указать номер Авансового ККМ Чека, подлежащего возврату
    ///
    /// Indicate the prepayment ECR check number to be returned
    /// </summary>
    public static string FilECRNforPrePaymentReturn
    {
      get
      {
        // This is the first half of a prompt completed by the property "number". The halves split
        // differently by language: Russian ends at "подлежащего" and "number" returns "возврату",
        // while Armenian and English end with the noun phrase that "number" completes. Edit the
        // two together.
        return LanguageService.IsArmenian ? "Նշել վերադարձվող կանխավճարի ՀԴՄ կտրոնի " : LanguageService.IsRussian ? "Укажите номер авансового ККМ чека, подлежащего" : "Specify prepayment return ECR check";
      }
    }

    /// <summary>
    /// Номер
    ///
    /// number
    /// </summary>
    public static string number
    {
      get
      {
        // This is not a standalone word. It returns the closing part of the prompt started by
        // FilECRNforPrePaymentReturn, which is why the Russian value is "возврату" rather than a
        // word for "number".
        return LanguageService.IsArmenian ? "համարը" : LanguageService.IsRussian ? "возврату" : "number";
      }
    }

    /// <summary>
    /// Возвр
    ///
    /// rtrn
    /// </summary>
    public static string Ret
    {
      get
      {
        // This is an abbreviated form for narrow columns. Return gives the other short form; the
        // two share the Russian text but differ in Armenian and English.
        return LanguageService.IsArmenian ? "վրդ." : LanguageService.IsRussian ? "Возвр." : "rtrn";
      }
    }

    /// <summary>
    /// Возвр
    ///
    /// Return
    /// </summary>
    public static string Return
    {
      get
      {
        return LanguageService.IsArmenian ? "Վերադ." : LanguageService.IsRussian ? "Возвр." : "Return";
      }
    }

    /// <summary>
    /// Основание для оформления чека возврата конечному покупателю
    ///
    /// Base
    /// </summary>
    public static string PrePayBase
    {
      get
      {
        // This is a short column caption. Each language phrases the column in its own way, so the
        // texts are not literal translations of each other.
        return LanguageService.IsArmenian ? "Հիմք" : LanguageService.IsRussian ? "N чека" : "Base";
      }
    }

    /// <summary>
    /// N Авансового ККМ чека, сформированного на полную сумму данного чека (основания для возврата).
    ///
    /// Prepayment ECRC N
    /// </summary>
    public static string PrePaymentECRN
    {
      get
      {
        return LanguageService.IsArmenian ? "Կանխավճ. ՀԴՄ կտրոն N" : LanguageService.IsRussian ? "N аванс. ККМ чека" : "Prepayment ECRC N";
      }
    }

    /// <summary>
    /// № Авансового ККМ чека
    ///
    /// check N
    /// </summary>
    public static string CheckN
    {
      get
      {
        // This pairs with a preceding caption to form a column header. The Russian value completes
        // a different phrase than the Armenian and English ones, so edit it together with its
        // partner.
        return LanguageService.IsArmenian ? "կտրոնի N" : LanguageService.IsRussian ? "N основания" : "check N";
      }
    }

    /// <summary>
    /// Текущие цены
    ///
    /// Current prices
    /// </summary>
    public static string CurrentPrices
    {
      get
      {
        return LanguageService.IsArmenian ? "Գործող գներ" : LanguageService.IsRussian ? "Текущие цены" : "Current prices";
      }
    }

    /// <summary>
    /// Новые цены
    ///
    /// New prices
    /// </summary>
    public static string NewPrices
    {
      get
      {
        return LanguageService.IsArmenian ? "Նոր գներ" : LanguageService.IsRussian ? "Новые цены" : "New prices";
      }
    }

    /// <summary>
    /// При сохранении карточки товара новые цены будут зарегистрированы текущей датой
    ///
    /// when saving product card new prices will be registrated by current date
    /// </summary>
    public static string SavePricesWhenSaveGood
    {
      get
      {
        // Only the message is given here. The date used when registering prices comes from the
        // save logic that shows this text.
        return LanguageService.IsArmenian ? "Ապրանքը գրանցելիս կգրանցվեն լրացված նոր գներ ընթացիկ ամսաթվով" : LanguageService.IsRussian ? "При сохранении карточки товара новые цены будут зарегистрированы текущей датой" : "When saving a product card, new prices will be registered with the current date";
      }
    }

    /// <summary>
    /// Скидка на фиксированную сумму
    ///
    /// Fixed sum discount
    /// </summary>
    public static string FixedDiscountAmount
    {
      get
      {
        return LanguageService.IsArmenian ? "Ֆիքսված գումարի զեղչ" : LanguageService.IsRussian ? "Скидка на фиксированную сумму" : "Fixed amount discount";
      }
    }

    /// <summary>
    /// Автоматическая синхронизация бонусных карт
    ///
    /// Bonus cards automatic synchronization
    /// </summary>
    public static string SyncContractsWithb2bquatavikDiscountServer
    {
      get
      {
        // The property name refers to a discount server, but the text shown speaks only of bonus
        // card synchronization.
        return LanguageService.IsArmenian ? "Բոնուսային քարտերի ավտոմատ համաժամանակեցում" : LanguageService.IsRussian ? "Автоматическая синхронизация бонусных карт" : "Bonus cards automatic synchronization";
      }
    }

    /// <summary>
    /// Дата последней синхронизации
    ///
    /// Date of the last synchronization
    /// </summary>
    public static string SyncDate
    {
      get
      {
        return LanguageService.IsArmenian ? "Վերջին սինխրոնիզացիայի ամսաթիվ" : LanguageService.IsRussian ? "Дата последней синхронизации" : "Last synchronization date";
      }
    }

    /// <summary>
    /// Данные бонусных договоров партнеров успешно обновлены
    ///
    /// Data of the partners' bonus agreements were successfully updated
    /// </summary>
    public static string DiscountServerCardsSynced
    {
      get
      {
        return LanguageService.IsArmenian ? "Գործընկերների բոնուսային պայմանագրերի տվյալները բարեհաջող թարմացվեցին" : LanguageService.IsRussian ? "Данные бонусных договоров партнеров были успешно обновлены" : "Data of the partners' bonus agreements were successfully updated";
      }
    }

    /// <summary>
    /// Цены успешно удалены
    ///
    /// Prices have been successfully removed
    /// </summary>
    public static string PriceDeletetionSuccess
    {
      get
      {
        return LanguageService.IsArmenian ? "Գները բարեհաջող հեռացվել են" : LanguageService.IsRussian ? "Цены успешно удалены" : "Prices have been successfully removed";
      }
    }

    /// <summary>
    /// Цены успешно сформированы
    ///
    /// Prices have been successfully formed
    /// </summary>
    public static string PricesFormationSuccess
    {
      get
      {
        return LanguageService.IsArmenian ? "Գները բարեհաջող ձևավորվել են" : LanguageService.IsRussian ? "Цены успешно сформированы" : "Prices have been successfully formed";
      }
    }

    /// <summary>
    /// Распечатать ККМ и товарный чек
    /// </summary>
    public static string PrintECRAndProductCheck
    {
      get
      {
        return LanguageService.IsArmenian ? "Տպել ՀԴՄԿ և ապրանքային կտրոն" : LanguageService.IsRussian ? "Распечатать ККМ и товарный чек" : "Print ECRC and sales bill";
      }
    }

    /// <summary>
    /// Применить более одного раза
    /// </summary>
    public static string IsMultipleToConditions
    {
      get
      {
        return LanguageService.IsArmenian ? "Կիրառել մեկից ավել անգամ" : LanguageService.IsRussian ? "Применить более одного раза" : "Apply more than once";
      }
    }

    /// <summary>
    /// Филиал
    /// </summary>
    public static string Branch
    {
      get
      {
        return LanguageService.IsArmenian ? "Մասնաճյուղ" : LanguageService.IsRussian ? "Филиал" : "Branch";
      }
    }

    /// <summary>
    /// Кассир
    /// </summary>
    public static string Cashier
    {
      get
      {
        return LanguageService.IsArmenian ? "Գանձապահ" : LanguageService.IsRussian ? "Кассир" : "Cashier";
      }
    }

    /// <summary>
    /// Статический QR
    /// </summary>
    public static string StaticQR
    {
      get
      {
        return LanguageService.IsArmenian ? "Ստատիկ QR" : LanguageService.IsRussian ? "Статический QR" : "Static QR";
      }
    }

    /// <summary>
    /// Исключить
    /// </summary>
    public static string Exclude
    {
      get
      {
        return LanguageService.IsArmenian ? "Բացառել" : LanguageService.IsRussian ? "Исключить" : "Exclude";
      }
    }

    /// <summary>
    /// Включить
    /// </summary>
    public static string Include
    {
      get
      {
        return LanguageService.IsArmenian ? "Ներառել" : LanguageService.IsRussian ? "Включить" : "Include";
      }
    }

    /// <summary>
    /// Действие
    /// </summary>
    public static string Application
    {
      get
      {
        return LanguageService.IsArmenian ? "Կիրառում" : LanguageService.IsRussian ? "Действие" : "Application";
      }
    }

    /// <summary>
    /// Метод
    /// </summary>
    public static string Method
    {
      get
      {
        return LanguageService.IsArmenian ? "Եղանակ" : LanguageService.IsRussian ? "Метод" : "Method";
      }
    }

    /// <summary>
    /// Телефонный номер для отправки SMS
    /// </summary>
    public static string PhoneNumberForSMS
    {
      get
      {
        // "PayX SMS" is kept untranslated in all three languages because it names the payment
        // channel.
        return LanguageService.IsArmenian ? "Հեռախոսահամար (PayX SMS)" : LanguageService.IsRussian ? "Номер телефона (PayX SMS)" : "Phone number (PayX SMS)";
      }
    }

    /// <summary>
    /// 8 цифр ХХ123456
    /// </summary>
    public static string PhoneNumberNullText
    {
      get
      {
        // This is placeholder (null) text for an empty input. It describes an eight-digit number,
        // and the "XX" marks the first two digits. The backtick after the count appears in every
        // language.
        return LanguageService.IsArmenian ? "8 նիշ` XX123456" : LanguageService.IsRussian ? "8 цифр` XX123456" : "8 digits` XX123456";
      }
    }

    /// <summary>
    /// Ссылка на оплату по SMS была отправлена
    /// </summary>
    public static string SMSSentText1
    {
      get
      {
        // This is the first of two message lines completed by SMSSentText2. Armenian puts the {0}
        // phone number in this line, while Russian and English put it in the second. The caller
        // must pass the phone number when formatting both lines, or one language will show a bare
        // {0}.
        return LanguageService.IsArmenian ? "{0} հեռախոսահամարին ուղարկվել է" : LanguageService.IsRussian ? "Ссылка на оплату по SMS была отправлена" : "Payment SMS message was sent";
      }
    }

    /// <summary>
    /// на номер {0}
    /// </summary>
    public static string SMSSentText2
    {
      get
      {
        // This completes SMSSentText1. In Russian and English {0} holds the phone number; the
        // Armenian line has no placeholder, so an extra argument is simply ignored by
        // string.Format.
        return LanguageService.IsArmenian ? "վճարում կատարելու SMS հաղորդագրությունը" : LanguageService.IsRussian ? "на номер {0}" : "to the phone number {0}";
      }
    }

    /// <summary>
    /// Подарок (скидка на минимальную цену из списка товаров на продажу)
    ///
    /// Gift for client
    /// </summary>
    public static string GiftWithLowestPrice
    {
      get
      {
        // The parentheses state the rule the discount type follows: the gift is worth the lowest
        // price among the products being sold.
        return LanguageService.IsArmenian ? "Նվեր (վաճառվող ապրանքացանկից նվազագույն գնի չափով զեղչ)" : LanguageService.IsRussian ? "Подарок (скидка на минимальную цену из списка товаров на продажу)" : "Gift (discount on the minimum price from the list of products for sale)";
      }
    }
    #endregion
  }
}
