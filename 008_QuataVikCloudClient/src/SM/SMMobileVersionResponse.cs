using Newtonsoft.Json;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Ответ с информацией о доступной версии мобильного приложения Торговая точка B2B</summary>
	public class SMMobileVersionResponse
	{
		/// <summary>Номер версии</summary>
		public string VersionNumber { get; set; }

		/// <summary>Адрес последней версии apk-файла</summary>
		public string ApkUrl { get; set; }
	}
}
