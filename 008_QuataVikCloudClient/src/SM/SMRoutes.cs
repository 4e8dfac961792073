using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Представляет подобласть API для работы с клиентами в пользователской программе</summary>
	public class SMRoutes
	{
		private readonly CloudClient client;
		/// <summary>
		/// Instances are created only inside the assembly, sharing the owning client.
		/// </summary>
		internal SMRoutes(CloudClient client)
		{
			this.client = client;
		}

		/// <summary>Получить настройки синхронизации абонентов Торговая точка</summary>
		public SynchronizationMode GetSynchronizationMode()
		{
			// The GET has no body, so null is passed as the payload.
			var s = client.CreateURLBuilder("api/SM/CustomerSynchronization");
			return client.Send<SynchronizationMode>("GET", s.ToString(), null);
		}

		/// <summary>Получить список предложений абонента Торговая точка</summary>
		/// <param name="includeAll">Признак получения включая одобренных и отклонённых абонентом Торговая точка (по умолчанию: false)</param>
		public List<CustomerSuggestion> GetCustomerSuggestions(bool includeAll = false)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/Suggestions");
			// bool.ToString gives "True" or "False", capitalised.
			s.Append("?includeAll="); s.Append(includeAll.ToString());
			return client.Send<List<CustomerSuggestion>>("GET", s.ToString(), null);
		}

		/// <summary>Изменить состояние предложения</summary>
		public void ChangeSuggestionState(int id, AppStateEnum state)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/Suggestions");
			// Builds the path ".../Suggestions/{id}/state"; the state goes in the body, not the
			// URL.
			s.Append("/"); s.Append(id.ToString()); s.Append("/state");
			client.Send<List<CustomerSuggestion>>("PATCH", s.ToString(), state);
		}

		/// <summary>Просмотр операций SMS.</summary>
		public List<SMSDataRow> GetSMSList(SMSQuery query)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/SMS");
			return client.Send<List<SMSDataRow>>("POST", s.ToString(), query);
		}

		/// <summary>Просмотр операций SMS.</summary>
		public Dictionary<Guid, List<SMSDataRow>> GetSMSListByObject(SMSObjectsQuery query)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/SMS/ListByObjects");

			// The server returns a flat list; grouping is done here on the client.
			List<SMSDataRow> response = client.Send<List<SMSDataRow>>("POST", s.ToString(), query);
			Dictionary<Guid, List<SMSDataRow>> objects = new Dictionary<Guid, List<SMSDataRow>>();

			// Rows are grouped by ObjectId in server order; each key holds at least one row, and
			// an empty response gives an empty dictionary.
			foreach(var obj in response)
			{
				// ContainsKey then indexer is two lookups per row; the first row of an object
				// creates its list.
				if (objects.ContainsKey(obj.ObjectId))
				{
					objects[obj.ObjectId].Add(obj);
				}
				else
				{
					List<SMSDataRow> row = new List<SMSDataRow>() { obj };
					objects.Add(obj.ObjectId, row);
				}

			}
			return objects;
		}
		


		/// <summary>Отправка SMS.</summary>
		public void SendSMS(SMSBatch batch)
		{
			// Checked before any URL is built, so a null batch never reaches the server.
			if (batch == null)
			{
				throw new ArgumentNullException("batch");
			}
			StringBuilder s = client.CreateURLBuilder("api/SM/SMS/Send");
			client.Send("POST", s.ToString(), batch);
		}


		/// <summary>Синхронизировать новые состояния абонентов</summary>
		public List<CustomersStateSynchronizationError> CustomersStatesSynchronization(CustomersStateSynchronizationRequest request)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerStateSynchronization");
			return client.Send<List<CustomersStateSynchronizationError>>("POST", s.ToString(), request);
		}


		/// <summary>Получить информацию о времени последней синхронизации состояний абонентов </summary>
		public List<CustomerSynchronizationInfo> GetCustomersSynchronizationInfo()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerStateSynchronization/CustomersSynchronizationInfo");
			return client.Send<List<CustomerSynchronizationInfo>>("GET", s.ToString(), null);
		}

		/// <summary>Получить параметры удалённого доступа к базе данных</summary>
		public List<DatabaseRemoteParam> GetRemoteParams()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/RemoteParams");
			return client.Send<List<DatabaseRemoteParam>>("GET", s.ToString(), null);
		}

		/// <summary>Получить коды торговых точек, уже зарегистрированных в Торговая точка B2B с мобильным приложением</summary>
		public List<int> GetSalesPointIdsRegisteredInB2BMobileApp()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/RegisteredSalesPointIds");
			return client.Send<List<int>>("GET", s.ToString(), null);
		}

		/// <summary>Получить информацию о торговых точках, зарегистрированных в Торговая точка B2B с мобильным приложением</summary>
		public List<SalesPointInfoRegisteredInB2BMobile> GetSalesPointInfoRegisteredInB2BMobileApp(int? salesPointId = null)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/SalesPointsInfoRegisteredInB2BMobileApp");

			if (salesPointId != null)
			{
				// The parameter is added only when a value is given; with null, every sales point
				// is requested.
				s.Append("?salesPointId="); s.Append(salesPointId.ToString());
			}

			return client.Send<List<SalesPointInfoRegisteredInB2BMobile>>("GET", s.ToString(), null);
		}

		/// <summary>Получить информацию о заявках на сотрудничество, поддерживаемом Торговая точка B2B с мобильным приложением</summary>
		public List<B2BMobileApplicationForCooperation> GetApplicationForCooperationInB2BMobileApp(int? salesPointId = null, MobileUserApplicationState? state = null)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/ApplicationForCooperation");

			// The first parameter present opens the query with "?", and any later one joins with
			// "&". With both set: "?salesPointId=5&state=X".
			string paramKeys = "?";

			if (salesPointId != null)
			{
				s.Append(paramKeys + "salesPointId="); s.Append(salesPointId.ToString());
				paramKeys = "&";
			}

			if (state != null)
			{
				// Nullable enum ToString writes the member name, so the server receives the name,
				// not the number.
				s.Append(paramKeys + "state="); s.Append(state.ToString());
			}

			return client.Send<List<B2BMobileApplicationForCooperation>>("GET", s.ToString(), null);
		}

		/// <summary>Проверить, зарегистрирована ли торговая точка в мобильном приложении</summary>
		/// <param name="salesPointId">Код торговой точки</param>
		public bool IsSalesPointRegisteredInB2BMobileApp(int salesPointId)
		{
			// The path already ends with "?salesPointId=", so the id is appended straight after
			// it.
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/IsSalesPointRegistered?salesPointId=");
			s.Append(salesPointId.ToString());
			return client.Send<bool>("GET", s.ToString(), null);
		}


		/// <summary>Отправить уведомления в Торговая точка B2B с мобильным приложением</summary>
		public void SendNotificationToB2BMobileApp(List<MobileNotificationAddRequest> notificationsRequest)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/SendNotification");
			client.Send("POST", s.ToString(), notificationsRequest);
		}

		/// <summary>Отправить уведомления в Торговая точка B2B с мобильным приложением по номерам телефонов</summary>
		public void SendNotificationByPhoneNumberToB2BMobileApp(List<MobileNotificationAddRequestByPhone> notificationsRequest)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/SendNotificationByPhoneNumber");
			client.Send("POST", s.ToString(), notificationsRequest);
		}

		/// <summary>Изменить состояние заявки на сотрудничество, поддерживаемом Торговая точка B2B с мобильным приложением</summary>
		public void UpdateApplicationForCooperationState(int cooperationId, MobileUserApplicationState state)
		{
			// The id travels in the query string, and the new state is sent as the POST body.
			StringBuilder s = client.CreateURLBuilder("api/SM/B2BMobileApp/UpdateApplicationForCooperationState?cooperationId=");
			s.Append(cooperationId.ToString());
			client.Send("POST", s.ToString(), state);
		}




		/// <summary>Получение состояния синхронизации абонентов</summary>
		public CustomerSyncState GetCustomersSynchronizationState()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerSynchronization/GetLastSyncState");
			return client.Send<CustomerSyncState>("GET", s.ToString(), null);
		}

		/// <summary>Обновление даты и времени последней синхронизации абонентов</summary>
		public void UpdateLastSyncDate()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerSynchronization/UpdateLastSyncDate");
			// The POST has no body; the server sets the date itself.
			client.Send("POST", s.ToString(), null);
		}

		/// <summary>Подготовка клиентских данных по абонентам к синхронизации. Результат: Список кодов абонентов, загрузка которых на сервер необходима. </summary>
		public List<int> PrepareCustomersSynchronization(List<CustomerSyncRow> TimeStamps)
		{
			// A null list is rejected here; an empty list is still sent.
			if (TimeStamps == null)
			{
				throw new ArgumentNullException("TimeStamps");
			}
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerSynchronization/PrepareSynchronization");
			return client.Send<List<int>>("POST", s.ToString(), TimeStamps);
		}

		/// <summary>Синхронизация абонентов</summary>
		public void CustomersSynchronization(List<Customer> customers, ulong? TS)
		{
			// Only the list is checked; TS may be null and is sent as a null DBTS.
			if (customers == null)
			{
				throw new ArgumentNullException("customers");
			}
			// Wraps the entities and timestamp into one request body.
			CustomersSynchronizationRequest request = new CustomersSynchronizationRequest();
			request.Entities = customers;
			request.DBTS = TS;
			StringBuilder s = client.CreateURLBuilder("api/SM/CustomerSynchronization/Synchronization");
			client.Send("POST", s.ToString(), request);
		}

		/// <summary>Дата c актуальными маршрутами на сервере</summary>
		public DateTime? GetActualRoutesLastSyncDate()
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/Route");
			// Null comes back when the server has no date to report.
			return client.Send<DateTime?>("GET", s.ToString(), null);
		}

		/// <summary>Синхронизация актуальных маршрутов</summary>
		public void ActualRoutesSynchronization(List<ActualRoute> Routes)
		{
			if (Routes == null)
			{
				throw new ArgumentNullException("Routes");
			}
			StringBuilder s = client.CreateURLBuilder("api/SM/Route");
			client.Send("POST", s.ToString(), Routes);
		}

		/// <summary>
		/// Returns the available mobile app version for the given key serial number.
		/// </summary>
		public SMMobileVersionResponse GetAvailableSMMobileVersion(string keySerialNumber)
		{
			StringBuilder s = client.CreateURLBuilder("api/SM/SMMobile/GetVersionInfo?keySerialNumber=");
			// The serial number is appended as given, with no URL encoding.
			s.Append(keySerialNumber);
			return client.Send<SMMobileVersionResponse>("GET", s.ToString(), null);
		}

	}
}
