namespace QuataVik.SME.Trade.Common {
    using QuataVik.SME.Common;
    using System.Diagnostics.CodeAnalysis;

    public static partial class Resources {

        public static string ShortCostVATPrice {
            get {
                if (LanguageService.IsArmenian) { return "Ինք․ Գնի ԱԱՀ"; }
                if (LanguageService.IsRussian) { return "Себ: НДС цены"; }
                return "Cost․ Price VAT";
            }
        }

        public static string ShortCostVATSumm {
            get {
                if (LanguageService.IsArmenian) { return "Ինք․ Գումարի ԱԱՀ"; }
                if (LanguageService.IsRussian) { return "Себ: НДС суммы"; }
                return "Cost․ Amount VAT";
            }
        }

        public static string Show {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ"; }
                if (LanguageService.IsRussian) { return "Показать"; }
                return "Show";
            }
        }

        public static string ShowALTQUNIT {
            get {
                if (LanguageService.IsArmenian) { return "Քանակները ցույց տալ լրացուցիչ չափման միավորով"; }
                if (LanguageService.IsRussian) { return "Показать количество в доп. единице "; }
                return "Show quantities with additional units";
            }
        }

        public static string ShowAvailables {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ առկաները"; }
                if (LanguageService.IsRussian) { return "Включить товары, которые в наличии"; }
                return "Show availables";
            }
        }

        public static string ShowBonusPoints {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ բոնուսային միավորները"; }
                if (LanguageService.IsRussian) { return "Показать бонусные баллы"; }
                return "Show bonus points";
            }
        }

        public static string ShowCostAndSalePrices {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ ինքնարժեքի և վաճառքի գները"; }
                if (LanguageService.IsRussian) { return "Показать себестоимость и продажные цены"; }
                return "Show cost and sale prices";
            }
        }

        public static string ShowCurrSumma {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գումարները {0}-ով"; }
                if (LanguageService.IsRussian) { return "Показать суммы в {0}"; }
                return "Show sums in {0}";
            }
        }

        public static string ShowDeleted {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ հեռացվածները"; }
                if (LanguageService.IsRussian) { return "Показать удаленные"; }
                return "Show deleted";
            }
        }

        public static string ShowDescriptionOnInfoPanel {
            get {
                if (LanguageService.IsArmenian) { return "Վահանակում ցուցադրել բնութագիրը"; }
                if (LanguageService.IsRussian) { return "Показать характеристику"; }
                return "Show description on the panel";
            }
        }

        public static string ShowDiscountSumma {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ զեղչերը"; }
                if (LanguageService.IsRussian) { return "Показать скидки"; }
                return "Show discounts";
            }
        }

        public static string ShowGoodsCostInReportsAndDocs {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ ապրանքների ինքնարժեքների գումարները"; }
                if (LanguageService.IsRussian) { return "Показывать себестоимость товаров"; }
                return "Show cost of products";
            }
        }

        public static string ShowInfoPanel {
            get {
                if (LanguageService.IsArmenian) { return "Ցուցադրել ընթացիկ տողի վահանակը"; }
                if (LanguageService.IsRussian) { return "Показать панель текущей строки"; }
                return "Show current row panel";
            }
        }

        public static string Showing {
            get {
                if (LanguageService.IsArmenian) { return "Ցուցադրվող"; }
                if (LanguageService.IsRussian) { return "Показать"; }
                return "Show";
            }
        }

        public static string ShowInPriceListes {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գնացուցակներում"; }
                if (LanguageService.IsRussian) { return "Включить в прайс-лист"; }
                return "Show in price lists";
            }
        }

        public static string ShowItemPictureOnInfoPanel {
            get {
                if (LanguageService.IsArmenian) { return "Վահանակում ցուցադրել նկարը"; }
                if (LanguageService.IsRussian) { return "Показать изображение на панели"; }
                return "Show image on the panel";
            }
        }

        public static string ShowMinCounts {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ նվազագույնից փոքր քանակները"; }
                if (LanguageService.IsRussian) { return "Показать количества ниже минимального"; }
                return "Show quantities less than the set minimum";
            }
        }

        public static string ShowMTInclInPriceList {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ միայն գնացուցակում ներառվածները"; }
                if (LanguageService.IsRussian) { return "Показывать только включенные в прайс-лист товары"; }
                return "Show only them which included in price list";
            }
        }

        public static string ShowNCCSumma {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գումարները դրամով (Առանց ԱԱՀ)"; }
                if (LanguageService.IsRussian) { return "Показать суммы в драмах (без НДС)"; }
                return "Show sums in drams without VAT";
            }
        }

        public static string ShowNCCSummaWithVAT {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գումարները դրամով (Ներառյալ ԱԱՀ)"; }
                if (LanguageService.IsRussian) { return "Показать суммы в драмах (включая НДС)"; }
                return "Show sums in drams with VAT";
            }
        }

        public static string ShowOnlyInPrice {
            get {
                if (LanguageService.IsArmenian) { return "Գնացուցակում ընդգրկվածները"; }
                if (LanguageService.IsRussian) { return "Включенные в прайс-лист"; }
                return "Included in pricelist";
            }
        }

        public static string ShowOnlyNotInPrice {
            get {
                if (LanguageService.IsArmenian) { return "Գնացուցակում չընդգրկվածները"; }
                if (LanguageService.IsRussian) { return "Не включенные в прайс-лист"; }
                return "Not included in pricelist";
            }
        }

        public static string ShowPartnerData {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գործընկերոջ տվյալները"; }
                if (LanguageService.IsRussian) { return "Показать доп. данные партнера"; }
                return "Show partner data";
            }
        }

        public static string ShowPayments {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գումարի բացվածքը"; }
                if (LanguageService.IsRussian) { return "Показать детализацию суммы"; }
                return "Display payments by types";
            }
        }

        public static string ShowPrices {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ վաճառքի գները"; }
                if (LanguageService.IsRussian) { return "Показать цены продаж"; }
                return "Show sale price";
            }
        }

        public static string ShowPricesByPT {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ գները ըստ գնի տեսակի"; }
                if (LanguageService.IsRussian) { return "Показать цены по типу цен"; }
                return "Show prices by price type";
            }
        }

        public static string ShowRems {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ մնացորդները"; }
                if (LanguageService.IsRussian) { return "Показать остатки"; }
                return "Show the balance";
            }
        }

        public static string ShowStorageAvailabilityOnInfoPanel {
            get {
                if (LanguageService.IsArmenian) { return "Վահանակում ցուցադրել պահեստի մնացորդը"; }
                if (LanguageService.IsRussian) { return "Показать остаток на складе"; }
                return "Show the storage availability on the panel";
            }
        }

        public static string ShowVATSumms {
            get {
                if (LanguageService.IsArmenian) { return "Ցույց տալ ԱԱՀ գումարները"; }
                if (LanguageService.IsRussian) { return "Показать суммы НДС"; }
                return "Show VAT amounts";
            }
        }

        public static string ShowWholeAvailabilityOnInfoPanel {
            get {
                if (LanguageService.IsArmenian) { return "Վահանակում ցուցադրել ընդհանուր մնացորդը"; }
                if (LanguageService.IsRussian) { return "Показать общий остаток  "; }
                return "Show the total balance on the panel";
            }
        }

        public static string Start {
            get {
                if (LanguageService.IsArmenian) { return "Սկիզբ"; }
                if (LanguageService.IsRussian) { return "Начало"; }
                return "Start";
            }
        }

        public static string StartingSumm {
            get {
                if (LanguageService.IsArmenian) { return "Սկզբն. գումար (AMD)"; }
                if (LanguageService.IsRussian) { return "Начальная сумма (AMD)"; }
                return "Initial amount";
            }
        }

        public static string Statistics {
            get {
                if (LanguageService.IsArmenian) { return "Վիճակագրություն"; }
                if (LanguageService.IsRussian) { return "Статистика"; }
                return "Statistics";
            }
        }

        public static string StorageExistenceInUserParamsTable {
            get {
                if (LanguageService.IsArmenian) { return "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված պահեստով:"; }
                if (LanguageService.IsRussian) { return "В настройках пользователя для документов обнаружена запись по данному складу"; }
                return "In Users documents options there is an entry with the given storage.";
            }
        }

        public static string StorageIn {
            get {
                if (LanguageService.IsArmenian) { return "Մուտքի պահեստ"; }
                if (LanguageService.IsRussian) { return "Склад прихода"; }
                return "Input storage";
            }
        }

        public static string StorageInMTHI {
            get {
                if (LanguageService.IsArmenian) { return "\"{0}\" պահեստով գրանցված է գործողություն"; }
                if (LanguageService.IsRussian) { return "По складу \"{0}\" записана транзакция"; }
                return "With {0} storage there is registered operation";
            }
        }

        public static string StorageNotAvailForUser {
            get {
                if (LanguageService.IsArmenian) { return "\"{0}\" օգտագործողին \"{1}\" պահեստը հասանելի չէ"; }
                if (LanguageService.IsRussian) { return "Склад \"{1}\" недоступен для пользователя \"{0}\""; }
                return "For {0} user \"{1}\" storage is not available";
            }
        }

        public static string StorageNotExist {
            get {
                if (LanguageService.IsArmenian) { return "\"{0}\" պահեստը բացակայում է \"Պահեստներ\" տեղեկատուից"; }
                if (LanguageService.IsRussian) { return "Склад \"{0}\" отсутствует в справочнике \"Склады\""; }
                return "\"{0}\" storage is missing from \"Storages\" directory";
            }
        }

        public static string StorageOptions {
            get {
                if (LanguageService.IsArmenian) { return "Պահեստների դրույթներ"; }
                if (LanguageService.IsRussian) { return "Настройки прав пользователя по складам"; }
                return "Storage options";
            }
        }

        public static string SubDocuments {
            get {
                if (LanguageService.IsArmenian) { return "Օժանդակ փաստաթղթեր"; }
                if (LanguageService.IsRussian) { return "Вспомогательные документы"; }
                return "Supplementary (additional) documents";
            }
        }

        public static string Substitute {
            get {
                if (LanguageService.IsArmenian) { return "Փոխարինել"; }
                if (LanguageService.IsRussian) { return "Заменяемый"; }
                return "Substitute";
            }
        }

        public static string SubstituteItems {
            get {
                if (LanguageService.IsArmenian) { return "Փոխարինվող ապրանքներ"; }
                if (LanguageService.IsRussian) { return "Заменяемые товары"; }
                return "Substitute items";
            }
        }

        public static string SubstituteItemsGroup {
            get {
                if (LanguageService.IsArmenian) { return "Փոխարինվող ապրանքների խումբ"; }
                if (LanguageService.IsRussian) { return "Группы заменяемых товаров"; }
                return "Substitute items group";
            }
        }

        public static string SubstituteItemsGroupInMaterials {
            get {
                if (LanguageService.IsArmenian) { return "\"{0}\" փոխարինվող ապրանքների խումբը չի կարելի հեռացնել"; }
                if (LanguageService.IsRussian) { return "\"{0}\" группа заменяемых товаров нельзя удалять"; }
                return "\"{0}\" substitute items group cannot be deleted";
            }
        }

        public static string SubstituteItemsGroups {
            get {
                if (LanguageService.IsArmenian) { return "Փոխարինվող ապրանքների խմբեր"; }
                if (LanguageService.IsRussian) { return "Группы заменяемых товаров"; }
                return "Substitute items groups";
            }
        }

        public static string SubstituteItemsGroupShort {
            get {
                if (LanguageService.IsArmenian) { return "Փոխ. ապր. խումբ"; }
                if (LanguageService.IsRussian) { return "Груп. замен. тов."; }
                return "Sub. item. group";
            }
        }

        public static string SubstitutionsExists {
            get {
                if (LanguageService.IsArmenian) { return "Կան փոխարինող ապրանքներ"; }
                if (LanguageService.IsRussian) { return "Существуют заменяемые товары"; }
                return "Substitute items exist";
            }
        }

        public static string Suffix {
            get {
                if (LanguageService.IsArmenian) { return "Վերջավորություն"; }
                if (LanguageService.IsRussian) { return "Суффикс"; }
                return "Suffix";
            }
        }

        public static string SumCurIn {
            get {
                if (LanguageService.IsArmenian) { return "Մուտքի գումար արժույթով"; }
                if (LanguageService.IsRussian) { return "Сумма прихода в валюте"; }
                return "Input amount in currency";
            }
        }

        public static string SumCurOut {
            get {
                if (LanguageService.IsArmenian) { return "Ելքի գումար արժույթով"; }
                if (LanguageService.IsRussian) { return "Сумма расхода в валюте"; }
                return "Output amount in currency";
            }
        }

        public static string SummaLowerCase {
            get {
                if (LanguageService.IsArmenian) { return "գումար"; }
                if (LanguageService.IsRussian) { return "сумма"; }
                return "amount";
            }
        }

        public static string SUMMABeginCurr {
            get {
                if (LanguageService.IsArmenian) { return "Սկզբնական գումար {0}-ով"; }
                if (LanguageService.IsRussian) { return "Начальная сумма в {0}"; }
                return "Starting amount in {0}";
            }
        }

        public static string SUMMABeginNCC {
            get {
                if (LanguageService.IsArmenian) { return "Սկզբնական գումար դրամով"; }
                if (LanguageService.IsRussian) { return "Начальная сумма в драмах"; }
                return "Starting amount in AMD";
            }
        }

        public static string SummaChange {
            get {
                if (LanguageService.IsArmenian) { return "Մանր"; }
                if (LanguageService.IsRussian) { return "Сдача"; }
                return "Cash change";
            }
        }

        public static string SummaChange1 {
            get {
                if (LanguageService.IsArmenian) { return "Մանր 1"; }
                if (LanguageService.IsRussian) { return "Сдача 1"; }
                return "Cash change 1";
            }
        }

        public static string SUMMAEndCurr {
            get {
                if (LanguageService.IsArmenian) { return "Վերջնական գումար {0}-ով"; }
                if (LanguageService.IsRussian) { return "Конечная сумма в {0}"; }
                return "Final amount in {0}";
            }
        }

        public static string SUMMAEndNCC {
            get {
                if (LanguageService.IsArmenian) { return "Վերջնական գումար դրամով"; }
                if (LanguageService.IsRussian) { return "Конечная сумма в драмах"; }
                return "Final amount in AMD";
            }
        }

        public static string SUMMAIn {
            get {
                if (LanguageService.IsArmenian) { return "/Գում. մուտք"; }
                if (LanguageService.IsRussian) { return "/Сум. приход"; }
                return "/Sum in";
            }
        }

        public static string SUMMAInCurr {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի մուտք {0}-ով"; }
                if (LanguageService.IsRussian) { return "Приход суммы в {0}"; }
                return "Amount input in {0}";
            }
        }

        public static string SUMMAInNCC {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի մուտք դրամով"; }
                if (LanguageService.IsRussian) { return "Приход суммы в драмах"; }
                return "Amount input in drams";
            }
        }

        public static string SummaInWordsAMD {
            get {
                if (LanguageService.IsArmenian) { return "Գումարը դրամով բառերով"; }
                if (LanguageService.IsRussian) { return "Сумма в драмах прописью"; }
                return "Amount in words in national currency";
            }
        }

        public static string SummAMD {
            get {
                if (LanguageService.IsArmenian) { return "Գումարը դրամով"; }
                if (LanguageService.IsRussian) { return "Сумма в драмах"; }
                return "Amount in national currency";
            }
        }

        public static string SUMMAOutCurr {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի ելք {0}-ով"; }
                if (LanguageService.IsRussian) { return "Расход суммы в {0}"; }
                return "Amount output in {0}";
            }
        }

        public static string SUMMAOutNCC {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի ելք դրամով"; }
                if (LanguageService.IsRussian) { return "Расход суммы в драмах"; }
                return "Amount output in AMD";
            }
        }

        public static string SummaPart {
            get {
                if (LanguageService.IsArmenian) { return "Գնի մաս"; }
                if (LanguageService.IsRussian) { return "Доля стоимости"; }
                return "Price part";
            }
        }

        public static string SummaRecived {
            get {
                if (LanguageService.IsArmenian) { return "Ստացված է (F6)"; }
                if (LanguageService.IsRussian) { return "Оплачено (F6)"; }
                return "Received (F6)";
            }
        }

        public static string SummaType {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի տեսակ"; }
                if (LanguageService.IsRussian) { return "Тип цены"; }
                return "Amount type";
            }
        }

        public static string SummCurrIso {
            get {
                if (LanguageService.IsArmenian) { return "Գումար {0}-ով"; }
                if (LanguageService.IsRussian) { return "Сумма в {0}"; }
                return "Amount in {0}";
            }
        }

        public static string SummPart {
            get {
                if (LanguageService.IsArmenian) { return "Գումարի մաս"; }
                if (LanguageService.IsRussian) { return "Доля суммы"; }
                return "Amount part";
            }
        }

        public static string SumNCC {
            get {
                if (LanguageService.IsArmenian) { return "Գումար դրամով"; }
                if (LanguageService.IsRussian) { return "Сумма в драмах"; }
                return "Amount in Dram";
            }
        }

        public static string SumNCCIn {
            get {
                if (LanguageService.IsArmenian) { return "Մուտքի գումար դրամով"; }
                if (LanguageService.IsRussian) { return "Сумма прихода в драмах"; }
                return "Input amount in AMD";
            }
        }

        public static string SumNCCOut {
            get {
                if (LanguageService.IsArmenian) { return "Ելքի գումար դրամով"; }
                if (LanguageService.IsRussian) { return "Сумма расхода в драмах"; }
                return "Output amount in AMD";
            }
        }

        public static string SumOfDistribution {
            get {
                if (LanguageService.IsArmenian) { return "Բաշխման գումար"; }
                if (LanguageService.IsRussian) { return "Сумма распределения"; }
                return "Distribution amount";
            }
        }

        public static string SupplyDateIsSmallerThanDocDate {
            get {
                if (LanguageService.IsArmenian) { return "Մատակարարման ամսաթիվը փոքր է փաստաթղթի ամսաթվից"; }
                if (LanguageService.IsRussian) { return "Дата поставки меньше даты документа"; }
                return "Supply date is smaller than document's date";
            }
        }

        public static string TableConvertion {
            get {
                if (LanguageService.IsArmenian) { return "\"{0}\" աղյուսակի փոխարկում"; }
                if (LanguageService.IsRussian) { return "Конвертация таблицы \"{0}\""; }
                return "Conversion of table \"{0}\"";
            }
        }

        public static string TAccount {
            get {
                if (LanguageService.IsArmenian) { return "Ապրանքի քարտ"; }
                if (LanguageService.IsRussian) { return "Карточка товара"; }
                return "Product's card";
            }
        }

        public static string TAccountByBank {
            get {
                if (LanguageService.IsArmenian) { return "Բանկային հաշվի քարտ - {0}"; }
                if (LanguageService.IsRussian) { return "Карточка банковского счета - {0}"; }
                return "T-account (Bank - {0})";
            }
        }

        public static string TAccountByBonus {
            get {
                if (LanguageService.IsArmenian) { return "Բոնուսի քարտ {0}"; }
                if (LanguageService.IsRussian) { return "Карточка бонуса {0}"; }
                return "Bonus card {0}";
            }
        }

        public static string TAccountByCashDesk {
            get {
                if (LanguageService.IsArmenian) { return "Դրամարկղի քարտ - {0}"; }
                if (LanguageService.IsRussian) { return "Карточка кассы - {0}"; }
                return "T-account (Cash desk - {0})";
            }
        }

        public static string TAccountByMaterial {
            get {
                if (LanguageService.IsArmenian) { return "Ապրանքի քարտ {0} - {1} ժամանակահատվածում, {2} - {3}"; }
                if (LanguageService.IsRussian) { return "Карточка товара за период  {0} - {1}, {2} - {3}"; }
                return "Product's card {0} - {1} in period, {2} - {3}";
            }
        }

        public static string TAccountByPartner {
            get {
                if (LanguageService.IsArmenian) { return "Գործընկերոջ քարտ {0}"; }
                if (LanguageService.IsRussian) { return "Карточка партнера - {0}"; }
                return "T-account (Partner - {0})";
            }
        }

        public static string TakeRowQty {
            get {
                if (LanguageService.IsArmenian) { return "Հաշվի առնել տողի քանակը"; }
                if (LanguageService.IsRussian) { return "Учитывать количество строк"; }
                return "Take row quantity";
            }
        }

        public static string TaxInvTypeAccDoc {
            get {
                if (LanguageService.IsArmenian) { return "Ապրանքների առաքման Հ/Ա"; }
                if (LanguageService.IsRussian) { return "Накладная"; }
                return "Waybill";
            }
        }

        public static string TemplatesDescription {
            get {
                if (LanguageService.IsArmenian) { return "Նկարագրություն"; }
                if (LanguageService.IsRussian) { return "Описание"; }
                return "Description";
            }
        }

        public static string TemplatesInvList {
            get {
                if (LanguageService.IsArmenian) { return "Տեղեկանք հարկային հաշիվների վերաբերյալ"; }
                if (LanguageService.IsRussian) { return "Справка по налоговым счетам"; }
                return "Reference about tax accounts";
            }
        }

        public static string TerminalType {
            get {
                if (LanguageService.IsArmenian) { return "Տերմինալի տեսակ"; }
                if (LanguageService.IsRussian) { return "Тип ТСД (терминала  сбора данных)"; }
                return "Terminal type";
            }
        }

        public static string TerminalTypes {
            get {
                if (LanguageService.IsArmenian) { return "Տերմինալի տեսակներ"; }
                if (LanguageService.IsRussian) { return "Типы ТСД (терминалов  сбора данных)"; }
                return "Terminal types";
            }
        }

        public static string TheBarCode {
            get {
                if (LanguageService.IsArmenian) { return "Գծիկավոր կոդը"; }
                if (LanguageService.IsRussian) { return "Штрихкод"; }
                return "Barcode";
            }
        }

        public static string TheCard {
            get {
                if (LanguageService.IsArmenian) { return "քարտը"; }
                if (LanguageService.IsRussian) { return "карту"; }
                return "the card";
            }
        }

        public static string TheMaterialCode {
            get {
                if (LanguageService.IsArmenian) { return "Ապրանքի կոդը"; }
                if (LanguageService.IsRussian) { return "Кoд товара"; }
                return "Product's code";
            }
        }
    }
}
