namespace QuataVik.InternetBank.APIClient.Common
{
    /// <summary>
    /// The kind of application a Client is made for. Client maps it to the SystemType sent to the
    /// bank in X-System; the desktop program's kinds (Trade, Job, TariffRegulation, Financial)
    /// map to InternetBankingMobile.
    /// </summary>
    public enum ClientSystemType
    {
        JavaScript,
        Web,
        React,
        Windows,
        WP,
        Android,
        IOS,
        MiniIOS,
        MiniAndroid,
        ApiClients,
        ApiClientsHarcelenmish,
        Trade,
        Job,
        TariffRegulation,
        Financial
    }
}
