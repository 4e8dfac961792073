using QuataVik.TaxService.Client;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Dictionaries;
using Microsoft.IdentityModel.JsonWebTokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace QuataVik.TaxService
{
	/// <summary>
	/// Հարկային սերվիսի հետ կապվելու և տվյալներ փոխանակելու դասը
	/// <para>Կարող եք դասի օբյեկտի Token փոփոխականին փոխանցել սերվիսի կողմից տրված՝ մուտք գործելու բանալիի արժեքը կամ օգտվել package-ի կողմից տրամադրված ծառայություններից</para>
	/// </summary>
	public class TaxServiceClient : ApiClient, IDisposable
	{
		#region Services

		/// <summary>
		/// Each service client below is created on first access and then reused for the life of
		/// this object; all of them share this instance, so a token renewed here is seen by every
		/// service.
		/// </summary>
		private InvoiceServicesClient services;
		private InvoiceGoodsClient goods;
		private InvoiceExciseClient excise;
		private InvoiceLeasingClient leasing;
		private AccDocExportEEUClient accDocExportEEU;
		private AccDocGoodsClient accDocGoods;
		private AccDocServicesClient accDocServices;
		private AccDocTraceableGClient accDocTraceableG;
		private AccDocTransportationClient accDocTransportation;
		private DictionariesClient dictionaries;
		private TaxDocsClient invoice;
		private InvoiceVatRefundClient vatRefund;
		private DispatcherClient dispatcher;

		/// <summary>
		/// Ծառայությունների մատուցման տեղեկագրերի կառավարման ծառայությունների դասը
		/// </summary>
		public InvoiceServicesClient Services
		{
			get
			{
				if (services == null)
				{
					// The lazy check is not locked, so two threads reading a property for the
					// first time at once can each build their own client; only the last one
					// assigned is kept.
					services = new InvoiceServicesClient(this);
				}

				return services;
			}
		}

		/// <summary>
		/// Ապրանքների մատակարարման տեղեկագրերի կառավարման ծառայությունների դասը
		/// </summary>
		public InvoiceGoodsClient Goods
		{
			get
			{
				if (goods == null)
				{
					goods = new InvoiceGoodsClient(this);
				}

				return goods;
			}
		}

		/// <summary>
		/// Ակցիզային տեղեկագրերի կառավարման ծառայությունների դասը
		/// </summary>
		public InvoiceExciseClient Excise
		{
			get
			{
				if (excise == null)
				{
					excise = new InvoiceExciseClient(this);
				}

				return excise;
			}
		}

		/// <summary>
		/// Լիզինգի տեղեկագրերի կառավարման ծառայությունների դասը
		/// </summary>
		public InvoiceLeasingClient Leasing
		{
			get
			{
				if (leasing == null)
				{
					leasing = new InvoiceLeasingClient(this);
				}

				return leasing;
			}
		}

		/// <summary>
		/// ԵԱՏՄ և այլ պետությունների միջև ապրանքների տեղափոխման հետ կապված հաշվապահական փաստաթղթի կառավարման ծառայությունների դասը
		/// </summary>
		public AccDocExportEEUClient AccDocExportEEU
		{
			get
			{
				if (accDocExportEEU == null)
				{
					accDocExportEEU = new AccDocExportEEUClient(this);
				}

				return accDocExportEEU;
			}
		}

		/// <summary>
		/// Ապրանքների տեղափոխման հետ կապված հաշվապահական փաստաթղթի կառավարման ծառայությունների դասը
		/// </summary>
		public AccDocGoodsClient AccDocGoods
		{
			get
			{
				if (accDocGoods == null)
				{
					accDocGoods = new AccDocGoodsClient(this);
				}

				return accDocGoods;
			}
		}

		/// <summary>
		/// Ծառայությունների մատուցման հետ կապված հաշվապահական փաստաթղթի կառավարման ծառայությունների դասը
		/// </summary>
		public AccDocServicesClient AccDocServices
		{
			get
			{
				if (accDocServices == null)
				{
					accDocServices = new AccDocServicesClient(this);
				}

				return accDocServices;
			}
		}

		/// <summary>
		/// Հետագծելի ապրանքների տեղափոխման հետ կապված հաշվապահական փաստաթղթի կառավարման ծառայությունների դասը
		/// </summary>
		public AccDocTraceableGClient AccDocTraceableG
		{
			get
			{
				if (accDocTraceableG == null)
				{
					accDocTraceableG = new AccDocTraceableGClient(this);
				}

				return accDocTraceableG;
			}
		}

		/// <summary>
		/// Փոխադրման ծառայությունների մատուցման հետ կապված հաշվապահական փաստաթղթի կառավարման ծառայությունների դասը
		/// </summary>
		public AccDocTransportationClient AccDocTransportation
		{
			get
			{
				if (accDocTransportation == null)
				{
					accDocTransportation = new AccDocTransportationClient(this);
				}

				return accDocTransportation;
			}
		}

		/// <summary>
		/// Տեղեկագրի դասակարգչի ծառայությունների դասը
		/// </summary>
		public DictionariesClient Dictionaries
		{
			get
			{
				if (dictionaries == null)
				{
					dictionaries = new DictionariesClient(this);
				}

				return dictionaries;
			}
		}

		/// <summary>
		/// Տեղեկագրի կառավարման ծառայությունների դասը
		/// </summary>
		public TaxDocsClient Invoice
		{
			get
			{
				if (invoice == null)
				{
					invoice = new TaxDocsClient(this);
				}

				return invoice;
			}
		}

		/// <summary>
		/// ԱԱՀ-ի վերադարձի տեղեկագրերի կառավարման ծառայությունների դասը
		/// </summary>
		public InvoiceVatRefundClient VatRefund
		{
			get
			{
				if (vatRefund == null)
				{
					vatRefund = new InvoiceVatRefundClient(this);
				}

				return vatRefund;
			}
		}

		/// <summary>
		/// Տեղեկագրի դիսպաչերի ծառայությունների դասը
		/// </summary>
		public DispatcherClient Dispatcher
		{
			get
			{
				if (dispatcher == null)
				{
					dispatcher = new DispatcherClient(this);
				}

				return dispatcher;
			}
		}

		#endregion

		/// <summary>
		/// Դասի ստեղծումը
		/// </summary>
		/// <param name="connectToTestServer">Կապը թեստային սերվերի հետ. <c>true</c> - թեստային սերվեր, <c>false</c> - հիմնական սերվեր</param>
		public TaxServiceClient(bool connectToTestServer = false) : base(null, connectToTestServer)
		{
		}

		/// <summary>
		/// Դասի ստեղծումը
		/// </summary>
		/// <param name="token">Մուտքի բանալի</param>
		/// <param name="httpClient">Կարող եք օգտագործել պատրաստի HttpClient</param>
		/// <param name="connectToTestServer">Կապը թեստային սերվերի հետ. <c>true</c> - թեստային սերվեր, <c>false</c> - հիմնական սերվեր</param>
		public TaxServiceClient(string token, HttpClient httpClient, bool connectToTestServer = false) : base(httpClient, connectToTestServer)
		{
			Token = token;
		}

		/// <summary>
		/// Դասի ստեղծումը
		/// </summary>
		/// <param name="token">Մուտքի բանալի</param>
		/// <param name="tin">ՀՎՀՀ</param>
		/// <param name="connectToTestServer">Կապը թեստային սերվերի հետ. <c>true</c> - թեստային սերվեր, <c>false</c> - հիմնական սերվեր</param>
		/// <param name="login">Սերվիսի համակարգ մուտք գործելու հասցե կամ խելոք քարտի ՄԴ համարը</param>
		public TaxServiceClient(string token, string tin, bool connectToTestServer = false, string login = "") : base(null, connectToTestServer)
		{
			Token = token;
			Tin = tin;
			Login = login;
		}

		/// <summary>
		/// Դասի ստեղծումը
		/// </summary>
		/// <param name="tin">ՀՎՀՀ</param>
		/// <param name="login">Սերվիսի համակարգ մուտք գործելու հասցե կամ խելոք քարտի ՄԴ համարը</param>
		/// <param name="password">Սերվիսի համակարգում գրանցված գաղտնաբառ կամ խելոք քարտի PIN կոդը կամ բջջային գործիքը</param>
		/// <param name="connectToTestServer">Կապը թեստային սերվերի հետ. <c>true</c> - թեստային սերվեր, <c>false</c> - հիմնական սերվեր</param>
		/// <param name="fromMobile">Մյուս ծառայությունների համար օգտագործվող մուտքի բանալին ստանալու համար մուտք գործելու նույնականացումը մյուս ծառայությունների տարբերակով</param>
		/// <param name="isEmarkRequest">Էմարկ փորձնական ծառայությունների տարբերակով մուտք գործելու նույնականացումը</param>
		public TaxServiceClient(string tin, string login, string password, bool connectToTestServer = false, bool fromMobile = false, bool isEmarkRequest = false) : base(null, connectToTestServer)
		{
			// The mobile and Emark variants sign in through SOAP; every other case uses the plain
			// authentication client, which is also the one used later when the main token is
			// renewed.
			if (fromMobile || isEmarkRequest)
			{
				// The authentication client is disposed as soon as the token has been read, so it
				// is never kept past construction.
				using (var c = new AuthenticationClientBySoap(tin, login, password, connectToTestServer, isEmarkRequest))
				{
					Token = c.AuthToken;
				}
			}
			else
			{
				using (var c = new AuthenticationClient(tin, login, password, connectToTestServer))
				{
					Token = c.AuthToken;
				}
			}

			Tin = tin;
			Login = login;
			// The password is kept only so CheckAndRefreshToken can sign in again once the token
			// is close to expiry.
			this.password = password;
		}

		/// <summary>
		/// Դասի ստեղծումը
		/// </summary>
		/// <param name="tin">ՀՎՀՀ</param>
		/// <param name="login">Սերվիսի համակարգ մուտք գործելու հասցե կամ խելոք քարտի ՄԴ համարը</param>
		/// <param name="password">Սերվիսի համակարգում գրանցված գաղտնաբառ կամ խելոք քարտի PIN կոդը կամ բջջային գործիքը</param>
		/// <param name="token">Հաջողված մուտքի դեպքում ստանալու համար փոփոխականը</param>
		/// <param name="connectToTestServer">Կապը թեստային սերվերի հետ. <c>true</c> - թեստային սերվեր, <c>false</c> - հիմնական սերվեր</param>
		public TaxServiceClient(string tin, string login, string password, string token, bool connectToTestServer = false) : base(null, connectToTestServer)
		{
			// A blank or whitespace token triggers a fresh sign-in; any other value is taken as
			// given without checking whether it has already expired.
			if (string.IsNullOrWhiteSpace(token))
			{
				using var c = new AuthenticationClient(tin, login, password, connectToTestServer);
				Token = c.AuthToken;
			}
			else
			{
				Token = token;
			}
			Tin = tin;
			Login = login;
			this.password = password;
		}

		/// <summary>
		/// Մուտք գործելը բջջային տարբերակով
		/// </summary>
		/// <param name="tin">ՀՎՀՀ</param>
		/// <param name="login">Սերվիսի համակարգ մուտք գործելու հասցե կամ խելոք քարտի ՄԴ համարը</param>
		/// <param name="password">Սերվիսի համակարգում գրանցված գաղտնաբառ կամ խելոք քարտի PIN կոդը կամ բջջային գործիքը</param>
		public Task LoginMobileAsync(string tin, string login, string password)
		{
			// This runs synchronously and returns an already completed task, so callers do not get
			// any concurrency from awaiting it.
			using (var c = new AuthenticationClientBySoap(tin, login, password, ConnectToTestServer, false))
			{
				Token = c.AuthToken;
			}
			Tin = tin;
			Login = login;
			// The password is not stored here, which makes the readonly password field null when
			// renewal later needs to sign in again.
			return Task.CompletedTask;
		}

		/// <summary>
		/// Վերադարձնում է ՀՎՀՀ-ով հարկ վճարողի տեղեկատվությունը
		/// </summary>
		/// <returns></returns>
		/// <exception cref="ApiException"></exception>
		/// <exception cref="WebException"></exception>
		/// <exception cref="Exception"></exception>
		/// <exception cref="TaskCanceledException"></exception>
		public async Task<TINInfo?> GetTinInfoAsync(string tin, DateTime? checkDate = null, CancellationToken cancellationToken = default)
		{
			var url = CreateURLBuilder("/api/tpinfo/tp-info-by-tin");
			var model = new
			{
				tin, checkDate
			};
			var result = await ExecuteAsync<TINInfo>(HttpMethod.Post, url.ToString(), cancellationToken, requestObject: model);
			// Exit code "11" means the service did not recognise the taxpayer number, so the
			// caller gets null instead of an error object.
			if (result.ExitCode == wrongTinExitCode)
			{
				return null;
			}
			return result;
		}

		/// <summary>
		/// Վերադարձնում է ՀՎՀՀ-ով հարկ վճարողի տեղեկատվությունը
		/// </summary>
		public TINInfo? GetTinInfo(string tin, DateTime? checkDate = null)
		{
			// This blocks the calling thread until the async request finishes.
			return AsyncHelper.RunSync(async () => await GetTinInfoAsync(tin, checkDate));
		}

		#region Dispose pattern

		/// <summary>
		/// Միջանկյալ տվյալներից մաքրում
		/// </summary>
		/// <param name="disposing"><c>true</c> - միջանկյալ տվյալների մաքրում, <c>false</c> - հիշողության անջատումը</param>
		protected void Dispose(bool disposing)
		{
		}

		private static void DeterminateLanguage()
		{
			// The culture name is uppercased first, so both "hy-AM" and "HY-AM" select Armenian;
			// every other culture falls back to English.
			if (Thread.CurrentThread.CurrentUICulture.Name.ToUpper() == "HY-AM")
			{
				Resources.Language = LanguageType.Armenian;
			}
			else
			{
				Resources.Language = LanguageType.English;
			}
		}

		/// <summary>
		/// The language is chosen once, on the first use of the type, from the UI culture of
		/// whichever thread gets there first. A later change of culture has no effect.
		/// </summary>
		static TaxServiceClient()
		{
			DeterminateLanguage();
		}

		/// <summary>
		/// Սերվիսի դասի մաքրումը
		/// </summary>
		~TaxServiceClient()
		{
			Dispose(false);
		}

		/// <summary>
		/// Սերվիսի դասի մաքրում
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// ՀՎՀՀ
		/// </summary>
		public string Tin { get; set; } = null!;

		/// <summary>
		/// Սերվիսի համակարգ մուտք գործելու հասցե կամ խելոք քարտի ՄԴ համարը
		/// </summary>
		public string Login { get; set; } = null!;
		private readonly string password;

		private Dictionary<string, Guid> _classifiers;

		/// <summary>
		/// Ապրանքների դասակարգիչների ցանկը՝ ըստ կոդի
		/// </summary>
		public Dictionary<string, Guid> Classifiers
		{
			get
			{
				// An empty dictionary counts the same as one never loaded, so an empty result from
				// the service makes the next access fetch the list again.
				if (_classifiers == null || _classifiers.Count == 0)
				{
					_classifiers = new Dictionary<string, Guid>();
					Dictionaries.GetItemClassifierList().ForEach(c =>
					{
						// If a code appears more than once, the first Id is kept and later
						// duplicates are dropped rather than throwing.
						if (!_classifiers.ContainsKey(c.Code))
						{
							_classifiers.Add(c.Code, c.Id);
						}
					});
				}
				return _classifiers;
			}
		}

		/// <summary>
		/// Returns the "exp" claim in Unix seconds, or 0 when there is no token. Because 0 always
		/// counts as expired, the caller then signs in again.
		/// </summary>
		private int GetTokenExpiration(bool isEmarkRequest = false)
		{
			JsonWebTokenHandler tokenHandler = new JsonWebTokenHandler();
			int tokenExp = 0;
			if (isEmarkRequest)
			{
				if (!string.IsNullOrWhiteSpace(this.EmarkToken))
				{
					// First throws if the token carries no "exp" claim, and Convert.ToInt32 fails
					// for values beyond the int range.
					tokenExp = Convert.ToInt32((tokenHandler.ReadJsonWebToken(this.EmarkToken).Claims.First(claim => claim.Type == "exp")).Value);
				}
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(this.Token))
				{
					tokenExp = Convert.ToInt32((tokenHandler.ReadJsonWebToken(this.Token).Claims.First(claim => claim.Type == "exp")).Value);
				}
			}
			return tokenExp;
		}

		private const string wrongTinExitCode = "11";

		private static bool CheckExpiration(int exp, TimeSpan offset)
		{
			// The epoch is built with DateTimeKind.Unspecified, but only tick differences are
			// used, so subtracting it from UtcNow gives correct Unix seconds.
			var timeFrom = new DateTime(1970, 1, 1);
			DateTime date = DateTime.UtcNow;
			date = date.Add(offset);
			// For example, an exp of 1,000,000 is valid only while the current Unix time plus the
			// offset is below that value.
			var epoch = (int)(new TimeSpan(date.Ticks - timeFrom.Ticks)).TotalSeconds;
			return exp > epoch;
		}

		/// <summary>
		/// Տվյալ սերվիսի կապի բանալու փոխարինումը՝ նախա վավերացվելուց հետո
		/// </summary>
		protected override void CheckAndRefreshToken(bool isEmarkRequest = false)
		{
			// The token is renewed once fewer than 5 minutes of its life remain, so a request
			// started now does not run into expiry partway through.
			if (!CheckExpiration(GetTokenExpiration(isEmarkRequest), new TimeSpan(0, 5, 0)))
			{
				if (isEmarkRequest)
				{
					// Renewal reuses the stored Tin, Login and password; when an instance was
					// built from a token alone, the password is null here.
					using (var c = new AuthenticationClientBySoap(Tin, Login, password, ConnectToTestServer, true))
					{
						this.EmarkToken = c.AuthToken;
					}
				}
				else
				{
					using (var c = new AuthenticationClient(Tin, Login, password, ConnectToTestServer))
					{
						Token = c.AuthToken;
					}
				}

			}
		}
	}
}
