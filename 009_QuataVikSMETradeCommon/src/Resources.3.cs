/*
 * Supplies user-interface text for bonus cards, bonus operations, cash desks and cashier shifts in
 * three languages, each as a read-only static string property. Every getter reads
 * LanguageService.IsArmenian first and returns the Armenian text when it is true; otherwise it
 * reads IsRussian and returns Russian text, and it falls back to English when both flags are
 * false. Nothing is cached, so each read reflects the current language flags and a language switch
 * shows on the next access. Strings containing {0} or {1} are composite format templates: each
 * property has a fixed argument order, while the surrounding words are arranged per language.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
	/// <summary>
	/// Error text for a card that is absent from the bonus server's card directory; it has no
	/// placeholders, so it can be shown as returned.
	/// </summary>
	public static string BonusCardNotFoundInDiscountServer
	{
		get
		{
			// Armenian takes precedence: when IsArmenian is true, IsRussian is never read, so
			// Armenian text is returned even if both flags are set.
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					// English is reached only when both IsArmenian and IsRussian are false, so it
					// acts as the default for any other language setting.
					return "The card is not found in the Discount server's cards directory";
				}
				return "Карта отсутствует в справочнике \"Карты Бонусного сервера\"";
			}
			return "Քարտը բացակայում է Բոնուսային սերվերի քարտերի տեղեկատուից";
		}
	}

	/// <summary>
	/// Plain caption for the bonus card list; it follows the same three-way selection as every
	/// other property here.
	/// </summary>
	public static string BonusCards
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus Cards";
				}
				return "Бонусные карты";
			}
			return "Բոնուսային քարտեր";
		}
	}

	public static string BonusCardValidationPeriod
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Validation Period";
				}
				return "Период действия ";
			}
			return "Վավերականության ժամկետ";
		}
	}

	/// <summary>
	/// Short caption for bonuses; the singular form is BonusOnly.
	/// </summary>
	public static string Bonuses
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses";
				}
				return "Бонусы";
			}
			return "Բոնուսներ";
		}
	}

	/// <summary>
	/// Each language uses different quote marks around the field name: typographic quotes in
	/// English, guillemets in Russian and escaped straight quotes in Armenian. The quote characters
	/// are literal text, not placeholders.
	/// </summary>
	public static string BonusesLabelForPrint
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "“Bonus” field name";
				}
				return "Название поля «Бонус»";
			}
			return "\"Բոնուս\" դաշտի անվանում";
		}
	}

	/// <summary>
	/// Caption for revising bonuses as a group rather than one at a time.
	/// </summary>
	public static string BonusGroupCorrect
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses group revision";
				}
				return "Групповая корректировка бонуса";
			}
			return "Բոնուսների խմբային վերանայում";
		}
	}

	/// <summary>
	/// Validation message with no placeholders; the "(% or point)" parentheses are literal and name
	/// both bonus kinds in one message.
	/// </summary>
	public static string BonusMustBeZero
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "You cannot add bonus (% or point) on non-bonus card";
				}
				return "Ни в бонусной карте нельзя отметить бонус (% или единица)";
			}
			return "Ոչ բոնուսային քարտի վրա հնարավոր չէ նշել բոնուս (% կամ միավոր)";
		}
	}

	/// <summary>
	/// Bare word for a single bonus, distinct from the plural Bonuses caption.
	/// </summary>
	public static string BonusOnly
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus";
				}
				return "Бонус";
			}
			return "Բոնուս";
		}
	}

	public static string BonusOp
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses operations";
				}
				return "Операции по бонусам";
			}
			return "Բոնուսների գործողություններ";
		}
	}

	/// <summary>
	/// This property and the next two give labels for three bonus operation kinds: accumulate,
	/// correction and use.
	/// </summary>
	public static string BonusOperationAccumulate
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Accumulate";
				}
				return "Накопление";
			}
			return "Կուտակում";
		}
	}

	public static string BonusOperationCorrection
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Correction";
				}
				return "Исправление";
			}
			return "Վերանայում";
		}
	}

	public static string BonusOperationUse
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Use";
				}
				return "Использование";
			}
			return "Մարում";
		}
	}

	/// <summary>
	/// Journal caption for bonus operations; the English text also appears under BonusTransactions.
	/// </summary>
	public static string BonusOpJournal
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses operations journal";
				}
				return "Операции бонуса";
			}
			return "Բոնուսների գործողությունների մատյան";
		}
	}

	/// <summary>
	/// Template with {0} as the partner and {1} as the bonus contract. English puts {1} first, so
	/// string.Format(BonusPassiveRem, "P", "C") gives "\"C\" bonus contract’s balance of  \"P\"
	/// partner cannot be negative". The double spaces are kept as written.
	/// </summary>
	public static string BonusPassiveRem
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "\"{1}\" bonus contract’s balance of  \"{0}\"  partner cannot be negative";
				}
				return "Остаток бонусного договора \"{1}\" у партнера \"{0}\" не может быть отрицательной";
			}
			return "\"{0}\" գործընկերոջ \"{1}\" բոնուսային պայմանագրի մնացորդը չի կարող լինել բացասական";
		}
	}

	/// <summary>
	/// Template with one placeholder inserted right after the bonus payment wording. Formatting it
	/// with "500" gives "The amount of bonus payments 500 , cash and ..." in English, with the
	/// space before the comma kept.
	/// </summary>
	public static string BonusPlusCashOverflow
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "The amount of bonus payments {0} , cash and plastic card paymnets must not exceed the total amount of return";
				}
				return "Сумма выплаты бонусом {0}, наличным и безналичным, не должна превышать общую сумму возврата";
			}
			return "Բոնուսներով մարման {0} , կանխիկի և անկանխիկի գումարը չպետք է գերազանցի վերադարձի ընդհանուր գումարը";
		}
	}

	/// <summary>
	/// Closing points balance label; it pairs with BonusPointsInitRemains, BonusPointsIn and
	/// BonusPointsOut below.
	/// </summary>
	public static string BonusPointsEndRemains
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Points closing balance";
				}
				return "Конечный остаток единиц";
			}
			return "Միավորների վերջնական մնացորդ";
		}
	}

	/// <summary>
	/// Label for points earned, the incoming side of the points movement.
	/// </summary>
	public static string BonusPointsIn
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Points earning";
				}
				return "Начисления баллов";
			}
			return "Միավորների աճ";
		}
	}

	public static string BonusPointsInitRemains
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Points initial balance";
				}
				return "Начальный остаток единиц";
			}
			return "Միավորների սկզբնական մնացորդ";
		}
	}

	/// <summary>
	/// Label for points redeemed, the outgoing side of the points movement.
	/// </summary>
	public static string BonusPointsOut
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Points redemption";
				}
				return "Списания баллов";
			}
			return "Միավորների նվազում";
		}
	}

	/// <summary>
	/// Label for the current points balance, without the initial or closing qualifier.
	/// </summary>
	public static string BonusPointsRemains
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Points balance";
				}
				return "Остаток единиц";
			}
			return "Միավորների մնացորդ";
		}
	}

	/// <summary>
	/// Caption for bonus balances as a whole, as opposed to the points-specific balance labels
	/// above.
	/// </summary>
	public static string BonusRemains
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus balances";
				}
				return "Остатки по бонусам";
			}
			return "Բոնուսների մնացորդներ";
		}
	}

	public static string BonusReports
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus reports";
				}
				return "Отчеты по бонусам";
			}
			return "Բոնուսների հաշվետվություններ";
		}
	}

	public static string BonusRestore
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus restoration";
				}
				return "Восстановление бонуса";
			}
			return "Բոնուսի վերականգնում";
		}
	}

	public static string BonusScale
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus scale";
				}
				return "Бонусная шкала";
			}
			return "Բոնուսային սանդղակ";
		}
	}

	/// <summary>
	/// Caption for the per-bonus operations card; the English wording uses the accounting term
	/// T-account.
	/// </summary>
	public static string BonusTAccount
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus t-account";
				}
				return "Карточка бонуса";
			}
			return "Բոնուսների գործողությունների քարտ";
		}
	}

	/// <summary>
	/// The English text is identical to BonusOpJournal's, so the two can be told apart only in
	/// Russian and Armenian.
	/// </summary>
	public static string BonusTransactions
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses operations journal";
				}
				return "Операции с бонусами";
			}
			return "Բոնուսային քարտերով գործողությունների մատյան";
		}
	}

	public static string BonusTurnOver
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonuses turnover journal";
				}
				return "Обороты по бонусам";
			}
			return "Բոնուսների շրջանառություն";
		}
	}

	/// <summary>
	/// Caption for the bonus type field; BonusTypeByPercent and BonusTypeBySum supply its two
	/// choice labels.
	/// </summary>
	public static string BonusType
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus type";
				}
				return "Тип бонуса";
			}
			return "Բոնուսի տեսակ";
		}
	}

	/// <summary>
	/// Label for the percentage choice of BonusType.
	/// </summary>
	public static string BonusTypeByPercent
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "By percentage";
				}
				return "Процентом";
			}
			return "Տոկոսային";
		}
	}

	/// <summary>
	/// Label for the fixed-amount choice of BonusType.
	/// </summary>
	public static string BonusTypeBySum
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "By amount";
				}
				return "Суммой";
			}
			return "Գումարային";
		}
	}

	public static string BonusTypes
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus types";
				}
				return "Типы бонусов";
			}
			return "Բոնուսի տեսակներ";
		}
	}

	/// <summary>
	/// Full label for bonus redemption; BonusUseShort is its abbreviated form.
	/// </summary>
	public static string BonusUse
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus redemption";
				}
				return "Погашение бонуса";
			}
			return "Բոնուսի մարում";
		}
	}

	/// <summary>
	/// Label for the upper limit on paying with bonuses.
	/// </summary>
	public static string BonusUseMaxPercent
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Maximum limit for bonus repayment";
				}
				return "Максимальный лимит оплаты бонусом";
			}
			return "Բոնուսով մարելու առավելագույն սահման";
		}
	}

	/// <summary>
	/// Abbreviated form of BonusUse, ending with a period in every language, for places where the
	/// full text would not fit.
	/// </summary>
	public static string BonusUseShort
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Bonus red.";
				}
				return "Пог. бонуса";
			}
			return "Բոն. մարում";
		}
	}

	/// <summary>
	/// English gives a full word, while Russian and Armenian give lowercase abbreviations ending in
	/// a period.
	/// </summary>
	public static string ButtonSelectedGoods
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Products";
				}
				return "товар.";
			}
			return "ապրնք.";
		}
	}

	/// <summary>
	/// Label for a buyer that was added from the POS.
	/// </summary>
	public static string BuyerAddedFromPOS
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Buyer (Added from POS)";
				}
				return "Покупатель (Добавлено из POS)";
			}
			return "Գնորդ (Ավելացված է POS-ից)";
		}
	}

	/// <summary>
	/// Caption text that differs by language: the possessive "Buyer's" in English and Armenian, and
	/// a bonus/discount abbreviation in Russian.
	/// </summary>
	public static string Buyers
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Buyer's";
				}
				return "Бон./Скд.";
			}
			return "Գնորդի";
		}
	}

	/// <summary>
	/// Label for the type of price used for purchases.
	/// </summary>
	public static string BuyingPriceType
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Purchasing price type";
				}
				return "Тип цен покупки";
			}
			return "Գնման գնի տեսակ";
		}
	}

	/// <summary>
	/// Label for non-cash payment through a POS terminal.
	/// </summary>
	public static string ByCardPOSLabel
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Non-cash (POS-terminal)";
				}
				return "Безнал. (POS-терминал)";
			}
			return "Անկանխիկ (POS-տերմինալ)";
		}
	}

	/// <summary>
	/// Option label for working with different sales prices.
	/// </summary>
	public static string ByDifPrices
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "By different sales prices";
				}
				return "По разным ценам продажи";
			}
			return "Ըստ տարբեր վաճառքի գների";
		}
	}

	/// <summary>
	/// This property and the next label two format options: one for electronic scales and one for
	/// terminals. Only the Russian terminal label expands the abbreviation in parentheses.
	/// </summary>
	public static string ByScaleFormat
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "By el. scale format";
				}
				return "В формате эл. весов";
			}
			return "Էլ. կշեռքի ֆորմատով";
		}
	}

	public static string ByTerminalFormat
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "By terminal format";
				}
				return "В формате ТСД (терминала сбора данных)";
			}
			return "Տերմինալի ֆորմատով";
		}
	}

	/// <summary>
	/// Command text for calculating bonuses; CalcBonusesShort is its abbreviated column form.
	/// </summary>
	public static string CalcBonuses
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Calculate bonuses";
				}
				return "Рассчитать бонусы";
			}
			return "Հաշվարկել բոնուսները";
		}
	}

	/// <summary>
	/// Abbreviated form used next to CalcBonuses. The English text reads "Earned Bonus" rather than
	/// an abbreviation.
	/// </summary>
	public static string CalcBonusesShort
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Earned Bonus";
				}
				return "Расчит. бон.";
			}
			return "Հաշվ. բոն.";
		}
	}

	/// <summary>
	/// Label for the setting that applies discounts automatically when a new sale is registered.
	/// </summary>
	public static string CalcDiscountAuto
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Auto discount the amount by registering new sale";
				}
				return "Во время продажи скидку рассчитать автоматически";
			}
			return "Նոր վաճառք գրանցելուց գումարը զեղչել ավտոմատ";
		}
	}

	/// <summary>
	/// Caption for cancelled rows; the Russian branch returns the same English text.
	/// </summary>
	public static string Cancelled
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cancelled rows";
				}
				return "Cancelled rows";
			}
			return "Չեղարկված տողեր";
		}
	}

	/// <summary>
	/// Message with no placeholders, shown when an alternative unit of measure would be deleted.
	/// </summary>
	public static string CantDeleteAlt
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Alternative unit of measure is not allowed to delete";
				}
				return "Дополнительную единицу измерения нельзя удалять";
			}
			return "Լրացուցիչ չափման միավորը չի կարելի հեռացնել";
		}
	}

	/// <summary>
	/// Template with one placeholder for the item that cannot be deleted. In Armenian the suffix is
	/// attached directly after {0} with no space, so an argument "X" yields "Xը չի կարելի
	/// հեռացնել".
	/// </summary>
	public static string CantDeleteDef
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "{0} cannot be deleted";
				}
				return "{0} нельзя удалять";
			}
			return "{0}ը չի կարելի հեռացնել";
		}
	}

	/// <summary>
	/// English leaves {0} unquoted, while Russian and Armenian wrap the property name in quotes.
	/// </summary>
	public static string CantDeleteProperty
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "{0} property has values";
				}
				return "\"{0}\" свойство имеет значения";
			}
			return "\"{0}\" հատկությունը ունի արժեքներ";
		}
	}

	/// <summary>
	/// Template whose {0} names the unit of measure that is locked against change.
	/// </summary>
	public static string CantEditQntUnit
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "{0} unit of measure cannot be changed";
				}
				return "{0} единицу измерения нельзя изменять";
			}
			return "{0} չափման միավորը չի կարելի փոփոխել";
		}
	}

	/// <summary>
	/// Russian and Armenian return lowercase text for use mid-sentence; CardCapitalLetter gives the
	/// capitalised form. English is "Card" in both.
	/// </summary>
	public static string Card
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Card";
				}
				return "карта";
			}
			return "քարտ";
		}
	}

	/// <summary>
	/// Capitalised counterpart of Card for use at the start of a caption.
	/// </summary>
	public static string CardCapitalLetter
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Card";
				}
				return "Карта";
			}
			return "Քարտ";
		}
	}

	public static string CardHolder
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cardholder";
				}
				return "Держатель карты";
			}
			return "Քարտապան";
		}
	}

	/// <summary>
	/// Caption for the cash and bank area; CashBankReports below names its reports.
	/// </summary>
	public static string CashBank
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash/Bank";
				}
				return "Касса и Банк";
			}
			return "Դրամարկղ/Բանկ";
		}
	}

	public static string CashBankReports
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash/Bank Reports";
				}
				return "Отчеты по кассе/банку";
			}
			return "Դրամարկղի/Բանկի հաշվետվություններ";
		}
	}

	/// <summary>
	/// Caption for the cash desk cash flow view. English and Armenian describe cash held in the
	/// desk, while Russian describes cash flows.
	/// </summary>
	public static string CashDeskCashFlow
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash in desk";
				}
				return "Денежные потоки кассы";
			}
			return "Կանխիկը դրամարկղում";
		}
	}

	/// <summary>
	/// Template with a single cash desk placeholder. The Armenian text also says the desk is
	/// unavailable to the current user.
	/// </summary>
	public static string CashDeskIsNotAccessible
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "\"{0}\" cashdesk is not accessible";
				}
				return "\"{0}\" касса недоступна";
			}
			return "\"{0}\" դրամարկղը հասանելի չէ Ձեր օգտագործողին";
		}
	}

	/// <summary>
	/// Template with {0} as the user and {1} as the cash desk. Russian and Armenian keep the same
	/// order as English.
	/// </summary>
	public static string CashDeskNotAvailForUser
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "\"{0}\" user does not have access to \"{1}\" cash desk";
				}
				return "Пользователю \"{0}\" доступ к кассе \"{1}\" не разрешен";
			}
			return "\"{0}\" օգտագործողին \"{1}\" դրամարկղը հասանելի չէ";
		}
	}

	/// <summary>
	/// Plural counterpart of CashDeskTAccount: a card covering several cash desks rather than one.
	/// </summary>
	public static string CashDesksTAccount
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash desks T-account";
				}
				return "Карточка касс";
			}
			return "Դրամարկղերի քարտ";
		}
	}

	public static string CashDeskTAccount
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash desk T-account";
				}
				return "Карточка кассы";
			}
			return "Դրամարկղի քարտ";
		}
	}

	public static string CashDocumentsJournal
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash documents journal";
				}
				return "Кассовые документы";
			}
			return "Դրամական փաստաթղթեր";
		}
	}

	/// <summary>
	/// Caption for per-user cash desk access; the Russian wording describes it as user rights
	/// settings by cash desk.
	/// </summary>
	public static string CashesAccess
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Access to Cash desks";
				}
				return "Настройки прав пользователя по кассам";
			}
			return "Դրամարկղերի հասանելիություն";
		}
	}

	/// <summary>
	/// Template whose {0} is the cash desk that already has operations. Only English leaves the
	/// name unquoted.
	/// </summary>
	public static string CashHaveEntry
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "There are operations with {0} cash desk";
				}
				return "С кассой \"{0}\" существуют операции";
			}
			return "\"{0}\" դրամարկղով գոյություն ունեն գործողություններ";
		}
	}

	/// <summary>
	/// Caption for the cashier workplace options.
	/// </summary>
	public static string CashierDisplayOptions
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashier POS options";
				}
				return "Параметры рабочего места продавца";
			}
			return "Վաճառողի աշխատատեղի պարամետրեր";
		}
	}

	/// <summary>
	/// The properties from here to CashierShiftStart label cashier shift captions, events and
	/// messages.
	/// </summary>
	public static string CashierShift
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift";
				}
				return "Смена";
			}
			return "Հերթափոխ";
		}
	}

	public static string CashierShiftClose
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift close";
				}
				return "Закрытие смены";
			}
			return "Հերթափոխի փակում";
		}
	}

	public static string CashierShiftEnd
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift end";
				}
				return "Конец смены";
			}
			return "Հերթափոխի ավարտ";
		}
	}

	/// <summary>
	/// Message with no placeholders, for the case where no shift is found to export. The Russian
	/// and Armenian texts speak of shifts due for exchange.
	/// </summary>
	public static string CashierShiftForExportNotFound
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashier shift for export is not found";
				}
				return "Смены, подлежащие обмену, не обнаружены";
			}
			return "Փոխանակման ենթակա հերթափոխ չի հայտնաբերվել";
		}
	}

	/// <summary>
	/// Label for the shift's sequence number.
	/// </summary>
	public static string CashierShiftNextNum
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift number";
				}
				return "Порядковый номер смены";
			}
			return "Հերթափոխի հերթական համար";
		}
	}

	public static string CashierShiftNotExist
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					// Template with {0} as the shift and {1} as the cash desk. Armenian places {1}
					// first, so arguments "5", "Main" give "\"Main\" դրամարկղով  \"5\" հերթափոխ
					// չկա".
					return "There is not \"{0}\" cashier shift with \"{1}\" cash desk";
				}
				return "Номер смены \"{0}\" кассы \"{1}\" не существует";
			}
			return "\"{1}\" դրամարկղով  \"{0}\" հերթափոխ չկա";
		}
	}

	/// <summary>
	/// Template whose {0} is the user's default cash desk that has no open shift.
	/// </summary>
	public static string CashierShiftNotExistWithDefaultCashdesk
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "There is no open cashier shift with user's default \"{0}\" cashdesk";
				}
				return "Смена не открыта для кассы \"{0}\" указанного по умолчанию";
			}
			return "Օգտագործողի լռությամբ \"{0}\" դրամարկղով բաց հերթափոխ չկա";
		}
	}

	/// <summary>
	/// Ends with a literal "N" and has no placeholder. Russian returns the same text here and in
	/// CashierShiftNumShort.
	/// </summary>
	public static string CashierShiftNum
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashier shift N";
				}
				return "Смена N";
			}
			return "Հերթափոխի N";
		}
	}

	/// <summary>
	/// Shorter form of CashierShiftNum; only English and Armenian actually differ from the long
	/// form.
	/// </summary>
	public static string CashierShiftNumShort
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift N";
				}
				return "Смена N";
			}
			return "Հերթ. N";
		}
	}

	public static string CashierShiftReport
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashier shift report";
				}
				return "Отчет смены";
			}
			return "Հերթափոխի հաշվետվություն";
		}
	}

	public static string CashierShifts
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shifts";
				}
				return "Смены";
			}
			return "Հերթափոխեր";
		}
	}

	public static string CashierShiftStart
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Shift start";
				}
				return "Начало смены";
			}
			return "Հերթափոխի սկիզբ";
		}
	}

	/// <summary>
	/// Template with {0} as the cash desk and {1} as the shift number. Russian reverses them in the
	/// text, so arguments "Main", "7" give "Смена \"7\" для кассы \"Main\" закрыта".
	/// </summary>
	public static string CashierShiftWasClosedSuccessfully
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashiers shift with \"{0}\" cash desk and \"{1}\" number was closed";
				}
				return "Смена \"{1}\" для кассы \"{0}\" закрыта";
			}
			return "\"{0}\" Դրամարկղով և \"{1}\" համարով հերթափոխը  փակվեց";
		}
	}

	/// <summary>
	/// Mirror of CashierShiftWasClosedSuccessfully with the same argument order, {0} for the cash
	/// desk and {1} for the number, and the same Russian reordering.
	/// </summary>
	public static string CashierShiftWasOpenedSuccessfully
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashiers shift with \"{0}\" cash desk and \"{1}\" number was opened";
				}
				return "Смена \"{1}\" для кассы \"{0}\" открыта";
			}
			return "\"{0}\" Դրամարկղով և \"{1}\" համարով հերթափոխը բացվեց";
		}
	}

	/// <summary>
	/// Template with {0} as the cash desk and {1} as the amount at shift start. The Russian and
	/// Armenian texts contain \r\n, so the formatted result spans two lines there and one line in
	/// English.
	/// </summary>
	public static string CashInCashierShiftInCashDesk
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "In \"{0}\" cashdesk available cash amount in the beginning of shift = {1}";
				}
				return "Сумма остатка в кассе \"{0}\"  \r\nна начало смены = {1}";
			}
			return "\"{0}\" դրամարկղում հերթափոխի սկզբի առկա \r\nկանխիկ գումարը  = {1}";
		}
	}

	/// <summary>
	/// Template whose {0} is the number of the registered cash-in document.
	/// </summary>
	public static string CashInCreatedNotification
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cashin with {0} document number is registered";
				}
				return "Приходный ордер с номером {0} зарегистрирован";
			}
			return "{0} համարով ԴՄՕ փաստաթուղթը գրանցված է";
		}
	}

	/// <summary>
	/// Label for the cash desk that receives the cash.
	/// </summary>
	public static string CashInDesk
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Input cash desk";
				}
				return "В кассу";
			}
			return "Մուտքի դրամարկղ";
		}
	}

	/// <summary>
	/// End-of-shift counterpart of CashInCashierShiftInCashDesk, with the same placeholders and the
	/// same \r\n break in Russian and Armenian only.
	/// </summary>
	public static string CashInEndOfCashierShiftInCashDesk
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "In \"{0}\" cashdesk available cash amount in the end of shift = {1}";
				}
				return "Сумма остатка в кассе \"{0}\"  \r\nна конец смены = {1}";
			}
			return "\"{0}\" դրամարկղում հերթափոխի վերջում առկա \r\nկանխիկ գումարը  = {1}";
		}
	}

	/// <summary>
	/// Validation message with no placeholders, for when the input and output cash desks are the
	/// same.
	/// </summary>
	public static string CashInErrSameCashDesks
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Input and output cash desks must be different.";
				}
				return "Касса прихода должна отличаться от кассы расхода ";
			}
			return "Մուտքի և ելքի դրամարկղերը պետք է լինեն տարբեր";
		}
	}

	/// <summary>
	/// Label for a cash-in operation type: a plastic card payment that prints a prepayment receipt.
	/// </summary>
	public static string CashInOpTypeByPlCard
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Non-cash purchase (Prepayment ECR check printing)";
				}
				return "Оплата пластиковой картой (печать чека ККМ на безнал. аванс)";
			}
			return "Պլաստիկ քարտով վճարում (կանխավճարի ՀԴՄ կտրոնի տպում)";
		}
	}

	/// <summary>
	/// Label for a cash-in operation type that receives money from a partner; the Russian text
	/// names it payment from a buyer.
	/// </summary>
	public static string OpTypeFromPartner
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash input from partner";
				}
				return "Оплата от покупателя";
			}
			return "Գումարի մուտքագրում գործընկերոջից";
		}
	}

	/// <summary>
	/// Label for a cash-in operation type that draws money from a bank account.
	/// </summary>
	public static string OpTypeFromSettlAcc
	{
		get
		{
			if (!LanguageService.IsArmenian)
			{
				if (!LanguageService.IsRussian)
				{
					return "Cash input from bank account";
				}
				return "Получение денежных средств с банковского счета";
			}
			return "Գումարի մուտքագրում բանկային հաշվից";
		}
	}
}
