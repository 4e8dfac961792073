using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// В эл. весах экспортировать {0} как порядковый номер
        /// </summary>
        public static string ExportElScaleNextCodeAs
        {
            // The check order is Armenian, then Russian, and any other language falls through to
            // the English text. This holds for every property in this class. The single
            // placeholder {0} must stay in all three variants, because the caller formats
            // whichever one is returned.
            get { return LanguageService.IsArmenian ? "Էլ. կշեռքում որպես {0}հերթական կոդ արտահանել" : LanguageService.IsRussian ? "В эл. весах экспортировать {0} как порядковый номер" : "Export to el. scale {0} as a next code"; }
        }
        /// <summary>
        /// Экспортировать в дополнительных единицах
        /// </summary>
        public static string ExportForAltUnit
        {
            // The getter is re-evaluated on every read, so a language switch takes effect the next
            // time the property is read. A caller that stores the string keeps the old language.
            get { return LanguageService.IsArmenian ? "Արտահանել լրացուցիչ չ/մ-ի համար" : LanguageService.IsRussian ? "Экспортировать в дополнительных единицах" : "Export for additional unit of measure"; }
        }
        /// <summary>
        /// Экспорт в формате эл. весов
        /// </summary>
        public static string ExportForScale
        {
            get { return LanguageService.IsArmenian ? "Արտահանել էլ. կշեռքի ֆորմատով" : LanguageService.IsRussian ? "Экспорт в формате эл. весов" : "Export in scale format"; }
        }
        /// <summary>
        /// Экспортировать  в формате ТСД (терминала  сбора данных)
        /// </summary>
        public static string ExportForTerminal
        {
            // The Russian text is longer than the Armenian and English ones. Any fixed-width
            // caption that shows this property has to fit the widest variant.
            get { return LanguageService.IsArmenian ? "Արտահանել տերմինալի ֆորմատով" : LanguageService.IsRussian ? "Экспортировать  в формате ТСД (терминала  сбора данных)" : "Export with terminal format"; }
        }

        /// <summary>
        /// Экспортировать в Бонусный сервер
        /// </summary>
        public static string ExportToDiscountServer
        {
            // There is no placeholder here, so callers must use the text as is and must not pass
            // it to a format call with arguments.
            get { return LanguageService.IsArmenian ? "Արտահանել Բոնուսային սերվեր" : LanguageService.IsRussian ? "Экспортировать в Бонусный сервер" : "Export To Discount Server"; }
        }

        /// <summary>
        /// Внешняя единица
        /// </summary>
        public static string ExternalUnit
        {
            get { return LanguageService.IsArmenian ? "Արտաքին միավոր" : LanguageService.IsRussian ? "Внешняя единица" : "External unit"; }
        }
        /// <summary>
        /// % розничной наценки
        /// </summary>
        public static string Extra
        {
            // The percent sign is literal text and sits before or after the words depending on the
            // language. It is not a format specifier, because the string has no braces.
            get { return LanguageService.IsArmenian ? "Հավելագին %" : LanguageService.IsRussian ? "% розничной наценки" : "Added value %"; }
        }
        /// <summary>
        /// Избран.
        /// </summary>
        public static string FavoritsShort
        {
            get { return LanguageService.IsArmenian ? "Ընտրյալ" : LanguageService.IsRussian ? "Избран." : "Quick pick"; }
        }

        /// <summary>
        /// Цена со скидкой в валюте
        /// </summary>
        public static string FCDiscountedPrice
        {
            get { return LanguageService.IsArmenian ? "Զեղչված գին արտ." : LanguageService.IsRussian ? "Цена со скидкой в валюте" : "Discounted price in curr."; }
        }
        /// <summary>
        /// Цена со скидкой в валюте
        /// </summary>
        public static string FCDiscPrice
        {
            get { return LanguageService.IsArmenian ? "Զեղչված գին արտարժ." : LanguageService.IsRussian ? "Цена со скидкой в валюте" : "Discounted price in curr."; }
        }
        /// <summary>
        /// FEFO
        /// </summary>
        public static string FEFODistibute
        {
            // Russian and English both return the same abbreviation, and only Armenian spells the
            // idea out. Changing one branch does not change the others.
            get { return LanguageService.IsArmenian ? "Բաշխել ըստ Օգտ. ժամկ." : LanguageService.IsRussian ? "FEFO" : "FEFO"; }
        }
        /// <summary>
        /// Заполнить все наличие?
        /// </summary>
        public static string FillAllAvailability
        {
            get { return LanguageService.IsArmenian ? "Լրացնե՞լ ամբողջ առկայությունը" : LanguageService.IsRussian ? "Заполнить все наличие?" : "Fill all availability?"; }
        }
        /// <summary>
        /// Для открытия или закрытия смены необходимо заполнить "Порядковый номер смены" для кассы "{0}"
        /// </summary>
        public static string FillCashierShiftNextNumber
        {
            // The escaped quotes around {0} become literal double quotes in the message. {0} is
            // the cash desk, so callers pass exactly one argument in every language.
            get { return LanguageService.IsArmenian ? "Հերթափոխ բացելու կամ փակելու համար \"{0}\" դրամարկղի համար լրացրեք Հերթափոխի N դաշտը:" : LanguageService.IsRussian ? "Для открытия или закрытия смены необходимо заполнить \"Порядковый номер смены\" для кассы \"{0}\"" : "Fill cashier shift next number for \"{0}\" cashdesk"; }
        }

        /// <summary>
        /// Заполнить текущие цены
        /// </summary>
        public static string FillCurrentPrices
        {
            get { return LanguageService.IsArmenian ? "Լրաց․ գործող գները" : LanguageService.IsRussian ? "Заполнить текущие цены" : "Fill current prices"; }
        }
        /// <summary>
        /// Для закрытия смены заполните кассу пользователя
        /// </summary>
        public static string FillDefaultCashDeskForClosingCashierShift
        {
            // The Armenian variant ends with a trailing space and the others do not. Code that
            // compares or trims this text sees different lengths per language.
            get { return LanguageService.IsArmenian ? "Հերթափոխ փակելու համար լրացրեք օգտագործողի լռությամբ դրամարկղը " : LanguageService.IsRussian ? "Для закрытия смены заполните кассу пользователя" : "Fill user default cash desk for closing cashier shift"; }
        }

        /// <summary>
        /// Для открытия смены заполните кассу пользователя
        /// </summary>
        public static string FillDefaultCashDeskForOpeningCashierShift
        {
            get { return LanguageService.IsArmenian ? "Հերթափոխ բացելու համար լրացրեք օգտագործողի լռությամբ դրամարկղը" : LanguageService.IsRussian ? "Для открытия смены заполните кассу пользователя" : "Fill user default cash desk for opening cashier shift"; }
        }

        /// <summary>
        /// Имя экспортировать как полное имя
        /// </summary>
        public static string FillFullCaptionWithCaption
        {
            get { return LanguageService.IsArmenian ? "Որպես լրիվ անվանում արտահանել անվանումը" : LanguageService.IsRussian ? "Имя экспортировать как полное имя" : "Export caption instead of full caption"; }
        }
    
        /// <summary>
        /// Заполнить по ценам последней закупки
        /// </summary>
        public static string FillLatestPurchasePrices
        {
            get { return LanguageService.IsArmenian ? "Լրացնել վերջին ձեռքբերման գներով" : LanguageService.IsRussian ? "Заполнить по ценам последней закупки" : "Fill the latest purchase prices"; }
        }
        /// <summary>
        /// Заполнить новую цену
        /// </summary>
        public static string FillNewPrice
        {
            get { return LanguageService.IsArmenian ? "Լրացնել նոր գինը" : LanguageService.IsRussian ? "Заполнить новую цену" : "Fill new price"; }
        }
        /// <summary>
        /// Нужно заполнить только одно из полей
        /// </summary>
        public static string FillOnlyOneField
        {
            get { return LanguageService.IsArmenian ? "Անհրաժեշտ է լրացնել դաշտերից միայն մեկը" : LanguageService.IsRussian ? "Нужно заполнить только одно из полей" : "Fill only one of the fields"; }
        }

        /// <summary>
        /// Заполнить поля документа значениями из документа основания?
        /// </summary>
        public static string FillUsingBaseQ
        {
            // Ending with a question mark marks this as a confirmation prompt. The Armenian text
            // puts its question mark over a vowel inside a word, as that language does, rather
            // than at the end.
            get { return LanguageService.IsArmenian ? "Լրացնե՞լ փաստաթղթի դաշտերը հիմք փաստաթղթի դաշտերի արժեքներով" : LanguageService.IsRussian ? "Заполнить поля документа значениями из документа основания?" : "Fill documents fields by base document field values?"; }
        }

        /// <summary>
        /// Заполнить фактические количества нулями?
        /// </summary>
        public static string FillZeroForActualQuantity
        {
            // The English variant has a space before its question mark and the Russian does not.
            // Any test that compares these strings exactly must match each variant separately.
            get { return LanguageService.IsArmenian ? "Փաստացի քանակները լրացնե՞լ զրո:" : LanguageService.IsRussian ? "Заполнить фактические количества нулями?" : "Do you want to fill zero actual quantity ?"; }
        }

        /// <summary>
        /// Поиск по ИНН
        /// </summary>
        public static string FindByTaxCode
        {
            get { return LanguageService.IsArmenian ? "Փնտրել ՀՎՀՀ-ով" : LanguageService.IsRussian ? "Поиск по ИНН" : "Find by Tax Code"; }
        }

        /// <summary>
        /// Отпечаток компьютера (Fingerprint)
        /// </summary>
        public static string FingerPrint
        {
            get { return LanguageService.IsArmenian ? "Համակարգչի նույնացուցիչ (Fingerprint)" : LanguageService.IsRussian ? "Отпечаток компьютера (Fingerprint)" : "Computer Fingerprint"; }
        }

        /// <summary>
        /// Фискальный номер
        /// </summary>
        public static string FiscalNum
        {
            get { return LanguageService.IsArmenian ? "Ֆիսկալ համար" : LanguageService.IsRussian ? "Фискальный номер" : "Fiscal number"; }
        }
        /// <summary>
        /// Фиксированная цена
        /// </summary>
        public static string FixedPrice
        {
            get { return LanguageService.IsArmenian ? "Հաստատուն գին" : LanguageService.IsRussian ? "Фиксированная цена" : "Fixed price"; }
        }
        /// <summary>
        /// Для изменения дневного п/н документ должен быть в состоянии черновика
        /// </summary>
        public static string ForDayOrderNumberChangeDocMustBeDraft
        {
            // The Russian and Armenian texts say the day number can be changed only for a draft
            // document. The English text states the same rule as a requirement that the document
            // be in draft mode.
            get { return LanguageService.IsArmenian ? "Օրվա հ/հ-ը կարելի է փոխել միայն  սևագիր փաստաթղթի համար" : LanguageService.IsRussian ? "П/н дня можно изменить только для документа черновика" : "To change day order number the document must be in draft mode."; }
        }
        /// <summary>
        /// Иностранец
        /// </summary>
        public static string ForeignPartner
        {
            get { return LanguageService.IsArmenian ? "Օտարերկրացի" : LanguageService.IsRussian ? "Иностранец" : "Foreign partner"; }
        }
        /// <summary>
        /// Сформировать для дополнительных единиц
        /// </summary>
        public static string FormingForAltUnit
        {
            get { return LanguageService.IsArmenian ? "Ձևավորել լրացուցիչ չ/մ-ի համար" : LanguageService.IsRussian ? "Сформировать для дополнительных единиц" : "Form for additional unit of measure"; }
        }

        /// <summary>
        /// Ձևավորվող գնի տեսակ
        /// </summary>
        public static string FormingPrice
        {
            // The summary above shows the Armenian text, while most summaries in this class show
            // the Russian one. Here the property returns the Russian "Формируемые цены" for
            // Russian users.
            get { return LanguageService.IsArmenian ? "Ձևավորվող գնի տեսակ" : LanguageService.IsRussian ? "Формируемые цены" : "Forming price type"; }
        }
        /// <summary>
        /// Ձևավորվող գնի տեսակ`\n     {0}\n     ({1}, {2})
        /// </summary>
        public static string FormingPriceCurrVAT
        {
            // Each variant has three placeholders, {0}, {1} and {2}, so callers must supply three
            // arguments. The line breaks are literal CR LF pairs. Armenian puts {0} on its own
            // indented line, Russian puts {0} on its own line, and English keeps {0} on the first
            // line. With {0}="Retail", {1}="AMD" and {2}="VAT", the English result is "Forming
            // price type: Retail" followed by "(AMD, VAT)" on the next line.
            get { return LanguageService.IsArmenian ? "Ձևավորվող գնի տեսակ`\r\n     {0}\r\n     ({1}, {2})" : LanguageService.IsRussian ? "Формируемые цены:\r\n{0}\r\n({1}, {2})" : "Forming price type: {0}\r\n({1}, {2})"; }
        }
        /// <summary>
        /// Действующие значения формируемых цен
        /// </summary>
        public static string FormingPriceOldValues
        {
            get { return LanguageService.IsArmenian ? "Ձևավորվող գնի գործող արժեքներ" : LanguageService.IsRussian ? "Действующие значения формируемых цен" : "Current values of forming price"; }
        }
        /// <summary>
        /// Не указано соответствие мат. значения с внутренним значением.
        /// </summary>
        public static string ForPartMTNotExistMap
        {
            // {0} is the supplier and {1} is the item code in every language, even though the
            // Russian and English texts name {1} before {0}. Callers must keep the argument order
            // supplier, then code. The Russian text ends with a trailing space.
            get { return LanguageService.IsArmenian ? "{0}  մատակարարի {1} կոդով ապրանքի համար համապատասխանեցված չէ ներքին ապրանքի կոդ" : LanguageService.IsRussian ? "Для товара с кодом {1} от поставщика {0} не указано соответствие с внутренним кодом " : "For Item {1} of supplier {0} inner product code is not matched"; }
        }
        /// <summary>
        /// К оплате
        /// </summary>
        public static string ForPay
        {
            get { return LanguageService.IsArmenian ? "Վճարման" : LanguageService.IsRussian ? "К оплате" : "Amount Due"; }
        }
        /// <summary>
        /// К оплате
        /// </summary>
        public static string ForPayShort
        {
            // This is the short form of ForPay above. In Russian both properties return the same
            // text, while Armenian and English use abbreviated or different wording.
            get { return LanguageService.IsArmenian ? "Վճ. ենթ." : LanguageService.IsRussian ? "К оплате" : "To pay"; }
        }
        /// <summary>
        /// Для просмотра документа необходимо его зарегистрировать
        /// </summary>
        public static string ForPrintPrevMustSaveDoc
        {
            get { return LanguageService.IsArmenian ? "Փաստաթուղթը դիտելու համար այն անհրաժեշտ է գրանցել" : LanguageService.IsRussian ? "Для просмотра документа необходимо его зарегистрировать" : "You must save the document for viewing it"; }
        }
        /// <summary>
        /// Для генерирования отчета документ необходимо зарегистрировать
        /// </summary>
        public static string ForReportMustSaveDoc
        {
            get { return LanguageService.IsArmenian ? "Հաշվետվությունը  գեներացնելու համար փաստաթուղթն անհրաժեշտ է գրանցել:" : LanguageService.IsRussian ? "Для генерирования отчета документ необходимо зарегистрировать" : "For generating report  the document must be saved"; }
        }
        /// <summary>
        /// Для данной строки ввод количества на уровне партий. После редактирования количества в строке эти данные будут изменены.
        /// </summary>
        public static string ForRowSelectedParties
        {
            // This message warns that editing a row's quantity discards the batch-level
            // quantities. The wording differs by language, with Russian saying the data will be
            // changed and Armenian and English saying the batches will be removed.
            get { return LanguageService.IsArmenian ? "Այս տողի համար ընտրված են խմբաքանակներ, քանակը խմբագրելուց հետո այդ խմբաքանակները կհեռացվեն" : LanguageService.IsRussian ? "Для данной строки количество введено вручную на уровне партий. После редактирования количества в строке эти данные будут изменены." : "For this row selected batches, after editing quantity batches will be deleted"; }
        }
        /// <summary>
        /// Закупка через подотчетное лицо (односторонний акт)
        /// </summary>
        public static string FromAdvanceHolder1Act
        {
            get { return LanguageService.IsArmenian ? "Առհաշվից` միակողմանի գնման ակտով" : LanguageService.IsRussian ? "Закупка через подотчетное лицо (односторонний акт)" : "Unilateral purch. act"; }
        }
        /// <summary>
        /// Закупка через подотчетное лицо ( двусторонний акт)
        /// </summary>
        public static string FromAdvanceHolder2Act
        {
            get { return LanguageService.IsArmenian ? "Առհաշվից` երկկողմանի գնման ակտով" : LanguageService.IsRussian ? "Закупка через подотчетное лицо (двусторонний акт)" : "Bilateral purch. act"; }
        }
        /// <summary>
        /// Без налогов
        /// </summary>
        public static string FromShopWithCheck
        {
            // The property name and what it returns do not line up. All three variants mean
            // "without taxes", so look up usages by property name rather than by text.
            get { return LanguageService.IsArmenian ? "Առանց հարկերի" : LanguageService.IsRussian ? "Без налогов" : "Without taxes"; }
        }
        /// <summary>
        /// От поставщика на основе С/Ф
        /// </summary>
        public static string FromSuplyerWithInvoice
        {
            get { return LanguageService.IsArmenian ? "Մատակարարից` Հ/Ա-ով" : LanguageService.IsRussian ? "От поставщика на основе С/Ф" : "From supplier with invoice"; }
        }
        /// <summary>
        /// Сгенерировать штих код
        /// </summary>
        public static string GenerateBarcode
        {
            get { return LanguageService.IsArmenian ? "Գեներացնել գծիկավոր կոդ" : LanguageService.IsRussian ? "Сгенерировать штрихкод" : "Generate barcode"; }
        }
        /// <summary>
        /// Генерация штрихкодов завершена. Количество сгенерированных кодов {0}.
        /// </summary>
        public static string GenerateBarcodeCompleted
        {
            // {0} is the count of generated barcodes. Every variant puts the number last, so any
            // number format applied by the caller shows up at the end of the sentence.
            get { return LanguageService.IsArmenian ? "Գծիկավոր կոդերի գեներացումն ավարտվեց: Գեներացված գծ. կոդերի քանակը` {0}" : LanguageService.IsRussian ? "Генерация штрихкодов завершена. Количество генерированных кодов {0}" : "Barcode assignment completed. Number of assigned codes: {0}"; }
        }
        /// <summary>
        /// При генерировании нового штрихкода, значение поля "{0}" будет удалено. Продолжить выполнение операции?
        /// </summary>
        public static string GenerateBarcodeConfirm
        {
            // {0} is the caption of the field that will be cleared. It is wrapped in literal
            // quotes in all three languages. The English text uses a typographic apostrophe, not
            // an ASCII one.
            get { return LanguageService.IsArmenian ? "Նոր գծիկավոր կոդ գեներացնելիս դաշտի \"{0}\" արժեքը կհեռացվի: Շարունակե՞լ:" : LanguageService.IsRussian ? "При генерировании нового штрихкода значение поля \"{0}\" будет удалено. Продолжить?" : "For generating new barcode, field’s value \"{0}\" will be deleted. Continue?"; }
        }
        /// <summary>
        /// Формирования сводных документов по корректировке бонусных баллов на основе начисленных бонусов
        /// </summary>
        public static string GenerateBonusAccumulationDocument
        {
            // This text and the four properties after it describe batch generation of summary
            // documents. The English wording is in title-like case, so it should be kept
            // consistent when adding siblings.
            get { return LanguageService.IsArmenian ? "Կուտակված բոնուսների հիման վրա բոնուսի խմբային վերանայում փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов по корректировке бонусных баллов на основе начисленных бонусов" : "Create Bonuses group revision documents on accumulated bonuses"; }
        }
        /// <summary>
        /// Формирования сводных документов по корректировке задолжностей партнеров на основе оплата кредитами
        /// </summary>
        public static string GenerateOnCreditPaymentsDocuments
        {
            get { return LanguageService.IsArmenian ? "Ապառիկ վճարումների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов по корректировке задолжностей партнеров на основе оплата кредитами" : "Create Revise partner debt (group) documents on Credit payments"; }
        }
        /// <summary>
        /// Формирования сводных документов по корректировке задолжностей партнеров на основе зачетов аванса
        /// </summary>
        public static string GeneratePrepaymentsDocuments
        {
            get { return LanguageService.IsArmenian ? "Կանխավճարի մարումների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов по корректировке задолжностей партнеров на основе зачетов аванса" : "Create Revise partner debt (group) documents on Prepayments"; }
        }
        /// <summary>
        /// Формирования сводных документов по корректировке задолжностей партнеров на основе возвратов
        /// </summary>
        public static string GenerateReturnPaymentsDocuments
        {
            get { return LanguageService.IsArmenian ? "Վերադարձների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов по корректировке задолжностей партнеров на основе возвратов" : "Create Revise partner debt (group) documents on Return documents"; }
        }
        /// <summary>
        /// Формирования сводных документов по корректировке бонусных баллов на основе оплат бонусом
        /// </summary>
        public static string GenerateUsedBonusDocuments
        {
            get { return LanguageService.IsArmenian ? "Բոնուսի մարումների հիման վրա բոնուսի խմբային վերանայում փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов по корректировке бонусных баллов на основе оплат бонусом" : "Create Bonuses group revision documents on bonus payments"; }
        }
        /// <summary>
        /// Формирования списка смен участвующие в обмене
        /// </summary>
        public static string GetCashierShiftsReadyForExport
        {
            get { return LanguageService.IsArmenian ? "Փոխանակման ենթակա հերթափոխերի ստացում" : LanguageService.IsRussian ? "Формирования списка смен участвующие в обмене" : "Get cashier shifts ready for export"; }
        }
        /// <summary>
        /// Задача: Свод документов по кассе "{0}" смена "{1}"
        /// </summary>
        public static string GetDocumentGroupsByCashierShift
        {
            // The expression spans two lines, and the English string is the final fallback. {0} is
            // the cash desk and {1} is the shift number in all three variants.
            get { return LanguageService.IsArmenian ? "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի վաճառքի և վերադարձի փաստաթղթերի խմբավորում" : LanguageService.IsRussian ? "Свод документов продаж и возвратов произведенных в кассе \"{0}\" за смену \"{1}\"" :
                                                                                                                                                                    "Group the sale and return documents of \"{0}\" cashdesk's number \"{1}\" shift";
            }
        }
        /// <summary>
        /// Задача: Формирования сводных документов продаж и возврата
        /// </summary>
        public static string GetDocumentsByCashierShift
        {
            get { return LanguageService.IsArmenian ? "Խմբավորված վաճառքի և վերադարձի փաստաթղթերի ձևավորում" : LanguageService.IsRussian ? "Формирования сводных документов продаж и возврата" : "Create grouped sales and return documents"; }
        }
        /// <summary>
        /// задача: Сбор оплат по кассе "{0}" за смену "{1}"
        /// </summary>
        public static string GetPaymentsByCashierShift
        {
            // The argument order matches GetDocumentGroupsByCashierShift, with the cash desk first
            // and the shift second. Both properties can be formatted with the same argument pair.
            get { return LanguageService.IsArmenian ? "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի վճարումների հավաքագրում" : LanguageService.IsRussian ? "Сбор оплат произведенных в кассе \"{0}\" за смену \"{1}\"" : "Collection of payments of \"{0}\" cashdesk's number \"{1}\" shift"; }
        }
        /// <summary>
        /// Рассчитать скидку
        /// </summary>
        public static string GiveDiscount
        {
            get { return LanguageService.IsArmenian ? "Զեղչել" : LanguageService.IsRussian ? "Рассчитать скидку" : "To discount"; }
        }
        /// <summary>
        /// Обнаружен товар или услуга с указанным кодом из классификатора ОКПД/ТНВЭД
        /// </summary>
        public static string GoodOrServiceExistsWithCPA
        {
            // The Russian variant ends with a trailing space. The English variant names the
            // classifiers with Latin abbreviations, while the other languages use local ones.
            get { return LanguageService.IsArmenian ? "Տվյալ ԱԴԳՏ/ԱԴԳԱԱ դասակարգչով գոյություն ունի ապրանք կամ ծառայություն" : LanguageService.IsRussian ? "Обнаружен товар или услуга с указанным кодом из классификатора ОКПД/ТНВЭД " : "With mentioned CPA /CNFEA classifier, product or service exists"; }
        }
        /// <summary>
        /// Товары
        /// </summary>
        public static string Goods
        {
            get { return LanguageService.IsArmenian ? "Ապրանքներ" : LanguageService.IsRussian ? "Товары" : "Products"; }
        }
        /// <summary>
        /// Расчет себестоимости приобретения
        /// </summary>
        public static string GoodsCostCalculation
        {
            get { return LanguageService.IsArmenian ? "Ձեռքբերման ինքնարժեքի հաշվարկ" : LanguageService.IsRussian ? "Расчет себестоимости приобретения" : "Cost calculation report"; }
        }
        /// <summary>
        /// Расчет себестоимости приобретения ({0})
        /// </summary>
        public static string GoodsCostCalculationHeader
        {
            // This is the same phrase as GoodsCostCalculation with {0} appended in parentheses.
            // The English wording differs between the two, with "Cost calculation report" there
            // and "Purchase cost calculation" here.
            get { return LanguageService.IsArmenian ? "Ձեռքբերման ինքնարժեքի հաշվարկ ({0})" : LanguageService.IsRussian ? "Расчет себестоимости приобретения ({0})" : "Purchase cost calculation ({0})"; }
        }
        /// <summary>
        /// Количество товаров
        /// </summary>
        public static string GoodsCount
        {
            get { return LanguageService.IsArmenian ? "Ապրանքների քանակը" : LanguageService.IsRussian ? "Количество товаров" : "Quantity of products"; }
        }
        /// <summary>
        /// Подчиненные справочники (товары и услуги)
        /// </summary>
        public static string GoodsDirectories
        {
            get { return LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների ենթատեղեկատուներ" : LanguageService.IsRussian ? "Подчиненные справочники (товары и услуги)" : "Products and services subdirectories"; }
        }
        /// <summary>
        /// Товара или услуги с наименованием "{0}" не существует
        /// </summary>
        public static string GoodServiceWithNameDoesNotExist
        {
            // {0} is the name that was searched for. Quotes are added by the string itself, so
            // callers pass the bare name.
            get { return LanguageService.IsArmenian ? "\"{0}\" անվանումով ապրանք կամ ծառայություն գոյություն չունի" : LanguageService.IsRussian ? "Товара или услуги с наименованием \"{0}\" не существует" : "Product or service with the name \"{0}\" does not exist."; }
        }
        /// <summary>
        /// Остаток
        /// </summary>
        public static string GoodsRem
        {
            get { return LanguageService.IsArmenian ? "Մնացորդ" : LanguageService.IsRussian ? "Остаток" : "Balance"; }
        }
        /// <summary>
        /// Инвентаризации товаров
        /// </summary>
        public static string GoodsStockTakingRep
        {
            get { return LanguageService.IsArmenian ? "Ապրանքների գույքագրման մատյան" : LanguageService.IsRussian ? "Инвентаризации товаров" : "Products stocktaking journal"; }
        }
        /// <summary>
        /// Себестоимость единицы
        /// </summary>
        public static string GoodUnitCost
        {
            get { return LanguageService.IsArmenian ? "Միավորի ինքնարժեք" : LanguageService.IsRussian ? "Себестоимость единицы" : "Unit cost"; }
        }
        /// <summary>
        /// Товара с наименованием "{0}" не существует
        /// </summary>
        public static string GoodWithNameDoesNotExist
        {
            // This is the product-only counterpart of GoodServiceWithNameDoesNotExist and follows
            // the same quoting and single-argument rule.
            get { return LanguageService.IsArmenian ? "\"{0}\" անվանումով ապրանք գոյություն չունի" : LanguageService.IsRussian ? "Товара с наименованием \"{0}\" не существует" : "Product with the name \"{0}\" does not exist."; }
        }
        /// <summary>
        /// Автоматически растягивать колонки
        /// </summary>
        public static string GridColumnAutoWidth
        {
            // The Armenian and English texts are short labels, but the Russian one is a full
            // phrase. Layouts sized for Armenian or English may clip the Russian text.
            get { return LanguageService.IsArmenian ? "Լայնքի ավտոկարգավորում" : LanguageService.IsRussian ? "Автоматически растягивать колонки по ширине списка" : "Column's auto width"; }
        }
        /// <summary>
        /// Բացվածք
        /// </summary>
        public static string Groove
        {
            // The summary shows the Armenian text. The Russian branch returns "Детализация", so
            // the English wording and the Russian wording are not direct translations of each
            // other.
            get { return LanguageService.IsArmenian ? "Բացվածք" : LanguageService.IsRussian ? "Детализация" : "The groove"; }
        }
        /// <summary>
        /// Групп. добавление
        /// </summary>
        public static string GroupAddition
        {
            get { return LanguageService.IsArmenian ? "Խմբ. ավելացում" : LanguageService.IsRussian ? "Групп. добавление" : "Grp. addition"; }
        }
        /// <summary>
        /// Группировать по
        /// </summary>
        public static string GroupBy
        {
            get { return LanguageService.IsArmenian ? "Խմբավորել ըստ" : LanguageService.IsRussian ? "Группировать по" : "Group by"; }
        }
        /// <summary>
        /// Группировать по договору
        /// </summary>
        public static string GroupByContract
        {
            get { return LanguageService.IsArmenian ? "Խմբավորել ըստ պայմանագրի" : LanguageService.IsRussian ? "Группировать по договору" : "Group by contract"; }
        }
        /// <summary>
        /// Группировать по партнерам
        /// </summary>
        public static string GroupByPartner
        {
            get { return LanguageService.IsArmenian ? "Խմբավորել ըստ գործընկերոջ" : LanguageService.IsRussian ? "Группировать по партнерам" : "Group by partner"; }
        }
        /// <summary>
        /// Имя группы
        /// </summary>
        public static string GroupsName
        {
            get { return LanguageService.IsArmenian ? "Խմբի անվանում" : LanguageService.IsRussian ? "Имя группы" : "Group's name"; }
        }
        /// <summary>
        /// Группа(дерево)
        /// </summary>
        public static string GroupTreeView
        {
            get { return LanguageService.IsArmenian ? "Խումբ (ծառատիպ)" : LanguageService.IsRussian ? "Группа (дерево)" : "Group (Tree-view)"; }
        }
        /// <summary>
        /// Товарам
        /// </summary>
        public static string GrpByMT
        {
            // This property and the two that follow complete a "group by" phrase. Russian uses the
            // dative case to follow "Группировать по", so these texts are not standalone nouns in
            // Russian.
            get { return LanguageService.IsArmenian ? "Ապրանքների" : LanguageService.IsRussian ? "Товарам" : "Products"; }
        }
        /// <summary>
        /// Товарам и услугам
        /// </summary>
        public static string GrpByMTAndServices
        {
            get { return LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների" : LanguageService.IsRussian ? "Товарам и услугам" : "Products And Services"; }
        }
        /// <summary>
        /// Партнерам
        /// </summary>
        public static string GrpByPart
        {
            get { return LanguageService.IsArmenian ? "Գործընկերների" : LanguageService.IsRussian ? "Партнерам" : "Partners"; }
        }
        /// <summary>
        /// О программе AS-Trade
        /// </summary>
        public static string HlpAbout
        {
            // The product name differs by language, with a transliterated Armenian abbreviation
            // and a Latin name for Russian and English.
            get { return LanguageService.IsArmenian ? "ՀԾ-Առևտուր համակարգի մասին" : LanguageService.IsRussian ? "О программе AS-Trade" : "About AS-Trade"; }
        }
        /// <summary>
        /// Горячие клавиши
        /// </summary>
        public static string HotKeys
        {
            get { return LanguageService.IsArmenian ? "Արագ հասանելիության ստեղներ" : LanguageService.IsRussian ? "Горячие клавиши" : "Hot keys"; }
        }
        /// <summary>
        /// Разные команды не могут иметь одинаковые горячие комбинации клавиш
        /// </summary>
        public static string HotKeysMustDiffer
        {
            // This text is shown when two commands share a hot key. It carries no placeholder, so
            // the conflicting key cannot be named inside this message.
            get { return LanguageService.IsArmenian ? "Տարբեր հրամաններ չեն կարող ունենալ նույն արագ հասանելիության ստեղնը" : LanguageService.IsRussian ? "Разные команды не могут иметь одинаковые горячие клавиши" : "Different commands cannot have same hot keys"; }
        }
    }
}
