/*
 * Turns raw values, enum members and short string codes into display text, mostly by picking a
 * property or a key from the shared Resources class. Value is the general entry point: it
 * dispatches on the runtime type of a boxed object and passes document states on to DocState.
 * DocType reads the current thread's UI culture and feeds DocTypeByLanguage, which splits a dotted
 * document type with GetDocumentGeneralType and GetDocumentSubType before choosing a key.
 * MerchantCategoryCode first classifies a numeric code through GetMerchantCategoryCodeEnum, and
 * GetDateFrom and GetDateTo compute the two ends of a reporting period from today. The class keeps
 * no state between calls, and most lookups answer an unmatched input with an empty string.
 */
using System;
using System.Linq;
using System.Threading;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OnlineBanking.Common.Alronor;
using QuataVik.OnlineBanking.Common.Resources;

namespace QuataVik.OnlineBanking.Common.Utility
{
    /// <summary>
    /// Provides the functionality for decoding value.
    /// </summary>
    public static class Decode
    {
        /// <summary>
        /// Decodes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isOperator">if set to <c>true</c> the data is decoded for operator, false for client.</param>
        /// <param name="format">Format of value.</param>
        /// <param name="model">The model.</param>
        /// <returns>Returns the decoded value.</returns>
        public static string Value(object value, bool isOperator, string format = null, object model = null)
        {
            // A null value short-circuits to an empty string, so callers can pass unset properties
            // directly. A boxed nullable with no value also arrives here as null, because boxing
            // an empty Nullable produces a null reference.
            if (value == null)
            {
                return string.Empty;
            }

            // A boxed decimal? that has a value unboxes as a plain decimal, so nullable amounts
            // are caught by this test as well as plain ones.
            if (value is decimal)
            {
                var decimalValue = (decimal)value;
                // An explicit format wins over the shared amount formatting. For example, format
                // N2 applied to 1234.5 goes through decimal.ToString, which uses the current
                // culture. A null or empty format skips this branch.
                if (!string.IsNullOrEmpty(format))
                {
                    return decimalValue.ToString(format);
                }

                // Without a format the amount goes to Format.Amount, so every unformatted decimal
                // shown through Value gets the same presentation as amounts formatted elsewhere
                // with that helper.
                return Format.Amount(decimalValue);
            }

            if (value is DateTime)
            {
                var dateValue = (DateTime)value;
                // A supplied format is handed to Format.Date rather than applied here with
                // DateTime.ToString, so date output still passes through that one helper.
                if (!string.IsNullOrEmpty(format))
                {
                    return Format.Date(dateValue, format);
                }

                // Dates with no format use the pattern dd/MM/yyyy, which has no time part, so any
                // time of day carried by the value is not shown.
                return Format.Date(dateValue, "dd/MM/yyyy");
            }

            // Booleans become the localized Yes or No resource text instead of the True or False
            // that ToString would give.
            if (value is bool)
            {
                var boolValue = (bool)value;
                if (!boolValue)
                {
                    return Resources.Resources.No;
                }

                return Resources.Resources.Yes;
            }

            // Document states need more context than the value alone, so they go through the
            // dedicated decoder rather than the generic fallback below.
            if (value is DocumentState)
            {
                var documentState = (DocumentState)value;
                // The model and the operator flag are forwarded, but includeInnerState keeps its
                // default of false. Text produced through Value therefore never carries a
                // parenthesised inner state.
                return DocState(documentState, model, isOperator);
            }

            // Everything else, including enums other than DocumentState, integers and strings,
            // uses its own ToString. An enum member therefore shows its identifier, not a
            // localized label, unless the caller decodes it with one of the dedicated methods
            // first.
            return value.ToString();
        }

        /// <summary>
        /// Decodes the field name.
        /// </summary>
        /// <param name="typeName">Name of the entiity type.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>The decoded result.</returns>
        public static string FieldName(string typeName, string fieldName)
        {
            // Builds the key as Field_, the type name, an underscore and the field name, so
            // typeName Payment with fieldName Amount looks up Field_Payment_Amount. Unlike the
            // Type overload, whatever Get returns is passed back as is, with no retry on a base
            // type.
            return Resources.Resources.Get("Field_" + typeName + "_" + fieldName);
        }

        /// <summary>
        /// Decodes the field name.
        /// </summary>
        /// <param name="entityType">Type of the entiity.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>The decoded result.</returns>
        public static string FieldName(Type entityType, string fieldName)
        {
            // The walk up the inheritance chain ends at object, where the key is only Field_ plus
            // the field name. This gives every field a shared last-resort key, such as
            // Field_Amount, after all type-specific keys have missed.
            if (entityType == typeof(object))
            {
                return Resources.Resources.Get("Field_" + fieldName);
            }

            // Suffixes are removed from the short type name, without namespace, so the key matches
            // however many wrapper classes share one entity name.
            var entityName = entityType.Name;
            // Suffixes are stripped in the array's order. Where is evaluated lazily and its lambda
            // captures entityName, so each test sees the name already shortened by earlier
            // matches. PaymentListItemDto loses Dto and then ListItem, giving Payment, and
            // AccountModelDto becomes AccountModel and then Account. A suffix that comes earlier
            // in the array but sits before a later one in the name is not reached: AccountDtoModel
            // only loses Model and stays AccountDto.
            foreach (var sufix in new[] { "Dto", "ListItem", "Extended", "Information", "Model", "Base" }.Where(sufix => entityName.EndsWith(sufix)))
            {
                // Cuts exactly the suffix length from the end, which is safe because the Where
                // test has just confirmed the name ends with that suffix.
                entityName = entityName.Substring(0, entityName.Length - sufix.Length);
            }

            // The lookup uses the shortened name, so PaymentDto, PaymentModel and Payment all
            // resolve to the same Field_Payment_Amount entry.
            var result = Resources.Resources.Get("Field_" + entityName + "_" + fieldName);

            // A null or empty resource retries with the base type, so a field declared on a parent
            // class picks up the parent's label. For example, OrderDto deriving from DocumentBase
            // tries Field_Order_Number, then Field_Document_Number, then Field_Number once the
            // walk reaches object and the check above ends the recursion.
            return string.IsNullOrEmpty(result) ? FieldName(entityType.BaseType, fieldName) : result;
        }

        /// <summary>
        /// Decodes the security provider type.
        /// </summary>
        /// <param name="type">Type value.</param>
        /// <param name="isUsingAppNames">if set to <c>true</c> returns the string resource with app for some provider.</param>
        /// <returns>Type of the security provider.</returns>
        public static string SecurityProviderType(string type, bool isUsingAppNames = true)
        {
            // Matching is exact and case-sensitive, and each listed code maps to a fixed resource
            // property. Any other code, including null or a lowercase spelling, yields the
            // SecurityProviderNone text. EMPTY is a distinct code with its own
            // SecurityProviderDeactivate text, not the fallback.
            switch (type)
            {
                case "DPGOX":
                    return Resources.Resources.SecurityProviderDigipassGoSeries;
                case "DP2XX":
                    return Resources.Resources.SecurityProviderDigipass250300Series;
                case "DPMOB":
                    return Resources.Resources.SecurityProviderDigipassMobile;
                case "MPSMS":
                    return Resources.Resources.SecurityProviderMobileSMS;
                case "GOOGL":
                    return Resources.Resources.SecurityProviderGoogleAuth;
                case "DIGIPASS":
                    return Resources.Resources.SecurityProviderDigipass;
                case "EMPTY":
                    return Resources.Resources.SecurityProviderDeactivate;
                default:
                    return Resources.Resources.SecurityProviderNone;
            }
        }

