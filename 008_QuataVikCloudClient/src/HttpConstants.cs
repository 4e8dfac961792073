namespace QuataVik.Cloud.Client
{
    /// <summary>
    /// HTTP method names passed to RESTClient.Send.
    /// </summary>
    public static class HttpConstants
    {
        public const string Get = "GET";
        public const string Post = "POST";
        public const string Delete = "DELETE";
    }
}
