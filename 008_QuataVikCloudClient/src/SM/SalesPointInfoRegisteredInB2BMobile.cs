using Newtonsoft.Json;
using System;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Информация о торговых точках, зарегистрированных в Торговая точка B2B с мобильным приложением</summary>
	public class SalesPointInfoRegisteredInB2BMobile
	{
		/// <summary>Код торговой точки</summary>
		[JsonProperty("SalesPointId")]
		public int SalesPointId { get; set; }

		/// <summary>Дата последней авторизации в мобильном приложении</summary>
		[JsonProperty("LastLoginTime")]
		public DateTime? LastLoginTime { get; set; }
	}
}
