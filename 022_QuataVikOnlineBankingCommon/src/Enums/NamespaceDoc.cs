namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// This namespace defines projects' common enums.
/// 
/// The primary goal of common enums is portability between projects. These values cannot be changed as it can break portability.
/// 
/// Before changing these values, please, make sure that common enum is not used in some crucial parts. If it is used, create a separate copy of the enum.
/// 
/// Values are sorted in alphanumeric order, but the explicitly provided ones should not be sorted.
/// </summary>
internal class NamespaceDoc { }
