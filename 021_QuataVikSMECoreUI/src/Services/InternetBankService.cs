/*
 * Connects the desktop application to bank Internet Bank web APIs. It keeps one API client and one
 * login token per bank code, creating each client on first use. Every public operation first calls
 * GetApiClientWithLogin to get a logged-in client, which may open a modal login dialog. It then
 * converts between the API models (PO, BP, MP, CC, TC, transactions, balances, history) and the
 * application's own row and document types. Not-found errors from the server mostly become null or
 * empty results, and other server errors are mostly rewrapped as ASException with a user-facing
 * message.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.SME.Core.UI.InternetBank;
using System.Windows.Input;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.SmartEnums;
using ClientSystemType = QuataVik.InternetBank.APIClient.Common.ClientSystemType;
using InternetBankAPIClient = QuataVik.InternetBank.APIClient;
using InternetBankWebAPICommonModels = QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Core.UI.Services;

public class InternetBankService : IInternetBankService
{
    /// <summary>
    /// API clients cached by bank code. GetApiClient fills this lazily, and entries live until
    /// Dispose clears them, so each bank gets a single client whose culture is fixed when it is
    /// first created.
    /// </summary>
    public Dictionary<string, InternetBankAPIClient.Client> BanksClients { get; } = [];
    /// <summary>
    /// Login tokens keyed by bank code. Only Login writes here, after a user and password login
    /// succeeds; EnsureLoggedIn(IBBankSE) reads it to skip the dialog.
    /// </summary>
    public Dictionary<string, string> BanksTokens { get; } = [];

    /// <summary>
    /// Empties both caches, so the next call builds a fresh client per bank and, with no stored
    /// token, shows the login dialog again.
    /// </summary>
    public void Dispose()
    {
        BanksClients.Clear();
        BanksTokens.Clear();
    }

    /// <summary>
    /// Maps an account number to its bank through SettlementAccountHelper.GetBankMainCode and
    /// delegates to the bank overload, returning its token or an empty string when the user cancels
    /// the dialog.
    /// </summary>
    public string EnsureLoggedIn(string accountNumber)
    {
        // An account whose main bank code is not a known IBBankSE value cannot be logged in at
        // all, so this fails with an ASException naming the account.
        if (!IBBankSE.TryFromValue(SettlementAccountHelper.GetBankMainCode(accountNumber), out var bank))
            throw new ASException(string.Format(Resources.CouldNotLoginToIBWithAccount, accountNumber));
        return EnsureLoggedIn(bank);
    }

    /// <summary>
    /// Returns a usable token for the bank. It reuses a stored token when the client accepts it,
    /// and otherwise asks the user through the modal login dialog.
    /// </summary>
    public string EnsureLoggedIn(IBBankSE bank) 
    {
        var loggedIn = false;
        // The bank value is used directly as the string key, the same key Login stores tokens
        // under via request.BankCode.
        if (BanksTokens.TryGetValue(bank, out var token))
        {
            // Re-applies the stored token to the cached client; the private overload reports
            // LoggedIn for any non-blank token whose Login call does not throw.
            var loginResponse = EnsureLoggedIn(bank, token);
            loggedIn = loginResponse.ResponseType == InternetBankResponseTypes.Succeeded || 
                       loginResponse.ResponseType == InternetBankResponseTypes.LoggedIn;
        }
        if (!loggedIn)
        {
            // The override cursor is cleared so the dialog shows a normal cursor even when a
            // caller has set a wait cursor; the saved cursor is put back on the success path.
            var oldCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = null;
            var ibLoginRequest = new InternetBankLoginRequest()
            {
                BankCode = bank.Value
            };
            // The dialog receives a request carrying only the bank code; the user fills in the
            // rest, and the dialog exposes the resulting LoginToken.
            var form = new InternetBankLoginDialog(bank, ibLoginRequest);
            if (form.ShowDialog() == true)
            {
                Mouse.OverrideCursor = oldCursor;
                // After a successful dialog the status bar's per-bank login indicators are
                // refreshed so they reflect the new session.
                Settings.HostingEnvironment.RefreshStatusBarBankStatuses();
                return form.LoginToken;
            }

            // A cancelled or failed dialog yields an empty string; GetApiClientWithLogin turns
            // that into an InvisibleException rather than a visible error.
            return "";
        }
        return token;
    }

    /// <summary>
    /// Checks whether a token can be reused. A blank token answers NeedToLogin without touching the
    /// server; otherwise the token is set on the bank's client and LoggedIn is reported, with any
    /// exception from Login(token) propagating.
    /// </summary>
    private InternetBankLoginResponse EnsureLoggedIn(string bankCode, string token)
    {
        var loginResponse = new InternetBankLoginResponse();
        if (string.IsNullOrWhiteSpace(token))
        {
            loginResponse.ResponseType = InternetBankResponseTypes.NeedToLogin;
            return loginResponse;
        }
        // GetApiClient creates the client on first use, so this call can also be what builds the
        // bank's cached client.
        GetApiClient(bankCode).Login(token);
        loginResponse.ResponseType = InternetBankResponseTypes.LoggedIn;
        return loginResponse;
    }

    /// <summary>
    /// Performs a login for the dialog. A request that already carries a token is only re-applied.
    /// Otherwise the server login runs, and either a token comes back or a second-factor challenge
    /// is returned for the caller to answer and resubmit.
    /// </summary>
    public InternetBankLoginResponse Login(InternetBankLoginRequest request)
    {
        // When request.Token is non-blank, this already returns LoggedIn and the user and password
        // are not sent.
        var loginResponse = EnsureLoggedIn(request.BankCode, request.Token);
        if (loginResponse.ResponseType == InternetBankResponseTypes.NeedToLogin)
        {
            try
            {
                // A null Challenge is sent as an empty string. On a resubmission it holds the
                // value copied from the previous SecureAuthenticationRequiredException.
                var token = GetApiClient(request.BankCode).Login(request.User, request.Password, securityProviderChallenge: request.Challenge ?? "", request.SecurityKey);
                loginResponse = new InternetBankLoginResponse()
                {
                    Token = token,
                    ResponseType = InternetBankResponseTypes.Succeeded
                };
                // Dictionary.Add throws if this bank code already has a stored token.
                BanksTokens.Add(request.BankCode, token);
            }
            catch (SecureAuthenticationRequiredException ex)
            {
                // The challenge is written back into the caller's request object, so the next
                // Login call with the same request sends it together with the user's SecurityKey.
                request.Challenge = ex.Challenge;
                loginResponse = new InternetBankLoginResponse()
                {
                    ResponseType = InternetBankResponseTypes.SecureAuthenticationRequired,
                    Message = ex.Description
                };
            }
        }
        return loginResponse;
    }

    /// <summary>
    /// Entry point used by every operation below. It resolves the bank from the account number,
    /// makes sure a token exists (possibly via the dialog), applies that token to the cached
    /// client, and returns the client.
    /// </summary>
    public InternetBankAPIClient.Client GetApiClientWithLogin(string accountNumber)
    {
        if (!IBBankSE.TryFromValue(SettlementAccountHelper.GetBankMainCode(accountNumber), out var bank))
            throw new ASException(string.Format(Resources.CouldNotLoginToIBWithAccount, accountNumber));

        // This may block on the modal login dialog when no stored token is available.
        var loginToken = EnsureLoggedIn(bank);
        // An empty token means the user cancelled the dialog; an InvisibleException stops the
        // operation without treating it as a normal error.
        if (string.IsNullOrWhiteSpace(loginToken))
            throw new InvisibleException(string.Format(Resources.IBNotLoggedIn, bank.Caption));

        // Calls the private overload again with the token obtained above, so the token is set on
        // the client before it is handed out, even when it came fresh from the dialog.
        var loginResponse = EnsureLoggedIn(bank, loginToken);
        // A response other than LoggedIn is reported with its own Message when one is present, and
        // otherwise with the generic access-denied text.
        if (loginResponse.ResponseType != InternetBankResponseTypes.LoggedIn)
        {
            if (!string.IsNullOrWhiteSpace(loginResponse.Message))
            {
                throw new ASException(loginResponse.Message);
            }
            throw new ASException(Resources.IBAccessDenied);
        }
        return GetApiClient(bank);
    }

    /// <summary>
    /// Returns the cached client for the bank code, building and caching it on first request.
    /// </summary>
    private InternetBankAPIClient.Client GetApiClient(string bankCode)
    {
        if (!BanksClients.TryGetValue(bankCode, out var client))
        {
            // The demo banks 777 and 888 are built from configured URLs and a shared credential.
            // Every other bank is built from its IBBankId and the application's ClientSystemType.
            // All of them get the program name, 90000 and the current UI culture.
            var bank = IBBankSE.FromValue(bankCode);
            if (bank == IBBankSE.QuataVikDemo777)
                client = new InternetBankAPIClient.Client(ConfigHelper.IBDemoSettings.Service777URL, ConfigHelper.IBDemoSettings.Credential,
                    Settings.ProgramInnerName, 90000, LanguageService.CurrentUICultureName);
            else if (bank == IBBankSE.QuataVikDemo888)
                client = new InternetBankAPIClient.Client(ConfigHelper.IBDemoSettings.Service888URL, ConfigHelper.IBDemoSettings.Credential,
                    Settings.ProgramInnerName, 90000, LanguageService.CurrentUICultureName);
            else
                client = new InternetBankAPIClient.Client(bank.IBBankId, GetClientSystemType(),Settings.ProgramInnerName, 90000, LanguageService.CurrentUICultureName);
            // Add is safe here because this branch runs only after TryGetValue found no entry for
            // bankCode.
            BanksClients.Add(bankCode, client);
        }
        return client;
    }

    /// <summary>
    /// Translates the application's system type into the API's client system type; any type other
    /// than Trade, Job or TariffRegulation maps to Financial.
    /// </summary>
    private static ClientSystemType GetClientSystemType()
    {
        return Settings.SystemType switch
        {
            SystemTypes.Trade => ClientSystemType.Trade,
            SystemTypes.Job => ClientSystemType.Job,
            SystemTypes.TariffRegulation => ClientSystemType.TariffRegulation,
            _ => ClientSystemType.Financial
        };
    }

    #region Account's methods

    /// <summary>
    /// Collects transactions for every account in the list into one flat list. Each account may
    /// belong to a different bank, so each gets its own logged-in client, and a login failure on
    /// any account aborts the whole call.
    /// </summary>
    public List<InternetBankTransaction> GetTransactions(DateTime startDate, DateTime endDate, List<string> accountList, TransactionFilterOption transactionFilterOption = TransactionFilterOption.All)
    {
        List<InternetBankTransaction> transactions = [];

        foreach (var account in accountList)
        {
            // Called once per account, so two accounts of a not-yet-logged-in bank prompt at most
            // once: after the first login the token is stored in BanksTokens and the second call
            // reuses it.
            var client = GetApiClientWithLogin(account);

            var wsTransactions = new List<InternetBankWebAPICommonModels.AccountTransaction>();

            // A NotFoundException for one account leaves that account with no rows and the loop
            // continues with the next account.
            try
            {
                wsTransactions = client.AccountManager.GetAccountTransactions(account, startDate, endDate, transactionFilterOption);
            }
            catch (NotFoundException ex) 
            { 
            }

            // A null result from the service is treated the same as an empty one.
            if(wsTransactions != null)
                foreach (var transaction in wsTransactions)
                {
                    // The four amount fields are filled crosswise: the Debit fields get the
                    // service's Credit values and the Credit fields its Debit values.
                    // TransactionShortID is the TransactionID without its last two characters, so
                    // for example "12345601" becomes "123456", and an ID shorter than two
                    // characters throws.
                    transactions.Add(new InternetBankTransaction()
                    {
                        Account = account,
                        CreationDate = transaction.CreationDate,
                        OperationDate = transaction.OperationDate,
                        DebitAmountCur = transaction.CreditAmount,
                        DebitAmount = transaction.CreditAmountAMD,
                        CreditAmountCur = transaction.DebitAmount,
                        CreditAmount = transaction.DebitAmountAMD,
                        Currency = transaction.Currency,
                        OperationType = transaction.OperationType,
                        Comment = transaction.Comment,
                        CorrespondentAccount = transaction.CorrespondentAccount,
                        CorrespondentName = transaction.CorrespondentName,
                        DocumentNumber = transaction.DocumentNumber,
                        TransactionID = transaction.TransactionID,
                        TransactionShortID = transaction.TransactionID[..^2],
                        DocumentID = transaction.DocumentID,
                        DocumentIDString = transaction.DocumentIDString
                    });
                }
        }

        return transactions;
    }
    #endregion

    #region Merchant-s methods

    /// <summary>
    /// Reads merchant transactions for one account and converts each row into a
    /// MerchantTransactionRow.
    /// </summary>
    public List<MerchantTransactionRow> GetMerchantTransactions(DateTime startDate, DateTime endDate, string account)
    {
        List<MerchantTransactionRow> transactions = [];

        // Login happens outside the try, so login errors reach the caller unchanged instead of
        // going through the mapping in the catch below.
        var client = GetApiClientWithLogin(account);
        // Both filter lists are passed empty, so only the dates and the account narrow the
        // request.
        List<string> merchantIdList = [];
        List<string> transactionTypesList = [];

        try
        {
            var data = client.MerchantManager.GetTransactions(startDate, endDate, merchantIdList, transactionTypesList, account);

            foreach (var row in data)
            {
                // TransactionDate arrives as text; a value that DateTime.TryParse cannot read
                // becomes null instead of failing the row.
                var merchantTransaction = new MerchantTransactionRow
                {
                    OperationDate = row.OperationDate.ToDateOnly(),
                    TransactionDate = DateTime.TryParse(row.TransactionDate, out var date) ? date : null,
                    TransactionType = row.TransactionDirection,
                    Currency = row.Currency,
                    Amount = row.Amount,
                    MerchantFee = row.MerchantFee,
                    AmountWithoutMerchantFee = row.AmountWithoutMerchantFee,
                    MerchantName = row.MerchantName,
                    CardNumber = row.CardNumber,
                    CardTypeName = row.CardTypeName,
                    CardBelongingName = row.CardBelongingName,
                    RRN = row.TransactionReferenceNumber,
                    TokenPan = row.TokenPan,
                    TerminalId = row.TerminalId,
                    AuthorizationCode = row.AuthorizationCode
                };
                transactions.Add(merchantTransaction);
            }
        }
        catch (Exception ex)
        {
            // Authorization and validation failures are both shown as access denied, and a
            // NotFoundException is shown as a missing merchant account.
            if (ex is UnauthorizedException || ex is ApiValidationException)
                throw new ASException(Resources.IBAccessDenied);
            if (ex is NotFoundException)
                throw new ASException(Resources.MerchantAccountNotExist);
            // Any other exception goes to the global ErrorHandler. Execution then continues,
            // returning whatever rows were added before the failure, which is an empty list when
            // the call itself threw.
            Settings.ErrorHandler(ex);
        }
        return transactions;
    }
    #endregion

    #region InternetBankService

    /// <summary>
    /// Explicit interface implementation: reachable only through an IInternetBankService reference.
    /// It returns the bank's account list for the bank that accountNumber belongs to.
    /// </summary>
    List<InternetBankWebAPICommonModels.Account> IInternetBankService.GetAccounts(string accountNumber, bool includeBalances)
    {
        var apiClient = GetApiClientWithLogin(accountNumber);
        return apiClient.AccountManager.GetAccounts(null, null, true, includeBalances);
    }

    /// <summary>
    /// Explicit interface implementation that fetches the details of one account from the bank it
    /// belongs to.
    /// </summary>
    InternetBankWebAPICommonModels.AccountDetails IInternetBankService.GetAccountDetails(string accountNumber)
    {
        var apiClient = GetApiClientWithLogin(accountNumber);
        return apiClient.AccountManager.GetAccountDeatils(accountNumber);
    }

    /// <summary>
    /// Explicit interface implementation that copies the four opening and closing balance values
    /// returned for the date range into an AccountBalanceRow.
    /// </summary>
    AccountBalanceRow IInternetBankService.GetAccountBalances(string accountNumber, DateTime openingBalanceDate, DateTime? closingBalanceDate)
    {
        var apiClient = GetApiClientWithLogin(accountNumber);
        var balances = apiClient.AccountManager.GetAccountBalances(accountNumber, openingBalanceDate, closingBalanceDate);

        return new AccountBalanceRow()
        {
            OpeningBalance = balances.OpeningBalance,
            ClosingBalance = balances.ClosingBalance,
            OpeningExpectedBalance = balances.OpeningExpectedBalance,
            ClosingExpectedBalance = balances.ClosingExpectedBalance
        };
    }

    /// <summary>
    /// Loads one payment document and converts it to IBPayment. The receiver account decides the
    /// API document type: budget accounts are read as BP with tax-authority and third-party fields,
    /// and all others as PO.
    /// </summary>
    public IBPayment GetPayment(string accountNumber, Guid docId, string receiverAccount, bool throwNotExists = false)
    {
        IBPayment payment = null;
        // Picking the wrong type here would request docId as the other document kind, so
        // receiverAccount has to be the document's actual receiver.
        if(SettlementAccountHelper.Is_Budget_Account(receiverAccount))
        {
            var srcBpPayment = GetPayment<InternetBankWebAPICommonModels.BP>(accountNumber, docId, throwNotExists);
            // With throwNotExists false a missing document leaves payment null, and the method
            // returns null.
            if (srcBpPayment != null)
                payment = new IBPayment
                {
                    Amount = srcBpPayment.Amount,
                    Currency = srcBpPayment.Currency,
                    Details = srcBpPayment.Details,
                    Date = srcBpPayment.Date,
                    DocId = srcBpPayment.DocId,
                    DocNum = srcBpPayment.DocNum,
                    DocState = (byte)srcBpPayment.State,
                    PayerAcc = srcBpPayment.PayerAcc,
                    ReceiverAcc = srcBpPayment.ReceiverAcc,
                    PayerTaxCode = srcBpPayment.TaxCode,
                    TaxAuthorityCode = srcBpPayment.TaxAuthorityCode,
                    ReceiverName = srcBpPayment.Receiver,
                    IsManuallyEntered = srcBpPayment.IsManuallyEntered,
                    IsThirdParty = srcBpPayment.IsThirdParty,
                    ThirdPartyResidenceType = srcBpPayment.ThirdPartyResidenceType,
                    ThirdPartyLegalState = srcBpPayment.ThirdPartyLegalState,
                    ThirdPartyTaxCode = srcBpPayment.ThirdPartyTaxCode,
                    ThirdPartySocialCard = srcBpPayment.ThirdPartySocialCard,
                    ThirdPartyName = srcBpPayment.ThirdPartyName,
                    ThirdPartyPassportType = srcBpPayment.ThirdPartyPassportType,
                    ThirdPartyPassportNo = srcBpPayment.ThirdPartyPassportNo,
                    ThirdPartyAddress = srcBpPayment.ThirdPartyAddress,
                    ThirdPartyAdditionalInfo = srcBpPayment.ThirdPartyAddInfo
                };
        }
        else
        {
            var srcPayment = GetPayment<InternetBankWebAPICommonModels.PO>(accountNumber, docId, throwNotExists);
            if(srcPayment != null)
                payment = new IBPayment
                {
                    Amount = srcPayment.Amount,
                    Currency = srcPayment.Currency,
                    Details = srcPayment.Details,
                    Date = srcPayment.Date,
                    DocId = srcPayment.DocId,
                    DocNum = srcPayment.DocNum,
                    DocState = (byte)srcPayment.State,
                    PayerAcc = srcPayment.PayerAcc,
                    ReceiverAcc = srcPayment.ReceiverAcc,
                    PayerTaxCode = srcPayment.TaxCode,
                    ReceiverName = srcPayment.Receiver,
                    ReceiverLegalStatus = srcPayment.ReceiverLegalStatus,
                    IsManuallyEntered = srcPayment.IsManuallyEntered
                };

        }

        return payment;
    }

    /// <summary>
    /// Loads a multi-receiver payment and copies its header and each row. Unlike GetPayment, a
    /// missing document yields an empty IBWGPayment, not null.
    /// </summary>
    public IBWGPayment GetMultiplePayment(string accountNumber, Guid docId, bool throwNotExists = false)
    {
        IBWGPayment payment = new();
        var srcPayment = GetPayment<InternetBankWebAPICommonModels.MP>(accountNumber, docId, throwNotExists);
        if (srcPayment != null)
        {
            payment.Amount = srcPayment.Amount;
            payment.Currency = srcPayment.Currency;
            payment.Details = srcPayment.Details;
            payment.Date = srcPayment.Date;
            payment.DocId = srcPayment.DocId;
            payment.DocNum = srcPayment.DocNum;
            payment.PayerAcc = srcPayment.PayerAccOrCard;
            payment.SocialCard = srcPayment.SocialCard;
            payment.TaxCode = srcPayment.TaxCode;
            payment.IsManuallyEntered = srcPayment.IsManuallyEntered;
            payment.DocState = (byte)(srcPayment.State);
            foreach (var row in srcPayment.Rows)
            {
                payment.Rows.Add(new IBWGPaymentRow
                {
                    Amount = row.Amount,
                    ReceiverAcc = row.ReceiverAccount,
                    Receiver = row.Receiver
                });
            }
        }
        return payment;
    }

    public IBCurrConversion GetCurrecnyConversion(string accountNumber, Guid docId, bool throwNotExists = false)
    {
        IBCurrConversion payment = new();
        // Goes through GetNewPayment with the document id. There, throwNotExists only routes the
        // not-found error to ErrorHandler; it still returns null, which leaves the empty
        // IBCurrConversion created above as the result.
        var srcPayment = GetNewPayment<InternetBankWebAPICommonModels.CC>(accountNumber, docId, throwNotExists);
        if(srcPayment != null)
        {
            payment.Amount = srcPayment.Amount;
            payment.Currency = srcPayment.Currency;
            payment.Details = srcPayment.Details;
            payment.Date = srcPayment.Date;
            payment.DocId = srcPayment.DocId;
            payment.DocNum = srcPayment.DocNum;
            payment.PayerAcc = srcPayment.PayerAcc;
            payment.ReceiverAcc = srcPayment.ReceiverAcc;
            payment.PayerTaxCode = srcPayment.TaxCode;
            payment.ReceiverName = srcPayment.Receiver;
            payment.RateCurrency1 = srcPayment.RateCurrency1;
            payment.RateCurrency2 = srcPayment.RateCurrency2;
            payment.RateFor = srcPayment.RateFor;
            payment.RateValue = srcPayment.RateValue;
            payment.CanBeDeleted = srcPayment.CanBeDeleted;
            payment.CanBeSigned = srcPayment.CanBeSigned;
            payment.FixedCurrency = srcPayment.FixedCurrency;
            payment.AmountCredit = srcPayment.AmountCredit;
            payment.CurrencyCredit = srcPayment.CurrencyCredit;
            payment.IsManuallyEntered = srcPayment.IsManuallyEntered;
        }
        return payment;
    }

    /// <summary>
    /// Loads a card transfer through GetNewPayment. Here a missing document yields null, because
    /// the result object is only created when data arrived.
    /// </summary>
    public IBCardTransfer GetCardTransfer(string accountNumber, Guid docId, bool throwNotExists = false)
    {
        IBCardTransfer payment = null;
        var srcPayment = GetNewPayment<InternetBankWebAPICommonModels.TC>(accountNumber, docId, throwNotExists);
        if(srcPayment != null)
        {
            payment = new();
            payment.Amount = srcPayment.Amount;
            payment.Currency = srcPayment.Currency;
            payment.Details = srcPayment.Details;
            payment.Date = srcPayment.Date;
            payment.DocId = srcPayment.DocId;
            payment.DocNum = srcPayment.DocNum;
            payment.PayerAcc = srcPayment.PayerAcc;
            payment.ReceiverCardNumber = srcPayment.ReceiverCardNumber;
            payment.ReceiverCountryCode = srcPayment.ReceiverCountryCode;
            payment.CommissionAmount = srcPayment.CommissionAmount;
            payment.ChargeAcc = srcPayment.ChargeAcc;
        }
        return payment;
    }

    /// <summary>
    /// Routes a payment to the budget-payment or payment-order path based on whether the receiver
    /// account is a budget account, mirroring the choice made in GetPayment.
    /// </summary>
    public void CreatePayment(IBPayment payOrderDoc)
    {
        if(SettlementAccountHelper.Is_Budget_Account(payOrderDoc.ReceiverAcc))
        {
            CreateIBBudgetPayment(payOrderDoc);
            return;
        }

        CreateIBPayOrder(payOrderDoc);
    }

    public void CreateCurrencyConversion(IBCurrConversion currConversionDoc)
    {
        CreateIBCurrencyConversion(currConversionDoc);
    }

    /// <summary>
    /// Builds a PO from a server-supplied blank document for the payer account, copies the
    /// application's fields onto it, and submits it.
    /// </summary>
    private void CreateIBPayOrder(IBPayment payOrderDoc)
    {
        // Runs before any server call, so if this check throws, nothing is requested or sent.
        InternetBankHelper.CheckPaymentForExport(payOrderDoc);
        // The blank document comes from the server for the payer account's bank, so server-side
        // defaults are kept for fields not overwritten below.
        var newPayment = GetNewPayment<InternetBankWebAPICommonModels.PO>(payOrderDoc.PayerAcc);
        newPayment.Amount = payOrderDoc.Amount;
        newPayment.Currency = payOrderDoc.Currency;
        newPayment.Details = payOrderDoc.Details;
        newPayment.Date = payOrderDoc.Date;
        newPayment.DocId = payOrderDoc.DocId;
        newPayment.DocNum = payOrderDoc.DocNum;
        newPayment.PayerAcc = payOrderDoc.PayerAcc;
        newPayment.ReceiverAcc = payOrderDoc.ReceiverAcc;
        newPayment.ReceiverLegalStatus = payOrderDoc.ReceiverLegalStatus;
        newPayment.TaxCode = payOrderDoc.PayerTaxCode;
        newPayment.Receiver = payOrderDoc.ReceiverName;
        newPayment.IsManuallyEntered = payOrderDoc.IsManuallyEntered ;
        // Submits with ignoreWarnings and savePayment true, and saveTemplate and savePayee false.
        CreatePayment(newPayment, true, true, false, false);
    }

    /// <summary>
    /// Same flow as the payment order but for a BP, adding the tax-authority code and the
    /// third-party fields.
    /// </summary>
    private void CreateIBBudgetPayment(IBPayment payOrderDoc)
    {
        InternetBankHelper.CheckPaymentForExport(payOrderDoc);
        var newPayment = GetNewPayment<InternetBankWebAPICommonModels.BP>(payOrderDoc.PayerAcc);
        newPayment.Amount = payOrderDoc.Amount;
        newPayment.Currency = payOrderDoc.Currency;
        newPayment.Details = payOrderDoc.Details;
        newPayment.Date = payOrderDoc.Date;
        newPayment.DocId = payOrderDoc.DocId;
        newPayment.DocNum = payOrderDoc.DocNum;
        newPayment.PayerAcc = payOrderDoc.PayerAcc;
        newPayment.ReceiverAcc = payOrderDoc.ReceiverAcc;
        newPayment.TaxCode = payOrderDoc.PayerTaxCode;
        newPayment.TaxAuthorityCode = payOrderDoc.TaxAuthorityCode;
        newPayment.Receiver = payOrderDoc.ReceiverName;
        newPayment.IsManuallyEntered = payOrderDoc.IsManuallyEntered;
        newPayment.IsThirdParty = payOrderDoc.IsThirdParty;
        newPayment.ThirdPartyResidenceType = payOrderDoc.ThirdPartyResidenceType;
        newPayment.ThirdPartyLegalState = payOrderDoc.ThirdPartyLegalState;
        newPayment.TaxAuthorityCode = payOrderDoc.TaxAuthorityCode;
        newPayment.ThirdPartyTaxCode = payOrderDoc.ThirdPartyTaxCode;
        newPayment.ThirdPartySocialCard = payOrderDoc.ThirdPartySocialCard;
        newPayment.ThirdPartyName = payOrderDoc.ThirdPartyName;
        newPayment.ThirdPartyPassportType = payOrderDoc.ThirdPartyPassportType;
        newPayment.ThirdPartyPassportNo = payOrderDoc.ThirdPartyPassportNo;
        newPayment.ThirdPartyAddress = payOrderDoc.ThirdPartyAddress;
        newPayment.ThirdPartyAddInfo = payOrderDoc.ThirdPartyAdditionalInfo;
        
        CreatePayment(newPayment, true, true, false, false);
    }

    /// <summary>
    /// Builds a CC document from a server blank and submits it. PaymentMode is fixed to MyAccount,
    /// and the rate and credit-side fields are copied from the source document.
    /// </summary>
    private void CreateIBCurrencyConversion(IBCurrConversion currConversionDoc)
    {
        var newPayment = GetNewPayment<InternetBankWebAPICommonModels.CC>(currConversionDoc.PayerAcc);
        newPayment.PaymentMode = QuataVik.OnlineBanking.Common.Enums.PaymentMode.MyAccount;
        newPayment.Amount = currConversionDoc.Amount;
        newPayment.Currency = currConversionDoc.Currency;
        newPayment.Details = currConversionDoc.Details;
        newPayment.Date = currConversionDoc.Date;
        newPayment.DocId = currConversionDoc.DocId;
        newPayment.DocNum = currConversionDoc.DocNum;
        newPayment.PayerAcc = currConversionDoc.PayerAcc;
        newPayment.ReceiverAcc = currConversionDoc.ReceiverAcc;
        newPayment.TaxCode = currConversionDoc.PayerTaxCode;
        newPayment.Receiver = currConversionDoc.ReceiverName;
        newPayment.RateCurrency1 = currConversionDoc.RateCurrency1;
        newPayment.RateCurrency2 = currConversionDoc.RateCurrency2;
        newPayment.RateFor = currConversionDoc.RateFor;
        newPayment.RateValue = currConversionDoc.RateValue;
        newPayment.CanBeDeleted = currConversionDoc.CanBeDeleted;
        newPayment.CanBeSigned = currConversionDoc.CanBeSigned;
        newPayment.FixedCurrency = currConversionDoc.FixedCurrency;
        newPayment.AmountCredit = currConversionDoc.AmountCredit;
        newPayment.CurrencyCredit = currConversionDoc.CurrencyCredit;
        newPayment.IsManuallyEntered = currConversionDoc.IsManuallyEntered;
        CreatePayment(newPayment, true, true, false, false);
    }

    /// <summary>
    /// Builds an MP document with one MPRow per application row and submits it. Passing true for
    /// the not-found flag sends a not-found error to ErrorHandler, and GetNewPayment then returns
    /// null.
    /// </summary>
    public void CreateMultiplePayment(IBWGPayment wgPaymentDoc)
    {
        var newPayment = GetNewPayment<InternetBankWebAPICommonModels.MP>(wgPaymentDoc.PayerAcc, null, true);
        newPayment.Amount = wgPaymentDoc.Amount;
        newPayment.Currency = wgPaymentDoc.Currency;
        newPayment.Details = wgPaymentDoc.Details;
        newPayment.Date = wgPaymentDoc.Date;
        newPayment.DocId = wgPaymentDoc.DocId;
        newPayment.DocNum = wgPaymentDoc.DocNum;
        newPayment.PayerAcc = wgPaymentDoc.PayerAcc;
        newPayment.SocialCard = wgPaymentDoc.SocialCard;
        newPayment.TaxCode = wgPaymentDoc.TaxCode;
        newPayment.IsManuallyEntered = wgPaymentDoc.IsManuallyEntered;
        foreach (var row in wgPaymentDoc.Rows) 
        {
            // Row receiver legal status is always sent as NotSet, since the application rows carry
            // no such value.
            newPayment.Rows.Add(new InternetBankWebAPICommonModels.MPRow
            {
                Amount = row.Amount,
                ReceiverAccount = row.ReceiverAcc,
                Receiver = row.Receiver,
                ReceiverLegalStatus = OnlineBanking.Common.Enums.ReceiverLegalStatus.NotSet
            });
        }
        CreatePayment(newPayment, true, true, false, false);
    }

    /// <summary>
    /// Fetches an existing payment of the requested API type. NotFoundException is rethrown when
    /// throwExceptionNotExits is set and returns null otherwise; every other exception propagates.
    /// </summary>
    public T GetPayment<T>(string accountNumber, Guid docId, bool throwExceptionNotExits = false) where T : InternetBankWebAPICommonModels.Payment, new()
    {
        var client = GetApiClientWithLogin(accountNumber);
        try
        {
            var result = client.PaymentManager.GetPayment<T>(docId);
            return result;
        }
        catch (NotFoundException e) 
        {
            if (throwExceptionNotExits)
                throw;
            return null;
        }
    }

    /// <summary>
    /// Returns the account's payments in the date range, or null (not an empty list) when the
    /// server answers not-found; callers must handle null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Payment> GetPayments(DateTime startDate, DateTime endDate, string accountNumber)
    {
        var client = GetApiClientWithLogin(accountNumber);
        List<InternetBankWebAPICommonModels.Payment> payments = null;

        try
        {
            payments = client.PaymentManager.GetPayments(startDate, endDate, account: accountNumber);
        }
        catch (NotFoundException) { }

        return payments;
    }
    /// <summary>
    /// Sends any account payment document to the server. The client, and so the bank, is chosen
    /// from payment.PayerAcc, so that field must be set before calling.
    /// </summary>
    public void CreatePayment<T>(T payment, bool ignoreWarnings = false, bool savePayment = true, bool saveTemplate = false, bool savePayee = false)
		where T : InternetBankWebAPICommonModels.AccountPayment, new()
    {
        var client = GetApiClientWithLogin(payment.PayerAcc);
        client.PaymentManager.CreatePayment(payment, ignoreWarnings, savePayment, saveTemplate, savePayee);
    }

    /// <summary>
    /// Asks the server for a new payment of type T, or for the new-document form of an existing one
    /// when docId is given. A not-found error returns null, after reporting it to ErrorHandler when
    /// throwExceptionNotExits is set.
    /// </summary>
    public T GetNewPayment<T>(string accountNumber, Guid? docId = null, bool throwExceptionNotExits = false) where T : InternetBankWebAPICommonModels.Payment, new()
    {
        var client = GetApiClientWithLogin(accountNumber);
        try
        {
            var result = client.PaymentManager.GetNewPayment<T>(docId);
            return result;
        }
        catch (NotFoundException e)
        {
            if (throwExceptionNotExits)
                Settings.ErrorHandler(e);
            return null;
        }
    }

    /// <summary>
    /// The argument goes through GetBankMainCode inside GetApiClientWithLogin, so it must be a
    /// value that helper maps to a known bank. Not-found returns null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Card> GetCards(string bank)
    {
        var client = GetApiClientWithLogin(bank);
        List<InternetBankWebAPICommonModels.Card> cards = null;

        try
        {
            cards = client.CardManager.GetCards();
        }
        catch (NotFoundException) { }

        return cards;
    }

    /// <summary>
    /// Lists the bank's applications in the date range; a not-found answer returns null instead of
    /// an empty list.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Application> GetApplications(string bank, DateTime startDate, DateTime endDate)
    {
        var client = GetApiClientWithLogin(bank);
        List<InternetBankWebAPICommonModels.Application> applications = null;

        try
        {
            applications = client.ApplicationManager.GetApplications(startDate, endDate);
        }
        catch (NotFoundException) { }

        return applications;
    }

    /// <summary>
    /// Lists bonds at View access level; a not-found answer returns null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Bond> GetBonds(string bank)
    {
        var client = GetApiClientWithLogin(bank);
        List<InternetBankWebAPICommonModels.Bond> bonds = null;
        try
        {
            bonds = client.BondManager.GetBonds(OnlineBanking.Common.Enums.BondAccessLevels.View);
        }
        catch (NotFoundException) { }
        return bonds;
    }

    /// <summary>
    /// Lists credits at View access level; a not-found answer returns null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Credit> GetCredits(string bank)
    {
        var client = GetApiClientWithLogin(bank);
        List<InternetBankWebAPICommonModels.Credit> credits = null;
        try
        {
            credits = client.CreditManager.GetCredits(OnlineBanking.Common.Enums.CreditAccessLevels.View);
        }
        catch (NotFoundException) { }
        return credits;
    }

    /// <summary>
    /// Lists deposits at View access level; a not-found answer returns null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.Deposit> GetDeposits(string bank)
    {
        var client = GetApiClientWithLogin(bank);
        List<InternetBankWebAPICommonModels.Deposit> deposits = null;
        try
        {
            deposits = client.DepositManager.GetDeposits(OnlineBanking.Common.Enums.DepositAccessLevels.View);
        }
        catch (NotFoundException) { }
        return deposits;
    }

    /// <summary>
    /// Lists purchased securities; a not-found answer returns null.
    /// </summary>
    public List<InternetBankWebAPICommonModels.PurchasedSecurity> GetPurchasedSecurities(string bankCode)
    {
        var client = GetApiClientWithLogin(bankCode);
        List<InternetBankWebAPICommonModels.PurchasedSecurity> purchasedSecurities = null;
        try
        {
            purchasedSecurities = client.PurchasedSecurityManager.GetPurchasedSecurities();
        }
        catch (NotFoundException) { }
        return purchasedSecurities;
    }

    /// <summary>
    /// Asks the server which signing options apply to the given payments. Any server error is
    /// rethrown as an ASException carrying only its message; login errors happen before the try and
    /// propagate unchanged.
    /// </summary>
    public InternetBankWebAPICommonModels.Challenge GetSignatureOptions(string bankCode, List<Guid> paymentIds)
    {
        var client = GetApiClientWithLogin(bankCode);
        try
        {
            return client.PaymentManager.GetSignatureOptions(paymentIds);
        }
        catch (Exception ex)
        {
            throw new ASException(ex.Message);
        }
    }

    /// <summary>
    /// Signs the payments. When called with a challenge and a response, both are passed through to
    /// the server; errors are not wrapped here.
    /// </summary>
    public string SignPayments(string bankCode, List<Guid> paymentIds, string? securityProviderChallenge = null, string? securityProviderResponse = null)
    {
        var client = GetApiClientWithLogin(bankCode);
        return client.PaymentManager.SignPayments(paymentIds, securityProviderChallenge, securityProviderResponse);
    }

    /// <summary>
    /// Deletes the payments. A ForbiddenException becomes the specific "cannot be removed" message,
    /// and any other error is rewrapped with its own message; the Forbidden catch must stay first
    /// to take effect.
    /// </summary>
    public void RemovePayments(string bankCode, List<Guid> paymentIds)
    {
        var client = GetApiClientWithLogin(bankCode);
        try
        {
            client.PaymentManager.RemovePayments(paymentIds);
        }
        catch (ForbiddenException)
        {
            throw new ASException(Resources.PayDocsCantBeRemoved);
        }
        catch (Exception ex)
        {
            throw new ASException(ex.Message);
        }
    }

    /// <summary>
    /// Submits a cancel request for an existing document, but only when the server lists a
    /// CancelDocument link for it.
    /// </summary>
    public void CancelPayment(string bankCode, Guid targetId, string targetNum, string targetType, DateTime targetDate, decimal targetAmount, string detail)
    {
        var client = GetApiClientWithLogin(bankCode);
        try
        {
            // The document's links describe which actions the server allows for it; cancellation
            // is allowed when a link with Rel "CancelDocument" is present.
            var links = client.PaymentManager.GetPaymentLinks(targetId);

            var foundCancel = false;
            foreach (var link in links)
            {
                if (link.Rel == "CancelDocument")
                {
                    foundCancel = true;
                    break;
                }
            }

            // This ASException is raised inside the try, so the catch below rethrows it as a new
            // ASException with the same message.
            if (!foundCancel)
                throw new ASException(Resources.PayDocCantBeCanceled);

            // The server supplies a blank cancel request for the target, which is then filled with
            // the caller's values and dated with local time.
            var cencelRequest = client.CancelRequestManager.GetNewCancelRequest(targetId);
            cencelRequest.Date = DateTime.Now;
            cencelRequest.Details = detail;
            // Amount and date are sent as text made by Convert.ToString, which formats with the
            // current culture.
            cencelRequest.TargetAmount = Convert.ToString(targetAmount);
            cencelRequest.TargetDate = Convert.ToString(targetDate);
            cencelRequest.TargetId = targetId;
            cencelRequest.TargetType = targetType;
            cencelRequest.TargetNum = targetNum;
            client.CancelRequestManager.CreateCancelRequest(cencelRequest, true);
        }
        catch (Exception ex)
        {
            throw new ASException(ex.Message);
        }
    }

    /// <summary>
    /// Reads a document's history with an already logged-in client and maps each entry to a
    /// DocumentHistoryRow, casting the operation and system type enums to short.
    /// </summary>
    public static async Task<List<DocumentHistoryRow>> GetPaymentHistoryAsync(Guid docISN, string bankCode, InternetBankAPIClient.Client client)
    {
        var result = new List<DocumentHistoryRow>();
        var rows = await client.PaymentManager.GetPaymentHistoryAsync(docISN);
        foreach (var row in rows)
        {
            result.Add(new DocumentHistoryRow
            {
                Id = row.DocId,
                OperationDate = row.OperationDate,
                OperationType = (short)row.OperationType,
                DisplayOperationType = row.DisplayOperationType,
                UserName = row.UserName,
                SystemType = (short)row.SystemType,
                DisplaySystemType = row.DisplaySystemType,
                HostAddress = row.HostAddress,
                Location = row.Location,
                DeviceModel = row.DeviceModel,
                DevicePlatform = row.DevicePlatform,
                ClientVersion = row.ClientVersion
            });
        }
        return result;
    }

    /// <summary>
    /// Synchronous wrapper for the history call. Login happens first on the calling thread, because
    /// it may need to show the dialog.
    /// </summary>
    public List<DocumentHistoryRow> GetPaymentHistory(string bankCode, Guid docISN)
    {
        var client = GetApiClientWithLogin(bankCode);
        // Task.Run keeps the awaited call off the UI synchronization context, so blocking on
        // GetResult here does not deadlock; GetResult also rethrows the original exception instead
        // of an AggregateException.
        return Task.Run(async () => await GetPaymentHistoryAsync(docISN, bankCode, client)).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Gets the client's exchange rate between two currencies from the bank of the given account,
    /// with server errors rewrapped as ASException.
    /// </summary>
    public InternetBankWebAPICommonModels.ClientRate GetClientRate(string account, string currency1, string currency2)
    {
        // The account is reduced to its bank main code first; GetApiClientWithLogin then applies
        // GetBankMainCode to that code again.
        var client = GetApiClientWithLogin(SettlementAccountHelper.GetBankMainCode(account));
        try
        {
            return client.RateManager.GetClientRate(currency1, currency2);
        }
        catch (Exception e)
        {
            throw new ASException(e.Message);
        }
    }

    #endregion
}
