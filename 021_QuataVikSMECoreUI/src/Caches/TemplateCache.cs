/*
 * Serves print templates from a locally stored cache, filtered by document type and optionally by
 * file format. GetDefaultPrintTemplate builds on GetTemplates: it prefers the template name
 * configured for the current user and otherwise falls back to the first row in key order.
 */
using System.Collections.ObjectModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Core.UI.Caches
{
	public class TemplateCache : CacheDefinition<TemplatesCacheRow, string>
	{
		public override short CacheId => (short)CacheIdSE.Templates;
		public override bool StoreInLocalStorage => true;

		/// <summary>
		/// A null fileFormat matches every format. The result is a new read-only copy sorted by
		/// Key.
		/// </summary>
		public IReadOnlyList<TemplatesCacheRow> GetTemplates(short docType,PrintTemplateFileFormatSE fileFormat = null)
		{
			List<TemplatesCacheRow> lst = new List<TemplatesCacheRow>();
			lst.AddRange(GetList(p => p.DocType == docType && (fileFormat == null || p.FileFormat == fileFormat )).OrderBy(x => x.Key));
			return new ReadOnlyCollection<TemplatesCacheRow>(lst);

		}
		public TemplatesCacheRow GetDefaultPrintTemplate(short docType, bool throwExceptionNotExits = false)
		{
			TemplatesCacheRow result = null;
			var templateName = Settings.ParametersService.GetCurrentUserPrintTemplate(docType);
			var lst = GetTemplates(docType);
			if (!string.IsNullOrWhiteSpace(templateName))
			{
				result = lst.FirstOrDefault(p => p.Name == templateName);
			}
			// A configured name that matches no row also ends up here. With no rows at all and
			// throwExceptionNotExits false, null is returned.
			if (result == null)
			{
				result = lst.Count > 0 ? lst[0] : null;
			}

			if (throwExceptionNotExits && result == null)
			{
				throw new RESTException(Resources.PrintTemplateNotFound);
			}

			return result;
		}
	}
}
