using QuataVik.SME.Client;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;

namespace QuataVik.SME.Trade.UI.Services
{
    /// <summary>
    /// Сервис для работы с клиентами
    /// </summary>
    public class TradeClientService
    {
        public TradeClient Client { get; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="TradeClientService"/> с заданным сервисом входа.
        /// </summary>
        /// <param name="loginService">Сервис входа.</param>
        public TradeClientService(LoginService loginService)
        {
            // Fails fast before building a client, so no trade client is ever created while the
            // application is offline.
            Settings.ThrowExceptionIfOffline();

            // The client takes the login service address, the current application token and the
            // shared HttpClient, so it uses the session active at construction time.
            Client = new TradeClient(loginService.ServiceAddress, ApplicationServiceConfig.Token, Settings.HttpClient);
        }

    }
}
