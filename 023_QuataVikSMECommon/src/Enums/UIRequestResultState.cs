namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Timeout is 0, so an unset state reads as Timeout.
/// </summary>
public enum UIRequestResultState
{
	Timeout = 0,
	Success = 1,
	Failure = 2
}

/// <summary>
/// Zero is the message-box round-trip.
/// </summary>
public enum UIRequestType{
	MessageBoxResult = 0, // Выполняется на клиенте и результат возвращается на сервер
	Pattern = 1,
	Custom = 2
}
