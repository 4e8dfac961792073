/*
 * Translates each of the tax service's enumerations to and from fixed upper-case string codes, and
 * turns values or codes into caption text fetched through Resources.Get. Every converter is a
 * standalone static switch, so there is no shared state and no required call order; an
 * Encode/Decode pair stays consistent only because both list the same codes by hand. Most pairs
 * map None to the empty string and read empty or null back as None, while a few decoders reject
 * null or have no None at all. Any unlisted value or code ends in an ArgumentException, and string
 * matching is exact and case-sensitive. BehalfOfType also has an integer procedure mapping whose
 * meaning depends on the document type.
 */
using System;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Some types of encode / decode
/// </summary>
public static class EncodeDecodeTypes
{
    /// <summary>
    /// Encode BehalfOf type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeBehalfOfType(BehalfOfType value)
    {
        // Each listed member maps to one fixed code, and None maps to the empty string, which
        // DecodeBehalfOfType reads back as None. Any other value, such as an integer cast to
        // BehalfOfType with no arm here, throws instead of producing a code.
        return value switch
               {
                   BehalfOfType.None         => "",
                   BehalfOfType.TaxPayer     => "TAXPAYER",
                   BehalfOfType.Supplier     => "SUPPLIER",
                   BehalfOfType.Principal    => "PRINCIPAL",
                   BehalfOfType.JointCaseMng => "JOINT_CASE_MNG",
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode BehalfOfType type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static BehalfOfType DecodeBehalfOfType(string value)
    {
        // Inverse of EncodeBehalfOfType: both empty and null give None. Matching is exact, so
        // "taxpayer" or " TAXPAYER" falls to the throwing arm. A new member has to be added to
        // both switches, or a value that encodes will fail to decode.
        return value switch
               {
                   "" or null       => BehalfOfType.None,
                   "TAXPAYER"       => BehalfOfType.TaxPayer,
                   "SUPPLIER"       => BehalfOfType.Supplier,
                   "PRINCIPAL"      => BehalfOfType.Principal,
                   "JOINT_CASE_MNG" => BehalfOfType.JointCaseMng,
                   _                => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Turns an integer procedure code into a BehalfOfType. The meaning of a code depends on
    /// whether the document is an invoice, so the same number can decode differently. Codes with no
    /// branch return None rather than throwing, unlike the string decoders in this class.
    /// </summary>
    public static BehalfOfType DecodeBehalfOf(TaxDocType taxDocType,
                                              int        procedure)
    {
        // Any TaxDocType other than Invoice takes the else branch, so every non-invoice document
        // shares the second, shorter table.
        if (taxDocType == TaxDocType.Invoice)
        {
            // Invoice table: 2, 3, 4 and 6 map to four parties. For example, (Invoice, 3) returns
            // Supplier, and EncodeBehalfOf(Invoice, Supplier) gives 3 back. Codes 0, 1, 5 and all
            // others skip every check here and fall through to None.
            if (procedure == 2) return BehalfOfType.TaxPayer;

            // Supplier has a code only in the invoice table, so no non-invoice procedure ever
            // decodes to it.
            if (procedure == 3) return BehalfOfType.Supplier;

            // Principal is 4 for invoices but 2 for every other document type.
            if (procedure == 4) return BehalfOfType.Principal;

            // Code 5 has no branch, so (Invoice, 5) passes all four checks and returns None.
            if (procedure == 6) return BehalfOfType.JointCaseMng;
        }
        else
        {
            // Non-invoice table: 1 is TaxPayer and 2 is Principal. So (other type, 2) yields
            // Principal while (Invoice, 2) yields TaxPayer, and callers must pass the same
            // document type that was used when encoding.
            if (procedure == 1) return BehalfOfType.TaxPayer;

            // Supplier and JointCaseMng have no non-invoice code, so any code other than 1 and 2
            // gives None in this branch.
            if (procedure == 2) return BehalfOfType.Principal;
        }

        // Reached for any unlisted procedure code in either branch, including zero and negative
        // numbers.
        return BehalfOfType.None;
    }

    /// <summary>
    /// Inverse of DecodeBehalfOf over the same two tables. A party with no code for the given
    /// document type, such as Supplier on a non-invoice document, returns 0, which DecodeBehalfOf
    /// then reads as None.
    /// </summary>
    public static int EncodeBehalfOf(TaxDocType taxDocType,
                                     BehalfOfType behalfOfType)
    {
        // Tests the same condition as DecodeBehalfOf, so a round trip through both methods picks
        // the same table.
        if (taxDocType == TaxDocType.Invoice)
        {
            // Invoice codes. For example, TaxPayer gives 2; None and any unlisted value skip all
            // four checks and end at 0.
            if (behalfOfType == BehalfOfType.TaxPayer) return 2;

            // Supplier is 3 only on invoices; on other documents it falls through to 0.
            if (behalfOfType == BehalfOfType.Supplier) return 3;

            // Principal is 4 here, matching the invoice branch of DecodeBehalfOf.
            if (behalfOfType == BehalfOfType.Principal) return 4;

            // JointCaseMng is 6, leaving 5 unused in the invoice table.
            if (behalfOfType == BehalfOfType.JointCaseMng) return 6;
        }
        else
        {
            // Non-invoice codes: only TaxPayer (1) and Principal (2) have one.
            if (behalfOfType == BehalfOfType.TaxPayer) return 1;

            // Principal is 2 here but 4 on invoices, so the same party encodes to different
            // numbers depending on the document type.
            if (behalfOfType == BehalfOfType.Principal) return 2;
        }

        // 0 is the shared no-code result. No branch in DecodeBehalfOf matches 0, so decoding it
        // returns None for either document type.
        return 0;
    }

    /// <summary>
    /// Get BehalfOf type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetBehalfOfCaption(this BehalfOfType value)
    {
        // Extension method, so callers can write value.GetBehalfOfCaption(). None gives the empty
        // string without calling Resources, and the other members each pass their own ResourceKey.
        // TaxPayer, Supplier, Principal and JointCaseMng share their keys with the matching
        // InvoiceSort captions.
        return value switch
               {
                   BehalfOfType.None         => "",
                   BehalfOfType.TaxPayer     => Resources.Get(ResourceKey.TaxPayer),
                   BehalfOfType.Supplier     => Resources.Get(ResourceKey.Supplier),
                   BehalfOfType.Principal    => Resources.Get(ResourceKey.Principal),
                   BehalfOfType.JointCaseMng => Resources.Get(ResourceKey.JointCaseMng),
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode invoice type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeInvoiceType(InvoiceType value)
    {
        // InvoiceType codes. VAT_RETURN here is the same text as the InvoiceSort code for
        // VatReturn, so the string alone does not tell which enum it came from.
        return value switch
               {
                   InvoiceType.None      => "",
                   InvoiceType.Goods     => "GOODS",
                   InvoiceType.Services  => "SERVICES",
                   InvoiceType.Excise    => "EXCISE",
                   InvoiceType.Leasing   => "LEASING",
                   InvoiceType.VatReturn => "VAT_RETURN",
                   _                     => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode invoice type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static InvoiceType DecodeInvoiceType(string value)
    {
        // Inverse of EncodeInvoiceType, with empty and null both read as None.
        // GetInvoiceTypeCaption further down accepts these same codes as raw strings.
        return value switch
               {
                   "" or null    => InvoiceType.None,
                   "GOODS"       => InvoiceType.Goods,
                   "SERVICES"    => InvoiceType.Services,
                   "EXCISE"      => InvoiceType.Excise,
                   "LEASING"     => InvoiceType.Leasing,
                   "VAT_RETURN"  => InvoiceType.VatReturn,
                   _             => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get invoice type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetInvoiceCaption(this InvoiceType value)
    {
        // Extension caption per InvoiceType. The keys match those GetInvoiceTypeCaption uses for
        // the same string codes, so both routes resolve a given type through the same key.
        return value switch
               {
                   InvoiceType.None      => "",
                   InvoiceType.Goods     => Resources.Get(ResourceKey.InvoiceGoods),
                   InvoiceType.Services  => Resources.Get(ResourceKey.InvoiceServices),
                   InvoiceType.Excise    => Resources.Get(ResourceKey.InvoiceExcise),
                   InvoiceType.Leasing   => Resources.Get(ResourceKey.InvoiceLeasing),
                   InvoiceType.VatReturn => Resources.Get(ResourceKey.InvoiceVatReturn),
                   _                     => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode account document type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeAccDocType(AccDocType value)
    {
        // AccDocType codes all carry an ACC_DOC_ prefix. This keeps them distinct from the
        // InvoiceType codes when both are passed through GetInvoiceTypeCaption.
        return value switch
               {
                   AccDocType.None                => "",
                   AccDocType.AccDocGoods         => "ACC_DOC_GOODS",
                   AccDocType.AccDocServices      => "ACC_DOC_SERVICES",
                   AccDocType.AccDocExportEEU     => "ACC_DOC_EXPORT_EEU",
                   AccDocType.AccDocTraceableG    => "ACC_DOC_TRACEABLE_G",
                   AccDocType.AccDocTransportation => "ACC_DOC_TRANSPORTATION",
                   _                              => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode account document type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static AccDocType DecodeAccDocType(string value)
    {
        // Unlike most decoders here, only the empty string maps to None. A null input matches no
        // constant pattern and reaches the throwing arm.
        return value switch
               {
                   "" => AccDocType.None,
                   "ACC_DOC_GOODS" => AccDocType.AccDocGoods,
                   "ACC_DOC_SERVICES" => AccDocType.AccDocServices,
                   "ACC_DOC_EXPORT_EEU" => AccDocType.AccDocExportEEU,
                   "ACC_DOC_TRACEABLE_G" => AccDocType.AccDocTraceableG,
                   "ACC_DOC_TRANSPORTATION" => AccDocType.AccDocTransportation,
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get account document type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetAccDocCaption(this AccDocType value)
    {
        // Extension caption for AccDocType. None returns the empty string, and each other member
        // uses the key of the same name.
        return value switch
               {
                   AccDocType.None => "",
                   AccDocType.AccDocGoods => Resources.Get(ResourceKey.AccDocGoods),
                   AccDocType.AccDocServices => Resources.Get(ResourceKey.AccDocServices),
                   AccDocType.AccDocExportEEU => Resources.Get(ResourceKey.AccDocExportEEU),
                   AccDocType.AccDocTraceableG => Resources.Get(ResourceKey.AccDocTraceableG),
                   AccDocType.AccDocTransportation => Resources.Get(ResourceKey.AccDocTransportation),
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode status
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeStatus(Status value)
    {
        // Status codes. None encodes as the empty string, which DecodeStatus reads back as None
        // together with null.
        return value switch
               {
                   Status.None                        => "",
                   Status.Issued                      => "ISSUED",
                   Status.Approved                    => "APPROVED",
                   Status.Draft                       => "DRAFT",
                   Status.Invalid                     => "INVALID",
                   Status.WaitingInvalidationAcceptance => "WAITING_INVALIDATION_ACCEPTANCE",
                   Status.Cancelled                   => "CANCELLED",
                   Status.Deleted                     => "DELETED",
                   _                                  => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode status
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static Status DecodeStatus(string value)
    {
        // Exact-match inverse of EncodeStatus, covering seven codes plus the empty one; lower-case
        // or padded text throws.
        return value switch
               {
                   "" or null                => Status.None,
                   "ISSUED"                  => Status.Issued,
                   "APPROVED"                => Status.Approved,
                   "DRAFT"                   => Status.Draft,
                   "INVALID"                 => Status.Invalid,
                   "WAITING_INVALIDATION_ACCEPTANCE" => Status.WaitingInvalidationAcceptance,
                   "CANCELLED"               => Status.Cancelled,
                   "DELETED"                 => Status.Deleted,
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get status caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetStatusCaption(this Status value)
    {
        // Caption keys do not all share the member's name: Issued uses SubjectToApproval, Approved
        // uses ApprovedByBuyer, and WaitingInvalidationAcceptance uses PendingCnclSt.
        // PendingCnclSt is the same key as CancellationState.Pending, so those two resolve through
        // one key.
        return value switch
               {
                   Status.None                        => "",
                   Status.Issued                      => Resources.Get(ResourceKey.SubjectToApproval),
                   Status.Approved                    => Resources.Get(ResourceKey.ApprovedByBuyer),
                   Status.Draft                       => Resources.Get(ResourceKey.Draft),
                   Status.Invalid                     => Resources.Get(ResourceKey.Invalid),
                   Status.WaitingInvalidationAcceptance => Resources.Get(ResourceKey.PendingCnclSt),
                   Status.Cancelled                   => Resources.Get(ResourceKey.Cancelled),
                   Status.Deleted                     => Resources.Get(ResourceKey.Deleted),
                   _                                  => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode invoice sort
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeInvoiceSort(InvoiceSort value)
    {
        // InvoiceSort codes reuse the BehalfOfType strings TAXPAYER, SUPPLIER, PRINCIPAL and
        // JOINT_CASE_MNG, and add SPECIAL and VAT_RETURN. Those four shared strings decode with
        // either DecodeBehalfOfType or DecodeInvoiceSort, while SPECIAL and VAT_RETURN throw in
        // the former.
        return value switch
               {
                   InvoiceSort.None         => "",
                   InvoiceSort.Special      => "SPECIAL",
                   InvoiceSort.TaxPayer     => "TAXPAYER",
                   InvoiceSort.Supplier     => "SUPPLIER",
                   InvoiceSort.Principal    => "PRINCIPAL",
                   InvoiceSort.JointCaseMng => "JOINT_CASE_MNG",
                   InvoiceSort.VatReturn    => "VAT_RETURN",
                   _                        => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode invoice sort
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static InvoiceSort DecodeInvoiceSort(string value)
    {
        // Inverse of EncodeInvoiceSort; empty and null give None, and all six other codes map back
        // to their members.
        return value switch
               {
                   "" or null       => InvoiceSort.None,
                   "SPECIAL"        => InvoiceSort.Special,
                   "TAXPAYER"       => InvoiceSort.TaxPayer,
                   "SUPPLIER"       => InvoiceSort.Supplier,
                   "PRINCIPAL"      => InvoiceSort.Principal,
                   "JOINT_CASE_MNG" => InvoiceSort.JointCaseMng,
                   "VAT_RETURN"     => InvoiceSort.VatReturn,
                   _                => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get invoice sort caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetInvoiceSortCaption(InvoiceSort value)
    {
        // Not an extension method, unlike the BehalfOfType caption. The four shared parties use
        // the same ResourceKey values as GetBehalfOfCaption, and Special and VatReturn have their
        // own keys.
        return value switch
               {
                   InvoiceSort.None         => "",
                   InvoiceSort.Special      => Resources.Get(ResourceKey.Special),
                   InvoiceSort.TaxPayer     => Resources.Get(ResourceKey.TaxPayer),
                   InvoiceSort.Supplier     => Resources.Get(ResourceKey.Supplier),
                   InvoiceSort.Principal    => Resources.Get(ResourceKey.Principal),
                   InvoiceSort.JointCaseMng => Resources.Get(ResourceKey.JointCaseMng),
                   InvoiceSort.VatReturn    => Resources.Get(ResourceKey.VatReturn),
                   _                        => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode buyer is type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeBuyerIsType(BuyerIsType value)
    {
        // Only two buyer kinds have codes, and None gives the empty string. This class has no
        // caption method for BuyerIsType.
        return value switch
               {
                   BuyerIsType.None          => "",
                   BuyerIsType.NoTin         => "NO_TIN",
                   BuyerIsType.NaturalPerson => "NATURAL_PERSON",
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode buyer is type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static BuyerIsType DecodeBuyerIsType(string value)
    {
        // Empty or null decode to None; any other text, including lower-case forms, throws.
        return value switch
               {
                   "" or null       => BuyerIsType.None,
                   "NO_TIN"         => BuyerIsType.NoTin,
                   "NATURAL_PERSON" => BuyerIsType.NaturalPerson,
                   _                => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode correction state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeCorrectionState(CorrectionState value)
    {
        // CorrectionState codes: the three non-None states encode to their member names in upper
        // case.
        return value switch
               {
                   CorrectionState.None       => "",
                   CorrectionState.Correcting => "CORRECTING",
                   CorrectionState.Corrected  => "CORRECTED",
                   CorrectionState.Corrector  => "CORRECTOR",
                   _                          => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode correction state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static CorrectionState DecodeCorrectionState(string value)
    {
        // Inverse of EncodeCorrectionState, with empty and null read as None.
        return value switch
               {
                   "" or null   => CorrectionState.None,
                   "CORRECTING" => CorrectionState.Correcting,
                   "CORRECTED"  => CorrectionState.Corrected,
                   "CORRECTOR"  => CorrectionState.Corrector,
                   _            => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get correction state type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetCorrectionStateCaption(CorrectionState value)
    {
        // Static, non-extension caption. None returns the empty string, and the other states use
        // same-named keys.
        return value switch
               {
                   CorrectionState.None       => "",
                   CorrectionState.Correcting => Resources.Get(ResourceKey.Correcting),
                   CorrectionState.Corrected  => Resources.Get(ResourceKey.Corrected),
                   CorrectionState.Corrector  => Resources.Get(ResourceKey.Corrector),
                   _                          => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode correction type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeCorrectionType(CorrectionType value)
    {
        // CorrectionType has two directional codes plus the empty None.
        return value switch
               {
                   CorrectionType.None       => "",
                   CorrectionType.Increasing => "INCREASING",
                   CorrectionType.Decreasing => "DECREASING",
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode correction type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static CorrectionType DecodeCorrectionType(string value)
    {
        // Inverse of EncodeCorrectionType; empty and null give None, and anything else unlisted
        // throws.
        return value switch
               {
                   "" or null   => CorrectionType.None,
                   "INCREASING" => CorrectionType.Increasing,
                   "DECREASING" => CorrectionType.Decreasing,
                   _            => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get correction type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetCorrectionTypeCaption(CorrectionType value)
    {
        // Caption for CorrectionType, with None giving the empty string and each direction its
        // same-named key.
        return value switch
               {
                   CorrectionType.None       => "",
                   CorrectionType.Increasing => Resources.Get(ResourceKey.Increasing),
                   CorrectionType.Decreasing => Resources.Get(ResourceKey.Decreasing),
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode approval state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeApprovalState(ApprovalState value)
    {
        // ApprovalState codes. APPROVED is the same text as the Status code for Approved, and
        // PENDING the same as CancellationState.Pending, so a code must be decoded with the
        // decoder for the field it came from.
        return value switch
               {
                   ApprovalState.None      => "",
                   ApprovalState.Approved  => "APPROVED",
                   ApprovalState.Pending   => "PENDING",
                   _                       => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode approval state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static ApprovalState DecodeApprovalState(string value)
    {
        // Empty and null give None, and APPROVED and PENDING map back to their members.
        return value switch
               {
                   "" or null => ApprovalState.None,
                   "APPROVED" => ApprovalState.Approved,
                   "PENDING"  => ApprovalState.Pending,
                   _          => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get approval state type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetApprovalStateCaption(ApprovalState value)
    {
        // Pending uses PendingAppSt, a different key from the PendingCnclSt used by the
        // cancellation and status captions.
        return value switch
               {
                   ApprovalState.None     => "",
                   ApprovalState.Approved => Resources.Get(ResourceKey.Approved),
                   ApprovalState.Pending  => Resources.Get(ResourceKey.PendingAppSt),
                   _                      => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode cancellation state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeCancellationState(CancellationState value)
    {
        // CancellationState codes. ACCEPT and DECLINE are the verb forms, while the caption keys
        // below are Accepted and Declined.
        return value switch
               {
                   CancellationState.None    => "",
                   CancellationState.Pending => "PENDING",
                   CancellationState.Accept  => "ACCEPT",
                   CancellationState.Decline => "DECLINE",
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode cancellation state type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static CancellationState DecodeCancellationState(string value)
    {
        // Inverse of EncodeCancellationState; empty and null give None.
        return value switch
               {
                   "" or null => CancellationState.None,
                   "PENDING" => CancellationState.Pending,
                   "ACCEPT"  => CancellationState.Accept,
                   "DECLINE" => CancellationState.Decline,
                   _         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get cancellation state type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetCancellationStateCaption(CancellationState value)
    {
        // Pending shares PendingCnclSt with Status.WaitingInvalidationAcceptance, and Accept and
        // Decline use Accepted and Declined.
        return value switch
               {
                   CancellationState.None    => "",
                   CancellationState.Pending => Resources.Get(ResourceKey.PendingCnclSt),
                   CancellationState.Accept  => Resources.Get(ResourceKey.Accepted),
                   CancellationState.Decline => Resources.Get(ResourceKey.Declined),
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode notify type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string EncodeNotifyType(bool value)
    {
        // Booleans have no None: true becomes TRUTH and false becomes FALSE. DecodeNotifyType
        // accepts only these two exact strings.
        return value ? "TRUTH" : "FALSE";
    }

    /// <summary>
    /// Decode notify type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static bool DecodeNotifyType(string value)
    {
        // Empty, null and any other text, including "TRUE" or "true", throw, since only TRUTH and
        // FALSE are matched.
        return value switch
               {
                   "TRUTH" => true,
                   "FALSE" => false,
                   _       => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode identity type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeIdentityType(IdentityType value)
    {
        // Nine identity codes plus the empty None. ConventionalTravelDoc is the one member whose
        // code spells the word in full, as CONVENTIONAL_TRAVEL_DOCUMENT, so codes cannot be
        // derived from member names alone.
        return value switch
               {
                   IdentityType.None                   => "",
                   IdentityType.RAPassport             => "RA_PASSPORT",
                   IdentityType.BirthCert              => "BIRTH_CERT",
                   IdentityType.ResidenceCard          => "RESIDENCE_CARD",
                   IdentityType.ConventionalTravelDoc  => "CONVENTIONAL_TRAVEL_DOCUMENT",
                   IdentityType.IdCard                 => "ID_CARD",
                   IdentityType.BiometricPassport      => "BIOMETRIC_PASSPORT",
                   IdentityType.ForeignPassportWork    => "FOREIGN_PASSPORT_WORK",
                   IdentityType.ForeignPassport        => "FOREIGN_PASSPORT",
                   IdentityType.ForeignBirthCert       => "FOREIGN_BIRTH_CERT",
                   _                                   => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode identity type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static IdentityType DecodeIdentityType(string value)
    {
        // Exact-match inverse. FOREIGN_PASSPORT and FOREIGN_PASSPORT_WORK are separate constants,
        // so neither matches the other by prefix.
        return value switch
               {
                   "" or null                     => IdentityType.None,
                   "RA_PASSPORT"                  => IdentityType.RAPassport,
                   "BIRTH_CERT"                   => IdentityType.BirthCert,
                   "RESIDENCE_CARD"               => IdentityType.ResidenceCard,
                   "CONVENTIONAL_TRAVEL_DOCUMENT" => IdentityType.ConventionalTravelDoc,
                   "ID_CARD"                      => IdentityType.IdCard,
                   "BIOMETRIC_PASSPORT"           => IdentityType.BiometricPassport,
                   "FOREIGN_PASSPORT_WORK"        => IdentityType.ForeignPassportWork,
                   "FOREIGN_PASSPORT"             => IdentityType.ForeignPassport,
                   "FOREIGN_BIRTH_CERT"           => IdentityType.ForeignBirthCert,
                   _                              => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode VAT rate
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeVatRate(VatRate value)
    {
        // VatRate.None encodes to the empty string, while NoVat encodes to the text NONE. These
        // are two distinct values with two distinct codes.
        return value switch
               {
                   VatRate.None   => "",
                   VatRate.NoVat  => "NONE",
                   VatRate.Vat20  => "VAT_20",
                   _              => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode VAT rate
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static VatRate DecodeVatRate(string value)
    {
        // Empty or null decode to None, but the literal NONE decodes to NoVat; for example,
        // DecodeVatRate("NONE") returns NoVat, not None.
        return value switch
               {
                   "" or null => VatRate.None,
                   "NONE"  => VatRate.NoVat,
                   "VAT_20" => VatRate.Vat20,
                   _       => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode previous document type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodePreviousDocumentType(PreviousDocumentType value)
    {
        // Previous-document kinds. OTHER is also a code for TransportationMethod and
        // SocialCostType, so it only has meaning together with its field.
        return value switch
               {
                   PreviousDocumentType.None              => "",
                   PreviousDocumentType.CustomsDeclaration => "CUSTOMS_DECLARATION",
                   PreviousDocumentType.AccountingDocument => "ACCOUNTING_DOCUMENT",
                   PreviousDocumentType.Other             => "OTHER",
                   _                                      => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode previous document type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static PreviousDocumentType DecodePreviousDocumentType(string value)
    {
        // Inverse of EncodePreviousDocumentType; empty and null give None.
        return value switch
               {
                   "" or null            => PreviousDocumentType.None,
                   "CUSTOMS_DECLARATION" => PreviousDocumentType.CustomsDeclaration,
                   "ACCOUNTING_DOCUMENT" => PreviousDocumentType.AccountingDocument,
                   "OTHER"               => PreviousDocumentType.Other,
                   _                     => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode transportation method
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeTransportationMethod(TransportationMethod value)
    {
        // Transport codes; None encodes as the empty string.
        return value switch
               {
                   TransportationMethod.None       => "",
                   TransportationMethod.Air        => "AIR",
                   TransportationMethod.Overland   => "OVERLAND",
                   TransportationMethod.Other      => "OTHER",
                   _                               => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode transportation method
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static TransportationMethod DecodeTransportationMethod(string value)
    {
        // Inverse of EncodeTransportationMethod; empty and null give None, and unlisted text
        // throws.
        return value switch
               {
                   "" or null  => TransportationMethod.None,
                   "AIR"       => TransportationMethod.Air,
                   "OVERLAND"  => TransportationMethod.Overland,
                   "OTHER"     => TransportationMethod.Other,
                   _           => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode EEU country
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeEeuCountry(EeuCountry value)
    {
        // EEU country codes are two-letter strings equal to the member names; None encodes as
        // empty.
        return value switch
               {
                   EeuCountry.None => "",
                   EeuCountry.AM => "AM",
                   EeuCountry.BY => "BY",
                   EeuCountry.KZ => "KZ",
                   EeuCountry.KG => "KG",
                   EeuCountry.RU => "RU",
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode EEU country
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static EeuCountry DecodeEeuCountry(string value)
    {
        // Matching is case-sensitive, so "am" throws while "AM" gives EeuCountry.AM; empty and
        // null give None.
        return value switch
               {
                   "" or null => EeuCountry.None,
                   "AM" => EeuCountry.AM,
                   "BY" => EeuCountry.BY,
                   "KZ" => EeuCountry.KZ,
                   "KG" => EeuCountry.KG,
                   "RU" => EeuCountry.RU,
                   _    => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode source
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeSource(Source value)
    {
        // Source codes: API stays upper-case, and None encodes as the empty string.
        return value switch
               {
                   Source.None   => "",
                   Source.Import => "IMPORT",
                   Source.Web    => "WEB",
                   Source.Batch => "BATCH",
                   Source.API   => "API",
                   _             => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode source
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static Source DecodeSource(string value)
    {
        // Inverse of EncodeSource; empty and null give None.
        return value switch
               {
                   "" or null => Source.None,
                   "IMPORT" => Source.Import,
                   "WEB"    => Source.Web,
                   "BATCH"  => Source.Batch,
                   "API"    => Source.API,
                   _        => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode sign state
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeSignState(SignState value)
    {
        // SignState has no None arm here, so every value passed must be one of the six listed
        // states or the call throws.
        return value switch
               {
                   SignState.HashCalculating => "HASH_CALCULATING",
                   SignState.SignWaiting     => "SIGN_WAITING",
                   SignState.Failed          => "FAILED",
                   SignState.SignProcessing  => "SIGN_PROCESSING",
                   SignState.Signed          => "SIGNED",
                   SignState.SignFailed      => "SIGN_FAILED",
                   _                         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode sign state
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static SignState DecodeSignState(string value)
    {
        // Empty and null throw here, since there is no arm for them. Callers that may have no sign
        // state must check before decoding.
        return value switch
               {
                   "HASH_CALCULATING" => SignState.HashCalculating,
                   "SIGN_WAITING"     => SignState.SignWaiting,
                   "FAILED"           => SignState.Failed,
                   "SIGN_PROCESSING"  => SignState.SignProcessing,
                   "SIGNED"           => SignState.Signed,
                   "SIGN_FAILED"      => SignState.SignFailed,
                   _                  => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get sign state caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetSignStateCaption(string value)
    {
        // Takes the raw code rather than a SignState. Its exception message includes the rejected
        // value, for example "Wrong param value - SIGNING", and empty and null also reach that
        // arm.
        return value switch
               {
                   "HASH_CALCULATING" => Resources.Get(ResourceKey.HashCalculating),
                   "SIGN_WAITING"     => Resources.Get(ResourceKey.SignWaiting),
                   "FAILED"           => Resources.Get(ResourceKey.Failed),
                   "SIGN_PROCESSING"  => Resources.Get(ResourceKey.SignProcessing),
                   "SIGNED"           => Resources.Get(ResourceKey.Signed),
                   "SIGN_FAILED"      => Resources.Get(ResourceKey.SignFailed),
                   _                  => throw new ArgumentException($"Wrong param value - {value}")
               };
    }

    /// <summary>
    /// Encode social cost type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeSocialCostType(SocialCostType value)
    {
        // Social cost codes; None encodes as the empty string.
        return value switch
               {
                   SocialCostType.None => "",
                   SocialCostType.EducationalCost => "EDUCATIONAL_COST",
                   SocialCostType.HealthInsurance => "HEALTH_INSURANCE",
                   SocialCostType.DentalServices => "DENTAL_SERVICES",
                   SocialCostType.Other => "OTHER",
                   _                              => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode social cost type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static SocialCostType DecodeSocialCostType(string value)
    {
        // Only the empty string gives None. Null matches no constant and throws, as in
        // DecodeAccDocType and DecodeSupplierTaxRegime.
        return value switch
               {
                   "" => SocialCostType.None,
                   "EDUCATIONAL_COST" => SocialCostType.EducationalCost,
                   "HEALTH_INSURANCE" => SocialCostType.HealthInsurance,
                   "DENTAL_SERVICES" => SocialCostType.DentalServices,
                   "OTHER" => SocialCostType.Other,
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Request kinds have no None: only Issue and Approve encode, and every other value throws.
    /// </summary>
    public static string EncodeRequestType(RequestType value)
    {
        return value switch
               {
                   RequestType.Issue  => "ISSUE",
                   RequestType.Approve => "APPROVE",
                   _                   => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Exact inverse of EncodeRequestType. Empty and null throw because neither has an arm.
    /// </summary>
    public static RequestType DecodeRequestType(string value)
    {
        return value switch
               {
                   "ISSUE"   => RequestType.Issue,
                   "APPROVE" => RequestType.Approve,
                   _         => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Caption from a raw code that may come from either InvoiceType or AccDocType; the ACC_DOC_
    /// prefix keeps the two sets apart. Unlike GetInvoiceCaption, the empty string and null are not
    /// accepted and throw.
    /// </summary>
    public static string GetInvoiceTypeCaption(string value)
    {
        // A code added to EncodeInvoiceType or EncodeAccDocType also needs an arm here, or its
        // caption lookup through this method throws.
        return value switch
               {
                   "GOODS"                  => Resources.Get(ResourceKey.InvoiceGoods),
                   "SERVICES"               => Resources.Get(ResourceKey.InvoiceServices),
                   "EXCISE"                 => Resources.Get(ResourceKey.InvoiceExcise),
                   "LEASING"                => Resources.Get(ResourceKey.InvoiceLeasing),
                   "VAT_RETURN"             => Resources.Get(ResourceKey.InvoiceVatReturn),
                   "ACC_DOC_GOODS"          => Resources.Get(ResourceKey.AccDocGoods),
                   "ACC_DOC_SERVICES"       => Resources.Get(ResourceKey.AccDocServices),
                   "ACC_DOC_EXPORT_EEU"     => Resources.Get(ResourceKey.AccDocExportEEU),
                   "ACC_DOC_TRACEABLE_G"    => Resources.Get(ResourceKey.AccDocTraceableG),
                   "ACC_DOC_TRANSPORTATION" => Resources.Get(ResourceKey.AccDocTransportation),
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode invoice deal type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeInvoiceDealType(InvoiceDealType? value)
    {
        // Takes a nullable value. Null short-circuits to the empty string before the switch, so
        // only a non-null value reaches it, and a non-null value outside the three listed deal
        // types throws.
        return value == null ? "" :
               value switch
               {
                   InvoiceDealType.VatOther    => "VAT_OTHER",
                   InvoiceDealType.VatZeroRate => "VAT_ZERO_RATE",
                   InvoiceDealType.VatExempt   => "VAT_EXEMPT",
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode invoice deal type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static InvoiceDealType? DecodeInvoiceDealType(string value)
    {
        // Returns null rather than a None member for empty or null input, the reverse of the null
        // check in EncodeInvoiceDealType, so a round trip keeps null as null.
        return value switch
               {
                   "" or null => null,
                   "VAT_OTHER"     => InvoiceDealType.VatOther,
                   "VAT_ZERO_RATE" => InvoiceDealType.VatZeroRate,
                   "VAT_EXEMPT"    => InvoiceDealType.VatExempt,
                   _               => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get invoice deal type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetInvoiceDealTypeCaption(string value)
    {
        // Caption from a raw code; empty and null have no arm and throw. VAT_EXEMPT and
        // VAT_ZERO_RATE use the same keys as in GetAccDealTypeCaption.
        return value switch
               {
                   "VAT_OTHER"     => Resources.Get(ResourceKey.VatOther),
                   "VAT_ZERO_RATE" => Resources.Get(ResourceKey.VatZeroRate),
                   "VAT_EXEMPT"    => Resources.Get(ResourceKey.VatExempt),
                   _               => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode acc deal type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeAccDealType(AccDealType? value)
    {
        // Same null-to-empty rule as EncodeInvoiceDealType. VAT_EXEMPT and VAT_ZERO_RATE are also
        // InvoiceDealType codes, so the decoder used must match the field's type.
        return value == null ? "" :
               value switch
               {
                   AccDealType.SpecialTaxSystem => "SPECIAL_TAX_SYSTEM",
                   AccDealType.VatExempt        => "VAT_EXEMPT",
                   AccDealType.VatZeroRate      => "VAT_ZERO_RATE",
                   AccDealType.Export           => "EXPORT",
                   AccDealType.ExportEAEUAir    => "EXPORT_EAEU_AIR",
                   AccDealType.ExcludedFromVAT  => "EXCLUDED_FROM_VAT",
                   AccDealType.VATNonPayers     => "VAT_NON_PAYERS",
                   _                            => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode acc deal type
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static AccDealType? DecodeAccDealType(string value)
    {
        // Empty and null give a null AccDealType, and each of the seven codes maps to one member.
        return value switch
               {
                   "" or null => null,
                   "SPECIAL_TAX_SYSTEM" => AccDealType.SpecialTaxSystem,
                   "VAT_EXEMPT"         => AccDealType.VatExempt,
                   "VAT_ZERO_RATE"      => AccDealType.VatZeroRate,
                   "EXPORT"             => AccDealType.Export,
                   "EXPORT_EAEU_AIR"    => AccDealType.ExportEAEUAir,
                   "EXCLUDED_FROM_VAT"  => AccDealType.ExcludedFromVAT,
                   "VAT_NON_PAYERS"     => AccDealType.VATNonPayers,
                   _                    => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get acc deal type caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetAccDealTypeCaption(string value)
    {
        // Raw-code caption; empty and null throw. VAT_NON_PAYERS uses the key VatNonPayers,
        // spelled differently from the member VATNonPayers.
        return value switch
               {
                   "SPECIAL_TAX_SYSTEM" => Resources.Get(ResourceKey.SpecialTaxSystem),
                   "VAT_EXEMPT"         => Resources.Get(ResourceKey.VatExempt),
                   "VAT_ZERO_RATE"      => Resources.Get(ResourceKey.VatZeroRate),
                   "EXPORT"             => Resources.Get(ResourceKey.Export),
                   "EXPORT_EAEU_AIR"    => Resources.Get(ResourceKey.ExportEAEUAir),
                   "EXCLUDED_FROM_VAT"  => Resources.Get(ResourceKey.ExcludedFromVAT),
                   "VAT_NON_PAYERS"     => Resources.Get(ResourceKey.VatNonPayers),
                   _                    => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode sub status
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeSubStatus(SubStatusType value)
    {
        // Twenty sub-status codes and no None. Members named PartiallyChanged encode with PARTIAL
        // rather than PARTIALLY; for example, CheckedPartiallyChanged becomes
        // CHECKED_PARTIAL_CHANGED, so the code cannot be built mechanically from the member name.
        return value switch
               {
                   SubStatusType.Pending => "PENDING",
                   SubStatusType.CheckedInProgress => "CHECKED_IN_PROGRESS",
                   SubStatusType.CheckedChanged => "CHECKED_CHANGED",
                   SubStatusType.CheckedNotChanged => "CHECKED_NOT_CHANGED",
                   SubStatusType.CheckedPartiallyChanged => "CHECKED_PARTIAL_CHANGED",
                   SubStatusType.UncheckedInProgress => "UNCHECKED_IN_PROGRESS",
                   SubStatusType.UncheckedChanged => "UNCHECKED_CHANGED",
                   SubStatusType.UncheckedNotChanged => "UNCHECKED_NOT_CHANGED",
                   SubStatusType.UncheckedPartiallyChanged => "UNCHECKED_PARTIAL_CHANGED",
                   SubStatusType.UncheckedAutoChanged => "UNCHECKED_AUTO_CHANGED",
                   SubStatusType.UncheckedAutoNotChanged => "UNCHECKED_AUTO_NOT_CHANGED",
                   SubStatusType.UncheckedAutoPartiallyChanged => "UNCHECKED_AUTO_PARTIAL_CHANGED",
                   SubStatusType.CheckedRevInProgress => "CHECKED_REV_IN_PROGRESS",
                   SubStatusType.CheckedRevChanged => "CHECKED_REV_CHANGED",
                   SubStatusType.CheckedRevNotChanged => "CHECKED_REV_NOT_CHANGED",
                   SubStatusType.CheckedRevPartiallyChanged => "CHECKED_REV_PARTIAL_CHANGED",
                   SubStatusType.UncheckedRevInProgress => "UNCHECKED_REV_IN_PROGRESS",
                   SubStatusType.UncheckedRevChanged => "UNCHECKED_REV_CHANGED",
                   SubStatusType.UncheckedRevNotChanged => "UNCHECKED_REV_NOT_CHANGED",
                   SubStatusType.UncheckedRevPartiallyChanged => "UNCHECKED_REV_PARTIAL_CHANGED",
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode sub status
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static SubStatusType DecodeSubStatus(string value)
    {
        // Exact inverse of EncodeSubStatus. Empty and null throw, as there is no None member to
        // return.
        return value switch
               {
                   "PENDING" => SubStatusType.Pending,
                   "CHECKED_IN_PROGRESS" => SubStatusType.CheckedInProgress,
                   "CHECKED_CHANGED" => SubStatusType.CheckedChanged,
                   "CHECKED_NOT_CHANGED" => SubStatusType.CheckedNotChanged,
                   "CHECKED_PARTIAL_CHANGED" => SubStatusType.CheckedPartiallyChanged,
                   "UNCHECKED_IN_PROGRESS" => SubStatusType.UncheckedInProgress,
                   "UNCHECKED_CHANGED" => SubStatusType.UncheckedChanged,
                   "UNCHECKED_NOT_CHANGED" => SubStatusType.UncheckedNotChanged,
                   "UNCHECKED_PARTIAL_CHANGED" => SubStatusType.UncheckedPartiallyChanged,
                   "UNCHECKED_AUTO_CHANGED" => SubStatusType.UncheckedAutoChanged,
                   "UNCHECKED_AUTO_NOT_CHANGED" => SubStatusType.UncheckedAutoNotChanged,
                   "UNCHECKED_AUTO_PARTIAL_CHANGED" => SubStatusType.UncheckedAutoPartiallyChanged,
                   "CHECKED_REV_IN_PROGRESS" => SubStatusType.CheckedRevInProgress,
                   "CHECKED_REV_CHANGED" => SubStatusType.CheckedRevChanged,
                   "CHECKED_REV_NOT_CHANGED" => SubStatusType.CheckedRevNotChanged,
                   "CHECKED_REV_PARTIAL_CHANGED" => SubStatusType.CheckedRevPartiallyChanged,
                   "UNCHECKED_REV_IN_PROGRESS" => SubStatusType.UncheckedRevInProgress,
                   "UNCHECKED_REV_CHANGED" => SubStatusType.UncheckedRevChanged,
                   "UNCHECKED_REV_NOT_CHANGED" => SubStatusType.UncheckedRevNotChanged,
                   "UNCHECKED_REV_PARTIAL_CHANGED" => SubStatusType.UncheckedRevPartiallyChanged,
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Get sub status caption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetSubStatusCaption(string value)
    {
        // Raw-code caption that, unlike DecodeSubStatus, returns the empty string for empty or
        // null. This lets a missing sub-status be shown without being decoded first.
        return value switch
               {
                   "PENDING" => Resources.Get(ResourceKey.Pending),
                   "CHECKED_IN_PROGRESS" => Resources.Get(ResourceKey.CheckedInProgress),
                   "CHECKED_CHANGED" => Resources.Get(ResourceKey.CheckedChanged),
                   "CHECKED_NOT_CHANGED" => Resources.Get(ResourceKey.CheckedNotChanged),
                   "CHECKED_PARTIAL_CHANGED" => Resources.Get(ResourceKey.CheckedPartiallyChanged),
                   "UNCHECKED_IN_PROGRESS" => Resources.Get(ResourceKey.UncheckedInProgress),
                   "UNCHECKED_CHANGED" => Resources.Get(ResourceKey.UncheckedChanged),
                   "UNCHECKED_NOT_CHANGED" => Resources.Get(ResourceKey.UncheckedNotChanged),
                   "UNCHECKED_PARTIAL_CHANGED" => Resources.Get(ResourceKey.UncheckedPartiallyChanged),
                   "UNCHECKED_AUTO_CHANGED" => Resources.Get(ResourceKey.UncheckedAutoChanged),
                   "UNCHECKED_AUTO_NOT_CHANGED" => Resources.Get(ResourceKey.UncheckedAutoNotChanged),
                   "UNCHECKED_AUTO_PARTIAL_CHANGED" => Resources.Get(ResourceKey.UncheckedAutoPartiallyChanged),
                   "CHECKED_REV_IN_PROGRESS" => Resources.Get(ResourceKey.CheckedRevInProgress),
                   "CHECKED_REV_CHANGED" => Resources.Get(ResourceKey.CheckedRevChanged),
                   "CHECKED_REV_NOT_CHANGED" => Resources.Get(ResourceKey.CheckedRevNotChanged),
                   "CHECKED_REV_PARTIAL_CHANGED" => Resources.Get(ResourceKey.CheckedRevPartiallyChanged),
                   "UNCHECKED_REV_IN_PROGRESS" => Resources.Get(ResourceKey.UncheckedRevInProgress),
                   "UNCHECKED_REV_CHANGED" => Resources.Get(ResourceKey.UncheckedRevChanged),
                   "UNCHECKED_REV_NOT_CHANGED" => Resources.Get(ResourceKey.UncheckedRevNotChanged),
                   "UNCHECKED_REV_PARTIAL_CHANGED" => Resources.Get(ResourceKey.UncheckedRevPartiallyChanged),
                   "" or null => "",
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Encode supplier tax regime
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string EncodeSupplierTaxRegime(SupplierTaxRegime value)
    {
        // Tax regime codes are the upper-case member names; None encodes as the empty string.
        return value switch
               {
                   SupplierTaxRegime.None => "",
                   SupplierTaxRegime.Vat => "VAT",
                   SupplierTaxRegime.Turnover => "TURNOVER",
                   SupplierTaxRegime.Micro => "MICRO",
                   SupplierTaxRegime.Any => "ANY",
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// Decode supplier tax regime
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static SupplierTaxRegime DecodeSupplierTaxRegime(string value)
    {
        // Only the empty string gives None; null has no arm and throws.
        return value switch
               {
                   "" => SupplierTaxRegime.None,
                   "VAT" => SupplierTaxRegime.Vat,
                   "TURNOVER" => SupplierTaxRegime.Turnover,
                   "MICRO" => SupplierTaxRegime.Micro,
                   "ANY" => SupplierTaxRegime.Any,
                   _ => throw new ArgumentException("Wrong param value")
               };
    }

    /// <summary>
    /// GetSupplierTaxRegimeCaption
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static string GetSupplierTaxRegimeCaption(string value)
    {
        // Raw-code caption whose keys differ from the code names; for example, TURNOVER uses
        // SalesTaxPayer and ANY uses OtherTaxPayer. Empty and null give the empty string.
        return value switch
               {
                   "" or null => "",
                   "VAT" => Resources.Get(ResourceKey.VatPayer),
                   "TURNOVER" => Resources.Get(ResourceKey.SalesTaxPayer),
                   "MICRO" => Resources.Get(ResourceKey.MicroenterpriseEntity),
                   "ANY" => Resources.Get(ResourceKey.OtherTaxPayer),
                   _ => throw new ArgumentException("Wrong param value")
               };
    }
}
