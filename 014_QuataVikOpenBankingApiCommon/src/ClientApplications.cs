/*
 * Client application registration and the verify step: a client id and secret go in, and the reply
 * returns the application's name, system type and URL host, without its id.
 */
namespace QuataVik.OpenBanking.Api.Common;

public class ClientApplication
{
    public required string Id { get; set; }
    public required string Name { get; set; }
    public string ReturnUrlHost { get; set; }
    public required SystemType System { get; set; }
}

public class VerifyClientParams
{
    public required string ClientId { get; set; }
    public required string Secret { get; set; }
}

public class VerifyClientResponse
{
	public required string ClientApplicationName { get; set; }
	public required SystemType ClientApplicationSystemType { get; set; }
    public string ClientApplicationUrlHost { get; set; }
}
