/*
 * Entry point of the API client. It extends ClientBase and, on construction, creates one manager
 * per area of the API, each holding a reference back to this Client and sending its requests
 * through it. The three public constructors differ only in how they obtain the URL, credentials
 * and system type. All of them chain into the internal constructor, which passes everything to
 * ClientBase and then calls RegisterManagers, so every manager property is set once construction
 * finishes. Callers then use the manager properties, plus CheckServiceAccess and
 * CheckAuthentication as simple checks built on ParamManager and PostAsync.
 */
using System;
using System.Threading.Tasks;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.InternetBank.APIClient.Common;
using ClientSystemType = QuataVik.InternetBank.APIClient.Common.ClientSystemType;

namespace QuataVik.InternetBank.APIClient
{
    public class Client : ClientBase
    {
        /// <summary>
        /// Uses the plain InternetBankingMobile system type. As in the other public constructors,
        /// appName is passed into the internal constructor's deviceId parameter.
        /// </summary>
        public Client(string baseUrl, string credentials, string appName, int timeout = 90000, string language = "en-US", string version = null)
            : this(baseUrl, credentials, appName, SystemType.InternetBankingMobile, timeout, language, version)
        {
        }

        /// <summary>
        /// Same as the constructor above, except that the public ClientSystemType is translated by
        /// MapSystemType before chaining.
        /// </summary>
        public Client(string baseUrl, string credentials, ClientSystemType systemType, string appName, int timeout = 90000, string language = "en-US", string version = null)
            : this(baseUrl, credentials, appName, MapSystemType(systemType), timeout, language, version) 
        {
        }

        /// <summary>
        /// Looks up the URL and credentials in Config by bank. A Bank with no entry in either
        /// dictionary makes the indexer throw KeyNotFoundException before ClientBase is
        /// constructed.
        /// </summary>
        public Client(Bank bank, ClientSystemType systemType, string appName, int timeout = 90000, string language = "en-US", string version = null)
            : this(Config.ApiUrls[bank], Config.ApiCredentials[bank], appName, MapSystemType(systemType), timeout, language, version)
        {
        }

        /// <summary>
        /// The only constructor that reaches ClientBase. The device model and platform arguments
        /// are optional and can only be supplied from inside this assembly.
        /// </summary>
        internal Client(string baseUrl, string credentials, string deviceId, SystemType systemType, int timeout = 90000, string language = "en-US", string version = null, string deviceModel = null, string devicePlatform = null, string devicePlatformVersion = null)
            : base(baseUrl, credentials, deviceId, systemType, timeout, language, version, deviceModel, devicePlatform, devicePlatformVersion)
        {
            // Runs after the base constructor, so ClientBase's own setup cannot use any manager;
            // each manager property below is assigned here.
            RegisterManagers();
        }

        /// <summary>
        /// The first five managers have internal setters, so code in this assembly can replace them
        /// after construction; the rest use private setters and change only inside Client.
        /// </summary>
        public PaymentManager PaymentManager { internal set; get; }
        public ApplicationManager ApplicationManager { internal set; get; }
        public NewsManager NewsManager { internal set; get; }
        public CancelRequestManager CancelRequestManager { internal set; get; }
        public AccountManager AccountManager { internal set; get; }
        public TaxAuthorityManager TaxAuthorityManager { get; private set; }
        public CountryManager CountryManager { get; private set; }
        public DirectoryManager DirectoryManager { get; private set; }
        public CardManager CardManager { get; private set; }
        public AttachedCardManager AttachedCardManager { get; private set; }
        public PurchasedSecurityManager PurchasedSecurityManager { get; private set; }
        public DepositManager DepositManager { get; private set; }
        public IssuedBondManager IssuedBondManager { get; private set; }
        public CreditManager CreditManager { get; private set; }
        public BondManager BondManager { get; private set; }
        public MenuManager MenuManager { get; private set; }
        public CommissionManager CommissionManager { get; private set; }
        public MerchantManager MerchantManager { get; private set; }
        public UtilityDebtManager UtilityDebtManager { get; private set; }
        public MobileAuthenticationManager MobileAuthenticationManager { get; private set; }
        public VehicleManager VehicleManager { get; private set; }
        public WorkdayManager WorkdayManager { get; private set; }
        public PensionStatementManager PensionStatementManager { get; private set; }
        public UserSettingsManager UserSettingsManager { get; private set; }
        public UserInfoManager UserInfoManager { get; private set; }
        public OpenCreditManager OpenCreditManager { get; private set; }
        public CashOutByPhoneManager CashOutByPhoneManager { get; private set; }
        public ContactTransferManager ContactTransferManager { get; private set; }
        public FriendLoanManager FriendLoanManager { get; private set; }
        public PropertyTaxManager PropertyTaxManager { get; private set; }
        public CompulsoryEnforcementManager CompulsoryEnforcementManager { get; private set; }
        public GarbageCollectionManager GarbageCollectionManager { get; private set; }
        public QrAuthenticationManager QrAuthenticationManager { get; private set; }
        public PasswordManager PasswordManager { get; private set; }
        public RubTransferManager RubTransferManager { get; private set; }
        public BankClientRegistrationManager BankClientRegistrationManager { get; private set; }
        public MessageManager MessageManager { get; private set; }
        public AswaManager AswaManager { get; private set; }
        public ArcaPayManager ArcaPayManager { get; private set; }
        public SwiftGpiTrackerManager SwiftGpiTrackerManager { get; private set; }
        public TemplateManager TemplateManager { get; private set; }
        public RateManager RateManager { get; private set; }
        public NotificationManager NotificationManager { get; private set; }
        public MapPointManager MapPointManager { get; private set; }

