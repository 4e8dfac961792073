using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Запись каталога "Предложения"</summary>
	public class Suggestion
	{
		/// <summary>Код записи (равен коду SalesPointId)</summary>
		[JsonProperty("id")]
		public int Id { get; set; }

		/// <summary>Свойство предложения</summary>
		[JsonProperty("property")]
		public string Property { get; set; }

		/// <summary>Значение свойства предложения</summary>
		[JsonProperty("value")]
		public string Value { get; set; }

		/// <summary>Статус предложения</summary>
		[JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
		public SuggestionStatus Status { get; set; }

		/// <summary>Состояние предложения</summary>
		[JsonProperty("state"), JsonConverter(typeof(StringEnumConverter))]
		public AppStateEnum State { get; set; }

	}
}
