namespace QuataVik.SME.Common {
    public static partial class Resources {
        
        public static string Logout {
            get {
                if (LanguageService.IsArmenian)
                    return "Աշխատանքի ավարտ";
                else if (LanguageService.IsRussian)
                    return "Завершение работы";
                else
                    return "Log out";
            }
        }
        
        public static string RibbonPageFavorites {
            get {
                if (LanguageService.IsArmenian)
                    return "Ընտրյալներ";
                else if (LanguageService.IsRussian)
                    return "Избранные";
                else
                    return "Favorites";
            }
        }
        
        public static string QuataVikHomePage {
            get {
                if (LanguageService.IsArmenian)
                    return "QuataVik-ի Web էջը";
                else if (LanguageService.IsRussian)
                    return "QuataVik веб страница";
                else
                    return "QuataVik web site";
            }
        }
        
        public static string QuatavikOnline {
            get {
                if (LanguageService.IsArmenian)
                    return "QuataVik  Online";
                else if (LanguageService.IsRussian)
                    return "QuataVik Online";
                else
                    return "QuataVik Online";
            }
        }
        
        public static string MibeNorOnline {
            get {
                if (LanguageService.IsArmenian)
                    return "MibeNor Online";
                else if (LanguageService.IsRussian)
                    return "MibeNor Online";
                else
                    return "MibeNor Online";
            }
        }
        
        public static string MibeNorLiveChat {
            get {
                if (LanguageService.IsArmenian)
                    return "MibeNor-ի LiveChat-ը";
                else if (LanguageService.IsRussian)
                    return "Онлайн чат MibeNor";
                else
                    return "MibeNor LiveChat";
            }
        }
        
        public static string MibeNorHomePage {
            get {
                if (LanguageService.IsArmenian)
                    return "MibeNor-ի Web էջը";
                else if (LanguageService.IsRussian)
                    return "MibeNor веб страница";
                else
                    return "MibeNor web site";
            }
        }
        
        public static string Explorer {
            get {
                if (LanguageService.IsArmenian)
                    return "Ուղղորդիչ";
                else if (LanguageService.IsRussian)
                    return "Навигатор";
                else
                    return "Explorer";
            }
        }
        
        public static string FilterSelected {
            get {
                if (LanguageService.IsArmenian)
                    return "Ֆիլտրել նշվածները";
                else if (LanguageService.IsRussian)
                    return "Фильтр. помеченные";
                else
                    return "Filter selected";
            }
        }
        
        public static string HomePanel {
            get {
                if (LanguageService.IsArmenian)
                    return "Գլխավոր էջ";
                else if (LanguageService.IsRussian)
                    return "Главная страница";
                else
                    return "Home page";
            }
        }
        
        public static string KnowledgeBase {
            get {
                if (LanguageService.IsArmenian)
                    return "Գիտելիքների շտեմարան";
                else if (LanguageService.IsRussian)
                    return "База знаний";
                else
                    return "Knowledge Base";
            }
        }
        
        public static string ShowDialog {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոխել պարամետրերը";
                else if (LanguageService.IsRussian)
                    return "Изменить параметры";
                else
                    return "Change parameters";
            }
        }
        
        public static string ShowFilterRow {
            get {
                if (LanguageService.IsArmenian)
                    return "Բերել ֆիլտրման տողը";
                else if (LanguageService.IsRussian)
                    return "Показать строку для фильтр.";
                else
                    return "Show filter row";
            }
        }
        
        public static string TempSmall {
            get {
                if (LanguageService.IsArmenian)
                    return "Ֆայլերի բեռնում կայքից";
                else if (LanguageService.IsRussian)
                    return "Скачать файлы с сайта";
                else
                    return "Download files";
            }
        }
        
        public static string YouTube {
            get {
                if (LanguageService.IsArmenian)
                    return "Ուսումնական հոլովակներ";
                else if (LanguageService.IsRussian)
                    return "Учебные видеоролики";
                else
                    return "Training videos";
            }
        }
        
        public static string AddToFavorites {
            get {
                if (LanguageService.IsArmenian)
                    return "Ավելացնել ընտրյալներին";
                else if (LanguageService.IsRussian)
                    return "Добавить в избранное";
                else
                    return "Add to Favorites";
            }
        }
        
