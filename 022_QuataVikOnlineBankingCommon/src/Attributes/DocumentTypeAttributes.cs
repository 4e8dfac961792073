/*
 * Attributes that mark document types with a fixed category and shared settings. Each concrete
 * attribute overrides the abstract Category with an OR of DocumentCategories values. The base
 * class supplies mask strings and availability flags, which readers get from the attribute
 * instance.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

public class AccountPaymentAttribute : DocumentTypeBaseAttribute
{
    public override DocumentCategories Category => DocumentCategories.Document | DocumentCategories.Payment | DocumentCategories.AccountPayment;

    public bool IsOnlyAmd { get; set; }
}

public class ApplicationAttribute : DocumentTypeBaseAttribute
{
    public override DocumentCategories Category => DocumentCategories.Document | DocumentCategories.Application;
}

public class AttachedCardPaymentAttribute : DocumentTypeBaseAttribute
{
    public override DocumentCategories Category => DocumentCategories.Document | DocumentCategories.Payment | DocumentCategories.AttachedCardPayment;
}

public class CancellationRequestAttribute : DocumentTypeBaseAttribute
{
    public override DocumentCategories Category => DocumentCategories.Document | DocumentCategories.CancellationRequest;
}

public class DocumentTypeAttribute : DocumentTypeBaseAttribute
{
    public override DocumentCategories Category => DocumentCategories.Document;
}

public abstract class DocumentTypeBaseAttribute : Attribute
{
    /// <summary>
    /// Every override includes Document; the account payment and attached card payment attributes
    /// also add Payment and their own value.
    /// </summary>
    public abstract DocumentCategories Category { get; }

    public virtual bool IsCustomDocument { get; set; }

    public bool IsAvailableForCreditOrganization { get; set; }

    public virtual string ReceiverNameMask { get; set; }

    public virtual string ReceiverIdMask { get; set; }

    public virtual bool IsMaskDependsOnDocumentState { get; set; }

    /// <summary>
    /// Defaults to true, unlike IsAvailableForCreditOrganization, which stays false unless it is
    /// set.
    /// </summary>
    public bool IsAvailableForBank { get; set; } = true;

    public bool IsDetailsVisible { get; set; } = true;
}
