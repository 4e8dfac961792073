using System;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Ответ</summary>
	public class DecompressionResponse
	{
		/// <summary>Идентификатор задачи</summary>
		public Guid TaskId { get; set; }

		/// <summary>Имя файла</summary>
		public string EntryName { get; set; }

	}
}
