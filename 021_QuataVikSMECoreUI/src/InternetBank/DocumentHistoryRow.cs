/*
 * One entry in a document's operation history. Operation and system types are held both as short
 * codes and as display strings; the other fields record when it happened, who acted, and the host,
 * location, device and client version used.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class DocumentHistoryRow
    {
        public Guid Id { get; set; }
        public DateTime OperationDate { get; set; }
        public short OperationType { get; set; }
        public string DisplayOperationType { get; set; }
        public string UserName { get; set; }
        public short SystemType { get; set; }
        public string DisplaySystemType { get; set; }
        public string HostAddress { get; set; }
        public string Location { get; set; }
        public string DeviceModel { get; set; }
        public string DevicePlatform { get; set; }
        public string ClientVersion { get; set; }
    }
}
