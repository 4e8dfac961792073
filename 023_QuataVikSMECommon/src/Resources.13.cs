/*
 * Supplies user-facing text for backups, cloud-drive linking, invoice mailing, grid column and
 * view management, sorting and grouping, licensing, cash-register errors, inventory collation and
 * data-exchange status, each as a static read-only string property. Every getter picks its text at
 * the moment it is read. It tests LanguageService.IsArmenian, then LanguageService.IsRussian, and
 * otherwise falls back to English, so the result follows whatever those flags report at call time
 * and nothing is cached. Many strings are composite-format templates with numbered placeholders
 * that are filled by index, so the argument order must match the numbers, not where the numbers
 * sit in each sentence.
 */
namespace QuataVik.SME.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Template with one placeholder, {0}, for the name of what was being backed up. In
        /// Armenian the placeholder is followed directly by a hyphenated suffix, so the argument
        /// should be a bare name with no surrounding words.
        /// </summary>
        public static string BackUpError
        {
            get
            {
                // Armenian is tested before Russian, so if both flags were true at once the
                // Armenian text would win. Reordering these checks changes which language is shown
                // in that case, and every property below uses the same order.
                if (LanguageService.IsArmenian)
                    return "{0}-ի պահուստային պատճենի ստեղծման սխալ";
                if (LanguageService.IsRussian)
                    return "При резервном копировании БД {0} произошла ошибка";
                // English is the fallback whenever neither flag is true, so a language that is not
                // recognised still gets readable text rather than null or an empty string.
                return "An error occurred while creating the {0} backup";
            }
        }

        /// <summary>
        /// Plain message with no placeholders. Passing it through a formatting call with extra
        /// arguments leaves it unchanged, because composite formatting ignores arguments that no
        /// placeholder refers to.
        /// </summary>
        public static string BackupIsNotYetComplete
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պահուստային պատճենի ստեղծումը դեռ ավարտված չէ";
                if (LanguageService.IsRussian)
                    return "Резервное копирование еще не завершено";
                return "Backup is not yet complete";
            }
        }

        /// <summary>
        /// Label for the action that links the program to a Dropbox account. DisConnectFromDropbox
        /// below is the label for the reverse action.
        /// </summary>
        public static string ConnectToDropbox
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միանալ Dropbox ամպային պահոցին";
                if (LanguageService.IsRussian)
                    return "Соединение с Dropbox";
                return "Connect to Dropbox cloud drive?";
            }
        }


        /// <summary>
        /// Counterpart of ConnectToDropbox for unlinking the account; it has no placeholders.
        /// </summary>
        public static string DisConnectFromDropbox
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անջատվել Dropbox ամպային պահոցից";
                if (LanguageService.IsRussian)
                    return "Отсоединиться от облачного хранилища Dropbox";
                return "Disconnect from Dropbox";
            }
        }

        /// <summary>
        /// Heading for the cloud backup settings group. LocalBackups further down is its
        /// counterpart for backups written to a folder.
        /// </summary>
        public static string OnlineBackups
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն պատճենում";
                if (LanguageService.IsRussian)
                    return "Сохранение резервных копий онлайн";
                return "Online backups";
            }
        }

        /// <summary>
        /// Option caption for pushing each newly created backup to Dropbox.
        /// OptionLocalBackUpExportPath below is the matching caption for a local folder.
        /// </summary>
        public static string OptionOnlineBackUpExportDropbox
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պահուստային պատճեն ստեղծելիս ավտոմատ արտահանել Dropbox";
                if (LanguageService.IsRussian)
                    return "При сохранении резервной копии автоматически экспортировать на Dropbox";
                return "Auto-export to Dropbox while creating a backup";
            }
        }

        /// <summary>
        /// Template whose single {0} sits at the end in every language, so the account name is the
        /// only argument. For example, formatting with "u1" gives "Dropbox user u1" in English.
        /// </summary>
        public static string DropboxUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Dropbox-ի օգտագործող {0}";
                if (LanguageService.IsRussian)
                    return "Пользователь Dropbox {0}";
                return "Dropbox user {0}";
            }
        }
        #region Invoice for pay 

        /// <summary>
        /// Belongs to the invoice-for-payment region and warns that a document lacking a buyer
        /// exists and is excluded from sending. ExistInvoiceWithEmptyBuyer below is the same
        /// warning for tax invoices.
        /// </summary>
        public static string ExistInvoiceForPayWithEmptyBuyer
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունի փոխանցման հաշիվ դատարկ գնորդով, որն ուղարկման ենթակա չէ";
                if (LanguageService.IsRussian)
                    return "Обнаружен счет на оплату в котором не указан покупатель, который не подлежит отправке.";
                return "Invoice for payment with unspecified buyer exists, which cannot be sent.";
            }
        }
        #endregion

        #region SendInvoice

        /// <summary>
        /// Tax-invoice form of the empty-buyer warning. It takes no arguments, so it cannot name
        /// the invoice that is affected.
        /// </summary>
        public static string ExistInvoiceWithEmptyBuyer
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունի հաշիվ ապրանքագիր դատարկ գնորդով, որն ուղարկման ենթակա չէ";
                if (LanguageService.IsRussian)
                    return "Обнаружена счет-фактура в котором не указан покупатель, который не подлежит отправке.";
                return "Invoice with unspecified buyer exists, which cannot be sent.";
            }
        }
        /// <summary>
        /// Prompt asking to save the document before an operation. All three languages end with a
        /// question, which suits a yes/no confirmation.
        /// </summary>
        public static string ForActionMustSaveDoc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գործողությունը կատարելու համար փաստաթուղթն անհրաժեշտ է հիշել: Հիշե՞լ փաստաթուղթը:";
                if (LanguageService.IsRussian)
                    return "Для выполнения операции нужно сохранить документ. Хотите сохранить?";
                return "You need to save the document to perform the operation. Do you want to save document?";
            }
        }
        #endregion

        /// <summary>
        /// Command caption for creating a storage input document. The Armenian text is an
        /// abbreviation, so the caption width differs a good deal between languages.
        /// </summary>
        public static string CreateMTIncome
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստեղծ. ՊՄՕ";
                if (LanguageService.IsRussian)
                    return "Создать поступление товаров";
                return "Create Storage input order";
            }
        }
        /// <summary>
        /// Two-argument template in which {0} is the partner code and {1} the name. Russian and
        /// English put {1} first and Armenian puts {0} first, which works because formatting fills
        /// slots by index: with "17" and "P", English gives "Added new partner P with code 17".
        /// Swapping the arguments would swap code and name in every language.
        /// </summary>
        public static string AddedNewPartner
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավելացել է {0} կոդով նոր գործընկեր` {1}";
                if (LanguageService.IsRussian)
                    return "Добавлен новый партнер {1} с кодом {0}";
                return "Added new partner {1} with code {0}";
            }
        }
        /// <summary>
        /// Template whose {0} is the number of materials added to the supplier list. The text does
        /// not change between singular and plural, so a count of 1 still reads with the plural noun
        /// in English.
        /// </summary>
        public static string AddedRowsInPartnersMT
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մատակարարների ապրանքացանկում ավելացել է {0} ապրանք";
                if (LanguageService.IsRussian)
                    return "В товары поставщика добавлено {0} ТМЦ";
                return "Added {0} materials to suppliers materials";
            }
        }

        #region ListViewColumnsManage_

        /// <summary>
        /// First of the column-management captions: titles for the available and shown column
        /// lists, the restore action and the group panel. None of them take arguments.
        /// </summary>
        public static string AvailableColumns
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հասանելի";
                if (LanguageService.IsRussian)
                    return "Доступно";
                return "Available";
            }
        }

        /// <summary>
        /// Heading for the column-management area; it is a single word in every language.
        /// </summary>
        public static string Columns
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սյուներ";
                if (LanguageService.IsRussian)
                    return "Колонки";
                return "Columns";
            }
        }

        /// <summary>
        /// Caption for restoring the default column layout. The English text says reset and the
        /// Russian text says by default; both describe the same action.
        /// </summary>
        public static string Reset
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբ․ վիճակ";
                if (LanguageService.IsRussian)
                    return "По умолчанию";
                return "Reset";
            }
        }

        /// <summary>
        /// Title for the list of shown columns, the counterpart of AvailableColumns above.
        /// </summary>
        public static string ShowColumns
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցուցադրվող";
                if (LanguageService.IsRussian)
                    return "Показать";
                return "Show";
            }
        }
        /// <summary>
        /// Caption for the grid's grouping panel, kept in the same region as the column captions.
        /// </summary>
        public static string GroupPanel
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբավորման վահանակ";
                if (LanguageService.IsRussian)
                    return "Панель группировки";
                return "Group Panel";
            }
        }
        #endregion

        #region CopyInvPayToExp

        /// <summary>
        /// First of the captions in the region for copying invoice-for-payment data; these column
        /// titles carry no placeholders.
        /// </summary>
        public static string BuyerName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գնորդի անվանում";
                if (LanguageService.IsRussian)
                    return "Имя покупателя";
                return "Buyer name";
            }
        }

        /// <summary>
        /// Column caption for the buyer's tax identifier. Each language uses its own local
        /// abbreviation for that number.
        /// </summary>
        public static string BuyerTaxCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գնորդի ՀՎՀՀ";
                if (LanguageService.IsRussian)
                    return "ИНН покупателя";
                return "Buyer tax code";
            }
        }

        /// <summary>
        /// Template with one {0} for the buyer. The English text starts in lower case, so it reads
        /// as a fragment that continues other text rather than as a standalone sentence.
        /// </summary>
        public static string FromBuyer
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} գնորդից";
                if (LanguageService.IsRussian)
                    return "От покупателя {0}";
                return "from {0} buyer";
            }
        }

        /// <summary>
        /// Supplier counterpart of FromBuyer, with the same {0} slot and the same lower-case
        /// fragment form in English.
        /// </summary>
        public static string FromSupplier
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} մատակարարից";
                if (LanguageService.IsRussian)
                    return "От поставщика {0}";
                return "from {0} supplier";
            }
        }

        #endregion

        #region SendInvoicesForPay

        /// <summary>
        /// Mail body for invoices for payment. {0} is the last item in every language, so an empty
        /// argument leaves only the fixed sentence and any extra text is appended after it.
        /// </summary>
        public static string SendInvoiceForPayMailBody
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նամակին կից ներկայացված է փոխանցման հաշիվ(ներ)ի տպման տեսքը Pdf ֆորմատով: {0}";
                if (LanguageService.IsRussian)
                    return "Посмотрите печатные формы вложенных инвойсов в Pdf формате. {0}";
                return "Please, see attached transfer invoice(s) print template in Pdf format. {0}";
            }
        }

        /// <summary>
        /// Subject line for invoice-for-payment mail. Its Russian text is identical to
        /// SendInvoiceMailSubject, so the two subjects match in Russian but differ in Armenian and
        /// English.
        /// </summary>
        public static string SendInvoiceForPayMailSubject
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխանցման հաշիվ(ներ)";
                if (LanguageService.IsRussian)
                    return "Инвойс(ы)";
                return "Transfer invoice(s)";
            }
        }
        #endregion

        /// <summary>
        /// Mail body for sending both an exchange file and a PDF; like the other bodies it ends in
        /// {0}. It is the longest string here, so any layout that shows it should allow wrapping.
        /// </summary>
        public static string SendInvoiceMailBody
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նամակին կից ներկայացված է b2b.quatavik.am ձևաչափով հարկային հաշիվ(ներ)ի փոխանակման ֆայլը, որը կարող եք ներմուծել ՀԾ-Հաշվապահ 9 կամ ՀԾ-Առևտուր 7, ինչպես նաև տպման տեսքը Pdf ֆորմատով: {0}";
                if (LanguageService.IsRussian)
                    return "К письму прилагаются XML файлы налоговых счетов-фактур в формате b2b.quatavik для обмена данными, а также Pdf файлы для печати. Счет-фактуры можно импортировать в программы AS-Accountant 9 или AS-Trade 9. {0}";
                return "Please, see attached invoice(s) exchange file in b2b.quatavik.am format that can be imported to AS-Accountant 9 and AS-Trade 9 as well as print template in Pdf format. {0}";
            }
        }

        /// <summary>
        /// Mail body for sending the PDF only. It drops the exchange-file sentence found in
        /// SendInvoiceMailBody, and its Russian text matches SendInvoiceForPayMailBody exactly.
        /// </summary>
        public static string SendInvoicePDFMailBody
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նամակին կից ներկայացվաած է հարկային հաշիվ(ներ)ի տպման տեսքը Pdf ֆորմատով: {0}";
                if (LanguageService.IsRussian)
                    return "Посмотрите печатные формы вложенных инвойсов в Pdf формате. {0}";
                return "Please, see attached invoice(s) print template in Pdf format. {0}";
            }
        }

        /// <summary>
        /// Subject line for tax-invoice mail. It has no placeholders, so it cannot carry a count or
        /// a document number.
        /// </summary>
        public static string SendInvoiceMailSubject
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հարկային հաշիվ(ներ)";
                if (LanguageService.IsRussian)
                    return "Инвойс(ы)";
                return "Invoice(s)";
            }
        }

        /// <summary>
        /// Subject line for purchase-order mail; it is the only subject here that refers to orders
        /// rather than invoices.
        /// </summary>
        public static string SendPurchaseOrderMailSubject
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պատվեր(ներ) մատակարարին";
                if (LanguageService.IsRussian)
                    return "Ордер(ы) закупок";
                return "Purchase order(s)";
            }
        }

        /// <summary>
        /// Template whose {0} is shown inside quotes. Armenian and Russian use guillemets, while
        /// English uses straight double quotes escaped with backslashes in the literal, so the
        /// argument should not bring its own quotes.
        /// </summary>
        public static string VisibilityControlledBySystem
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "«{0}»-ի ցուցադրումը ղեկավարվում է համակարգով";
                if (LanguageService.IsRussian)
                    return "Видимость «{0}» контролируется системой";
                return "Visibility of the \"{0}\" is controlled by the system";
            }
        }

        /// <summary>
        /// Caption for the data-view management screen. EditViewSetting and DataViewNameDuplicate
        /// below relate to the same data views.
        /// </summary>
        public static string ManageDataViewSettings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դիտելու ձևերի ղեկավարում";
                if (LanguageService.IsRussian)
                    return "Управление формой просмотра";
                return "Manage data views"; 
            }
        }

        /// <summary>
        /// Single-word caption with no placeholders.
        /// </summary>
        public static string Fonts
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տառատեսակներ";
                if (LanguageService.IsRussian)
                    return "Шрифты";
                return "Fonts";
            }
        }

        /// <summary>
        /// Heading for the local backup settings group, the counterpart of OnlineBackups.
        /// </summary>
        public static string LocalBackups
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լոկալ պատճենում";
                if (LanguageService.IsRussian)
                    return "Локальные резервные копии";
                return "Local backups";
            }
        }

        /// <summary>
        /// Option caption for copying each new backup to a chosen folder.
        /// SelectLocalDefaultBackupPath below holds the prompt text about choosing a default backup
        /// path.
        /// </summary>
        public static string OptionLocalBackUpExportPath
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պահուստային պատճեն ստեղծելիս ավտոմատ արտահանել նշված գրադարան";
                if (LanguageService.IsRussian)
                    return "При сохранении резервной копии автоматически экспортировать в указанную папку";
                return "Auto-export to the local folder while creating a backup";
            }
        }
     
        /// <summary>
        /// Prompt text for selecting the default folder for backups; it has no placeholders.
        /// </summary>
        public static string SelectLocalDefaultBackupPath
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Select default path for backups";
                if (LanguageService.IsRussian)
                    return "Выберите путь по умолчанию для резервных копий";
                return "Select default path for BackUps";
            }
        }

        /// <summary>
        /// Caption for editing a single data view.
        /// </summary>
        public static string EditViewSetting
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբագրել դիտելու ձևը";
                if (LanguageService.IsRussian)
                    return "Редактор формы просмотра";
                return "Edit view setting";
            }
        }

        /// <summary>
        /// Heading for sorting. Ascending, Descending, SortBy1 and SortBy2 below supply the related
        /// captions.
        /// </summary>
        public static string Sorting
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դասավորել";
                if (LanguageService.IsRussian)
                    return "Сортировка";
                return "Sorting";
            }
        }

        /// <summary>
        /// Template whose {0} is the data-view name that already exists. Only the English text goes
        /// on to ask for another name.
        /// </summary>
        public static string DataViewNameDuplicate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} անունով դիտելու ձև արդեն գոյություն ունի";
                if (LanguageService.IsRussian)
                    return "Форма просмотра с именем {0} уже существует";
                return "Data view {0} already exists. Choose another name.";
            }
        }

        /// <summary>
        /// Caption for one sort direction, paired with Descending below.
        /// </summary>
        public static string Ascending
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Աճման կարգով";
                if (LanguageService.IsRussian)
                    return "По возрастанию";
                return "Ascending";
            }
        }

        /// <summary>
        /// Caption for the opposite sort direction to Ascending.
        /// </summary>
        public static string Descending
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նվազման կարգով";
                if (LanguageService.IsRussian)
                    return "По убыванию";
                return "Descending";
            }
        }

        /// <summary>
        /// Caption for the first sort key; SortBy2 labels the next key. NotSelected below is the
        /// caption for an option that has not been chosen.
        /// </summary>
        public static string SortBy1
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դասավորել ըստ";
                if (LanguageService.IsRussian)
                    return "Сортировать по";
                return "Sort by";
            }
        }
        /// <summary>
        /// Caption for the second sort key. Its Armenian and English texts are identical to
        /// GroupBy2, but the Russian texts differ, so merging the two properties would change the
        /// Russian output.
        /// </summary>
        public static string SortBy2
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապա ըստ";
                if (LanguageService.IsRussian)
                    return "Далее по";
                return "Then by";
            }
        }
        /// <summary>
        /// Caption for an option that has not been chosen; it has no placeholders.
        /// </summary>
        public static string NotSelected
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընտրված չէ";
                if (LanguageService.IsRussian)
                    return "Не выбрано";
                return "Not selected";
            }
        }
        /// <summary>
        /// Caption for the first grouping key, the grouping counterpart of SortBy1.
        /// </summary>
        public static string GroupBy1
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբավորել ըստ";
                if (LanguageService.IsRussian)
                    return "Группировать по";
                return "Group by";
            }
        }
        /// <summary>
        /// Caption for the second grouping key; see SortBy2 for how its texts compare.
        /// </summary>
        public static string GroupBy2
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապա ըստ";
                if (LanguageService.IsRussian)
                    return "Потом по";
                return "Then by";
            }
        }
        /// <summary>
        /// Caption for a grouping depth; it is a single word in every language.
        /// </summary>
        public static string GroupLevel
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մակարդակ";
                if (LanguageService.IsRussian)
                    return "Уровень";
                return "Level";
            }
        }
        /// <summary>
        /// Caption for the working-time calendar. The Russian text is only the word for calendar,
        /// shorter than the other two.
        /// </summary>
        public static string Calendar
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Աշխատանքային օրացույց"; 
                if (LanguageService.IsRussian)
                    return "Календарь";
                return "Working time calendar";
            }
        }
        /// <summary>
        /// Template with one {0} whose position differs: mid-sentence in Armenian, after a space at
        /// the end in Russian, and directly after the last word with no space in English. Whatever
        /// is passed is therefore joined to the preceding English word unless it begins with a
        /// space.
        /// </summary>
        public static string FilterPopupModeExcel
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ամսաթիվ տիպի սյուների ֆիլտրման {0} ընդլայնված եղանակ";
                if (LanguageService.IsRussian)
                    return "Фильтр дат в стиле Excel {0}";
                return "Use Excel style filtering for data grid{0}";
            }
        }
        /// <summary>
        /// Column caption for the VAT amount per unit.
        /// </summary>
        public static string PriceVAT
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միավորի ԱԱՀ";
                if (LanguageService.IsRussian)
                    return "НДС единицы";
                return "Unit VAT";
            }
        }
        /// <summary>
        /// Text for confirming a change of the current date. It has no placeholders, so it cannot
        /// show the old or the new date.
        /// </summary>
        public static string ConfirmCurDateChange
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաստատել ընթացիկ ամսաթվի փոփոխությունը";
                if (LanguageService.IsRussian)
                    return "Подтвердить изменение текущей даты";
                return "Confirm changing of current date";
            }
        }
        /// <summary>
        /// Caption for a person's full name. Armenian and Russian use initial-letter abbreviations,
        /// while English spells the words out.
        /// </summary>
        public static string FIOShort
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ա.Ա.Հ.";
                if (LanguageService.IsRussian)
                    return "Ф.И.О.";
                return "Full name";
            }
        }
        /// <summary>
        /// Caption for the number of rows in a list.
        /// </summary>
        public static string ListOfRowsCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցանկի տողերի քանակ";
                if (LanguageService.IsRussian)
                    return "Количество строк списка";
                return "Number of rows";
            }
        }
        /// <summary>
        /// Short caption for imported bank transactions; the Armenian and Russian texts use an
        /// abbreviation for the source.
        /// </summary>
        public static string IBImportedTransactionsShort
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ԻԲ ներմուծված գործառնություններ";
                if (LanguageService.IsRussian)
                    return "Операции, импортированные в ИБ";
                return "Transactions imported from IB";
            }
        }
        #region Exceptions
        /// <summary>
        /// Sits in the Exceptions region, so it is error text about the license rather than a
        /// label; it has no placeholders.
        /// </summary>
        public static string InvalidLicense
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անվավեր լիցենզիա";
                if (LanguageService.IsRussian)
                    return "Недействительная лицензия";
                return "Invalid license";
            }
        }
        #endregion
        /// <summary>
        /// Caption for showing prepayment receipts.
        /// </summary>
        public static string ShowPrePaymentChecks
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ կանխավճարի կտրոնները";
                if (LanguageService.IsRussian)
                    return "Показать чеки на аванс ";
                return "Show prepayment checks";
            }
        }
        /// <summary>
        /// Status caption for downloading a license.
        /// </summary>
        public static string DownloadingLicense
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լիցենզիայի բեռնում";
                if (LanguageService.IsRussian)
                    return "Загрузка лицензии";
                return "Downloading license";
            }
        }
        /// <summary>
        /// Error text for a mismatch between the program version and the key.
        /// ProgramVersionDoesNotMatchLicense is the same message for the license, and neither
        /// message names the versions involved.
        /// </summary>
        public static string ProgramVersionDoesNotMatchKey
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համակարգի և բանալու տարբերակների անհամապատասխանություն:";
                if (LanguageService.IsRussian)
                    return "Несоответствие версий программы и ключа.";
                return "Program version does not match the key.";
            }
        }
        /// <summary>
        /// License form of ProgramVersionDoesNotMatchKey. The Armenian text ends with a colon-like
        /// stop, as in that message.
        /// </summary>
        public static string ProgramVersionDoesNotMatchLicense
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համակարգի և լիցենզիայի տարբերակների անհամապատասխանություն:";
                if (LanguageService.IsRussian)
                    return "Несоответствие версий программы и лицензии.";
                return "Program version does not match the license.";
            }
        }
        /// <summary>
        /// Suffix that already includes its own parentheses and is meant to be joined to another
        /// caption, so callers should not wrap it again.
        /// </summary>
        public static string LargeData
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "(մեծ տվյալներ)";
                if (LanguageService.IsRussian)
                    return "(большие данные)";
                return "(large data)";
            }
        }
        /// <summary>
        /// Caption for an option that shows the system name; it has no placeholders.
        /// </summary>
        public static string ShowASInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ ՀԾ համակարգի անվանումը";
                if (LanguageService.IsRussian)
                    return "Показать наименование AS программы";
                return "Show AS-system name";
            }
        }
        /// <summary>
        /// Template with one {0}. It sits at the end in Armenian and English but before the noun in
        /// Russian, so the argument has to read naturally in both positions.
        /// </summary>
        public static string AccordanceWithInvoices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համաձայն Հ/Ա -ների {0}";
                if (LanguageService.IsRussian)
                    return "Согласно {0} счет-фактурам";
                return "According to Invoices {0}";
            }
        }
        /// <summary>
        /// Three-argument template: {0} is the field name, {1} the value and {2} the limit. Every
        /// language resolves these by index even though the order in the sentence differs: with
        /// "Price", "1.2345" and "2", English gives Value "1.2345" of field "Price" is bigger than
        /// 2. The inner quotes are backslash-escaped in each literal.
        /// </summary>
        public static string FieldPrecisionExceeded
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" դաշտի \"{1}\" արժեքի ճշգրտությունը գերազանցում է {2}-ը";
                if (LanguageService.IsRussian)
                    return "Точность значения \"{1}\" поля \"{0}\" превышает {2}";
                return "Value \"{1}\" of field \"{0}\" is bigger than {2}";
            }
        }
        /// <summary>
        /// Error text for a mixed payment that cannot be made; it has no placeholders.
        /// </summary>
        public static string MixedPayForbidden
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խառը վճարում կատարել հնարավոր չէ";
                if (LanguageService.IsRussian)
                    return "Смешенная оплата не возможна";
                return "Mixed payment is not possible";
            }
        }
        /// <summary>
        /// Option caption that allows the codes of reference directories to be edited.
        /// </summary>
        public static string AllowEditCodeOfDirectories
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թույլ տալ խմբագրել տեղեկատուների կոդերը";
                if (LanguageService.IsRussian)
                    return "Разрешить редактирование кода справочников";
                return "Allow to edit codes of directories";
            }
        }
        /// <summary>
        /// General settings caption; it is a single word in every language.
        /// </summary>
        public static string Settings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Կարգավորումներ";
                if (LanguageService.IsRussian)
                    return "Настройки";
                return "Settings";
            }
        }
        /// <summary>
        /// Template whose {0} carries the cash register's own error text after a separator. The
        /// separator is a period in Armenian and a colon in Russian and English.
        /// </summary>
        public static string ECRError
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀԴՄ սխալ. {0}";
                if (LanguageService.IsRussian)
                    return "Ошибка ККМ: {0}";
                return "ECR error: {0}";
            }
        }
        /// <summary>
        /// Option caption for showing statistical data.
        /// </summary>
        public static string ShowStatisticInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ վիճակագրական տվյալները";
                if (LanguageService.IsRussian)
                    return "Показать статистические данные";
                return "Show statistic info";
            }
        }
        /// <summary>
        /// Column caption for the deficit amount in a collation statement. TotalDeficitSumm below
        /// is the caption for the total.
        /// </summary>
        public static string DeficitSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պակաս. գումար";
                if (LanguageService.IsRussian)
                    return "Общая сумма убытков";
                return "Sum of deficit";
            }
        }
        /// <summary>
        /// Caption for the materials collation statement list. Armenian and Russian use
        /// abbreviations to keep it short.
        /// </summary>
        public static string MTColStList
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համեմ. տեղ. ցուցակ";
                if (LanguageService.IsRussian)
                    return "Список слич. ведом.";
                return "Materials collation stat. list";
            }
        }
        /// <summary>
        /// Caption for a field that gives the row count in English words, whichever interface
        /// language is active.
        /// </summary>
        public static string RowCountInWordsEng
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տողերի քանակը բառերով (անգլերեն)";
                if (LanguageService.IsRussian)
                    return "Количество строк словами (английский)";
                return "Number of rows in words (English)";
            }
        }
        /// <summary>
        /// Column caption for the surplus amount, paired with DeficitSumm.
        /// </summary>
        public static string SurplusSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավելցուկ գումար";
                if (LanguageService.IsRussian)
                    return "Избыток";
                return "Sum of surplus";
            }
        }
        /// <summary>
        /// Caption for the total actual quantity in English words. TotalActualValueInWordsEng below
        /// is the same caption for the money amount.
        /// </summary>
        public static string TotalActualQuantityInWordsEng
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստացի առկայության ընդհանուր քանակը բառերով (անգլերեն)";
                if (LanguageService.IsRussian)
                    return "Общее количество по фактическим данным прописью (на английском)";
                return "Actual balance quantity in words (English)";
            }
        }
        /// <summary>
        /// Money counterpart of TotalActualQuantityInWordsEng; it also refers to English wording in
        /// every language.
        /// </summary>
        public static string TotalActualValueInWordsEng
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստացի առկայության ընդհանուր արժեքը բառերով (անգլերեն)";
                if (LanguageService.IsRussian)
                    return "Общая сумма по фактическим данным прописью (на английском)";
                return "Actual balance amount in words (English)";
            }
        }
        /// <summary>
        /// Caption for the total deficit; in every language it begins with a word for total.
        /// </summary>
        public static string TotalDeficitSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդհանուր պակասորդ գումար";
                if (LanguageService.IsRussian)
                    return "Сумма нехватки";
                return "Total Sum of Deficit ";
            }
        }
        /// <summary>
        /// Caption for the total surplus, paired with TotalDeficitSumm.
        /// </summary>
        public static string TotalSurplusSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդհանուր ավելցուկ գումար";
                if (LanguageService.IsRussian)
                    return "Сумма избытка";
                return "Total Sum of Surplus";
            }
        }
        /// <summary>
        /// Error text saying that the current connection cannot be closed or removed; it has no
        /// placeholders.
        /// </summary>
        public static string CannotCloseCurrentConnection
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընթացիկ միացումը հնարավոր չէ հեռացնել:";
                if (LanguageService.IsRussian)
                    return "Невозможно закрыть текущее соединение";
                return "Cannot close current connection";
            }
        }
        /// <summary>
        /// Template whose {0} is the tax number that was looked up, shown inside escaped double
        /// quotes.
        /// </summary>
        public static string PartnerWithTINNotExist
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" ՀՎՀՀ-ով գործընկերը բացակայում է տեղեկատուից";
                if (LanguageService.IsRussian)
                    return "Партнер с ИНН \"{0}\" отсутствует из справочника";
                return "Partner with ID \"{0}\" does not exist.";
            }
        }
        /// <summary>
        /// Command caption for jumping to the document journal. The English text is shorter than
        /// the others and does not name where it goes.
        /// </summary>
        public static string JumpTo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անցում փաստ. մատյան";
                if (LanguageService.IsRussian)
                    return "Перейти в журнал док.";
                return "Jump To";
            }
        }
        /// <summary>
        /// Text for an export to an internet-bank XML format that includes passport data. The
        /// English literal contains a typographic apostrophe, not an ASCII one, so a text search
        /// for the plain form will not match it.
        /// </summary>
        public static string ExportedXMLPassPayToIBankFormat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել է XML անձնագրային տվյալներով ՀԾ-ԻնտերնետԲանկի ֆորմատով";
                if (LanguageService.IsRussian)
                    return "Экспорт в XML с паспортными данными в формате AS-InternetBank";
                return "Exported to XML in Internet Bank’s format with passport data";
            }
        }
        /// <summary>
        /// Caption for filtering by the current value; it has no placeholders.
        /// </summary>
        public static string FilterByCurrentValue
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ֆիլտրել ըստ արժեքի";
                if (LanguageService.IsRussian)
                    return "Фильтровать по значению";
                return "Filter by current value";
            }
        }
        /// <summary>
        /// Two-argument template in which {0} comes before {1}, and {1} is wrapped in single
        /// quotes. The layout is the same in all three languages: with "Name" and "A", English
        /// gives Filter: Name 'A'.
        /// </summary>
        public static string FilterBy
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ֆիլտր: {0} '{1}'";
                if (LanguageService.IsRussian)
                    return "Фильтр: {0} '{1}'";
                return "Filter: {0} '{1}'";
            }
        }
        /// <summary>
        /// Option caption for including debug information.
        /// </summary>
        public static string IncludeDebugInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդգրկել Debug տվյալները";
                if (LanguageService.IsRussian)
                    return "Включить отладочную информацию";
                return "Include debug information";
            }
        }
        /// <summary>
        /// Plural heading for warnings.
        /// </summary>
        public static string Warnings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զգուշացումներ";
                if (LanguageService.IsRussian)
                    return "Предупреждения";
                return "Warnings";
            }
        }
        /// <summary>
        /// Two counts, {0} for rows imported and {1} for rows updated, in that order in every
        /// language. With 5 and 2, English gives "Imported 5 rows, updated 2 rows"; the noun stays
        /// plural even when a count is 1.
        /// </summary>
        public static string ImportedOrUpdated
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծվել է {0} տող, թարմացվել է {1} տող";
                if (LanguageService.IsRussian)
                    return "Импорт: количество строк - {0}. Обновление: количество строк - {1}.";
                return "Imported {0} rows, updated {1} rows";
            }
        }
        /// <summary>
        /// Command caption for importing the list of banks from an external platform.
        /// </summary>
        public static string ImportBanksFromB2B
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծել բանկերը b2b.quatavik հարթակից";
                if (LanguageService.IsRussian)
                    return "Импорт банков из b2b.quatavik";
                return "Import banks from b2b.quatavik";
            }
        }
        /// <summary>
        /// Column caption for the storage name.
        /// </summary>
        public static string StorageName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պահեստի անվանում";
                if (LanguageService.IsRussian)
                    return "Название склада";
                return "Storage name";
            }
        }
        /// <summary>
        /// Error text for a user who has no storages available; {0} is the user name, shown inside
        /// escaped quotes.
        /// </summary>
        public static string AccessToStoragesDenied
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" օգտագործողին ոչ մի պահեստ հասանելի չէ";
                if (LanguageService.IsRussian)
                    return "Для пользователя \"{0}\" нет доступных складов";
                return " There are no available storages for user \"{0}\"";
            }
        }
        /// <summary>
        /// Template whose {0} is a user name. The message refuses to copy rights from a user who is
        /// an administrator.
        /// </summary>
        public static string CannotCopyAdminUserAccessInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" օգտագործողը ադմինիստրատոր է: Չի թույլատրվում ժառանգել ադմինիստրատորի իրավասությունները";
                if (LanguageService.IsRussian)
                    return "Пользователь \"{0}\" является администратором. Копирование прав администратора запрещено";
                return "\"{0}\" user is an administrator. it is not allowed to copy administrator's rights";
            }
        }
        /// <summary>
        /// Caption for copying access rights. The English text is longer and says that the rights
        /// come from another user.
        /// </summary>
        public static string CopyUserAccessInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պատճենել իրավասությունները";
                if (LanguageService.IsRussian)
                    return "Копировать права и настройки";
                return "Copy User Access info from other user";
            }
        }
        /// <summary>
        /// The exchange-state captions start here. ETLExported, ForETLExport and NotForETLExport
        /// name single states, while ETLState and ETLStates label the state and the set of states.
        /// </summary>
        public static string ETLExported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ուղարկված է";
                if (LanguageService.IsRussian)
                    return "Отправлено";
                return "Exported";
            }
        }
        /// <summary>
        /// Singular label for the exchange state.
        /// </summary>
        public static string ETLState
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխանակման վիճակ";
                if (LanguageService.IsRussian)
                    return "Статус обмена";
                return "Exchange status";
            }
        }
        /// <summary>
        /// Plural label, the counterpart of ETLState.
        /// </summary>
        public static string ETLStates
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխանակման վիճակներ";
                if (LanguageService.IsRussian)
                    return "Статусы обмена";
                return "Exchange statuses";
            }
        }
        /// <summary>
        /// Caption for the for-export state; the Armenian and Russian texts are single words.
        /// </summary>
        public static string ForETLExport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ենթակա է";
                if (LanguageService.IsRussian)
                    return "Подлежит";
                return "For export";
            }
        }
        /// <summary>
        /// Negated counterpart of ForETLExport.
        /// </summary>
        public static string NotForETLExport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ենթակա չէ";
                if (LanguageService.IsRussian)
                    return "Не подлежит";
                return "Not for export";
            }
        }
        /// <summary>
        /// Command caption for changing the exchange state.
        /// </summary>
        public static string ChangeETLState
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխել փոխանակման վիճակը";
                if (LanguageService.IsRussian)
                    return "Изменение статуса обмена";
                return "Change exchange status";
            }
        }
        /// <summary>
        /// Template with two slots inside parentheses, {0} before {1} in every language. Armenian
        /// and Russian join them with an arrow and English with a hyphen: with "A" and "B", English
        /// gives "Change of Exchange status (A-B)".
        /// </summary>
        public static string ETLStateChange
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխանակման վիճակի փոփոխություն ({0} -> {1})";
                if (LanguageService.IsRussian)
                    return "Изменение статуса обмена ({0} -> {1})";
                return "Change of Exchange status ({0}-{1})";
            }
        }
        /// <summary>
        /// Message about tab extension in a dialog window; it has no placeholders.
        /// </summary>
        public static string DlgExtTabbedUINotImplemented
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դիալոգում էջերի ընդլայնումն իրականացված չէ:";
                if (LanguageService.IsRussian)
                    return "В диалоговом окне расширения не выполнились";
                return "Tabs extension is not implemented in dialog window."; 
            }
        }
        /// <summary>
        /// Caption for choosing a specific user as the source of a copy.
        /// </summary>
        public static string CopyFromSpecifiedUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պատճենել նշված օգտագործողից";
                if (LanguageService.IsRussian)
                    return "Копировать с определенного пользователя";
                return "Copy from specified user";
            }
        }
        /// <summary>
        /// Notice that the operation will apply to the selected users. The English text uses the
        /// singular, user.
        /// </summary>
        public static string CopyUserAccessInformationMessage
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գործողությունը կկատարվի նշված օգտագործողների համար";
                if (LanguageService.IsRussian)
                    return "Операция будет выполнена для выбранных пользователей";
                return "Operation will be done for selected user";
            }
        }
        /// <summary>
        /// Caption for authenticating through Dropbox. WaitingResponseFromBrowser below is a status
        /// text about waiting on a browser.
        /// </summary>
        public static string AuthenticateWithDropbox
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վավերացում DropBox-ի կողմից";
                if (LanguageService.IsRussian)
                    return "Аутентификация через DropBox";
                return "Authenticate with dropbox";
            }
        }
        /// <summary>
        /// Status text shown while waiting for a reply from a web browser. It has no placeholders,
        /// so it cannot show elapsed time or a timeout.
        /// </summary>
        public static string WaitingResponseFromBrowser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասվում է պատասխան Web բրաուզերից:";
                if (LanguageService.IsRussian)
                    return "Ожидается ответ от Web браузера.";
                return "Waiting response from browser.";
            }
        }
    }
}
