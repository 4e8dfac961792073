using System.Net.Http;
using QuataVik.SME.Trade.AddIn.Client.Models;
using System;
using QuataVik.SME.Trade.AddIn.Client;
using QuataVik.SME.Core.AddIn;
using System.Linq;
using static QuataVik.SME.Trade.AddIn.Enums;

namespace QuataVik.SME.Trade.AddIn
{
	/// <summary>
	/// FormulaEngine
	/// </summary>
	public class FormulaEngineRoutes
	{
		/// <summary>
		/// Every call in this class goes through this one client, which builds the URLs and
		/// performs the HTTP requests. It is set once in the constructor and never replaced.
		/// </summary>
		private readonly TradeAddInClient client;

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create the routes. Such
		/// code supplies the client that all calls share.
		/// </summary>
		internal FormulaEngineRoutes(TradeAddInClient client)
		{
			// The client is stored as passed, with no null check. A null client surfaces only at
			// the first call, as NullReferenceException.
			this.client = client;
		}

		/// <summary>
		/// Очистка кэша
		/// </summary>
		public void Clear()
		{
			// The route takes no parameters, and the call goes out as a GET.
			var builder = client.CreateURLBuilder("/api/FormulaEngine/Clear");
			// The bool result of Execute is discarded. Callers learn nothing about the outcome
			// beyond any exception Execute throws.
			client.Execute<bool>(HttpMethod.Get, builder.ToString());
		}
			
