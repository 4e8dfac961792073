/*
 * Declares a client for an open banking API, with one ApiClient per bank code in BanksClients.
 * Payments, budget payments and multiple payments follow one pattern. GetNew returns a
 * DocumentForEdit wrapper for a new document, Get returns one for an existing document ID, Details
 * returns a DocumentDetails wrapper, and Create takes the payment itself. Several members take or
 * return the IB document types also used by the internet bank service, alongside the API model
 * types. Other members read accounts, balances, transactions, business products with their online
 * data, rates and history, and sign, remove and cancel payments.
 */
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Client;
using QuataVik.OpenBanking.Api.Common;
using QuataVik.SME.Core.UI.InternetBank;
using System;
using System.Collections.Generic;
using Account = QuataVik.OpenBanking.Api.Common.Account;

namespace QuataVik.SME.Core.UI.Services;

public interface IOpenBankingService
{
    Dictionary<string, ApiClient> BanksClients { get; }
    void Dispose();
    /// <summary>
    /// Login takes a bank code and reports its outcome as a bool.
    /// </summary>
    bool Login(string bankCode);

    List<OBBankInfo> GetSupportedBanks();

    Account GetAccount(string accountNumber);
    List<AccountListItem> GetAccounts(string bankCode, bool includeBalances);
    AccountBalanceRow GetAccountBalances(string accountNumber, DateTime openingBalanceDate, DateTime? closingBalanceDate = null);


    //Payments
    T GetNewPayment<T>(string accountNumber)
        where T : DocumentForEdit<LocalPayment>, new();
    /// <summary>
    /// The generic overload returns a DocumentForEdit of LocalPayment. The non-generic overload
    /// returns an IBPayment and also needs the receiver account.
    /// </summary>
    T GetPayment<T>(string accountNumber, Guid docId, bool throwNotExists = false)
        where T : DocumentForEdit<LocalPayment>, new();
    IBPayment GetPayment(string accountNumber, Guid docId, string receiverAccount, bool throwNotExists = false);
    T GetPaymentDetails<T>(string bankCode, Guid docId, bool throwNotExists = false)
        where T : DocumentDetails<LocalPayment>, new();
    void CreatePayment(IBPayment payOrderDoc);
    /// <summary>
    /// The defaults are ignoreWarnings false, savePayment true and saveTemplate false. Unlike the
    /// internet bank service, there is no savePayee flag.
    /// </summary>
    void CreatePayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false)
        where T : LocalPayment, new();


    //BudgetPayments
    T GetNewBudgetPayment<T>(string accountNumber)
        where T : DocumentForEdit<BudgetaryPayment>, new();
    /// <summary>
    /// Budget payments use BudgetaryPayment in place of LocalPayment but keep the same get, details
    /// and create shape.
    /// </summary>
    T GetBudgetPayment<T>(string accountNumber, Guid docId, bool throwNotExists = false)
        where T : DocumentForEdit<BudgetaryPayment>, new();
    T GetBudgetPaymentDetails<T>(string bankCode, Guid docId, bool throwNotExists = false)
        where T : DocumentDetails<BudgetaryPayment>, new();
    void CreateBudgetPayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false)
        where T : BudgetaryPayment, new();

    /// <summary>
    /// Returns DocumentListItem rows for a date range and one account, not typed payments.
    /// </summary>
    List<DocumentListItem> GetPayments(DateTime startDate, DateTime endDate, string accountNumber);


    //MultiplePayments
    T GetNewMultiplePayment<T>(string accountNumber)
        where T : DocumentForEdit<MultiplePayment>, new();
    /// <summary>
    /// As with payments, the generic overload returns an edit wrapper and the non-generic overload
    /// returns an IBWGPayment.
    /// </summary>
    T GetMultiplePayment<T>(string accountNumber, Guid docId, bool throwNotExists = false)
        where T : DocumentForEdit<MultiplePayment>, new();
    IBWGPayment GetMultiplePayment(string accountNumber, Guid docId, bool throwNotExists = false);
    T GetMultiplePaymentDetails<T>(string bankCode, Guid docId, bool throwNotExists = false)
        where T : DocumentDetails<MultiplePayment>, new();
    void CreateMultiplePayment(IBWGPayment wgPayment);
    void CreateMultiplePayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false)
        where T : MultiplePayment, new();


    //CurrencyConversions
    void CreateCurrencyConversion(IBCurrConversion currConversionDoc);
    /// <summary>
    /// In each IB-typed getter throwNotExists defaults to false.
    /// </summary>
    IBCurrConversion GetCurrencyConversion(string accountNumber, Guid docId, bool throwNotExists = false);


    //Card2Card Transfers
    IBCardTransfer GetCardTransfer(string accountNumber, Guid docId, bool throwNotExists = false);
    T GetCardTransfer<T>(string accountNumber, Guid docId, bool throwNotExists = false)
        where T : DocumentForEdit<CardTransfer>, new();


    //Business products
    List<Card> GetCards(string bankCode);
    List<DocumentListItem> GetApplications(string bankCode, DateTime startDate, DateTime endDate);
    List<Bond> GetBonds(string bankCode);
    /// <summary>
    /// The OnlineDataList methods take a list of int ids and return a ContractOnlineDataListResult
    /// for bonds, credits or deposits.
    /// </summary>
    ContractOnlineDataListResult<BondOnlineData> GetBondsOnlineDataList(string bankCode, List<int> ids);
    List<Credit> GetCredits(string bankCode);
    ContractOnlineDataListResult<CreditOnlineData> GetCreditsOnlineDataList(string bankCode, List<int> ids);
    List<Deposit> GetDeposits(string bankCode);
    ContractOnlineDataListResult<DepositOnlineData> GetDepositsOnlineDataList(string bankCode, List<int> ids);
    List<PurchasedSecurity> GetPurchasedSecurities(string bank);


    //Transactions
    List<AccountTransaction> GetTransactions(DateTime startDate, DateTime endDate, string accountNumber, TransactionFilterOption transactionFilterOption = TransactionFilterOption.All);
    List<MerchantTransaction> GetMerchantTransactions(DateTime startDate, DateTime endDate, string accountNumber);


    //Rates
    Rate GetClientRate(string bankCode, string currency1, string currency2);

    //History
    List<DocumentHistoryRow> GetPaymentHistory(string bankCode, Guid docId);


    /// <summary>
    /// SignPayments needs both the security provider challenge and the signature, with no defaults,
    /// and returns a SignedDocumentsResult.
    /// </summary>
    SignatureOptions GetSignatureOptions(string bankCode, List<Guid> paymentIds);
    SignedDocumentsResult SignPayments(string bankCode, List<Guid> paymentIds, string securityProviderChallenge, string signature);
    void RemovePayments(string bankCode, List<Guid> paymentIds);

    /// <summary>
    /// CancelPayment takes a state byte. The local, budget and multiple payment variants each
    /// cancel one kind of payment without it.
    /// </summary>
    void CancelPayment(string bankCode, byte state, Guid targetId, string detail);
    void CancelLoacalPayment(string bankCode, Guid targetId, string detail);
    void CancelBudgetPayment(string bankCode, Guid targetId, string detail);
    void CancelMultiplePayment(string bankCode, Guid targetId, string detail);
}
