namespace QuataVik.SME.Trade.Common;

using QuataVik.SME.Common;

public static partial class Resources {
    /// <summary>
    ///   Looks up a localized string similar to Data analyzing error.
    /// </summary>
    public static string DataAnalyzingError {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Գրանցման տվյալների մշակման սխալ";
        }
        if (LanguageService.IsRussian)
        {
          return "Ошибка обработки данных регистрации";
        }
        return "Data analyzing error";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Data compression has been completed.
    /// </summary>
    public static string DataCompressionHasBeenCompleted {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Տվյալների սեղմումն ավարտված է";
        }
        if (LanguageService.IsRussian)
        {
          return "Сжатие данных завершено";
        }
        return "Data compression has been completed";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Data compression is in progress, please wait.
    /// </summary>
    public static string DataCompressionIsInProgress {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կատարվում է տվյալների սեղմում, խնդրում ենք սպասել";
        }
        if (LanguageService.IsRussian)
        {
          return "Идет сжатие данных, пожалуйста, подождите";
        }
        return "Data compression is in progress, please wait";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Data receiving error.
    /// </summary>
    public static string DataReceivingError {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կշեռքից տվյալների ստացման սխալ";
        }
        if (LanguageService.IsRussian)
        {
          return "Ошибка приема данных из терминала";
        }
        return "Data receiving error";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Data transmitting error.
    /// </summary>
    public static string DataTransmittingError {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Տվյալները կշեռքին փոխանցման սխալ";
        }
        if (LanguageService.IsRussian)
        {
          return "Ошибка передачи данных в терминал";
        }
        return "Data transmitting error";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Driver is busy.
    /// </summary>
    public static string DriverIsBusy {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կշեռքի դրայվերը զբաղված է";
        }
        if (LanguageService.IsRussian)
        {
          return "Драйвер занят";
        }
        return "Driver is busy";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to File not found.
    /// </summary>
    public static string FileNotFound {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Ֆայլը չի \u200B\u200Bգտնվել";
        }
        if (LanguageService.IsRussian)
        {
          return "Файл не найден";
        }
        return "File not found";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to No more items in a list.
    /// </summary>
    public static string NoMoreItemsInList {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կշեռքի տեղեկատուում գրառումներ այլևս չկան";
        }
        if (LanguageService.IsRussian)
        {
          return "В справочнике больше нет записей";
        }
        return "No more items in a list";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to No more memory in the terminal for loading this amount of data.
    /// </summary>
    public static string NoMoreMemoryInTheTerminalForLoadingThisAmountOfData {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կշեռքի հիշողությունը բավարար չէ նման ծավալի տվյալներ ներմուծելու համար";
        }
        if (LanguageService.IsRussian)
        {
          return "Не хватает памяти в терминале для загрузки такого объема данных";
        }
        return "No more memory in the terminal for loading this amount of data";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to No more registrations on USB-Flash.
    /// </summary>
    public static string NoMoreRegistrationsOnUSBFlash {
      get {
        if (LanguageService.IsArmenian)
        {
          return "USB ֆլեշ կրիչում աշգրանցման ֆայլեր չկան";
        }
        if (LanguageService.IsRussian)
        {
          return "На USB-flash больше нет файлов регистраций";
        }
        return "No more registrations on USB-Flash";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to No more space in a driver&apos;s buffer.
    /// </summary>
    public static string NoMoreSpaceInDriversBuffer {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Դրայվերի բուֆերում տվյալների գրանցման տարածք չկա";
        }
        if (LanguageService.IsRussian)
        {
          return "Нет места для записи данных в буфер драйвера";
        }
        return "No more space in a driver's buffer";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Setting mode error.
    /// </summary>
    public static string SettingModeError {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Դրայվերի աշխատանքային ռեժիմի սահմանման սխալ";
        }
        if (LanguageService.IsRussian)
        {
          return "Ошибка установки режима работы драйвера";
        }
        return "Setting mode error";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Terminal not found.
    /// </summary>
    public static string TerminalNotFound {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Կշեռքը չի \u200B\u200Bգտնվել";
        }
        if (LanguageService.IsRussian)
        {
          return "Терминал не найден";
        }
        return "Terminal not found";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to This error code is not supported by this driver version.
    /// </summary>
    public static string ThisErrorCodeIsNotSupportedByThisDriverVersion {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Տվյալ սխալի կոդը չի օգտագործվում դրայվերի ընթացիկ տարբերակում";
        }
        if (LanguageService.IsRussian)
        {
          return "Данный код ошибки не используется в текущей версии драйвер";
        }
        return "This error code is not supported by this driver version";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Wrong property&apos;s value.
    /// </summary>
    public static string WrongPropertysValue {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Հատկության սխալ արժեք";
        }
        if (LanguageService.IsRussian)
        {
          return "Неверное значение свойства";
        }
        return "Wrong property's value";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Clear items list from the scale.
    /// </summary>
    public static string EraseItemsFromScale {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Հեռացնել ապրանքները կշեռքից";
        }
        if (LanguageService.IsRussian)
        {
          return "Очистить список товары в весах";
        }
        return "Clear items list from the scale";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Removing item list from the scale.
    /// </summary>
    public static string ErasingItemsFromScale {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Ապրանքների հեռացում կշեռքից";
        }
        if (LanguageService.IsRussian)
        {
          return "Очистка списка товаров на весах";
        }
        return "Removing item list from the scale";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Confirm to clear items list in scale.
    /// </summary>
    public static string ConfirmErasingItemsFromScale {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Հաստատեք կշեռքից ապրանքների հեռացումը";
        }
        if (LanguageService.IsRussian)
        {
          return "Подтвердите очистку списка товаров в весах";
        }
        return "Confirm to clear items list in scale";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to DIGI SM (direct connection).
    /// </summary>
    public static string DigiDirectConnection {
      get {
        if (LanguageService.IsArmenian)
        {
          return "DIGI SM (ուղիղ կապ)";
        }
        if (LanguageService.IsRussian)
        {
          return "DIGI SM (прямое подключение)";
        }
        return "DIGI SM (direct connection)";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to TM-A (direct connection).
    /// </summary>
    public static string TMADirectConnection {
      get {
        if (LanguageService.IsArmenian)
        {
          return "TM-A (ուղիղ կապ)";
        }
        if (LanguageService.IsRussian)
        {
          return "TM-A (прямое подключение)";
        }
        return "TM-A (direct connection)";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to ID document type.
    /// </summary>
    public static string IDDocTypes {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Անձը հաստատող փաստաթղթի տեսակներ";
        }
        if (LanguageService.IsRussian)
        {
          return "Типы документов, удостоверяющих личность";
        }
        return "ID document type";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to The document cannot be created for a warehouse with the Retail (accounting at sales prices) tag.
    /// </summary>
    public static string StorageMustBeWholesale {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Փաստաթուղթը հնարավոր չէ ստեղծել Մանրածախ (հաշվառում վաճառքի գներով) հայտանիշով պահեստի դեպքում";
        }
        if (LanguageService.IsRussian)
        {
          return "Документ не может быть создан для склада с тегом Розница (учет по отпускным ценам).";
        }
        return "The document cannot be created for a warehouse with the Retail (accounting at sales prices) tag";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The system automatically saves the information entered in the POS window to a local computer file.
    ///If the system crashes, the saved information will be restored when the Sale window is opened for the first time..
    /// </summary>
    public static string AutoSaveInfoMessage {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Դրույթի նշումը թույլ է տալիս ավտոմատ կերպով պահպանել Վաճառակետ (POS) ենթահամակարգի Վաճառք պատուհանում մուտքագրված տեղեկատվությունը համակարգչի ժամանակավոր ֆայլում:\r\nԵթե ծրագրի աշխատանքը խափանվել է, ապա պահպանված տեղեկատվությունը կվերականգնվի Վաճառքի պատուհանը առաջին անգամ բացելիս:";
        }
        if (LanguageService.IsRussian)
        {
          return "Указание параметра позволяет автоматически сохранять информацию, введенную в окне Продажа подсистемы \"Tочкa продаж (POS)\", во временный файл на компьютере.\r\nВ случае сбоя программы сохраненная информация будет восстановлена при первом открытии окна Продажи.";
        }
        return "The system automatically saves the information entered in the POS window to a local computer file.\r\nIf the system crashes, the saved information will be restored when the Sale window is opened for the first time.";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Autosave sale detected..
    /// </summary>
    public static string FoundAutoSavedSale {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Հայտնաբերվել է ավտոմատ պահպանված վաճառք:";
        }
        if (LanguageService.IsRussian)
        {
          return "Обнаружена автосохраненная продажа.";
        }
        return "Autosave sale detected.";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The system crashed during the last operation..
    /// </summary>
    public static string HappendEmergencyStopOfApplication {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Վերջին գործողության ընթացքում տեղի է ունեցել ծրագրի աշխատանքի խափանում:";
        }
        if (LanguageService.IsRussian)
        {
          return "Во время последней операции произошел сбой системы.";
        }
        return "The system crashed during the last operation.";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Autosave document (sale, return) every.
    /// </summary>
    public static string OptionAutoSave {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Ավտոմատ պահպանել փաստաթուղթը (վաճառք, վերադարձ) յուր.";
        }
        if (LanguageService.IsRussian)
        {
          return "Автоматически сохранять документы (продажи, возвраты) каждые";
        }
        return "Autosave document (sale, return) every";
      }
    }

    
    /// <summary>
    ///   Looks up a localized string similar to Barcode format N.
    /// </summary>
    public static string PrintBarCodeN {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Պիտակի գծ․ կոդի ֆորմատի N";
        }
        if (LanguageService.IsRussian)
        {
          return "Штрихкод формат N";
        }
        return "Barcode format N";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Print label N.
    /// </summary>
    public static string PrintLabelN {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Պիտակի ձևանմուշի N";
        }
        if (LanguageService.IsRussian)
        {
          return "Этикетка печати N";
        }
        return "Print label N";
      }
    }
    

    /// <summary>
    ///   Looks up a localized string similar to Piece item.
    /// </summary>
    public static string PieceItem {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Հատով հաշվառվող ապրանք";
        }
        if (LanguageService.IsRussian)
        {
          return "Штучный товар";
        }
        return "Piece item";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Weight item.
    /// </summary>
    public static string WeighedItem {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Քաշային ապրանք";
        }
        if (LanguageService.IsRussian)
        {
          return "Весовой товар";
        }
        return "Weight Item";
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Show only user navigator.
    /// </summary>
    public static string ShowOnlyUserAWP {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Ցույց տալ միայն օգտագործողի ուղղորդիչը \r\nև Վաճառակետ (POS) ենթահամակարգը";
        }
        if (LanguageService.IsRussian)
        {
          return "Показать только навигатор пользователя";
        }
        return "Show only user navigator";
      }
    }


