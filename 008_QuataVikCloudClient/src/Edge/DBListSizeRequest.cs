using System.Collections.Generic;

namespace QuataVik.Cloud.Client.Edge
{
	/// <summary>Запрос на получение размеров баз данных</summary>
	public class DBListSizeRequest
	{
		/// <summary>Cписок баз данных</summary>
		public List<DBSizeRequest> DBList {get; set;}
	}
}
