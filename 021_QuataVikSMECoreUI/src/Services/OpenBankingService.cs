/*
 * Connects the desktop UI to per-bank open banking APIs. For each bank code it keeps an ApiClient
 * in BanksClients, which gets tokens through an authorization-code login shown in an embedded
 * WebView2 dialog. Most interface members are synchronous wrappers: they derive the bank code from
 * an account number with SettlementAccountHelper.GetBankMainCode, call Login, then block on an
 * async counterpart through AsyncHelper.RunSync. The async helpers look up the cached client, call
 * the matching manager (accounts, local, budgetary or multiple payments, card transfers,
 * documents, products, rates, cancel requests) and map results to or from InternetBank types. The
 * shared _state and _codeVerifier fields tie each login URL to its later token exchange.
 */
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OpenBanking.Api.Client;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.OpenBanking.Api.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.InternetBank;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using Account = QuataVik.OpenBanking.Api.Common.Account;
using ApiClient = QuataVik.OpenBanking.Api.Client.ApiClient;

namespace QuataVik.SME.Core.UI.Services
{
	/// <summary>
	/// Holds one ApiClient per bank code for the lifetime of the instance. Every data method
	/// expects Login to have registered a client for the bank it targets.
	/// </summary>
	public class OpenBankingService : IOpenBankingService
	{
		/// <summary>
		/// Keyed by bank code. GetLoginUrlAsync adds or replaces the entry before the user finishes
		/// signing in, so a key being present does not mean the client is logged in. Login checks
		/// IsLoggedIn for that reason.
		/// </summary>
		public Dictionary<string, ApiClient> BanksClients { get; } = new Dictionary<string, ApiClient>();
		/// <summary>
		/// Written by every GetLoginUrlAsync call and read by CompleteLogin. The value sent in the
		/// authorize URL therefore has to be the one still stored when the code is exchanged, so a
		/// second URL build before the exchange replaces it.
		/// </summary>
		private string _codeVerifier;
		/// <summary>
		/// The redirect target passed to BuildAuthorizeUrl and to the token exchange. The
		/// navigation handler in Login treats any page whose URL starts with this prefix as the end
		/// of the bank's sign-in flow.
		/// </summary>
		private const string _redirectUri = "http://localhost";
		/// <summary>
		/// One value per service instance, reused for every bank login made through it. It is sent
		/// to Verify and to the authorize URL, then compared with the state returned on redirect.
		/// </summary>
		private readonly string _state = "";

		public OpenBankingService()
		{
			// The "N" format gives 32 hex digits with no dashes, so the value needs no escaping in
			// a query string.
			_state = Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// Returns true at once if the cached client for this bank is already logged in. Otherwise
		/// it builds a fresh authorize URL and client, then shows a modal dialog hosting a browser.
		/// The result is true only when the redirect arrived with the expected state and the dialog
		/// closed with DialogResult true.
		/// </summary>
		public bool Login(string bankCode)
		{
			// A logged-in cached client skips the whole dialog. This is why repeated data calls
			// for the same bank open the browser only once.
			if (BanksClients.TryGetValue(bankCode, out var client) && client.IsLoggedIn)
			{
				return true;
			}

			(var authUrl, client) = GetLoginUrl(bankCode);


			// InitializeWebViewAsync is started without awaiting. It returns at its first await,
			// and the page loads later, once ShowDialog has started the dialog's message loop.
			var browser = new WebView2();
			InitializeWebViewAsync(browser, authUrl);

			var dialog = new DialogWindow()
			{
				Name = "OpenBankingLoginDialog",
				MinWidth = 800,
				MinHeight = 850
			};
			// NavigationCompleted can fire several times while on the redirect URL. This flag
			// makes the token exchange run only once per dialog.
			bool loginComplete = false;

			browser.NavigationCompleted += async (s, e) =>
			{
				// Source holds the URL the browser actually reached, including any query the
				// bank's server appended.
				var currentUrl = browser.Source;

				// Pages of the bank's own sign-in flow fail this prefix test and are ignored. Only
				// the final redirect is inspected.
				if (currentUrl.AbsoluteUri.StartsWith(_redirectUri) && !loginComplete)
				{
					// ParseQueryString decodes percent-escapes and returns null for absent keys.
					// For example, a query of "?code=abc&state=xyz" yields code "abc" and state
					// "xyz".
					var query = HttpUtility.ParseQueryString(currentUrl.Query);
					var code = query["code"];
					var returnedState = query["state"];

					// A null or different state ends the dialog with false and skips the token
					// exchange. Login then returns false.
					if (returnedState == _state)
					{
						// The exchange is awaited before the flag and DialogResult are set, so
						// ShowDialog cannot return until SetTokens has finished or thrown.
						await CompleteLogin(code, _redirectUri, client);
						loginComplete = true;
						// Setting DialogResult on a window opened with ShowDialog closes it and
						// makes ShowDialog return this value.
						dialog.DialogResult = true;
					}
					else
					{
						dialog.DialogResult = false;
					}
				}
			};

			dialog.Content = browser;

			// ShowDialog blocks the caller. If the user closes the window without reaching the
			// redirect, it returns false and Login reports failure.
			if (dialog.ShowDialog() == true)
			{
				// The status bar is refreshed only after a successful login, so it can show the
				// bank's new status.
				Settings.HostingEnvironment.RefreshStatusBarBankStatuses();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Creates a WebView2 environment whose user data folder is Settings.GetTempPath(),
		/// navigates to the authorize URL, and turns off accelerator keys, context menus, dev
		/// tools, zoom and the status bar. Exceptions are caught here, so Login never sees a setup
		/// failure.
		/// </summary>
		private static async void InitializeWebViewAsync(WebView2 browser, string authUrl)
		{
			try
			{
				// A null browser folder makes WebView2 use the installed runtime.
				// EnsureCoreWebView2Async must finish before CoreWebView2 and its Settings can be
				// used below.
				var env = await CoreWebView2Environment.CreateAsync(null, Settings.GetTempPath(),
					new CoreWebView2EnvironmentOptions());
				await browser.EnsureCoreWebView2Async(env);

				// Setting Source starts navigation. The settings that follow apply to this
				// CoreWebView2 instance while the page loads.
				browser.Source = new Uri(authUrl);
				browser.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
				browser.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
				browser.CoreWebView2.Settings.AreDevToolsEnabled = false;
				browser.CoreWebView2.Settings.IsZoomControlEnabled = false;
				browser.CoreWebView2.Settings.IsStatusBarEnabled = false;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Lists the banks offered for login. It uses a throwaway client with empty client id and
		/// token and the en-US culture, so no login is needed. Only banks with Status Active are
		/// mapped to OBBankInfo with their id, name and icon URL.
		/// </summary>
		public List<OBBankInfo> GetSupportedBanks()
		{
			var apiClient = new ApiClient(
				ConfigHelper.AOBSettings.AuthURL,
				ConfigHelper.AOBSettings.ApiURL,
				"",
				"",
				null,
				"en-US"
			);

			// RunSync blocks the calling thread until GetBanks completes. The Where and Select
			// then run on the returned list.
			return AsyncHelper.RunSync(async () => await apiClient.BankManager.GetBanks())
				.Where(b => b.Status == BankStatus.Active)
				.Select(b => new OBBankInfo
				{
					Id = b.Id,
					Name = b.Name,
					IconUrl = b.IconUrl
				}).ToList();
		}

		/// <summary>
		/// Synchronous wrapper so Login, which is not async, can get the URL and client before it
		/// builds the dialog.
		/// </summary>
		private (string, ApiClient) GetLoginUrl(string bankCode)
		{
			return AsyncHelper.RunSync(() => GetLoginUrlAsync(bankCode));
		}

		/// <summary>
		/// Makes a new client with the login key, the B2B token and the current UI culture, and
		/// generates a fresh code verifier. It obtains a code challenge bound to _state, registers
		/// the client for the bank, and returns the authorize URL together with the client that
		/// Login's redirect handler completes.
		/// </summary>
		private async Task<(string, ApiClient)> GetLoginUrlAsync(string bankCode)
		{
			string clientId = Settings.LoginService.Key;
			string serviceToken = Settings.B2BClient.Token;
			_codeVerifier = Settings.CommonCoreHelper.GetRandomString(6);
			var client = new ApiClient(
				ConfigHelper.AOBSettings.AuthURL,
				ConfigHelper.AOBSettings.ApiURL,
				clientId,
				serviceToken,
				null,
				LanguageService.CurrentUICultureName
			);
			// Verify receives _state and returns the challenge placed in the authorize URL. The
			// server later sees the matching verifier in CompleteLogin.
			var codeChallenge = await client.AuthenticationManager.Verify(_state);

			// Any earlier client for this bank is replaced here, before sign-in. If the user
			// cancels, the cached client is not logged in, and the next Login call starts a new
			// flow.
			BanksClients[bankCode] = client;

			return (client.AuthenticationManager.BuildAuthorizeUrl(
				clientId,
				_redirectUri,
				_state,
				codeChallenge,
				_codeVerifier,
				bankCode), client);
		}

		/// <summary>
		/// Exchanges the authorization code for tokens, using the same redirect URI and the
		/// verifier stored by GetLoginUrlAsync. Exceptions from SetTokens are caught here, so
		/// Login's handler still goes on to close the dialog with true.
		/// </summary>
		private async Task CompleteLogin(string code, string redirectUri, ApiClient client)
		{
			try
			{
				await client.AuthenticationManager.SetTokens(code, redirectUri, _codeVerifier);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Emptying the cache means the next call for any bank starts a new browser login.
		/// </summary>
		public void Dispose()
		{
			BanksClients.Clear();
		}

		/// <summary>
		/// The bank is taken from the account number. Login's return value is not checked;
		/// GetAccountAsync's lookup decides whether an account or null comes back.
		/// </summary>
		Account IOpenBankingService.GetAccount(string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetAccountAsync(accountNumber));
		}

		/// <summary>
		/// Returns null when no client is cached for the account's bank, rather than throwing.
		/// </summary>
		private async Task<Account> GetAccountAsync(string accountNumber)
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				return await client.AccountManager.GetAccount(accountNumber);
			}

			return null;
		}

		/// <summary>
		/// Takes a bank code directly, because the list covers all accounts at that bank.
		/// </summary>
		List<AccountListItem> IOpenBankingService.GetAccounts(string bankCode, bool includeBalances)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetAccountsAsync(bankCode, includeBalances));
		}

		private async Task<List<AccountListItem>> GetAccountsAsync(
			string bankCode,
			bool includeBalances)
		{
			// Returns null when no client is cached for the bank.
			if (BanksClients.TryGetValue(bankCode, out var client))
			{
				// The cast succeeds only if the manager's result is a List<AccountListItem> at run
				// time; otherwise an InvalidCastException is thrown.
				return (List<AccountListItem>) await client.AccountManager.GetAccountListItems(
					includeBalances, true);
			}

			return null;
		}

		/// <summary>
		/// Logs in for the account's bank and returns the opening and closing balances for the
		/// given dates. The closing date may be null.
		/// </summary>
		InternetBank.AccountBalanceRow IOpenBankingService.GetAccountBalances(string accountNumber,
			DateTime openingBalanceDate,
			DateTime? closingBalanceDate)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetAccountBalancesAsync(accountNumber, openingBalanceDate,
				closingBalanceDate));
		}

