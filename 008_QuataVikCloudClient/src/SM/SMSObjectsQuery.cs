using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Запрос групповой загрузки истории отправленных SMS</summary>
	public class SMSObjectsQuery 
	{

		/// <summary>Список объектов, для которых необходимо загрузить историю</summary>
		public List<Guid> Objects { get; set; }
	}
}
