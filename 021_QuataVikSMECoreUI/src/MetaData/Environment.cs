/*
 * Provides the UI-side metadata environment: string resources and tree rows come from the Settings
 * services, and scripts are read from files next to CurrentDirectory. It also offers a save dialog
 * for picking an XML export file, which remembers the folder that was chosen.
 */
using System;
using System.IO;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.HelpClasses;
using Microsoft.Win32;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class Environment : Common.MetaData.Environment
    {
        public override string GetStringResource(string resourceName)
        {
            return Settings.StringResourceService.GetStringResource(resourceName);
        }

        public override string LoadScriptFromFile(string fileRelativeName)
        {
            // Path.Combine returns fileRelativeName unchanged when it is already an absolute path.
            var path = Path.Combine(CurrentDirectory, fileRelativeName);
            if (!File.Exists(path))
            {
                throw new ASException(string.Format(Resources.FileDoesNotExist, path));
            }

            return File.ReadAllText(path);
        }

        public override TreeCacheRow Tree(string treeId)
        {
            return Settings.CoreCacheService.Tree.GetItem(treeId, false);
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the user cancels or when any exception
        /// is thrown.
        /// </summary>
        public static string GetFileNameForExportToXML()
        {
            try
            {
                var dlg = new SaveFileDialog();
                // When the stored export directory does not exist, the dialog starts in the
                // process's current directory.
                if (!Directory.Exists(RegistryHelper.ReadStringFromRegistry("ExportDirectory", "", Directory.GetCurrentDirectory())))
                    dlg.InitialDirectory = Directory.GetCurrentDirectory();
                // The default name is "Export_" plus the month, day, hour and minute in MMdd_HHmm
                // form.
                dlg.FileName = String.Format("Export_{0}", DateTime.Now.ToString("MMdd_HHmm"));
                dlg.DefaultExt = ".xml";
                dlg.Filter = "XML Files (.xml)|*.xml";
                var result = dlg.ShowDialog();
                if (result.Value)
                {
                    string filePath = dlg.FileName;
                    // The chosen folder is saved so that later calls can read it.
                    RegistryHelper.WriteExportDirectory(Path.GetDirectoryName(filePath));
                    return filePath;
                }
                
            }
            catch (Exception)
            {
                return "";
            }
            
            return "";
        }
    }
}
