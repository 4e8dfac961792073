namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Настройки режима синхронизации абонентов Торговая точка</summary>
	public class SynchronizationMode
	{
		/// <summary>Абонент может синхронизировать данные</summary>
		public bool Allow { get; set; }

		/// <summary>Работа с абонентами идёт через Торговая точка B2B</summary>
		public bool UseB2BForCustomers { get; set; }

		/// <summary>Работа с абонентами идёт через Торговая точка Cloud</summary>
		public bool UseCloudForCustomers { get; set; }

		/// <summary>Работа с предложениями идёт через Торговая точка B2B</summary>
		public bool UseB2BForSuggestions { get; set; }

		/// <summary>Работа с предложениями идёт через Торговая точка Cloud</summary>
		public bool UseCloudForSuggestions { get; set; }

		/// <summary>Работа с актуальными маршрутами идёт через Торговая точка B2B</summary>
		public bool UseB2BForActualRoutes { get; set; }

		/// <summary>Работа с актуальными маршрутами идёт через Торговая точка Cloud</summary>
		public bool UseCloudForActualRoutes { get; set; }
	}
}
