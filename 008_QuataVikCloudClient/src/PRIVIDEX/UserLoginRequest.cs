/*
 * Holds a short localization code, a workstation name and a process id.
 */
namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class UserLoginRequest
    {
        public short Localization { get; set; }

        public string Workstation { get; set; }

        public int ProcessId { get; set; }
    }
}
