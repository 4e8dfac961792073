namespace QuataVik.SME.Common.Enums;

///<summary>Вложения</summary>
[Flags]
public enum AttachType : byte
{
	/// <summary>
	///Ничего не прицеплено
	/// </summary>
	None = 0x0,

	/// <summary>
	///Прицеплено внешний файл
	/// </summary>
	File = 1,

	/// <summary>
	/// Прицеплена сылка файл
	/// </summary>
	Link = 2,

	/// <summary>
	///Объект СМЕ
	/// </summary>
	Doc = 4,

	/// <summary>
	///Все 
	/// </summary>
	All = 0x7,

	/// <summary>
	///Файл в облаке
	/// </summary>
	Cloud = 8
}
