namespace QuataVik.b2b.Entity;

/// <summary>
/// HTTP method names that the routes hand to <see cref="QuataVik.b2b.V2.B2BClient.Send"/>.
/// </summary>
public static class Method
{
    public const string GET = "GET";
    public const string POST = "POST";
}