        /// <summary>
        /// True when IBVersion can be read and differs from "0.0.0". Any exception thrown while
        /// reading it is caught and reported as false instead of being propagated.
        /// </summary>
        public bool CheckServiceAccess()
        {
            try
            {
                // Compares the raw string rather than a parsed Version.
                return ParamManager.IBVersion != "0.0.0";
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Completes without a value; the outcome of the check reaches the caller only through the
        /// awaited task.
        /// </summary>
        public async Task CheckAuthentication()
        {
            await PostAsync("authentication/check", true);
        }

        /// <summary>
        /// Translates the public enum into the internal SystemType. Any value without a case,
        /// including an undefined integer cast to the enum, falls back to InternetBankingMobile,
        /// the same type the first constructor uses.
        /// </summary>
        private static SystemType MapSystemType(ClientSystemType systemType)
        {
            switch (systemType)
            {
                case ClientSystemType.JavaScript: return SystemType.InternetBankingMobileJs;
                case ClientSystemType.Web: return SystemType.InternetBankingMobileWeb;
                case ClientSystemType.React: return SystemType.InternetBankingMobileReact;
                case ClientSystemType.Windows: return SystemType.InternetBankingMobileWindows;
                case ClientSystemType.WP: return SystemType.InternetBankingMobileWP;
                case ClientSystemType.Android: return SystemType.InternetBankingMobileAndroid;
                case ClientSystemType.IOS: return SystemType.InternetBankingMobileiOS;
                case ClientSystemType.MiniIOS: return SystemType.InternetBankingMobileMiniIOS;
                case ClientSystemType.MiniAndroid: return SystemType.InternetBankingMobileMiniAndroid;
                case ClientSystemType.ApiClients: return SystemType.ApiClients;
                case ClientSystemType.ApiClientsHarcelenmish: return SystemType.ApiClientsHarcelenmish;
                default: return SystemType.InternetBankingMobile;
            }
        }

        /// <summary>
        /// Each manager receives this instance. Order among them would matter only if one manager's
        /// constructor read another manager; AccountManager's constructor just stores the
        /// reference.
        /// </summary>
        private void RegisterManagers()
        {
            PaymentManager = new PaymentManager(this);
            ApplicationManager = new ApplicationManager(this);
            NewsManager = new NewsManager(this);
            CancelRequestManager = new CancelRequestManager(this);
            AccountManager = new AccountManager(this);
            TaxAuthorityManager = new TaxAuthorityManager(this);
            CountryManager = new CountryManager(this);
            DirectoryManager = new DirectoryManager(this);
            CardManager = new CardManager(this);
            AttachedCardManager = new AttachedCardManager(this);
            DepositManager = new DepositManager(this);
            IssuedBondManager = new IssuedBondManager(this);
            CreditManager = new CreditManager(this);
            BondManager = new BondManager(this);
            MenuManager = new MenuManager(this);
            PurchasedSecurityManager = new PurchasedSecurityManager(this);
            CommissionManager = new CommissionManager(this);
            MerchantManager = new MerchantManager(this);
            UtilityDebtManager = new UtilityDebtManager(this);
            VehicleManager = new VehicleManager(this);
            PensionStatementManager = new PensionStatementManager(this);
            UserSettingsManager = new UserSettingsManager(this);
            CompulsoryEnforcementManager = new CompulsoryEnforcementManager(this);
            UserInfoManager = new UserInfoManager(this);
            MobileAuthenticationManager = new MobileAuthenticationManager(this);
            OpenCreditManager = new OpenCreditManager(this);
            FriendLoanManager = new FriendLoanManager(this);
            ContactTransferManager = new ContactTransferManager(this);
            PropertyTaxManager = new PropertyTaxManager(this);
            GarbageCollectionManager = new GarbageCollectionManager(this);
            QrAuthenticationManager = new QrAuthenticationManager(this);
            PasswordManager = new PasswordManager(this);
            RubTransferManager = new RubTransferManager(this);
            BankClientRegistrationManager = new BankClientRegistrationManager(this);
            CashOutByPhoneManager = new CashOutByPhoneManager(this);
            WorkdayManager = new WorkdayManager(this);
            MessageManager = new MessageManager(this);
            AswaManager = new AswaManager(this);
            ArcaPayManager = new ArcaPayManager(this);
            SwiftGpiTrackerManager = new SwiftGpiTrackerManager(this);
            TemplateManager = new TemplateManager(this);
            RateManager = new RateManager(this);
            NotificationManager = new NotificationManager(this);
            MapPointManager = new MapPointManager(this);
        }
    }
}
