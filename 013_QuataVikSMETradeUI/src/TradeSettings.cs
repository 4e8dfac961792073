/*
 * Extends the core settings with trade-specific services. ConfigureServices adds trade
 * implementations to the dependency container, and the static members resolve them from
 * ServiceProvider. The accessors work only once the provider has been built from these
 * registrations, and GetRequiredService throws for any service that is not registered. PoleDisplay
 * and ECRCurrentCashRow are plain static fields shared by the whole process.
 */
namespace QuataVik.SME.Trade.UI
{
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Helpers;
    using QuataVik.SME.Core.UI.Helpers;
    using QuataVik.SME.Core.UI.Services;
    using QuataVik.SME.Core.UI.VersionManagement;
    using QuataVik.SME.Trade.Client;
    using QuataVik.SME.Trade.Common.Helpers;
    using QuataVik.SME.Trade.Common.Models.Caches;
    using QuataVik.SME.Trade.UI.Cache;
    using QuataVik.SME.Trade.UI.CustomUIElements;
    using QuataVik.SME.Trade.UI.Helpers;
    using QuataVik.SME.Trade.UI.Services;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using System.Runtime.CompilerServices;

    public class TradeSettings : QuataVik.SME.Core.UI.Settings
    {
        public static PoleDisplayWindow PoleDisplay;
        public static CashCacheRow? ECRCurrentCashRow;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TradeClient CreateTradeClient()
        {
            // TradeClientService is transient, so every call resolves a fresh service and returns
            // its Client.
            return ServiceProvider.GetRequiredService<TradeClientService>().Client;
        }

        /// <summary>
        /// Registered as a singleton, so every call returns the same cache instance.
        /// </summary>
        public static TradeCacheService TradeCacheService => ServiceProvider.GetRequiredService<TradeCacheService>();

        public static LocalDBService LocalDBService => ServiceProvider.GetRequiredService<LocalDBService>();

        protected override void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // Base registrations go in first, so when an interface is registered again below,
            // resolving a single instance yields the later trade registration.
            base.ConfigureServices(services, configuration);
            services.AddTransient<TradeClientService>();
            services.AddScoped<IDirectoryService, TradeDirectoryService>();
            services.AddScoped<IDocumentService, TradeDocumentService>();
            services.AddScoped<ITemplateSubstitutionService, TradeTemplateSubstitutionService>();
            services.AddScoped<ICacheFunctionsService, TradeCacheFunctionsService>();
            services.AddSingleton<TradeCacheService>();
            services.AddScoped<IStringResourceService, TradeStringResourceService>();
            services.AddScoped<QuataVik.SME.Core.UI.HelpClasses.ITaxServiceHelper, TradeTaxServiceHelper>();
            services.AddSingleton<IPODefinitionHelper, TradePODefinitionHelper>();
            services.AddTransient<IUIManager, QuataVik.SME.Trade.UI.VersionManagement.UIManager>();
            services.AddScoped<ITemplateService, TradeTemplateService>();
            services.AddSingleton<IImagesService, TradeImagesService>();
            // One LocalDBService object is registered under its own type and three interfaces, so
            // all four resolve to the same instance and share its state.
            var service = new LocalDBService();
            services.AddSingleton(service);
            services.AddSingleton<ILocalDB>(service);
            services.AddSingleton<ILocalDBLoginInfo>(service);
            services.AddSingleton<ILocalDBUserAccessService>(service);
            services.AddSingleton<ILocalDBDocumentService, LocalDBDocumentService>();
            services.AddSingleton<ICommonCoreHelper, TradeCommonCoreHelper>();
        }
    }
}
