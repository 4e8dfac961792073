/*
 * Forwards template operations to the template routes of the API client. Calls that change
 * templates then refresh the Template cache so the change is seen locally. Two virtual defaults
 * serve print handling, and offline template files are read from disk.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using System.IO;

namespace QuataVik.SME.Core.UI.Services
{
	public class TemplateService : ITemplateService
	{
        protected virtual ApiClient Client => Settings.CreateApiClient();

        public void CopyFile(string source, string destination, string templateType)
		{
            Client.TemplateRoutes.CopyFile(source, destination, templateType);
			Settings.CoreCacheService.Template.Refresh(true, false);
		}

		public void Delete(string code)
		{
			Client.TemplateRoutes.Delete(code);
			Settings.CoreCacheService.Template.Refresh(true, false);
		}

		public void ImportFile(string name, string templateType, string fileName)
		{
			// The file is read fully from the local path and uploaded together with the name and
			// type.
			Client.TemplateRoutes.ImportFile(name, templateType, fileName, File.ReadAllBytes(fileName));
			Settings.CoreCacheService.Template.Refresh(true, false);
		}

		public Template Load(string code)
		{
			return Client.TemplateRoutes.Load(code);
		}

		public byte[] ExportFile(string name, string templateType)
		{
            return Client.TemplateRoutes.ExportFile(name, templateType);
		}

		public virtual Template Store(Template template)
		{
			var res = Client.TemplateRoutes.Store(template);
			Settings.CoreCacheService.Template.Refresh(true, false);
			return res;
        }

        /// <summary>
        /// Base behaviour returns true for every model type. Subclasses override it per print
        /// model.
        /// </summary>
        public virtual bool PrintASInfo(short printModelType)
        {
            return true;
        }

        /// <summary>
        /// The base returns no designer, and its display name is null despite the non-nullable
        /// type.
        /// </summary>
        public virtual object? InitDesignerByDocumentType(short printModelType, out string displayName)
        {
            displayName = null!;  
            return null;
        }

		/// <summary>
		/// Reads "&lt;name&gt;.xml" from Settings.LocalTemplatesPath and always reports the XML
		/// format. A missing file raises the usual File.ReadAllBytes exception.
		/// </summary>
		public (PrintTemplateFileFormatSE FileFormat, byte[] File) LoadTemplateFileOffline(string name)
		{
			return (PrintTemplateFileFormatSE.XML, File.ReadAllBytes(Path.Combine(Settings.LocalTemplatesPath, name + ".xml")));
		}
    }
}
