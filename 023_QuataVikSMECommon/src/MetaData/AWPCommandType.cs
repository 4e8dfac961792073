namespace QuataVik.SME.Common.MetaData;

/// <summary>
/// Kind of command in the navigator.
/// </summary>
public enum AWPCommandType {
	SystemCall = 0,
	UserReport = 1,
	/// <summary>
	/// Команда для работы с деревом.
	/// </summary>
	Tree = 2,
	UserCommand = 3,
	ActionAWP = 4,
	ASWindowType = 5
}
