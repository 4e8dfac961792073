/*
 * Holds menu item keys as strings. Some are literals and some use nameof, and in both cases the
 * value equals the member name. Some items carry a MenuItemIgnore attribute naming which domains
 * leave them out: either all domains or operators only. The attribute is metadata on the field and
 * does not change the string value.
 */
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Constants;

public static class MenuItem
{
    public const string Accounts = "Accounts";
    public const string Cards = "Cards";
    public const string AttachedCards = nameof(AttachedCards);
    public const string Credits = "Credits";
    public const string Deposits = "Deposits";
    public const string Bonds = "Bonds";
    public const string PurchasedSecurities = "PurchasedSecurities";
    public const string MoneyInjunctions = "MoneyInjunctions";
    public const string Merchants = "Merchants";
    public const string PaymentsList = "PaymentsList";
    public const string ApplicationsList = "ApplicationsList";
    public const string CancelRequestsList = "CancelRequestsList";
    public const string DocumentsUserCanSign = "DocumentsUserCanSign";
    public const string Messages = "Messages";
    public const string OutgoingMessages = "OutgoingMessages";
    public const string IncomingMessages = "IncomingMessages";
    public const string PensionStatement = "PensionStatement";
    /// <summary>
    /// Besides AccessKeysGeneration, this is the only item restricted for operators; every other
    /// marked item uses All.
    /// </summary>
    [MenuItemIgnore(DomainRestrictions.Operators)]
    public const string ClientReports = "ClientReports";
    public const string Payees = "Payees";
    public const string Vehicles = "Vehicles";
    /// <summary>
    /// Marked for all domains, as are WelcomePage, News, NewApplication, AboutUs and ImportXML.
    /// </summary>
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string HomePage = nameof(HomePage);
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string WelcomePage = nameof(WelcomePage);
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string News = nameof(News);
    public const string Subusers = nameof(Subusers);
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string NewApplication = nameof(NewApplication);
    public const string PeriodicPayments = nameof(PeriodicPayments);
    public const string RateSuggestions = nameof(RateSuggestions);
    public const string SignableFileDocument = nameof(SignableFileDocument);
    public const string ClientFinanceDeclaration = nameof(ClientFinanceDeclaration);
    public const string AlrabexEkengSign = nameof(AlrabexEkengSign);
    public const string ClientDebts = nameof(ClientDebts);
    public const string AccessKeyGeneration = nameof(AccessKeyGeneration);
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string AboutUs = nameof(AboutUs);
    public const string PersonalPassport = nameof(PersonalPassport);
    [MenuItemIgnore(DomainRestrictions.All)]
    public const string ImportXML = nameof(ImportXML);
    /// <summary>
    /// Reuses AccessKeyGeneration's value, so both constants hold the same string and cannot be
    /// told apart by value. Only this field carries the operator restriction, so reflection over
    /// the attributes treats the two fields differently.
    /// </summary>
    [MenuItemIgnore(DomainRestrictions.Operators)]
    public const string AccessKeysGeneration = AccessKeyGeneration;
}
