/*
 * Maps a language code to a fixed display label for banking screens and documents. Each static
 * method takes a language string and returns a literal text. It checks "hy-AM" and "ru-RU" by
 * exact, case-sensitive comparison and falls back to English for anything else, null included. No
 * method keeps state, reads shared data or calls another, so calls can come in any order and the
 * same code always yields the same text. The labels cover credit repayment, overpayment, payment
 * kinds, card design, bonds, customer contact, and account, card, agreement and merchant
 * statements. Several labels carry a {0} placeholder that is left unfilled here for the caller to
 * format.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        #region File Type

        /// <summary>
        /// Returns the label for the individual-sheet file type. A C# switch on a string compares
        /// ordinally and case-sensitively, so "hy-am", "ru" or "RU-ru" match neither case and get
        /// the English text.
        /// </summary>
        internal static string GetOpenCreditFileTypeIndividualSheet(string language)
        {
            // A null language matches no case label and goes to default, so this method, like the
            // other switch-based ones here, returns English for null rather than throwing.
            switch (language)
            {
                case "hy-AM": return "Անհատական թերթիկ";
                case "ru-RU": return "Индивидуальный лист";

                // English is the fallback for every code other than the two exact strings above.
                // For example, "en-US" and "de-DE" both end here.
                default: return "Individual sheet";
            }
        }

        #endregion

        #region Fields

        #region IsSelfEmployed

        /// <summary>
        /// Label for the self-employed flag. It follows the same three-way pattern as the rest of
        /// the file: one literal per supported language, with English for all other codes.
        /// </summary>
        internal static string GetField_IsSelfEmployed(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ինքնազբաղ անձ";
                case "ru-RU": return "Самозанятое лицо";

                default: return "Self Employed";
            }
        }

        #endregion


        #region CreditRepayment

        /// <summary>
        /// Heading for the choice of how a credit is repaid. The full-repayment flag label below is
        /// a separate method.
        /// </summary>
        internal static string GetField_CreditRepayment_RepaymentType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մարման եղանակ";
                case "ru-RU": return "Тип погашения";

                default: return "Repayment Type";
            }
        }

        /// <summary>
        /// Despite the Receiver part of its name, every branch returns the contract-name wording,
        /// so the field it labels is presented as a contract title.
        /// </summary>
        internal static string GetField_CreditRepayment_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պայմանագրի անվանում";
                case "ru-RU": return "Название договора";

                default: return "Contract Name";
            }
        }

        /// <summary>
        /// Label for the flag that marks a repayment as full rather than partial.
        /// </summary>
        internal static string GetField_CreditRepayment_IsFullRepayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ամբողջական մարում";
                case "ru-RU": return "Полное погашение";

                default: return "Full Repayment";
            }
        }

        /// <summary>
        /// Uses a single if instead of a switch. Only the exact code "hy-AM" gets its own text;
        /// every other value, "ru-RU" and null included, gets "Principal".
        /// </summary>
        internal static string GetField_CreditRepayment_OverpaymentPrincipal(string language)
        {
            // With a null language, string == compares as false without throwing, so control
            // reaches the English return.
            if (language == "hy-AM") return "Մայր գումար";

            return "Principal";
        }

        #endregion

        #region Overpayment

        /// <summary>
        /// Label for the fee charged on premature repayment. The two in-words methods below give
        /// the word forms of this fee and of the principal.
        /// </summary>
        internal static string GetField_OverpaymentFee(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վաղաժամկետ մարումից գանձում";
                case "ru-RU": return "Комиссия за досрочное погашение";

                default: return "Fee for premature payment";
            }
        }

        /// <summary>
        /// Heading for the principal written out in words. It is kept apart from the numeric
        /// principal label, so a document can show both forms under different headings.
        /// </summary>
        internal static string GetField_OverpaymentPrincipalInWords(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մայր գումարը բառերով";
                case "ru-RU": return "Основная сумма прописью";

                default: return "Principal in Words";
            }
        }

        /// <summary>
        /// Word-form counterpart of GetField_OverpaymentFee. In each language, the text is that
        /// method's text followed by an "in words" phrase.
        /// </summary>
        internal static string GetField_OverpaymentFeeInWords(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վաղաժամկետ մարումից գանձումը բառերով";
                case "ru-RU": return "Комиссия за досрочное погашение прописью";

                default: return "Fee for premature payment in words";
            }
        }

        #endregion


        #region AgreementScheduleRow

        /// <summary>
        /// Total-row label for an agreement schedule. GetField_AgreementStatement_Totals also
        /// returns "Total" in English, but its hy-AM and ru-RU texts differ from these, so the two
        /// methods are not interchangeable.
        /// </summary>
        internal static string GetField_AgreementScheduleRow_Total(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդամենը";
                case "ru-RU": return "Итого";

                default: return "Total";
            }
        }

        #endregion


        /// <summary>
        /// Payment-kind label for a regular loan installment. GetPrepaymentOfPrincipal below names
        /// the early-principal kind that sits beside it.
        /// </summary>
        internal static string GetLoanScheduledPayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի հերթական մարում";
                case "ru-RU": return "Очередное погашение кредита";

                default: return "Loan Scheduled payment";
            }
        }

        /// <summary>
        /// Names an early repayment of principal as a payment in its own right. This is unlike
        /// GetField_OverpaymentFee, which labels the fee charged on such a repayment.
        /// </summary>
        internal static string GetPrepaymentOfPrincipal(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մայր գումարի վաղաժամկետ մարում";
                case "ru-RU": return "Досрочное погашение основной суммы";

                default: return "Prepayment of Principal";
            }
        }


        #region MultiplePaymentOrder

        /// <summary>
        /// Label for the row collection of a multiple-payment order. All three texts name the
        /// beneficiaries rather than rows.
        /// </summary>
        internal static string GetField_MultiplePayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շահառուներ";
                case "ru-RU": return "Получатели";

                default: return "Beneficiaries";
            }
        }

        /// <summary>
        /// Heading for the summed amount of a multiple-payment order. The text reads as a total
        /// amount in every language.
        /// </summary>
        internal static string GetField_MultiplePayment_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդհանուր գումար";
                case "ru-RU": return "Общая сумма";

                default: return "Total Amount";
            }
        }

        #endregion


        /// <summary>
        /// One of two property-type labels for tax payments; GetTaxPropertyTypeTransport below is
        /// the other. The English default reads "Real estate".
        /// </summary>
        internal static string GetTaxPropertyTypeRealty(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անշարժ գույք";
                case "ru-RU": return "Недвижимость";

                default: return "Real estate";
            }
        }

        /// <summary>
        /// Vehicle property-type label, the transport counterpart of GetTaxPropertyTypeRealty. The
        /// English default is "Vehicle".
        /// </summary>
        internal static string GetTaxPropertyTypeTransport(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տրանսպորտային միջոց";
                case "ru-RU": return "Транспортное средство";

                default: return "Vehicle";
            }
        }

        /// <summary>
        /// Month-granular debt period label. In each language, the text says the current month is
        /// included in the range.
        /// </summary>
        internal static string GetPropertyTaxDebtPeriodIncludingCurrentMonth(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մինչև ընթացիկ ամիս (ներառյալ)";
                case "ru-RU": return "До текущего месяца (включительно)";

                default: return "Up to current month (inclusive)";
            }
        }

        /// <summary>
        /// Year-granular sibling of the month label above. The range it names runs up to and
        /// including the current year.
        /// </summary>
        internal static string GetPropertyTaxDebtPeriodIncludingCurrentYear(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մինչև ընթացիկ տարի (ներառյալ)";
                case "ru-RU": return "До текущего года (включительно)";

                default: return "Up to current year (inclusive)";
            }
        }

        /// <summary>
        /// Combined label naming principal, interest and penalty together. The three methods after
        /// it each name one of those parts alone, so this one stands for paying all of them at
        /// once.
        /// </summary>
        internal static string GetAdvancedPaymentCreditPaymentCombined(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի մայր գումարի, տոկոսի, տույժի(տուգանքի) վճարում";
                case "ru-RU": return "Оплата основного долга, процентов, штрафов и пеней  кредита";

                default: return "Loan Principal, Interest, Penalty Payment";
            }
        }

        /// <summary>
        /// Interest-only loan payment label, one of the single-part variants of the combined label
        /// above.
        /// </summary>
        internal static string GetAdvancedPaymentCreditPaymentInterest(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի տոկոսի վճարում";
                case "ru-RU": return "Оплата процентов кредита";

                default: return "Loan Interest Payment";
            }
        }

        /// <summary>
        /// Penalty-only loan payment label. In hy-AM and ru-RU, the text names two kinds of penalty
        /// charge together, matching the penalty part of the combined label.
        /// </summary>
        internal static string GetAdvancedPaymentCreditPaymentPenalty(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի տույժի, տուգանքի վճարում";
                case "ru-RU": return "Оплата штрафов и пеней кредита";

                default: return "Loan Penalty Payment";
            }
        }

        /// <summary>
        /// Principal-only loan payment label, the last of the single-part variants.
        /// </summary>
        internal static string GetAdvancedPaymentCreditPaymentPrincipal(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի մայր գումարի վճարում";
                case "ru-RU": return "Оплата основного долга кредита";

                default: return "Loan Principal Payment";
            }
        }

        /// <summary>
        /// Paired with GetAdvancedPaymentMethodToAccount below. The two texts tell a transfer made
        /// without an account apart from one made to an account.
        /// </summary>
        internal static string GetAdvancedPaymentMethodNoAccount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անհաշիվ փոխանցում";
                case "ru-RU": return "Перевод без счета";

                default: return "Non Account Transfer";
            }
        }

        /// <summary>
        /// Transfer-to-account method label, the counterpart of the no-account method above.
        /// </summary>
        internal static string GetAdvancedPaymentMethodToAccount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոխանցում հաշվին";
                case "ru-RU": return "Перевод на счет";

                default: return "Transfer to Account";
            }
        }

        /// <summary>
        /// Counterpart of GetPublicPayment. Together they give the two visibility labels for a
        /// payment: anonymous here, public there.
        /// </summary>
        internal static string GetAnonymousPayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գաղտնի";
                case "ru-RU": return "Анонимный";

                default: return "Anonymous";
            }
        }

        /// <summary>
        /// Public-visibility payment label, the opposite of GetAnonymousPayment above.
        /// </summary>
        internal static string GetPublicPayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հրապարակային";
                case "ru-RU": return "Публичный";

                default: return "Public";
            }
        }

        #region CardDesign

        /// <summary>
        /// Label for a card's main type. The card design region starts here; image, theme and
        /// profile fields follow.
        /// </summary>
        internal static string GetField_GlobalCardType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտի հիմնական տիպ";
                case "ru-RU": return "Основной тип карты";

                default: return "Card Main Type";
            }
        }

        /// <summary>
        /// Theme selector label. It reads as a plain "theme" word in each language, with no
        /// reference to cards.
        /// </summary>
        internal static string GetField_ThemeId(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Թեմա";
                case "ru-RU": return "Тема";

                default: return "Theme";
            }
        }

        /// <summary>
        /// Label for the full-size design image. GetField_SmallImage below labels its smaller
        /// variant.
        /// </summary>
        internal static string GetField_Image(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Նկար";
                case "ru-RU": return "Изображение";

                default: return "Image";
            }
        }

        /// <summary>
        /// Each text qualifies the image as small, so this field and GetField_Image can sit side by
        /// side with distinct headings.
        /// </summary>
        internal static string GetField_SmallImage(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոքր նկար";
                case "ru-RU": return "Маленькое изображение";

                default: return "Small Image";
            }
        }

        /// <summary>
        /// Ignores the language argument entirely. Every call returns the same English text,
        /// whatever code is passed, null included.
        /// </summary>
        internal static string GetField_CardDesign_ProfileId(string language)
        {
            return "Visa/Master Profile";
        }

        /// <summary>
        /// Like the profile label above, this returns one fixed string for all codes. Giving it
        /// localized text would take a switch like the other methods use.
        /// </summary>
        internal static string GetField_CardDesign_Design(string language)
        {
            return "Design";
        }

        #endregion

        #region CardDesignTheme

        /// <summary>
        /// Generic name label. Its three texts are the same as those of
        /// GetField_CardDesignTheme_Title, so editing one leaves the other unchanged, and both must
        /// be edited to keep them in step.
        /// </summary>
        internal static string GetField_Name(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անվանում";
                case "ru-RU": return "Название";

                default: return "Name";
            }
        }

        /// <summary>
        /// Theme title label. Despite "Title" in its name, each branch returns the Name wording,
        /// the same as GetField_Name above.
        /// </summary>
        internal static string GetField_CardDesignTheme_Title(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անվանում";
                case "ru-RU": return "Название";

                default: return "Name";
            }
        }

        /// <summary>
        /// Label for the set of card types a design theme applies to. The plural is used in every
        /// language.
        /// </summary>
        internal static string GetField_CardTypes(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտի տեսակներ";
                case "ru-RU": return "Типы карт";

                default: return "Card Types";
            }
        }

        /// <summary>
        /// Label for the flag that marks a card as digital.
        /// </summary>
        internal static string GetField_IsDigital(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Թվային";
                case "ru-RU": return "Цифровая";

                default: return "Digital";
            }
        }

        #endregion

        #region BondIssuance

        /// <summary>
        /// Generic state label placed under bond issuance. In the Russian branch, the word used is
        /// closer to "status".
        /// </summary>
        internal static string GetField_State(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վիճակ";
                case "ru-RU": return "Статус";

                default: return "State";
            }
        }

        /// <summary>
        /// One of two bond issuance type labels; GetBondIssuanceTypeInterestBearing below is its
        /// opposite.
        /// </summary>
        internal static string GetBondIssuanceTypeNonInterestBearing(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսային եկամուտ չբերող";
                case "ru-RU": return "Беспроцентный";

                default: return "Non-interest bearing";
            }
        }

        /// <summary>
        /// Interest-bearing bond issuance type, the counterpart of the non-interest-bearing label
        /// above.
        /// </summary>
        internal static string GetBondIssuanceTypeInterestBearing(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսային եկամուտ բերող";
                case "ru-RU": return "С получением процентов";

                default: return "Interest bearing";
            }
        }

        /// <summary>
        /// Document-type label for a bond purchase application. Every branch names the purchase
        /// itself rather than the application form.
        /// </summary>
        internal static string GetDocumentTypePurchaseBondApplication(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պարտատոմսի ձեռքբերում";
                case "ru-RU": return "Приобретение облигации";

                default: return "Bond Purchase";
            }
        }

        #endregion

        #region Customer

        /// <summary>
        /// Customer email field label. In hy-AM and ru-RU, the text is an abbreviation ending in a
        /// period.
        /// </summary>
        internal static string GetEmail(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Էլ. փոստ";
                case "ru-RU": return "Эл. почта";

                default: return "Email";
            }
        }

        /// <summary>
        /// Customer phone number field label.
        /// </summary>
        internal static string GetPhoneNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հեռախոսահամար";
                case "ru-RU": return "Телефонный номер";

                default: return "Phone Number";
            }
        }

        /// <summary>
        /// Customer address field label.
        /// </summary>
        internal static string GetAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե";
                case "ru-RU": return "Адрес";

                default: return "Address";
            }
        }

        /// <summary>
        /// Label for how a customer receives account statements. The delivery options in the next
        /// group are labelled by GetMail and GetManually.
        /// </summary>
        internal static string GetStatementDeliveryMethod(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քաղվացքի ստացման տարբերակ";
                case "ru-RU": return "Метод доставки выписки";

                default: return "Statement Delivery Method";
            }
        }

        #endregion

        #region CustomerPromotionMaterial

        /// <summary>
        /// Delivery option for promotion material sent by post. It is paired with GetManually
        /// below.
        /// </summary>
        internal static string GetMail(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոստ";
                case "ru-RU": return "Почта";

                default: return "Mail";
            }
        }

        /// <summary>
        /// Second delivery option in this group. Its texts describe handling by hand rather than by
        /// post.
        /// </summary>
        internal static string GetManually(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Առձեռն";
                case "ru-RU": return "Вручную";

                default: return "Manually";
            }
        }

        #endregion

        #region OpenAccountApplication

        /// <summary>
        /// Although the name ends in BranchCode, every branch returns only the Branch label, with
        /// no mention of a code.
        /// </summary>
        internal static string GetField_OpenAccountApplication_BranchCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մասնաճյուղ";
                case "ru-RU": return "Филиал";

                default: return "Branch";
            }
        }

        #endregion

        #region StatementBase

        /// <summary>
        /// Account statement headings start here. The card and agreement statement regions below
        /// repeat several of these texts in separate methods, so changing wording here leaves those
        /// regions as they were.
        /// </summary>
        internal static string GetField_AccountStatement_Currency(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Արժույթ";
                case "ru-RU": return "Валюта";

                default: return "Currency";
            }
        }
        /// <summary>
        /// Returns a format pattern, not final text. Each branch keeps one {0}, so one
        /// string.Format call with the same argument works for any language; the default with
        /// argument "X" gives "Opening Balance on X".
        /// </summary>
        internal static string GetField_AccountStatement_OpeningBalance(string language)
        {
            switch (language)
            {
                // In hy-AM, the {0} is followed by a hyphenated suffix, so the inserted value sits
                // before that suffix. In the other two languages, the value comes at the end.
                case "hy-AM": return "Սկզբնական մնացորդ {0}-ով";
                case "ru-RU": return "Начальный остаток на {0}";

                default: return "Opening Balance on {0}";
            }
        }
        /// <summary>
        /// Heading for the account type on an account statement.
        /// </summary>
        internal static string GetField_AccountStatement_Type(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվի տիպ";
                case "ru-RU": return "Тип счета";

                default: return "Account Type";
            }
        }

        /// <summary>
        /// Account number heading. GetField_CardStatement_AccountNumber returns the same three
        /// texts for the card statement.
        /// </summary>
        internal static string GetField_AccountStatement_Number(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ N";
                case "ru-RU": return "Счет №";

                default: return "Account No.";
            }
        }

        /// <summary>
        /// Taxpayer number heading, an abbreviation in each language.
        /// GetField_CardStatement_TaxCode returns the same three texts.
        /// </summary>
        internal static string GetField_AccountStatement_TaxCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՎՀՀ";
                case "ru-RU": return "ИНН";

                default: return "TIN";
            }
        }

        /// <summary>
        /// Date column heading for statement operations. The agreement statement's OperationDate
        /// method returns the same three texts.
        /// </summary>
        internal static string GetField_AccountStatement_OperationDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ամսաթիվ";
                case "ru-RU": return "Дата";

                default: return "Date";
            }
        }

        /// <summary>
        /// Document number column heading. It is abbreviated in all three languages, each ending in
        /// a number sign or "No.".
        /// </summary>
        internal static string GetField_AccountStatement_DocumentNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փաստ.N";
                case "ru-RU": return "Док.№";

                default: return "Doc.No.";
            }
        }

        /// <summary>
        /// Operation type column heading. It is kept short in every branch: a two-letter
        /// abbreviation in hy-AM and a single word elsewhere.
        /// </summary>
        internal static string GetField_AccountStatement_OperationType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ԳՏ";
                case "ru-RU": return "Тип";

                default: return "Type";
            }
        }

        /// <summary>
        /// Heading for the counterparty's account column. Its text is just the word for account,
        /// with no correspondent qualifier.
        /// </summary>
        internal static string GetField_AccountStatement_CorrespondentAccount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ";
                case "ru-RU": return "Счет";

                default: return "Account";
            }
        }

        /// <summary>
        /// Heading that covers both directions of a transaction. Each language names payer and
        /// beneficiary together, separated by a slash.
        /// </summary>
        internal static string GetField_AccountStatement_CorrespondentName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վճարող/Շահառու";
                case "ru-RU": return "Плательщик/Получатель";

                default: return "Remitter/Beneficiary";
            }
        }

        /// <summary>
        /// Credit column heading. In hy-AM, the word means incoming rather than a bookkeeping term.
        /// </summary>
        internal static string GetField_AccountStatement_CreditAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մուտք";
                case "ru-RU": return "Кредит";

                default: return "Credit";
            }
        }

        /// <summary>
        /// Debit column heading. In hy-AM, the word means outgoing, mirroring the credit heading
        /// above.
        /// </summary>
        internal static string GetField_AccountStatement_DebitAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ելք";
                case "ru-RU": return "Дебет";

                default: return "Debit";
            }
        }

        /// <summary>
        /// AMD-converted credit heading. The currency code stays in Latin letters in all three
        /// texts, so it reads the same in every language.
        /// </summary>
        internal static string GetField_AccountStatement_CreditAmountAMD(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մուտք (AMD)";
                case "ru-RU": return "Кредит (AMD)";

                default: return "Credit(AMD)";
            }
        }

        /// <summary>
        /// AMD-converted debit heading, the counterpart of the credit heading above, with the same
        /// Latin currency code in every branch.
        /// </summary>
        internal static string GetField_AccountStatement_DebitAmountAMD(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ելք (AMD)";
                case "ru-RU": return "Дебет (AMD)";

                default: return "Debit(AMD)";
            }
        }

        /// <summary>
        /// Despite "Comment" in its name, the text is a details or purpose heading.
        /// GetField_AgreementStatement_Description returns the same three texts.
        /// </summary>
        internal static string GetField_AccountStatement_Comment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Նպատակ";
                case "ru-RU": return "Детали";

                default: return "Details";
            }
        }

        /// <summary>
        /// Per-day turnover pattern with one {0} in every branch. As with the opening balance, the
        /// hy-AM text puts a hyphenated suffix right after the inserted value.
        /// </summary>
        internal static string GetField_AccountStatement_DailyTurnover(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շարժ {0}-ով";
                case "ru-RU": return "Оборот на {0}";

                default: return "Turnover on {0}";
            }
        }

        /// <summary>
        /// Per-day balance pattern. It has the same {0} layout as the daily turnover label, so both
        /// can be formatted with the same argument.
        /// </summary>
        internal static string GetField_AccountStatement_DailyBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մնացորդ {0}-ով";
                case "ru-RU": return "Остаток на {0}";

                default: return "Balance on {0}";
            }
        }

        /// <summary>
        /// Overall turnover heading. Unlike the daily form above, it carries no placeholder, so no
        /// value is embedded in this text.
        /// </summary>
        internal static string GetField_AccountStatement_Turnover(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդհանուր շարժ";
                case "ru-RU": return "Оборот по счету";

                default: return "Overall Turnover";
            }
        }

        /// <summary>
        /// Closing balance pattern with one {0}. Its layout mirrors the opening balance method, so
        /// both ends of a statement format the same way.
        /// </summary>
        internal static string GetField_AccountStatement_ClosingBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջնական մնացորդ {0}-ով";
                case "ru-RU": return "Конечный остаток на {0}";

                default: return "Closing Balance on {0}";
            }
        }

        /// <summary>
        /// Available balance heading. It has no placeholder, unlike the closing balance pattern
        /// just above.
        /// </summary>
        internal static string GetField_AccountStatement_AvailableBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջնական հասանելի մնացորդ";
                case "ru-RU": return "Конечный доступный остаток";

                default: return "Closing Available Balance";
            }
        }

        /// <summary>
        /// Named ContractAmount, but every branch labels the overdraft amount. UsedAmount below
        /// labels the part of it already drawn.
        /// </summary>
        internal static string GetField_AccountStatement_ContractAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օվերդրաֆտի գումար";
                case "ru-RU": return "Сумма овердрафта";

                default: return "Overdraft Amount";
            }
        }

        /// <summary>
        /// Label for the used portion of the overdraft named by the ContractAmount label above.
        /// </summary>
        internal static string GetField_AccountStatement_UsedAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օգտագործված մաս";
                case "ru-RU": return "Использованная часть";

                default: return "Used Amount";
            }
        }

        /// <summary>
        /// Heading for the date the contract was signed.
        /// </summary>
        internal static string GetField_AccountStatement_SigningDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կնքման ամսաթիվ";
                case "ru-RU": return "Дата подписания";

                default: return "Signing Date";
            }
        }

        /// <summary>
        /// Although the method speaks of a repayment date, the English default reads "Maturity
        /// Date", and the hy-AM text names a final repayment deadline.
        /// </summary>
        internal static string GetField_AccountStatement_RepaymentDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մարման վերջնաժամկետ";
                case "ru-RU": return "Дата погашения";

                default: return "Maturity Date";
            }
        }

        /// <summary>
        /// The {0} sits in a different place in each language: near the start in hy-AM and at the
        /// end in ru-RU and English. Keeping the whole sentence as one pattern lets string.Format
        /// put the value where each language needs it.
        /// </summary>
        internal static string GetField_AccountStatement_DebtAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մինչև {0}-ը մարման ենթակա գումար";
                case "ru-RU": return "Сумма, которая должна быть погашена к {0}";

                default: return "Total Amount to be paid by {0}";
            }
        }

        /// <summary>
        /// A lower-case sentence fragment with no placeholder in every language. It reads as the
        /// continuation of a longer line, and this method inserts no interest amount into it.
        /// </summary>
        internal static string GetField_AccountStatement_DebtInterestAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "որից հաշվարկված տոկոսագումար";
                case "ru-RU": return "включая начисленные проценты";

                default: return "which includes accrued interest of";
            }
        }

        /// <summary>
        /// The name says only Amount, but every branch returns the overlimit amount label.
        /// GetField_AccountStatement_Fine below labels the charge on that overlimit.
        /// </summary>
        internal static string GetField_AccountStatement_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գերածախսի գումար";
                case "ru-RU": return "Сумма оверлимита";

                default: return "Overlimit Amount";
            }
        }

        /// <summary>
        /// Label for the charge applied on an overlimit. The English default calls it a fee, while
        /// the hy-AM and ru-RU texts use penalty wording.
        /// </summary>
        internal static string GetField_AccountStatement_Fine(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գերածախսի տույժ";
                case "ru-RU": return "Пеня за оверлимит";

                default: return "Overlimit Fee";
            }
        }

        /// <summary>
        /// Date-free counterpart of GetField_AccountStatement_DebtAmount. The text has no {0}, so
        /// no deadline appears in it.
        /// </summary>
        internal static string GetField_AccountStatement_TotalDebt(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդհանուր մարման ենթակա գումար";
                case "ru-RU": return "Общая сумма к погашению";

                default: return "Total amount to be paid";
            }
        }

        /// <summary>
        /// Named AccountLimit, yet every language labels the permissible minimum balance.
        /// </summary>
        internal static string GetField_AccountStatement_AccountLimit(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Թույլատրելի նվազագույն մնացորդ";
                case "ru-RU": return "Допустимый минимальный остаток";

                default: return "Permissible Minimum of Balance";
            }
        }

        /// <summary>
        /// The English text is "Interest Rate" rather than an APR abbreviation.
        /// GetField_AccountStatement_Interest below is the separate yield heading.
        /// </summary>
        internal static string GetField_AccountStatement_APR(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տարեկան տոկոսադրույք";
                case "ru-RU": return "Процентная ставка";

                default: return "Interest Rate";
            }
        }

        /// <summary>
        /// Annual yield heading, kept apart from the interest rate heading above. The English
        /// default abbreviates "percent" as "%".
        /// </summary>
        internal static string GetField_AccountStatement_Interest(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տարեկան տոկոսային եկամտաբերություն";
                case "ru-RU": return "Годовая процентная доходность";

                default: return "Annual % Yield";
            }
        }

        /// <summary>
        /// Heading for interest already paid out on the account.
        /// </summary>
        internal static string GetField_AccountStatement_InterestAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վճարված տոկոսագումար";
                case "ru-RU": return "Выплаченные проценты";

                default: return "Paid Interest";
            }
        }

        /// <summary>
        /// Year-to-date form of the paid-interest heading above. Each text counts from the
        /// beginning of the year.
        /// </summary>
        internal static string GetField_AccountStatement_FromBeginningOfYearInterestAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տարվա սկզբից վճարված տոկոսագումար";
                case "ru-RU": return "Выплаченные с начала года проценты";

                default: return "Paid Interest from the Beginning of the Year";
            }
        }

        /// <summary>
        /// Heading for a count of days.
        /// </summary>
        internal static string GetField_AccountStatement_DayCount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օրերի քանակ";
                case "ru-RU": return "Количество дней";

                default: return "Days Count";
            }
        }

        /// <summary>
        /// Title for the account statement as a whole, as opposed to its column headings.
        /// </summary>
        internal static string GetField_AccountStatement_OverviewAccountStatement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվի քաղվածք";
                case "ru-RU": return "Выписка со счета";

                default: return "Account Statement";
            }
        }

        #endregion

        #region CardTransaction

        /// <summary>
        /// Only hy-AM is checked. "ru-RU", like any other code or null, gets the English title,
        /// unlike the account statement title above, whose switch has a Russian case.
        /// </summary>
        internal static string GetField_CardStatement_OverviewCardStatement(string language)
        {
            if (language == "hy-AM") return "Քարտի քաղվածք";

            return "Card Statement";
        }

        /// <summary>
        /// Card number heading. Its texts follow the same number-sign style as the account number
        /// heading.
        /// </summary>
        internal static string GetField_CardStatement_Number(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտ N";
                case "ru-RU": return "Карта №";

                default: return "Card No.";
            }
        }

        /// <summary>
        /// Returns the same three texts as GetField_AccountStatement_Number, kept as a separate
        /// method for the card statement.
        /// </summary>
        internal static string GetField_CardStatement_AccountNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ N";
                case "ru-RU": return "Счет №";

                default: return "Account No.";
            }
        }

        /// <summary>
        /// Card statement currency heading. The texts match the account and agreement statement
        /// currency labels but live in their own method.
        /// </summary>
        internal static string GetField_CardStatement_Currency(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Արժույթ";
                case "ru-RU": return "Валюта";

                default: return "Currency";
            }
        }

        /// <summary>
        /// Same three texts as GetField_AccountStatement_TaxCode, repeated for the card statement.
        /// </summary>
        internal static string GetField_CardStatement_TaxCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՎՀՀ";
                case "ru-RU": return "ИНН";

                default: return "TIN";
            }
        }

        /// <summary>
        /// Heading for the sub-cards listed under the main card.
        /// </summary>
        internal static string GetField_CardStatement_SubCards(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ենթաքարտեր";
                case "ru-RU": return "Подкарты";

                default: return "Sub-Cards";
            }
        }

        /// <summary>
        /// Opening balance pattern for card statements, with the same {0} layout as the account
        /// statement version.
        /// </summary>
        internal static string GetField_CardStatement_OpeningBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սկզբնական մնացորդ {0}-ով";
                case "ru-RU": return "Начальный остаток на {0}";

                default: return "Opening Balance on {0}";
            }
        }

        /// <summary>
        /// Posting date heading. GetField_MerchantTransaction_OperationDate returns the same three
        /// texts.
        /// </summary>
        internal static string GetField_CardStatement_PostingDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվանցման ամսաթիվ";
                case "ru-RU": return "Дата проводки";

                default: return "Posting Date";
            }
        }

        /// <summary>
        /// Transaction date heading, kept apart from the posting date above, so a card statement
        /// can label the two dates separately.
        /// </summary>
        internal static string GetField_CardStatement_TransactionDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործառնության ամսաթիվ";
                case "ru-RU": return "Дата операции";

                default: return "Transaction Date";
            }
        }

        /// <summary>
        /// Heading for the billed amount on a card line. The transaction amount heading below
        /// labels the other figure.
        /// </summary>
        internal static string GetField_CardStatement_BillingAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվարկված գումար";
                case "ru-RU": return "Оплаченная сумма";

                default: return "Billing Amount";
            }
        }

        /// <summary>
        /// Heading for the amount as transacted, the counterpart of the billing amount above.
        /// GetField_MerchantTransaction_Amount returns the same three texts.
        /// </summary>
        internal static string GetField_CardStatement_TransactionAmount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի գումար";
                case "ru-RU": return "Сумма операции";

                default: return "Transaction Amount";
            }
        }

        /// <summary>
        /// Transaction description heading for card lines. Its texts differ from the Details
        /// wording used by the account and agreement statements.
        /// </summary>
        internal static string GetField_CardStatement_Description(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մեկնաբանություն";
                case "ru-RU": return "Описание транзакции";

                default: return "Transaction Description";
            }
        }

        /// <summary>
        /// Heading for the group of incoming card transactions. GetField_CardStatement_InTurnover
        /// below is its total line.
        /// </summary>
        internal static string GetField_CardStatement_InTransactions(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մուտքեր";
                case "ru-RU": return "Кредиты";

                default: return "Credits";
            }
        }

        /// <summary>
        /// Total line for the credits group above. Each language prefixes the word for total.
        /// </summary>
        internal static string GetField_CardStatement_InTurnover(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդամենը մուտքեր";
                case "ru-RU": return "Итого кредитов";

                default: return "Total Credits";
            }
        }

        /// <summary>
        /// Heading for the group of outgoing card transactions, the mirror of the credits heading.
        /// </summary>
        internal static string GetField_CardStatement_OutTransactions(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ելքեր";
                case "ru-RU": return "Дебеты";

                default: return "Debits";
            }
        }

        /// <summary>
        /// Total line for the debits group, the mirror of the credits total.
        /// </summary>
        internal static string GetField_CardStatement_OutTurnover(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ընդամենը ելքեր";
                case "ru-RU": return "Итого дебетов";

                default: return "Total Debits";
            }
        }

        /// <summary>
        /// Card statement closing balance pattern, with one {0} laid out as in the account
        /// statement version.
        /// </summary>
        internal static string GetField_CardStatement_ClosingBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջնական մնացորդ {0}-ով";
                case "ru-RU": return "Конечный остаток на {0}";

                default: return "Closing Balance on {0}";
            }
        }

        /// <summary>
        /// Available balance heading with no placeholder. It returns the same three texts as the
        /// account statement version.
        /// </summary>
        internal static string GetField_CardStatement_AvailableBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջնական հասանելի մնացորդ";
                case "ru-RU": return "Конечный доступный остаток";

                default: return "Closing Available Balance";
            }
        }

        #endregion

        #region AgreementStatement

        /// <summary>
        /// Deposit statement title. GetField_AgreementStatement_OverviewCreditStatement at the end
        /// of this region is the credit counterpart.
        /// </summary>
        internal static string GetField_AgreementStatement_OverviewDepositStatement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ավանդի քաղվածք";
                case "ru-RU": return "Выписка депозита";

                default: return "Deposit statement";
            }
        }

        /// <summary>
        /// Contract number heading for agreement statements.
        /// </summary>
        internal static string GetField_AgreementStatement_ContractNo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պայմանագրի N";
                case "ru-RU": return "Договор №";

                default: return "Contract No.";
            }
        }

        /// <summary>
        /// Agreement statement currency heading. It repeats the same three texts as the other
        /// statement currency labels.
        /// </summary>
        internal static string GetField_AgreementStatement_Currency(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Արժույթ";
                case "ru-RU": return "Валюта";

                default: return "Currency";
            }
        }

        /// <summary>
        /// Agreement opening balance pattern, with one {0} laid out as in the other opening balance
        /// methods.
        /// </summary>
        internal static string GetField_AgreementStatement_OpeningBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սկզբնական մնացորդ {0}-ով";
                case "ru-RU": return "Начальный остаток на {0}";

                default: return "Opening Balance on {0}";
            }
        }

        /// <summary>
        /// The English default is "Principal", while the hy-AM and ru-RU texts are single words for
        /// the remaining balance.
        /// </summary>
        internal static string GetField_AgreementStatement_Principal(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մնացորդ";
                case "ru-RU": return "Остаток";

                default: return "Principal";
            }
        }

        /// <summary>
        /// Heading for the interest figure of an agreement.
        /// </summary>
        internal static string GetField_AgreementStatement_Interest(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոս";
                case "ru-RU": return "Процент";

                default: return "Interest";
            }
        }

        /// <summary>
        /// Named CommitmentFee, but each branch labels interest charged on the unused part.
        /// </summary>
        internal static string GetField_AgreementStatement_CommitmentFee(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Չօգտագործված մասի տոկոս";
                case "ru-RU": return "Процент неиспользованной части";

                default: return "Unused Part Interest";
            }
        }

        /// <summary>
        /// Refinancing rate label, although the method name speaks of bank rate interest.
        /// </summary>
        internal static string GetField_AgreementStatement_BankRateInterest(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերաֆինանսավորման տոկոս";
                case "ru-RU": return "Процент рефинансирования";

                default: return "Refinancing Rate";
            }
        }

        /// <summary>
        /// Penalty on the sum: the English default explains it as the rate on overdue principal.
        /// GetField_AgreementStatement_Penalty2 below covers overdue interest.
        /// </summary>
        internal static string GetField_AgreementStatement_Penalty(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գումարային տույժ";
                case "ru-RU": return "Пеня с суммы";

                default: return "Rate on Overdue Principal";
            }
        }

        /// <summary>
        /// Second penalty heading, the interest-based counterpart of the principal-based one above.
        /// </summary>
        internal static string GetField_AgreementStatement_Penalty2(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսային տույժ";
                case "ru-RU": return "Пеня с процента";

                default: return "Rate on Overdue Interest";
            }
        }

        /// <summary>
        /// Named Loss, but the English default reads "Expense Interest".
        /// </summary>
        internal static string GetField_AgreementStatement_Loss(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վնասի տոկոս";
                case "ru-RU": return "Процент убытка";

                default: return "Expense Interest";
            }
        }

        /// <summary>
        /// Heading for the list of operations in an agreement statement.
        /// </summary>
        internal static string GetField_AgreementStatement_Transactions(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործառնություններ";
                case "ru-RU": return "Транзакции";

                default: return "Transactions";
            }
        }

        /// <summary>
        /// Date heading; the same three texts as GetField_AccountStatement_OperationDate.
        /// </summary>
        internal static string GetField_AgreementStatement_OperationDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ամսաթիվ";
                case "ru-RU": return "Дата";

                default: return "Date";
            }
        }

        /// <summary>
        /// Plain amount heading for agreement operations. It is unrelated to the overlimit wording
        /// of GetField_AccountStatement_Amount.
        /// </summary>
        internal static string GetField_AgreementStatement_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գումար";
                case "ru-RU": return "Сумма";

                default: return "Amount";
            }
        }

        /// <summary>
        /// Returns the same three texts as GetField_AccountStatement_Comment. It is kept separate
        /// so each statement type can change its heading on its own.
        /// </summary>
        internal static string GetField_AgreementStatement_Description(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Նպատակ";
                case "ru-RU": return "Детали";

                default: return "Details";
            }
        }

        /// <summary>
        /// Totals heading. It shares "Total" in English with GetField_AgreementScheduleRow_Total,
        /// but the hy-AM and ru-RU texts here differ from that method's.
        /// </summary>
        internal static string GetField_AgreementStatement_Totals(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Խմբավորված";
                case "ru-RU": return "Итог";

                default: return "Total";
            }
        }

        /// <summary>
        /// Only hy-AM gets its own text, and every other code, ru-RU included, receives "Details".
        /// By contrast, GetField_AgreementStatement_Description also has a Russian case.
        /// </summary>
        internal static string GetField_AgreementStatement_AgreementTotalDescription(string language)
        {
            if (language == "hy-AM") return "Նպատակ";

            return "Details";
        }

        /// <summary>
        /// Agreement closing balance pattern, with one {0} matching the opening balance layout
        /// above.
        /// </summary>
        internal static string GetField_AgreementStatement_ClosingBalance(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջնական մնացորդ {0}-ով";
                case "ru-RU": return "Конечный остаток на {0}";

                default: return "Closing Balance on {0}";
            }
        }

        /// <summary>
        /// Credit statement title, the counterpart of the deposit statement title at the start of
        /// this region.
        /// </summary>
        internal static string GetField_AgreementStatement_OverviewCreditStatement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի քաղվածք";
                case "ru-RU": return "Выписка кредита";

                default: return "Credit statement";
            }
        }

        #endregion

        #region MerchantTransaction

        /// <summary>
        /// Title for the statement of a merchant service point.
        /// </summary>
        internal static string GetField_MerchantTransaction_OverviewMerchantStatement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սպասարկման կետի քաղվածք";
                case "ru-RU": return "Выписка торгового эквайринга";

                default: return "Merchant Statement";
            }
        }

        /// <summary>
        /// Named OperationDate, but the texts are the posting date heading, the same three that
        /// GetField_CardStatement_PostingDate returns.
        /// </summary>
        internal static string GetField_MerchantTransaction_OperationDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվանցման ամսաթիվ";
                case "ru-RU": return "Дата проводки";

                default: return "Posting Date";
            }
        }

        /// <summary>
        /// The English default matches GetField_CardStatement_TransactionDate, but the hy-AM and
        /// ru-RU texts differ, so the two methods are not interchangeable outside English.
        /// </summary>
        internal static string GetField_MerchantTransaction_TransactionDate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի ամսաթիվ";
                case "ru-RU": return "Дата сделки";

                default: return "Transaction Date";
            }
        }

        /// <summary>
        /// Heading for the direction of a merchant transaction. The hy-AM text speaks of its type
        /// instead.
        /// </summary>
        internal static string GetField_MerchantTransaction_TransactionDirection(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի տիպ";
                case "ru-RU": return "Направление сделки";

                default: return "Transaction Direction";
            }
        }

        /// <summary>
        /// Transaction currency heading, worded more narrowly than the plain currency labels of the
        /// other statements.
        /// </summary>
        internal static string GetField_MerchantTransaction_Currency(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի արժույթ";
                case "ru-RU": return "Валюта транзакции";

                default: return "Transaction Currency";
            }
        }

        /// <summary>
        /// Transaction amount heading. It returns the same three texts as
        /// GetField_CardStatement_TransactionAmount.
        /// </summary>
        internal static string GetField_MerchantTransaction_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի գումար";
                case "ru-RU": return "Сумма транзакции";

                default: return "Transaction Amount";
            }
        }

        /// <summary>
        /// Named MerchantFee; the English default calls it "Commission".
        /// </summary>
        internal static string GetField_MerchantTransaction_MerchantFee(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Միջնորդավճար";
                case "ru-RU": return "Комиссия";

                default: return "Commission";
            }
        }

        /// <summary>
        /// Label for the amount left after the commission above is taken out. This method supplies
        /// only the heading and does no arithmetic.
        /// </summary>
        internal static string GetField_MerchantTransaction_AmountWithoutMerchantFee(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գումարն առանց միջնորդավճարի";
                case "ru-RU": return "Сумма без комиссии";

                default: return "Amount Without Commission";
            }
        }

        #endregion

        #endregion
    }
}
