/*
 * Constructing this object asks for a print template document type and then a target file. For
 * that type it fetches export content from the template API, writes it to the chosen file and
 * opens the file with its associated application. The static export method can also be called
 * directly with a path and a type code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.OtherWindows;

public class ExportTemplatesSubstitutionsWindow : DialogWindow
{
    readonly Controls.DropDownControl _docType;
    readonly string _fileName;

    public ExportTemplatesSubstitutionsWindow()
        : base(null)
    {
        Caption = CommonResources.PrintTemplates;
        _docType = AddDropDownControl("DocType", CommonResources.DocumentType,
            new DropDowns.SmartEnum(typeof(PrintTemplateDocumentTypeSE)));

        // If either dialog is cancelled, the constructor ends without calling the API.
        if (Convert.ToBoolean(ShowDialog()))
        {
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                DefaultExt = "*.txt",
                Filter = "Text document|*.txt", // Filter files by extension
                AddExtension = true,
                FileName = "TemplatesFields", // Default file name
                OverwritePrompt = true,
                Title = "Save file",
                ValidateNames = true
            };

            var dialogResult = dialog.ShowDialog();

            if (Convert.ToBoolean(dialogResult))
            {
                _fileName = dialog.FileName;
                // The selected document type's code is what the API receives.
                ExportTemplateBindingsFields(_fileName, _docType.Code);
            }
        }
    }

    public static void ExportTemplateBindingsFields(string fileName, string docType)
    {
        try
        {
            // The file name is passed to the API as well as being used locally as the write
            // target.
            var fileBytes = Settings.CreateApiClient().TemplateRoutes.ExportPrintModelDefinition(docType, fileName);
            // File.Create replaces any existing file at that path.
            using (var fileStream = File.Create(fileName))
            {
                fileStream.Write(fileBytes);
                fileStream.Close();
            }
        }
        catch (Exception E)
        {
            // On failure the message is shown and the method returns, so the file is not opened.
            MessageBox.Show(E.Message);
            return;
        }

        // UseShellExecute is needed so the path opens in its associated application instead of
        // being started as an executable.
        Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
    }
}
