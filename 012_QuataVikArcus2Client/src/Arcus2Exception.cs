/*
 * Public exception base carrying a numeric Code and an internal-failure flag.
 */
namespace QuataVik.Arcus2Client;

public class Arcus2Exception : Exception
{
    public bool IsInternalException { get; set; }
    public int Code { get; set; }

    public Arcus2Exception(string message) : base(message)
    {
    }
}
