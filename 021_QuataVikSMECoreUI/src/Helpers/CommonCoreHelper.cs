/*
 * Wraps the folder and file pickers, XML and stream saving, the working-period date check and
 * random string creation behind ICommonCoreHelper. The three file dialogs follow one pattern. Each
 * clears the WPF override cursor and opens from a remembered directory (or a given one for
 * imports). It writes the chosen folder back through RegistryHelper and returns an empty result
 * when the user cancels or when an exception goes to Settings.ErrorHandler. CheckWorkingPeriod
 * takes its bounds from the virtual GetWorkingPeriod, so a derived helper changes the allowed
 * dates only by overriding that method.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QuataVik.SME.Core.UI.HelpClasses;
using System.Windows.Input;
using System.Xml;
using System.Security.Cryptography;
using Cursor = System.Windows.Input.Cursor;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Core.UI.Helpers
{
    public class CommonCoreHelper : ICommonCoreHelper
    {
        /// <summary>
        /// The 62 letters and digits GetRandomString draws from, each with equal weight.
        /// </summary>
        private const string _chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Treats a path without an extension as a folder: "C:\data\reports" comes back unchanged,
        /// while "C:\data\a.txt" yields "C:\data".
        /// </summary>
        public string GetDirectorySafe(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                // Null, empty and whitespace input is returned as given instead of reaching
                // Path.GetDirectoryName.
                return path;
            }
            else if (!Path.HasExtension(path) && !path.EndsWith(Path.DirectorySeparatorChar))
            {
                // Without the trailing separator, GetDirectoryName would drop the last folder and
                // return its parent.
                path += Path.DirectorySeparatorChar;
            }

            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Starts the folder browser at the value from RegistryHelper.ReadExportDirectory and
        /// stores the pick on OK; returns "" on cancel or error.
        /// </summary>
        public string GetExportDirectory()
        {
            try
            {
                using (FolderBrowserDialog dlg = new())
                {
                    string folderName = RegistryHelper.ReadExportDirectory();
                    dlg.InitialDirectory = folderName;

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        RegistryHelper.WriteExportDirectory(dlg.SelectedPath);
                        return dlg.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            return "";
        }

        /// <summary>
        /// Saves the folder of the chosen file, not the file itself, as the next starting
        /// directory; returns "" on cancel or error.
        /// </summary>
        public string GetFileNameFromExportDialog(string defaultExt, string filter, string fileName, bool overwritePrompt = true)
        {
            // The current override cursor is kept and cleared so the dialog shows the normal
            // pointer; the finally block restores it even after an exception.
            Cursor cursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = null;
            try
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog()
                {
                    InitialDirectory = RegistryHelper.ReadExportDirectory(),
                    DefaultExt = defaultExt,
                    Filter = filter,
                    FileName = fileName,
                    OverwritePrompt = overwritePrompt,
                };

                // ShowDialog returns a nullable bool, and false means the user cancelled.
                if (dlg.ShowDialog().Value)
                {
                    RegistryHelper.WriteExportDirectory(Path.GetDirectoryName(dlg.FileName));
                    return dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                Mouse.OverrideCursor = cursor;
            }
            return "";
        }

        /// <summary>
        /// A non-blank initialDirectory overrides the remembered import directory, but the picked
        /// file's folder is stored either way.
        /// </summary>
        public string GetFileNameFromImportDialog(string defaultExt, string filter, string initialDirectory = "")
        {
            Cursor cursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = null;
            try
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog()
                {
                    InitialDirectory = string.IsNullOrWhiteSpace(initialDirectory) ? RegistryHelper.ReadImportDirectory() : initialDirectory,
                    DefaultExt = defaultExt,
                    Filter = filter,
                };

                if (dlg.ShowDialog().Value)
                {
                    RegistryHelper.WriteImportDirectory(Path.GetDirectoryName(dlg.FileName));
                    return dlg.FileName;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                Mouse.OverrideCursor = cursor;
            }
            return "";
        }

        /// <summary>
        /// Returns the folder once plus the bare file names: picking two files gives ("C:\in",
        /// "'a.csv' 'b.csv'").
        /// </summary>
        public (string InitialDirectory, string FileNames) GetFileNamesFromImportDialog(string defaultExt, string filter, string initialDirectory = "")
        {
            Cursor cursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = null;
            try
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog()
                {
                    InitialDirectory = string.IsNullOrWhiteSpace(initialDirectory) ? RegistryHelper.ReadImportDirectory() : initialDirectory,
                    DefaultExt = defaultExt,
                    Filter = filter,
                    Multiselect = true
                };

                if (dlg.ShowDialog().Value)
                {
                    // FileName is the first selected file, and all picks share its folder, so that
                    // folder stands for the whole selection.
                    var importDir = Path.GetDirectoryName(dlg.FileName);
                    RegistryHelper.WriteImportDirectory(importDir);
                    return (importDir, string.Join(" ", dlg.SafeFileNames.Select(p => "'" + p + "'")));
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                Mouse.OverrideCursor = cursor;
            }
            // Cancel and error both give two empty strings.
            return ("", "");
        }

        /// <summary>
        /// Writes indented UTF-8 with a declaration; FileMode.Create replaces any existing file.
        /// </summary>
        public void SaveXMLToFile(XmlDocument xmlDoc, string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                XmlWriterSettings xset = new XmlWriterSettings();
                xset.Encoding = Encoding.UTF8;
                xset.NamespaceHandling = NamespaceHandling.OmitDuplicates;
                xset.Indent = true;
                xset.OmitXmlDeclaration = false;
                XmlWriter xwr = XmlWriter.Create(fs, xset);
                // The declaration is inserted into the caller's XmlDocument itself, ahead of the
                // root element, so the document stays changed after the call.
                XmlDeclaration node = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no");
                xmlDoc.InsertBefore(node, xmlDoc.DocumentElement);
                xmlDoc.Save(xwr);
                // Pushes the writer's buffered output into the stream before the using block
                // closes it.
                xwr.Flush();
            }
        }

        public void CopyToFile(string filename, MemoryStream ms)
        {
            using (var fileStream = File.Create(filename))
            {
                // WriteTo copies the whole buffer from its start, regardless of the stream's
                // Position.
                ms.WriteTo(fileStream);
                fileStream.Flush();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Rejects an unset date (MinValue), then a date outside the working period; both bounds are
        /// inclusive and an empty bound leaves that end open.
        /// </summary>
        public virtual void CheckWorkingPeriod(DateOnly currentDate, string? controlName = null)
        {
            if (currentDate == DateOnly.MinValue)
            {
                throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.DateWord), controlName);
            }

            // For a period from 1 January to 31 December, a date of 31 December passes and 1
            // January of the next year fails.
            WorkingPeriod workingPeriod = GetWorkingPeriod();
            if (currentDate > workingPeriod.EndDate || currentDate < workingPeriod.StartDate)
            {
                throw new ASException(string.Format(QuataVik.SME.Common.Resources.ErrDateIsNotInPeriod, workingPeriod.StartDate.FormatDDMMYY(), workingPeriod.EndDate.FormatDDMMYY()), controlName);
            }
        }

        /// <summary>
        /// The core keeps no working-period parameters: the period is open at both ends until the
        /// program's own helper, registered in its place, reads them.
        /// </summary>
        public virtual WorkingPeriod GetWorkingPeriod() => new WorkingPeriod();

        /// <summary>
        /// Each character comes from RandomNumberGenerator; a length of 0 gives an empty string,
        /// and a negative length fails when the array is created.
        /// </summary>
        public string GetRandomString(int length)
        {
            char[] stringChars = new char[length];

            for (int i = 0; i < length; i++)
            {
                stringChars[i] = _chars[RandomNumberGenerator.GetInt32(_chars.Length)];
            }

            return new String(stringChars);
        }
    }
}