		/// <summary>
		/// Always returns a row object. When no client is cached, accountBalances stays null and
		/// all four balance fields become null through the ?. operator.
		/// </summary>
		private async Task<InternetBank.AccountBalanceRow> GetAccountBalancesAsync(
			string accountNumber,
			DateTime openingBalanceDate,
			DateTime? closingBalanceDate)
		{
			AccountBalance accountBalances;
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				accountBalances = await client.AccountManager.GetAccountBalancesByDate(accountNumber,
					openingBalanceDate, closingBalanceDate);
			}
			else
			{
				accountBalances = null;
			}

			return new InternetBank.AccountBalanceRow
			{
				OpeningBalance = accountBalances?.OpeningBalance,
				ClosingBalance = accountBalances?.ClosingBalance,
				OpeningExpectedBalance = accountBalances?.OpeningExpectedBalance,
				ClosingExpectedBalance = accountBalances?.ClosingExpectedBalance
			};
		}

		/// <summary>
		/// Returns a blank local payment form prefilled with the payer account, after logging in to
		/// that account's bank.
		/// </summary>
		T IOpenBankingService.GetNewPayment<T>(string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetNewPaymentAsync<T>(accountNumber));
		}

		/// <summary>
		/// Gets the server's new-payment template, then sets the payer account and Beneficiary
		/// mode. The cast to T requires the returned object to be a T at run time. Returns null
		/// when no client is cached.
		/// </summary>
		private async Task<T> GetNewPaymentAsync<T>(string accountNumber)
			where T : DocumentForEdit<LocalPayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				var payment = await client.LocalPaymentManager.GetNew();
				payment.Model.PayerAccount = accountNumber;
				payment.Model.PaymentMode = PaymentMode.Beneficiary;
				return (T) payment;
			}

			return null;
		}

		/// <summary>
		/// Maps a stored payment to IBPayment. Budget receivers read a budgetary payment, others a
		/// local payment, and each branch also fetches details for the state. This member does not
		/// call Login, so it relies on a client already cached for the account's bank.
		/// </summary>
		InternetBank.IBPayment IOpenBankingService.GetPayment(string accountNumber, Guid docId,
			string receiverAccount, bool throwNotExists)
		{
			// The receiver account alone picks the document type. A budget account switches to the
			// budgetary manager and to the tax and third-party fields.
			if (SettlementAccountHelper.Is_Budget_Account(receiverAccount))
			{
				var paymentForEdit = AsyncHelper.RunSync(() => GetBudgetPaymentAsync<DocumentForEdit<BudgetaryPayment>>(
					accountNumber,
					docId,
					throwNotExists));
				// A null form also means no client was cached. Returning here keeps the details
				// call below, which uses the dictionary indexer, from being reached without a
				// client.
				if (paymentForEdit == null)
				{
					return null;
				}

				var paymentDetails = AsyncHelper.RunSync(() => GetBudgetPaymentDetailsAsync<DocumentDetails<BudgetaryPayment>>(
						SettlementAccountHelper.GetBankMainCode(accountNumber),
						docId,
						throwNotExists));

				// Convert.ToByte on a null boxed value returns 0, so missing budget details give
				// DocState 0 instead of an exception.
				return new InternetBank.IBPayment
				{
					Amount = paymentForEdit.Model.Amount,
					Currency = paymentForEdit.Model.Currency,
					Details = paymentForEdit.Model.Details,
					Date = paymentForEdit.Model.Date,
					DocId = paymentForEdit.Model.Id,
					DocNum = paymentForEdit.Model.Number,
					DocState = Convert.ToByte(paymentDetails?.State),
					PayerAcc = paymentForEdit.Model.PayerAccount,
					ReceiverAcc = paymentForEdit.Model.ReceiverAccount,
					PayerTaxCode = paymentForEdit.Model.TaxCode,
					TaxAuthorityCode = paymentForEdit.Model.TaxAuthorityCode,
					ReceiverName = paymentForEdit.Model.Receiver,
					IsManuallyEntered = paymentForEdit.Model.IsManuallyEntered,
					IsThirdParty = paymentForEdit.Model.IsThirdParty,
					ThirdPartyResidenceType = paymentForEdit.Model.ThirdPartyResidenceType,
					ThirdPartyLegalState = paymentForEdit.Model.ThirdPartyLegalState,
					ThirdPartyTaxCode = paymentForEdit.Model.ThirdPartyTaxCode,
					ThirdPartySocialCard = paymentForEdit.Model.ThirdPartySocialCard,
					ThirdPartyName = paymentForEdit.Model.ThirdPartyName,
					ThirdPartyPassportType = paymentForEdit.Model.ThirdPartyPassportType,
					ThirdPartyPassportNo = paymentForEdit.Model.ThirdPartyPassportNumber,
					ThirdPartyAddress = paymentForEdit.Model.ThirdPartyAddress,
					ThirdPartyAdditionalInfo = paymentForEdit.Model.ThirdPartyAdditionalInfo
				};
			}

			// Local branch: same fetch order as above, but the result carries receiver legal
			// status instead of the tax-authority and third-party fields.
			var payment = AsyncHelper.RunSync(() => GetPaymentAsync<DocumentForEdit<LocalPayment>>(accountNumber,
				docId,
				throwNotExists));
			if (payment == null)
			{
				return null;
			}

			var localPaymentDetails = AsyncHelper.RunSync(() => GetPaymentDetailsAsync<DocumentDetails<LocalPayment>>(
					SettlementAccountHelper.GetBankMainCode(accountNumber),
					docId,
					throwNotExists));

			// Here DocState is a direct cast of the nullable state. Null details therefore throw
			// InvalidOperationException instead of giving 0.
			return new InternetBank.IBPayment
			{
				Amount = payment.Model.Amount,
				Currency = payment.Model.Currency,
				Details = payment.Model.Details,
				Date = payment.Model.Date,
				DocId = payment.Model.Id,
				DocNum = payment.Model.Number,
				DocState = (byte) localPaymentDetails?.State,
				PayerAcc = payment.Model.PayerAccount,
				ReceiverAcc = payment.Model.ReceiverAccount,
				ReceiverLegalStatus = (ReceiverLegalStatus) payment.Model.ReceiverLegalStatus,
				ReceiverName = payment.Model.Receiver,
				PayerTaxCode = payment.Model.TaxCode,
			};
		}

		/// <summary>
		/// Logs in to the account's bank, then returns the local payment form with the given id.
		/// </summary>
		T IOpenBankingService.GetPayment<T>(string accountNumber, Guid docId, bool throwNotExists)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetPaymentAsync<T>(accountNumber, docId, throwNotExists));
		}

		/// <summary>
		/// Returns null when no client is cached for the account's bank. Otherwise the form from
		/// GetForEdit is cast to T.
		/// </summary>
		private async Task<T> GetPaymentAsync<T>(string accountNumber,
			Guid docId,
			bool throwNotExists = false)
			where T : DocumentForEdit<LocalPayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				return (T) await client.LocalPaymentManager.GetForEdit(docId);
			}

			return null;
		}

		/// <summary>
		/// The caller supplies the bank code directly, because details are looked up by document id
		/// only.
		/// </summary>
		T IOpenBankingService.GetPaymentDetails<T>(string bankCode, Guid docId, bool throwNotExists)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetPaymentDetailsAsync<T>(bankCode, docId, throwNotExists));
		}

		/// <summary>
		/// Uses the dictionary indexer, so a bank with no cached client throws
		/// KeyNotFoundException. The TryGetValue helpers return null in that case.
		/// </summary>
		private async Task<T> GetPaymentDetailsAsync<T>(string bankCode,
			Guid docId,
			bool throwNotExists)
			where T : DocumentDetails<LocalPayment>, new()
		{
			return (T) await BanksClients[bankCode].LocalPaymentManager.GetDetails(docId);
		}

		/// <summary>
		/// Same pattern as GetPaymentDetails, for multiple payments.
		/// </summary>
		T IOpenBankingService.GetMultiplePaymentDetails<T>(string bankCode, Guid docId,
			bool throwNotExists)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetMultiplePaymentDetailsAsync<T>(bankCode, docId, throwNotExists));
		}

		/// <summary>
		/// Throws KeyNotFoundException when no client is cached for bankCode, like the other
		/// details helpers.
		/// </summary>
		private async Task<T> GetMultiplePaymentDetailsAsync<T>(string bankCode,
			Guid docId,
			bool throwNotExists)
			where T : DocumentDetails<MultiplePayment>, new()
		{
			return (T) await BanksClients[bankCode].MultiplePaymentManager.GetDetails(docId);
		}

		/// <summary>
		/// Routes by receiver account: budget receivers go through the budgetary path, all others
		/// through the local payment path. Neither path calls Login.
		/// </summary>
		public async Task CreatePayment(InternetBank.IBPayment payOrderDoc)
		{
			if (SettlementAccountHelper.Is_Budget_Account(payOrderDoc.ReceiverAcc))
			{
				await CreateIBBudgetPayOrder(payOrderDoc);
				return;
			}

			await CreateIBPayOrder(payOrderDoc);
		}

		/// <summary>
		/// Validates the document with CheckPaymentForExport, which runs before any server call. It
		/// then fetches a new-payment template, overwrites its fields from the IBPayment and
		/// submits it. If no template is obtained, it returns without creating anything.
		/// </summary>
		private async Task CreateIBPayOrder(InternetBank.IBPayment payOrderDoc)
		{
			InternetBankHelper.CheckPaymentForExport(payOrderDoc);
			DocumentForEdit<LocalPayment> localPayment = await GetNewPaymentAsync<DocumentForEdit<LocalPayment>>(
				SettlementAccountHelper.GetBankMainCode(payOrderDoc.PayerAcc));
			if (localPayment == null)
			{
				return;
			}

			LocalPayment localPaymenData = localPayment.Model;
			localPaymenData.Amount = payOrderDoc.Amount;
			localPaymenData.Currency = payOrderDoc.Currency;
			localPaymenData.Details = payOrderDoc.Details;
			localPaymenData.Date = payOrderDoc.Date;
			localPaymenData.Id = payOrderDoc.DocId;
			localPaymenData.Number = payOrderDoc.DocNum;
			localPaymenData.PayerAccount = payOrderDoc.PayerAcc;
			localPaymenData.ReceiverAccount = payOrderDoc.ReceiverAcc;
			localPaymenData.Receiver = payOrderDoc.ReceiverName;
			localPaymenData.ReceiverLegalStatus = (ReceiverLegalStatus) payOrderDoc.ReceiverLegalStatus;
			localPaymenData.TaxCode = payOrderDoc.PayerTaxCode;
			localPaymenData.IsManuallyEntered = payOrderDoc.IsManuallyEntered;
			// The single positional true binds to ignoreWarnings. savePayment keeps its default of
			// true and saveTemplate its default of false.
			await CreatePaymentAsync(localPaymenData, true);
		}

		/// <summary>
		/// Blocking wrapper over the async CreatePayment, so synchronous callers wait for the
		/// upload to finish or throw.
		/// </summary>
		void IOpenBankingService.CreatePayment(InternetBank.IBPayment payOrderDoc)
		{
			AsyncHelper.RunSync(() => CreatePayment(payOrderDoc));
		}

		/// <summary>
		/// Logs in to the payer's bank first, so the client lookup in CreatePaymentAsync can find a
		/// cached client.
		/// </summary>
		void IOpenBankingService.CreatePayment<T>(T payment, bool ignoreWarnings, bool savePayment,
			bool saveTemplate)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(payment.PayerAccount);
			Login(bankCode);
			AsyncHelper.RunSync(() => CreatePaymentAsync(payment, savePayment, saveTemplate, ignoreWarnings));
		}

		/// <summary>
		/// Expects a client to be cached for the payer's bank by an earlier Login. The three flags
		/// are passed to LocalPaymentManager.Create in the order savePayment, saveTemplate,
		/// ignoreWarnings.
		/// </summary>
		private async Task CreatePaymentAsync<T>(T payment,
			bool ignoreWarnings = false,
			bool savePayment = true,
			bool saveTemplate = false)
			where T : LocalPayment, new()
		{
			BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(payment.PayerAccount),
				out var client);
			await client.LocalPaymentManager.Create(payment, savePayment, saveTemplate, ignoreWarnings);
		}

		/// <summary>
		/// Blocks until the conversion document has been created.
		/// </summary>
		void IOpenBankingService.CreateCurrencyConversion(InternetBank.IBCurrConversion currConversionDoc)
		{
			AsyncHelper.RunSync(() => CreateCurrencyConversionAsync(currConversionDoc));
		}

		public async Task CreateCurrencyConversionAsync(InternetBank.IBCurrConversion currConversionDoc)
		{
			await CreateCurrencyIBConversion(currConversionDoc);
		}

		/// <summary>
		/// A currency conversion is sent as a local payment in MyAccount mode. Besides the amounts
		/// and accounts, it carries the rate pair, direction, value, fixed currency and credit
		/// side. A missing template ends the method without creating anything.
		/// </summary>
		private async Task CreateCurrencyIBConversion(InternetBank.IBCurrConversion currConversionDoc)
		{
			DocumentForEdit<LocalPayment> currConversion = await GetNewPaymentAsync<DocumentForEdit<LocalPayment>>(
				SettlementAccountHelper.GetBankMainCode(currConversionDoc.PayerAcc));
			if (currConversion == null)
			{
				return;
			}

			LocalPayment localPaymenData = currConversion.Model;
			localPaymenData.PaymentMode = PaymentMode.MyAccount;
			localPaymenData.Amount = currConversionDoc.Amount;
			localPaymenData.Currency = currConversionDoc.Currency;
			localPaymenData.Details = currConversionDoc.Details;
			localPaymenData.Date = currConversionDoc.Date;
			localPaymenData.Number = currConversionDoc.DocNum;
			localPaymenData.PayerAccount = currConversionDoc.PayerAcc;
			localPaymenData.ReceiverAccount = currConversionDoc.ReceiverAcc;
			localPaymenData.TaxCode = currConversionDoc.PayerTaxCode;
			localPaymenData.Receiver = currConversionDoc.ReceiverName;
			localPaymenData.RateCurrency1 = currConversionDoc.RateCurrency1;
			localPaymenData.RateCurrency2 = currConversionDoc.RateCurrency2;
			localPaymenData.RateFor = currConversionDoc.RateFor;
			localPaymenData.RateValue = currConversionDoc.RateValue;
			localPaymenData.FixedCurrency = currConversionDoc.FixedCurrency;
			localPaymenData.AmountCredit = currConversionDoc.AmountCredit;
			localPaymenData.CurrencyCredit = currConversionDoc.CurrencyCredit;
			localPaymenData.IsManuallyEntered = currConversionDoc.IsManuallyEntered;
			// As for plain payments, the positional true sets ignoreWarnings, and the document is
			// saved but not kept as a template.
			await CreatePaymentAsync(localPaymenData, true);
		}


		/// <summary>
		/// Reads a stored conversion through the local payment form and maps it to
		/// IBCurrConversion. It then fetches the current client rate for RateCurrency1 and
		/// RateCurrency2 only to fill RateLabel. It does not call Login.
		/// </summary>
		InternetBank.IBCurrConversion IOpenBankingService.GetCurrencyConversion(string bankCode,
			Guid docId, bool throwNotExists)
		{
			var currencyConversion = AsyncHelper.RunSync(() => GetPaymentAsync<DocumentForEdit<LocalPayment>>(
				bankCode,
				docId,
				throwNotExists));
			// Null here means no form came back, and the rate lookup is skipped.
			if (currencyConversion == null)
			{
				return null;
			}

			LocalPayment model = currencyConversion.Model;
			InternetBank.IBCurrConversion result = new InternetBank.IBCurrConversion
			{
				Amount = model.Amount,
				Currency = model.Currency,
				Details = model.Details,
				Date = model.Date,
				DocId = model.Id,
				DocNum = model.Number,
				PayerAcc = model.PayerAccount,
				ReceiverAcc = model.ReceiverAccount,
				RateCurrency1 = model.RateCurrency1,
				RateCurrency2 = model.RateCurrency2,
				RateFor = (short) model.RateFor,
				RateValue = (decimal) model.RateValue,
				FixedCurrency = model.FixedCurrency,
				AmountCredit = model.AmountCredit,
				CurrencyCredit = model.CurrencyCredit,
				IsManuallyEntered = model.IsManuallyEntered,
			};
			// The rate request uses bankCode directly, with the currency pair taken from the
			// mapped result.
			Rate rateData = AsyncHelper.RunSync(() => GetClientRateAsync(bankCode, result.RateCurrency1, result.RateCurrency2));
			result.RateLabel = rateData.RateLabel;
			return result;
		}

		/// <summary>
		/// Public, non-interface reader that maps a card transfer form to IBCardTransfer. It does
		/// not log in, and returns null when GetCardTransferAsync finds no client.
		/// </summary>
		public InternetBank.IBCardTransfer GetCardTransfer(string accountNumber, Guid docId,
			bool throwNotExists = false)
		{
			var transferOrder = AsyncHelper.RunSync(() => GetCardTransferAsync<DocumentForEdit<CardTransfer>>(accountNumber,
				docId,
				throwNotExists));
			if (transferOrder == null)
			{
				return null;
			}

			InternetBank.IBCardTransfer result = new InternetBank.IBCardTransfer
			{
				Amount = transferOrder.Model.Amount,
				Currency = transferOrder.Model.Currency,
				Details = transferOrder.Model.Details,
				Date = transferOrder.Model.Date,
				DocId = transferOrder.Model.Id,
				DocNum = transferOrder.Model.Number,
				PayerAcc = transferOrder.Model.PayerAccount,
				ReceiverCardNumber = transferOrder.Model.ReceiverCardNumber,
				ReceiverCountryCode = transferOrder.Model.ReceiverCountryCode,
				CommissionAmount = transferOrder.Model.CommissionAmount,
				ChargeAcc = transferOrder.Model.ChargeAccount
			};

			return result;
		}

		/// <summary>
		/// Logs in to the account's bank, then returns the typed card transfer form.
		/// </summary>
		T IOpenBankingService.GetCardTransfer<T>(string accountNumber, Guid docId,
			bool throwNotExists)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetCardTransferAsync<T>(accountNumber, docId, throwNotExists));
		}

		/// <summary>
		/// Returns null when no client is cached for the account's bank. Otherwise the form from
		/// GetForEdit is cast to T.
		/// </summary>
		private async Task<T> GetCardTransferAsync<T>(string accountNumber,
			Guid docId,
			bool throwNotExists = false)
			where T : DocumentForEdit<CardTransfer>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				return (T) await client.CardTransferManager.GetForEdit(docId);
			}

			return null;
		}

		/// <summary>
		/// Logs in to the account's bank before requesting a blank budgetary payment form.
		/// </summary>
		T IOpenBankingService.GetNewBudgetPayment<T>(string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetNewBudgetPaymentAsync<T>(accountNumber));
		}

		/// <summary>
		/// Budget payments start blank like the other payments; the payer account is then set.
		/// </summary>
		private async Task<T> GetNewBudgetPaymentAsync<T>(string accountNumber)
			where T : DocumentForEdit<BudgetaryPayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				var payment = await client.BudgetaryPaymentManager.GetNew();
				payment.Model.PayerAccount = accountNumber;
				return (T) payment;
			}

			return null;
		}

		/// <summary>
		/// Logs in, then returns the budgetary payment form with the given id, cast to T.
		/// </summary>
		T IOpenBankingService.GetBudgetPayment<T>(string accountNumber, Guid docId,
			bool throwNotExists)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetBudgetPaymentAsync<T>(accountNumber, docId, throwNotExists));
		}

		/// <summary>
		/// Returns null when no client is cached for the account's bank.
		/// </summary>
		private async Task<T> GetBudgetPaymentAsync<T>(string accountNumber,
			Guid docId,
			bool throwNotExists = false)
			where T : DocumentForEdit<BudgetaryPayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				return (T) await client.BudgetaryPaymentManager.GetForEdit(docId);
			}

			return null;
		}

		/// <summary>
		/// Details are fetched by document id through the bank's budgetary manager, after logging
		/// in.
		/// </summary>
		T IOpenBankingService.GetBudgetPaymentDetails<T>(string bankCode, Guid docId,
			bool throwNotExists)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetBudgetPaymentDetailsAsync<T>(bankCode, docId, throwNotExists));
		}

		/// <summary>
		/// Throws KeyNotFoundException when no client is cached for bankCode.
		/// </summary>
		private async Task<T> GetBudgetPaymentDetailsAsync<T>(string bankCode,
			Guid docId,
			bool throwNotExists)
			where T : DocumentDetails<BudgetaryPayment>, new()
		{
			return (T) await BanksClients[bankCode].BudgetaryPaymentManager.GetDetails(docId);
		}

		/// <summary>
		/// Validates the document, fetches a new budgetary template, copies the common and tax
		/// fields, and submits the payment. If no template is obtained, it returns without creating
		/// anything.
		/// </summary>
		private async Task CreateIBBudgetPayOrder(InternetBank.IBPayment payOrderDoc)
		{
			InternetBankHelper.CheckPaymentForExport(payOrderDoc);
			DocumentForEdit<BudgetaryPayment> budgetPayment = await GetNewBudgetPaymentAsync<DocumentForEdit<BudgetaryPayment>>(
				SettlementAccountHelper.GetBankMainCode(payOrderDoc.PayerAcc));
			if (budgetPayment == null)
			{
				return;
			}

			BudgetaryPayment budgetPaymentData = budgetPayment.Model;
			budgetPaymentData.Amount = payOrderDoc.Amount;
			budgetPaymentData.Currency = payOrderDoc.Currency;
			budgetPaymentData.Details = payOrderDoc.Details;
			budgetPaymentData.Date = payOrderDoc.Date;
			budgetPaymentData.Id = payOrderDoc.DocId;
			budgetPaymentData.Number = payOrderDoc.DocNum;
			budgetPaymentData.PayerAccount = payOrderDoc.PayerAcc;
			budgetPaymentData.ReceiverAccount = payOrderDoc.ReceiverAcc;
			budgetPaymentData.TaxCode = payOrderDoc.PayerTaxCode;
			budgetPaymentData.TaxAuthorityCode = payOrderDoc.TaxAuthorityCode;
			budgetPaymentData.Receiver = payOrderDoc.ReceiverName;
			budgetPaymentData.IsManuallyEntered = payOrderDoc.IsManuallyEntered;
			budgetPaymentData.IsThirdParty = payOrderDoc.IsThirdParty;
			// Third-party fields are copied only when IsThirdParty is true. Otherwise they keep
			// whatever the server template held.
			if (budgetPaymentData.IsThirdParty)
			{
				budgetPaymentData.ThirdPartyResidenceType = payOrderDoc.ThirdPartyResidenceType;
				budgetPaymentData.ThirdPartyLegalState = payOrderDoc.ThirdPartyLegalState;
				budgetPaymentData.TaxAuthorityCode = payOrderDoc.TaxAuthorityCode;
				budgetPaymentData.ThirdPartyTaxCode = payOrderDoc.ThirdPartyTaxCode;
				budgetPaymentData.ThirdPartySocialCard = payOrderDoc.ThirdPartySocialCard;
				budgetPaymentData.ThirdPartyName = payOrderDoc.ThirdPartyName;
				budgetPaymentData.ThirdPartyPassportType = payOrderDoc.ThirdPartyPassportType;
				budgetPaymentData.ThirdPartyPassportNumber = payOrderDoc.ThirdPartyPassportNo;
				budgetPaymentData.ThirdPartyAddress = payOrderDoc.ThirdPartyAddress;
				budgetPaymentData.ThirdPartyAdditionalInfo = payOrderDoc.ThirdPartyAdditionalInfo;
			}

			// The positional true sets ignoreWarnings, and the payment is saved but not kept as a
			// template.
			await CreateBudgetPaymentAsync(budgetPaymentData, true);
		}

		/// <summary>
		/// Logs in to the payer's bank so CreateBudgetPaymentAsync finds a cached client.
		/// </summary>
		void IOpenBankingService.CreateBudgetPayment<T>(T payment, bool ignoreWarnings,
			bool savePayment, bool saveTemplate)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(payment.PayerAccount);
			Login(bankCode);
			AsyncHelper.RunSync(() => CreateBudgetPaymentAsync(payment, savePayment, saveTemplate,
				ignoreWarnings));
		}

		/// <summary>
		/// Expects a cached client for the payer's bank. Flags go to BudgetaryPaymentManager.Create
		/// in the order savePayment, saveTemplate, ignoreWarnings.
		/// </summary>
		private async Task CreateBudgetPaymentAsync<T>(T payment,
			bool ignoreWarnings = false,
			bool savePayment = true,
			bool saveTemplate = false)
			where T : BudgetaryPayment, new()
		{
			BanksClients.TryGetValue(
				SettlementAccountHelper.GetBankMainCode(payment.PayerAccount),
				out var client);
			await client.BudgetaryPaymentManager.Create(payment, savePayment, saveTemplate,
				ignoreWarnings);
		}

		/// <summary>
		/// Logs in, then returns a blank multiple-payment form with the payer account set.
		/// </summary>
		T IOpenBankingService.GetNewMultiplePayment<T>(string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetNewMultiplePaymentAsync<T>(accountNumber));
		}

		private async Task<T> GetNewMultiplePaymentAsync<T>(string accountNumber)
			where T : DocumentForEdit<MultiplePayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				// A multiple payment carries no payment mode, whereas single local payments use
				// Beneficiary mode.
				var payment = await client.MultiplePaymentManager.GetNew();
				payment.Model.PayerAccount = accountNumber;
				return (T) payment;
			}

			return null;
		}

		/// <summary>
		/// Logs in to the account's bank, then returns the typed multiple-payment form.
		/// </summary>
		T IOpenBankingService.GetMultiplePayment<T>(string accountNumber, Guid docId,
			bool throwNotExists)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetMultiplePaymentAsync<T>(accountNumber, docId, throwNotExists));
		}

		/// <summary>
		/// Returns null when no client is cached for the account's bank.
		/// </summary>
		private async Task<T> GetMultiplePaymentAsync<T>(string accountNumber,
			Guid docId,
			bool throwNotExists = false)
			where T : DocumentForEdit<MultiplePayment>, new()
		{
			if (BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
					out var client))
			{
				return (T) await client.MultiplePaymentManager.GetForEdit(docId);
			}

			return null;
		}

		/// <summary>
		/// Maps a stored multiple payment and its rows to IBWGPayment, and takes DocState from the
		/// details. It does not call Login.
		/// </summary>
		IBWGPayment IOpenBankingService.GetMultiplePayment(string accountNumber, Guid docId,
			bool throwNotExists)
		{
			var paymentForEdit = AsyncHelper.RunSync(() => GetMultiplePaymentAsync<DocumentForEdit<MultiplePayment>>(
				accountNumber,
				docId,
				throwNotExists));
			// Null here also means no client is cached, so the details call below, which uses the
			// indexer, is not reached without one.
			if (paymentForEdit == null)
			{
				return null;
			}

			// As in the budget branch of GetPayment, Convert.ToByte maps missing details to
			// DocState 0.
			var details = AsyncHelper.RunSync(() => GetMultiplePaymentDetailsAsync<DocumentDetails<MultiplePayment>>(
					SettlementAccountHelper
						.GetBankMainCode(accountNumber), docId, throwNotExists));
			return new IBWGPayment
			{
				Amount = paymentForEdit.Model.Amount,
				Currency = paymentForEdit.Model.Currency,
				Details = paymentForEdit.Model.Details,
				Date = paymentForEdit.Model.Date,
				DocId = paymentForEdit.Model.Id,
				DocNum = paymentForEdit.Model.Number,
				DocState = Convert.ToByte(details?.State),
				PayerAcc = paymentForEdit.Model.PayerAccount,
				IsManuallyEntered = paymentForEdit.Model.IsManuallyEntered,
				TaxCode = paymentForEdit.Model.TaxCode,
				SocialCard = paymentForEdit.Model.SocialCard,
				Rows = paymentForEdit.Model.Rows.Select(r => new IBWGPaymentRow
				{
					Amount = r.Amount,
					ReceiverAcc = r.ReceiverAcc,
					Receiver = r.Receiver
				}).ToList()
			};
		}

		/// <summary>
		/// Fetches a new multiple-payment template, copies the header fields and appends one row
		/// per IBWGPaymentRow, then submits it. If no template is obtained, nothing is created and
		/// no error is raised.
		/// </summary>
		public async Task CreateMultiplePayment(IBWGPayment wgPayDoc)
		{
			DocumentForEdit<MultiplePayment> multiplePayment = await GetNewMultiplePaymentAsync<DocumentForEdit<MultiplePayment>>(
				SettlementAccountHelper.GetBankMainCode(wgPayDoc.PayerAcc));
			if (multiplePayment != null)
			{
				MultiplePayment multiPaymenData = multiplePayment.Model;
				multiPaymenData.Amount = wgPayDoc.Amount;
				multiPaymenData.Currency = wgPayDoc.Currency;
				multiPaymenData.Details = wgPayDoc.Details;
				multiPaymenData.Date = wgPayDoc.Date;
				multiPaymenData.Id = wgPayDoc.DocId;
				multiPaymenData.Number = wgPayDoc.DocNum;
				multiPaymenData.PayerAccount = wgPayDoc.PayerAcc;
				multiPaymenData.TaxCode = wgPayDoc.TaxCode;
				multiPaymenData.SocialCard = wgPayDoc.SocialCard;
				multiPaymenData.IsManuallyEntered = wgPayDoc.IsManuallyEntered;
				// Rows are added to the template's existing Rows list, and every new row gets
				// ReceiverLegalStatus Natural. For example, two IBWGPaymentRow items add two
				// Natural rows.
				foreach (IBWGPaymentRow payDoc in wgPayDoc.Rows)
				{
					multiPaymenData.Rows.Add(new MultiplePaymentRow()
					{
						Amount = payDoc.Amount,
						ReceiverAcc = payDoc.ReceiverAcc,
						Receiver = payDoc.Receiver,
						ReceiverLegalStatus = ReceiverLegalStatus.Natural
					});
				}

				// The positional true sets ignoreWarnings, and the payment is saved but not kept
				// as a template.
				await CreateMultiplePaymentAsync(multiPaymenData, true);
			}
		}

		/// <summary>
		/// Blocks until CreateMultiplePayment finishes. This path does not call Login.
		/// </summary>
		void IOpenBankingService.CreateMultiplePayment(IBWGPayment wgPaymentDoc)
		{
			AsyncHelper.RunSync(() => CreateMultiplePayment(wgPaymentDoc));
		}

		/// <summary>
		/// Logs in to the payer's bank so CreateMultiplePaymentAsync finds a cached client.
		/// </summary>
		void IOpenBankingService.CreateMultiplePayment<T>(T payment, bool ignoreWarnings,
			bool savePayment, bool saveTemplate)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(payment.PayerAccount);
			Login(bankCode);
			AsyncHelper.RunSync(() => CreateMultiplePaymentAsync(payment, savePayment, saveTemplate,
				ignoreWarnings));
		}

		/// <summary>
		/// Expects a cached client for the payer's bank. Flags go to MultiplePaymentManager.Create
		/// in the order savePayment, saveTemplate, ignoreWarnings.
		/// </summary>
		private async Task CreateMultiplePaymentAsync<T>(T payment,
			bool ignoreWarnings = false,
			bool savePayment = true,
			bool saveTemplate = false)
			where T : MultiplePayment, new()
		{
			BanksClients.TryGetValue(
				SettlementAccountHelper.GetBankMainCode(payment.PayerAccount),
				out var client);
			await client.MultiplePaymentManager.Create(payment, savePayment, saveTemplate,
				ignoreWarnings);
		}

		/// <summary>
		/// Logs in to the account's bank, then lists documents paid from that account in the date
		/// range.
		/// </summary>
		List<DocumentListItem> IOpenBankingService.GetPayments(DateTime startDate, DateTime endDate,
			string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetPaymentsAsync(startDate, endDate, accountNumber));
		}

		/// <summary>
		/// Filters by payerAccount only. Expects a client cached by Login for the account's bank.
		/// </summary>
		public async Task<List<DocumentListItem>> GetPaymentsAsync(DateTime startDate,
			DateTime endDate,
			string accountNumber)
		{
			BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
				out ApiClient UBBClient);
			return await UBBClient.DocumentsManager.GetDocuments(
				startDate,
				endDate,
				payerAccount: accountNumber);

		}

		/// <summary>
		/// Logs in to the account's bank before reading merchant transactions.
		/// </summary>
		List<MerchantTransaction> IOpenBankingService.GetMerchantTransactions(DateTime startDate,
			DateTime endDate,
			string accountNumber)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetMerchantTransactionsAsync(startDate, endDate, accountNumber));
		}

		/// <summary>
		/// Passes null for the two optional filters between the dates and the account. A
		/// NotFoundException becomes an ASException with the MerchantAccountNotExist message, so
		/// the UI can report it.
		/// </summary>
		public async Task<List<MerchantTransaction>> GetMerchantTransactionsAsync(DateTime startDate,
			DateTime endDate,
			string accountNumber)
		{
			try
			{
				BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber), out ApiClient UBBClient);
				return await UBBClient.MerchantManager.GetMerchantTransactions(startDate, endDate, null, null, accountNumber);
				
			}
			catch (NotFoundException)
			{
				throw new ASException(Resources.MerchantAccountNotExist);
			}
		}

		/// <summary>
		/// Logs in to the account's bank, then returns its transactions filtered by
		/// transactionFilterOption (All by default).
		/// </summary>
		List<AccountTransaction> IOpenBankingService.GetTransactions(DateTime startDate,
			DateTime endDate, string accountNumber, TransactionFilterOption transactionFilterOption = TransactionFilterOption.All
			)
		{
			string bankCode = SettlementAccountHelper.GetBankMainCode(accountNumber);
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetTransactionsAsync(startDate, endDate, accountNumber, transactionFilterOption));
		}

		/// <summary>
		/// A NotFoundException yields an empty list instead of an error. The cast requires the
		/// manager to return a List&lt;AccountTransaction&gt; at run time.
		/// </summary>
		public async Task<List<AccountTransaction>> GetTransactionsAsync(DateTime startDate,
			DateTime endDate, string accountNumber, TransactionFilterOption transactionFilterOption = TransactionFilterOption.All
			)
		{
			var result = new List<AccountTransaction>();
			try
			{
				BanksClients.TryGetValue(SettlementAccountHelper.GetBankMainCode(accountNumber),
				out ApiClient UBBClient);
				var transactions = await UBBClient.AccountManager.GetAccountTransactions(
					accountNumber,
					true,
					null,
					transactionFilterOption,
					startDate,
					endDate);
				result = (List<AccountTransaction>)transactions;
			}
			catch (NotFoundException)
			{
			}

			return result;
		}
		/// <summary>
		/// Logs in to the given bank before listing all of its documents in the date range.
		/// </summary>
		List<DocumentListItem> IOpenBankingService.GetApplications(string bankCode, DateTime startDate,
	DateTime endDate)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetApplicationsAsync(bankCode, startDate, endDate));
		}

		/// <summary>
		/// No account filter is applied, so every document of the bank in the range is returned.
		/// NotFoundException gives an empty list.
		/// </summary>
		public async Task<List<DocumentListItem>> GetApplicationsAsync(string bankCode, DateTime startDate, DateTime endDate)
		{
			var result = new List<DocumentListItem>();
			try
			{
				BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

				result = await UBBClient.DocumentsManager.GetDocuments(
					startDate,
					endDate);
			}
			catch (NotFoundException)
			{
			}

			return result;
		}

		/// <summary>
		/// Logs in to the given bank before listing its cards.
		/// </summary>
		List<Card> IOpenBankingService.GetCards(string bankCode)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetCardsAsync(bankCode));
		}

		/// <summary>
		/// NotFoundException gives an empty list. Other exceptions propagate.
		/// </summary>
		public async Task<List<Card>> GetCardsAsync(string bankCode)
		{
			var result = new List<Card>();
			try
			{
				BanksClients.TryGetValue(bankCode,
				out ApiClient apiClient);

				var cards = await apiClient.CardManager.GetCards();
				result = (List<Card>)cards;
			}
			catch (NotFoundException)
			{

			}

			return result;
		}

		/// <summary>
		/// Logs in to the given bank before listing its bonds.
		/// </summary>
		List<Bond> IOpenBankingService.GetBonds(string bankCode)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetBondsAsync(bankCode));
		}

		/// <summary>
		/// Requests bonds at View access level. NotFoundException gives an empty list.
		/// </summary>
		public async Task<List<Bond>> GetBondsAsync(string bankCode)
		{
			var result = new List<Bond>();
			try
			{
				BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

				var bonds = await UBBClient.BondManager.GetBonds(
					BondAccessLevels.View);
				result = (List<Bond>)bonds;
			}
			catch (NotFoundException)
			{

			}

			return result;
		}

		/// <summary>
		/// Logs in, then returns online data for the bond ids given.
		/// </summary>
		ContractOnlineDataListResult<BondOnlineData> IOpenBankingService.GetBondsOnlineDataList(
			string bankCode, List<int> ids)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetBondsOnlineDataListAsync(bankCode, ids));
		}
		/// <summary>
		/// Has no NotFoundException handling, so server errors reach the caller.
		/// </summary>
		public async Task<ContractOnlineDataListResult<BondOnlineData>> GetBondsOnlineDataListAsync(string bankCode, List<int> ids)
		{
			BanksClients.TryGetValue(bankCode,
			out ApiClient UBBClient);

			var bonds = await UBBClient.BondManager.GetBondsOnlineDataList(ids, 
				BondAccessLevels.View, true);
			return bonds;
		}
		 
		/// <summary>
		/// Logs in to the given bank before listing credits.
		/// </summary>
		List<Credit> IOpenBankingService.GetCredits(string bankCode)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetCreditsAsync(bankCode));
		}

		/// <summary>
		/// Requests credits at View access level. The cast requires a List&lt;Credit&gt; result at
		/// run time.
		/// </summary>
		public async Task<List<Credit>> GetCreditsAsync(string bankCode)
		{
			BanksClients.TryGetValue(bankCode,
			out ApiClient UBBClient);

			var credits = await UBBClient.CreditManager.GetCredits(
				CreditAccessLevels.View);
			return (List<Credit>)credits;
		}

		/// <summary>
		/// Logs in, then returns online data for the credit ids given.
		/// </summary>
		ContractOnlineDataListResult<CreditOnlineData> IOpenBankingService.GetCreditsOnlineDataList(
			string bankCode, List<int> ids)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetCreditsOnlineDataListAsync(bankCode, ids));
		}
		public async Task<ContractOnlineDataListResult<CreditOnlineData>> GetCreditsOnlineDataListAsync(string bankCode, List<int> ids)
		{
			BanksClients.TryGetValue(bankCode,
					out ApiClient UBBClient);

			var credits = await UBBClient.CreditManager.GetCreditsOnlineDataList(ids, 
				CreditAccessLevels.View, true);
			return credits;
		}

		/// <summary>
		/// Logs in to the given bank before listing deposits.
		/// </summary>
		List<Deposit> IOpenBankingService.GetDeposits(string bankCode)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetDepositsAsync(bankCode));
		}
		public async Task<List<Deposit>> GetDepositsAsync(string bankCode)
		{
			BanksClients.TryGetValue(bankCode,
					out ApiClient UBBClient);

			var deposits = await UBBClient.DepositManager.GetDeposits(DepositAccessLevels.View);
			return (List<Deposit>)deposits;
		}

		/// <summary>
		/// Logs in, then returns online data for the deposit ids given.
		/// </summary>
		ContractOnlineDataListResult<DepositOnlineData> IOpenBankingService.
			GetDepositsOnlineDataList(string bankCode, List<int> ids)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetDepositsOnlineDataListAsync(bankCode, ids));
		}
		public async Task<ContractOnlineDataListResult<DepositOnlineData>> GetDepositsOnlineDataListAsync(string bankCode, List<int> ids)
		{
			BanksClients.TryGetValue(bankCode,
					out ApiClient UBBClient);
			var deposits2 = await UBBClient.DepositManager.GetDepositsOnlineDataList(ids,
				DepositAccessLevels.View, true, true);
			return deposits2;
		}

		/// <summary>
		/// Logs in to the given bank before listing purchased securities.
		/// </summary>
		List<PurchasedSecurity> IOpenBankingService.GetPurchasedSecurities(string bankCode)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetPurchasedSecuritiesAsync(bankCode));
		}

		public async Task<List<PurchasedSecurity>> GetPurchasedSecuritiesAsync(string bankCode)
		{
			BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

			return await UBBClient.PurchasedSecurityManager.GetPurchasedSecurities();
		}

		/// <summary>
		/// Logs in, then returns the change history of one document.
		/// </summary>
		List<InternetBank.DocumentHistoryRow> IOpenBankingService.GetPaymentHistory(string bankCode,
			Guid docId)
		{
			Login(bankCode);
			return AsyncHelper.RunSync(() => GetPaymentHistoryAsync(bankCode, docId));
		}

		/// <summary>
		/// Copies each DocumentHistory entry into a DocumentHistoryRow. The operation and system
		/// types are cast to short, and their display texts are kept alongside. The history result
		/// is cast to List&lt;DocumentHistory&gt; before iterating.
		/// </summary>
		public async Task<List<InternetBank.DocumentHistoryRow>> GetPaymentHistoryAsync(
			string bankCode, Guid docId)
		{
			BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

			var history = await UBBClient.DocumentsManager.GetHistory(docId);
			List<InternetBank.DocumentHistoryRow> result = new List<InternetBank.DocumentHistoryRow>();
			foreach (DocumentHistory docHistory in (List<DocumentHistory>) history)
			{
				result.Add(new InternetBank.DocumentHistoryRow
				{
					Id = docHistory.Id,
					OperationDate = docHistory.OperationDate,
					OperationType = (short) docHistory.OperationType,
					DisplayOperationType = docHistory.DisplayOperationType,
					UserName = docHistory.UserName,
					SystemType = (short) docHistory.SystemType,
					DisplaySystemType = docHistory.DisplaySystemType,
					HostAddress = docHistory.HostAddress,
					Location = docHistory.Location,
					DeviceModel = docHistory.DeviceModel,
					DevicePlatform = docHistory.DevicePlatform,
					ClientVersion = docHistory.ClientVersion,
				});
			}

			return result;
		}

		/// <summary>
		/// Logs in to the given bank, then returns its rate for the currency pair.
		/// </summary>
		Rate IOpenBankingService.GetClientRate(string bankCode, string currency1, string currency2)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetClientRateAsync(bankCode, currency1, currency2));
		}

		public async Task<Rate> GetClientRateAsync(string bankCode, string currency1,
			string currency2)
		{
			BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

			return await UBBClient.RateManager.GetRate(currency1, currency2);
		}

		/// <summary>
		/// Logs in, then asks the bank which signing options apply to the given payments.
		/// </summary>
		SignatureOptions IOpenBankingService.GetSignatureOptions(string bankCode,
			List<Guid> paymentIds)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => GetSignatureOptionsAsync(bankCode, paymentIds));
		}

		public async Task<SignatureOptions> GetSignatureOptionsAsync(string bankCode,
			List<Guid> paymentIds)
		{
			BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

			return await UBBClient.DocumentsManager.GetSignatureOptions(paymentIds);
		}

		/// <summary>
		/// Logs in, then signs the given payments as a group, using the challenge and signature
		/// supplied by the caller.
		/// </summary>
		SignedDocumentsResult IOpenBankingService.SignPayments(string bankCode,
			List<Guid> paymentIds,
			string securityProviderChallenge, string signature)
		{
			Login(bankCode);

			return AsyncHelper.RunSync(() => SignPaymentsAsync(bankCode, paymentIds, securityProviderChallenge,
				signature));
		}

		public async Task<SignedDocumentsResult> SignPaymentsAsync(string bankCode,
			List<Guid> paymentIds,
			string securityProviderChallenge, string signature)
		{
			BanksClients.TryGetValue(bankCode,
				out ApiClient UBBClient);

			return await UBBClient.DocumentsManager.GroupSign(paymentIds,
				securityProviderChallenge, signature);
		}

		/// <summary>
		/// Logs in, then deletes the given payments as a group.
		/// </summary>
		void IOpenBankingService.RemovePayments(string bankCode, List<Guid> paymentIds)
		{
			Login(bankCode);
			AsyncHelper.RunSync(() => RemovePaymentsAsync(bankCode, paymentIds));
		}

		/// <summary>
		/// A ForbiddenException from the group delete becomes an ASException with
		/// PayDocsCantBeRemoved. Other exceptions propagate unchanged.
		/// </summary>
		public async Task RemovePaymentsAsync(string bankCode, List<Guid> paymentIds)
		{
			try
			{
				BanksClients.TryGetValue(bankCode,
					out ApiClient UBBClient);

				await UBBClient.DocumentsManager.GroupDelete(paymentIds);
			}
			catch (ForbiddenException)
			{
				throw new ASException(Resources.PayDocsCantBeRemoved);
			}
		}

		/// <summary>
		/// Logs in to the given bank, then files a cancel request for the target document.
		/// </summary>
		void IOpenBankingService.CancelPayment(string bankCode, byte state, Guid targetId,
			string detail)
		{
			Login(bankCode);
			AsyncHelper.RunSync(() => CancelPaymentAsync(bankCode, state, targetId, detail));
		}

		/// <summary>
		/// The caller supplies the state as a byte. Only the values 2, 3, 4 and 5 pass: state 4
		/// proceeds, while state 1 or 6 throws PayDocCantBeCanceled before any server call.
		/// </summary>
		public async Task CancelPaymentAsync(string bankCode, byte state, Guid targetId,
			string detail)
		{
			BanksClients.TryGetValue(bankCode,
				out var client);
			bool canBeCanceled = false;
			switch (state)
			{
				case 2:
				case 3:
				case 4:
				case 5:
					canBeCanceled = true;
					break;
			}

			if (!canBeCanceled)
			{
				throw new ASException(Resources.PayDocCantBeCanceled);
			}

			// Builds the cancel request from a server template for the target, then sets the local
			// current time, the reason text and the target id before creating it.
			var cancelRequestApplication =
				await client.CancelRequestApplicationManager.GetNew(new GetNewCancelRequestApplicationParams
				{
					TargetId = targetId
				});
			cancelRequestApplication.Model.Date = DateTime.Now;
			cancelRequestApplication.Model.Details = detail;
			cancelRequestApplication.Model.TargetId = targetId;
			await client.CancelRequestApplicationManager.Create(cancelRequestApplication.Model);
		}

		/// <summary>
		/// Logs in, then cancels a local payment after checking its state on the server.
		/// </summary>
		void IOpenBankingService.CancelLoacalPayment(string bankCode, Guid targetId, string detail)
		{
			Login(bankCode);
			AsyncHelper.RunSync(() => CancelLoacalPaymentAsync(bankCode, targetId, detail));
		}

		/// <summary>
		/// Unlike CancelPaymentAsync, the state comes from the server's details for the target.
		/// Null details leave canBeCanceled false, so the method throws.
		/// </summary>
		public async Task CancelLoacalPaymentAsync(string bankCode, Guid targetId,
			string detail)
		{
			BanksClients.TryGetValue(bankCode,
				out var client);

			bool canBeCanceled = false;
			//method for getting details for local payment
			var paymentDetails = await client.LocalPaymentManager.GetDetails(targetId);
			if (paymentDetails != null)
			{
				// Only ReadyToBeSent, Sent, Active and PartiallySigned documents can be cancelled.
				// Any other state throws PayDocCantBeCanceled.
				switch (paymentDetails.State)
				{
					case DocumentState.ReadyToBeSent:
					case DocumentState.Sent:
					case DocumentState.Active:
					case DocumentState.PartiallySigned:
						canBeCanceled = true;
						break;
				}
			}
			if (!canBeCanceled)
			{
				throw new ASException(Resources.PayDocCantBeCanceled);
			}

			// The cancel request template is built from the target id, then dated with local time
			// and given the caller's reason before Create.
			var cancelRequestApplication =
				await client.CancelRequestApplicationManager.GetNew(new GetNewCancelRequestApplicationParams
				{
					TargetId = targetId
				});
			cancelRequestApplication.Model.Date = DateTime.Now;
			cancelRequestApplication.Model.Details = detail;
			cancelRequestApplication.Model.TargetId = targetId;
			await client.CancelRequestApplicationManager.Create(cancelRequestApplication.Model);
		}

		/// <summary>
		/// Logs in, then cancels a budgetary payment after checking its state on the server.
		/// </summary>
		void IOpenBankingService.CancelBudgetPayment(string bankCode, Guid targetId, string detail)
		{
			Login(bankCode);
			AsyncHelper.RunSync(() => CancelBudgetPaymentAsync(bankCode, targetId, detail));
		}

		/// <summary>
		/// Reads the state through the budgetary manager and allows the same four states as local
		/// payments. Null details throw PayDocCantBeCanceled.
		/// </summary>
		public async Task CancelBudgetPaymentAsync(string bankCode, Guid targetId,
			string detail)
		{
			BanksClients.TryGetValue(bankCode,
				out var client);

			bool canBeCanceled = false;
			var paymentDetails = await client.BudgetaryPaymentManager.GetDetails(targetId);
			if (paymentDetails != null)
			{
				switch (paymentDetails.State)
				{
					case DocumentState.ReadyToBeSent:
					case DocumentState.Sent:
					case DocumentState.Active:
					case DocumentState.PartiallySigned:
						canBeCanceled = true;
						break;
				}
			}
			if (!canBeCanceled)
			{
				throw new ASException(Resources.PayDocCantBeCanceled);
			}

			// This path uses the GetNew overload that takes the target id directly.
			var cancelRequestApplication =
				await client.CancelRequestApplicationManager.GetNew(targetId);
			cancelRequestApplication.Model.Date = DateTime.Now;
			cancelRequestApplication.Model.Details = detail;
			cancelRequestApplication.Model.TargetId = targetId;
			await client.CancelRequestApplicationManager.Create(cancelRequestApplication.Model);
		}

		/// <summary>
		/// Logs in, then cancels a multiple payment after checking its state on the server.
		/// </summary>
		void IOpenBankingService.CancelMultiplePayment(string bankCode, Guid targetId, string detail)
		{
			Login(bankCode);
			AsyncHelper.RunSync(() => CancelMultiplePaymentAsync(bankCode, targetId, detail));
		}

		/// <summary>
		/// Reads the state through the multiple-payment manager, allows the same four states, then
		/// files the cancel request with local time and the given reason.
		/// </summary>
		public async Task CancelMultiplePaymentAsync(string bankCode, Guid targetId,
			string detail)
		{
			BanksClients.TryGetValue(bankCode,
				out var client);

			bool canBeCanceled = false;
			var paymentDetails = await client.MultiplePaymentManager.GetDetails(targetId);
			if (paymentDetails != null)
			{
				switch (paymentDetails.State)
				{
					case DocumentState.ReadyToBeSent:
					case DocumentState.Sent:
					case DocumentState.Active:
					case DocumentState.PartiallySigned:
						canBeCanceled = true;
						break;
				}
			}
			if (!canBeCanceled)
			{
				throw new ASException(Resources.PayDocCantBeCanceled);
			}

			var cancelRequestApplication = await client.CancelRequestApplicationManager.GetNew(targetId); 
			cancelRequestApplication.Model.Date = DateTime.Now;
			cancelRequestApplication.Model.Details = detail;
			cancelRequestApplication.Model.TargetId = targetId;
			await client.CancelRequestApplicationManager.Create(cancelRequestApplication.Model);
		}
	}
}