    /// <summary>
    ///   Looks up a localized string similar to Discount exists with {0} price type.
    /// </summary>
    public static string ExistDiscountWithPriceType {
      get {
        if (LanguageService.IsArmenian)
        {
          return "\"{0}\" գնի տեսակով սահմանված է զեղչ";
        }
        if (LanguageService.IsRussian)
        {
          return "Скидка существует с типом цены \"{0}\"";
        }
        return "Discount exists with {0} price type";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Mertech M-ER 727 (direct connection).
    /// </summary>
    public static string MertechDirectConnection {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Mertech M-ER 727 (ուղիղ կապ)";
        }
        if (LanguageService.IsRussian)
        {
          return "Mertech M-ER 727 (прямое подключение)";
        }
        return "Mertech M-ER 727 (direct connection)";
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Էլ. կշեռքի գաղտնաբառը սխալ է.
    /// </summary>
    public static string ElScalePasswordIsIncorrect {
      get {
        if (LanguageService.IsArmenian)
        {
          return "Էլ. կշեռքի գաղտնաբառը սխալ է";
        }
        if (LanguageService.IsRussian)
        {
          return "Неверный пароль весов";
        }
        return "Scale password is incorrect";
      }
    }

    public static string MerchantStatements
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Սպասարկման կետերի քաղվածք";
            }
            if (LanguageService.IsRussian)
            {
                return "Выписка торгового эквайринга";
            }
            return "Merchant Statements";
        }
    }

    public static string PostingDate
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Հաշվանցման ամսաթիվ";
            }
            if (LanguageService.IsRussian)
            {
                return "Дата проводки";
            }
            return "Posting Date";
        }
    }

    public static string IBTransactionDate
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գործառնության ամսաթիվ";
            }
            if (LanguageService.IsRussian)
            {
                return "Дата сделки";
            }
            return "Transaction Date";
        }
    }

    public static string TransactionType
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գործարքի տիպ";
            }
            if (LanguageService.IsRussian)
            {
                return "Направление сдеки";
            }
            return "Transaction Type";
        }
    }

    public static string TransactionCurrency
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գործարքի արժույթ";
            }
            if (LanguageService.IsRussian)
            {
                return "Валюта транзакции";
            }
            return "Transaction Currency";
        }
    }

    public static string TransactionAmount
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գործարքի գումար";
            }
            if (LanguageService.IsRussian)
            {
                return "Сумма транзакции";
            }
            return "Transaction Amount";
        }
    }

    public static string Commission
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Միջնորդավճար";
            }
            if (LanguageService.IsRussian)
            {
                return "Комиссия";
            }
            return "Commission";
        }
    }

    public static string AmountWithoutCommision
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գումարն առանց միջնորդավճարի";
            }
            if (LanguageService.IsRussian)
            {
                return "Сумма без комиссии";
            }
            return "Amount Without Commision";
        }
    }

    public static string MerchantName
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Սպասարկման կետի անվանում";
            }
            if (LanguageService.IsRussian)
            {
                return "Имя торгового эквайринга";
            }
            return "Merchant Name";
        }
    }

    public static string CardType
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Քարտի տիպ";
            }
            if (LanguageService.IsRussian)
            {
                return "Тип карты";
            }
            return "Card Type";
        }
    }

    public static string CardBelongingType
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Քարտի թողարկող";
            }
            if (LanguageService.IsRussian)
            {
                return "Эмитент карты";
            }
            return "Card Belonging Type";
        }
    }

    public static string RRN
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "RRN";
            }
            if (LanguageService.IsRussian)
            {
                return "RRN";
            }
            return "RRN";
        }
    }

    public static string TerminalNumber
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Տերմինալի N";
            }
            if (LanguageService.IsRussian)
            {
                return "Терминал N";
            }
            return "Terminal Number";
        }
    }

    public static string AuthorizationCode
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ավտորիզացիոն կոդ";
            }
            if (LanguageService.IsRussian)
            {
                return "Код авторизации";
            }
            return "Authorization Code";
        }
    }

    public static string DetectedVariations
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Հայտնաբերված շեղումներ";
            }
            if (LanguageService.IsRussian)
            {
                return "Обнаруженные расхождения";
            }
            return "Detected variations";
        }
    }

    public static string ProductDataFromB2B
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ապրանքի տվյալները b2b.quatavik հարթակում";
            }
            if (LanguageService.IsRussian)
            {
                return "Данные товара на b2b.quatavik";
            }
            return "Product's data from b2b.quatavik";
        }
    }

    public static string ProductVarianceCheckB2B
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ապրանքների շեղման ստուգում (b2b.quatavik)";
            }
            if (LanguageService.IsRussian)
            {
                return "Проверка расхождения товара (b2b.quatavik)";
            }
            return "Product variance check (b2b.quatavik)";
        }
    }

    public static string VarianceFieldsSelection
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ընտրել շեղման ստուգման ենթակա դաշտերը";
            }
            if (LanguageService.IsRussian)
            {
                return "Выбрать поля для проверки расхождений";
            }
            return "Select fields to be checked for variance";
        }
    }

    public static string IdnetifyProductsByEAN
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ապրանքները նույնականացվում են EAN գծ. կոդով:";
            }
            if (LanguageService.IsRussian)
            {
                return "Товары идентифицируются EAN штрих кодом.";
            }
            return "Products are identified by an EAN barcode.";
        }
    }

    public static string VarianceNotExist
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Շեղումներ չեն հայտնաբերվել";
            }
            if (LanguageService.IsRussian)
            {
                return "Расхождений  не обнаружено.";
            }
            return "There's no variance";
        }
    }

    /// <summary>
    /// Token PAN
    /// </summary>
    public static string TokenPan
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Apple Pay/Google Pay համար";
            }
            if (LanguageService.IsRussian)
            {
                return "Номер Apple Pay/Google Pay";
            }
            return "Apple Pay/Google Pay Number";
        }
    }

    /// <summary>
    /// SyncInterval
    /// </summary>
    public static string SyncInterval
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Համաժամանակեցնել յուր.(րոպե)";
            }
            if (LanguageService.IsRussian)
            {
                return "Синхронизировать каждые (минуты)";
            }
            return "Synchronize every (minutes)";
        }
    }

    /// <summary>
    /// Brand
    /// </summary>
    public static string Brand
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Մակնիշ";
            }
            if (LanguageService.IsRussian)
            {
                return "Марка";
            }
            return "Brand";
        }
    }

    /// <summary>
    /// IncludeVATInCost
    /// </summary>
    public static string IncludeVATInCost
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ներառել ԱԱՀ-ն ինքնարժեքի մեջ";
            }
            if (LanguageService.IsRussian)
            {
                return "НДС включить в себестоимость";
            }
            return "Include VAT in cost";
        }
    }

    /// <summary>
    /// IncludeVATInCost must be VAT
    /// </summary>
    public static string IncludeVATInCostMustBeVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "\"{0}\" նշված լինելու դեպքում փաստաթուղթը պետք է լինի ԱԱՀ-ով";
            }
            if (LanguageService.IsRussian)
            {
                return "Если указан «{0}», документ должен быть с НДС.";
            }
            return "If \"{0}\" is specified, the document must be with VAT.";
        }
    }

    /// <summary>
    /// Check Marking
    /// </summary>
    public static string CheckMarking
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ստուգել դրոշմանիշերի լրացումը";
            }
            if (LanguageService.IsRussian)
            {
                return "Проверять заполнение маркировки";
            }
            return "Check Marking";
        }
    }
    
    public static string IgnoreBonus
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Բոնուս չհաշվարկել";
            }
            if (LanguageService.IsRussian)
            {
                return "Do not calculate bonus";
            }
            return "Do not calculate bonus";
        }
    }

    public static string MarkingHasMismatch
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "\"{0}\" կոդով ապրանքի դրոշմավորման կոդերի քանակը չի համապատասխանում վաճառվող ապրանքի քանակին։"; 
            }
            if (LanguageService.IsRussian)
            {
                return "Количество кодов маркировки для товара с кодом «{0}» не соответствует количеству продаваемого товара.";
            }
            return "The number of marking codes for the product with the code \"{0}\" does not correspond to the quantity of the product being sold.";
        }
    }
    
    public static string ScanDataMatrix
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Ապրանքը ենթակա է պարտադիր դրոշմավորման։ Սկանավորեք ապրանքի DataMatrix ծածկագիրը։"; 
            }
            if (LanguageService.IsRussian)
            {
                return "Товар подлежит обязательной маркировке. Отсканируйте DataMatrix код товара.";
            }
            return "The product is subject to mandatory marking. Scan the product's DataMatrix code.";
        }
    }

    /// <summary>
    /// Look up a localized string similar to Save and print ECR check.
    /// </summary>
    public static string SaveAndPrintECR
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գրանցել և\r\nտպել ՀԴՄԿ";
            }
            if (LanguageService.IsRussian)
            {
                return "Зарегистрировать и\r\nраспечатать чек ККМ";
            }
            return "Save and\r\nprint ECR check";
        }
    }
    public static string SaveAndAutoPrintECR
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Փաստաթուղթը գրանցելիս ավտոմատ տպել ՀԴՄ կտրոնը";
            }
            if (LanguageService.IsRussian)
            {
                return "Автоматически печатать кассовый чек при регистрации документа";
            }
            return "Automatically print ECR check when registering a document";
        }
    }
    public static string ClassifierCheck
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Առկա են դատարկ ԱՏԳԱԱ դասակարգչով ապրանք(ներ)-ի տողեր";
            }
            if (LanguageService.IsRussian)
            {
                return "Обнаружены строки материальных ценностей с пустым классификатором ТНВЭД";
            }
            return "There are rows of material(s) with an empty CNFEA classifier.";
        }
    }

    /// <summary>
    /// Label items measurement unit name
    /// </summary>
    public static string LabelUnit
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գնապիտակի չափման միավոր";
            }
            if (LanguageService.IsRussian)
            {
                return "Единица измерения ценника";
            }
            return "Unit of measure of label";
        }
    }

    /// <summary>
    /// Label price settings
    /// </summary>
    public static string LabelPriceSettings
    {
        get
        {
            if (LanguageService.IsArmenian)
            {
                return "Գնապիտակում ցուցադրվող միավոր գնի կարգավորում (01․08․25-ից գործող օրենսդրական փոփոխություն)";
            }
            if (LanguageService.IsRussian)
            {
                return "Настройки цены за единицу, отображаемый на ценнике (изменение законодательства с 01.08.25)";
            }
            return "Label Unit Price Settings (legislative change effective from 01.08.2025)";
        }
    }
    
    /// <summary>
    /// Example of calculation
    /// </summary>
    public static string UnitPriceCalcExample
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Միավոր գնի հաշվարկի օրինակ";
            if (LanguageService.IsRussian)
                return "Пример расчета цены за единицу";
            return "Example of calculating unit price";
        }
    }

    /// <summary>
    /// UnitPrice
    /// </summary>
    public static string UnitPrice
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Միավոր գին";
            if (LanguageService.IsRussian)
                return "Цена за единицу ";
            return "Unit price";
        }
    }

    /// <summary>
    /// UnitPriceWithBrief
    /// </summary>
    public static string UnitPriceWithBrief
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Միավորի գին/1 Չ/մ";
            if (LanguageService.IsRussian)
                return "Цена за единицу/1Ед.изм.";
            return "Unit price/1 UoM";
        }
    }

    /// <summary>
    /// UnitPriceWithBriefWithoutRounding
    /// </summary>
    public static string UnitPriceWithBriefWithoutRounding
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Միավորի գին/1 Չ/մ (առանց կլորացման)";
            if (LanguageService.IsRussian)
                return "Цена за единицу/1Ед.изм. (без округления)";
            return "Unit price/1 UoM (without rounding)";
        }
    }

    /// <summary>
    /// View exaple
    /// </summary>
    public static string ViewExaple
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դիտել օրինակը";
            if (LanguageService.IsRussian)
                return "Посмотреть пример расчета";
            return "View example";
        }
    }

    /// <summary>
    /// According to Article 9.7 of the Law of the RA “On Trade and Services”, the price label must indicate the unit price of the product along with the selling price (the price is set for 1 kg, 1 l, 1 m, 1 m{0}, 1 m{1}, 1 piece).
    /// </summary>
    public static string LabelPriceLawText
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Առևտրի և ծառայությունների մասին\" ՀՀ օրենքի 9․7 հոդվածի համաձայն գնապիտակում վաճառքի գնի հետ մեկտեղ պետք է ներկայացվի ապրանքի միավոր գինը (գինը սահմանվում է 1կգ, 1լ, 1մ, 1մ{0}, 1մ{1}, 1հատ միավորների համար)";
            if (LanguageService.IsRussian)
                return "Согласно статье 9.7 закона РА «О торговле и услугах» на ценнике вместе с отпускной ценой должна быть указана цена за единицу товара (цена устанавливается за 1 кг, 1 л, 1 м, 1 м{0}, 1 м{1}, 1 шт.)";
            return "According to Article 9.7 of the Law of the RA “On Trade and Services”, the price label must indicate the unit price of the product along with the selling price (the price is set for 1 kg, 1 l, 1 m, 1 m{0}, 1 m{1}, 1 piece).";
        }
    }

    /// <summary>
    /// Please specify the price type and check the correctness of the calculation of the unit price of products on the label.
    /// </summary>
    public static string LabelPriceCalcText
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Նշեք գնի տեսակը և ստուգեք գնապիտակում միավոր գնի\r\nհաշվարկի ճշտությունը:";
            if (LanguageService.IsRussian)
                return "Укажите тип цены и проверьте правильность расчета цены за единицу \r\nтовара на ценнике.";
            return "Specify the price type and check the correctness of the calculation of the\r\nunit price of products on the label.";
        }
    }

    /// <summary>
    /// LabelPricePreview
    /// </summary>
    public static string LabelPricePreview
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գնապիտակում ցուցադրվող գների նախնական դիտում";
            if (LanguageService.IsRussian)
                return "Предварительный просмотр цен, отображаемых на ценнике";
            return "Preview of prices displayed on the label";
        }
    }
 
    public static string FieldEditedFromInvoicing
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Խմբագրվել է \"{0}\" դաշտը Հաշվարկային փաստաթղթերի ներմուծմամբ";
            if (LanguageService.IsRussian)
                return "\"{0}\" отредактирован при импорте Расчетных документов";
            return "The \"{0}\" has been edited when importing accounting documents";
        }
    }
}
