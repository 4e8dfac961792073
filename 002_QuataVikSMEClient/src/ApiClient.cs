/*
 * Wraps the service's HTTP API in one typed client that sends a bearer token with each request and
 * exposes its endpoints as groups of routes. The token lives in _token, and
 * UpdateHttpRequestMessage reads it each time ApiClientBase builds a request, so replacing it
 * through Token affects every request built afterwards. Each route-group property creates its
 * object on first access, passes it this ApiClient instance and then keeps returning that same
 * object. GetApiVersionAsync calls the server directly through the base class's URL builder and
 * ExecuteAsync. TryRefreshAllCaches replaces the base class's empty hook with a call into the
 * cache routes.
 */
using QuataVik.SME.Client.DPR;
using QuataVik.SME.Client.Routes;
using QuataVik.SME.Common.Models.Parameter;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Client
{
    public class ApiClient : ApiClientBase
    {
        /// <summary>
        /// Null, empty or whitespace means no Authorization header is added, so requests go out
        /// without credentials until a token is set. It is protected, so derived clients can read
        /// it or replace it.
        /// </summary>
        protected string _token;

        /// <summary>
        /// Every route-group field starts out null and is filled by its property on first access.
        /// That instance is then reused for as long as this client lives.
        /// </summary>
        private TemplateSubstitutionRoutes _templateSubstitution;

        private TemplateRoutes _template;

        private TempFSRoutes _tempFS;

        private DialogRoutes _dialog;

        private LayoutRoutes _layout;

        /// <summary>
        /// Backs the DocumentExtensions property, even though the field name differs from the
        /// property name.
        /// </summary>
        private DocumentExtensionRoutes _documentValidators;

        private UnboundColumnsRoutes _unboundColumns;

        private DataProcessingRequestRoutes _dPR;

        private CacheRoutes _cache;

        private DocumentRoutes _document;

        private DirectoryRoutes _directory;

        private TreeRoutes _tree;

        private AttachmentRoutes _attachment;

        /// <summary>
        /// AuthenticationClient is not a *Routes type, but it is created lazily and given this
        /// client in the same way as the route groups.
        /// </summary>
        private AuthenticationClient _authentication;

        private ParameterRoutes _parameter;

        private UserAccessRoutes _userAccess;

        private CommonCoreRoutes _common;

        private ExchangeRoutes _exchange;

        private InternetBankRoutes _internetBank;

        private TaxServiceRoutes _taxService;

        private UserRoutes _user;

        private DataViewSettingsRoutes _dataViewSettings;

        private AppManagerRoutes _appManager;

        private ExtensionsRoutes _extensions;

        private ImagesRoutes _images;

        private ApplicationTokenRoutes _applicationToken;

        private AdminCloudRoutes _adminCloud;

        private StatisticsRoutes _statistics;

        /// <summary>
        /// A null httpClient makes the base class create its own client with a 180-second timeout.
        /// A null logger is replaced with NullLogger, so logging calls never need a null check.
        /// </summary>
        public ApiClient(string baseUrl, string token, HttpClient httpClient, ILogger logger = null)
            : base(baseUrl, httpClient, logger)
        {
            _token = token;
        }

        /// <summary>
        /// The base class's CreateRequest calls this for every request. It runs after Accept,
        /// Accept-Language and X-Version are set and before the caller's extra headers are added.
        /// Copying the token into a local makes the whitespace check and the header use the same
        /// value.
        /// </summary>
        protected override void UpdateHttpRequestMessage(HttpRequestMessage requestMessage)
        {
            string token = _token;
            if (!string.IsNullOrWhiteSpace(token))
            {
                // For example, a token of "abc" produces the header "Authorization: Bearer abc".
                requestMessage.Headers.Add("Authorization", $"Bearer {token}");
            }
        }

        /// <summary>
        /// Builds BaseUrl with trailing slashes trimmed, followed by "/api/APIVersion", and sends a
        /// GET. A 200 body is parsed as int, and a 204 response returns 0, which is default(int).
        /// </summary>
        public Task<int> GetApiVersionAsync(CancellationToken cancellationToken)
        {
            StringBuilder urlBuilder_ = CreateURLBuilder($"/api/APIVersion");
            return ExecuteAsync<int>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// This is virtual, like Exchange, DocumentRoutes, DirectoryRoutes, TreeRoutes, CacheRoutes
        /// and TaxService, so a derived client can return a different instance.
        /// </summary>
        public virtual TemplateSubstitutionRoutes TemplateSubstitution
        {
            get
            {
                if (_templateSubstitution == null)
                {
                    _templateSubstitution = new TemplateSubstitutionRoutes(this);
                }
                return _templateSubstitution;
            }
        }

        public TempFSRoutes TempFS
        {
            get
            {
                if (_tempFS == null)
                {
                    _tempFS = new TempFSRoutes(this);
                }
                return _tempFS;
            }
        }

        /// <summary>
        /// The property name is the same as its type name.
        /// </summary>
        public TemplateRoutes TemplateRoutes
        {
            get
            {
                if (_template == null)
                {
                    _template = new TemplateRoutes(this);
                }
                return _template;
            }
        }

        public CommonCoreRoutes CommonCoreRoutes
        {
            get
            {
                if (_common == null)
                {
                    _common = new CommonCoreRoutes(this);
                }
                return _common;
            }
        }

        public virtual ExchangeRoutes Exchange
        {
            get
            {
                if (_exchange == null)
                {
                    _exchange = new ExchangeRoutes(this);
                }
                return _exchange;
            }
        }

        public InternetBankRoutes InternetBank
        {
            get
            {
                if (_internetBank == null)
                {
                    _internetBank = new InternetBankRoutes(this);
                }
                return _internetBank;
            }
        }

        public DialogRoutes Dialog
        {
            get
            {
                if (_dialog == null)
                {
                    _dialog = new DialogRoutes(this);
                }
                return _dialog;
            }
        }

        public LayoutRoutes Layout
        {
            get
            {
                if (_layout == null)
                {
                    _layout = new LayoutRoutes(this);
                }
                return _layout;
            }
        }

        /// <summary>
        /// Backed by _documentValidators.
        /// </summary>
        public DocumentExtensionRoutes DocumentExtensions
        {
            get
            {
                if (_documentValidators == null)
                {
                    _documentValidators = new DocumentExtensionRoutes(this);
                }
                return _documentValidators;
            }
        }

        public UnboundColumnsRoutes UnboundColumns
        {
            get
            {
                if (_unboundColumns == null)
                {
                    _unboundColumns = new UnboundColumnsRoutes(this);
                }
                return _unboundColumns;
            }
        }

        public AttachmentRoutes Attachments
        {
            get
            {
                if (_attachment == null)
                {
                    _attachment = new AttachmentRoutes(this);
                }
                return _attachment;
            }
        }

        /// <summary>
        /// Returns the authentication client, created on first access with this ApiClient.
        /// </summary>
        public AuthenticationClient Authentication
        {
            get
            {
                if (_authentication == null)
                {
                    _authentication = new AuthenticationClient(this);
                }
                return _authentication;
            }
        }

        public ParameterRoutes Parameter
        {
            get
            {
                if (_parameter == null)
                {
                    _parameter = new ParameterRoutes(this);
                }
                return _parameter;
            }
        }

        public UserAccessRoutes UserAccessRoutes
        {
            get
            {
                if (_userAccess == null)
                {
                    _userAccess = new UserAccessRoutes(this);
                }
                return _userAccess;
            }
        }

        public virtual DocumentRoutes DocumentRoutes
        {
            get
            {
                if (_document == null)
                {
                    _document = new DocumentRoutes(this);
                }
                return _document;
            }
        }

        public virtual DirectoryRoutes DirectoryRoutes
        {
            get
            {
                if (_directory == null)
                {
                    _directory = new DirectoryRoutes(this);
                }
                return _directory;
            }
        }

        public virtual TreeRoutes TreeRoutes
        {
            get
            {
                if (_tree == null)
                {
                    _tree = new TreeRoutes(this);
                }
                return _tree;
            }
        }

        /// <summary>
        /// TryRefreshAllCaches also goes through this property, so the cache routes may be created
        /// first by that call.
        /// </summary>
        public virtual CacheRoutes CacheRoutes
        {
            get
            {
                if (_cache == null)
                {
                    _cache = new CacheRoutes(this);
                }
                return _cache;
            }
        }

        /// <summary>
        /// Replaces the base class's empty hook with the cache routes' RefreshServiceCachesAsync.
        /// No cancellation token is passed to it.
        /// </summary>
        protected override async Task TryRefreshAllCaches()
        {
            await CacheRoutes.RefreshServiceCachesAsync();
        }

        /// <summary>
        /// The property name DPR stays as it is. It backs _dPR and follows the same
        /// create-on-first-access pattern.
        /// </summary>
        public DataProcessingRequestRoutes DPR
        {
            get
            {
                if (_dPR == null)
                {
                    _dPR = new DataProcessingRequestRoutes(this);
                }
                return _dPR;
            }
        }

        public virtual TaxServiceRoutes TaxService
        {
            get
            {
                if (_taxService == null)
                {
                    _taxService = new TaxServiceRoutes(this);
                }
                return _taxService;
            }
        }

        public UserRoutes UserRoutes
        {
            get
            {
                if (_user == null)
                {
                    _user = new UserRoutes(this);
                }
                return _user;
            }
        }

        public DataViewSettingsRoutes DataViewSettingsRoutes
        {
            get
            {
                if (_dataViewSettings == null)
                {
                    _dataViewSettings = new DataViewSettingsRoutes(this);
                }
                return _dataViewSettings;
            }
        }

        public AppManagerRoutes AppManager
        {
            get
            {
                if (_appManager == null)
                {
                    _appManager = new AppManagerRoutes(this);
                }
                return _appManager;
            }
        }

        public ExtensionsRoutes ExtensionsRoutes
        {
            get
            {
                if (_extensions == null)
                {
                    _extensions = new ExtensionsRoutes(this);
                }
                return _extensions;
            }
        }

        public ImagesRoutes Images
        {
            get
            {
                if (_images == null)
                {
                    _images = new ImagesRoutes(this);
                }
                return _images;
            }
        }

        public ApplicationTokenRoutes ApplicationToken
        {
            get
            {
                if (_applicationToken == null)
                {
                    _applicationToken = new ApplicationTokenRoutes(this);
                }
                return _applicationToken;
            }
        }

        public AdminCloudRoutes AdminCloud
        {
            get
            {
                if (_adminCloud == null)
                {
                    _adminCloud = new AdminCloudRoutes(this);
                }
                return _adminCloud;
            }
        }

        public StatisticsRoutes Statistics
        {
            get
            {
                if (_statistics == null)
                {
                    _statistics = new StatisticsRoutes(this);
                }
                return _statistics;
            }
        }

        /// <summary>
        /// Declared next to its property instead of with the other fields, but used in the same
        /// way.
        /// </summary>
        private ACSRoutes _acs;

        public ACSRoutes ACS
        {
            get
            {
                if (_acs == null)
                {
                    _acs = new ACSRoutes(this);
                }
                return _acs;
            }
        }

        /// <summary>
        /// The property is write-only. The new value takes effect for requests built after the
        /// assignment, while requests that already have their headers keep the old token.
        /// </summary>
        public string Token
        {
            set
            {
                _token = value;
            }
        }
    }
}
