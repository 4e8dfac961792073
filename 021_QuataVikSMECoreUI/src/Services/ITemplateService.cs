/*
 * Stores, loads, deletes, copies, imports and exports print templates by code, or by name and
 * template type. It also sets up a designer for a print model type. InitDesignerByDocumentType
 * returns the designer as an object and its display name through an out parameter.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.Services;

public interface ITemplateService
{
    Template Store(Template template);
    Template Load(string code);
    void CopyFile(string source, string destination, string templateType);
    void Delete(string code);
    bool PrintASInfo(short printModelType);
    object InitDesignerByDocumentType(short printModelType, out string displayName);
    void ImportFile(string name, string templateType, string fileName);
    byte[] ExportFile(string name, string templateType);
    (PrintTemplateFileFormatSE FileFormat, byte[] File) LoadTemplateFileOffline(string name);
}
