/*
 * Supplies localized user-interface text as static string properties. Each getter checks
 * LanguageService.IsArmenian, then LanguageService.IsRussian, and otherwise returns the English
 * text. Nothing is cached, so each read reflects the language flags at that moment, and a language
 * change shows up on the next access. Many values are composite format templates with numbered
 * placeholders such as {0}. The properties return those templates unformatted, so callers pass
 * them to string.Format with arguments in the index order the template expects. The texts cover
 * labels, confirmation prompts and validation messages for sales, bonuses, prepayments, cash
 * desks, bank accounts and archiving checks.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
    /// <summary>
    /// Template with one placeholder: {0} is the product name, which every language wraps in
    /// quotes. One argument is enough, and the quotes come from the template, so the caller passes
    /// the bare name.
    /// </summary>
    public static string ThereIsNoSubstitution
    {
        get
        {
            // The Armenian test runs first, so if both IsArmenian and IsRussian were true, the
            // Armenian text would be returned. The English line is the fallback for any other
            // language setting, and every getter below follows the same order.
            if (LanguageService.IsArmenian) return "\"{0}\" ապրանքին փոխարինող ապրանքներ չկան";
            if (LanguageService.IsRussian) return "Нет товаров заменяющих \"{0}\" товар";
            return "There is no substitutes for \"{0}\" product";
        }
    }

    /// <summary>
    /// Plain message with no placeholders, so it can be shown directly without string.Format.
    /// </summary>
    public static string TimePeriodOverlapping
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ժամանակահատվածը հատվում է այլ հերթափոխի հետ:";
            if (LanguageService.IsRussian) return "Время смены совпадает со временем другой смены";
            return "The time period overlaps";
        }
    }

    /// <summary>
    /// Short phrase with no placeholder. The Armenian and Russian forms start in lower case while
    /// the English starts with a capital, so callers that embed it in longer text get different
    /// casing per language.
    /// </summary>
    public static string ToBonus
    {
        get
        {
            if (LanguageService.IsArmenian) return "բոնուսին";
            if (LanguageService.IsRussian) return "к бонусам";
            return "To bonus";
        }
    }

    /// <summary>
    /// Column or footer label for a bonus total; TotalShort below is the plain, abbreviated total
    /// label.
    /// </summary>
    public static string TotalBonus
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ընդամենը (բոնուս)";
            if (LanguageService.IsRussian) return "Итого (бонус)";
            return "Total (Bonus)";
        }
    }

    /// <summary>
    /// The Armenian value is an abbreviation ending in a period, while the Russian and English
    /// values are full words.
    /// </summary>
    public static string TotalShort
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ընդ.";
            if (LanguageService.IsRussian) return "Итого";
            return "Total";
        }
    }
    
    /// <summary>
    /// Label with no placeholder, returned as-is in all three languages.
    /// </summary>
    public static string TouchScreenMode
    {
        get
        {
            if (LanguageService.IsArmenian) return "Սենսորային Էկրան";
            if (LanguageService.IsRussian) return "Сенсорный экран";
            return "Touch screen";
        }
    }

    /// <summary>
    /// Plain label with no placeholder, returned as the literal for the current language.
    /// </summary>
    public static string TransactionDate
    {
        get
        {
            if (LanguageService.IsArmenian) return "Գործողության ամսաթիվ";
            if (LanguageService.IsRussian) return "Дата сделки";
            return "Transaction date ";
        }
    }

    /// <summary>
    /// The Russian return sits on its own line only because of its length; the getter behaves the
    /// same as the one-line branches.
    /// </summary>
    public static string TransferringMTOverheadExpToDocs
    {
        get
        {
            if (LanguageService.IsArmenian) return "ՀԾԲ փաստաթղթերի տեղափոխում դեպի հատուկ աղյուսակ";
            if (LanguageService.IsRussian)
                return "Перемещение документов распределения доп. расходов в специальную таблицу";
            return "Transferring overhead expenses to documents table";
        }
    }

    /// <summary>
    /// Label for a transit bank, paired with TransitPartner below, which labels a transit partner
    /// in general.
    /// </summary>
    public static string TransitBankPartner
    {
        get
        {
            if (LanguageService.IsArmenian) return "Տարանցիկ բանկ";
            if (LanguageService.IsRussian) return "Транзитный банк";
            return "Transit Bank";
        }
    }

    /// <summary>
    /// Plain label with no placeholder.
    /// </summary>
    public static string TransitPartner
    {
        get
        {
            if (LanguageService.IsArmenian) return "Տարանցիկ գործընկեր";
            if (LanguageService.IsRussian) return "Транзитный партнер";
            return "Transit Partner";
        }
    }

    /// <summary>
    /// Status text with no placeholder. The host name inside it is fixed literal text in all three
    /// languages and is not filled in at runtime.
    /// </summary>
    public static string TurnedOnb2bquatavikDiscountServer
    {
        get
        {
            if (LanguageService.IsArmenian) return "Միացված է b2b.quatavik ԲՍ";
            if (LanguageService.IsRussian) return "Подключено к b2b.quatavik БС";
            return "Connected to b2b.quatavik DS";
        }
    }
    
    /// <summary>
    /// First of four turnover labels: input in the national currency (AMD). TurnInAMDOut is the
    /// matching output label.
    /// </summary>
    public static string TurnInAMDIn
    {
        get
        {
            if (LanguageService.IsArmenian) return "Մուտք դրամով";
            if (LanguageService.IsRussian) return "Приход в драмах";
            return "Input in AMD";
        }
    }

    /// <summary>
    /// Output counterpart of TurnInAMDIn, in the national currency.
    /// </summary>
    public static string TurnInAMDOut
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ելք դրամով";
            if (LanguageService.IsRussian) return "Расход в драмах";
            return "Output in AMD";
        }
    }

    /// <summary>
    /// Input label for foreign-currency turnover. It has no In suffix, unlike TurnInAMDIn, but it
    /// pairs with TurnInCurrencyOut the same way.
    /// </summary>
    public static string TurnInCurrency
    {
        get
        {
            if (LanguageService.IsArmenian) return "Մուտք արժույթով";
            if (LanguageService.IsRussian) return "Приход в валюте";
            return "Input in currency";
        }
    }

    /// <summary>
    /// Output counterpart of TurnInCurrency.
    /// </summary>
    public static string TurnInCurrencyOut
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ելք արժույթով";
            if (LanguageService.IsRussian) return "Расход в валюте";
            return "Output in currency";
        }
    }

    /// <summary>
    /// Template with four placeholders: {0} debit turnover, {1} credit turnover, {2} current
    /// balance and {3} the expected balance. For example, string.Format(TurnOverAcc, 500, 200, 250,
    /// 300) in English yields "Turn. debit 500 | Turn. credit 200 | Curr. balance 250 (must be
    /// 300)". Passing fewer than four arguments makes string.Format throw a FormatException.
    /// </summary>
    public static string TurnOverAcc
    {
        get
        {
            if (LanguageService.IsArmenian) return "Շրջ. դեբետ {0}  |  Շրջ. կրեդիտ {1}  | Ընթ. մնացորդ  {2} (պետք է լինի = {3})";
            if (LanguageService.IsRussian)
                return "Деб. оборот {0}  |  Кред. оборот {1}  | Кон. остаток {2} (должно быть = {3})";
            return "Turn. debit {0} | Turn. credit {1} | Curr. balance {2} (must be {3})";
        }
    }

    /// <summary>
    /// Three placeholders: {0} and {1} are two quoted names, and {2} is the currency. The Russian
    /// sentence places them in a different spot but keeps the same indexes, so one argument order
    /// serves all languages.
    /// </summary>
    public static string TurnOverWrong
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" \"{1}\" ընթացիկ մնացորդը \"{2}\" արտարժույթով հավասար չէ դեբետային շրջան. - կրեդիտային շրջան.";
            if (LanguageService.IsRussian)
                return "Конечный остаток не совпадает с разницей между дебетовым и кредитовым оборотами - \"{0}\", \"{1}\", валюта \"{2}\"";
            return "\"{0}\" \"{1}\" current balance in \"{2}\" currency does not equal to debit turnover - credit turnover";
        }
    }

    /// <summary>
    /// {0} is the unit of measure being deleted. The message reports that deletion is refused
    /// because the unit is assigned to a product or service.
    /// </summary>
    public static string UnitInMTQNTUNITS
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" չափման միավորը չի կարելի հեռացնել. այն հանդիսանում է ապրանքի կամ ծառայության չափման միավոր";
            if (LanguageService.IsRussian)
                return "Удаление единицы измерения \"{0}\" запрещено: она является единицей измерения товара или услуги";
            return "{0} unit of measure cannot be deleted: it is assigned unit of measure for Product or service.";
        }
    }

    /// <summary>
    /// Menu-style label with no placeholder.
    /// </summary>
    public static string UnsetAsPOSForCurrentDB
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հեռացնել Վաճառակետերի ցանկից (POS)";
            if (LanguageService.IsRussian) return "Удалить из списка POS";
            return "Remove from POS list";
        }
    }

    /// <summary>
    /// {0} takes the count of updated documents. For example, 12 gives "Updated documents quantity
    /// - 12" in English.
    /// </summary>
    public static string UpdatedDocumentsCount
    {
        get
        {
            if (LanguageService.IsArmenian) return "Թարմացված փաստաթղթերի քանակ` {0}";
            if (LanguageService.IsRussian) return "Количество обновленных документов - {0}";
            return "Updated documents quantity - {0}";
        }
    }

    /// <summary>
    /// Setting label for using the bonus system during sales; UseBonusExtension below concerns an
    /// external bonus calculation module.
    /// </summary>
    public static string UseBonus
    {
        get
        {
            if (LanguageService.IsArmenian) return "Վաճառքի ժամանակ օգտագործել բոնուսային համակարգ";
            if (LanguageService.IsRussian) return "При продаже применить бонусную программу";
            return "During sale use bonus system";
        }
    }

    /// <summary>
    /// The English text uses a typographic apostrophe rather than a straight one, which matters to
    /// any code that compares or searches for this string.
    /// </summary>
    public static string UseBonusExtension
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կիրառել բոնուսի հաշվարկման արտաքին մոդուլը";
            if (LanguageService.IsRussian) return "Применить внешний модуль расчета бонуса";
            return "Use bonus calculation’s extension mode";
        }
    }

    /// <summary>
    /// Setting label with no placeholder.
    /// </summary>
    public static string UseCurrentDate
    {
        get
        {
            if (LanguageService.IsArmenian) return "Օգտագործել ընթացիկ ամսաթիվը";
            if (LanguageService.IsRussian) return "Использовать текущую дату компьютера";
            return "Use current date";
        }
    }

    /// <summary>
    /// Message with no placeholder, shown when redeemed bonus exceeds earned bonus.
    /// UsedMaxBonusValidate below covers the separate per-payment maximum.
    /// </summary>
    public static string UsedBonusValidate
    {
        get
        {
            if (LanguageService.IsArmenian) return "Մարվող բոնուսը չպետք է գերազանցի կուտակված բոնուսին";
            if (LanguageService.IsRussian) return "Погашенный бонус не должен превышать начисленный бонус";
            return "Bonus redemption must not exceed earned bonus";
        }
    }

    /// <summary>
    /// Discount counterpart of UseBonusExtension, with the same wording pattern and typographic
    /// apostrophe in English.
    /// </summary>
    public static string UseDiscountExtension
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կիրառել զեղչերի հաշվարկման արտաքին մոդուլը";
            if (LanguageService.IsRussian) return "Применить внешний модуль расчета скидок";
            return "Use discount calculation’s extension mode";
        }
    }

    /// <summary>
    /// {0} is the maximum amount payable by bonus, in dram. For example, 5000 yields "Bonus
    /// repayment can not exceed the maximum limit - 5000 dram". Any number formatting is left to
    /// the caller.
    /// </summary>
    public static string UsedMaxBonusValidate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Բոնուսով մարումը չպետք է գերազանցի բոնուսով մարելու առավելագույն չափը` {0} դրամ";
            if (LanguageService.IsRussian)
                return "Сумма оплаты бонусом не может превышать максимальный лимит - {0} драм";
            return "Bonus repayment can not exceed the maximum limit - {0} dram";
        }
    }

    /// <summary>
    /// Fixed label for routing a noncash payment through the ECR's POS terminal; UseECRPOSWrapped
    /// is the variant with a slot.
    /// </summary>
    public static string UseECRPOS
    {
        get
        {
            if (LanguageService.IsArmenian) return "Անկանխիկ գործարքը կատարել ՀԴՄ-ի POS-տերմինալով";
            if (LanguageService.IsRussian) return "Безналичный платеж произвести POS-терминалом ККМ";
            return "Make noncash transaction via ECR POS terminal";
        }
    }

    /// <summary>
    /// {0} is inserted directly before "POS". In the Armenian text there is no space between them,
    /// so whatever the caller supplies is joined to "POS" without a gap.
    /// </summary>
    public static string UseECRPOSWrapped
    {
        get
        {
            if (LanguageService.IsArmenian) return "Գործարքը կատարել ՀԴՄ-ի {0}POS-տերմինալով";
            if (LanguageService.IsRussian) return "Выполнить операцию {0} POS-терминалом кассы";
            return "Make transaction by ECR {0} POS-terminal";
        }
    }

    /// <summary>
    /// Abbreviated expiration label; UseLifeLong below is the full form of the same label.
    /// </summary>
    public static string UseLife
    {
        get
        {
            if (LanguageService.IsArmenian) return "Օգտ.ժամկետ";
            if (LanguageService.IsRussian) return "Срок годн.";
            return "Exp. date";
        }
    }

    /// <summary>
    /// Full-length form of UseLife.
    /// </summary>
    public static string UseLifeLong
    {
        get
        {
            if (LanguageService.IsArmenian) return "Օգտագործման ժամկետ";
            if (LanguageService.IsRussian) return "Срок годности";
            return "Expiration date";
        }
    }

    /// <summary>
    /// Message with no placeholder about restricting cashier-shift operations to the national
    /// currency.
    /// </summary>
    public static string UseOnlyNCCForCashierShift
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հերթափոխեր օգտագործելիս թույլատրվում է օգտագործել միայն ազգային արժույթ";
            if (LanguageService.IsRussian) return "Продажи/возвраты за смену можно оформлять только в национальной валюте ";
            return "You aren't allowed to use currency when using cashier shift";
        }
    }

    /// <summary>
    /// Full label for prepayment redemption. UsePrePaymentShort is its abbreviation, and the
    /// Part1/Part2 properties split it into two fragments.
    /// </summary>
    public static string UsePrePayment
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կանխավճարի մարում";
            if (LanguageService.IsRussian) return "Зачет аванса";
            return "Prepayment redemption";
        }
    }

    /// <summary>
    /// First of two fragments returned separately. This class does not join them with
    /// UsePrePaymentPart2.
    /// </summary>
    public static string UsePrePaymentPart1
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կանխավ.";
            if (LanguageService.IsRussian) return "Аванс:";
            return "Prepay.";
        }
    }

    /// <summary>
    /// Second fragment, returned on its own like UsePrePaymentPart1.
    /// </summary>
    public static string UsePrePaymentPart2
    {
        get
        {
            if (LanguageService.IsArmenian) return "մար.";
            if (LanguageService.IsRussian) return "Опл.";
            return "Use";
        }
    }

    /// <summary>
    /// In Russian the short form is identical to the full UsePrePayment text; only Armenian and
    /// English are abbreviated.
    /// </summary>
    public static string UsePrePaymentShort
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կանխավ. մար.";
            if (LanguageService.IsRussian) return "Зачет аванса";
            return "Prep. redemption";
        }
    }

    /// <summary>
    /// {0} is the user name, placed at the start of the sentence in all three languages.
    /// </summary>
    public static string UserCannotCreateCashIn
    {
        get
        {
            if (LanguageService.IsArmenian) return "{0} օգտագործողն իրավասու չէ ստեղծել ԴՄՕ փաստաթուղթ";
            if (LanguageService.IsRussian) return "{0} пользователь не имеет полномочия создавать приходный ордер";
            return "{0} user has no permission to create Cashin document";
        }
    }

    /// <summary>
    /// Plain label with no placeholder.
    /// </summary>
    public static string UserCardNumber
    {
        get
        {
            if (LanguageService.IsArmenian) return "Քարտի համար";
            if (LanguageService.IsRussian) return "Номер карты";
            return "Card number";
        }
    }

    /// <summary>
    /// {0} is the user name, shown in quotes in all three languages.
    /// </summary>
    public static string UserCashesAvailability
    {
        get
        {
            if (LanguageService.IsArmenian) return "\"{0}\" օգտագործողի դրամարկղերի հասանելիություն";
            if (LanguageService.IsRussian) return "Доступ к кассам, пользователь \"{0}\"";
            return "\"{0}\" user's access to cash desks";
        }
    }

    /// <summary>
    /// {0} is the user whose documents block the deletion. The text explains why deleting that user
    /// is refused.
    /// </summary>
    public static string UserOwnsDocuments
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գոյություն ունեն \"{0}\" օգտագործողին պատկանող փաստաթղթեր: Օգտագործողին հեռացնելն արգելվում է:";
            if (LanguageService.IsRussian)
                return "Есть документы, которые принадлежат пользователю \"{0}\". Запрещено удалять пользователя";
            return "There are documents created by \"{0}\" user. Deleting user is not allowed.";
        }
    }

    /// <summary>
    /// {0} is the user name. Only the Armenian template wraps it in quotes.
    /// </summary>
    public static string UserStorageAvailability
    {
        get
        {
            if (LanguageService.IsArmenian) return "\"{0}\" օգտագործողի պահեստների հասանելիություն";
            if (LanguageService.IsRussian) return "Полномочия {0} по складам";
            return "{0} user's storage availability";
        }
    }

    /// <summary>
    /// Message with no placeholder, raised when accounted and actual quantities are both zero.
    /// ValidateAccAndActualSumm is the matching check for amounts.
    /// </summary>
    public static string ValidateAccAndActualQty
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հաշվառված և փաստացի քանակները միաժամանակ զրո լինել չեն կարող";
            if (LanguageService.IsRussian)
                return "Фактическое количество и количество по данным бухгалтерского учета не могут одновременно быть равными нулю";
            return "Accounted and actual quantities cannot be simultaneously zero";
        }
    }

    /// <summary>
    /// Amount counterpart of ValidateAccAndActualQty.
    /// </summary>
    public static string ValidateAccAndActualSumm
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հաշվառված և փաստացի գումարները միաժամանակ զրո լինել չեն կարող";
            if (LanguageService.IsRussian)
                return "Фактическая себестоимость и сумма по данным бухгалтерского учета не могут одновременно быть равными нулю";
            return "Accounted and actual amounts cannot be simultaneously zero";
        }
    }

    /// <summary>
    /// Message with no placeholder for a dram amount that is not above zero.
    /// </summary>
    public static string ValidateAmountDramGTZero
    {
        get
        {
            if (LanguageService.IsArmenian) return "Դրամային գումարը պետք է մեծ լինի զրոյից";
            if (LanguageService.IsRussian) return "Сумма в драмах должна быть больше нуля";
            return "Amount in AMD should be greater than 0";
        }
    }

    /// <summary>
    /// Archiving check: {0} is the archive date and {1} the bank account. CurrZero means the
    /// balance is zero in currency but nonzero in its AMD equivalent; ValidateBankAccRemNccZero
    /// reports the reverse case.
    /// </summary>
    public static string ValidateBankAccRemCurrZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружен банковский счет \"{1}\", у которого валютный остаток равен 0, но эквивалент не нулевой";
            return "On {0} cannot archive, because on that date \"{1}\" bank account balance is zero in currency, but is not zero in equivalent AMD.";
        }
    }

    /// <summary>
    /// Reverse of ValidateBankAccRemCurrZero: the currency balance is nonzero but its AMD
    /// equivalent is zero. It uses the same placeholders, {0} for the date and {1} for the account.
    /// </summary>
    public static string ValidateBankAccRemNccZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի մնացորդ, որը արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружен банковский счет \"{1}\", у которого валютный ненулевой остаток , но эквивалент в драмах равен 0";
            return "On {0} cannot archive, because on that date \"{1}\" bank account balance is not zero in currency, but is zero in equivalent AMD.";
        }
    }

    /// <summary>
    /// Same two placeholders as the other bank archiving checks, reporting a negative balance on
    /// the archive date.
    /// </summary>
    public static string ValidateBankAccRemNegative
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի բացասական մնացորդ";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружен отрицательный остаток по банковскому счету \"{1}\"";
            return "On {0} cannot archive, because on that date \"{1}\" bank account has negative balance.";
        }
    }

    /// <summary>
    /// Three placeholders: {0} archive date, {1} partner and {2} bonus agreement. The Russian and
    /// English sentences mention {2} before {1}, but the indexes stay fixed, so callers pass date,
    /// partner, agreement in that order.
    /// </summary>
    public static string ValidateBonusRemNegative
    {
        get
        {
            if (LanguageService.IsArmenian)
                return
                    "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" գործընկերոջ \"{2}\" բոնուսային պայմանագրի մնացորդը բացասական է";
            if (LanguageService.IsRussian)
                return
                    "Не возможно выполнить архивацию датой {0}, так как на данную дату остаток по бонусному договору \"{2}\"  партнера \"{1}\" отрицательный";
            return
                "It is not possible to do the archivation at {0}, since at this date the balance of \"{2}\" bonus agreement of \"{1}\" partner is negative";
        }
    }

    /// <summary>
    /// Cash-desk version of ValidateBankAccRemCurrZero: {0} is the date and {1} the cash desk, with
    /// a zero currency balance but a nonzero AMD equivalent.
    /// </summary>
    public static string ValidateCashRemCurrZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружена касса \"{1}\", у которой валютный остаток равен 0, но эквивалент не нулевой";
            return "On {0} cannot archive, because on that date \"{1}\" cash desk balance is zero in currency, but is not zero in equivalent AMD.";
        }
    }

    /// <summary>
    /// Cash-desk version of ValidateBankAccRemNccZero, with a nonzero currency balance but a zero
    /// AMD equivalent.
    /// </summary>
    public static string ValidateCashRemNccZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի մնացորդ, որը արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружена касса \"{1}\", у которой валютный ненулевой остаток , но эквивалент в драмах равен 0";
            return "On {0} cannot archive, because on that date \"{1}\" cash desk balance is not zero in currency, but is zero in equivalent AMD.";
        }
    }

    /// <summary>
    /// Cash-desk version of ValidateBankAccRemNegative, with the same {0} date and {1} name
    /// placeholders.
    /// </summary>
    public static string ValidateCashRemNegative
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի բացասական մնացորդ";
            if (LanguageService.IsRussian)
                return "Не удается выполнить Архивацию, так как на дату операции {0} обнаружен отрицательный остаток по кассе \"{1}\"";
            return "On {0} cannot archive, because on that date \"{1}\" cash desk has negative balance.";
        }
    }

    /// <summary>
    /// Message with no placeholder, for a cash sum smaller than the total.
    /// </summary>
    public static string ValidateCashSmallerTotal
    {
        get
        {
            if (LanguageService.IsArmenian) return "Կանխիկ գումարը փոքր է ընդհանուր գումարից:";
            if (LanguageService.IsRussian) return "Наличная сумма оплаты меньше итоговой суммы";
            return "The cash sum is smaller from total sum";
        }
    }

    /// <summary>
    /// Confirmation prompt for changing discounted prices; ValidateChangePrices below covers
    /// regular prices.
    /// </summary>
    public static string ValidateChangeDiscountPrices
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հաստատեք զեղչված գների փոփոխումը";
            if (LanguageService.IsRussian) return "Подтвердите изменение цен со скидкой";
            return "Allow discount prices change";
        }
    }

    /// <summary>
    /// Confirmation prompt with no placeholder.
    /// </summary>
    public static string ValidateChangePrices
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հաստատեք գների փոփոխումը";
            if (LanguageService.IsRussian) return "Подтвердите изменение цен";
            return "Confirm prices change";
        }
    }

    /// <summary>
    /// Confirmation prompt for changing customs values.
    /// </summary>
    public static string ValidateChngCustomsSum
    {
        get
        {
            if (LanguageService.IsArmenian) return "Հաստատեք մաքսային արժեքների փոփոխումը";
            if (LanguageService.IsRussian) return "Подтвердите изменение таможенных стоимостей";
            return "Confirm the change of customs value";
        }
    }

    /// <summary>
    /// Message with no placeholder for a value that must be greater than zero.
    /// </summary>
    public static string ValidateCurCount
    {
        get
        {
            if (LanguageService.IsArmenian) return "Առը պետք է մեծ լինի զրոյից";
            if (LanguageService.IsRussian) return "Значение поля Кратность должно быть больше нуля";
            return "Exchange rate must be greater than zero.";
        }
    }

    /// <summary>
    /// Message with no placeholder requiring the customs contract currency to be AMD.
    /// </summary>
    public static string ValidateCustomContrIsAMD
    {
        get
        {
            if (LanguageService.IsArmenian) return "Մաքսատան պայմանագրի արժույթը պետք է լինի դրամային";
            if (LanguageService.IsRussian) return "Валюта договора таможни должна быть в драмах";
            return "Customs contracts currency should be in AMD";
        }
    }

    /// <summary>
    /// Message with no placeholder about an unsupported nesting depth in the group directory.
    /// </summary>
    public static string ValidateDepthLevIsLimit
    {
        get
        {
            if (LanguageService.IsArmenian) return "Խմբերի տեղեկատուի այդ աստիճան մակարդակների խորությունը հնարավոր չէ ապահովել";
            if (LanguageService.IsRussian) return "Данная глубина вложенности для справочника групп не поддерживается";
            return "It is impossible to provide that level depth";
        }
    }

    /// <summary>
    /// {0} is the number and {1} the document kind. Russian and English show {1} first. For
    /// example, arguments "15" and "Invoice" yield "\"Invoice\" by \"15\" number exists" in
    /// English.
    /// </summary>
    public static string ValidateDocNAlreadyExist
    {
        get
        {
            if (LanguageService.IsArmenian) return "\"{0}\" համարով \"{1}\" գոյություն ունի";
            if (LanguageService.IsRussian) return "\"{1}\" с номером \"{0}\" существует";
            return "\"{1}\" by \"{0}\" number exists";
        }
    }

    /// <summary>
    /// {0} is the cash desk, in quotes. It is reported when either the ECR operator code or the ECR
    /// operator password is missing.
    /// </summary>
    public static string ValidateECROperatorOrECROperatorPin
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" դրամարկղի ՀԴՄ օպերատորի կոդը կամ ՀԴՄ օպերատորի գաղտնաբառը տրված չէ:";
            if (LanguageService.IsRussian)
                return "Для кассы \"{0}\" не задан код оператора ККМ или пароль оператора ККМ";
            return "ECR operator or ECR operator pin not set for \"{0}\" cashdesk.";
        }
    }

    /// <summary>
    /// Empty-field message with no placeholder.
    /// </summary>
    public static string ValidateEmptyCurrCode
    {
        get
        {
            if (LanguageService.IsArmenian) return "Արժույթի կոդը լրացված չէ";
            if (LanguageService.IsRussian) return "Код валюты не заполнен";
            return "Currency code is not filled";
        }
    }

    /// <summary>
    /// Message with no placeholder, for an empty product list.
    /// </summary>
    public static string ValidateEmptyMtList
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ապրանքների ցուցակը դատարկ է";
            if (LanguageService.IsRussian) return "Список товаров пуст";
            return "Products list is empty";
        }
    }

    /// <summary>
    /// Message with no placeholder, for an empty transactions list.
    /// </summary>
    public static string ValidateEntrListIsEmpty
    {
        get
        {
            if (LanguageService.IsArmenian) return "Գործառնությունների ցանկը դատարկ է";
            if (LanguageService.IsRussian) return "Список проводок пустой";
            return "Transactions list is empty";
        }
    }

    /// <summary>
    /// Message with no placeholder, for an exchange rate that is not above zero.
    /// </summary>
    public static string ValidateExchRate
    {
        get
        {
            if (LanguageService.IsArmenian) return "Փոխարժեքը պետք է մեծ լինի զրոյից";
            if (LanguageService.IsRussian) return "Курс должен быть больше нуля";
            return "Exchange rate should be greater than zero";
        }
    }

    /// <summary>
    /// Message with no placeholder, for bonus scale rows whose ranges intersect.
    /// </summary>
    public static string ValidateIntervalsOfBonusScale
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Բոնուսային սանդղակի տողերը իրար հետ պետք է հատում չունենան";
            if (LanguageService.IsRussian)
                return "Строки бонусной шкалы не должны пересекаться друг с другом";
            return "Bonus scale rows must not intersect";
        }
    }

    /// <summary>
    /// Phrased in every language as a question asking whether to continue, so it suits a yes/no
    /// prompt rather than a plain error.
    /// </summary>
    public static string ValidateInvalidRecAccKey
    {
        get
        {
            if (LanguageService.IsArmenian) return "Ստացողի հաշվի բանալին սխալ է, շարունակե՞լ";
            if (LanguageService.IsRussian) return "Ключ счета получателя неверный, продолжить?";
            return "Receiver settlement account is incorrect. Do you want to continue?";
        }
    }

    /// <summary>
    /// {0} is the returned item and {1} its unit of measure. Russian and English mention {1} first,
    /// but callers still pass the item, then the unit.
    /// </summary>
    public static string ValidateMTReturnQntUnit
    {
        get
        {
            if (LanguageService.IsArmenian)
                return
                    "\"{0}\" վերադարձվող ապրանքի \"{1}\" չափման միավորը չի կարող տարբերվել հիմք-փաստաթղթում նշված չափման միավորից:";
            if (LanguageService.IsRussian)
                return
                    "Единица измерения \"{1}\" возвращаемого товара \"{0}\" не должна отличатся от единицы измерения указанного в документе основании";
            return
                "\"{1}\" unit of measure of returned Item \"{0}\" cannot be different from unit of measure mentioned in base document";
        }
    }

    /// <summary>
    /// Three placeholders: {0} archive date, {1} partner and {2} contract. This is the
    /// partner-contract case where the currency balance is zero but the AMD equivalent is not. The
    /// Armenian text uses typographic quotes and the others use escaped straight quotes.
    /// </summary>
    public static string ValidatePartnerContractRemCurrZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return
                    "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ “{1}” գործընկերը “{2}” պայմանագրով ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
            if (LanguageService.IsRussian)
                return
                    "Не возможно выполнить архивацию датой {0}, так как на данную дату по договору \"{2}\"  партнера \"{1}\" есть остаток, который в валюте нулевой, а эквивалент в драмах не нулевой";
            return
                "It is not possible to do the archivation at {0}, because at this date the balance of \"{2}\" agreement of \"{1}\" partner is zero in currency, but is not zero in equivalent AMD.";
        }
    }

    /// <summary>
    /// Reverse of ValidatePartnerContractRemCurrZero: the currency balance is nonzero but the AMD
    /// equivalent is zero. It uses the same three placeholders in the same index order.
    /// </summary>
    public static string ValidatePartnerContractRemNccZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return
                    "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ “{1}” գործընկերը “{2}” պայմանագրով ունի մնացորդ, որն արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
            if (LanguageService.IsRussian)
                return
                    "Не возможно выполнить архивацию датой {0}, так как на данную дату по договору \"{2}\"  партнера \"{1}\" есть остаток, который в валюте не нулевой, а эквивалент в драмах нулевой";
            return
                "It is not possible to do the archivation at {0}, because at this date the balance of \"{2}\" agreement of \"{1}\" partner is not zero in currency, but is zero in equivalent AMD.";
        }
    }
}
