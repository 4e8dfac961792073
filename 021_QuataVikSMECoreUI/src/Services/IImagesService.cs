using System.IO;

namespace QuataVik.SME.Core.UI.Services;

/// <summary>
/// Image storage, keyed by an item type together with an image key.
/// </summary>
public interface IImagesService
{
    /// <summary>
    /// Гает запись по маске itemType и imageKey
    /// </summary>
    byte[] GetItemImageFromService(short itemType, string imageKey);
    /// <summary>
    /// Гает запись по маске itemType и imageKey ИЗ ПАМЯТИ
    /// </summary>
    byte[] GetItemImage(short itemType, string imageKey);

    /// <summary>
    /// Сохраняет все Image * по указанному типу
    /// </summary>
    bool SaveItemsImages(short itemType);
    /// <summary>
    /// Сохраняет все Image *
    /// </summary>
    bool SaveItemsImages();

    /// <summary>
    /// Веернет сжатую версию изображения
    /// </summary>
    byte[] CompressImage(MemoryStream originalSource);
}
