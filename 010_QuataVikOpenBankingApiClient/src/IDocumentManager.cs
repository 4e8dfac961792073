using QuataVik.OpenBanking.Api.Common;

namespace QuataVik.OpenBanking.Api.Client;

/// <summary>
/// Marks the manager of one document type; ApiClient.GetManager finds a manager by it.
/// </summary>
public interface IDocumentManager<TModel> where TModel : Document
{
}
