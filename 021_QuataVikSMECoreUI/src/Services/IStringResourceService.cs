using QuataVik.SME.Common.MetaData;

namespace QuataVik.SME.Core.UI.Services;
/// <summary>
/// Resolves localized captions by their captionId.
/// </summary>
public interface IStringResourceService
{
    /// <summary>
    /// Вернет значение по captionId
    /// </summary>
    string GetStringResource(string captionId);

    /// <summary>
    /// Вернет системные строковые ресурсы
    /// </summary>
    List<KeyValuePair<string, string>> GetSystemStringResources();

    /// <summary>
    /// Вернет строковый ресурс по ключу
    /// </summary>
    StringResource Load(string captionId);

    /// <summary>
    /// Сохранит строковые ресурсы
    /// </summary>
    void Store(List<StringResource> resources);

    /// <summary>
    /// Обновит одну запись
    /// </summary>
    void Update(StringResource resource);

    /// <summary>
    /// Удалит запись
    /// </summary>
    void Delete(string name);
}