        public static string Calculator {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվիչ";
                else if (LanguageService.IsRussian)
                    return "Калькулятор";
                else
                    return "Calculator";
            }
        }
        
        public static string ClearSortShort {
            get {
                if (LanguageService.IsArmenian)
                    return "Մաքրել դասավորված.";
                else if (LanguageService.IsRussian)
                    return "Очистить сортировку";
                else
                    return "Clear sorting";
            }
        }
        
        public static string History {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատմություն";
                else if (LanguageService.IsRussian)
                    return "История";
                else
                    return "History";
            }
        }
        
        public static string PrintPreview {
            get {
                if (LanguageService.IsArmenian)
                    return "Դիտել տպելու ձևը";
                else if (LanguageService.IsRussian)
                    return "Просмотр печатной формы";
                else
                    return "Print preview";
            }
        }
        
        public static string RemoveFromFavorites {
            get {
                if (LanguageService.IsArmenian)
                    return "Հեռացնել ընտրյալներից";
                else if (LanguageService.IsRussian)
                    return "Удалить из избранного";
                else
                    return "Remove from Favorites";
            }
        }
        
        public static string RibbonCloseAllWnds {
            get {
                if (LanguageService.IsArmenian)
                    return "Փակել բոլորը";
                else if (LanguageService.IsRussian)
                    return "Закрыть все";
                else
                    return "Close all windows";
            }
        }
        
        public static string RibbonPageWindows {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատուհան";
                else if (LanguageService.IsRussian)
                    return "Окна";
                else
                    return "Windows";
            }
        }
        
        public static string Tools {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործիքներ";
                else if (LanguageService.IsRussian)
                    return "Инструменты";
                else
                    return "Tools";
            }
        }
        
        public static string ViewTrans {
            get {
                if (LanguageService.IsArmenian)
                    return "Դիտել գործառն.";
                else if (LanguageService.IsRussian)
                    return "Просмотр операций";
                else
                    return "View transactions";
            }
        }
        
        public static string ApricotSoftwareHomePage {
            get {
                if (LanguageService.IsArmenian)
                    return "Apricot Software-ի Web էջը";
                else if (LanguageService.IsRussian)
                    return "Apricot Software Web страница";
                else
                    return "Apricot Software Home Page";
            }
        }

        public static string ApricotSoftwareOnline {
            get {
                if (LanguageService.IsArmenian)
                    return "Apricot Software Online";
                else if (LanguageService.IsRussian)
                    return "Apricot Software Online";
                else
                    return "Apricot Software Online";
            }
        }

        public static string BeginOfPeriod {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվետու ժամանակաշրջանի սկիզբ";
                else if (LanguageService.IsRussian)
                    return "Начало отчетного периода";
                else
                    return "Beginning of the reporting period";
            }
        }

        public static string ConfirmLogout {
            get {
                if (LanguageService.IsArmenian)
                    return "Կան բացված պատուհաններ: Հաստատեք աշխատանքի ավարտը:";
                else if (LanguageService.IsRussian)
                    return "Есть открытые окна. Подтвердите выход из системы.";
                else
                    return "Close all open windows and logout";
            }
        }

        public static string EndOfPeriod {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվետու ժամանակաշրջանի վերջ";
                else if (LanguageService.IsRussian)
                    return "Конец отчетного периода";
                else
                    return "End of the reporting period";
            }
        }
        
        public static string ExpandGroups {
            get {
                if (LanguageService.IsArmenian)
                    return "Բացել բոլոր խմբերը";
                else if (LanguageService.IsRussian)
                    return "Раскрыть все группы";
                else
                    return "Expand all groups";
            }
        }
        
        public static string EmptySupplier {
            get {
                if (LanguageService.IsArmenian)
                    return "Մատակարարը նշված չէ";
                else if (LanguageService.IsRussian)
                    return "Поставщик не указан";
                else
                    return "Supplier is not specified";
            }
        }
        
        public static string ForSend {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատրաստ է ուղարկման";
                else if (LanguageService.IsRussian)
                    return "Готов к отправке";
                else
                    return "Ready for sending";
            }
        }
        
        public static string NoLinesINPO {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրանքների ցանկի տողերի թիվը 0 է";
                else if (LanguageService.IsRussian)
                    return "Количество строк в списке равно 0";
                else
                    return "Number of rows in Items list is 0";
            }
        }
        
        public static string ExistPOWithEmptySupplier {
            get {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունի պատվեր դատարկ մատակարարով, որն ուղարկման ենթակա չէ";
                else if (LanguageService.IsRussian)
                    return "Обнаружен заказ в котором не указан поставщик, который не подлежит отправке.";
                else
                    return "Order with unspecified supplier exists, which cannot be sent.";
            }
        }
        
        public static string POStateChanged {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատվեր մատակարարին փաստաթղթի վիճակի փոփոխություն";
                else if (LanguageService.IsRussian)
                    return "Изменение состояния документа Заказ поставщику ";
                else
                    return "Order to supplier document status change";
            }
        }
        
        public static string OrderCommentMustOrder {
            get {
                if (LanguageService.IsArmenian)
                    return "Անհրաժեշտ է պատվիրել";
                else if (LanguageService.IsRussian)
                    return "Необходимо сделать заказ";
                else
                    return "Need to order";
            }
        }
        
        public static string OrderCommentNotForOrder {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատվիրման ենթակա չէ";
                else if (LanguageService.IsRussian)
                    return "Не подлежит заказу";
                else
                    return "No need to order";
            }
        }
        
        public static string Source {
            get {
                if (LanguageService.IsArmenian)
                    return "Աղբյուր";
                else if (LanguageService.IsRussian)
                    return "Источник (Центральная БД)";
                else
                    return "Source";
            }
        }
        
        public static string CloseAllWnds {
            get {
                if (LanguageService.IsArmenian)
                    return "Փակե՞լ բոլոր բացված պատուհանները";
                else if (LanguageService.IsRussian)
                    return "Закрыть все окна?";
                else
                    return "Do you want to close all opened windows?";
            }
        }
        
        public static string Windows {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատուհաններ";
                else if (LanguageService.IsRussian)
                    return "Окна";
                else
                    return "Windows";
            }
        }
        
        public static string BeginOfPeriodShort {
            get {
                if (LanguageService.IsArmenian)
                    return "ժամ. սկիզբ";
                else if (LanguageService.IsRussian)
                    return "Нач. периода";
                else
                    return "Period first date";
            }
        }
        
        public static string CardView {
            get {
                if (LanguageService.IsArmenian)
                    return "Քարտային տեսք";
                else if (LanguageService.IsRussian)
                    return "Реж. просмотра - Карточный";
                else
                    return "Card View";
            }
        }
        
        public static string ClearFilter {
            get {
                if (LanguageService.IsArmenian)
                    return "Մաքրել ֆիլտրը";
                else if (LanguageService.IsRussian)
                    return "Очистить фильтр";
                else
                    return "Clear filter";
            }
        }
        
        public static string ClearGrouping {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապախմբավորել";
                else if (LanguageService.IsRussian)
                    return "Разгруппировать";
                else
                    return "Clear grouping";
            }
        }
        
        public static string ClearSort {
            get {
                if (LanguageService.IsArmenian)
                    return "Մաքրել դասավորվածությունները";
                else if (LanguageService.IsRussian)
                    return "Очистить сортировку";
                else
                    return "Clear sort";
            }
        }
        
        public static string CollapseGroups {
            get {
                if (LanguageService.IsArmenian)
                    return "Փակել բոլոր խմբերը";
                else if (LanguageService.IsRussian)
                    return "Свернуть все группы";
                else
                    return "Collapse all groups";
            }
        }
        
        public static string Colors {
            get {
                if (LanguageService.IsArmenian)
                    return "Գույներ";
                else if (LanguageService.IsRussian)
                    return "Цвета";
                else
                    return "Colors";
            }
        }
        
        public static string EndOfPeriodShort {
            get {
                if (LanguageService.IsArmenian)
                    return "ժամ. վերջ";
                else if (LanguageService.IsRussian)
                    return "Кон. периода";
                else
                    return "Period last date";
            }
        }
        
        public static string Filter {
            get {
                if (LanguageService.IsArmenian)
                    return "Ֆիլտր";
                else if (LanguageService.IsRussian)
                    return "Фильтр";
                else
                    return "Filter";
            }
        }
        
        public static string Paste {
            get {
                if (LanguageService.IsArmenian)
                    return "Տեղադրել";
                else if (LanguageService.IsRussian)
                    return "Вставить";
                else
                    return "Paste";
            }
        }
        
        public static string ReportExportExcel {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվետվությունը MS Excel";
                else if (LanguageService.IsRussian)
                    return "Отчет MS Excel";
                else
                    return "Report to MS Excel";
            }
        }
        
        public static string SelectMarked {
            get {
                if (LanguageService.IsArmenian)
                    return "Նշել ընտրվածները";
                else if (LanguageService.IsRussian)
                    return "Выделить отмеченные";
                else
                    return "Select marked";
            }
        }
        
        public static string SelectRow {
            get {
                if (LanguageService.IsArmenian)
                    return "Նշել";
                else if (LanguageService.IsRussian)
                    return "Выделить";
                else
                    return "Select";
            }
        }
        
        public static string ShowDetails {
            get {
                if (LanguageService.IsArmenian)
                    return "Դիտել պարամետրերը";
                else if (LanguageService.IsRussian)
                    return "Показать параметры";
                else
                    return "Show parameters values";
            }
        }
        
        public static string ViewDetails {
            get {
                if (LanguageService.IsArmenian)
                    return "Բերել առանձին պատուհանում";
                else if (LanguageService.IsRussian)
                    return "Открыть в новом окне";
                else
                    return "Show report in separate window";
            }
        }
        
        public static string ConfirmCloseAndExit {
            get {
                if (LanguageService.IsArmenian)
                    return "Կան բացված պատուհաններ: Հաստատեք համակարգից դուրս գալը:";
                else if (LanguageService.IsRussian)
                    return "Есть открытые окна. Подтвердите выход из системы.";
                else
                    return "Close all open windows and exit";
            }
        }
        
        public static string ConfirmExit {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք համակարգից դուրս գալը";
                else if (LanguageService.IsRussian)
                    return "Вы хотите выйти из программы?";
                else
                    return "Are you sure you want to exit the program?";
            }
        }
        
        public static string ColumnAlreadyExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" անունով սյունը արդեն գոյություն ունի";
                else if (LanguageService.IsRussian)
                    return "Колонка с наименованием «{0}» уже существует";
                else
                    return "Column \"{0}\" already exists";
            }
        }
        
        public static string Main {
            get {
                if (LanguageService.IsArmenian)
                    return "Հիմնական";
                else if (LanguageService.IsRussian)
                    return "Основной";
                else
                    return "Main";
            }
        }
        
        public static string Numbers {
            get {
                if (LanguageService.IsArmenian)
                    return "Համարներ";
                else if (LanguageService.IsRussian)
                    return "Номера";
                else
                    return "Numbers";
            }
        }
        
        public static string ResponsiblePersons {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատասխանատու անձիք";
                else if (LanguageService.IsRussian)
                    return "Ответственные лица";
                else
                    return "Responsible Person";
            }
        }
        
        public static string Connect {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատել կապը";
                else if (LanguageService.IsRussian)
                    return "Установить соединение";
                else
                    return "Connect";
            }
        }
        
        public static string Connected {
            get {
                if (LanguageService.IsArmenian)
                    return "Կապը հաստատվել է";
                else if (LanguageService.IsRussian)
                    return "Соединение установлено";
                else
                    return "Connected";
            }
        }
        
        public static string DemoVersion {
            get {
                if (LanguageService.IsArmenian)
                    return "Ցուցադրական տարբերակ";
                else if (LanguageService.IsRussian)
                    return "Демонстрационная версия";
                else
                    return "Demo version";
            }
        }
        
        public static string Disconnect {
            get {
                if (LanguageService.IsArmenian)
                    return "Խզել կապը";
                else if (LanguageService.IsRussian)
                    return "Разорвать связь";
                else
                    return "Disconnect";
            }
        }
        
        public static string Disconnected {
            get {
                if (LanguageService.IsArmenian)
                    return "Կապը խզվել է";
                else if (LanguageService.IsRussian)
                    return "Связь разорвана";
                else
                    return "Disconnected";
            }
        }
        
        public static string ProductNumber {
            get {
                if (LanguageService.IsArmenian)
                    return "Արտադրական համար";
                else if (LanguageService.IsRussian)
                    return "Серийный номер";
                else
                    return "Serial number:";
            }
        }
        
        public static string AdditionalInfo {
            get {
                if (LanguageService.IsArmenian)
                    return "Լրացուցիչ տեղեկություն";
                else if (LanguageService.IsRussian)
                    return "Дополнительная информация";
                else
                    return "Additional information";
            }
        }
        
        public static string ApproveDelete {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք նշված {0} \"{1}\"-ների հեռացումը";
                else if (LanguageService.IsRussian)
                    return "Подтвердить удаление {0} отмеченных \"{1}\"";
                else
                    return "Are you sure you want to delete selected {0} \"{1}\"-s?";
            }
        }
        
        public static string BarCodeRepeated {
            get {
                if (LanguageService.IsArmenian)
                    return "{0} գծիկավոր կոդը կրկնվում է:";
                else if (LanguageService.IsRussian)
                    return "{0} штрихкод повторяется";
                else
                    return "BarCode {0} is repeated.";
            }
        }
        
        public static string BarCodes {
            get {
                if (LanguageService.IsArmenian)
                    return "Գծիկավոր կոդեր";
                else if (LanguageService.IsRussian)
                    return "Штрихкоды";
                else
                    return "BarCodes";
            }
        }
        
        public static string Category {
            get {
                if (LanguageService.IsArmenian)
                    return "Կատեգորիա";
                else if (LanguageService.IsRussian)
                    return "Категория";
                else
                    return "Category";
            }
        }
        
        public static string Confirm {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատել";
                else if (LanguageService.IsRussian)
                    return "Подтвердить";
                else
                    return "Confirm";
            }
        }
        
        public static string Confirmed {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատված";
                else if (LanguageService.IsRussian)
                    return "Подтверждено";
                else
                    return "Confirmed";
            }
        }
        
        public static string CPACodeShort {
            get {
            if (LanguageService.IsArmenian)
                return "ԱԴԳՏ/ԱՏԳԱԱ";
            else if (LanguageService.IsRussian)
                return "ОКПД/ТНВЭД";
            else
                return "CPA";
            }
        }
        
        public static string CPACodeForServices {
            get {
            if (LanguageService.IsArmenian)
                return "ԱՏԳԱԱ ծածկագիր ծառայությունների համար";
            else if (LanguageService.IsRussian)
                return "ТНВЭД код для услуг";
            else
                return "CNFEA code for services";
            }
        }
        
        public static string CreationDate {
            get {
                if (LanguageService.IsArmenian)
                    return "Ստեղծման ամսաթիվ";
                else if (LanguageService.IsRussian)
                    return "Дата создания";
                else
                    return "Creation date";
            }
        }
        
        public static string Customer {
            get {
                if (LanguageService.IsArmenian)
                    return "Գնորդ";
                else if (LanguageService.IsRussian)
                    return "Покупатель";
                else
                    return "Customer";
            }
        }
        
        public static string CustomerName {
            get {
                if (LanguageService.IsArmenian)
                    return "Գնորդի անվանում";
                else if (LanguageService.IsRussian)
                    return "Наименование покупателя";
                else
                    return "Customer name";
            }
        }
        
        public static string Delivery {
            get {
                if (LanguageService.IsArmenian)
                    return "Առաքում";
                else if (LanguageService.IsRussian)
                    return "Доставка";
                else
                    return "Delivery";
            }
        }
        
        public static string DeliveryDate {
            get {
                if (LanguageService.IsArmenian)
                    return "Առաքման ամսաթիվ";
                else if (LanguageService.IsRussian)
                    return "Дата поставки";
                else
                    return "Delivery date";
            }
        }
        
        public static string DiscountedPrice {
            get {
                if (LanguageService.IsArmenian)
                    return "Զեղչված գին";
                else if (LanguageService.IsRussian)
                    return "Цена со скидкой";
                else
                    return "Discounted price";
            }
        }
        
        public static string DiscountPercent {
            get {
                if (LanguageService.IsArmenian)
                    return "Զեղչի տոկոս";
                else if (LanguageService.IsRussian)
                    return "Процент скидки";
                else
                    return "Discount percent";
            }
        }
        
        public static string DocNumber {
            get {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթի N";
                else if (LanguageService.IsRussian)
                    return "Номер док.";
                else
                    return "Document N";
            }
        }

        public static string BiometricPassport {
            get {
            if (LanguageService.IsArmenian)
                return "Կենսաչափական անձնագիր";
            else if (LanguageService.IsRussian)
                return "Biometric passport";
            else
                return "Biometric passport";
            }
        }
        
        public static string BirthCert {
            get {
            if (LanguageService.IsArmenian)
                return "Ծննդյան վկայական";
            else if (LanguageService.IsRussian)
                return "Birth certificate";
            else
                return "Birth certificate";
            }
        }
        
        public static string IdCard {
            get {
            if (LanguageService.IsArmenian)
                return "Նույնականացման քարտ";
            else if (LanguageService.IsRussian)
                return "Id card";
            else
                return "Id card";
            }
        }
        
        public static string IdentityDoc {
            get {
            if (LanguageService.IsArmenian)
                return "Անձը հաստատող փաստաթուղթ";
            else if (LanguageService.IsRussian)
                return "Identification document";
            else
                return "Identification document";
            }
        }
        
        public static string RAPassport {
            get {
            if (LanguageService.IsArmenian)
                return "ՀՀ անձնագիր";
            else if (LanguageService.IsRussian)
                return "RA Passport";
            else
                return "RA Passport";
            }
        }
        
        public static string ResidenceCard {
            get {
            if (LanguageService.IsArmenian)
                return "Կացության քարտ";
            else if (LanguageService.IsRussian)
                return "Residence card";
            else
                return "Residence card";
            }
        }
        
        public static string ConventionalTravelDoc {
            get {
            if (LanguageService.IsArmenian)
                return "Կոնվենցիոն ճանապարհորդական փաստաթուղթ";
            else if (LanguageService.IsRussian)
                return "Conventional travel doc";
            else
                return "Conventional travel doc";
            }
        }
        
        public static string ForeignPassportWork {
            get {
            if (LanguageService.IsArmenian)
                return "Օտարերկրյա անձնագիր՝ ՀՀ-ում աշխատանքի իրավունքով";
            else if (LanguageService.IsRussian)
                return "Foreign passport with the right to work in RA";
            else
                return "Foreign passport with the right to work in RA";
            }
        }
        
        public static string ForeignPassport {
            get {
            if (LanguageService.IsArmenian)
                return "Օտարերկրյա անձնագիր";
            else if (LanguageService.IsRussian)
                return "Foreign passport";
            else
                return "Foreign passport";
            }
        }
        
        public static string Default {
            get {
                if (LanguageService.IsArmenian)
                    return "Հիմնական";
                else if (LanguageService.IsRussian)
                    return "Основной";
                else
                    return "Default";
            }
        }
        
        public static string FullName {
            get {
                if (LanguageService.IsArmenian)
                    return "Լրիվ անվանում";
                else if (LanguageService.IsRussian)
                    return "Полное наименование";
                else
                    return "Full name";
            }
        }
        
        public static string IncludedVAT {
            get {
                if (LanguageService.IsArmenian)
                    return "Այդ թվ. ԱԱՀ";
                else if (LanguageService.IsRussian)
                    return "Включая НДС";
                else
                    return "Included VAT";
            }
        }
        
        public static string IsService {
            get {
                if (LanguageService.IsArmenian)
                    return "Ծառայություն է";
                else if (LanguageService.IsRussian)
                    return "Является услугой";
                else
                    return "Is service";
            }
        }
        
        public static string IsAvailableOnPatverSite {
            get {
                if (LanguageService.IsArmenian)
                    return "Հասանելի է orders.quatavik.example կայքում";
                else if (LanguageService.IsRussian)
                    return "Доступен на сайте orders.quatavik.example";
                else
                    return "Available on orders.quatavik.example website";
            }
        }
        
        public static string LastModifyDate {
            get {
                if (LanguageService.IsArmenian)
                    return "Վերջին խմբագրման ամսաթիվ";
                else if (LanguageService.IsRussian)
                    return "Дата последнего изменения";
                else
                    return "Last modification date";
            }
        }
        
        public static string LegalAddresses {
            get {
                if (LanguageService.IsArmenian)
                    return "Իրավ. հասցե";
                else if (LanguageService.IsRussian)
                    return "Юридический адрес";
                else
                    return "Legal address";
            }
        }
        
        public static string ManageB2BProductsAndServices {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրանքներ և ծառայություններ b2b.quatavik հարթակում";
                else if (LanguageService.IsRussian)
                    return "Товары и услуги в портале b2b.quatavik";
                else
                    return "Manage products and services on b2b.quatavik";
            }
        }
        
        public static string MeasureUnit {
            get {
                if (LanguageService.IsArmenian)
                    return "Չափման միավոր";
                else if (LanguageService.IsRussian)
                    return "Единица измерения";
                else
                    return "Measure unit";
            }
        }
        
        public static string MeasureUnits {
            get {
                if (LanguageService.IsArmenian)
                    return "Չափման միավորներ";
                else if (LanguageService.IsRussian)
                    return "Единицы измерения";
                else
                    return "Measure units";
            }
        }
        
        public static string Mediator {
            get {
                if (LanguageService.IsArmenian)
                    return "Միջնորդ";
                else if (LanguageService.IsRussian)
                    return "Посредник";
                else
                    return "Mediator";
            }
        }
        
        public static string ModifiedDate {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոփոխման ամսաթիվ";
                else if (LanguageService.IsRussian)
                    return "Дата изменения";
                else
                    return "Modified date";
            }
        }
        
        public static string NotReceived {
            get {
                if (LanguageService.IsArmenian)
                    return "Չստացված";
                else if (LanguageService.IsRussian)
                    return "Не получен";
                else
                    return "Not received";
            }
        }
        
        public static string Passport {
            get {
                if (LanguageService.IsArmenian)
                    return "Անձնագիր";
                else if (LanguageService.IsRussian)
                    return "Паспорт";
                else
                    return "Passport";
            }
        }
        
        public static string Price {
            get {
                if (LanguageService.IsArmenian)
                    return "Գին";
                else if (LanguageService.IsRussian)
                    return "Цена";
                else
                    return "Price";
            }
        }
        
        public static string Process {
            get {
                if (LanguageService.IsArmenian)
                    return "Մշակել";
                else if (LanguageService.IsRussian)
                    return "Обработка";
                else
                    return "Process";
            }
        }
        
        public static string Product {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրանք";
                else if (LanguageService.IsRussian)
                    return "Товар";
                else
                    return "Product";
            }
        }
        
        public static string Products {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրանքներ";
                else if (LanguageService.IsRussian)
                    return "Товары";
                else
                    return "Products";
            }
        }
        
        public static string PurchaseOrder {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատվեր";
                else if (LanguageService.IsRussian)
                    return "Заказ";
                else
                    return "Purchase order";
            }
        }
        
        public static string Reject {
            get {
                if (LanguageService.IsArmenian)
                    return "Մերժել";
                else if (LanguageService.IsRussian)
                    return "Отмена";
                else
                    return "Reject";
            }
        }
        
        public static string Rejected {
            get {
                if (LanguageService.IsArmenian)
                    return "Մերժված";
                else if (LanguageService.IsRussian)
                    return "Отменен";
                else
                    return "Rejected";
            }
        }
        
        public static string SalesOrder {
            get {
                if (LanguageService.IsArmenian)
                    return "Վաճառքի պատվեր";
                else if (LanguageService.IsRussian)
                    return "Заказ покупателя";
                else
                    return "Sales order";
            }
        }
        
        public static string SettlementAccount {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվարկային հաշիվ";
                else if (LanguageService.IsRussian)
                    return "Банковский счет";
                else
                    return "Settlement account";
            }
        }
        
        public static string Supplier {
            get {
                if (LanguageService.IsArmenian)
                    return "Մատակարար";
                else if (LanguageService.IsRussian)
                    return "Поставщик";
                else
                    return "Supplier";
            }
        }
        
        public static string TotalSum {
            get {
                if (LanguageService.IsArmenian)
                    return "Ընդհանուր գումար";
                else if (LanguageService.IsRussian)
                    return "Общая сумма";
                else
                    return "Total amount";
            }
        }
        
        public static string Undefined {
            get {
                if (LanguageService.IsArmenian)
                    return "Անհայտ";
                else if (LanguageService.IsRussian)
                    return "Не определено";
                else
                    return "Undefined";
            }
        }
        
        public static string Orders {
            get {
                if (LanguageService.IsArmenian)
                    return "Պատվերներ";
                else if (LanguageService.IsRussian)
                    return "Заказы";
                else
                    return "Orders";
            }
        }
        
        public static string UserReportTemplate {
            get {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողի հաշվետվության ձևանմուշ";
                else if (LanguageService.IsRussian)
                    return "Шаблон пользовательского отчета";
                else
                    return "User report template";
            }
        }
    }
}
