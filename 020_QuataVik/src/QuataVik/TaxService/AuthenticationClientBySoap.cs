using QuataVik.TaxService.Models.Authentication;
using ServiceReference1;

namespace QuataVik.TaxService
{
	/// <summary>
	/// Signs in through the SOAP login service (loginWeb) and keeps the token it answers with.
	/// </summary>
	internal class AuthenticationClientBySoap : IDisposable
	{
		private readonly LoginServicePortTypeClient client = new LoginServicePortTypeClient();

		public string AuthToken { get; }

		public AuthenticationClientBySoap(string tin, string login, string password, bool connectToTestServer = false, bool isEmarkRequest = false)
		{
			var response = client.loginWeb(new LoginWebRequest { Tin = tin, Login = login, Password = password });
			AuthToken = response.AuthToken?.Value;
		}

		public void Dispose()
		{
			((IDisposable)client).Dispose();
		}
	}
}
