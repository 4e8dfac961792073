using Newtonsoft.Json;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Справочник конфигурации удалённого доступа к данным</summary>
	public class DatabaseRemoteParam
	{
		/// <summary>Код параметра</summary>
		public short ParamId { get; set; }

		/// <summary>Значение</summary>
		public string Value { get; set; }
	}
}
