using System;

namespace QuataVik.SME.Client.Data;

/// <summary>
/// Describes rows returned as a SQLite file rather than inline JSON.
/// </summary>
public class SQLiteRowsInfo
{
	/// <summary>
	/// Кол-во записей
	/// </summary>
	public Int32 RowsCount{ get; set; }

	/// <summary>
	///  Идентификатор записей, необходимый для получения записей табличкой записей.
	/// </summary>
	public String FileId { get; set; }

	/// <summary>
	/// Размер записей в байтах
	/// </summary>
	public Int64 Size { get; set; }
}
