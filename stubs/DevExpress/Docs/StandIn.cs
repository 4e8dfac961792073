// Stand-in for DevExpress (not served): shared helper of this compile stand-in.
namespace DevExpress
{
    internal static class StandIn
    {
        /// <summary>File formats and rendering belong to the real engine, which this stand-in does not rebuild.</summary>
        internal static NotSupportedException NotSupported(string what) =>
            new NotSupportedException($"DevExpress stand-in: {what} is not available in this build.");
    }
}
