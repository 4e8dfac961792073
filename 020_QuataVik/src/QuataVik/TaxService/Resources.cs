/*
 * Keeps two in-memory tables of user-facing texts, one English and one Armenian, keyed by
 * ResourceKey, and returns the text for a key in either the shared current language or a language
 * passed in. The static constructor fills both tables once, before any member of the class is
 * used, so every lookup sees complete tables. Get with only a key reads the shared Language field
 * and passes it to the two-argument Get. That overload tries Armenian first when Armenian is asked
 * for, then English, and finally the enum member name. Many texts are composite-format templates
 * with numbered placeholders, and Get returns them unformatted for the caller to fill in.
 */
using System.Collections.Generic;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService
{
    /// <summary>
    /// Static holder, so the tables and the selected language form one process-wide set shared by
    /// every caller rather than one per instance.
    /// </summary>
    public static class Resources
    {

        #region Fields

        /// <summary>
        /// Language used by the single-argument Get. It is a plain public static field, so
        /// assigning it changes the language for every later Get(key) call anywhere in the process.
        /// Because it starts as English, no setup is needed before the first lookup.
        /// </summary>
        public static LanguageType Language = LanguageType.English;
        /// <summary>
        /// Armenian texts by key, filled by FillResourceAM from the static constructor. The
        /// dictionary is public and mutable, so entries added later from outside are also seen by
        /// Get.
        /// </summary>
        public static Dictionary<ResourceKey, string> ResourceAM = new Dictionary<ResourceKey, string>();
        /// <summary>
        /// English texts by key. Besides serving English requests, this table is the fallback for
        /// any Armenian lookup that finds no entry or a blank one. A key should therefore be
        /// present here even when it is missing from the Armenian table.
        /// </summary>
        public static Dictionary<ResourceKey, string> ResourceEN = new Dictionary<ResourceKey, string>();

        #endregion

        #region Constructors
        
        /// <summary>
        /// Runs once, before the first access to any member of Resources. The field initializers
        /// above run before this body, so both dictionaries already exist when the fill methods add
        /// to them. Dictionary.Add throws on a repeated key, so a key added twice in either fill
        /// method makes the type fail to initialize, and every later use of Resources throws
        /// TypeInitializationException.
        /// </summary>
        static Resources()
        {
            // English and Armenian go into separate dictionaries, so the order of these two calls
            // does not change any lookup result.
            FillResourceEN();
            FillResourceAM();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads the shared Language field at call time, so the same key can give different text
        /// before and after Language is changed.
        /// </summary>
        public static string Get(ResourceKey key)
        {
            return Get(key, Language);
        }
        
        /// <summary>
        /// Resolves a key in three steps. First the Armenian table, when Armenian is requested.
        /// Then the English table, when English was requested or the Armenian step produced nothing
        /// usable. Last, the enum member name. The returned text is the raw template; placeholders
        /// such as {0} are not filled here.
        /// </summary>
        public static string Get(ResourceKey key, LanguageType language)
        {
            // For a language that is neither Armenian nor English, no lookup touches result before
            // the next test. IsNullOrWhiteSpace then treats this initial value as blank, so the
            // English table is used.
            var result = "";
            if (language == LanguageType.Armenian)
            {
                // On a missing key TryGetValue sets result to null, which the next test treats as
                // blank, so the English text is used instead.
                ResourceAM.TryGetValue(key, out result);
            }

            // Also catches an Armenian entry that exists but is only whitespace. Example:
            // Get(ResourceKey.Active, LanguageType.Armenian) finds a non-blank Armenian text, so
            // this test is false and the English table is skipped.
            if (language == LanguageType.English || string.IsNullOrWhiteSpace(result))
            {
                // Overwrites result. If the key is absent here too, result becomes null and the
                // last step applies.
                ResourceEN.TryGetValue(key, out result);
            }

            // True only when neither table visited on the chosen path holds a non-blank entry for
            // the key.
            if (string.IsNullOrWhiteSpace(result))
            {
                // Falls back to the enum member name: a key with no entry in either table comes
                // back as its own name. So Get never returns null, and a missing translation shows
                // up in the output as the key name.
                result = key.ToString();
            }

            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds every English text and is called only from the static constructor. Keys must be
        /// unique within this method because Add throws on a duplicate. Texts containing {0}, {1}
        /// or {2} are templates. If a caller passes one to string.Format, it must supply at least
        /// the highest index plus one arguments, otherwise FormatException is thrown.
        /// </summary>
        private static void FillResourceEN()
        {
            // The trailing space is part of the stored text, so anything appended directly after
            // it stays separated from the colon.
            ResourceEN.Add(ResourceKey.EInvoicingError, "e-invoicing error: ");
            // \r\n splits the message into lines. The run of spaces before it is part of the
            // stored text and is returned unchanged by Get.
            ResourceEN.Add(ResourceKey.DocAlreadyExistWithId, "The document already exist in e-invoicing system                                                                                                           \r\nSystem number - {0}");
            // Three placeholders: delivery date, type, system number. The Armenian entry uses the
            // same indices with the same meaning, so one argument list fits both languages.
            ResourceEN.Add(ResourceKey.OtherTypeDocAlreadyExist, "The other type document with current system number already exist in e-invoicing system \r\nDelivery date - {0}\r\nType - {1}\r\nSystem number - {2}");
            ResourceEN.Add(ResourceKey.DocAlreadyExistWithDeliveryDate, "The document already exist in e-invoicing system\r\nDelivery date - {0}                                                                                                    \r\nSystem number - {1}");
            ResourceEN.Add(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer, "The document already exist in e-invoicing system\r\nDelivery date - {0}\r\nBuyer - {1}                                                                                                                      \r\nSystem number - {2}");
            // The placeholder is wrapped in escaped double quotes. The Armenian counterpart uses
            // guillemets instead, so the quoting differs by language while the argument stays the
            // same.
            ResourceEN.Add(ResourceKey.DocNotExistWithId, "The document with \"{0}\" system number doesn't exist in e-invoicing system");
            ResourceEN.Add(ResourceKey.DocNotExistWithSerialNumber, "The document with \"{0}\" serial number doesn't exist in e-invoicing system");
            ResourceEN.Add(ResourceKey.Special, "Special");
            ResourceEN.Add(ResourceKey.TaxPayer, "On behalf of the taxpayer");
            ResourceEN.Add(ResourceKey.Supplier, "On behalf of the supplier");
            ResourceEN.Add(ResourceKey.Principal, "On behalf of the principal");
            ResourceEN.Add(ResourceKey.JointCaseMng, "On behalf of the joint business");
            ResourceEN.Add(ResourceKey.VatReturn, "VAT refund");
            ResourceEN.Add(ResourceKey.Approved, "Approved");
            // PendingAppSt, PendingCnclSt and Pending all map to the same English word while their
            // Armenian texts differ, so the English text alone does not tell which status key
            // produced it.
            ResourceEN.Add(ResourceKey.PendingAppSt, "Pending");
            ResourceEN.Add(ResourceKey.AccDocGoods, "Accounting document of products and goods supply");
            ResourceEN.Add(ResourceKey.AccDocServices, "Accounting document of services' provision and works' performance");
            ResourceEN.Add(ResourceKey.AccDocTransportation, "Accounting document of product transportation");
            ResourceEN.Add(ResourceKey.AccDocExportEEU, "Accounting document of EEU export");
            ResourceEN.Add(ResourceKey.AccDocTraceableG, "Accounting document of traceable product transportation");
            ResourceEN.Add(ResourceKey.InvoiceGoods, "Tax account of products and goods supply");
            ResourceEN.Add(ResourceKey.InvoiceServices, "Tax account of services' provision and works' performance");
            ResourceEN.Add(ResourceKey.InvoiceExcise, "Tax account of taxable products by excise tax");
            ResourceEN.Add(ResourceKey.InvoiceVatReturn, "Vat refund tax account");
            ResourceEN.Add(ResourceKey.InvoiceLeasing, "Act of acceptance of the subject of leasing");
            ResourceEN.Add(ResourceKey.Corrected, "Corrected");
            ResourceEN.Add(ResourceKey.Corrector, "Corrector");
            ResourceEN.Add(ResourceKey.Correcting, "Correcting");
            // Accepted and Approved differ in English but share one Armenian text, so mapping a
            // displayed Armenian text back to a key is ambiguous.
            ResourceEN.Add(ResourceKey.Accepted, "Accepted");
            ResourceEN.Add(ResourceKey.Declined, "Declined");
            ResourceEN.Add(ResourceKey.PendingCnclSt, "Pending");
            ResourceEN.Add(ResourceKey.Increasing, "Increasing");
            ResourceEN.Add(ResourceKey.Decreasing, "Decreasing");
            ResourceEN.Add(ResourceKey.InvoiceIsNotEditable, "Invoice is not editable․ Status - {0}");
            ResourceEN.Add(ResourceKey.Issued, "Issued");
            ResourceEN.Add(ResourceKey.Draft, "Draft");
            ResourceEN.Add(ResourceKey.Invalid, "Invalid");
            ResourceEN.Add(ResourceKey.WaitingInvalidationAcceptance, "Waiting invalidation acceptance");
            ResourceEN.Add(ResourceKey.Cancelled, "Cancelled");
            ResourceEN.Add(ResourceKey.Deleted, "Deleted");
            ResourceEN.Add(ResourceKey.PhoneOperatorCannotBeEmpty, "Phone operator cannot be empty");
            ResourceEN.Add(ResourceKey.PhoneNumberCannotBeEmpty, "Phone number cannot be empty");
            // These three file and path messages each take a single path or file name in {0}.
            ResourceEN.Add(ResourceKey.IncorrectDirectoryPath, "\"{0}\" path is incorrect or is not accessible");
            ResourceEN.Add(ResourceKey.FileDoesNotExist, "\"{0}\" file does not exist");
            ResourceEN.Add(ResourceKey.FileAlreadyExists, "\"{0}\" file already exists");
            ResourceEN.Add(ResourceKey.RepeatedRowsInListNeedToDoFromEInvoicing, "There are repeated rows in list. You should do correction from e-invoicing.");
            // Three lines follow the heading: product, measure unit and price, filled from {0},
            // {1} and {2} in that order.
            ResourceEN.Add(ResourceKey.ProductAbsentInEInvoicing, "There is no product in e-invoicing.\r\nProduct - {0}\r\nMeasure unit - {1}\r\nPrice - {2}");
            ResourceEN.Add(ResourceKey.HashCalculating, "Preparation for signing");
            ResourceEN.Add(ResourceKey.SignWaiting, "Subject to sign");
            ResourceEN.Add(ResourceKey.Failed, "Failed");
            ResourceEN.Add(ResourceKey.SignFailed, "Sign failed");
            ResourceEN.Add(ResourceKey.SignProcessing, "Sign processing");
            ResourceEN.Add(ResourceKey.Signed, "Signed");
            ResourceEN.Add(ResourceKey.SignStatusChanged, "There is a change in signing status, please refresh the page.");
            // Unlike the not-exist messages above, this one takes no argument and does not name
            // the missing item.
            ResourceEN.Add(ResourceKey.EntityNotFound, "Invoice or request package is not found in e-invoicing.");
            ResourceEN.Add(ResourceKey.SpecialTaxSystem, "Special taxation system");

            // VAT category labels, one per key; none take arguments.
            ResourceEN.Add(ResourceKey.VatExempt, "VAT exempt");
            ResourceEN.Add(ResourceKey.VatZeroRate, "Taxable at 0% VAT rate");
            ResourceEN.Add(ResourceKey.Export, "Export");
            ResourceEN.Add(ResourceKey.ExportEAEUAir, "Export by EEA air transport");
            ResourceEN.Add(ResourceKey.ExcludedFromVAT, "Excluded from VAT");
            ResourceEN.Add(ResourceKey.VatNonPayers, "VAT non-payers");
            ResourceEN.Add(ResourceKey.VatOther, "Other");

            // Separate format errors for invoices and accounting documents let the message name
            // the document kind; neither takes arguments.
            ResourceEN.Add(ResourceKey.InvoiceFormatIsIncorrect, "The invoice document doesn't comply with the required format");
            ResourceEN.Add(ResourceKey.AccDocFormatIsIncorrect, "The accounting document doesn't comply with the required format");

            ResourceEN.Add(ResourceKey.WaitTimeoutExpired, "The waiting time has expired");

            // Labels for taxpayer registration states. Unknown is an ordinary entry here, distinct
            // from the enum-name fallback Get uses for keys missing from both tables.
            ResourceEN.Add(ResourceKey.NewRegistered, "New registered");
            ResourceEN.Add(ResourceKey.Active, "Active");
            ResourceEN.Add(ResourceKey.Bankrupt, "Bankrupt");
            ResourceEN.Add(ResourceKey.Dissolved, "Dissolved");
            ResourceEN.Add(ResourceKey.Died, "Died");
            ResourceEN.Add(ResourceKey.IncorrectlyProvided, "Incorrectly provided");
            ResourceEN.Add(ResourceKey.DissolvedMerged, "Dissolved merged");
            ResourceEN.Add(ResourceKey.DissolvedUnited, "Dissolved united");
            ResourceEN.Add(ResourceKey.TimedSuspended, "Timed suspended");
            ResourceEN.Add(ResourceKey.DissolvedProcess, "Dissolved process");
            ResourceEN.Add(ResourceKey.ExtractedFromAccounting, "Extracted from accounting");
            ResourceEN.Add(ResourceKey.InRiskOfBankruptcy, "In risk of bankruptcy");
            ResourceEN.Add(ResourceKey.Unknown, "Unknown");

            // The placeholders appear as {1} then {0}: the first argument is the product name and
            // the second the classifier code, although the code is printed first. The Armenian
            // text gives the indices the same meaning, so the caller passes name then code for
            // both languages.
            ResourceEN.Add(ResourceKey.WrongClassifier, "The \"{1}\" classifier code for product named \"{0}\" is wrong");
            ResourceEN.Add(ResourceKey.ProductParentIdAbsentInEInvoicing, "There is no parent id for the product named \"{0}\" in the base invoice.");

            // Validation messages for a search that needs a date range; the second also accepts a
            // serial number instead. Neither takes arguments.
            ResourceEN.Add(ResourceKey.NeedToFillDateTime, "Please specify both a start and end date for at least one of the date fields");
            ResourceEN.Add(ResourceKey.NeedToFillDateTimeOrSerialNumber, "Please specify serial number or both a start and end date for at least one of the date fields");

            // In this template {0} is the login name. In the next one {0} is the field name and
            // {1} the maximum character count.
            ResourceEN.Add(ResourceKey.EInvoicingLoginError, "\"{0}\" login is possible after some time");
            ResourceEN.Add(ResourceKey.FieldValueCannotExceedLength, "The value of the \"{0}\" field cannot exceed {1} characters");

            // Labels for additional-information fields on goods, services and leasing documents;
            // none take arguments.
            ResourceEN.Add(ResourceKey.PlaceFromWhereGoodsAreSupplied, "Place from which the goods are supplied (shipped)");
            ResourceEN.Add(ResourceKey.DestinationAddressOfGoods, "Destination (address) of the goods to be supplied (delivered)");
            ResourceEN.Add(ResourceKey.AdditionalInfoPersonSupplyingGoods, "Additional information about the person supplying (delivering) the goods");
            ResourceEN.Add(ResourceKey.AdditionalInfoPersonPurchasingGoods, "Additional information about the person purchasing the goods");
            ResourceEN.Add(ResourceKey.AdditionalInfoPersonProvidingServices, "Additional information of the person providing services (performing works)");
            ResourceEN.Add(ResourceKey.AdditionalInfoPersonReceivingServices, "Additional information the person receiving services (works)");
            ResourceEN.Add(ResourceKey.AdditionalInfo, "Additional information");
            ResourceEN.Add(ResourceKey.LessorAdditionalInfo, "Lessor additional information");
            ResourceEN.Add(ResourceKey.LesseeAdditionalInfo, "Lessee additional information");
            ResourceEN.Add(ResourceKey.LessorActivityCarriedOutPlaceAddress, "Lessor address of the place where the activity is actually carried out");
            ResourceEN.Add(ResourceKey.LessorDeliveryHandoverLeasingObjectPlaceAddress, "Lessor address of the place of delivery or handover of the leasing object");
            ResourceEN.Add(ResourceKey.LesseeActivityCarriedOutPlaceAddress, "Lessee address of the place where the activity is actually carried out");
            ResourceEN.Add(ResourceKey.LesseeDestinationLeasingObjectPlaceAddress, "Lessee address of the place of destination of the leasing object");
            // A third key whose English text is Pending, separate from PendingAppSt and
            // PendingCnclSt.
            ResourceEN.Add(ResourceKey.Pending, "Pending");

            // Labels combining a verified or unverified flag with the state of an owner change or
            // revert. In the key names, Checked or Unchecked matches the Verified or Unverified
            // wording, and Rev marks the reverted texts.
            ResourceEN.Add(ResourceKey.CheckedInProgress, "Verified, during Owner change");
            ResourceEN.Add(ResourceKey.CheckedChanged, "Verified, Owner changed");
            ResourceEN.Add(ResourceKey.CheckedNotChanged, "Verified, Owner not changed");
            ResourceEN.Add(ResourceKey.CheckedPartiallyChanged, "Verified, Owner partially changed");
            ResourceEN.Add(ResourceKey.UncheckedInProgress, "Unverified, Owner changing in progress");
            ResourceEN.Add(ResourceKey.UncheckedChanged, "Unverified, Owner changed");
            ResourceEN.Add(ResourceKey.UncheckedNotChanged, "Unverified, Owner not changed");
            ResourceEN.Add(ResourceKey.UncheckedPartiallyChanged, "Unverified, Owner partially changed");
            ResourceEN.Add(ResourceKey.UncheckedAutoChanged, "Unverified, Automatic owner changed");
            ResourceEN.Add(ResourceKey.UncheckedAutoNotChanged, "Unverified, Automatic owner not changed");
            ResourceEN.Add(ResourceKey.UncheckedAutoPartiallyChanged, "Unverified, Automatic partial owner changed");
            ResourceEN.Add(ResourceKey.CheckedRevInProgress, "Verified, Owner reverting in progress");
            ResourceEN.Add(ResourceKey.CheckedRevChanged, "Verified, Owner reverted");
            ResourceEN.Add(ResourceKey.CheckedRevNotChanged, "Verified, Owner not reverted");
            ResourceEN.Add(ResourceKey.CheckedRevPartiallyChanged, "Verified, Owner partially reverted");
            ResourceEN.Add(ResourceKey.UncheckedRevInProgress, "Unverified, Owner reverting in progress");
            ResourceEN.Add(ResourceKey.UncheckedRevChanged, "Unverified, Owner reverted");
            ResourceEN.Add(ResourceKey.UncheckedRevNotChanged, "Unverified, Owner not reverted");
            ResourceEN.Add(ResourceKey.UncheckedRevPartiallyChanged, "Unverified, Owner partially reverted");

            // Taxpayer kinds and approval states. SubjectToApproval has the same Armenian text as
            // PendingAppSt, another Armenian text shared by two keys.
            ResourceEN.Add(ResourceKey.VatPayer, "Vat payer");
            ResourceEN.Add(ResourceKey.SalesTaxPayer, "Sales tax payer");
            ResourceEN.Add(ResourceKey.MicroenterpriseEntity, "Microenterprise entity");
            ResourceEN.Add(ResourceKey.OtherTaxPayer, "'Other' tax payer");
            ResourceEN.Add(ResourceKey.SubjectToApproval, "Subject to approval");
            ResourceEN.Add(ResourceKey.ApprovedByBuyer, "Approved by buyer");
            // {0} receives the name of the call that returned no response.
            ResourceEN.Add(ResourceKey.ErrorAccuredDuringWebResponse, "A technical error occurred: the '{0}' call did not return a response.");
            ResourceEN.Add(ResourceKey.MarkingsAreAlreadyReflected, "Markings are already reflected.");
            ResourceEN.Add(ResourceKey.AccessDeniedForOperation, "You do not have permission to perform this action in the e-invoicing.");
            // Two lines, with the serial number in {0} on the first. A key added only in this
            // method and not in FillResourceAM will show its English text in Armenian lookups.
            ResourceEN.Add(ResourceKey.ImpossibleReflectMarkings, "Cannot reflect markings in document with \"{0}\" serial number.\r\nThe document has already been signed by the buyer");
        }

        /// <summary>
        /// Adds the Armenian texts and is called from the static constructor after the English
        /// ones. An entry here is used only when it is non-blank; otherwise Get falls back to the
        /// English table. Placeholder indices should carry the same meaning as in the English
        /// template for the same key, because one argument list serves both languages.
        /// </summary>
        private static void FillResourceAM()
        {
            // Like its English counterpart, this text ends with a space, so text appended after it
            // stays separated.
            ResourceAM.Add(ResourceKey.EInvoicingError, "e-invoicing սխալ․ ");
            // Keeps the same run of spaces before \r\n as the English entry; Get returns it
            // unchanged.
            ResourceAM.Add(ResourceKey.DocAlreadyExistWithId, "Տվյալ պարամետրերով փաստաթուղթ e-invoicing համակարգում արդեն կա                                                                                                           \r\nՍիստեմային համար - {0}");
            ResourceAM.Add(ResourceKey.OtherTypeDocAlreadyExist, "Տվյալ սիստեմային համարով այլ տեսակի փաստաթուղթ e-invoicing համակարգում արդեն կա\r\nՄատակարարման ամսաթիվ - {0}\r\nՏեսակ - {1}\r\nՍիստեմային համար - {2}");
            ResourceAM.Add(ResourceKey.DocAlreadyExistWithDeliveryDate, "Տվյալ պարամետրերով փաստաթուղթ e-invoicing համակարգում արդեն կա\r\nՄատակարարման ամսաթիվ - {0}                                                                                                    \r\nՍիստեմային համար - {1}");
            ResourceAM.Add(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer, "Տվյալ պարամետրերով փաստաթուղթ e-invoicing համակարգում արդեն կա\r\nՄատակարարման ամսաթիվ - {0}\r\nԳնորդ - {1}                                                                                                                   \r\nՍիստեմային համար - {2}");
            ResourceAM.Add(ResourceKey.DocNotExistWithId, "«{0}» սիստեմային համարով փաստաթուղթ e-invoicing համակարգում չկա");
            ResourceAM.Add(ResourceKey.DocNotExistWithSerialNumber, "«{0}» սերիա համարով փաստաթուղթ e-invoicing համակարգում չկա");
            ResourceAM.Add(ResourceKey.Special, "Հատուկ");
            ResourceAM.Add(ResourceKey.TaxPayer, "Հարկ վճարողի անունից");
            ResourceAM.Add(ResourceKey.Supplier, "Մատակարարի անունից");
            ResourceAM.Add(ResourceKey.Principal, "Հանձնարարողի(պրինցիպալի) անունից");
            ResourceAM.Add(ResourceKey.JointCaseMng, "Համատեղ գործերը վարողի անունից");
            ResourceAM.Add(ResourceKey.VatReturn, "ԱԱՀ-ի Վերադարձի Հաշիվ");
            ResourceAM.Add(ResourceKey.Approved, "Հաստատված");
            ResourceAM.Add(ResourceKey.PendingAppSt, "Ենթակա է հաստատման");
            ResourceAM.Add(ResourceKey.AccDocGoods, "Ապրանքների մատակարարման հաշիվ վավերագիր");
            ResourceAM.Add(ResourceKey.AccDocServices, "Ծառայությունների մատուցման, աշխատանքների կատարման հաշիվ վավերագիր");
            ResourceAM.Add(ResourceKey.AccDocTransportation, "Ապրանքի տեղափոխության բեռնագիր");
            ResourceAM.Add(ResourceKey.AccDocExportEEU, "ԵՏՄ արտահանման հաշիվ վավերագիր(արտադրանքների, ապրանքների մատակարարման)");
            ResourceAM.Add(ResourceKey.AccDocTraceableG, "Հետագծելիության ենթակա ապրանքի տեղափոխության բեռնագիր");
            ResourceAM.Add(ResourceKey.InvoiceGoods, "Ապրանքների մատակարարման հարկային հաշիվ");
            ResourceAM.Add(ResourceKey.InvoiceServices, "Ծառայությունների մատուցման, աշխատանքների կատարման հարկային հաշիվ");
            ResourceAM.Add(ResourceKey.InvoiceExcise, "Ակցիզային հարկով հարկվող ապրանքների հարկային հաշիվ");
            ResourceAM.Add(ResourceKey.InvoiceVatReturn, "ԱԱՀ-ի վերադարձի հաշիվ");
            ResourceAM.Add(ResourceKey.InvoiceLeasing, "Լիզինգի առարկայի հանձնման-ընդունման ակտ");
            ResourceAM.Add(ResourceKey.Corrected, "Ճշգրտված");
            ResourceAM.Add(ResourceKey.Corrector, "Ճշգրտող");
            ResourceAM.Add(ResourceKey.Correcting, "Ճշգրտվող");
            // Same text as Approved above, so in Armenian these two keys cannot be told apart by
            // their text.
            ResourceAM.Add(ResourceKey.Accepted, "Հաստատված");
            ResourceAM.Add(ResourceKey.Declined, "Մերժված");
            // PendingCnclSt gets a text different from PendingAppSt here, although both read
            // Pending in English.
            ResourceAM.Add(ResourceKey.PendingCnclSt, "Չեղարկման ընթացքում");
            ResourceAM.Add(ResourceKey.Increasing, "Ավելացում");
            ResourceAM.Add(ResourceKey.Decreasing, "Նվազեցում");
            ResourceAM.Add(ResourceKey.InvoiceIsNotEditable, "Հաշիվը խմբագրման ենթակա չէ։ Վիճակ - {0}");
            ResourceAM.Add(ResourceKey.Issued, "Դուրս գրված");
            ResourceAM.Add(ResourceKey.Draft, "Սևագիր");
            ResourceAM.Add(ResourceKey.Invalid, "Անվավեր");
            ResourceAM.Add(ResourceKey.WaitingInvalidationAcceptance, "Սպասում չեղարկման հաստատմանը");
            ResourceAM.Add(ResourceKey.Cancelled, "Չեղարկված");
            ResourceAM.Add(ResourceKey.Deleted, "Հեռացված");
            ResourceAM.Add(ResourceKey.PhoneOperatorCannotBeEmpty, "Հեռախոսային օպերատորը չի կարող լինել դատարկ");
            ResourceAM.Add(ResourceKey.PhoneNumberCannotBeEmpty, "Հեռախոսահամարը չի կարող լինել դատարկ");
            // Guillemets quote the argument here, where the English text uses double quotes.
            ResourceAM.Add(ResourceKey.IncorrectDirectoryPath, "«{0}» ճանապարհը սխալ է կամ հասանելի չէ");
            ResourceAM.Add(ResourceKey.FileDoesNotExist, "«{0}» ֆայլը գոյություն չունի");
            ResourceAM.Add(ResourceKey.FileAlreadyExists, "«{0}» ֆայլը գոյություն ունի");
            ResourceAM.Add(ResourceKey.RepeatedRowsInListNeedToDoFromEInvoicing, "Ցուցակում կան կրկնվող տողեր։ Անհրաժեշտ է ճշգրտումը կատարել e-invoicing համակարգից");
            ResourceAM.Add(ResourceKey.ProductAbsentInEInvoicing, "Ապրանքը բացակայում է e-invoicing համակարգում\r\nԱպրանք - {0}\r\nՉափման միավոր - {1}\r\nԳին - {2}");
            ResourceAM.Add(ResourceKey.HashCalculating, "Նախապատրաստում ստորագրման");
            ResourceAM.Add(ResourceKey.SignWaiting, "Ենթակա է ստորագրման");
            ResourceAM.Add(ResourceKey.Failed, "Ձախողված");
            ResourceAM.Add(ResourceKey.SignFailed, "Ստորագրման ձախողում");
            ResourceAM.Add(ResourceKey.SignProcessing, "Ստորագրման ընթացքում");
            ResourceAM.Add(ResourceKey.Signed, "Ստորագրված");
            ResourceAM.Add(ResourceKey.SignStatusChanged, "Առկա է ստորագրման կարգավիճակի փոփոխություն, խնդրում ենք թարմացնել էջը։");
            ResourceAM.Add(ResourceKey.EntityNotFound, "Հաշիվը կամ փաթեթը բացակայում է e-invoicing համակարգից։");
            ResourceAM.Add(ResourceKey.SpecialTaxSystem, "Հարկման հատուկ համակարգ");

            ResourceAM.Add(ResourceKey.VatExempt, "ԱԱՀ-ից ազատված");
            ResourceAM.Add(ResourceKey.VatZeroRate, "ԱԱՀ-ի 0% դրույքաչափով հարկվող");
            ResourceAM.Add(ResourceKey.Export, "Արտահանում");
            ResourceAM.Add(ResourceKey.ExportEAEUAir, "ԵՏՄ օդային տրանսպորտով արտահանում");
            ResourceAM.Add(ResourceKey.ExcludedFromVAT, "ԱԱՀ-ով հարկման օբյեկտ չհամարվող");
            ResourceAM.Add(ResourceKey.VatNonPayers, "ԱԱՀ չվճարողներ");
            ResourceAM.Add(ResourceKey.VatOther, "Այլ");

            ResourceAM.Add(ResourceKey.InvoiceFormatIsIncorrect, "Հարկային հաշիվը չի համապատասխանում պահանջվող ձևաչափին");
            ResourceAM.Add(ResourceKey.AccDocFormatIsIncorrect, "Հաշվարկային փաստաթուղթը չի համապատասխանում պահանջվող ձևաչափին");

            ResourceAM.Add(ResourceKey.WaitTimeoutExpired, "Սպասելու ժամանակը սպառվել է");

            ResourceAM.Add(ResourceKey.NewRegistered, "Նոր գրանցված");
            ResourceAM.Add(ResourceKey.Active, "Գործող");
            ResourceAM.Add(ResourceKey.Bankrupt, "Սնանկ");
            ResourceAM.Add(ResourceKey.Dissolved, "Լուծարված");
            ResourceAM.Add(ResourceKey.Died, "Մահացած");
            ResourceAM.Add(ResourceKey.IncorrectlyProvided, "Սխալմամբ տրամադրված");
            ResourceAM.Add(ResourceKey.DissolvedMerged, "Լուծարված-միաձուլված");
            ResourceAM.Add(ResourceKey.DissolvedUnited, "Լուծարված-միավորված");
            ResourceAM.Add(ResourceKey.TimedSuspended, "Ժամանակավոր դադարեցված");
            ResourceAM.Add(ResourceKey.DissolvedProcess, "Լուծարման գործընթացում");
            ResourceAM.Add(ResourceKey.ExtractedFromAccounting, "Հաշվառումից հանված");
            ResourceAM.Add(ResourceKey.InRiskOfBankruptcy, "Սնանկության վտանգի վարույթում գտնվող");
            ResourceAM.Add(ResourceKey.Unknown, "Անհայտ");

            // {0} is the product name and {1} the classifier code, matching the meaning of the
            // English template's arguments, though the order in which they appear differs.
            ResourceAM.Add(ResourceKey.WrongClassifier, "«{0}» անունով ապրանքի համար «{1}» ԱՏԳԱԱ ծածկագիրը սխալ է");
            ResourceAM.Add(ResourceKey.ProductParentIdAbsentInEInvoicing, "«{0}» անունով ապրանքի նույնականացուցիչը հիմք հաշվում բացակայում է");

            ResourceAM.Add(ResourceKey.NeedToFillDateTime, "Անհրաժեշտ է նշել ամսաթվային դաշտերից առնվազն մեկի և՛ սկիզբը և՛ ավարտը");
            ResourceAM.Add(ResourceKey.NeedToFillDateTimeOrSerialNumber, "Անհրաժեշտ է նշել սերիա համարը կամ ամսաթվային դաշտերից առնվազն մեկի և՛ սկիզբը և՛ ավարտը");

            ResourceAM.Add(ResourceKey.EInvoicingLoginError, "«{0}» օգտագործողի մուտքը համակարգ հնարավոր է որոշ ժամանակ անց");
            ResourceAM.Add(ResourceKey.FieldValueCannotExceedLength, "«{0}» դաշտի արժեքը չի կարող գերազանցել {1} նիշը");

            ResourceAM.Add(ResourceKey.PlaceFromWhereGoodsAreSupplied, "Վայր, որտեղից ապրանքները մատակարարվում (առաքվում) են");
            ResourceAM.Add(ResourceKey.DestinationAddressOfGoods, "Մատակարարվող (առաքվող) ապրանքների նշանակման վայր (հասցե)");
            ResourceAM.Add(ResourceKey.AdditionalInfoPersonSupplyingGoods, "Ապրանքներ մատակարարող (առաքող) անձի լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.AdditionalInfoPersonPurchasingGoods, "Ապրանքներ ձեռք բերող անձի լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.AdditionalInfoPersonProvidingServices, "Ծառայություններ մատուցող (աշխատանքներ կատարող) անձի տվյալներ");
            ResourceAM.Add(ResourceKey.AdditionalInfoPersonReceivingServices, "Ծառայություններ (աշխատանքներ) ստացող անձի լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.AdditionalInfo, "Լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.LessorAdditionalInfo, "Լիզինգատուի լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.LesseeAdditionalInfo, "Լիզինգառուի լրացուցիչ տվյալներ");
            ResourceAM.Add(ResourceKey.LessorActivityCarriedOutPlaceAddress, "Լիզինգատուի գործունեությունը փաստացի իրականացնելու վայրի հասցե");
            ResourceAM.Add(ResourceKey.LessorDeliveryHandoverLeasingObjectPlaceAddress, "Լիզինգի առարկայի առաքման կամ հանձնման վայրի հասցե");
            ResourceAM.Add(ResourceKey.LesseeActivityCarriedOutPlaceAddress, "Լիզինգառուի գործունեությունը փաստացի իրականացնելու վայրի հասցե");
            ResourceAM.Add(ResourceKey.LesseeDestinationLeasingObjectPlaceAddress, "Լիզինգի առարկայի նշանակման վայրի հասցե");
            // Pending's Armenian text differs from those of PendingAppSt and PendingCnclSt, unlike
            // the shared English word.
            ResourceAM.Add(ResourceKey.Pending, "Ընթացիկ");

            ResourceAM.Add(ResourceKey.CheckedInProgress, "Ստուգված, Սեփականատերը փոխելու ընթացքում");
            ResourceAM.Add(ResourceKey.CheckedChanged, "Ստուգված, Սեփականատերը փոխված");
            ResourceAM.Add(ResourceKey.CheckedNotChanged, "Ստուգված, Սեփականատերը չփոխված");
            ResourceAM.Add(ResourceKey.CheckedPartiallyChanged, "Ստուգված, Սեփականատերը մասնակի փոխված");
            ResourceAM.Add(ResourceKey.UncheckedInProgress, "Չստուգված, Սեփականատերը փոխելու ընթացքում");
            ResourceAM.Add(ResourceKey.UncheckedChanged, "Չստուգված, Սեփականատերը փոխված");
            ResourceAM.Add(ResourceKey.UncheckedNotChanged, "Չստուգված, Սեփականատերը չփոխված");
            ResourceAM.Add(ResourceKey.UncheckedPartiallyChanged, "Չստուգված, Սեփականատերը մասնակի փոխված");
            ResourceAM.Add(ResourceKey.UncheckedAutoChanged, "Չստուգված, ինքնաշխատ սեփականատերը փոխված");
            ResourceAM.Add(ResourceKey.UncheckedAutoNotChanged, "Չստուգված, ինքնաշխատ սեփականատերը չփոխված");
            ResourceAM.Add(ResourceKey.UncheckedAutoPartiallyChanged, "Չստուգված, ինքնաշխատ մասնակի սեփականատերը փոխված");
            ResourceAM.Add(ResourceKey.CheckedRevInProgress, "Ստուգված, Սեփականատերը հետ փոխելու ընթացքում");
            ResourceAM.Add(ResourceKey.CheckedRevChanged, "Ստուգված, Սեփականատերը հետ փոխված");
            ResourceAM.Add(ResourceKey.CheckedRevNotChanged, "Ստուգված, Սեփականատերը հետ չփոխված");
            ResourceAM.Add(ResourceKey.CheckedRevPartiallyChanged, "Ստուգված, Սեփականատերը մասնակի հետ փոխված");
            ResourceAM.Add(ResourceKey.UncheckedRevInProgress, "Չստուգված, Սեփականատերը հետ փոխելու ընթացքում");
            ResourceAM.Add(ResourceKey.UncheckedRevChanged, "Չստուգված, Սեփականատերը հետ փոխված");
            ResourceAM.Add(ResourceKey.UncheckedRevNotChanged, "Չստուգված, Սեփականատերը հետ չփոխված");
            ResourceAM.Add(ResourceKey.UncheckedRevPartiallyChanged, "Չստուգված, Սեփականատերը մասնակի հետ փոխված");

            ResourceAM.Add(ResourceKey.VatPayer, "ԱԱՀ վճարող");
            ResourceAM.Add(ResourceKey.SalesTaxPayer, "Շրջանառության հարկ վճարող");
            ResourceAM.Add(ResourceKey.MicroenterpriseEntity, "Միկրոձեռնարկատիրության սուբյեկտ");
            ResourceAM.Add(ResourceKey.OtherTaxPayer, "«Այլ» հարկ վճարող");
            // Identical to the PendingAppSt text added earlier in this method.
            ResourceAM.Add(ResourceKey.SubjectToApproval, "Ենթակա է հաստատման");
            ResourceAM.Add(ResourceKey.ApprovedByBuyer, "Հաստատված գնորդի կողմից");
            ResourceAM.Add(ResourceKey.ErrorAccuredDuringWebResponse, "Առկա է տեխնիկական սխալ. '{0}' կանչը պատասխան չի վերադարձրել");
            ResourceAM.Add(ResourceKey.MarkingsAreAlreadyReflected, "Դրոշմավորման ծածկագրերն արդեն արտացոլված են");
            ResourceAM.Add(ResourceKey.AccessDeniedForOperation, "Տվյալ գործողությունը e-invoicing համակարգում կատարելու իրավասություն չունեք");
            // Unlike most quoted Armenian messages here, this one wraps {0} in plain double
            // quotes, the same as its English counterpart.
            ResourceAM.Add(ResourceKey.ImpossibleReflectMarkings, "\"{0}\" սերիա համարով փաստաթղթում հնարավոր չէ արտացոլել դրոշմավորման ծածկագրերը։\r\nՀաշիվը գնորդի կողմից արդեն ստորագրված է");
        }


        #endregion
    }
}
