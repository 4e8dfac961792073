using System.Net.Http;
using System.Threading;

namespace QuataVik.TaxService
{
	/// <summary>
	/// Signs in to the e-invoicing server with the TIN, login and password, and keeps the token the
	/// server hands back as its payload.
	/// </summary>
	internal class AuthenticationClient : ApiClient, IDisposable
	{
		public string AuthToken { get; }

		public AuthenticationClient(string tin, string login, string password, bool connectToTestServer = false) : base(null, connectToTestServer)
		{
			var url = CreateURLBuilder("/api/auth/login");
			AuthToken = AsyncHelper.RunSync(() => ExecuteAsync<string>(HttpMethod.Post, url.ToString(), CancellationToken.None, new { tin, login, password }));
		}

		public void Dispose()
		{
			httpClient.Dispose();
		}
	}
}
