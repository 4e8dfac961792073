/*
 * Maps a language code to display text for banking document types, form field labels, section
 * headings, client, residency and passport kinds, and rate-suggestion states, operations and
 * groups. Each method compares its argument by exact, case-sensitive ordinal match against the
 * culture names "hy-AM" and "ru-RU" and returns the matching string literal. Any other value,
 * including null, the empty string, a bare "hy" or "ru", or different casing, falls to the English
 * text. The methods share no state, call one another nowhere, and may be called in any order. A
 * few cover fewer languages or ignore the argument, as noted where they appear.
 */
namespace QuataVik.OnlineBanking.Common.Resources;

internal static partial class Resources
{
    /// <summary>
    /// Label for the flag marking a payment as made for another client. For example "ru-RU" returns
    /// the Russian text, but "RU-ru", "ru" or "ru-BY" all return "Payment for a third party",
    /// because case labels match only the exact string.
    /// </summary>
    internal static string GetField_IsThirdParty(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարում այլ հաճախորդի համար";
            case "ru-RU":
                return "Данные другого клиента";
            default:
                return "Payment for a third party";
        }
    }

    /// <summary>
    /// Like every statement-form switch here, a null language matches no case label and reaches the
    /// default branch without throwing, so the result is "Report code".
    /// </summary>
    internal static string GetField_ReportCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաշվետվողականության կոդ";
            case "ru-RU":
                return "Код отчетности";
            default:
                return "Report code";
        }
    }

    /// <summary>
    /// Returns exactly the same three strings as GetField_ThirdPartyAdditionalInfo. Editing the
    /// text in one method without the other makes the two names produce different labels for what
    /// callers may treat as one field.
    /// </summary>
    internal static string GetField_ThirdPartyAddInfo(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Լրացուցիչ տվյալներ";
            case "ru-RU":
                return "Прочие данные";
            default:
                return "Third Party Other Information";
        }
    }

    /// <summary>
    /// Counterpart of GetField_ThirdPartyAddInfo with identical output for every input; keep both
    /// in step when translations change.
    /// </summary>
    internal static string GetField_ThirdPartyAdditionalInfo(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Լրացուցիչ տվյալներ";
            case "ru-RU":
                return "Прочие данные";
            default:
                return "Third Party Other Information";
        }
    }

    /// <summary>
    /// Only the English text carries the "Third Party" prefix. The Armenian and Russian labels are
    /// the plain word alone, so in those languages the label by itself does not tie the address to
    /// the third party.
    /// </summary>
    internal static string GetField_ThirdPartyAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հասցե";
            case "ru-RU":
                return "Адрес";
            default:
                return "Third Party Address";
        }
    }

    /// <summary>
    /// Same output as GetField_ThirdPartyAuthorizedPerson for every language, so both method names
    /// resolve to one set of texts.
    /// </summary>
    internal static string GetField_ThirdPartyAuthPerson(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Լիազորված անձ";
            case "ru-RU":
                return "Уполномоченное лицо";
            default:
                return "Third Party Authorized Person";
        }
    }

    /// <summary>
    /// Mirror of GetField_ThirdPartyAuthPerson; a translation change must be made in both methods
    /// to keep them matching.
    /// </summary>
    internal static string GetField_ThirdPartyAuthorizedPerson(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Լիազորված անձ";
            case "ru-RU":
                return "Уполномоченное лицо";
            default:
                return "Third Party Authorized Person";
        }
    }

    /// <summary>
    /// As with the other third-party fields, English adds the "Third Party" prefix while the
    /// Armenian and Russian texts give the plain term. Compare GetField_PayerLegalState, which
    /// keeps the party qualifier in all three languages.
    /// </summary>
    internal static string GetField_ThirdPartyLegalState(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Իրավաբանական կարգավիճակ";
            case "ru-RU":
                return "Юридический статус";
            default:
                return "Third Party Legal Status";
        }
    }

    /// <summary>
    /// Identical to GetField_ThirdPartyPassportNumber in all three languages; either name yields
    /// the same label.
    /// </summary>
    internal static string GetField_ThirdPartyPassportNo(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անձնագրի տվյալներ";
            case "ru-RU":
                return "Паспортные данные";
            default:
                return "Third Party Passport Data";
        }
    }

    /// <summary>
    /// Duplicate of GetField_ThirdPartyPassportNo; any edit belongs in both.
    /// </summary>
    internal static string GetField_ThirdPartyPassportNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անձնագրի տվյալներ";
            case "ru-RU":
                return "Паспортные данные";
            default:
                return "Third Party Passport Data";
        }
    }

    /// <summary>
    /// English reads "Third Party Residence", while the Armenian and Russian texts have no party
    /// qualifier. GetField_PayerResidenceType, by contrast, qualifies the label in all three
    /// languages.
    /// </summary>
    internal static string GetField_ThirdPartyResidenceType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ռեզիդենտություն";
            case "ru-RU":
                return "Резидентность";
            default:
                return "Third Party Residence";
        }
    }

    /// <summary>
    /// The Armenian and Russian texts equal those of GetField_SocialCard; only the English text
    /// differs, by its "Third Party" prefix. A caller showing both fields in Armenian or Russian
    /// gets two identical labels.
    /// </summary>
    internal static string GetField_ThirdPartySocialCard(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սոց. քարտի N/ՀԾՀ";
            case "ru-RU":
                return "Социальная карта №";
            default:
                return "Third Party Social Card No.";
        }
    }

    /// <summary>
    /// Matches GetField_TaxCode for Armenian and Russian; English alone reads "Third Party TIN"
    /// instead of "TIN".
    /// </summary>
    internal static string GetField_ThirdPartyTaxCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ՀՎՀՀ";
            case "ru-RU":
                return "ИНН";
            default:
                return "Third Party TIN";
        }
    }

    /// <summary>
    /// Counterpart of GetField_PayerPassportType. Here the Armenian and Russian texts omit the
    /// party qualifier that the payer version includes, and English keeps the "Third Party" prefix.
    /// </summary>
    internal static string GetField_ThirdPartyPassportType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անձնագրի տեսակ";
            case "ru-RU":
                return "Тип паспорта";
            default:
                return "Third Party Passport Type";
        }
    }

    /// <summary>
    /// Given "hy-AM" it returns the Armenian label; given "en-US", "en-GB" or any unlisted culture
    /// it returns "Urgent transfer", because English has no named case and is reached only as the
    /// catch-all.
    /// </summary>
    internal static string GetField_IsUrgentTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շտապ փոխանցում";
            case "ru-RU":
                return "Срочный перевод";
            default:
                return "Urgent transfer";
        }
    }

    /// <summary>
    /// A section heading rather than a field label. Its English wording is "Remitter Bank", and it
    /// pairs with GetSectionTitleBeneficiaryBank for the other side of the transfer.
    /// </summary>
    internal static string GetSectionTitlePayerBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի բանկ";
            case "ru-RU":
                return "Банк плательщика";
            default:
                return "Remitter Bank";
        }
    }

    /// <summary>
    /// Heading counterpart of GetSectionTitlePayerBank, with the same three-way language choice and
    /// English as the fallback.
    /// </summary>
    internal static string GetSectionTitleBeneficiaryBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի բանկ";
            case "ru-RU":
                return "Банк получателя";
            default:
                return "Beneficiary Bank";
        }
    }

    /// <summary>
    /// General beneficiary-account label. GetField_RoadPolicePayment_ReceiverAcc gives a different
    /// label for the receiving account of fine payments, and GetField_ReceiverCardAccountNumber
    /// adds a number suffix.
    /// </summary>
    internal static string GetField_ReceiverAcc(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի հաշիվ";
            case "ru-RU":
                return "Счет получателя";
            default:
                return "Beneficiary Account";
        }
    }

    /// <summary>
    /// Plain TIN label without a party qualifier. The Armenian and Russian texts are shared with
    /// GetField_ThirdPartyTaxCode.
    /// </summary>
    internal static string GetField_TaxCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ՀՎՀՀ";
            case "ru-RU":
                return "ИНН";
            default:
                return "TIN";
        }
    }

    /// <summary>
    /// Plain social card label. Its Armenian and Russian strings are shared with
    /// GetField_ThirdPartySocialCard, while English here has no prefix.
    /// </summary>
    internal static string GetField_SocialCard(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սոց. քարտի N/ՀԾՀ";
            case "ru-RU":
                return "Социальная карта №";
            default:
                return "Social Card No.";
        }
    }

    /// <summary>
    /// Unlike the third-party labels, all three languages carry the payer qualifier here, so the
    /// field stays distinguishable from the third-party version in every language.
    /// </summary>
    internal static string GetField_PayerLegalState(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի իրավաբանական կարգավիճակ";
            case "ru-RU":
                return "Юридический статус плательщика";
            default:
                return "Payer Legal Status";
        }
    }

    /// <summary>
    /// Identical to GetField_PayerPassportNumber for every input; both names give the same label.
    /// </summary>
    internal static string GetField_PayerPassportNo(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի անձնագրի տվյալներ";
            case "ru-RU":
                return "Паспортные данные плательщика";
            default:
                return "Payer Passport Data";
        }
    }

    /// <summary>
    /// Duplicate of GetField_PayerPassportNo; keep the two in step.
    /// </summary>
    internal static string GetField_PayerPassportNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի անձնագրի տվյալներ";
            case "ru-RU":
                return "Паспортные данные плательщика";
            default:
                return "Payer Passport Data";
        }
    }

    /// <summary>
    /// Payer passport type label, qualified by payer in all three languages, unlike
    /// GetField_ThirdPartyPassportType.
    /// </summary>
    internal static string GetField_PayerPassportType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի անձնագրի տեսակ";
            case "ru-RU":
                return "Тип паспорта плательщика";
            default:
                return "Payer Passport Type";
        }
    }

    /// <summary>
    /// The blank lines between cases are layout only. Each section ends in a return, and C# does
    /// not allow falling from one non-empty section into the next.
    /// </summary>
    internal static string GetField_PayerResidenceType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի ռեզիդենտություն";

            case "ru-RU":
                return "Резидентность плательщика";

            default:
                return "Payer Residence";
        }
    }

    /// <summary>
    /// Label for the commission amount. GetField_CommissionAmountInWords gives the companion label
    /// for the same amount spelled out in words.
    /// </summary>
    internal static string GetField_CommissionAmount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Միջնորդավճար";

            case "ru-RU":
                return "Комиссия";

            default:
                return "Commission";
        }
    }

    /// <summary>
    /// Companion of GetField_CommissionAmount, with the same language choice and English fallback.
    /// </summary>
    internal static string GetField_CommissionAmountInWords(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Միջնորդավճարը բառերով";

            case "ru-RU":
                return "Комиссия прописью";

            default:
                return "Commission In Words";
        }
    }

    /// <summary>
    /// One of three document-kind labels together with GetPassportForeign and GetPassportRA.
    /// Despite the Passport prefix in the name, this one returns the death-certificate text.
    /// </summary>
    internal static string GetPassportDeathCertificate(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մահվան վկայական";

            case "ru-RU":
                return "Свидетельство о смерти";

            default:
                return "Death certificate";
        }
    }

    /// <summary>
    /// Document-kind label for a document issued abroad; see GetPassportRA for the domestic
    /// counterpart.
    /// </summary>
    internal static string GetPassportForeign(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Օտարերկրյա պետության կողմից տրված";

            case "ru-RU":
                return "Выдан иностранным государством";

            default:
                return "Issued by foreign country";
        }
    }

    /// <summary>
    /// English keeps the abbreviation "RA" as written, and Russian uses its own abbreviation, so
    /// these texts must not be expanded when edited for one language only.
    /// </summary>
    internal static string GetPassportRA(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ՀՀ-ի կողմից տրված";

            case "ru-RU":
                return "Выдан в РА";

            default:
                return "Issued by RA";
        }
    }

    /// <summary>
    /// One of the client status labels, together with GetClientStatusNatural,
    /// GetClientStatusEntrepreneur and GetClientStatusAll, each returning a single fixed text per
    /// language.
    /// </summary>
    internal static string GetClientStatusLegal(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Իրավաբանական անձ";

            case "ru-RU":
                return "Юридическое лицо";

            default:
                return "Legal Entity";
        }
    }

    /// <summary>
    /// Client status label for an individual, following the same three-way pattern as
    /// GetClientStatusLegal.
    /// </summary>
    internal static string GetClientStatusNatural(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ֆիզիկական անձ";

            case "ru-RU":
                return "Физическое лицо";

            default:
                return "Natural Person";
        }
    }

    /// <summary>
    /// Client status label for a sole trader; for "ru-RU" and "hy-AM" the localized term is
    /// returned, and anything else gives "Private Entrepreneur".
    /// </summary>
    internal static string GetClientStatusEntrepreneur(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անհատ ձեռներեց";

            case "ru-RU":
                return "Предприниматель";

            default:
                return "Private Entrepreneur";
        }
    }

    /// <summary>
    /// Receiver legal status that joins the legal-entity and sole-proprietor terms in one label
    /// with a slash in every language. GetClientStatusLegal, by contrast, names only the legal
    /// entity.
    /// </summary>
    internal static string GetReceiverLegalStatusLegal(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Իրավաբանական անձ / ԱՁ";

            case "ru-RU":
                return "Юридическое лицо / ИП";

            default:
                return "Legal entity / SP";
        }
    }

    /// <summary>
    /// Status label for an overall or all-statuses choice; English gives "Overall".
    /// </summary>
    internal static string GetClientStatusAll(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընդհանուր";

            case "ru-RU":
                return "Общее";

            default:
                return "Overall";
        }
    }

    /// <summary>
    /// Residency label; GetResident returns the opposite value in the same three languages.
    /// </summary>
    internal static string GetNonResident(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ոչ ռեզիդենտ";

            case "ru-RU":
                return "Нерезидент";

            default:
                return "Non-Resident";
        }
    }

    /// <summary>
    /// Counterpart of GetNonResident; both follow the usual fallback to English for any unlisted
    /// language.
    /// </summary>
    internal static string GetResident(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ռեզիդենտ";

            case "ru-RU":
                return "Резидент";

            default:
                return "Resident";
        }
    }

    /// <summary>
    /// First of the road police payment fields. This account label differs from
    /// GetField_ReceiverAcc in every language, so the two must not be swapped on a fine-payment
    /// form.
    /// </summary>
    internal static string GetField_RoadPolicePayment_ReceiverAcc(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարման հաշվեհամար";

            case "ru-RU":
                return "Счет для оплаты";

            default:
                return "Account for Payment";
        }
    }

    /// <summary>
    /// Label for the outstanding amount on a police fine payment; English is simply "Debt".
    /// </summary>
    internal static string GetField_RoadPolicePayment_ViolationDebt(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պարտք";

            case "ru-RU":
                return "Задолженность";

            default:
                return "Debt";
        }
    }

    /// <summary>
    /// Label for the fine's details block within the road police payment fields.
    /// </summary>
    internal static string GetField_RoadPolicePayment_ViolationDetails(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տուգանքի մանրամասներ";

            case "ru-RU":
                return "Детали штрафа";

            default:
                return "Violation Details";
        }
    }

    /// <summary>
    /// The Armenian text is markedly longer than the Russian and English "Full Name" labels and
    /// contains a slash, so space given to this label should allow for the Armenian length.
    /// </summary>
    internal static string GetField_RoadPolicePayment_ViolationFullName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տուգանվածի անվանումը/ԱԱՀ";
            case "ru-RU":
                return "Полное имя";

            default:
                return "Full Name";
        }
    }

    /// <summary>
    /// Decree number label. The Armenian text is a full descriptive phrase while English is only
    /// "Decree No.", so lengths differ widely between languages.
    /// </summary>
    internal static string GetField_RoadPolicePayment_ViolationId(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ոստիկանության վարչական տուգանքի որոշման համար";
            case "ru-RU":
                return "Номер постановления";

            default:
                return "Decree No.";
        }
    }

    /// <summary>
    /// Document type names start here; each returns the display name of one kind of banking
    /// document, with English as the fallback.
    /// </summary>
    internal static string GetDocumentTypePassportPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում անձնագր. տվյալներով";

            case "ru-RU":
                return "Перевод по паспортным данным";

            default:
                return "Transfer via Passport Data";
        }
    }

    /// <summary>
    /// Name for a deposit top-up document. GetDocumentTypeAccountReplenishment gives the
    /// corresponding name for an account.
    /// </summary>
    internal static string GetDocumentTypeDepositAttraction(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավանդի համալրում";

            case "ru-RU":
                return "Пополнение депозита";

            default:
                return "Deposit Replenishment";
        }
    }

    /// <summary>
    /// Account opening request; GetDocumentTypeCloseAccountApplication is its closing counterpart.
    /// </summary>
    internal static string GetDocumentTypeOpenAccountApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաշվի բացման հայտ";

            case "ru-RU":
                return "Заявление на открытие счета";

            default:
                return "Account Opening Application";
        }
    }

    /// <summary>
    /// Closing counterpart of GetDocumentTypeOpenAccountApplication, with the same language
    /// handling.
    /// </summary>
    internal static string GetDocumentTypeCloseAccountApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաշվի փակման հայտ";

            case "ru-RU":
                return "Заявление на закрытии счета";

            default:
                return "Account Closing Application";
        }
    }

    /// <summary>
    /// Name for a transfer to the budget; it is distinct from the tax payment names further down.
    /// </summary>
    internal static string GetDocumentTypeBudgetaryPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Բյուջետային փոխանցում";

            case "ru-RU":
                return "Перевод в бюджет";

            default:
                return "Budgetary Transfer";
        }
    }

    /// <summary>
    /// For this type, the Armenian text uses an abbreviation, while the Russian and English texts
    /// name the organization in full Latin letters.
    /// </summary>
    internal static string GetDocumentTypeQuataVikApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դիմում ՀԾ-ին";

            case "ru-RU":
                return "Заявление для QuataVik";

            default:
                return "Application for QuataVik";
        }
    }

    /// <summary>
    /// Loan repayment made at a partner of the bank. Its text differs from
    /// GetDocumentTypeCreditRepayment, so the two types stay distinguishable in every language.
    /// </summary>
    internal static string GetDocumentTypeCreditRepaymentViaPartner(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկի մարում բանկի գործընկերոջ մոտ";

            case "ru-RU":
                return "Погашение кредита у партнера банка";

            default:
                return "Loan Repayment at Bank's Partner";
        }
    }

    /// <summary>
    /// Name for a cash withdrawal request; compare GetDocumentTypeCashOutByPhone for withdrawal by
    /// phone number.
    /// </summary>
    internal static string GetDocumentTypeCashWithdrawalApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կանխիկացման հայտ";

            case "ru-RU":
                return "Заявление на снятие наличных";

            default:
                return "Cash Withdrawal Application";
        }
    }

    /// <summary>
    /// Single service payment; GetDocumentTypeMultipleCommunal names the grouped variant.
    /// </summary>
    internal static string GetDocumentTypeCommunalPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ծառայությունների վճարում";

            case "ru-RU":
                return "Оплата услуг";

            default:
                return "Payment for Services";
        }
    }

    /// <summary>
    /// Transfer addressed by contact data. The parenthesized list of contact kinds is part of the
    /// literal in all three languages.
    /// </summary>
    internal static string GetDocumentTypeContactTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում կոնտ. տվյալներով (հեռ., էլ. փոստ)";

            case "ru-RU":
                return "Перевод по контактными данными (тел., эл. почта)";

            default:
                return "Transfer via Contact Data (phone, Email)";
        }
    }

    /// <summary>
    /// The payment system name appears unchanged in the Armenian, Russian and English strings; only
    /// the surrounding words are translated.
    /// </summary>
    internal static string GetDocumentTypeArCaP2PTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում ArCaPay համակարգով";

            case "ru-RU":
                return "Перевод через систему ArCaPay";

            default:
                return "Transfer via ArCaPay system";
        }
    }

    /// <summary>
    /// Returns the same text as GetDocumentTypeCreditRepaymentWithAttachedCard for every language,
    /// so a list showing both types shows identical names.
    /// </summary>
    internal static string GetDocumentTypeCreditRepayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկի մարում";

            case "ru-RU":
                return "Погашение кредита";

            default:
                return "Loan Repayment";
        }
    }

    /// <summary>
    /// Identical output to GetDocumentTypeCreditRepayment in all three languages; the card variant
    /// is not marked in the text.
    /// </summary>
    internal static string GetDocumentTypeCreditRepaymentWithAttachedCard(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկի մարում";

            case "ru-RU":
                return "Погашение кредита";

            default:
                return "Loan Repayment";
        }
    }

    /// <summary>
    /// Name for a currency exchange document.
    /// </summary>
    internal static string GetDocumentTypeCurrencyConversion(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Արտարժույթի փոխանակում";

            case "ru-RU":
                return "Обмен валюты";

            default:
                return "Currency Exchange";
        }
    }

    /// <summary>
    /// Name for a free-form, customized application.
    /// </summary>
    internal static string GetDocumentTypeCustomizedApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նկարագրվող հայտ";

            case "ru-RU":
                return "Описываемое заявление";

            default:
                return "Customized Application";
        }
    }

    /// <summary>
    /// International transfer name; GetDocumentTypeForeignPaymentRus names the variant that carries
    /// a ruble currency marker.
    /// </summary>
    internal static string GetDocumentTypeForeignPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Միջազգային փոխանցում";

            case "ru-RU":
                return "Международный перевод";

            default:
                return "International Transfer";
        }
    }

    /// <summary>
    /// Every language keeps the currency code "RUB" as written, so the code must survive any edit
    /// to these texts.
    /// </summary>
    internal static string GetDocumentTypeForeignPaymentRus(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "RUB-ով փոխանցում";

            case "ru-RU":
                return "Перевод RUB";

            default:
                return "Transfer in RUB";
        }
    }

    /// <summary>
    /// Transfer to an account; GetDocumentTypeCardTransfer names the transfer to a card.
    /// </summary>
    internal static string GetDocumentTypeLocalPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում հաշվին";

            case "ru-RU":
                return "Перевод на счет";

            default:
                return "Transfer to Account";
        }
    }

    /// <summary>
    /// Plain garbage collection payment name. GetDocumentTypeGarbageCollectionPayment carries an
    /// extra city and year qualifier.
    /// </summary>
    internal static string GetDocumentTypeGarbageCollectionTaxPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Աղբահանության վճարում";

            case "ru-RU":
                return "Оплата за сбор мусора";

            default:
                return "Garbage Collection Payment";
        }
    }

    /// <summary>
    /// Name for closing a goal account.
    /// </summary>
    internal static string GetDocumentTypeGoalAccountClose(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նպատակային հաշվի փակում";

            case "ru-RU":
                return "Закрытие целевого счета";

            default:
                return "Goal Account Closure";
        }
    }

    /// <summary>
    /// Grouped service payment, the multi-item counterpart of GetDocumentTypeCommunalPayment.
    /// </summary>
    internal static string GetDocumentTypeMultipleCommunal(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ծառայությունների խմբային վճարում";

            case "ru-RU":
                return "Групповая оплата услуг";

            default:
                return "Service Group Payment";
        }
    }

    /// <summary>
    /// Grouped transfer, the multi-item counterpart of the single transfer types above.
    /// </summary>
    internal static string GetDocumentTypeMultiplePayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Խմբային փոխանցում";

            case "ru-RU":
                return "Групповой перевод";

            default:
                return "Multiple Transfer";
        }
    }

    /// <summary>
    /// Name for a deposit opening request, alongside the account and card opening requests.
    /// </summary>
    internal static string GetDocumentTypeOpenDepositApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավանդի բացման հայտ";

            case "ru-RU":
                return "Заявление на открытие депозита";

            default:
                return "Deposit Opening Application";
        }
    }

    /// <summary>
    /// The Armenian text is identical to that of the get-loan application further down, while the
    /// Russian and English texts differ between the two.
    /// </summary>
    internal static string GetDocumentTypeOpenCreditApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկի ստացման հայտ";

            case "ru-RU":
                return "Заявка на кредит";

            default:
                return "Loan Application";
        }
    }

    /// <summary>
    /// Name for a digital card opening request; the gift-card variants appear further down.
    /// </summary>
    internal static string GetDocumentTypeOpenDigitalCardApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Թվային քարտի բացման հայտ";

            case "ru-RU":
                return "Заявление на открытие цифровой карты";

            default:
                return "Digital Card Opening Application";
        }
    }

    /// <summary>
    /// Name for a package of payments.
    /// </summary>
    internal static string GetDocumentTypePaymentsPackage(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարումների փաթեթ";

            case "ru-RU":
                return "Пакет платежей";

            default:
                return "Payments Package";
        }
    }

    /// <summary>
    /// Name for a cancellation request.
    /// </summary>
    internal static string GetDocumentTypeRequestCancel(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Չեղարկման հայտ";

            case "ru-RU":
                return "Заявка на отмену";

            default:
                return "Cancellation Request";
        }
    }

    /// <summary>
    /// Document type for the fine payments whose fields are labelled by the
    /// GetField_RoadPolicePayment_ methods above.
    /// </summary>
    internal static string GetDocumentTypeRoadPolicePayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ոստիկանության վարչական տուգանքի վճարում";

            case "ru-RU":
                return "Оплата административных штрафов полиции";

            default:
                return "Police Administrative Fine Payment";
        }
    }

    /// <summary>
    /// The switch expression has an arm only for "hy-AM". "ru-RU", null and every other value match
    /// the discard arm and get the English text.
    /// </summary>
    internal static string GetDocumentTypeSoldierPayment(string language)
    {
        return language switch
        {
            "hy-AM" => "Նվիրատվություն ԶԻՆԱՊԱՀ հիմնադրամին",
            _ => "Donation to ZINAPAH Foundation",
        };
    }

    /// <summary>
    /// This property tax name carries a city qualifier in parentheses.
    /// GetDocumentTypePropertyTaxPayment returns the unqualified name.
    /// </summary>
    internal static string GetDocumentTypeTaxPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Գույքահարկի վճարում (Երևան)";

            case "ru-RU":
                return "Оплата налога на имущество (Ереван)";

            default:
                return "Property Tax Payment (Yerevan)";
        }
    }

    /// <summary>
    /// Carries both a city and a year qualifier in every language, unlike
    /// GetDocumentTypeGarbageCollectionTaxPayment.
    /// </summary>
    internal static string GetDocumentTypeGarbageCollectionPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Աղբահանության վճարում (Երևան) մինչև 2024";

            case "ru-RU":
                return "Оплата вывоза мусора (Ереван) до 2024 года";

            default:
                return "Garbage Collection Payment (Yerevan) until 2024";
        }
    }

    /// <summary>
    /// Gift card opening request; the digital variant follows and differs only by the added digital
    /// qualifier.
    /// </summary>
    internal static string GetDocumentTypeAlronorGiftCardApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նվեր քարտի բացման հայտ";

            case "ru-RU":
                return "Заявление на открытие подарочной карты";

            default:
                return "Gift Card Opening Application";
        }
    }

    /// <summary>
    /// Digital variant of the gift card opening request.
    /// </summary>
    internal static string GetDocumentTypeAlronorDigitalGiftCardApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Թվային նվեր քարտի բացման հայտ";

            case "ru-RU":
                return "Заявление на открытие цифровой подарочной карты";

            default:
                return "Digital Gift Card Opening Application";
        }
    }

    /// <summary>
    /// Name for a bond purchase request.
    /// </summary>
    internal static string GetDocumentTypeAlronorGetBondApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պարտատոմսի գնման հայտ";

            case "ru-RU":
                return "Заявление на покупку облигации";

            default:
                return "Bond Purchasing Application";
        }
    }

    /// <summary>
    /// Unqualified property tax name. The vehicle and real-estate variants below each narrow it
    /// with an object qualifier.
    /// </summary>
    internal static string GetDocumentTypePropertyTaxPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Գույքահարկի վճարում";

            case "ru-RU":
                return "Оплата налога на имущество";

            default:
                return "Property Tax Payment";
        }
    }

    /// <summary>
    /// Vehicle variant of the property tax names.
    /// </summary>
    internal static string GetDocumentTypeVehicleTaxPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մեքենայի գույքահարկի վճարում";

            case "ru-RU":
                return "Оплата налога на транспортное средство";

            default:
                return "Vehicle Tax Payment";
        }
    }

    /// <summary>
    /// Real-estate variant of the property tax names.
    /// </summary>
    internal static string GetDocumentTypeRealEstateTaxPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անշարժ գույքի գույքահարկի վճարում";

            case "ru-RU":
                return "Оплата налога на недвижимость";

            default:
                return "Real Estate Tax Payment";
        }
    }

    /// <summary>
    /// Catch-all transfer name, with "(other)" or its translation in parentheses.
    /// </summary>
    internal static string GetOtherTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում (այլ)";

            case "ru-RU":
                return "Перевод (другое)";

            default:
                return "Transfer (other)";
        }
    }

    /// <summary>
    /// Localized account replenishment name; for "hy-AM" and "ru-RU" it returns the translated
    /// text.
    /// </summary>
    internal static string GetDocumentTypeAccountReplenishment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաշվի համալրում";

            case "ru-RU":
                return "Пополнение счета";

            default:
                return "Account Replenishment";
        }
    }

    /// <summary>
    /// The language argument is never read, so every caller gets "Account Replenishment". For
    /// example, "hy-AM" yields English here but Armenian from GetDocumentTypeAccountReplenishment.
    /// </summary>
    internal static string GetAccountReplenishment(string language)
    {
        return "Account Replenishment";
    }

    /// <summary>
    /// Transfer to a card, the counterpart of GetDocumentTypeLocalPayment.
    /// </summary>
    internal static string GetDocumentTypeCardTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում քարտին";

            case "ru-RU":
                return "Перевод на карту";

            default:
                return "Transfer to Card";
        }
    }

    /// <summary>
    /// Name for repaying another person's loan.
    /// </summary>
    internal static string GetDocumentTypeFriendCreditRepayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընկերոջ վարկի մարում";

            case "ru-RU":
                return "Погашение кредита друга";

            default:
                return "Friend's Loan Repayment";
        }
    }

    /// <summary>
    /// Cash withdrawal by phone number, separate from the withdrawal request named by
    /// GetDocumentTypeCashWithdrawalApplication.
    /// </summary>
    internal static string GetDocumentTypeCashOutByPhone(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կանխիկացում հեռախոսահամարով";

            case "ru-RU":
                return "Снятие наличных номером мобильного телефона";

            default:
                return "Cash Withdrawal By Phone Number";
        }
    }

    /// <summary>
    /// Each language uses its own abbreviation here; the three abbreviations are not
    /// interchangeable across languages.
    /// </summary>
    internal static string GetDocumentTypeCompulsoryEnforcementPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ՀԿԱԾ վճարում";

            case "ru-RU":
                return "СПИСА платеж";

            default:
                return "CES Payment";
        }
    }

    /// <summary>
    /// Like the method above, this name rests on abbreviations that differ per language, so editing
    /// one language does not carry over to the others.
    /// </summary>
    internal static string GetDocumentTypeASWAPayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ԱՊՊԱ պայմանագրի կնքում";

            case "ru-RU":
                return "Подписание договора ОСАГО";

            default:
                return "MTPL Contract Signing";
        }
    }

    /// <summary>
    /// Shares its Armenian text with GetDocumentTypeOpenCreditApplication, but English reads "Get
    /// loan application" instead of "Loan Application".
    /// </summary>
    internal static string GetDocumentTypeAlronorGetLoanApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկի ստացման հայտ";

            case "ru-RU":
                return "Заявление на получение кредита";

            default:
                return "Get loan application";
        }
    }

    /// <summary>
    /// Name for an online loan.
    /// </summary>
    internal static string GetDocumentTypeFentevexLoanApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Օնլայն վարկ";

            case "ru-RU":
                return "Онлайн кредит";

            default:
                return "Online loan";
        }
    }

    /// <summary>
    /// Name for a transfer made to repay a credit.
    /// </summary>
    internal static string GetAdvancedPaymentCreditRepayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Փոխանցում վարկի մարման համար";

            case "ru-RU":
                return "Перевод для выплаты кредита";

            default:
                return "Transfer for Credit Repayment";
        }
    }

    /// <summary>
    /// Name for an advanced transfer.
    /// </summary>
    internal static string GetDocumentTypeAdvancedTransfer(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընդլայնված փոխանցում";

            case "ru-RU":
                return "Расширенный перевод";

            default:
                return "Advanced Transfer";
        }
    }

    /// <summary>
    /// Rate-suggestion labels follow. State methods and Operation methods come in pairs: here "New"
    /// pairs with GetRateSuggestionOperationCreated, which returns different texts in all three
    /// languages.
    /// </summary>
    internal static string GetRateSuggestionStateNew(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նոր";

            case "ru-RU":
                return "Новый";

            default:
                return "New";
        }
    }

    /// <summary>
    /// Operation counterpart of GetRateSuggestionStateNew.
    /// </summary>
    internal static string GetRateSuggestionOperationCreated(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստեղծվել է";

            case "ru-RU":
                return "Созданный";

            default:
                return "Created";
        }
    }

    /// <summary>
    /// The state and operation for assignment differ in every language, with English "Under Review"
    /// here and "Assigned" in GetRateSuggestionOperationAssigned.
    /// </summary>
    internal static string GetRateSuggestionStateAssigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դիտարկվում է";

            case "ru-RU":
                return "На рассмотрении";

            default:
                return "Under Review";
        }
    }

    /// <summary>
    /// Operation counterpart of GetRateSuggestionStateAssigned.
    /// </summary>
    internal static string GetRateSuggestionOperationAssigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կցվել է";

            case "ru-RU":
                return "Назначенный";

            default:
                return "Assigned";
        }
    }

    /// <summary>
    /// The operation text "Suggested" pairs with the state text from GetRateSuggestionStateStarted;
    /// they differ in all three languages.
    /// </summary>
    internal static string GetRateSuggestionOperationStarted(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Առաջարկվել է";

            case "ru-RU":
                return "Предложенный";

            default:
                return "Suggested";
        }
    }

    /// <summary>
    /// State counterpart of GetRateSuggestionOperationStarted.
    /// </summary>
    internal static string GetRateSuggestionStateStarted(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սպասում է հաճախորդի արձագանքին";

            case "ru-RU":
                return "В ожидании ответа клиента";

            default:
                return "Waiting For Client Response";
        }
    }

    /// <summary>
    /// From here the state and operation pairs share their Russian and English texts and differ
    /// only in Armenian. Swapping one method for its partner therefore changes the output only for
    /// "hy-AM".
    /// </summary>
    internal static string GetRateSuggestionStateAcceptedByClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընդունված է";

            case "ru-RU":
                return "Принято";

            default:
                return "Accepted";
        }
    }

    /// <summary>
    /// Operation partner of GetRateSuggestionStateAcceptedByClient; only the Armenian string
    /// differs.
    /// </summary>
    internal static string GetRateSuggestionOperationAcceptedByClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընդունվել է";

            case "ru-RU":
                return "Принято";

            default:
                return "Accepted";
        }
    }

    /// <summary>
    /// State partner of GetRateSuggestionOperationSigned; "Signed" and the Russian text are shared.
    /// </summary>
    internal static string GetRateSuggestionStateSigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրված է";

            case "ru-RU":
                return "Подписано";

            default:
                return "Signed";
        }
    }

    /// <summary>
    /// Operation partner of GetRateSuggestionStateSigned.
    /// </summary>
    internal static string GetRateSuggestionOperationSigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրվել է";

            case "ru-RU":
                return "Подписано";

            default:
                return "Signed";
        }
    }

    /// <summary>
    /// State partner of GetRateSuggestionOperationConfirmedByBank; only the Armenian text differs
    /// between the two.
    /// </summary>
    internal static string GetRateSuggestionStateConfirmedByBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կատարված է";

            case "ru-RU":
                return "Исполнено";

            default:
                return "Confirmed";
        }
    }

    /// <summary>
    /// Operation partner of GetRateSuggestionStateConfirmedByBank.
    /// </summary>
    internal static string GetRateSuggestionOperationConfirmedByBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կատարվել է";

            case "ru-RU":
                return "Исполнено";

            default:
                return "Confirmed";
        }
    }

    /// <summary>
    /// State partner of GetRateSuggestionOperationRefusedByClient; English reads "Canceled" in
    /// both.
    /// </summary>
    internal static string GetRateSuggestionStateRefusedByClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Չեղարկված է";

            case "ru-RU":
                return "Отменено";

            default:
                return "Canceled";
        }
    }

    /// <summary>
    /// Operation partner of GetRateSuggestionStateRefusedByClient.
    /// </summary>
    internal static string GetRateSuggestionOperationRefusedByClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Չեղարկվել է";

            case "ru-RU":
                return "Отменено";

            default:
                return "Canceled";
        }
    }

    /// <summary>
    /// State partner of GetRateSuggestionOperationRefusedByOperator; English reads "Rejected" in
    /// both.
    /// </summary>
    internal static string GetRateSuggestionStateRefusedByOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժվել է";

            case "ru-RU":
                return "Отклонено";

            default:
                return "Rejected";
        }
    }

    /// <summary>
    /// Operation partner of GetRateSuggestionStateRefusedByOperator; only its Armenian text
    /// differs.
    /// </summary>
    internal static string GetRateSuggestionOperationRefusedByOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժված է";

            case "ru-RU":
                return "Отклонено";

            default:
                return "Rejected";
        }
    }

    /// <summary>
    /// State partner of GetRateSuggestionOperationRefusedByBank.
    /// </summary>
    internal static string GetRateSuggestionStateRefusedByBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժված է բանկի կողմից";

            case "ru-RU":
                return "Отклонено банком";

            default:
                return "Rejected By Bank";
        }
    }

    /// <summary>
    /// The Russian case keeps its return on the label line; this is layout only and behaves like
    /// the other cases.
    /// </summary>
    internal static string GetRateSuggestionOperationRefusedByBank(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժվել է բանկի կողմից";

            case "ru-RU": return "Отклонено банком";

            default:
                return "Rejected By Bank";
        }
    }

    /// <summary>
    /// Unlike the other pairs, this state and GetRateSuggestionOperationExpired return identical
    /// texts in all three languages.
    /// </summary>
    internal static string GetRateSuggestionStateExpired(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամկետանց է";

            case "ru-RU":
                return "Просроченный";

            default:
                return "Expired";
        }
    }

    /// <summary>
    /// Identical output to GetRateSuggestionStateExpired for every input.
    /// </summary>
    internal static string GetRateSuggestionOperationExpired(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամկետանց է";

            case "ru-RU":
                return "Просроченный";

            default:
                return "Expired";
        }
    }

    /// <summary>
    /// Group labels follow; each names a collection of rate suggestions rather than a single state.
    /// </summary>
    internal static string GetRateSuggestionStateGroupInProcess(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ընթացիկ";

            case "ru-RU":
                return "В процессе";

            default:
                return "In Process";
        }
    }

    /// <summary>
    /// Group label for suggestions awaiting signature.
    /// </summary>
    internal static string GetRateSuggestionStateGroupWaitingToBeSigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրման ենթակա";

            case "ru-RU":
                return "В ожидании подписи";

            default:
                return "Waiting To Be Signed";
        }
    }

    /// <summary>
    /// Group label for finished suggestions.
    /// </summary>
    internal static string GetRateSuggestionStateGroupCompleted(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավարտված";

            case "ru-RU":
                return "Завершенные";

            default:
                return "Completed";
        }
    }

    /// <summary>
    /// Group label for suggestions assigned to the current user;
    /// GetRateSuggestionStateGroupAssignedToAnotherOperator is the opposite group.
    /// </summary>
    internal static string GetRateSuggestionStateGroupAssigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կցված ինձ";

            case "ru-RU":
                return "Назначенные мне";

            default:
                return "Assigned To Me";
        }
    }

    /// <summary>
    /// The Armenian and English texts equal those of GetRateSuggestionStateNew, but the Russian
    /// text differs, so the two methods are not interchangeable for "ru-RU".
    /// </summary>
    internal static string GetRateSuggestionStateGroupNew(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նոր";

            case "ru-RU":
                return "Новые";

            default:
                return "New";
        }
    }

    /// <summary>
    /// Group label for suggestions assigned to someone other than the current user.
    /// </summary>
    internal static string GetRateSuggestionStateGroupAssignedToAnotherOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կցված է այլ օպերատորի";

            case "ru-RU":
                return "Назначено другому оператору";

            default:
                return "Assigned to another operator";
        }
    }

    /// <summary>
    /// Card-country label with all three languages; GetField_ReceiverCountryCode returns the same
    /// Russian and English texts but no Armenian one.
    /// </summary>
    internal static string GetField_CardTransfer_ReceiverCountryCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քարտի երկիր";
            case "ru-RU":
                return "Страна карты";
            default:
                return "Card Country";
        }
    }

    /// <summary>
    /// Only "ru-RU" has its own arm, so "hy-AM" falls to the discard arm and gets "Card Country",
    /// whereas GetField_CardTransfer_ReceiverCountryCode returns Armenian for the same input.
    /// </summary>
    internal static string GetField_ReceiverCountryCode(string language)
    {
        return language switch
        {
            "ru-RU" => "Страна карты",
            _ => "Card Country",
        };
    }

    /// <summary>
    /// Beneficiary card number label; GetField_ReceiverCardAccountNumber gives the account number
    /// label for the same beneficiary.
    /// </summary>
    internal static string GetField_ReceiverCardNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի քարտի N";

            case "ru-RU":
                return "Номер карты получателя";

            default:
                return "Beneficiary Card No.";
        }
    }

    /// <summary>
    /// Beneficiary account number label, paired with GetField_ReceiverCardNumber on card transfer
    /// forms.
    /// </summary>
    internal static string GetField_ReceiverCardAccountNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի հաշվի N";

            case "ru-RU":
                return "Номер счета получателя";

            default:
                return "Beneficiary Account No.";
        }
    }      
    
    /// <summary>
    /// Transaction number label; GetField_Number returns the same three strings.
    /// </summary>
    internal static string GetField_DocNum(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Գործարքի համար";

            case "ru-RU":
                return "Номер транзакции";

            default:
                return "Transaction Number";
        }
    }
    
    /// <summary>
    /// Identical output to GetField_DocNum for every input, so either name labels the transaction
    /// number the same way.
    /// </summary>
    internal static string GetField_Number(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Գործարքի համար";

            case "ru-RU":
                return "Номер транзакции";

            default:
                return "Transaction Number";
        }
    }
}