        /// <summary>
        /// Decodes the system type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>System type.</returns>
        public static string SystemType(SystemType type)
        {
            // Most members have a label of their own, while the thirteen members grouped below
            // share SystemTypeOther. Note that ASAccountant gets the SystemTypeAccountant label
            // while ASAccountantApplication falls into the shared group. Values outside the listed
            // members return an empty string.
            switch (type)
            {
                case Enums.SystemType.WebSite:
                    return Resources.Resources.SystemTypeWebSite;
                case Enums.SystemType.MobileSite:
                    return Resources.Resources.SystemTypeMobileSite;
                case Enums.SystemType.MobileApplication:
                    return Resources.Resources.SystemTypeMobileApplication;
                case Enums.SystemType.Web:
                    return Resources.Resources.SystemTypeWeb;
                case Enums.SystemType.ImportService:
                    return Resources.Resources.SystemTypeImportService;
                case Enums.SystemType.ASAccountant:
                    return Resources.Resources.SystemTypeAccountant;
                case Enums.SystemType.AdminWebSite:
                    return Resources.Resources.SystemTypeAdminWebSite;
                // These case labels fall through to a single return, so moving a member into or
                // out of the shared Other group only needs its case label moved.
                case Enums.SystemType.WebApiClientAdmin:
                case Enums.SystemType.WebApiClient:
                case Enums.SystemType.ASBank:
                case Enums.SystemType.ASEnterprise:
                case Enums.SystemType.ASHumanResourceManagement:
                case Enums.SystemType.ASAccountantApplication:
                case Enums.SystemType.ASBookkeeper:
                case Enums.SystemType.ASSalesManagement:
                case Enums.SystemType.ASOrderApplication:
                case Enums.SystemType.ASTrade:
                case Enums.SystemType.ASShop:
                case Enums.SystemType.ASMarketPlace:
                case Enums.SystemType.ASFinMobile:
                    return Resources.Resources.SystemTypeOther;
                // CorporateApiClient gets its own label even though the two WebApiClient members
                // above fall into the shared Other group.
                case Enums.SystemType.CorporateApiClient:
                    return Resources.Resources.SystemTypeCorporateApi;
                case Enums.SystemType.WorkerService:
                    return Resources.Resources.SystemTypeWorkerService;
                case Enums.SystemType.Android:
                    return Resources.Resources.SystemTypeAndroid;
                case Enums.SystemType.IOS:
                    return Resources.Resources.SystemTypeIOS;
                case Enums.SystemType.CreditPlatform:
                    return Resources.Resources.SystemTypeCreditPlatform;
                case Enums.SystemType.OwnApplication:
                    return Resources.Resources.SystemTypeCustomApplication;
                // All is a selectable member with a label of its own; an undefined cast value gets
                // empty text, not the All label.
                case Enums.SystemType.All:
                    return Resources.Resources.SystemTypeAll;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the document operation type.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <returns>Document operation type.</returns>
        public static string DocumentOperationType(DocumentOperationType operationType)
        {
            // Each operation member maps one-to-one to a resource. NotSet has a visible label of
            // its own, unlike the empty string returned for values outside the enum.
            switch (operationType)
            {
                case Enums.DocumentOperationType.NotSet:
                    return Resources.Resources.DocumentOperationNotSet;
                case Enums.DocumentOperationType.Created:
                    return Resources.Resources.DocumentOperationCreated;
                case Enums.DocumentOperationType.Edited:
                    return Resources.Resources.DocumentOperationEdited;
                case Enums.DocumentOperationType.Signed:
                    return Resources.Resources.DocumentOperationSigned;
                // FirstSign, SecondSign and ThirdSign each get their own label, separate from the
                // generic Signed operation above.
                case Enums.DocumentOperationType.FirstSign:
                    return Resources.Resources.DocumentOperationSignedByFirst;
                case Enums.DocumentOperationType.SecondSign:
                    return Resources.Resources.DocumentOperationSignedBySecond;
                case Enums.DocumentOperationType.ThirdSign:
                    return Resources.Resources.DocumentOperationSignedByThird;
                case Enums.DocumentOperationType.Sent:
                    return Resources.Resources.DocumentOperationSent;
                case Enums.DocumentOperationType.Confirmed:
                    return Resources.Resources.DocumentOperationConfirmed;
                case Enums.DocumentOperationType.Refused:
                    return Resources.Resources.DocumentOperationRefused;
                case Enums.DocumentOperationType.Canceled:
                    return Resources.Resources.DocumentOperationCanceled;
                case Enums.DocumentOperationType.SendToEdit:
                    return Resources.Resources.DocumentOperationSentToEdit;
                case Enums.DocumentOperationType.ConfirmedCommissionChange:
                    return Resources.Resources.DocumentOperationConfirmedCommissionChange;
                // The three signature queue outcomes, queued, failed and ignored, each have their
                // own text, separate from the signing steps above.
                case Enums.DocumentOperationType.SignatureQueued:
                    return Resources.Resources.DocumentOperationSignatureQueued;
                case Enums.DocumentOperationType.SignatureFailed:
                    return Resources.Resources.DocumentOperationSignatureFailed;
                case Enums.DocumentOperationType.SignatureIgnored:
                    return Resources.Resources.DocumentOperationSignatureIgnored;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the security provider refresh option.
        /// </summary>
        /// <param name="type">The security provider refresh option.</param>
        /// <returns>Type of the security provider refresh option.</returns>
        public static string SecurityProviderRefreshOption(SecurityProviderRefreshOption type)
        {
            // Only the two refresh options WithOtp and WithBiometric have labels; any other value
            // returns empty text.
            switch (type)
            {
                case Enums.SecurityProviderRefreshOption.WithOtp:
                    return Resources.Resources.SecurityProviderRefreshTypeWithOtp;
                case Enums.SecurityProviderRefreshOption.WithBiometric:
                    return Resources.Resources.SecurityProviderRefreshTypeWithBiometric;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the type of the residence.
        /// </summary>
        /// <param name="type">Residence type.</param>
        /// <returns>Residence type.</returns>
        public static string ResidenceTypes(ResidenceType type)
        {
            // Resident and NonResident map to their own resources; any other value, such as an
            // unset member, returns an empty string.
            switch (type)
            {
                case ResidenceType.Resident:
                    return Resources.Resources.Resident;
                case ResidenceType.NonResident:
                    return Resources.Resources.NonResident;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the client status.
        /// </summary>
        /// <param name="type">Client status.</param>
        /// <returns>Client status.</returns>
        public static string ClientStatus(ClientStatus type)
        {
            // NotSet is handled explicitly but returns the same empty string as the default
            // branch, so an unset status shows nothing instead of a placeholder. All has a label
            // of its own.
            switch (type)
            {
                case Enums.ClientStatus.NotSet:
                    return string.Empty;
                case Enums.ClientStatus.Legal:
                    return Resources.Resources.ClientStatusLegal;
                case Enums.ClientStatus.Natural:
                    return Resources.Resources.ClientStatusNatural;
                case Enums.ClientStatus.Entrepreneur:
                    return Resources.Resources.ClientStatusEntrepreneur;
                case Enums.ClientStatus.All:
                    return Resources.Resources.ClientStatusAll;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the type of the Recipient.
        /// </summary>
        /// <param name="type">Recipient type.</param>
        /// <returns>Client status.</returns>
        public static string RecipientLegalStatus(ReceiverLegalStatus type)
        {
            // A natural-person recipient reuses the ClientStatusNatural resource used by
            // ClientStatus, while a legal recipient has its own ReceiverLegalStatusLegal text.
            // NotSet and unknown values return empty.
            switch (type)
            {
                case ReceiverLegalStatus.NotSet:
                    return string.Empty;
                case ReceiverLegalStatus.Legal:
                    return Resources.Resources.ReceiverLegalStatusLegal;
                case ReceiverLegalStatus.Natural:
                    return Resources.Resources.ClientStatusNatural;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the type of the passport.
        /// </summary>
        /// <param name="type">The type of passport.</param>
        /// <returns>Passport type.</returns>
        public static string PassportTypes(PassportType type)
        {
            // The three passport kinds each select one resource; other values return an empty
            // string.
            switch (type)
            {
                case PassportType.RA:
                    return Resources.Resources.PassportRA;
                case PassportType.Foreign:
                    return Resources.Resources.PassportForeign;
                case PassportType.DeathCertificate:
                    return Resources.Resources.PassportDeathCertificate;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the type of the account.
        /// </summary>
        /// <param name="type">The type of account.</param>
        /// <returns>Account type.</returns>
        public static string AccountTypes(AccountType type)
        {
            // Settlement, Card and Other map to their own labels. Other is a real member with
            // visible text, while undefined values still return empty.
            switch (type)
            {
                case AccountType.Settlement:
                    return Resources.Resources.AccountTypeSettlement;
                case AccountType.Card:
                    return Resources.Resources.AccountTypeCard;
                case AccountType.Other:
                    return Resources.Resources.AccountTypeOther;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Cards the status.
        /// </summary>
        /// <param name="cardStatus">The task card status.</param>
        /// <returns>The decoded card status.</returns>
        public static string CardStatus(CardStatus cardStatus)
        {
            // Each of the four plain statuses has a label of its own. BlockedByUser uses the plain
            // CardStatusBlocked text, while BlockedByBank has a separate label.
            switch (cardStatus)
            {
                case Enums.CardStatus.Active:
                    return Resources.Resources.CardStatusActive;
                case Enums.CardStatus.BlockedByUser:
                    return Resources.Resources.CardStatusBlocked;
                case Enums.CardStatus.BlockedByBank:
                    return Resources.Resources.CardStatusBlockedByBank;
                case Enums.CardStatus.Expired:
                    return Resources.Resources.CardStatusExpired;
                // Both activation-pending states, with or without PIN, collapse into the single
                // CardStatusInactive label, so the text does not tell them apart.
                case Enums.CardStatus.MustBeActivatedWithPin:
                case Enums.CardStatus.MustBeActivatedWithoutPin:
                    return Resources.Resources.CardStatusInactive;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the type of the document.
        /// </summary>
        /// <param name="docType">Type of the document.</param>
        /// <param name="onlyArmenianOrEnglish">if set to <c>true</c> can be displayed only English or Armenian texts.</param>
        /// <returns>Decoded string of document type.</returns>
        public static string DocType(string docType, bool onlyArmenianOrEnglish = false)
        {
            // The culture name has the form hy-AM or ru-RU. When onlyArmenianOrEnglish is set,
            // every culture other than hy-AM is replaced by en-US, so ru-RU and en-GB both become
            // en-US. When the flag is false, the current name is passed unchanged.
            var language = Thread.CurrentThread.CurrentUICulture.Name;
            if (onlyArmenianOrEnglish && language != "hy-AM")
            {
                language = "en-US";
            }

            // Resolution is shared with DocTypeByLanguage but without a customization label, so
            // here a dotted subtype that is not one of the listed advanced local payments yields
            // an empty string.
            return DocTypeByLanguage(docType, language);
        }

        /// <summary>
        /// Taxes the policy type.
        /// </summary>
        /// <param name="type">Tax property type.</param>
        /// <param name="language">The language.</param>
        /// <returns>The decoded result.</returns>
        public static string TaxPropertyType(TaxPropertyType type, string language = null)
        {
            // The result starts empty, so unlisted property types return empty text. Each case
            // passes the language through to Resources.Get, including a null language when the
            // caller gives none.
            var result = string.Empty;
            switch (type)
            {
                case Enums.TaxPropertyType.GarbageCollection:
                    result = Resources.Resources.Get("TaxPropertyTypeGarbageCollection", language);
                    break;
                case Enums.TaxPropertyType.Land:
                    result = Resources.Resources.Get("TaxPropertyTypeLand", language);
                    break;
                case Enums.TaxPropertyType.Realty:
                    result = Resources.Resources.Get("TaxPropertyTypeRealty", language);
                    break;
                case Enums.TaxPropertyType.Transport:
                    result = Resources.Resources.Get("TaxPropertyTypeTransport", language);
                    break;
                case Enums.TaxPropertyType.WaterTransport:
                    result = Resources.Resources.Get("TaxPropertyTypeWaterTransport", language);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Decodes the type of the document by client language.
        /// </summary>
        /// <param name="docType">Type of the document.</param>
        /// <param name="language">The client language.</param>
        /// <param name="customizationName">The customization name.</param>
        /// <returns>Decoded string of document type.</returns>
        public static string DocTypeByLanguage(string docType, string language, LocalizableLabel customizationName = null)
        {
            // The result stays empty unless a branch below assigns it. Unknown codes and unmatched
            // subtypes therefore both end as an empty string rather than as an exception or null.
            var result = string.Empty;

            // A document type has the form General or General.Sub. For AL.ALSP the subtype is ALSP
            // and the general type is AL, while a plain PO has no subtype and takes the general
            // switch below.
            var docSpecificType = GetDocumentSubType(docType);
            if (!string.IsNullOrEmpty(docSpecificType))
            {
                // The three special cases apply only when the general type is AL and the subtype
                // is in Constants.AdvancedLocalPaymentTypes. A subtype in that set that is not one
                // of the three cases below leaves the result empty, and the customization label is
                // not used for it.
                if (GetDocumentGeneralType(docType) == "AL"
                    && Constants.AdvancedLocalPaymentTypes.Contains(docSpecificType))
                {
                    // ALSP, ALCP and ALGP each select a separate resource key, looked up in the
                    // requested language.
                    switch (docSpecificType)
                    {
                        case "ALSP":
                            result = Resources.Resources.Get("DocumentTypeSoldierPayment", language);
                            break;
                        case "ALCP":
                            result = Resources.Resources.Get("AdvancedPaymentCreditRepayment", language);
                            break;
                        case "ALGP":
                            result = Resources.Resources.Get("DocumentTypeAdvancedTransfer", language);
                            break;
                    }
                }
                else if (customizationName != null)
                {
                    // Any other subtype, such as PO.X, takes its text from the supplied label in
                    // the requested language. Without a label the result stays empty, because the
                    // general-type switch is never reached once a subtype exists.
                    result = customizationName.GetTextByLanguage(language);
                }
            }
            else
            {
                // Only reached when there is no subtype. Codes are compared exactly and
                // case-sensitively, so po or an unknown code returns empty.
                switch (GetDocumentGeneralType(docType))
                {
                    case "PP":
                        result = Resources.Resources.Get("DocumentTypePassportPayment", language);
                        break;
                    case "DA":
                        result = Resources.Resources.Get("DocumentTypeDepositAttraction", language);
                        break;
                    case "OA":
                        result = Resources.Resources.Get("DocumentTypeOpenAccountApplication", language);
                        break;
                    case "AC":
                        result = Resources.Resources.Get("DocumentTypeCloseAccountApplication", language);
                        break;
                    case "BP":
                        result = Resources.Resources.Get("DocumentTypeBudgetaryPayment", language);
                        break;
                    case "PO":
                        result = Resources.Resources.Get("DocumentTypeLocalPayment", language);
                        break;
                    case "GA":
                        result = Resources.Resources.Get("DocumentTypeGoalAccountClose", language);
                        break;
                    case "MP":
                        result = Resources.Resources.Get("DocumentTypeMultiplePayment", language);
                        break;
                    case "PF":
                        result = Resources.Resources.Get("DocumentTypeForeignPayment", language);
                        break;
                    case "PR":
                        result = Resources.Resources.Get("DocumentTypeForeignPaymentRus", language);
                        break;
                    case "CP":
                        result = Resources.Resources.Get("DocumentTypeCommunalPayment", language);
                        break;
                    case "CC":
                        result = Resources.Resources.Get("DocumentTypeCurrencyConversion", language);
                        break;
                    case "CR":
                        result = Resources.Resources.Get("DocumentTypeCreditRepayment", language);
                        break;
                    case "RA":
                        result = Resources.Resources.Get("DocumentTypeCreditRepaymentWithAttachedCard", language);
                        break;
                    case "RC":
                        result = Resources.Resources.Get("DocumentTypeRequestCancel", language);
                        break;
                    case "MC":
                        result = Resources.Resources.Get("DocumentTypeMultipleCommunal", language);
                        break;
                    case "OD":
                        result = Resources.Resources.Get("DocumentTypeOpenDepositApplication", language);
                        break;
                    case "OC":
                        result = Resources.Resources.Get("DocumentTypeOpenCreditApplication", language);
                        break;
                    case "DC":
                        result = Resources.Resources.Get("DocumentTypeOpenDigitalCardApplication", language);
                        break;
                    case "EL":
                        result = Resources.Resources.Get("DocumentTypeAlronorGetLoanApplication", language);
                        break;
                    case "EG":
                        result = Resources.Resources.Get("DocumentTypeAlronorGiftCardApplication", language);
                        break;
                    case "ED":
                        result = Resources.Resources.Get("DocumentTypeAlronorDigitalGiftCardApplication", language);
                        break;
                    case "EB":
                        result = Resources.Resources.Get("DocumentTypeAlronorGetBondApplication", language);
                        break;
                    case "EM":
                        // EM reuses the key chosen for EL, so both codes show the same label.
                        result = Resources.Resources.Get("DocumentTypeAlronorGetLoanApplication", language);
                        break;
                    case "AS":
                        result = Resources.Resources.Get("DocumentTypeQuataVikApplication", language);
                        break;
                    case "CW":
                        result = Resources.Resources.Get("DocumentTypeCashWithdrawalApplication", language);
                        break;
                    case "TP":
                        result = Resources.Resources.Get("DocumentTypeTaxPayment", language);
                        break;
                    case "GC":
                        result = Resources.Resources.Get("DocumentTypeGarbageCollectionPayment", language);
                        break;
                    case "PT":
                        result = Resources.Resources.Get("DocumentTypePropertyTaxPayment", language);
                        break;
                    case "VT":
                        result = Resources.Resources.Get("DocumentTypeVehicleTaxPayment", language);
                        break;
                    case "RT":
                        result = Resources.Resources.Get("DocumentTypeRealEstateTaxPayment", language);
                        break;
                    case "DP":
                        result = Resources.Resources.Get("DocumentTypePaymentsPackage", language);
                        break;
                    case "AP":
                        result = Resources.Resources.Get("DocumentTypeCreditRepaymentViaPartner", language);
                        break;
                    case "FC":
                        result = Resources.Resources.Get("DocumentTypeFriendCreditRepayment", language);
                        break;
                    case "RP":
                        result = Resources.Resources.Get("DocumentTypeRoadPolicePayment", language);
                        break;
                    case "CT":
                        result = Resources.Resources.Get("DocumentTypeContactTransfer", language);
                        break;
                    case "AR":
                        result = Resources.Resources.Get("DocumentTypeAccountReplenishment", language);
                        break;
                    case "TC":
                        result = Resources.Resources.Get("DocumentTypeCardTransfer", language);
                        break;
                    case "CM":
                        result = Resources.Resources.Get("DocumentTypeCashOutByPhone", language);
                        break;
                    case "CE":
                        result = Resources.Resources.Get("DocumentTypeCompulsoryEnforcementPayment", language);
                        break;
                    case "AW":
                        result = Resources.Resources.Get("DocumentTypeASWAPayment", language);
                        break;
                    case "CA":
                        result = Resources.Resources.Get("DocumentTypeCustomizedApplication", language);
                        break;
                    case "AL":
                        // A bare AL with no subtype is shown with the OtherTransfer resource; AL
                        // with a listed subtype never reaches this switch.
                        result = Resources.Resources.Get("OtherTransfer", language);
                        break;
                    case "AT":
                        result = Resources.Resources.Get("DocumentTypeArCaP2PTransfer", language);
                        break;
                    case "PB":
                        result = Resources.Resources.Get("DocumentTypePurchaseBondApplication", language);
                        break;
                    case "MO":
                        result = Resources.Resources.Get("DocumentTypeMemorialOrder", language);
                        break;
                    case "DR":
                        result = Resources.Resources.Get("DocumentTypeDepositPartialReductionApplication", language);
                        break;
                    case "DT":
                        result = Resources.Resources.Get("DocumentTypeDepositTerminationApplication", language);
                        break;
                    case "SF":
                        result = Resources.Resources.Get("DocumentTypeSignableFileDocument", language);
                        break;
                    case "AA":
                        result = Resources.Resources.Get("DocumentTypeFentevexLoanApplication", language);
                        break;
                    case "GP":
                        result = Resources.Resources.Get("DocumentTypeGarbageCollectionTaxPayment", language);
                        break;
                    case "CD":
                        result = Resources.Resources.Get("DocumentTypeCreditLineDisbursementApplication", language);
                        break;
                    case "QP":
                        result = Resources.Resources.Get("DocumentTypeQrPayment", language);
                        break;
                }
            }

            // Either one of the assigned texts or the initial empty string is returned, never
            // null, unless Resources.Get or the customization label supplies null itself.
            return result;
        }

        /// <summary>
        /// Gets the type of the document general.
        /// </summary>
        /// <param name="docType">Type of the document.</param>
        /// <returns>Document general type.</returns>
        public static string GetDocumentGeneralType(string docType)
        {
            // Returns the text before the first dot, or the whole string when there is no dot:
            // AL.ALSP gives AL, PO gives PO, and a.b.c gives a. Null, empty or whitespace-only
            // input returns null, which matches no case in DocTypeByLanguage.
            return string.IsNullOrWhiteSpace(docType) ? null : docType.Split('.')[0];
        }

        /// <summary>
        /// Gets the type of the document.
        /// </summary>
        /// <param name="docType">Type of the document.</param>
        /// <returns>Document general type.</returns>
        public static string GetDocumentSubType(string docType)
        {
            // Blank input returns null, as in GetDocumentGeneralType, so DocTypeByLanguage sees
            // neither part for it.
            if (string.IsNullOrWhiteSpace(docType))
            {
                return null;
            }

            var types = docType.Split('.');
            // Only the second segment is used, so a.b.c yields b and anything after it is ignored.
            // A trailing dot, as in PO., yields an empty string, which DocTypeByLanguage treats as
            // no subtype and so decodes through the general switch as PO.
            return types.Count() > 1 ? types[1] : null;
        }

        /// <summary>
        /// Decodes the name of the registration configuration field.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns>Registration field name.</returns>
        public static string RegistrationConfigurationField(string fieldName)
        {
            // The cases use nameof on resource properties, so the accepted field names are exactly
            // the identifiers RegistrationFieldAddress, RegistrationFieldPhoneNumber,
            // RegistrationFieldEmail and RegistrationFieldStatementDeliveryMethod, and renaming
            // those properties changes the expected strings. The text returned comes from other,
            // shorter resources such as Address, and unknown names give an empty string.
            switch (fieldName)
            {
                case nameof(Resources.Resources.RegistrationFieldAddress):
                    return Resources.Resources.Address;
                case nameof(Resources.Resources.RegistrationFieldPhoneNumber):
                    return Resources.Resources.PhoneNumber;
                case nameof(Resources.Resources.RegistrationFieldEmail):
                    return Resources.Resources.Email;
                case nameof(Resources.Resources.RegistrationFieldStatementDeliveryMethod):
                    return Resources.Resources.StatementDeliveryMethod;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the rate suggestion operation type.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <returns>Document operation type.</returns>
        public static string RateSuggestionOperationType(RateSuggestionOperationType operationType)
        {
            // Each operation maps to a resource of the matching name, except Suggested, which uses
            // RateSuggestionOperationStarted. Unlisted values return empty.
            switch (operationType)
            {
                case Enums.RateSuggestionOperationType.Created:
                    return Resources.Resources.RateSuggestionOperationCreated;
                case Enums.RateSuggestionOperationType.Assigned:
                    return Resources.Resources.RateSuggestionOperationAssigned;
                case Enums.RateSuggestionOperationType.Suggested:
                    return Resources.Resources.RateSuggestionOperationStarted;
                case Enums.RateSuggestionOperationType.AcceptedByClient:
                    return Resources.Resources.RateSuggestionOperationAcceptedByClient;
                case Enums.RateSuggestionOperationType.Signed:
                    return Resources.Resources.RateSuggestionOperationSigned;
                case Enums.RateSuggestionOperationType.ConfirmedByBank:
                    return Resources.Resources.RateSuggestionOperationConfirmedByBank;
                case Enums.RateSuggestionOperationType.RefusedByClient:
                    return Resources.Resources.RateSuggestionOperationRefusedByClient;
                case Enums.RateSuggestionOperationType.RefusedByOperator:
                    return Resources.Resources.RateSuggestionOperationRefusedByOperator;
                case Enums.RateSuggestionOperationType.RefusedByBank:
                    return Resources.Resources.RateSuggestionOperationRefusedByBank;
                case Enums.RateSuggestionOperationType.Expired:
                    return Resources.Resources.RateSuggestionOperationExpired;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the rate suggestion state.
        /// </summary>
        /// <param name="state">Decoded state.</param>
        /// <param name="isOperator">Indicates whether the value should be decoded for operator or client.</param>
        /// <returns>Rate suggestion state.</returns>
        public static string RateSuggestionState(RateSuggestionState state, bool isOperator)
        {
            // Every state has one label shared by operators and clients except RefusedByBank,
            // which depends on the audience.
            switch (state)
            {
                case Enums.RateSuggestionState.New:
                    return Resources.Resources.RateSuggestionStateNew;
                case Enums.RateSuggestionState.Assigned:
                    return Resources.Resources.RateSuggestionStateAssigned;
                case Enums.RateSuggestionState.Started:
                    return Resources.Resources.RateSuggestionStateStarted;
                case Enums.RateSuggestionState.AcceptedByClient:
                    return Resources.Resources.RateSuggestionStateAcceptedByClient;
                case Enums.RateSuggestionState.Signed:
                    return Resources.Resources.RateSuggestionStateSigned;
                case Enums.RateSuggestionState.ConfirmedByBank:
                    return Resources.Resources.RateSuggestionStateConfirmedByBank;
                case Enums.RateSuggestionState.RefusedByClient:
                    return Resources.Resources.RateSuggestionStateRefusedByClient;
                case Enums.RateSuggestionState.RefusedByOperator:
                    return Resources.Resources.RateSuggestionStateRefusedByOperator;
                case Enums.RateSuggestionState.RefusedByBank:
                    // Operators see the bank-refusal text, while a client looking at the same
                    // RefusedByBank state is shown the RefusedByOperator text.
                    return isOperator ? Resources.Resources.RateSuggestionStateRefusedByBank : Resources.Resources.RateSuggestionStateRefusedByOperator;
                case Enums.RateSuggestionState.Expired:
                    return Resources.Resources.RateSuggestionStateExpired;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the rate suggestion state group.
        /// </summary>
        /// <param name="state">State to decode</param>
        /// <returns>Decoded state</returns>
        public static string RateSuggestionStateGroup(RateSuggestionStateGroup state)
        {
            // The six groups each map to one resource; any other value, including an undefined
            // cast number, returns an empty string.
            switch (state)
            {
                case Enums.RateSuggestionStateGroup.New:
                    return Resources.Resources.RateSuggestionStateGroupNew;
                case Enums.RateSuggestionStateGroup.Assigned:
                    return Resources.Resources.RateSuggestionStateGroupAssigned;
                case Enums.RateSuggestionStateGroup.InProcess:
                    return Resources.Resources.RateSuggestionStateGroupInProcess;
                case Enums.RateSuggestionStateGroup.WaitingToBeSigned:
                    return Resources.Resources.RateSuggestionStateGroupWaitingToBeSigned;
                case Enums.RateSuggestionStateGroup.Completed:
                    return Resources.Resources.RateSuggestionStateGroupCompleted;
                case Enums.RateSuggestionStateGroup.AssignedToAnotherOperator:
                    return Resources.Resources.RateSuggestionStateGroupAssignedToAnotherOperator;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Registrations the type.
        /// </summary>
        /// <param name="type">The registration type.</param>
        /// <returns>The decoded value for registration type.</returns>
        public static string RegistrationType(RegistrationType type)
        {
            // Only NewClient and ExistingClient have labels; other values return empty text.
            switch (type)
            {
                case Enums.RegistrationType.NewClient:
                    return Resources.Resources.RegistrationTypeNewClient;
                case Enums.RegistrationType.ExistingClient:
                    return Resources.Resources.RegistrationTypeExistingClient;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the first date with selected item.
        /// </summary>
        /// <param name="timePeriod">The time to calculate.</param>
        /// <returns>The first date relation from the period.</returns>
        public static DateTime GetDateTo(Period timePeriod)
        {
            // This is the end of the range, paired with GetDateFrom. It starts at today, so every
            // period not listed below, such as Today, Last7Days or CurrentYear, ends on the
            // current date. DateTime.Today carries no time of day.
            DateTime result = DateTime.Today;

            switch (timePeriod)
            {
                case Period.Yesterday:
                    // Yesterday is a single-day range: this end matches the start that GetDateFrom
                    // computes for the same period.
                    result = DateTime.Today.AddDays(-1);
                    break;
                case Period.PreviousMonth:
                    // Subtracting the day number steps back to the last day of the previous month.
                    // On day 15, AddDays(-15) lands on the final day of the month before, whatever
                    // that month's length.
                    result = DateTime.Today.AddDays(-DateTime.Today.Day);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the last date with selected item.
        /// </summary>
        /// <param name="timePeriod">The time to calculate.</param>
        /// <returns>The last date relation from the period.</returns>
        public static DateTime GetDateFrom(Period timePeriod)
        {
            // This is the start of the range that GetDateTo closes. Periods not listed below start
            // at the current date.
            DateTime result = DateTime.Today;

            switch (timePeriod)
            {
                case Period.Today:
                    result = DateTime.Today;
                    break;
                case Period.Yesterday:
                    result = DateTime.Today.AddDays(-1);
                    break;
                case Period.Last3Days:
                    // Counts include today, so Last3Days starts two days back, covering today,
                    // yesterday and the day before. Last7Days and Last31Days follow the same rule,
                    // going back six and thirty days.
                    result = DateTime.Today.AddDays(-2);
                    break;
                case Period.Last7Days:
                    result = DateTime.Today.AddDays(-6);
                    break;
                case Period.Last31Days:
                    result = DateTime.Today.AddDays(-30);
                    break;
                case Period.Last3Months:
                    // AddMonths keeps the day number but clamps it to the target month's length,
                    // so day 31 moved three months back into a 30-day month becomes day 30.
                    result = DateTime.Today.AddMonths(-3);
                    break;
                case Period.CurrentMonth:
                    // Subtracting one less than the day number gives day 1 of the current month:
                    // on day 15 the call is AddDays(-14).
                    result = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    break;
                case Period.PreviousMonth:
                    // The move to day 1 comes before AddMonths, so the month step never needs
                    // clamping and always lands on the first day of the previous month. GetDateTo
                    // supplies that month's last day.
                    result = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1);
                    break;
                case Period.CurrentYear:
                    // Starting from day 1 of the current month, AddMonths(1 - Month) goes back to
                    // January. In month 7 that is AddMonths(-6), which gives the first day of
                    // January of the current year.
                    result = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1 - DateTime.Today.Month);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the type of the credit receive method.
        /// </summary>
        /// <param name="method">The credit receive method.</param>
        /// <returns>The decoded value for receive method.</returns>
        public static string CreditReceiveMethod(CreditReceiveMethod method)
        {
            // The four receive methods map to their own labels; any other value returns an empty
            // string.
            switch (method)
            {
                case Enums.CreditReceiveMethod.Cash:
                    return Resources.Resources.CreditReceiveMethodCash;
                case Enums.CreditReceiveMethod.WithCard:
                    return Resources.Resources.CreditReceiveMethodWithCard;
                case Enums.CreditReceiveMethod.WithAccount:
                    return Resources.Resources.CreditReceiveMethodWithAccount;
                case Enums.CreditReceiveMethod.WithAttachedCard:
                    return Resources.Resources.CreditReceiveMethodWithAttachedCard;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the card type global names.
        /// </summary>
        /// <param name="type">The card type global.</param>
        /// <returns>The name of cart type global.</returns>
        public static string CardTypeGlobal(CardTypeGlobal type)
        {
            // Unknown explicitly returns empty, the same as values outside the enum. Each named
            // card network maps to its own name resource.
            switch (type)
            {
                case Enums.CardTypeGlobal.Unknown:
                    return string.Empty;
                case Enums.CardTypeGlobal.Visa:
                    return Resources.Resources.CardTypeVisa;
                case Enums.CardTypeGlobal.MasterCard:
                    return Resources.Resources.CardTypeMasterCard;
                case Enums.CardTypeGlobal.ArCa:
                    return Resources.Resources.CardTypeArCa;
                case Enums.CardTypeGlobal.Amex:
                    return Resources.Resources.CardTypeAmex;
                case Enums.CardTypeGlobal.DinersClub:
                    return Resources.Resources.CardTypeDinersClub;
                case Enums.CardTypeGlobal.UnionPay:
                    return Resources.Resources.CardTypeUnionPay;
                case Enums.CardTypeGlobal.Jcb:
                    return Resources.Resources.CardTypeJcb;
                case Enums.CardTypeGlobal.DiscoverCard:
                    return Resources.Resources.CardTypeDiscoverCard;
                case Enums.CardTypeGlobal.Maestro:
                    return Resources.Resources.CardTypeMaestro;
                case Enums.CardTypeGlobal.Mir:
                    return Resources.Resources.CardTypeMir;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the identification document type name.
        /// </summary>
        /// <param name="type">The identification document type code.</param>
        /// <returns>The name of an identification document type.</returns>
        public static string IdentificationDocumentType(string type)
        {
            // Codes are two-character strings compared exactly, so 1 without its leading zero, or
            // 01 padded with spaces, does not match and returns empty. Only 01 through 16 are
            // recognized.
            switch (type)
            {
                case "01":
                    return Resources.Resources.IdentificationDocumentTypeRANonBiometricPassport;
                case "02":
                    return Resources.Resources.IdentificationDocumentTypeMilitaryCard;
                case "03":
                    return Resources.Resources.IdentificationDocumentTypeTemporaryIdentityDocument;
                case "04":
                    return Resources.Resources.IdentificationDocumentTypeBirthCertificate;
                case "05":
                    return Resources.Resources.IdentificationDocumentTypeRefugeeCertificate;
                case "06":
                    return Resources.Resources.IdentificationDocumentTypeTravelDocument;
                case "07":
                    return Resources.Resources.IdentificationDocumentTypeForeignPassport;
                case "08":
                    return Resources.Resources.IdentificationDocumentTypeInternationallyRecognizedIdentityDocuments;
                case "09":
                    return Resources.Resources.IdentificationDocumentTypeRASpecialPassport;
                case "10":
                    return Resources.Resources.IdentificationDocumentTypeResidenceCard;
                case "11":
                    return Resources.Resources.IdentificationDocumentTypeOther;
                case "12":
                    return Resources.Resources.IdentificationDocumentTypeRAIDCard;
                case "13":
                    return Resources.Resources.IdentificationDocumentTypeRABiometricPassport;
                case "14":
                    return Resources.Resources.IdentificationDocumentTypeRAReturnCertificate;
                case "15":
                    return Resources.Resources.IdentificationDocumentTypeTemporaryResidenceCard;
                case "16":
                    return Resources.Resources.IdentificationDocumentTypeTemporaryAsylumCertificate;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the transaction direction string.
        /// </summary>
        /// <param name="transactionDirection">The transaction direction value.</param>
        /// <returns>Decoded transaction direction.</returns>
        public static string TransactionDirection(TransactionDirection transactionDirection)
        {
            // Only Credit is tested, so Debit and any other value, including an undefined cast
            // number, are shown as debit.
            return transactionDirection == Enums.TransactionDirection.Credit
                ? Resources.Resources.TransactionDirection_Credit
                : Resources.Resources.TransactionDirection_Debit;
        }

        /// <summary>
        /// Gets the wire transaction charge types.
        /// </summary>
        /// <param name="chargeType">The charge type.</param>
        /// <param name="bankDisplayName">The title of the bank.</param>
        /// <returns>The charge type.</returns>
        public static string ChargeTypes(string chargeType, string bankDisplayName)
        {
            // The result starts empty. Codes must match exactly in upper case, so an unknown,
            // lowercase or null code leaves it empty.
            var result = string.Empty;
            switch (chargeType)
            {
                case "OUR":
                    // Only OUR is formatted: bankDisplayName is passed as argument 0 to
                    // string.Format over ChargesOUR, while the other three codes ignore it.
                    result = string.Format(Resources.Resources.ChargesOUR, bankDisplayName);
                    break;
                case "BEN":
                    result = Resources.Resources.ChargesBEN;
                    break;
                case "SHA":
                    result = Resources.Resources.ChargesSHA;
                    break;
                case "OURG":
                    result = Resources.Resources.ChargesOURG;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets payer option.
        /// </summary>
        /// <param name="payerOption">The option.</param>
        /// <returns>Returns decoded payer option.</returns>
        public static string PayerOptions(string payerOption)
        {
            // The result starts empty, so any code not handled below returns an empty string.
            var result = string.Empty;
            switch (payerOption)
            {
                // An empty string is a real option with its own default label. Null does not match
                // this case and, like any other unknown code, returns empty.
                case "":
                    result = Resources.Resources.Field_DefaultOption;
                    break;
                case "F":
                    result = Resources.Resources.Field_OptionF;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the wire transaction name and address codes and names.
        /// </summary>
        /// <param name="nameAndAddressCode">The item 50 name and address code.</param>
        /// <returns>The name and address code.</returns>
        public static string NameAndAddressCodes(string nameAndAddressCode)
        {
            // Codes 1 through 8 select a label; any other code leaves the label part empty but is
            // still echoed below.
            var result = string.Empty;
            switch (nameAndAddressCode)
            {
                case "1":
                    result = Resources.Resources.NameAndAddressCodesName;
                    break;
                case "2":
                    result = Resources.Resources.NameAndAddressCodesAddress;
                    break;
                case "3":
                    result = Resources.Resources.NameAndAddressCodesCountryTown;
                    break;
                case "4":
                    result = Resources.Resources.NameAndAddressCodesBirthDate;
                    break;
                case "5":
                    result = Resources.Resources.NameAndAddressCodesBirthPlace;
                    break;
                case "6":
                    result = Resources.Resources.NameAndAddressCodesCustomerIdentificationNumber;
                    break;
                case "7":
                    result = Resources.Resources.NameAndAddressCodesNationalIdentityNumber;
                    break;
                case "8":
                    result = Resources.Resources.NameAndAddressCodesAdditionalInformation;
                    break;
            }

            // The code is always echoed in parentheses before the label. So 3 gives (3) followed
            // by the country and town text, an unknown 9 gives (9) with a trailing space and no
            // label, and null gives empty parentheses.
            return string.Format("({0}) {1}", nameAndAddressCode, result);
        }

        /// <summary>
        /// Decodes the alronor mobile credit type.
        /// </summary>
        /// <param name="creditType">The credit Type.</param>
        /// <returns>The decoded result.</returns>
        public static string AlronorMobileCreditType(AlronorMobileLoanType creditType)
        {
            // The two loan types Action and Overdraft have labels; other values return empty.
            switch (creditType)
            {
                case AlronorMobileLoanType.Action:
                    return Resources.Resources.AlronorMobileLoanType_Action;
                case AlronorMobileLoanType.Overdraft:
                    return Resources.Resources.AlronorMobileLoanType_Overdraft;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes user Push authentication status.
        /// </summary>
        /// <param name="pushStatus">Push status.</param>
        /// <returns>Decoded status.</returns>
        public static string PushAuthenticationStatus(DevicePushAuthenticationStatus pushStatus)
        {
            // The four push states each map to one label; values outside the enum return an empty
            // string.
            switch (pushStatus)
            {
                case DevicePushAuthenticationStatus.IsEnabled:
                    return Resources.Resources.PushStatusIsEnabled;
                case DevicePushAuthenticationStatus.IsDisabled:
                    return Resources.Resources.PushStatusIsDisabled;
                case DevicePushAuthenticationStatus.IsInactive:
                    return Resources.Resources.PushStatusIsInactive;
                case DevicePushAuthenticationStatus.IsTurnedOff:
                    return Resources.Resources.PushStatusIsTurnedOff;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Accounts the transaction operation type.
        /// </summary>
        /// <param name="transactionType">Type of the transaction.</param>
        /// <returns>The decoded value.</returns>
        public static string AccountTransactionOperationType(string transactionType)
        {
            // Transaction codes are three upper-case letters matched exactly, and unknown codes
            // return empty. Apart from CEX, which is the currency exchange itself, the codes
            // ending in X select the exchange variant of a base label: FEX for FEE, PEX for PEN,
            // PRX for PER and OVX for OVD.
            switch (transactionType)
            {
                case "TRF":
                    return Resources.Resources.AccountTransactionTypeTransfer;
                case "MSC":
                    return Resources.Resources.AccountTransactionTypeMiscellaneous;
                case "QIT":
                    return Resources.Resources.AccountTransactionTypeRepayment;
                case "RVL":
                    return Resources.Resources.AccountTransactionTypeRevaluation;
                case "PRC":
                    return Resources.Resources.AccountTransactionTypeInterestCalculation;
                case "INT":
                    return Resources.Resources.AccountTransactionTypeInterestCapitalization;
                case "CEX":
                    return Resources.Resources.AccountTransactionTypeCurrencyExchange;
                case "RST":
                    return Resources.Resources.AccountTransactionTypeProvision;
                case "FEE":
                    return Resources.Resources.AccountTransactionTypeCommission;
                case "FEX":
                    return Resources.Resources.AccountTransactionTypeCommissionWithCurrencyExchange;
                case "PEN":
                    return Resources.Resources.AccountTransactionTypePenalty;
                case "PEX":
                    return Resources.Resources.AccountTransactionTypePenaltyWithCurrencyExchange;
                case "PER":
                    return Resources.Resources.AccountTransactionTypeInterest;
                case "PRX":
                    return Resources.Resources.AccountTransactionTypeInterestWithCurrencyExchange;
                case "OVD":
                    return Resources.Resources.AccountTransactionTypeOverdraftRepayment;
                case "OVO":
                    return Resources.Resources.AccountTransactionTypeOverdraftRepaymentWithOtherAccount;
                case "OVX":
                    return Resources.Resources.AccountTransactionTypeOverdraftRepaymentWithCurrencyExchange;
                case "ADJ":
                    return Resources.Resources.AccountTransactionTypeBalanceAdjustment;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes open credit file type.
        /// </summary>
        /// <param name="type">OpenCreditFileType.</param>
        /// <returns>Decoded status.</returns>
        public static string OpenCreditFileType(OpenCreditFileType type)
        {
            // Contract, Arbitrage and IndividualSheet map to their own labels; anything else
            // returns an empty string.
            switch (type)
            {
                case Enums.OpenCreditFileType.Contract:
                    return Resources.Resources.OpenCreditFileTypeContract;
                case Enums.OpenCreditFileType.Arbitrage:
                    return Resources.Resources.OpenCreditFileTypeArbitrage;
                case Enums.OpenCreditFileType.IndividualSheet:
                    return Resources.Resources.OpenCreditFileTypeIndividualSheet;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets serviceFeeRate divisor category description.
        /// </summary>
        /// <param name="category">The category to calculate divisor category description.</param>
        /// <param name="serviceFeeRate">The rate to calculate. </param>
        /// <returns>The divisor category description.</returns>
        public static string ServiceFeeRateDivisorCategoryDescription(ServiceFeeRateDivisorCategory category, decimal? serviceFeeRate = null)
        {
            // A missing or zero rate suppresses the description for every category. Only a
            // non-zero rate, positive or negative, reaches the switch.
            if (serviceFeeRate.HasValue && serviceFeeRate.Value != 0)
            {
                switch (category)
                {
                    case ServiceFeeRateDivisorCategory.Daily:
                        // Keys are passed to Resources.Get with no language argument, unlike
                        // TaxPropertyType and DocTypeByLanguage, which pass one through.
                        return Resources.Resources.Get("ServiceFeeRateDivisorCategoryDescription_Daily");
                    case ServiceFeeRateDivisorCategory.Weekly:
                        return Resources.Resources.Get("ServiceFeeRateDivisorCategoryDescription_Weekly");
                    case ServiceFeeRateDivisorCategory.Monthly:
                        return Resources.Resources.Get("ServiceFeeRateDivisorCategoryDescription_Monthly");
                    case ServiceFeeRateDivisorCategory.Yearly:
                        return Resources.Resources.Get("ServiceFeeRateDivisorCategoryDescription_Yearly");
                    default:
                        return string.Empty;
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Decodes the repayment types.
        /// </summary>
        /// <param name="type">The repayment type.</param>
        /// <returns>Repayment type.</returns>
        public static string RepaymentTypes(RepaymentType type)
        {
            // ScheduledPayment and PrincipalPrepayment map to loan resources whose names differ
            // from the enum members; other values return empty.
            switch (type)
            {
                case RepaymentType.ScheduledPayment:
                    return Resources.Resources.LoanScheduledPayment;
                case RepaymentType.PrincipalPrepayment:
                    return Resources.Resources.PrepaymentOfPrincipal;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the bond issuance types.
        /// </summary>
        /// <param name="type">The bond Issuance type.</param>
        /// <returns>Bond issuance type.</returns>
        public static string BondIssuanceType(BondIssuanceType type)
        {
            // There is no default branch. Anything other than the two issuance types falls out of
            // the switch to the empty string returned after it.
            switch (type)
            {
                case Enums.BondIssuanceType.NonInterestBearing:
                    return Resources.Resources.BondIssuanceTypeNonInterestBearing;
                case Enums.BondIssuanceType.InterestBearing:
                    return Resources.Resources.BondIssuanceTypeInterestBearing;
            }

            return string.Empty;
        }

        /// <summary>
        /// Decodes statement sending types.
        /// </summary>
        /// <param name="type">Statement sending type.</param>
        /// <returns>The decoded statement sending type.</returns>
        public static string StatementSendingType(StatementSendingType type)
        {
            // Email reuses the general Email resource that RegistrationConfigurationField also
            // returns, so both show identical text.
            switch (type)
            {
                case Enums.StatementSendingType.Email:
                    return Resources.Resources.Email;
                case Enums.StatementSendingType.Mail:
                    return Resources.Resources.Mail;
                case Enums.StatementSendingType.Manually:
                    return Resources.Resources.Manually;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes property tax owner legal statuses.
        /// </summary>
        /// <param name="type">The owner type.</param>
        /// <returns>The decoded value.</returns>
        public static string PropertyTaxOwnerLegalStatuses(string type)
        {
            // Owner statuses arrive as the lowercase strings physical and legal and map to the
            // client-status labels. Matching is case-sensitive, so Legal or PHYSICAL returns
            // empty.
            switch (type)
            {
                case "physical":
                    return Resources.Resources.ClientStatusNatural;
                case "legal":
                    return Resources.Resources.ClientStatusLegal;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes property types..
        /// </summary>
        /// <param name="type">The property type.</param>
        /// <returns>The decoded value.</returns>
        public static string PropertyTypes(string type)
        {
            // real_estate and vehicles read the TaxPropertyTypeRealty and TaxPropertyTypeTransport
            // properties, the same resource names that TaxPropertyType requests by key. Other
            // strings return empty.
            switch (type)
            {
                case "real_estate":
                    return Resources.Resources.TaxPropertyTypeRealty;
                case "vehicles":
                    return Resources.Resources.TaxPropertyTypeTransport;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Propertyies the tax debt period type.
        /// </summary>
        /// <param name="period">The debt period.</param>
        /// <returns>The decoded value.</returns>
        public static string PropertyTaxDebtPeriodType(string period)
        {
            // The debt period strings until_now and annual map to the current-month and
            // current-year texts; other strings, including null, return empty.
            switch (period)
            {
                case "until_now":
                    return Resources.Resources.PropertyTaxDebtPeriodIncludingCurrentMonth;
                case "annual":
                    return Resources.Resources.PropertyTaxDebtPeriodIncludingCurrentYear;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the advanced payment method.
        /// </summary>
        /// <param name="paymentMethod">The payment method.</param>
        /// <returns>The decoded value.</returns>
        public static string AdvancedPaymentMethods(AdvancedPaymentMethod paymentMethod)
        {
            // ToAccount and NoAccount have labels; any other value returns an empty string.
            switch (paymentMethod)
            {
                case AdvancedPaymentMethod.ToAccount:
                    return Resources.Resources.AdvancedPaymentMethodToAccount;
                case AdvancedPaymentMethod.NoAccount:
                    return Resources.Resources.AdvancedPaymentMethodNoAccount;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Propertyies the loan payment types.
        /// </summary>
        /// <param name="paymentType">The payment type.</param>
        /// <returns>The decoded value.</returns>
        public static string AdvancedLoanPaymentTypes(string paymentType)
        {
            // The single upper-case letters F, L, P and M each select a credit-payment part, with
            // M as the combined label. Any other letter, including a lowercase one, returns empty.
            switch (paymentType)
            {
                case "F":
                    return Resources.Resources.AdvancedPaymentCreditPaymentPenalty;
                case "L":
                    return Resources.Resources.AdvancedPaymentCreditPaymentPrincipal;
                case "P":
                    return Resources.Resources.AdvancedPaymentCreditPaymentInterest;
                case "M":
                    return Resources.Resources.AdvancedPaymentCreditPaymentCombined;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes payment publicity types.
        /// </summary>
        /// <param name="publicityType">The ppublicity type.</param>
        /// <returns>Decoded result.</returns>
        public static string PaymentPublicityTypes(string publicityType)
        {
            // Publicity arrives as a digit string, 0 for public and 1 for anonymous, so a numeric
            // flag has to be converted to exactly that text first.
            switch (publicityType)
            {
                case "0":
                    return Resources.Resources.PublicPayment;
                case "1":
                    return Resources.Resources.AnonymousPayment;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes card transaction information receiving option.
        /// </summary>
        /// <param name="option">The value of option.</param>
        /// <returns>Decoded value.</returns>
        public static string CardTransactionInfoReceivingOption(CardReceiveTransactionInfoOption option)
        {
            // NotToReceive maps to the switched-off text, and ViaPush and ViaSms map to their
            // channel texts. Other values return empty.
            switch (option)
            {
                case Enums.CardReceiveTransactionInfoOption.NotToReceive:
                    return Resources.Resources.ReceiveTransactionInfoOff;
                case Enums.CardReceiveTransactionInfoOption.ViaPush:
                    return Resources.Resources.ReceiveTransactionInfoViaPushNotification;
                case Enums.CardReceiveTransactionInfoOption.ViaSms:
                    return Resources.Resources.ReceiveTransactionInfoViaSms;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes card SMS languages.
        /// </summary>
        /// <param name="cardSmsLanguage">The card SMS language.</param>
        /// <returns>Decoded value.</returns>
        public static string CardSmsLanguages(CardSmsLanguage cardSmsLanguage)
        {
            // The three SMS languages map to their own labels; values outside the enum return an
            // empty string.
            switch (cardSmsLanguage)
            {
                case Enums.CardSmsLanguage.Armenian:
                    return Resources.Resources.SmsLanguageArmenian;
                case Enums.CardSmsLanguage.ArmenianLatinized:
                    return Resources.Resources.SmsLanguageArmenianLatinized;
                case Enums.CardSmsLanguage.English:
                    return Resources.Resources.SmsLanguageEnglish;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes card format sms language.
        /// </summary>
        /// <param name="format">The card SMS format.</param>
        /// <returns>Decoded value.</returns>
        public static string CardSmsFormats(CardSmsFormat format)
        {
            // WithoutRemainder maps to the SmsFormatWithoutBalance text and WithRemainder to
            // SmsFormatWithBalance; other values return empty.
            switch (format)
            {
                case Enums.CardSmsFormat.WithoutRemainder:
                    return Resources.Resources.SmsFormatWithoutBalance;
                case Enums.CardSmsFormat.WithRemainder:
                    return Resources.Resources.SmsFormatWithBalance;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes user signature mode.
        /// </summary>
        /// <param name="userSignatureMode">The user signature mode.</param>
        /// <returns>The decoded result.</returns>
        public static string UserSignatureMode(UserSignatureMode userSignatureMode)
        {
            // Fingerprint, Pin and FaceId each have a label; any other mode returns empty.
            switch (userSignatureMode)
            {
                case Enums.UserSignatureMode.Fingerprint:
                    return Resources.Resources.UserSignatureModeFingerprint;
                case Enums.UserSignatureMode.Pin:
                    return Resources.Resources.UserSignatureModePin;
                case Enums.UserSignatureMode.FaceId:
                    return Resources.Resources.UserSignatureModeFaceId;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the client update data type.
        /// </summary>
        /// <param name="userSignatureMode">The user signature mode.</param>
        /// <returns>The decoded result.</returns>
        public static string DataUpdateType(ClientDataUpdateType userSignatureMode)
        {
            // Disabled, Remind and Required map to the data update texts; other values return an
            // empty string.
            switch (userSignatureMode)
            {
                case Enums.ClientDataUpdateType.Disabled:
                    return Resources.Resources.DataUpdateTypeDisabled;
                case Enums.ClientDataUpdateType.Remind:
                    return Resources.Resources.DataUpdateTypeRemind;
                case Enums.ClientDataUpdateType.Required:
                    return Resources.Resources.DataUpdateTypeRequired;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes signable file state.
        /// </summary>
        /// <param name="signableFileState">The signable file state.</param>
        /// <param name="isOperator">if set to <c>true</c> [is operator].</param>
        /// <returns>The decoded result.</returns>
        public static string SignableFileState(SignableFileState signableFileState, bool isOperator)
        {
            // Two states depend on the audience, and the rest share one label for operators and
            // clients.
            switch (signableFileState)
            {
                case Enums.SignableFileState.New:
                    return Resources.Resources.SignableFileStateNew;
                case Enums.SignableFileState.SentToClient:
                    // SentToClient uses separate resources for the operator view and the client
                    // view.
                    return isOperator
                        ? Resources.Resources.SignableFileStateSentToClientForOperator
                        : Resources.Resources.SignableFileStateSentToClientForClient;
                case Enums.SignableFileState.SentToOperator:
                    return Resources.Resources.SignableFileStateSentToOperator;
                case Enums.SignableFileState.Uploaded:
                    // Uploaded shares the SignableFileStateApproved text, so uploaded files and
                    // approved files read the same to a client.
                    return Resources.Resources.SignableFileStateApproved;
                case Enums.SignableFileState.RejectedByOperator:
                    return Resources.Resources.SignableFileStateRejectedByOperator;
                case Enums.SignableFileState.RejectedByClient:
                    return Resources.Resources.SignableFileStateRejectedByClient;
                case Enums.SignableFileState.Expired:
                    return Resources.Resources.SignableFileStateExpired;
                case Enums.SignableFileState.Approved:
                    // For Approved, the operator sees the SignableFileStateProblematic text while
                    // the client sees the approved text.
                    return isOperator
                        ? Resources.Resources.SignableFileStateProblematic
                        : Resources.Resources.SignableFileStateApproved;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes user reset options.
        /// </summary>
        /// <param name="question">The options.</param>
        /// <returns>The decoded value.</returns>
        public static string UserResetOptions(BankQuestion question)
        {
            // Each reset question maps to a resource property. UserResetOptionsLocalized covers
            // the same six members, so the two switches are kept in step by hand.
            switch (question)
            {
                case Enums.BankQuestion.Account:
                    return Resources.Resources.BankQuestionAccount;
                case Enums.BankQuestion.Card:
                    return Resources.Resources.BankQuestionCard;
                case Enums.BankQuestion.CreditAgreement:
                    return Resources.Resources.BankQuestionCreditAgreement;
                case Enums.BankQuestion.DepositAgreement:
                    return Resources.Resources.BankQuestionDepositAgreement;
                case Enums.BankQuestion.SocialCard:
                    return Resources.Resources.BankQuestionSocialCard;
                case Enums.BankQuestion.TaxCode:
                    return Resources.Resources.BankQuestionTaxCode;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes user reset options localized.
        /// </summary>
        /// <param name="question">The options.</param>
        /// <returns>The decoded value.</returns>
        public static LocalizableLabel UserResetOptionsLocalized(BankQuestion question)
        {
            // Instead of resolving text now, each case passes the resource type and the property's
            // name, taken with nameof, to LocalizableLabel.FromResource. Renaming a resource
            // property therefore updates the name passed here as well.
            switch (question)
            {
                case Enums.BankQuestion.Account:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionAccount));
                case Enums.BankQuestion.Card:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionCard));
                case Enums.BankQuestion.CreditAgreement:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionCreditAgreement));
                case Enums.BankQuestion.DepositAgreement:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionDepositAgreement));
                case Enums.BankQuestion.SocialCard:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionSocialCard));
                case Enums.BankQuestion.TaxCode:
                    return LocalizableLabel.FromResource(typeof(Resources.Resources), nameof(Resources.Resources.BankQuestionTaxCode));
                default:
                    // Unknown questions get a label built from three empty strings rather than
                    // null, so callers can use the result without a null check.
                    return new LocalizableLabel(string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Decodes document state.
        /// </summary>
        /// <param name="documentState">The document state.</param>
        /// <param name="model">The document.</param>
        /// <param name="isOperator">if set to <c>true</c> [is operator].</param>
        /// <param name="includeInnerState">if set to <c>true</c> [include inner state].</param>
        /// <returns>The decoded result.</returns>
        public static string DocState(DocumentState documentState, object model, bool isOperator = false, bool includeInnerState = false)
        {
            // Every branch of the switch, default included, assigns the result, so it is always
            // set before the inner-state step.
            string result;

            // Only Sent and InProcessOnline assign an inner state, and it is shown only when
            // includeInnerState is true.
            string documentInnerState = null;

            switch (documentState)
            {
                case Enums.DocumentState.Editable:
                    result = Resources.Resources.DocumentStateEditable;
                    break;
                case Enums.DocumentState.PartiallySigned:
                    result = Resources.Resources.DocumentStatePartiallySigned;
                    break;
                case Enums.DocumentState.ReadyToBeSent:
                    // Clients see the stages after submission under the single Accepted label,
                    // while operators see the exact stage. ReadyToBeSent, Sent and InProcessOnline
                    // all read as Accepted for a client.
                    result = isOperator ? Resources.Resources.DocumentStateReadyToBeSent : Resources.Resources.DocumentStateAccepted;
                    break;
                case Enums.DocumentState.Sent:
                    result = isOperator ? Resources.Resources.DocumentStateSent : Resources.Resources.DocumentStateAccepted;
                    // For a client, the hidden Sent stage is kept as the inner state, so with
                    // includeInnerState the result is the Accepted text followed by the Sent text
                    // in parentheses. Operators get no inner state here because their main label
                    // is already the Sent text.
                    documentInnerState = isOperator ? null : Resources.Resources.DocumentStateSent;
                    break;
                case Enums.DocumentState.InProcessOnline:
                    result = isOperator ? Resources.Resources.DocumentStateInProcessOnline : Resources.Resources.DocumentStateAccepted;
                    // The inner state is assigned for both audiences. A client with
                    // includeInnerState reads the Accepted text followed by the InProcessOnline
                    // text in parentheses.
                    documentInnerState = Resources.Resources.DocumentStateInProcessOnline;
                    break;
                case Enums.DocumentState.InProcessBank:
                    // The model is optional. Anything that is not an IDocument, including the null
                    // that Value passes by default, falls to the plain in-process label.
                    var doc = model as IDocument;
                    // A document that needs the client's signature and cannot be edited by a
                    // partner shows the client-signature label instead, even though its stored
                    // state is InProcessBank. If either condition fails, it reads as in process at
                    // the bank.
                    if (doc != null
                        && doc.IsClientSignatureRequired
                        && !doc.IsEditableByPartner)
                    {
                        result = Resources.Resources.DocumentStateClientSignature;
                    }
                    else
                    {
                        result = Resources.Resources.DocumentStateInProcessBank;
                    }

                    break;
                case Enums.DocumentState.Accepted:
                    result = Resources.Resources.DocumentStateAccepted;
                    break;
                case Enums.DocumentState.Confirmed:
                    result = Resources.Resources.DocumentStateConfirmed;
                    break;
                case Enums.DocumentState.Refused:
                    result = Resources.Resources.DocumentStateRefused;
                    break;
                case Enums.DocumentState.Canceled:
                    result = Resources.Resources.DocumentStateCanceled;
                    break;
                case Enums.DocumentState.Template:
                    result = Resources.Resources.DocumentStateTemplate;
                    break;
                case Enums.DocumentState.Ready:
                    result = Resources.Resources.DocumentStateReady;
                    break;
                default:
                    // Unlike most decoders here, an unrecognized state produces the
                    // DocumentStateNotSet text rather than an empty string.
                    result = Resources.Resources.DocumentStateNotSet;
                    break;
            }

            // The inner state is appended only on request and only when a case assigned one, as a
            // space, the inner text in parentheses, after the main label.
            if (includeInnerState && !string.IsNullOrEmpty(documentInnerState))
            {
                result += " (" + documentInnerState + ")";
            }

            return result;
        }

        /// <summary>
        /// Decodes interest pay period.
        /// </summary>
        /// <param name="value">The interest pay period value.</param>
        /// <returns>The decoded value.</returns>
        public static string InterestPayPeriod(InterestPayPeriod value)
        {
            // The six pay periods map to their own labels. StartOfTerm and EndOfTerm are members
            // alongside the calendar periods, and other values return empty.
            switch (value)
            {
                case Enums.InterestPayPeriod.Monthly:
                    return Resources.Resources.InterestPayPeriodMonthly;
                case Enums.InterestPayPeriod.Quarterly:
                    return Resources.Resources.InterestPayPeriodQuarterly;
                case Enums.InterestPayPeriod.Yearly:
                    return Resources.Resources.InterestPayPeriodYearly;
                case Enums.InterestPayPeriod.HalfYearly:
                    return Resources.Resources.InterestPayPeriodHalfYearly;
                case Enums.InterestPayPeriod.StartOfTerm:
                    return Resources.Resources.InterestPayPeriodStartOfTerm;
                case Enums.InterestPayPeriod.EndOfTerm:
                    return Resources.Resources.InterestPayPeriodEndOfTerm;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes the periodic payment method.
        /// </summary>
        /// <param name="value">The value for decode.</param>
        /// <returns>Decoded value.</returns>
        public static string DecodePeriodicPaymentMethod(string value)
        {
            // The codes are two-digit strings 01 to 11, matched exactly as in
            // IdentificationDocumentType, so 1 without its leading zero returns empty.
            switch (value)
            {
                case "01":
                    return Resources.Resources.DebitAccountPositiveBalance;
                case "02":
                    return Resources.Resources.DebitAccountNegativeBalance;
                case "03":
                    return Resources.Resources.CreditAccountPositiveBalance;
                case "04":
                    return Resources.Resources.CreditAccountNegativeBalance;
                case "05":
                    return Resources.Resources.MinimumOfPositiveBalances;
                case "06":
                    return Resources.Resources.CreditTurnoverOfDebitAccount;
                case "07":
                    return Resources.Resources.CreditTurnoverOfDebitAccountMinusDebitTurnover;
                case "08":
                    return Resources.Resources.DebitTurnoverOfDebitAccount;
                case "09":
                    return Resources.Resources.DebitTurnoverOfDebitAccountMinusCreditTurnover;
                case "10":
                    return Resources.Resources.FixedAmount;
                case "11":
                    return Resources.Resources.DebtAmount;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes periodicity.
        /// </summary>
        /// <param name="periodicity">The period value for decode.</param>
        /// <returns>Decoded value.</returns>
        public static string Periodicity(string periodicity)
        {
            // Null or empty input returns empty before any splitting is attempted.
            if (string.IsNullOrEmpty(periodicity))
            {
                return string.Empty;
            }

            string result;
            // Expects text in the form months/days. The value is split on the slash and each side
            // is trimmed, so " 3 / 0 " gives months 3 and days 0. The days part is read at index
            // 1, so the input must contain a slash.
            var periodicityMonths = periodicity.Split('/')[0].Trim();
            var periodicityDays = periodicity.Split('/')[1].Trim();

            // The zero tests compare text, not numbers. So 0/5 gives the days-only format filled
            // with 5, while 00/5 counts as non-zero months and uses the months-and-days format.
            if (periodicityMonths == "0" && periodicityDays != "0")
            {
                result = string.Format(Resources.Resources.PeriodicityDays, periodicityDays);
            }
            else if (periodicityMonths != "0" && periodicityDays == "0")
            {
                // With days at zero, 3/0 fills the months-only format with 3.
                result = string.Format(Resources.Resources.PeriodicityMonths, periodicityMonths);
            }
            else if (periodicityMonths != "0" && periodicityDays != "0")
            {
                // When both parts are non-zero, 3/5 passes months then days as arguments 0 and 1
                // of PeriodicityMonthsDays.
                result = string.Format(Resources.Resources.PeriodicityMonthsDays, periodicityMonths, periodicityDays);
            }
            else
            {
                // 0/0 describes no interval and gives empty text.
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Decodes document sign queue status.
        /// </summary>
        /// <param name="status">The status to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string DocumentSignQueueStatus(DocumentSignQueueStatus status)
        {
            // Created, Started, Succeeded and Failed each have a label; any other value returns an
            // empty string.
            switch (status)
            {
                case Enums.DocumentSignQueueStatus.Created:
                    return Resources.Resources.DocumentSignQueueStatusCreated;
                case Enums.DocumentSignQueueStatus.Started:
                    return Resources.Resources.DocumentSignQueueStatusStarted;
                case Enums.DocumentSignQueueStatus.Succeeded:
                    return Resources.Resources.DocumentSignQueueStatusSucceeded;
                case Enums.DocumentSignQueueStatus.Failed:
                    return Resources.Resources.DocumentSignQueueStatusFailed;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes document sign queue row status.
        /// </summary>
        /// <param name="status">The status to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string DocumentSignQueueRowStatus(DocumentSignQueueRowStatus status)
        {
            // Per-row statuses are decoded separately from the queue status above. Ignored and
            // SignFailed exist only at row level, and unknown values return empty.
            switch (status)
            {
                case Enums.DocumentSignQueueRowStatus.New:
                    return Resources.Resources.DocumentSignQueueRowStatusNew;
                case Enums.DocumentSignQueueRowStatus.Started:
                    return Resources.Resources.DocumentSignQueueRowStatusStarted;
                case Enums.DocumentSignQueueRowStatus.Signed:
                    return Resources.Resources.DocumentSignQueueRowStatusSigned;
                case Enums.DocumentSignQueueRowStatus.SignFailed:
                    return Resources.Resources.DocumentSignQueueRowStatusSignFailed;
                case Enums.DocumentSignQueueRowStatus.Ignored:
                    return Resources.Resources.DocumentSignQueueRowStatusIgnored;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes tax payment type.
        /// </summary>
        /// <param name="type">The type to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string TaxPaymentType(TaxDebtType type)
        {
            // A TaxDebtType is decoded with the tax payment texts: Debt and Fine each have a
            // label, and other values return empty.
            switch (type)
            {
                case TaxDebtType.Debt:
                    return Resources.Resources.TaxPaymentTypeDebt;
                case TaxDebtType.Fine:
                    return Resources.Resources.TaxPaymentTypeFine;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes worker instance status.
        /// </summary>
        /// <param name="status">The status to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string WorkerIntanceStatus(WorkerInstanceStatus status)
        {
            // Unknown is a real member with its own label, separate from the empty text returned
            // for values outside the enum.
            switch (status)
            {
                case WorkerInstanceStatus.Running:
                    return Resources.Resources.WorkerInstanceStatusRunning;
                case WorkerInstanceStatus.StoppedUnexpectedly:
                    return Resources.Resources.WorkerInstanceStatusStoppedUnexpectedly;
                case WorkerInstanceStatus.StoppedGracefully:
                    return Resources.Resources.WorkerInstanceStatusStoppedGracefully;
                case WorkerInstanceStatus.Unknown:
                    return Resources.Resources.WorkerInstanceStatusUnknown;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes credit overpayment type.
        /// </summary>
        /// <param name="status">The status to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string CreditOverpaymentType(CreditOverpaymentType status)
        {
            // The same four members are switched on again in CreditOverpaymentTypeDescription,
            // once for the name and once for the longer description, so a new overpayment type
            // needs a case in both.
            switch (status)
            {
                case Enums.CreditOverpaymentType.LastAmounts:
                    return Resources.Resources.CreditOverpaymentTypeLastAmounts;
                case Enums.CreditOverpaymentType.UpcomingAmounts:
                    return Resources.Resources.CreditOverpaymentTypeUpcomingAmounts;
                case Enums.CreditOverpaymentType.UpcomingAmountThenLast:
                    return Resources.Resources.CreditOverpaymentTypeUpcomingAmountThenLast;
                case Enums.CreditOverpaymentType.WithScheduleRedistribution:
                    return Resources.Resources.CreditOverpaymentTypeWithScheduleRedistribution;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes credit overpayment type description.
        /// </summary>
        /// <param name="status">The status to decode.</param>
        /// <returns>Decoded value.</returns>
        public static string CreditOverpaymentTypeDescription(CreditOverpaymentType status)
        {
            // Each member maps to the resource named like its label in CreditOverpaymentType plus
            // Description; other values return empty.
            switch (status)
            {
                case Enums.CreditOverpaymentType.LastAmounts:
                    return Resources.Resources.CreditOverpaymentTypeLastAmountsDescription;
                case Enums.CreditOverpaymentType.UpcomingAmounts:
                    return Resources.Resources.CreditOverpaymentTypeUpcomingAmountsDescription;
                case Enums.CreditOverpaymentType.UpcomingAmountThenLast:
                    return Resources.Resources.CreditOverpaymentTypeUpcomingAmountThenLastDescription;
                case Enums.CreditOverpaymentType.WithScheduleRedistribution:
                    return Resources.Resources.CreditOverpaymentTypeWithScheduleRedistributionDescription;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Decodes link type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Decoded value.</returns>
        public static string DecodeLinkType(LinkType type)
        {
            // Url, DocumentType and Module map to their link labels; other values return an empty
            // string.
            switch (type)
            {
                case LinkType.Url:
                    return Resources.Resources.LinkUrl;
                case LinkType.DocumentType:
                    return Resources.Resources.LinkDocumentType;
                case LinkType.Module:
                    return Resources.Resources.LinkModule;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets merchant category code enum.
        /// </summary>
        /// <param name="code">The category code.</param>
        /// <returns>Merchant category code enum.</returns>
        public static MerchantCategoryCode? GetMerchantCategoryCodeEnum(string code)
        {
            int merchantCategoryCode;
            // Null, empty or non-numeric codes give null. int.TryParse with its default styles
            // also accepts surrounding whitespace and a leading sign, so " 5812 " is read as 5812.
            if (string.IsNullOrEmpty(code) || !int.TryParse(code, out merchantCategoryCode))
            {
                return null;
            }

            // Ranges are inclusive and checked in order. Both 3000 and 3350 count as airlines,
            // 3351 starts car rental, and codes 3442 to 3500 fall through every test to null.
            if (merchantCategoryCode >= 3000 && merchantCategoryCode <= 3350)
            {
                return Enums.MerchantCategoryCode.Airlines;
            }

            if (merchantCategoryCode >= 3351 && merchantCategoryCode <= 3441)
            {
                return Enums.MerchantCategoryCode.CarRental;
            }

            // Hotels combine a block range with the two codes 7011 and 7012, which lie outside it.
            if ((merchantCategoryCode >= 3501 && merchantCategoryCode <= 3839) || (merchantCategoryCode >= 7011 && merchantCategoryCode <= 7012))
            {
                return Enums.MerchantCategoryCode.HotelsAndLodging;
            }

            // The remaining checks each test one exact code and map it to one category. Their
            // order does not matter because no two of them share a value.
            if (merchantCategoryCode == 4121)
            {
                return Enums.MerchantCategoryCode.TaxisAndLimousines;
            }

            if (merchantCategoryCode == 5812)
            {
                return Enums.MerchantCategoryCode.Restaurants;
            }

            if (merchantCategoryCode == 5814)
            {
                return Enums.MerchantCategoryCode.FastFoodRestaurants;
            }

            if (merchantCategoryCode == 5411)
            {
                return Enums.MerchantCategoryCode.Supermarkets;
            }

            if (merchantCategoryCode == 5542)
            {
                return Enums.MerchantCategoryCode.AutomatedFuelDispensers;
            }

            if (merchantCategoryCode == 5541)
            {
                return Enums.MerchantCategoryCode.ServiceStations;
            }

            if (merchantCategoryCode == 8011)
            {
                return Enums.MerchantCategoryCode.Doctors;
            }

            if (merchantCategoryCode == 8021)
            {
                return Enums.MerchantCategoryCode.Dentists;
            }

            if (merchantCategoryCode == 8062)
            {
                return Enums.MerchantCategoryCode.Hospitals;
            }

            if (merchantCategoryCode == 5499)
            {
                return Enums.MerchantCategoryCode.FoodStore;
            }

            if (merchantCategoryCode == 5651)
            {
                return Enums.MerchantCategoryCode.ClothingStore;
            }

            if (merchantCategoryCode == 4722)
            {
                return Enums.MerchantCategoryCode.TravelAgency;
            }

            if (merchantCategoryCode == 5211)
            {
                return Enums.MerchantCategoryCode.BuildingMaterialsStore;
            }

            if (merchantCategoryCode == 5399)
            {
                return Enums.MerchantCategoryCode.GeneralStore;
            }

            if (merchantCategoryCode == 5691)
            {
                return Enums.MerchantCategoryCode.ApparelAndAccessoriesStore;
            }

            if (merchantCategoryCode == 5944)
            {
                return Enums.MerchantCategoryCode.JewelryStore;
            }

            if (merchantCategoryCode == 7399)
            {
                return Enums.MerchantCategoryCode.Service;
            }

            // Any parsed number not covered above, including zero and negative numbers, yields
            // null, which MerchantCategoryCode shows as the Other label.
            return null;
        }

        /// <summary>
        /// Decodes merchant territory code.
        /// </summary>
        /// <param name="code">The merchant category code.</param>
        /// <returns>Decoded value.</returns>
        public static string MerchantCategoryCode(string code)
        {
            // Classification happens first, so the numeric ranges live only in
            // GetMerchantCategoryCodeEnum and this method only maps categories to text.
            var category = GetMerchantCategoryCodeEnum(code);
            if (!category.HasValue)
            {
                // Null covers both unparsable input and numbers outside every known range, and
                // both show the Other label.
                return Resources.Resources.MerchantCategoryCodeOther;
            }

            switch (category.Value)
            {
                case Enums.MerchantCategoryCode.Airlines:
                    return Resources.Resources.MerchantCategoryCodeAirlines;
                case Enums.MerchantCategoryCode.CarRental:
                    return Resources.Resources.MerchantCategoryCodeCarRental;
                // Hotels, restaurants and supermarkets use resource properties with longer names
                // than their enum members; the other categories map by the matching name.
                case Enums.MerchantCategoryCode.HotelsAndLodging:
                    return Resources.Resources.MerchantCategoryCodeLodgingHotelsMotelsResorts;
                case Enums.MerchantCategoryCode.TaxisAndLimousines:
                    return Resources.Resources.MerchantCategoryCodeTaxisAndLimousines;
                case Enums.MerchantCategoryCode.Restaurants:
                    return Resources.Resources.MerchantCategoryCodeEatingPlacesAndRestaurants;
                case Enums.MerchantCategoryCode.FastFoodRestaurants:
                    return Resources.Resources.MerchantCategoryCodeFastFoodRestaurants;
                case Enums.MerchantCategoryCode.Supermarkets:
                    return Resources.Resources.MerchantCategoryCodeGroceryStoresAndSupermarkets;
                case Enums.MerchantCategoryCode.AutomatedFuelDispensers:
                    return Resources.Resources.MerchantCategoryCodeAutomatedFuelDispensers;
                case Enums.MerchantCategoryCode.ServiceStations:
                    return Resources.Resources.MerchantCategoryCodeServiceStations;
                case Enums.MerchantCategoryCode.Doctors:
                    return Resources.Resources.MerchantCategoryCodeDoctors;
                case Enums.MerchantCategoryCode.Dentists:
                    return Resources.Resources.MerchantCategoryCodeDentists;
                case Enums.MerchantCategoryCode.Hospitals:
                    return Resources.Resources.MerchantCategoryCodeHospitals;
                case Enums.MerchantCategoryCode.FoodStore:
                    return Resources.Resources.MerchantCategoryCodeFoodStore;
                case Enums.MerchantCategoryCode.ClothingStore:
                    return Resources.Resources.MerchantCategoryCodeClothingStore;
                case Enums.MerchantCategoryCode.TravelAgency:
                    return Resources.Resources.MerchantCategoryCodeTravelAgency;
                case Enums.MerchantCategoryCode.BuildingMaterialsStore:
                    return Resources.Resources.MerchantCategoryCodeBuildingMaterialsStore;
                case Enums.MerchantCategoryCode.GeneralStore:
                    return Resources.Resources.MerchantCategoryCodeGeneralStore;
                case Enums.MerchantCategoryCode.ApparelAndAccessoriesStore:
                    return Resources.Resources.MerchantCategoryCodeApparelAndAccessoriesStore;
                case Enums.MerchantCategoryCode.JewelryStore:
                    return Resources.Resources.MerchantCategoryCodeJewelryStore;
                case Enums.MerchantCategoryCode.Service:
                    return Resources.Resources.MerchantCategoryCodeService;
                default:
                    // An enum value that the classifier never returns still lands on Other here,
                    // so null and unmapped categories share one label.
                    return Resources.Resources.MerchantCategoryCodeOther;
            }
        }
    }
}
