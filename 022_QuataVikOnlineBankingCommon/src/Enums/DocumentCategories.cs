namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Document category flags, one bit each from 0x1 to 0x20, so categories combine into a mask.
/// </summary>
[Flags]
public enum DocumentCategories : byte
{
    NotSet = 0,
    
    Document = 0x1,
    Application = 0x2,
    Payment = 0x4,
    AccountPayment = 0x8,
    AttachedCardPayment = 0x10,
    CancellationRequest = 0x20
}
