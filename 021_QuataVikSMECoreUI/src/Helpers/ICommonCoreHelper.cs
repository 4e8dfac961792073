/*
 * Declares shared helpers: picking file names through export and import dialogs, writing an
 * XmlDocument or a MemoryStream to a file, checking a date against the working period and fetching
 * that period, and making a random string of a given length.
 */
using System;
using System.IO;
using System.Xml;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Core.UI.Helpers
{
    public interface ICommonCoreHelper
    {
        string GetDirectorySafe(string path);
        string GetExportDirectory();
        string GetFileNameFromExportDialog(string defaultExt, string filter, string fileName, bool overwritePrompt = true);
        string GetFileNameFromImportDialog(string defaultExt, string filter, string initialDirectory = "");
        (string InitialDirectory, string FileNames) GetFileNamesFromImportDialog(string defaultExt, string filter, string initialDirectory = "");
        void SaveXMLToFile(XmlDocument xmlDoc, string fileName);
        void CopyToFile(string filename, MemoryStream ms);

        void CheckWorkingPeriod(DateOnly currentDate, string? controlName = null);
        WorkingPeriod GetWorkingPeriod();

        string GetRandomString(int length);


    }
}
