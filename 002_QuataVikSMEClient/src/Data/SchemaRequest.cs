using System;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Client.Data
{
	/// <summary>
	/// Options sent with a schema or data request; null values leave the choice to client defaults.
	/// </summary>
	public class SchemaRequest
	{
		/// <summary>
		/// Время ожидания сервера.
		/// Если не указыватается , то используется значение по умолсанию клиента.
		/// </summary>
		public Int32? QueryTimeOut { get; set; }

		/// <summary>
		/// Ограничение на возвращающее кол-во записей с сервера.
		/// Если не указыватается , то используется значение по умолсанию клиента.
		/// </summary>
		public Int32? MaxRowCount { get; set; }

		/// <summary>
		///  При true,то ответ содержит информацию о прогрессе выполнения.
		/// </summary>
		public Boolean ShowProgress { get; set; } = false;

		/// <summary>
		/// указывате нужно ли возвращать информацию о столбцах
		/// если этого не требовать , то на них не будет доступа 
		/// только к их значениям
		/// </summary>
		public Boolean ShowColumns { get; set; }

		/// <summary>
		/// указывает , в какое место будут возвращаться записи(строки таблички)
		/// Если не указана, то используется значение по умолчанию на клиценте
		/// </summary>
		public RowsTarget? RowsTarget { get; set; }
	}
}
