/*
 * Deletes the subfolder of Settings.LocalImagesPath named after ImageItemTypeSE.Materials, along
 * with all its files and subfolders, when it exists. Exceptions such as a locked file are not
 * caught here.
 */
using System.Data.SqlTypes;
using System.IO;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.Common.SmartEnums;
using Microsoft.Win32;

namespace QuataVik.SME.Trade.UI.UIVersionManagement;

public class UpgradeTo90010 : UpgradeTo
{
    public UpgradeTo90010()
    {
    }

    [Change(1)]
    public  void DeleteLocalImagesFolder()
    {
        var folderPath=Path.Combine(Settings.LocalImagesPath, ImageItemTypeSE.Materials.Name);
        if (System.IO.Directory.Exists(folderPath))
        {
            System.IO.Directory.Delete(folderPath,true);
        }
    }
}