		/// <summary>
		/// Наименование компании
		/// </summary>
		public string TGetCompanyName()
		{
			// The company getters take no arguments. Each sends a bare GET to its own route and
			// returns the string as deserialized.
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyName");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Юридический адрес компании 
		/// </summary>
		public string TGetCompanyAddress()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyAddress");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Фактический адрес компании
		/// </summary>
		public string TGetCompanyBussAddress()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyBussAddress");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Свидетельство о государственной регистрации 
		/// </summary>
		public string TGetCompanyStateRegN()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyStateRegN");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Код компании в государственном реестре 
		/// </summary>
		public string TGetCompanyTIN()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyTIN");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// ФИО руководителя 
		/// </summary>
		public string TGetCompanyManagerName()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyManagerName");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Должность руководителя 
		/// </summary>
		public string TGetCompanyManagerPost()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyManagerPost");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// ФИО бухгалтера организации 
		/// </summary>
		public string TGetCompanyGenAccName()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyGenAccName");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Должность бухгалтера 
		/// </summary>
		public string TGetCompanyGenAccPost()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyGenAccPost");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}
		/// <summary>
		/// Телефон / факс компании 
		/// </summary>
		public string TGetCompanyPhone()
		{
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetCompanyPhone");
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
		}

		/// <summary>
		/// Наименование контрагента. Если партнёр определяеться кодом справочника «Партнёры»
		/// </summary>
		/// <param name="partnerCode">Код контрагента</param>
		/// <param name="isFullName">Признак полного наименования</param>
		public string TGetPartNameByCode(string partnerCode, bool isFullName =false)
		{
			// Single-value lookups pass their arguments in the query string and use GET. The
			// list-based filters further down send a model in a POST body instead.
			var urlQuery = new UrlQuery();
			urlQuery.Add("partnerCode", partnerCode);
			// isFullName defaults to false and is added to the query on every call. The query
			// always says which form of the name is wanted.
			urlQuery.Add("isFullName", isFullName);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetPartNameByCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код контрагента по ИНН
		/// </summary>
		/// <param name="taxCode">ИНН контрагента</param>
		public string TGetPartCodeByTaxCode(string taxCode)
		{
			var urlQuery = new UrlQuery();
			// The tax code is the only query value.
			urlQuery.Add("taxCode", taxCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetPartCodeByTaxCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код контрагента физического лица по серии и номеру паспорта
		/// </summary>
		/// <param name="passport">Серия и номер паспорта</param>
		public string TGetPartCodeByPassport(string passport)
		{
			var urlQuery = new UrlQuery();
			// The passport text is sent as given, with no splitting or trimming.
			urlQuery.Add("passport", passport);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetPartCodeByPassport", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Наименование номенклатуры по коду
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		/// <param name="isFullName">Признак полного наименования</param>
		public string TGetMTNameByCode(string mtCode, bool isFullName =false)
		{
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtCode", mtCode);
			// As with partner names, isFullName is always sent, false by default.
			urlQuery.Add("isFullName", isFullName);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTNameByCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код материала по имени
		/// </summary>
		/// <param name="mtName">Наименование материала</param>
		/// <param name="isFullName">Признак полного наименования</param>
		public string TGetMTCodeByName(string mtName, bool isFullName =false)
		{
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtName", mtName);
			// The material name goes as a query value, and isFullName is sent alongside it on
			// every call.
			urlQuery.Add("isFullName", isFullName);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTCodeByName", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// ОКП материала по коду справочника «Номенклатура»
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		public string TGetMTCPACodeByMTCode(string mtCode)
		{
			var urlQuery = new UrlQuery();
			// mtCode is the only query value.
			urlQuery.Add("mtCode", mtCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTCPACodeByMTCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}

		/// <summary>
		/// Описание материала по коду
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		public string TGetMTDescriptionByMTCode(string mtCode)
		{
			var urlQuery = new UrlQuery();
			// mtCode is the only query value.
			urlQuery.Add("mtCode", mtCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTDescriptionByMTCode", urlQuery);

			return client.Execute<string>(HttpMethod.Get, builder.ToString());

		}
			
		/// <summary>
		/// Единица измерения (основная) материала по штриху
		/// </summary>
		/// <param name="barCode">Штрих код материала</param>
		public string TGetMTUnitCodeByMTBarCode(string barCode)
		{
			var urlQuery = new UrlQuery();
			// The barcode is the only query value.
			urlQuery.Add("barCode", barCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTUnitCodeByMTBarCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код материала по внешней коду
		/// </summary>
		/// <param name="externalCode">Внешний код материала</param>
		public string TGetMTCodeByMTExternalCode(string externalCode)
		{
			var urlQuery = new UrlQuery();
			// The external code is the only query value.
			urlQuery.Add("externalCode", externalCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTCodeByMTExternalCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код группы по коду материала
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		public string TGetMTGroupCodeByMTCode(string mtCode)
		{
			var urlQuery = new UrlQuery();
			// Same query key mtCode as the group-name lookup below. Only the route differs.
			urlQuery.Add("mtCode", mtCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTGroupCodeByMTCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Наименование группы по коду материала
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		public string TGetMTGroupNameByMTCode(string mtCode)
		{
			var urlQuery = new UrlQuery();
			// Same query as TGetMTGroupCodeByMTCode; the route alone selects the name.
			urlQuery.Add("mtCode", mtCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTGroupNameByMTCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Коэффициент для единицы измерения материала по коду материала и единице измерения. Доступен по всем операциям
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		/// <param name="unit">Единица измерения (если не указана, то основная единица измерения)</param>
		public decimal TGetMTCoeffByMTCodeAndUnit(string mtCode, string unit ="")
		{
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtCode", mtCode);
			// unit defaults to "" and is added anyway, so the query always carries a unit key,
			// possibly empty.
			urlQuery.Add("unit", unit);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTCoeffByMTCodeAndUnit", urlQuery);
			
			// The response is read as decimal, unlike the string lookups around it. A change in
			// the server's return type breaks deserialization here, not at the call site.
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код ед. измерения по имени
		/// </summary>
		/// <param name="unitName">Наименвание единицы измерения</param>
		public string TGetQntUnitCodeByName(string unitName)
		{
			var urlQuery = new UrlQuery();
			// The unit name goes into the query as given.
			urlQuery.Add("unitName", unitName);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetQntUnitCodeByName", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Код договора по умолчанию у контрагента
		/// </summary>
		public string TGetDefContractCodeByPartCode(string partCode)
		{
			var urlQuery = new UrlQuery();
			// The query key is partCode here, while TGetPartNameByCode uses partnerCode. Each key
			// must match its own route.
			urlQuery.Add("partCode", partCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetDefContractCodeByPartCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
		// Остатки
			
		/// <summary>
		/// Сумма остатка на дату по материалам, скл и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTRemSum(SummaTypes summaType,string materials = "", DateTime? remDate = null,string storages = "")
		{
			// Every comma list here becomes a list through Split(','), which neither trims nor
			// drops empty entries. "A1,B2" gives ["A1","B2"], "A1, B2" gives ["A1"," B2"] with the
			// leading space kept, and "A1,,B2" or "A1," yields an empty entry. The default ""
			// gives a one-element list [""], not an empty list. Only a null argument leaves the
			// property null.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTRemSum");
			

			// The model goes as the POST body. Every list filter reaches the server in the body
			// rather than in the URL.
			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма остатка на дату по группе, скл и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через зяпятую</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupRemSum(SummaTypes summaType,string mtGroups, DateTime? remDate = null,string storages = "")
		{
			// SummaType is always sent. The enum has no null state, so the caller must pick a sum
			// type.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroup = mtGroups 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			// The route carries no query values. Everything the server filters on is in the body.
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupRemSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма остатка в розничных ценах на дату по материалам и складу
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTRemRetailSum(string materials = "", DateTime? remDate = null,string storages = "")
		{
			// No SummaType is set, so the model carries the enum's default value for it. The route
			// itself names the retail sum.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTRemRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма остатка в розничных ценах на дату по группе и складу
		/// </summary>
		/// <param name="group">Код группы</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupRemRetailSum(string group = "", DateTime? remDate = null,string storages = "")
		{
			// group goes into MTGroup unsplit, and its default "" is sent as an empty string.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = group 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupRemRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество остатка по материалам на дату и складу
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTRemCount(string materials = "", DateTime? remDate = null,string storages = "")
		{
			// The count variant sends the same list fields as TMTRemRetailSum, without a
			// SummaType.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTRemCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество остатка по группе на дату и складу
		/// </summary>
		/// <param name="group">Коды групп через запятую</param>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupRemCount(string group = "", DateTime? remDate = null,string storages = "")
		{
			// group is copied into MTGroup as one string, even when it holds several
			// comma-separated codes.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = group 
					,RemDate = remDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupRemCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
		// Оборот
			
		/// <summary>
		/// Сумма оборота по приходу по материалам, дате, складу и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnInSum(SummaTypes summaType,string materials, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// materials has no default here, unlike in TMTRemSum, so it must be passed explicitly;
			// null leaves Materials null. StartDate and EndDate are each sent as null when not
			// given.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnInSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по приходу по группе дату, складу и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroup">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnInSum(SummaTypes summaType,string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// mtGroup is a single string in MTGroup, not split.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnInSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по приходу по материалам, дате, складу в розничных ценах
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnInRetailSum(string materials, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// No SummaType is set. materials is required positionally, though null still passes
			// through the null-conditional operator.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnInRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по приходу по группе дату, складу в розничных ценах
		/// </summary>
		/// <param name="mtGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnInRetailSum(string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// MTGroup holds mtGroup as given.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnInRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по приходу по материалам, дате и складу
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnInCount(string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// All filter arguments are optional. Calling with none still sends Materials and
			// Storages as [""] each, because of the "" defaults.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnInCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по приходу по группе, дате и складу
		/// </summary>
		/// <param name="mtGroup">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnInCount(string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// mtGroup is copied unsplit into MTGroup.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnInCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по расходу по материалам, дате, складу и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnOutSum(SummaTypes summaType,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// materials defaults to "" here, while TMTTurnInSum requires it. Both end up as [""]
			// when an empty string is passed.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnOutSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по расходу по группе дату, складу и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroup">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnOutSum(SummaTypes summaType,string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// mtGroup goes unsplit into MTGroup.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnOutSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по расходу по материалам, дате, складу в розничных ценах
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnOutRetailSum(string materials, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// materials is required positionally and split on commas.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnOutRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по расходу по группе дату, складу в розничных ценах
		/// </summary>
		/// <param name="mtGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnOutRetailSum(string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// MTGroup holds mtGroup as one string.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnOutRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по расходу по материалам, дате и складу
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTTurnOutCount(string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// Same list handling as TMTTurnInCount; only the route differs.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTTurnOutCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по расходу по группе, дате и складу
		/// </summary>
		/// <param name="mtGroup">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		public decimal TMTGroupTurnOutCount(string mtGroup, DateTime? startDate = null,DateTime? endDate = null,string storages = "")
		{
			// mtGroup is copied unsplit into MTGroup.
			var generalModel = 
				new GeneralModel
				{
					MTGroup = mtGroup 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupTurnOutCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по перемещению по складам по материалам, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="storageIn">Код склада-получателя</param>
		/// <param name="storageOut">Код склада-отправителя</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		public decimal TMTMoveSum(SummaTypes summaType,string storageIn,string storageOut,string materials = "", DateTime? startDate = null,DateTime? endDate = null)
		{
			// storageIn and storageOut come before materials in the signature, not in the order of
			// the doc comment. Positional callers must pass the receiving storage first. Both
			// storage codes are sent as plain strings, not split.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,StorageIn = storageIn 
					,StorageOut = storageOut 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTMoveSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по перемещению по складам по группе, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="storageIn">Код склада-получателя</param>
		/// <param name="storageOut">Код склада-отправителя</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		public decimal TMTGroupMoveSum(SummaTypes summaType,string mtGroups,string storageIn,string storageOut, DateTime? startDate = null,DateTime? endDate = null)
		{
			// This method fills MTGroups, the list property, and not MTGroup. "G1,G2" is sent as
			// ["G1","G2"], and the default-free mtGroups may be null, which leaves MTGroups null.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,StorageIn = storageIn 
					,StorageOut = storageOut 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupMoveSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по перемещению по складам по материалам и дате
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="storageIn">Код склада-получателя</param>
		/// <param name="storageOut">Код склада-отправителя</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		public decimal TMTMoveCount(string storageIn,string storageOut,string materials = "", DateTime? startDate = null,DateTime? endDate = null)
		{
			// As in TMTMoveSum, the storage codes are required positional arguments placed ahead
			// of the optional materials list. They go into StorageIn and StorageOut unsplit.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,StorageIn = storageIn 
					,StorageOut = storageOut 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTMoveCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по перемещению по складам по группе и дате
		/// </summary>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="storageIn">Код склада-получателя</param>
		/// <param name="storageOut">Код склада-отправителя</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		public decimal TMTGroupMoveCount(string mtGroups,string storageIn,string storageOut, DateTime? startDate = null,DateTime? endDate = null)
		{
			// mtGroups goes through the null-conditional Split here, so null is accepted and
			// leaves MTGroups null.
			var generalModel = 
				new GeneralModel
				{
					MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,StorageIn = storageIn 
					,StorageOut = storageOut 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupMoveCount");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по продажам по материалам и дате
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTSaleQty(string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// With all defaults, Materials, Storages, Partners and OpTypes are each sent as [""].
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleQty");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по продажам по описанию для текущей строки накладной
		/// </summary>
		/// <param name="description">Фильтр по описанию для текущей строки накладной</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTSaleQtyByDescr(string description,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// Description is sent unsplit even when it contains commas, so "a,b" stays one filter
			// value.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					,Description = description 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleQtyByDescr");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Количество оборота по продажам по группе и дате
		/// </summary>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTGroupSaleQty(string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// Partners and OpTypes are split like the other lists; mtGroups is handled separately.
			var generalModel = 
				new GeneralModel
				{
					MTGroups = mtGroups.Split(',').ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupSaleQty");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по цене себестоимости, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTSaleCostSum(SummaTypes summaType,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// With the defaults, every list filter goes as [""], and the dates go as null.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleCostSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по цене себестоимости, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTGroupSaleCostSum(SummaTypes summaType,string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroups = mtGroups.Split(',').ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupSaleCostSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по материалам, дате в розничных ценах
		/// </summary>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTRetailSum(string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// No SummaType is set; the route names the retail sum.
			var generalModel = 
				new GeneralModel
				{
					Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по группе, дате в розничных ценах
		/// </summary>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTGroupRetailSum(string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// mtGroups passes through the null-conditional Split, so null leaves MTGroups null.
			var generalModel = 
				new GeneralModel
				{
					MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupRetailSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по последней продаже по типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="opTypes">Типы операций через запятую</param>
		public decimal TLastSaleSum(SummaTypes summaType,string partners = "",string opTypes = "")
		{
			// Only SummaType, Partners and OpTypes are set. No dates or material filters are sent,
			// so the model carries whatever defaults GeneralModel gives those properties.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TLastSaleSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по материалам, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		/// <param name="discount">Персентная скидка</param>
		public decimal TMTSaleSum(SummaTypes summaType,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "",string discount = "0")
		{
			// discount is a string, and its default "0" is sent as the text "0", not as a number.
			// Any parsing of the value happens outside this class.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					,Discount = discount 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по описанию для текущей строки накладной
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="description">Фильтр по описанию для текущей строки накладной</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		/// <param name="discount">Персентная скидка</param>
		public decimal TMTSaleSumByDescr(SummaTypes summaType,string description,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "",string discount = "0")
		{
			// description and discount are both copied as plain strings. Only the materials,
			// storages, partners and opTypes lists are split on commas.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					,Discount = discount 
					,Description = description 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleSumByDescr");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по группе, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		/// <param name="discount">Персентная скидка</param>
		public decimal TMTGroupSaleSum(SummaTypes summaType,string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "",string discount = "0")
		{
			// mtGroups is split with the null-conditional operator, and discount is sent as text.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					,Discount = discount 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupSaleSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма оборота по продажам по группе и дате
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		/// <param name="discount">Персентная скидка</param>
		public decimal TPrGroupSaleSum(SummaTypes summaType,string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string materials = "",string opTypes = "",string discount = "0")
		{
			// Unlike TMTGroupSaleSum, the sixth parameter is materials, not partners, while the
			// positions around it match. A positional call written for one method lands in a
			// different filter on the other. No Partners list is sent.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Materials = materials?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					,Discount = discount 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TPrGroupSaleSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма скидки по продажам по материалам, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="materials">Коды материалов через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTSaleDiscountSum(SummaTypes summaType,string materials = "", DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// No Discount is set, so it keeps GeneralModel's default.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,Materials = materials?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTSaleDiscountSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Сумма скидки по продажам по группе, дате и типу суммы
		/// </summary>
		/// <param name="summaType">Тип суммы</param>
		/// <param name="mtGroups">Коды групп через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="storages">Коды складов через запятую</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		/// <param name="opTypes">Коды типов операций через запятую</param>
		public decimal TMTGroupSaleDiscountSum(SummaTypes summaType,string mtGroups, DateTime? startDate = null,DateTime? endDate = null,string storages = "",string partners = "",string opTypes = "")
		{
			// mtGroups null-tolerant here; Discount is not set.
			var generalModel = 
				new GeneralModel
				{
					SummaType = summaType
					,MTGroups = mtGroups?.Split(',').ToList().ToList() 
					,StartDate = startDate 
					,EndDate = endDate 
					,Storages = storages?.Split(',').ToList().ToList() 
					,Partners = partners?.Split(',').ToList().ToList() 
					,OpTypes = opTypes?.Split(',').ToList().ToList() 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTGroupSaleDiscountSum");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), generalModel);
					
		}
			
		/// <summary>
		/// Цена из ТМЦ по коду материала, типу цены и единице измерения
		/// </summary>
		/// <param name="material">Код материала</param>
		/// <param name="priceType">Код типа цены</param>
		/// <param name="unit">Единица измерения (если не указана, то основная единица измерения)</param>
		/// <param name="date">Дата (если не указана, то текущая дата)</param>
		public decimal TMTPriceByPriceType(string material,string priceType,string unit ="", DateTime? date = null)
		{
			var urlQuery = new UrlQuery();
			// material and priceType are required and come first. unit defaults to "", which is
			// still added to the query as an empty value.
			urlQuery.Add("material", material);
			urlQuery.Add("priceType", priceType);
			urlQuery.Add("unit", unit);
			// date is a nullable DateTime added as a query value. With no date given, null is what
			// reaches UrlQuery; how it is written into the URL depends on UrlQuery.
			urlQuery.Add("date", date);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TMTPriceByPriceType", urlQuery);
			
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
		/// <summary>
		/// Код материала по штрих-коду
		/// </summary>
		/// <param name="barCode">Штрих-код</param>
		public string TGetMTCodeByBarCode(string barCode)
		{
			var urlQuery = new UrlQuery();
			// Same barcode key as TGetMTUnitCodeByMTBarCode, but a different route and result.
			urlQuery.Add("barCode", barCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTCodeByBarCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Внешний код материала по коду материала
		/// </summary>
		/// <param name="code">Код материала</param>
		public string TGetMTExternalCodeByMTCode(string code)
		{
			var urlQuery = new UrlQuery();
			// The query key is code, not mtCode as in the other material lookups.
			urlQuery.Add("code", code);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTExternalCodeByMTCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Единица измерения (альтернативная) материала по коду материала
		/// </summary>
		/// <param name="isAltUnit"><c>true</c> - альтернативная, <c>false</c> - основная</param>
		/// <param name="mtCode">Код материала</param>
		public string TGetMTUnitByCode(string mtCode, bool isAltUnit =false)
		{
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtCode", mtCode);
			// isAltUnit is a bool added to the query with default false. The call always states
			// which unit is wanted.
			urlQuery.Add("isAltUnit", isAltUnit);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTUnitByCode", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Штрих код по коду материала и единице измерения
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		/// <param name="unit">ЕИ (Код)</param>
		public string TGetMTBarCodeByCodeAndUnit(string mtCode, string unit ="")
		{
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtCode", mtCode);
			// unit defaults to "" and is always added to the query.
			urlQuery.Add("unit", unit);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTBarCodeByCodeAndUnit", urlQuery);
			
			return client.Execute<string>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Скидка в % по коду материала
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		public decimal TGetMTDiscountByCode(string mtCode)
		{
			var urlQuery = new UrlQuery();
			// mtCode is the only query value.
			urlQuery.Add("mtCode", mtCode);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTDiscountByCode", urlQuery);
			
			// The discount comes back as decimal, not as a string like the other code-based
			// lookups.
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Дата последней инвентаризации по материалу по складу
		/// </summary>
		/// <param name="mtCode">Код материала</param>
		/// <param name="storage">Код склада (если отсутствует, то любой склад)</param>
		public DateTime? TGetMTLastStockTakingDate(string mtCode, string storage ="")
		{
			// storage defaults to "" and is still added to the query, so the parameter is always
			// present in the URL.
			var urlQuery = new UrlQuery();
			urlQuery.Add("mtCode", mtCode);
			urlQuery.Add("storage", storage);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TGetMTLastStockTakingDate", urlQuery);
			
			// The result is a nullable DateTime, so callers must handle a null result as well as a
			// date.
			return client.Execute<DateTime?>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Остаток по кассе (в валюте расчетов) на дату
		/// </summary>
		/// <param name="cash">Касса (если не задано, то общий остаток на дату)</param>
		/// <param name="cur">Валюта расчетов (если пусто, то основная)</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		public decimal TRemCash(DateTime? remDate = null,string cash ="",string cur ="")
		{
			// Filters for the cash balance travel in the query string, not in a body. The order of
			// Add calls differs from the parameter order, which matters only if the query text is
			// compared literally.
			var urlQuery = new UrlQuery();
			urlQuery.Add("remDate", remDate);
			urlQuery.Add("cash", cash);
			urlQuery.Add("cur", cur);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TRemCash", urlQuery);
			
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Остаток по кассе по валюте (в валюте расчетов) на дату
		/// </summary>
		/// <param name="cur">Валюта расчетов</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="cash">Касса (если не задано, то общий остаток по валюте на дату)</param>
		public decimal TCurRemCash(string cur,DateTime? remDate = null,string cash ="")
		{
			// Same query keys as TRemCash; the currency code is required here and optional there.
			var urlQuery = new UrlQuery();
			urlQuery.Add("remDate", remDate);
			urlQuery.Add("cash", cash);
			urlQuery.Add("cur", cur);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurRemCash", urlQuery);
			
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Поступления по кассе (в валюте расчетов)
		/// </summary>
		/// <param name="cash">Касса (если не задано, то общий приход по всем кассам)</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opTypes">Коды типов операций (списком через запятую, если не задано, то по всем)</param>
		/// <param name="partners">Коды контрагентов (списком через запятую, если не задано, то по всем)</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnCashIn(DateTime? startDate = null,DateTime? endDate = null,string cash ="",string prGroup ="",string partners ="",string cur ="",string opTypes ="")
		{
			// Cash and PrGroup are single codes sent as strings. Only partners becomes a list, and
			// "" still yields [""].
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cash = cash 
					,Cur = cur 
					,OpTypes = opTypes 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnCashIn");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Расходы по кассе (в валюте расчетов)
		/// </summary>
		/// <param name="cash">Касса (если не задано, то общий уход по всем кассам)</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opTypes">Коды типов операций (списком через запятую, если не задано, то по всем)</param>
		/// <param name="partners">Коды контрагентов (списком через запятую, если не задано, то по всем)</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnCashOut(DateTime? startDate = null,DateTime? endDate = null,string cash ="",string prGroup ="",string partners ="",string cur ="",string opTypes ="")
		{
			// Same model shape as TTurnCashIn; only the route differs.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cash = cash 
					,Cur = cur 
					,OpTypes = opTypes 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnCashOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Поступления по кассе по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="cash">Касса</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		public decimal TCurTurnCashin(string cur,DateTime? startDate = null,DateTime? endDate = null,string cash ="",string prGroup ="",string partners ="")
		{
			// This variant sets no OpTypes, so the model keeps whatever default CashModel gives
			// that property. The route is spelled TCurTurnCashin, and renaming the method does not
			// change the URL.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cash = cash 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnCashin");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Расходы по кассе по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="cash">Понятие денег (Код)</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		public decimal TCurTurnCashOut(string cur,DateTime? startDate = null,DateTime? endDate = null,string cash ="",string prGroup ="",string partners ="")
		{
			// Same model as TCurTurnCashin, with no OpTypes; only the route differs.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cash = cash 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnCashOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Остаток по банку (в валюте расчетов) на дату
		/// </summary>
		/// <param name="bank">Коды банков (если не задано, то общий остаток на дату)</param>
		/// <param name="cur">Валюта расчетов (если пусто, то основная)</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		public decimal TRemBank(DateTime? remDate = null,string bank ="",string cur ="")
		{
			// Same query shape as TRemCash, with the key "bank" in place of "cash". The route name
			// decides which ledger is read.
			var urlQuery = new UrlQuery();
			urlQuery.Add("remDate", remDate);
			urlQuery.Add("bank", bank);
			urlQuery.Add("cur", cur);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TRemBank", urlQuery);
			
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Остаток по банку по валюте (в валюте расчетов) на дату
		/// </summary>
		/// <param name="cur">Валюта расчетов</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="bank">Код банка (если не задано, то общий остаток по валюте на дату)</param>
		public decimal TCurRemBank(string cur,DateTime? remDate = null,string bank ="")
		{
			// cur is the first, required argument here. The query keys match TRemBank.
			var urlQuery = new UrlQuery();
			urlQuery.Add("remDate", remDate);
			urlQuery.Add("bank", bank);
			urlQuery.Add("cur", cur);
			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurRemBank", urlQuery);
			
			return client.Execute<decimal>(HttpMethod.Get, builder.ToString());
					
		}
			
		/// <summary>
		/// Поступления по банку (в валюте расчетов)
		/// </summary>
		/// <param name="bank">Код банка (если не задано, то общий приход по всем банкам)</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opTypes">Коды типов операций (списком через запятую, если не задано, то по всем)</param>
		/// <param name="partners">Коды контрагентов (списком через запятую, если не задано, то по всем)</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnBankIn(DateTime? startDate = null,DateTime? endDate = null,string bank ="",string prGroup ="",string partners ="",string cur ="",string opTypes ="")
		{
			// Bank is set instead of Cash, and OpTypes again goes as a raw string, unsplit. Only
			// Partners is turned into a list.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Bank = bank 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					,OpTypes = opTypes 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnBankIn");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Расходы по банку (в валюте расчетов)
		/// </summary>
		/// <param name="bank">Код банка (если не задано, то общий уход по всем банкам)</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opTypes">Коды типов операций (списком через запятую, если не задано, то по всем)</param>
		/// <param name="partners">Коды контрагентов (списком через запятую, если не задано, то по всем)</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnBankOut(DateTime? startDate = null,DateTime? endDate = null,string bank ="",string prGroup ="",string partners ="",string cur ="",string opTypes ="")
		{
			// Same fields as TTurnBankIn; only the route differs.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Bank = bank 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					,OpTypes = opTypes 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnBankOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Поступления по банку по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="bank">Код банка</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		public decimal TCurTurnBankIn(string cur,DateTime? startDate = null,DateTime? endDate = null,string bank ="",string prGroup ="",string partners ="")
		{
			// No OpTypes is set, so the model keeps CashModel's default for that property. Only
			// Partners is split.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Bank = bank 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnBankIn");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Расходы по банку по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="bank">Код банка</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="partners">Коды контрагентов через запятую</param>
		public decimal TCurTurnBankOut(string cur,DateTime? startDate = null,DateTime? endDate = null,string bank ="",string prGroup ="",string partners ="")
		{
			// Same fields as TCurTurnBankIn, with no OpTypes.
			var cashModel = 
				new CashModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Bank = bank 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnBankOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), cashModel);
					
		}
			
		/// <summary>
		/// Остаток по контрагенту (в валюте расчетов) на дату
		/// </summary>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="cur">Валюта расчетов (по умолчанию основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TRemPr(DateTime? remDate = null,string partners ="",string cur ="",short supplier =-1,short customer =-1)
		{
			// supplier and customer default to -1 and are always sent, so omitting them still
			// sends both flags with -1. Only partners is split into a list; cur goes as one
			// string.
			var remModel = 
				new RemModel
				{
					RemDate = remDate 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TRemPr");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);
					
		}
			
		/// <summary>
		/// Остаток по контрагенту по валюте (в валюте расчетов) на дату
		/// </summary>
		/// <param name="cur">Валюта расчетов</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurRemPr(string cur,DateTime? remDate = null,string partners ="",short supplier =-1,short customer =-1)
		{
			// cur comes first and is required; the body matches TRemPr's.
			var remModel = 
				new RemModel
				{
					RemDate = remDate 
					,Cur = cur 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurRemPr");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);
					
		}
			
		/// <summary>
		/// Остаток по контрагентам по группе (в валюте расчетов) на дату
		/// </summary>
		/// <param name="prGroup">Код группы (если не указан, то общий остаток на дату)</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="cur">Валюта расчетов (по умолчанию основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TRemPrByGroup(string prGroup,DateTime? remDate = null,string cur ="",short supplier =-1,short customer =-1)
		{
			// No Partners list is set here. The group code in PrGroup is the only partner filter
			// in the body.
			var remModel = 
				new RemModel
				{
					RemDate = remDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TRemPrByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);
					
		}
			
		/// <summary>
		/// Остаток по контрагентам по валюте и группе (в валюте расчетов) на дату
		/// </summary>
		/// <param name="cur">Валюта расчетов</param>
		/// <param name="prGroup">Код группы (если не указан, то общий остаток на дату)</param>
		/// <param name="remDate">Дата остатка (по умолчанию текущий)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurRemPrByGroup(string cur,string prGroup,DateTime? remDate = null,short supplier =-1,short customer =-1)
		{
			// cur and prGroup are both required positional strings, with cur first. Swapping them
			// still compiles, because both are strings.
			var remModel = 
				new RemModel
				{
					RemDate = remDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurRemPrByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);
					
		}

		/// <summary>
		/// Остаток по контрагенту по договору (в валюте расчетов) на дату
		/// </summary>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="partner">Код контрагента</param>
		/// <param name="contract">Код договора</param>
		public decimal TRemPrByContract(string partner, string contract, DateTime? remDate = null)
		{
			// RemModel carries Partner and Contract as single codes here, not the Partners list.
			// Supplier and Customer are not set, so they keep RemModel's own defaults rather than
			// the -1 passed by the other partner-balance methods.
			var remModel =
				new RemModel
				{
					RemDate = remDate,
					Contract = contract,
					Partner = partner,
				};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TRemPrByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);
			
		}

		/// <summary>
		/// Остаток по контрагенту по договору по валюте (в валюте расчетов) на дату
		/// </summary>
		/// <param name="remDate">Дата остатка</param>
		/// <param name="partner">Код контрагента</param>
		/// <param name="contract">Код договора</param>
		public decimal TCurRemPrByContract(string partner, string contract, DateTime? remDate = null)
		{
			// The model is identical to the one in TRemPrByContract: no Cur is set, and the only
			// difference is the route the request goes to.
			var remModel = new RemModel
			{
				RemDate = remDate,
				Contract = contract,
				Partner = partner,
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurRemPrByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), remModel);

		}
		/// <summary>
		/// Поступления по контрагенту (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="cur">Валюта расчетов (по умолчанию основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnPrIn(DateTime? startDate = null,DateTime? endDate = null,string partners ="",string cur ="",short supplier =-1,short customer =-1)
		{
			// Partners is split on commas, while cur stays one string. supplier and customer
			// default to -1 and are always sent.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrIn");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Поступления по контрагенту по группе (в валюте расчетов)
		/// </summary>
		/// <param name="prGroup">Код группы (если не задано, то общий приход по всем)</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TTurnPrInByGroup(string prGroup,DateTime? startDate = null,DateTime? endDate = null,string cur ="",short supplier =-1,short customer =-1)
		{
			// The group replaces the partner list: no Partners are set. The first argument is
			// prGroup, not cur.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrInByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Расходы по контрагенту (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="cur">Валюта расчетов (по умолчанию основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		/// <param name="startDate">Дата начала периода</param>
		public decimal TTurnPrOut(DateTime? startDate = null,DateTime? endDate = null,string partners ="",string cur ="",short supplier =-1,short customer =-1)
		{
			// Same body shape as TTurnPrIn; only the route differs.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Расходы по контрагенту по группе (в валюте расчетов)
		/// </summary>
		/// <param name="prGroup">Код группы (если не задано, то общий приход по всем)</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="cur">Код валюты</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TTurnPrOutByGroup(string prGroup,DateTime? startDate = null,DateTime? endDate = null,string cur ="",short supplier =-1,short customer =-1)
		{
			// Same body as TTurnPrInByGroup with prGroup first; the route selects expenses.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOutByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Поступления по контрагенту по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurTurnPrIn(string cur,DateTime? startDate = null,DateTime? endDate = null,string partners ="",short supplier =-1,short customer =-1)
		{
			// cur comes first and is required here, while the non-currency variant takes it as an
			// optional later argument. Positional calls do not carry over between the two.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrIn");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Поступления по контрагенту по валюте и группе (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TTurnPrInByGroup(string cur,string prGroup,DateTime? startDate = null,DateTime? endDate = null,short supplier =-1,short customer =-1)
		{
			// This overload shares its name and route with TTurnPrInByGroup(string prGroup, ...).
			// A call with one string argument, or with a date as the second argument, binds to
			// that overload. A call whose second argument is a string binds here, and it sends cur
			// as Cur and the second string as PrGroup.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrInByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}

		/// <summary>
		/// Расходы по контрагенту по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurTurnPrOut(string cur,DateTime? startDate = null,DateTime? endDate = null,string partners ="",short supplier =-1,short customer =-1)
		{
			// Same body as TCurTurnPrIn; the route selects expenses.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOut");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Расходы по контрагенту по валюте и группе (в валюте расчетов)
		/// </summary>
		/// <param name="cur">Код валюты </param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurTurnPrOutByGroup(string cur,string prGroup,DateTime? startDate = null,DateTime? endDate = null,short supplier =-1,short customer =-1)
		{
			// cur then prGroup, both required strings. A swapped call compiles and sends each code
			// in the other field.
			var turnModel = 
				new TurnModel
				{
					StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOutByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}

		/// <summary>
		/// Поступления по контрагенту по договору (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partner">Контрагент</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Договор</param>
		public decimal TTurnPrInByContract(string partner, string contract, DateTime? startDate = null, DateTime? endDate = null)
		{
			// TurnModel carries one Partner and one Contract here. Cur, Supplier and Customer are
			// not set, so they keep TurnModel's defaults, not the -1 defaults of the partner
			// methods above.
			var turnModel = new TurnModel{
				StartDate = startDate,
				EndDate = endDate,
				Partner = partner,
				Contract = contract
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrInByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
			
		}
			
		/// <summary>
		/// Поступления по контрагенту по договору по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partner">Контрагент</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Договор</param>
		public decimal TCurTurnPrInByContract(string partner,string contract, DateTime? startDate = null,DateTime? endDate = null)
		{
			// Same model as TTurnPrInByContract, with no currency field set. Only the route
			// distinguishes the two calls.
			var turnModel = new TurnModel{
				StartDate = startDate,
				EndDate = endDate,
				Partner = partner,
				Contract = contract
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrInByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
		}
			
		/// <summary>
		///  Расходы по контрагенту по договору (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partner">Контрагент</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Договор</param>
		public decimal TTurnPrOutByContract(string partner, string contract, DateTime? startDate = null, DateTime? endDate = null)
		{
			// Partner and Contract are the only filters besides the dates; no currency is set.
			var turnModel = new TurnModel{
				StartDate = startDate,
				EndDate = endDate,
				Partner = partner,
				Contract = contract
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOutByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
		}
		/// <summary>
		///  Расходы по контрагенту по договору по валюте (в валюте расчетов)
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="partner">Контрагент</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Договор</param>
		public decimal TCurTurnPrOutByContract(string partner, string contract, DateTime? startDate = null, DateTime? endDate = null)
		{
			// Same body as TTurnPrOutByContract; only the route differs.
			var turnModel = new TurnModel
			{
				StartDate = startDate,
				EndDate = endDate,
				Partner = partner,
				Contract = contract
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOutByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);

		}
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opType">Код типа операции</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="cur">Код валюты (если не задано, то основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TTurnPrOper(short opType,DateTime? startDate = null,DateTime? endDate = null,string partners ="",string cur ="",short supplier =-1,short customer =-1)
		{
			// opType is a single short copied into OpType, not a comma list like the OpTypes
			// filters of the sales methods. Only one operation type can be passed per call.
			var turnModel = 
				new TurnModel
				{
					OpType = opType 
					,StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOper");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту по группе
		/// </summary>
		/// <param name="opType">Код типа операции</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="cur">Код валюты (если не задано, то основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TTurnPrOperByGroup(short opType,string prGroup,DateTime? startDate = null,DateTime? endDate = null,string cur ="",short supplier =-1,short customer =-1)
		{
			// Only the group code identifies the partners here; no Partners list is set, and
			// opType is a single short.
			var turnModel = 
				new TurnModel
				{
					OpType = opType 
					,StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOperByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opType">Код типа операции</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="partners">Контрагенты через запятую</param>
		/// <param name="cur">Код валюты (если не задано, то основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurTurnPrOper(short opType,DateTime? startDate = null,DateTime? endDate = null,string partners ="",string cur ="",short supplier =-1,short customer =-1)
		{
			// The body matches TTurnPrOper field for field, including Cur. Only the route makes
			// this the currency variant.
			var turnModel = 
				new TurnModel
				{
					OpType = opType 
					,StartDate = startDate 
					,EndDate = endDate 
					,Partners = partners?.Split(',').ToList().ToList() 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOper");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту по группе
		/// </summary>
		/// <param name="opType">Код типа операции</param>
		/// <param name="prGroup">Код группы</param>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="cur">Код валюты (если не задано, то основная валюта)</param>
		/// <param name="supplier">Учитывать поставщиков: -1 - да, 0 - нет, 1 - только</param>
		/// <param name="customer">Учитывать покупателей: -1 - да, 0 - нет, 1-только</param>
		public decimal TCurTurnPrOperByGroup(short opType,string prGroup,DateTime? startDate = null,DateTime? endDate = null,string cur ="",short supplier =-1,short customer =-1)
		{
			// Same body as TTurnPrOperByGroup; the route alone selects the currency variant.
			var turnModel = 
				new TurnModel
				{
					OpType = opType 
					,StartDate = startDate 
					,EndDate = endDate 
					,Cur = cur 
					,Supplier = supplier 
					,Customer = customer 
					,PrGroup = prGroup 
					
				};
			

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOperByGroup");
			

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
					
		}
			
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту по договору
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opType">Код типа операции</param>
		/// <param name="partner">Код контрагента</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Код договора</param>
		public decimal TTurnPrOperByContract(short opType, string partner, string contract, DateTime? startDate = null, DateTime? endDate = null)
		{
			// opType, partner and contract are all single values. Nothing in this body is split on
			// commas.
			var turnModel =
				new TurnModel
				{
					OpType = opType,
					StartDate = startDate,
					EndDate = endDate,
					Partner = partner,
					Contract = contract
				};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TTurnPrOperByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);

		}
		
		/// <summary>
		/// Операция вычисления кол. оборота по контрагенту по договору по валюте
		/// </summary>
		/// <param name="endDate">Дата окончания периода</param>
		/// <param name="opType">Код типа операции</param>
		/// <param name="partner">Код контрагента</param>
		/// <param name="startDate">Дата начала периода</param>
		/// <param name="contract">Код договора</param>
		public decimal TCurTurnPrOperByContract(short opType, string partner, string contract, DateTime? startDate = null, DateTime? endDate = null)
		{
			// Same body as TTurnPrOperByContract; only the route differs.
			var turnModel =
			new TurnModel
			{
				OpType = opType,
				StartDate = startDate,
				EndDate = endDate,
				Partner = partner,
				Contract = contract
			};

			var builder = client.CreateURLBuilder("/api/FormulaEngine/TCurTurnPrOperByContract");

			return client.Execute<decimal>(HttpMethod.Post, builder.ToString(), turnModel);
		}
	}
}
