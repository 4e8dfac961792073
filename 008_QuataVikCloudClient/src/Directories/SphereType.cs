namespace QuataVik.Cloud.Client.Directories
{
    /// <summary>
    /// Sphere a united product search is made for; sent as the "sphere" query value.
    /// </summary>
    public enum SphereType
    {
        Bank,
        LocalSearchRequest
    }
}
