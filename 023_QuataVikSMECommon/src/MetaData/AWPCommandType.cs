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
	/// <summary>
	/// The kind the navigator runs (choice, context menu, favourites): the kind its nodes carry.
	/// </summary>
	ActionAWP = SystemCall,
	/// <summary>
	/// The kind a navigator node dropped on the ribbon must carry to become a favourite.
	/// </summary>
	ASWindowType = SystemCall
}
