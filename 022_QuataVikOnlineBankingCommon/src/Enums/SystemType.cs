using QuataVik.OnlineBanking.Common.Attributes;

namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary> Тип системы пользователя </summary>
    public enum SystemType : byte
    {
        /// <summary>
        /// Codes follow declaration order from NotSet 0, so WebSite is 1, WorkerService is 12 and
        /// OwnApplication is 29. Inserting a member shifts every later code and its stored mapping;
        /// add new members before All. All is 255, a single value, not a bit combination of the
        /// others.
        /// </summary>
        NotSet,

        /// <summary> Банковский интернет-сайт (DB value - 'WEB') </summary>
        WebSite,

        /// <summary> Банковский интернет-сайт в мобильном режиме (DB value - 'MOB') </summary>
        MobileSite,

        /// <summary> Служба импорта (DB value - 'IMP') </summary>
        ImportService,

        /// <summary> АС Бухгалтер (DB value - 'BUH') </summary>
        ASAccountant,

        /// <summary> Мобильное приложение (DB value - 'APP') </summary>
        [SystemType(isStaticValue: true)]
        MobileApplication,

        /// <summary> Web-интерфейс администратора (DB value - 'ADM') </summary>
        [SystemType(isStaticValue: true)]
        AdminWebSite,

        /// <summary> WebApi клиентский администратор (DB value - 'WCA') </summary>
        [SystemType(isStaticValue: true)]
        WebApiClientAdmin,

        /// <summary> WebApi клиентский (DB value - 'WCL') </summary>
        [SystemType(isStaticValue: true)]
        WebApiClient,

        /// <summary> Корпоративный интерфейс (DB value - 'CAP') </summary>
        CorporateApiClient,
        
        /// <summary> Push-Service (DB value - 'PSH') </summary>
        PushService,
        
        /// <summary> Sync-Service (DB value - 'SNC') </summary>
        SyncService,
        
        /// <summary> Worker-Service (DB value - 'WRK') </summary>
        WorkerService,

        /// <summary>
        /// The positional argument is the same isStaticValue flag that is named on the members
        /// above. It marks Web 13 and every member from here to OwnApplication 29.
        /// </summary>
        [SystemType(true)]
        Web, 

        [SystemType(true)]
        Android, 

        [SystemType(true)]
        IOS, 

        [SystemType(true)]
        JuniorApplication,
        
        [SystemType(true)]
        CreditPlatform,

        [SystemType(true)]
        ASBank,

        [SystemType(true)]
        ASEnterprise,

        [SystemType(true)]
        ASHumanResourceManagement,

        [SystemType(true)]
        ASAccountantApplication,

        [SystemType(true)]
        ASBookkeeper,

        [SystemType(true)]
        ASSalesManagement,

        [SystemType(true)]
        ASOrderApplication,

        [SystemType(true)]
        ASTrade,

        [SystemType(true)]
        ASShop,

        [SystemType(true)]
        ASMarketPlace,

        [SystemType(true)]
        ASFinMobile,

        /// <summary> Own Application </summary>
        [SystemType(true)]
        OwnApplication,

        /// <summary> Kinds the internet-bank API client sends in X-System (011 ClientBase, 025 Client) </summary>
        Desktop,
        InternetBankingMobile,
        InternetBankingMobileJs,
        InternetBankingMobileWeb,
        InternetBankingMobileReact,
        InternetBankingMobileWindows,
        InternetBankingMobileWP,
        InternetBankingMobileAndroid,
        InternetBankingMobileiOS,
        InternetBankingMobileMiniIOS,
        InternetBankingMobileMiniAndroid,
        ApiClients,
        ApiClientsHarcelenmish,

        /// <summary> Все интерфейсы </summary>
        All = 255
    }
}
