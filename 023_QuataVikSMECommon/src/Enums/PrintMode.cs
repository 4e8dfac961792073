namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Implicit values from 0, in the order listed.
/// </summary>
public enum PrintMode
	{
		///<summary> Диалог выбора принтера</summary>
		Print,
		///<summary> На принтер по умолчанию без диалога</summary>
		PrintDirect,
		///<summary>Предпросмотр на экране</summary>
		PrintPreview,
		///<summary>В Excel</summary>
		ExportToExcel,
		///<summary>В Word</summary>
		ExportToWord,
		///<summary>В Pdf</summary>
		ExportToPdf,
		///<summary>По шаблону XML (PRNX)</summary>
		XML,
		///<summary>Сохранить в файл</summary>
		Save
	}
