/*
 * Fetches and caches item images as JPEG files in a folder per database and item type, reading the
 * local copy first and asking the API otherwise. SaveItemsImages brings a folder in line with the
 * server's image list by downloading missing keys and deleting files whose keys are gone.
 * CompressImage shrinks a picture to a 200-pixel-wide JPEG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Serilog;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using Resources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Core.UI.Services;

public class ImagesService : IImagesService
{
    private static string GetFolderPath(short itemType)
    {
        // Gives LocalImagesPath/Database/item type name, so each database and item type get their
        // own folder, with the name taken from ImageItemTypeSE.
        return Path.Combine(Settings.LocalImagesPath, Settings.LoginService.Database, SmartEnumHelper.GetName<short>(typeof(ImageItemTypeSE), itemType));
    }


    public byte[] GetItemImageFromService(short itemType, string imageKey)
    {
        return Settings.CreateApiClient().Images.GetItemImage(itemType, imageKey);
    }

    private static string GetImagePath(short itemType, string imageKey)
    {
        return Path.Combine(GetFolderPath(itemType), imageKey + ".jpg");
    }

    public byte[] GetItemImage(short itemType, string imageKey)
    {
        // A blank key, or the string form of an empty Guid, means the item has no image, so
        // nothing is looked up.
        if (string.IsNullOrWhiteSpace(imageKey) || imageKey == Guid.Empty.ToString())
        {
            return null;
        }
        if (File.Exists(GetImagePath(itemType, imageKey)))
        {
            return File.ReadAllBytes(GetImagePath(itemType, imageKey));
        }

        // With no local file and no connection there is no other source, so null is returned
        // instead of calling the API.
        if (Settings.IsOffline)
        {
            return null;
        }

        var itemImage = GetItemImageFromService(itemType, imageKey);

        // The downloaded image becomes the local copy that later calls read first, but only when
        // the StoreImagesLocal parameter is on.
        if (Settings.ParametersService.StoreImagesLocal())
            File.WriteAllBytes(GetImagePath(itemType, imageKey), itemImage);

        return itemImage;
    }

    public static List<ItemImageInfo> GetItemsImagesInfo(short itemType)
    {
        return Settings.CreateApiClient().Images.GetItemsImagesInfo(itemType);
    }

    public void SaveItemImage(short itemType, string imageKey)
    {
        var itemImage = GetItemImageFromService(itemType, imageKey); 

        if (itemImage != null)
        {
            File.WriteAllBytes(GetImagePath(itemType, imageKey), itemImage);
        }
        else
        {
            // A null from the service becomes an ASException, which SaveItemsImages catches and
            // turns into false.
            throw new ASException(Resources.FileDoesNotExistWithoutName);
        }
    }

    /// <summary>
    /// Saves the pictures of every item type this program knows; a part with its own item types
    /// overrides it.
    /// </summary>
    public virtual bool SaveItemsImages() => ImageItemTypeSE.List.All(itemType => SaveItemsImages(itemType.Value));

    public bool SaveItemsImages(short itemType)
    {
        try
        {
            var items = GetItemsImagesInfo(itemType);
            var path = GetFolderPath(itemType);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Files are matched by name without extension against the server keys. With keys {a,
            // b} on the server and files b.jpg and c.jpg on disk, a is downloaded, c.jpg is
            // deleted and b is left as it is.
            var itemKeysFiles = items.Select(p => p.ImageKey).ToList();

            var existingFiles = new DirectoryInfo(path).GetFiles().Select(p => Path.GetFileNameWithoutExtension(p.FullName)).ToList();

            var filesForAdd = itemKeysFiles.Except(existingFiles).ToList();

            var filesForDelete = existingFiles.Except(itemKeysFiles).ToList();


            var okItems = items.Where(p => filesForAdd.Contains(p.ImageKey)).ToList();
            
            foreach (var item in okItems)
            {
                SaveItemImage(itemType, item.ImageKey);
            }

            if(filesForDelete.Count > 0)
            {
                var okFiles = new DirectoryInfo(path).GetFiles().Where(p => filesForDelete.Contains(Path.GetFileNameWithoutExtension(p.Name)));
                foreach(var file in okFiles)
                {
                    file.Delete();
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            // Any failure is logged and reported as false, and images already downloaded or
            // deleted stay as they are. The virtual SaveItemsImages stops at the first false
            // because All short-circuits.
            Log.ForContext<CacheFunctionsService>().Error(ex, ex.Message);
            return false;
        }
    }

    public byte[] CompressImage(MemoryStream originalSource)
    {

        var jpgEncoder = GetEncoder(ImageFormat.Jpeg);
        var encoder = System.Drawing.Imaging.Encoder.Quality;

        var encoderParameters = new EncoderParameters(1);

        var encoderParameter = new EncoderParameter(encoder, 30L);
        encoderParameters.Param[0] = encoderParameter;

        using (Bitmap originalImage = new Bitmap(originalSource))
        {
            
            // Keeps the aspect ratio: an 800 x 600 source gives 0.75 and a 200 x 150 result.
            double heightRatio = (double)originalImage.Height / (double)originalImage.Width;

            using (var resizedImage = new Bitmap(originalImage, 200, (int)Math.Round(Math.Round(200 * heightRatio))))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {                  

                    resizedImage.Save(memoryStream, jpgEncoder, encoderParameters);
                    memoryStream.Position = 0;

                    return memoryStream.ToArray();
                }
            }
        }
    }

    private static ImageCodecInfo GetEncoder(ImageFormat format)
    {
        foreach (var encoder in ImageCodecInfo.GetImageDecoders())
        {
            if (encoder.FormatID == format.Guid)
            {
                return encoder;
            }
        }

        return null;
    }

}
