 /*
  * Supplies the trade module's interface texts as static properties, each returning Armenian,
  * Russian or English text at the moment it is read. Every getter is an expression body, so
  * LanguageService is checked on each access and nothing is cached. A label that is read once
  * keeps the language that was active at that time. Armenian is tested first, then Russian, and
  * any other state falls back to English. Texts that hold {0} or {1} are composite format strings
  * for the caller to fill, and in every language the index, not the word order, ties each argument
  * to its slot.
  */
 using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
    /// <summary>
    /// Yes/no question shown when a DataMatrix code just scanned matches one that is already in the
    /// list; the caller decides from the answer whether the existing entry is removed.
    /// </summary>
    public static string ConfirmDeleteDataMatrix => LanguageService.IsArmenian
            ? "Սկանավորված DataMatrix-ի արժեքն առկա է ցուցակում։ Հեռացնե՞լ։"
            : LanguageService.IsRussian
            ? "Отсканированное значение DataMatrix уже есть в списке. Хотите удалить?"
            : "The scanned DataMatrix value is already in the list. Do you want to delete it?";

    public static string ECRConfiguration => LanguageService.IsArmenian
            ? "ՀԴՄ-ի կարգավորում"
            : LanguageService.IsRussian
            ? "Настройка ККМ"
            : "ECR Configuration";

    public static string PosTerminalReceipt => LanguageService.IsArmenian
            ? "Պոս տերմինալի անդորրագիր"
            : LanguageService.IsRussian
            ? "Чек POS-терминала"
            : "Pos Terminal Receipt";

    public static string Continue => LanguageService.IsArmenian
            ? "Շարունակել"
            : LanguageService.IsRussian
            ? "Продолжить"
            : "Unhold";

    public static string CheckStatus => LanguageService.IsArmenian
            ? "Ստուգել կարգավիճակը"
            : LanguageService.IsRussian
            ? "Проверить статус"
            : "Check status";

    /// <summary>
    /// Label for a registration number. The Armenian branch sits on the same line as its check,
    /// which changes only the layout, not the order in which the languages are tested.
    /// </summary>
    public static string CRN => LanguageService.IsArmenian ? "Գրանցման համար" :
                LanguageService.IsRussian
            ? "Регистрационный N"
            : "Registration N";

    /// <summary>
    /// Journal title for the list of products whose DataMatrix marks have been withdrawn from
    /// circulation.
    /// </summary>
    public static string EMarkReceipListJournal =>
        LanguageService.IsArmenian
            ? "Շրջ․ դուրսգրված դրոշմանիշերի ապրանքացանկ"
            : LanguageService.IsRussian
                ? "Список товаров маркировки выведенных из оборота"
                : "Product list of DataMatrix withdrawn from circulation";

    /// <summary>
    /// Three numbered steps for activating a device through the receipt app. Each branch is a raw
    /// string literal: the column of the closing quotes sets the margin, so leading spaces up to
    /// that column are removed, the line breaks between steps are kept, and no newline is added
    /// before the first step or after the last.
    /// </summary>
    public static string EMarkReceiptAddText =>
        LanguageService.IsArmenian
            ? """
              1․ Մուտք գործեք e-Mark Receipt հավելվածի «Ավելացնել սարքեր» բաժին:
              2. «Ակտիվացնել սարք» հրամանով սկանավորեք պատկերված DataMatrix-ը:
              3․ Սեղմեք այս պատուհանի «Կատարել» հրամանը։ 
              """
            : LanguageService.IsRussian
                ? """
                  1․ Перейдите в раздел "Активация устройств" в приложении e-Mark Receipt.
                  2. Просканируйте изображение DataMatrix с помощью команды "Активировать устройство".
                  3․ Нажмите команду «Выполнить» в этом окне. 
                  """
                : """
                  1․ Go to the "Device Activation" section in the e-Mark Receipt app.
                  2. Scan the DataMatrix using the "Activate Device" command.
                  3․ Click the ОК command in this window.
                  """;

    public static string EMarkReceiptApp => LanguageService.IsArmenian
        ? "e-Mark Receipt հավելված"
        : LanguageService.IsRussian
            ? "e-Mark Receipt приложение"
            : "e-Mark Receipt application";

    public static string EMarkReceiptButton => LanguageService.IsArmenian
        ? "Դրոշմ․ դուրսգրում"
        : LanguageService.IsRussian
            ? "Вывод маркировки"
            : "DataMatrix Withdrawal";


    public static string EMarkReceiptDevice => LanguageService.IsArmenian
        ? "e-Mark Receipt սարք"
        : LanguageService.IsRussian
            ? "e-Mark Receipt устройство"
            : "e-Mark Receipt device";

    public static string EMarkReceiptDoc => LanguageService.IsArmenian
        ? "Դրոշմանիշերի շրջանառությունից դուրսգրում"
        : LanguageService.IsRussian
            ? "Вывод маркировки из оборота"
            : "DataMatrix Withdrawal from circulation";

    public static string EMarkReceiptIntegration => LanguageService.IsArmenian
        ? "Համակցում e-Mark Receipt հավելվածի հետ"
        : LanguageService.IsRussian
            ? "Интеграция с приложением e-Mark Receipt"
            : "Integration with the e-Mark Receipt application";

    public static string EMarkReceiptNumber => LanguageService.IsArmenian
        ? "e-Mark Receipt ՏՀ N"
        : LanguageService.IsRussian
            ? "e-Mark Receipt ИП N"
            : "e-Mark Receipt IA N";

    public static string ErrorsInList => LanguageService.IsArmenian
        ? "Ցուցակում առկա են սխալներ"
        : LanguageService.IsRussian
            ? "В списке обнаружены ошибки"
            : "There are errors in the list";

    /// <summary>
    /// Takes two arguments: {0} is the user and {1} is the field. The Russian and English sentences
    /// name the field first but keep the same indices, so string.Format(UserFieldIsEmpty, "admin",
    /// "Email") gives, in English, The value of field "Email" for user "admin" is empty.
    /// </summary>
    public static string UserFieldIsEmpty => LanguageService.IsArmenian
        ? "\"{0}\" օգտագործողի \"{1}\" դաշտի արժեքը դատարկ է"
        : LanguageService.IsRussian
            ? "Значение поля \"{1}\" для пользователя \"{0}\" пустое."
            : "The value of field \"{1}\" for user \"{0}\" is empty";

    /// <summary>
    /// Warns that the withdrawal takes the mark out of circulation before partial sales and is not
    /// meant for recording a sale of marked goods. The Armenian raw string wraps its first sentence
    /// over two lines, and that line break appears in the text.
    /// </summary>
    public static string EMarkReceiptText => LanguageService.IsArmenian
        ? """
          Այս գործողությամբ դրոշմանիշը ԴՈՒՐՍ Է ԳՐՎՈՒՄ ՇՐՋԱՆԱՌՈՒԹՅՈՒՆԻՑ մինչև մասնակի վաճառքների
          իրականացումը։
          Այն ՆԱԽԱՏԵՍՎԱԾ ՉԷ դրոշմանիշային ապրանքի վաճառքը գրանցելու համար։
          """
        : LanguageService.IsRussian
            ? """
              Данная операция ВЫВОДИТ маркировку ИЗ ОБОРОТА до частичной продажи.
              ОНО НЕ ПРЕДНАЗНАЧЕНА для продажи маркированного товара.
              """
            : """
              This operation WITHDRAW marking FROM CIRCULATION before partial sale.
              IT IS NOT INTENDED for the sale of marked goods.
              """;

    /// <summary>
    /// Message for the rule that Group and Segment may not both be filled; this property supplies
    /// only the text, not the check.
    /// </summary>
    public static string ElScaleOrTerminalGroupAndSegmentExclusion => LanguageService.IsArmenian
       ? "Խումբ և Սեգմենտ դաշտերը չեն կարող միաժամանակ լրացված լինել։"
        : LanguageService.IsRussian
            ? "Поля Группа и Сегмент нельзя заполнять одновременно."
            : "You cannot fill in both the Group and Segment fields at the same time.";

    public static string ChangePrePaymentECRCheckNum => LanguageService.IsArmenian
        ? "Խմբագրել կանխավճարի ՀԴՄ կտրոնի N-ը"
        : LanguageService.IsRussian
            ? "Редактировать N чека ККМ предоплаты"
            : "Edit prepayment ECR check N";

    /// <summary>
    /// Validation text for the scale model it names, for which a PLU code of 0 is not accepted.
    /// </summary>
    public static string PLUCanNotBeZeroForCasCLScales => LanguageService.IsArmenian
        ? "CAS CL մոդելի կշեռքների դեպքում PLU կոդը չի կարող լինել 0"
        : LanguageService.IsRussian
            ? "Для весов модели CAS CL код PLU не может быть 0"
            : "For CAS CL model scales the PLU code cannot be 0";

    public static string AllowSaleWithQRCodes => LanguageService.IsArmenian
        ? "Թույլ տալ վաճառքի ժամանակ օգտագործել QR կոճակներ"
        : LanguageService.IsRussian
            ? "Разрешить использовать QR-код во время продаж"
            : "Allow the use QR codes during sales";

    /// <summary>
    /// Refusal shown when a bonus card is picked in simple mode.
    /// </summary>
    public static string BonusCardIsNotAllowedInSamplePOS => LanguageService.IsArmenian
        ? "Պարզ ռեժիմում հնարավոր չէ ընտրել բոնուսային քարտ"
        : LanguageService.IsRussian
            ? "В простом режиме невозможно выбрать бонусную карту"
            : "It is not possible to select a bonus card in simple mode";

    /// <summary>
    /// Two halves of a shortened withdrawal caption. Joined with a space, the Armenian halves give
    /// exactly the Armenian EMarkReceiptButton text. The Russian and English halves are shortened
    /// wordings of their own.
    /// </summary>
    public static string EMarkReceiptButtonPart1 => LanguageService.IsArmenian ? "Դրոշմ․"
        : LanguageService.IsRussian
            ? "Марк․"
            : "Mark․";

    public static string EMarkReceiptButtonPart2 => LanguageService.IsArmenian ? "դուրսգրում"
        : LanguageService.IsRussian
            ? "вывод"
            : "withdrawal";

    public static string ExportEMarkCodes => LanguageService.IsArmenian ? "Արտահանել դրոշմավորման ծածկագրերը"
        : LanguageService.IsRussian
            ? "Экспортировать коды маркировки"
            : "Export marking codes";

    public static string EMarkCodesExported => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերն արտահանված են"
        : LanguageService.IsRussian
            ? "Коды маркировки экспортированы"
            : "Marking codes have been exported";

    public static string SampleScreenMode => LanguageService.IsArmenian ? "Պարզ էկրան"
        : LanguageService.IsRussian
            ? "Простой экран"
            : "Simple interface";

    /// <summary>
    /// Same caption as SampleScreenMode with a bracketed suffix, so the two modes can be told apart
    /// in one list.
    /// </summary>
    public static string SampleScreenWithFavoritesMode => LanguageService.IsArmenian ? "Պարզ էկրան (Ընտրյալներ)"
        : LanguageService.IsRussian
            ? "Простой экран (Избранные)"
            : "Simple interface (Favorites)";

    public static string MTListWithSalePrice => LanguageService.IsArmenian ? "Ապրանքների ցուցակ (Վաճառքի գին/գումար)"
        : LanguageService.IsRussian
            ? "Список товаров (Цена продажи/сумма)"
            : "Products list (Sale price/amount)";

    /// <summary>
    /// The 1024 limit is written into each text rather than passed as a placeholder, so changing
    /// the limit means editing all three strings.
    /// </summary>
    public static string POSWindowMinimumSizeMustBe1024 => LanguageService.IsArmenian ? "ՊՈՍ պատուհանը հասանելի չէ 1024 չափից փոքր էկրանների համար"
        : LanguageService.IsRussian
            ? "Окно POS не доступно на экранах размером менее 1024"
            : "Window POS is not supported on screens smaller than 1024";

    /// <summary>
    /// {0} receives the name of the document type whose marking codes cannot be exported.
    /// </summary>
    public static string EMarkExportIsNotAvailableForThisTypeOfDoc => LanguageService.IsArmenian ? "\"{0}\" տեսակի փաստաթղթի դրոշմավորման ծածկագրերը հնարավոր չէ արտահանել:"
        : LanguageService.IsRussian
            ? "Коды маркировки для типа документа \"{0}\" не возможно экспортировать."
            : "Marking codes for document type \"{0}\" cannot be exported.";

    public static string Ungrouped => LanguageService.IsArmenian ? "Չխմբավորված"
        : LanguageService.IsRussian
            ? "Негруппированный"
            : "Ungrouped";

    /// <summary>
    /// {0} receives the barcode. The report name is quoted inside the text in each language.
    /// </summary>
    public static string BarCodeInSaleAnalysisNotExist => LanguageService.IsArmenian ? "{0} գծ. կոդով ապրանքը բացակայում է \"Վաճառքների վերլուծություն\" հաշվետվությունից"
        : LanguageService.IsRussian
            ? "Товар с штрихкодом {0} отсутствует в отчете \"Анализ продаж\""
            : "Item with barcode {0} does not exist in “Sales analysis” report";

    /// <summary>
    /// This text and the next three cover weighing a product: a prompt to place the product, a note
    /// that the reading is in progress, a confirmation that the weight was assigned, and advice to
    /// check the scale settings.
    /// </summary>
    public static string PlaceProductOnScale => LanguageService.IsArmenian ? "Տեղադրեք ապրանքը կշեռքի վրա"
        : LanguageService.IsRussian
            ? "Поместите товар на весы"
            : "Place the product on the scale";

    public static string WeightReading => LanguageService.IsArmenian ? "Կատարվում է քաշի ընթերցում"
        : LanguageService.IsRussian
            ? "Производится замер веса"
            : "Weight reading";

    public static string WeightAssigned => LanguageService.IsArmenian ? "Քաշը վերագրված է"
        : LanguageService.IsRussian
            ? "Вес присвоен"
            : "Weight assigned";

    public static string CheckScaleConnection => LanguageService.IsArmenian ? "Ստուգեք կշեռքի կարգավորումները"
        : LanguageService.IsRussian
            ? "Проверьте настройки весов"
            : "Check scale settings";

    public static string SearchViaBarcode => LanguageService.IsArmenian ? "Փնտրել գծիկավոր կոդով" :
                LanguageService.IsRussian
            ? "Փնտրել գծիկավոր կոդով"
            : "Փնտրել գծիկավոր կոդով";

    public static string SearchViaProductCode => LanguageService.IsArmenian ? "Փնտրել ապրանքի կոդով" :
                LanguageService.IsRussian
            ? "Փնտրել ապրանքի կոդով"
            : "Փնտրել ապրանքի կոդով";

    public static string SearchViaBarcodeAndProductCode => LanguageService.IsArmenian ? "Փնտրել գծիկավոր կոդով և ապրանքի կոդով" :
                LanguageService.IsRussian
            ? "Փնտրել գծիկավոր կոդով և ապրանքի կոդով"
            : "Փնտրել գծիկավոր կոդով և ապրանքի կոդով";

    public static string ProductSearchMode => LanguageService.IsArmenian ? "Ապրանքի կամ ծառայության փնտրման ռեժիմ" :
                LanguageService.IsRussian
            ? "Ապրանքի կամ ծառայության փնտրման ռեժիմ"
            : "Ապրանքի կամ ծառայության փնտրման ռեժիմ";

    public static string SalesDocsWithoutDocsCaption => LanguageService.IsArmenian ? "Վաճառքի" :
                LanguageService.IsRussian
            ? "Վաճառքի"
            : "Վաճառքի";

    public static string TradeStorageAndOtherAccounting => LanguageService.IsArmenian ? "Առևտուր, պահեստ և այլ հաշվառումներ"
        : LanguageService.IsRussian
            ? "Торговый, складской и прочий учет"
            : "Trade, storage and other accounting";

    /// <summary>
    /// Captions for movement with confirmation and movement with entry confirmation. In English and
    /// Armenian the two texts differ only by the words for entry.
    /// </summary>
    public static string MTMoveWithConfirmation => LanguageService.IsArmenian ? "Ապրանքների տեղաշարժ հաստատումով"
        : LanguageService.IsRussian
            ? "Перемещение товаров с подтверждением"
            : "Products movement with confirmation";

    public static string MTMoveWithEntryConfirmation => LanguageService.IsArmenian ? "Ապրանքների տեղաշարժ մուտքի հաստատումով"
        : LanguageService.IsRussian
            ? "Подтверждение перемещения товара при поступлении"
            : "Products movement with entry confirmation";

    public static string EntryConfirmation => LanguageService.IsArmenian ? "Մուտքագրման հաստատում"
        : LanguageService.IsRussian
            ? "Подтверждение приема"
            : "Entry confirmation";

    public static string Status => LanguageService.IsArmenian ? "Կարգավիճակ"
       : LanguageService.IsRussian
            ? "Статус"
            : "Status";

    public static string ShowStocktakingColumns => LanguageService.IsArmenian ? "Ցույց տալ գույքագրման սյուները"
        : LanguageService.IsRussian
            ? "Показать колонки инвентаризации "
            : "Show stocktaking columns";

    public static string OptionCannotBeDeactivatedError => LanguageService.IsArmenian ? "\"{0}\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում առկա են այդ տիպի փաստաթղթեր:"
        : LanguageService.IsRussian
            ? "\"{0}\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում առկա են այդ տիպի փաստաթղթեր:"
            : "\"{0}\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում առկա են այդ տիպի փաստաթղթեր:";

    /// <summary>
    /// InTransit and Completed are short status names. MTMoveStatusOnWay and MTMoveStatusCompleted
    /// further down give longer sentences for the same two states.
    /// </summary>
    public static string GoodsOnTheWay => LanguageService.IsArmenian ? "Ապրանքներ ճանապարհին" :
        LanguageService.IsRussian
            ? "Товары в пути"
            : "Goods on the way";

    public static string InTransit => LanguageService.IsArmenian ? "Փոխադրման մեջ" :
        LanguageService.IsRussian
            ? "В пути"
            : "In transit";

    public static string Completed => LanguageService.IsArmenian ? "Ավարտված" :
        LanguageService.IsRussian
            ? "Завершенный"
            : "Completed";

    public static string MTMoveStatusOnWay => LanguageService.IsArmenian ? "Ապրանքները գտնվում են ճանապարհին"
        : LanguageService.IsRussian
            ? "Товары в пути"
            : "The products are on the way";

    public static string MTMoveStatusCompleted => LanguageService.IsArmenian ? "Տեղաշարժը կատարված է"
        : LanguageService.IsRussian
            ? "Перемещение завершено"
            : "Movement completed";

    /// <summary>
    /// {0} receives the user name. The text reports that this user may not change the
    /// entry-confirmation status.
    /// </summary>
    public static string UserCannotConfirmMTMove => LanguageService.IsArmenian ? "{0} օգտագործողը իրավասու չէ փոխել մուտքի հաստատման կարգավիճակը"
        : LanguageService.IsRussian
            ? "{0} пользователь не имеет полномочия на изменение статуса подтверждения"
            : "{0} user does not have permission to change confirmation status";

    public static string LegalStatus => LanguageService.IsArmenian ? "Իրավ. կարգավիճակ"
        : LanguageService.IsRussian
            ? "Юр. статус"
            : "Legal Status";

    /// <summary>
    /// Label for the check number of the prepayment that a document uses as its base.
    /// </summary>
    public static string ECRBasePrePaymentCheckNum => LanguageService.IsArmenian ? "Հիմք կանխավճարի ՀԴՄ կտրոնի N"
        : LanguageService.IsRussian
            ? "N базового чека аванса ККМ"
            : "Base prepayment ECR check N";

    public static string PrePaymentECRCheck => LanguageService.IsArmenian ? "Կանխավճարի ՀԴՄ կտրոն"
        : LanguageService.IsRussian
            ? "Կանխավճարի ՀԴՄ կտրոն"
            : "Prepayment ECR Check";

    /// <summary>
    /// This label and the next three describe prepayments: outflow split into non-cash and cash,
    /// then total inflow and total outflow. None of them takes placeholders.
    /// </summary>
    public static string PrepaymentOutByCard => LanguageService.IsArmenian ? "Կանխավճարի ելք (անկանխիկ)"
        : LanguageService.IsRussian
            ? "Списание аванса (Безналичные)"
            : "Prepayment output (Non-cash)";

    public static string PrepaymentOutCash => LanguageService.IsArmenian ? "Կանխավճարի ելք (կանխիկ)"
        : LanguageService.IsRussian
            ? "Списание аванса (наличные)"
            : "Prepayment output (cash)";

    public static string PrepaymentTotalIn => LanguageService.IsArmenian ? "Կանխավճարի մուտք (ընդհանուր)"
        : LanguageService.IsRussian
            ? "Аванс (итого)"
            : "Prepayment (total)";

    public static string PrepaymentTotalOut => LanguageService.IsArmenian ? "Կանխավճարի ելք (ընդհանուր)"
        : LanguageService.IsRussian
            ? "Списание аванса (итого)"
            : "Prepayment output (total)";

    /// <summary>
    /// Question shown when the register check was not printed, offering to cancel the non-cash
    /// payment already made through the POS terminal.
    /// </summary>
    public static string CancelPaymentQuestion => LanguageService.IsArmenian ? "Ուշադրություն։ ՀԴՄ կտրոնը չի տպվել, ցանկանու՞մ եք չեղարկել POS տերմինալով կատարված անկանխիկ վճարումը։"
        : LanguageService.IsRussian
            ? "Ուշադրություն։ ՀԴՄ կտրոնը չի տպվել, ցանկանու՞մ եք չեղարկել POS տերմինալով կատարված անկանխիկ վճարումը։"
            : "Ուշադրություն։ ՀԴՄ կտրոնը չի տպվել, ցանկանու՞մ եք չեղարկել POS տերմինալով կատարված անկանխիկ վճարումը։";

    /// <summary>
    /// The Armenian branch is a two-line raw string, so that caption breaks after its first line.
    /// The Russian and English texts are single lines.
    /// </summary>
    public static string PrintPrepaymentCheckSeparately => LanguageService.IsArmenian
        ? """
          Կտրոնի տպիչով կանխավճարի
          ՀԴՄ կտրոնը տպել առանձին
          """
        : LanguageService.IsRussian
            ? "Печатать чек ККМ \u200B\u200Bо предоплате отдельно"
            : "Print prepayment ECR check separately";

    public static string FillByStockTakingResults => LanguageService.IsArmenian
        ? "Լրացնել քանակները՝ հաշվի առնելով գույքագրման տարբերությունը."
        : LanguageService.IsRussian
            ? "Заполнить количество, учитывая отклонение в запасах:"
            : "Fill in the quantities, taking into account the inventory discrepancy:";

    /// <summary>
    /// Validation text for when the credit amount being returned is larger than the credit amount
    /// in the base document.
    /// </summary>
    public static string ReturnByCreditSumGreaterThanBaseDocByCreditSum => LanguageService.IsArmenian
        ? "Վերադարձվող ապառիկ գումարը մեծ է հիմք փաստաթղթի ապառիկ գումարից"
        : LanguageService.IsRussian
            ? "Сумма возврата кредитной оплаты больше суммы кредитной оплаты документа основания"
            : "Returning credit amount is greater than credit amount in base document";

    /// <summary>
    /// {0} is the caption of the discount-server setting. The texts are written for the contract
    /// dialog's warning; no earlier text exists.
    /// </summary>
    public static string ConnectTob2bquatavikDiscountServerIsFalse => LanguageService.IsArmenian
        ? "Բոնուսներն օգտագործվում են, սակայն «{0}» պարամետրն անջատված է․ պայմանագրի բոնուսային դաշտերը չեն ցուցադրվում։"
        : LanguageService.IsRussian
            ? "Бонусы используются, но параметр «{0}» выключен: бонусные поля договора не отображаются."
            : "Bonuses are in use, but \"{0}\" is off: the contract's bonus fields are not shown.";
}
