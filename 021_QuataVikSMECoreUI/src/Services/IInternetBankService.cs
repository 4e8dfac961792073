/*
 * Declares a client for an internet bank API. It covers login per account or per bank, and reads
 * accounts, balances, transactions, cards, credits, deposits, bonds and securities. It creates,
 * signs, removes and cancels payments, and reads rates and payment history. BanksTokens and
 * BanksClients are dictionaries keyed by string that expose the tokens and API clients held by the
 * implementation. Dispose is declared as a plain member, not through IDisposable, so a using
 * statement cannot release a value typed as this interface.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.SME.Core.UI.InternetBank;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.OnlineBanking.Common.Enums;
using Account = QuataVik.InternetBank.Web.API.Common.Models.Account;
using AccountDetails = QuataVik.InternetBank.Web.API.Common.Models.AccountDetails;

namespace QuataVik.SME.Core.UI.Services;

public interface IInternetBankService
{
    /// <summary>
    /// Both EnsureLoggedIn overloads return a string, one for an account number and one for an
    /// IBBankSE bank.
    /// </summary>
    string EnsureLoggedIn(string accountNumber);
    string EnsureLoggedIn(IBBankSE bank);
    InternetBankLoginResponse Login(InternetBankLoginRequest request);
    QuataVik.InternetBank.APIClient.Client GetApiClientWithLogin(string accountNumber);
    Dictionary<string, string> BanksTokens { get; }
    Dictionary<string, QuataVik.InternetBank.APIClient.Client> BanksClients { get; }
    /// <summary>
    /// The accountList parameter lets one call cover several accounts, and transactionFilterOption
    /// defaults to TransactionFilterOption.All.
    /// </summary>
    List<InternetBankTransaction> GetTransactions(DateTime startDate, DateTime endDate, List<string> accountList,
        TransactionFilterOption transactionFilterOption = TransactionFilterOption.All);
    List<MerchantTransactionRow> GetMerchantTransactions(DateTime startDate, DateTime endDate, string account);

    List<Account> GetAccounts(string accountNumber, bool includeBalances);
    AccountDetails GetAccountDetails(string accountNumber);
    /// <summary>
    /// closingBalanceDate is nullable and defaults to null, while openingBalanceDate is required.
    /// </summary>
    AccountBalanceRow GetAccountBalances(string accountNumber, DateTime openingBalanceDate, DateTime? closingBalanceDate = null);

    void CreatePayment(IBPayment payOrderDoc);
    void CreateCurrencyConversion(IBCurrConversion currConversionDoc);
    void CreateMultiplePayment(IBWGPayment wgPaymentDoc);

    /// <summary>
    /// In each of these getters throwNotExists defaults to false. The payment getter also needs the
    /// receiver account.
    /// </summary>
    IBPayment GetPayment(string accountNumber, Guid docId, string receiverAccount, bool throwNotExists = false);
    IBWGPayment GetMultiplePayment(string accountNumber, Guid docId, bool throwNotExists = false);
    IBCurrConversion GetCurrecnyConversion(string accountNumber, Guid docId, bool throwNotExists = false);
    IBCardTransfer GetCardTransfer(string accountNumber, Guid docId, bool throwNotExists = false);

    /// <summary>
    /// The generic members are constrained to Payment or AccountPayment subtypes with parameterless
    /// constructors.
    /// </summary>
    T GetPayment<T>(string accountNumber, Guid docId, bool throwNotExists = false) where T : Payment, new();
    List<Payment> GetPayments(DateTime startDate, DateTime endDate, string accountNumber);
    /// <summary>
    /// The defaults are ignoreWarnings false, savePayment true, saveTemplate false and savePayee
    /// false.
    /// </summary>
    void CreatePayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false, bool savePayee = false) where T : AccountPayment, new();
    /// <summary>
    /// docId is nullable and defaults to null.
    /// </summary>
    T GetNewPayment<T>(string accountNumber, Guid? docId = null, bool throwNotExists = false) where T : Payment, new();
    List<Card> GetCards(string bank);
    List<Application> GetApplications(string bank, DateTime startDate, DateTime endDate);
    List<Bond> GetBonds(string bank);
    List<Credit> GetCredits(string bank);
    List<Deposit> GetDeposits(string bank);

    List<PurchasedSecurity> GetPurchasedSecurities(string bankCode);

    /// <summary>
    /// Signature options are requested for a list of payment IDs. The challenge and response
    /// strings passed to SignPayments both default to null.
    /// </summary>
    Challenge GetSignatureOptions(string bankCode, List<Guid> paymentIds);
    string SignPayments(string bankCode, List<Guid> paymentIds, string securityProviderChallenge = null, string securityProviderResponse = null);
    void RemovePayments(string bankCode, List<Guid> paymentIds);

    /// <summary>
    /// The payment to cancel is described by its ID, number, type, date and amount, together with a
    /// detail string.
    /// </summary>
    void CancelPayment(string bankCode, Guid targetId, string targetNum, string targetType,
        DateTime targetDate, decimal targetAmount, string detail);
    List<DocumentHistoryRow> GetPaymentHistory(string bankCode, Guid docISN);
    ClientRate GetClientRate(string account, string currency1, string currency2);

    void Dispose();
}
