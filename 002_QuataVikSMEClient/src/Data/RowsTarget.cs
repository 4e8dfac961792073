namespace QuataVik.SME.Client.Data;

/// <summary>
/// Where a request's result rows are delivered; the underlying type is short.
/// </summary>
public enum RowsTarget : short
{
	/// <summary>
	/// конечный результат(Табличка)  формируется в json ответе
	/// </summary>
	JsonResult = 1,

	/// <summary>
	/// конечный результат (Табличка) формируется в виде sqlite файла
	/// </summary>
	SQLIte = 2,
}
