using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Client.Data.Trees;

/// <summary>
/// Lists trees; the source name comes from the shared provider type list instead of a literal.
/// </summary>
public class TreesDataProvider : DataProvider<TreesDataProvider.DataRow, TreesDataProvider.Param>
{
	public class DataRow : ExtendableRow, IMatchedUpdateKey
	{
		/// <summary>
		/// идентификатор
		/// </summary>
		public string? Id { get; set; }

		/// <summary>
		/// Опорное название справощника
		/// </summary>
		public string? Caption { get; set; }

		/// <summary>
		/// Кол-во опорных записей (корневые записи)
		/// </summary>
		public int NodesCount { get; set; }

		/// <summary>
		/// Имеет ли более одного уровня вложенности
		/// </summary>
		public bool Multilevel { get; set; }

		/// <summary>
		/// Является ли справочник расширением какого либо справочника
		/// </summary>
		public bool HasExtension { get; set; }

		/// <summary>
		/// Справочник является системным
		/// </summary>
		public bool System { get; set; }

		/// <summary>
		/// Установлено ли логирование
		/// </summary>
		public bool IsLogAvailable { get; set; }

		/// <summary>
		/// The key must be a string or null; other types throw on the cast.
		/// </summary>
		public bool Matched(object key) => (string)key == Id;
	}

	/// <summary>
	/// Параметры для провайдера является не обязательными
	/// </summary>
	public class  Param
	{

	}
	public override string Name => DataProviderTypeSE.Trees.Name;

	public TreesDataProvider(ApiClient client) : base(client)
	{
	}
}
