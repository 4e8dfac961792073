/*
 * Resolves display captions and edits them through the API. A caption id is looked up first as a
 * property of the Resources class, then in the user-defined string resource cache, and otherwise
 * the id itself is returned. The Store, Update and Delete calls each go to the extensions routes
 * of a new API client, then refresh the StringResources cache so the change becomes visible to
 * lookups.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.StringResources;
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Core.UI.Caches;

namespace QuataVik.SME.Core.UI.Services
{
	public class StringResourceService : IStringResourceService
	{
		/// <summary>
		/// A blank id gives "". For example, "SaveCaption" with no Resources property and no cached
		/// entry returns "SaveCaption" unchanged.
		/// </summary>
		public virtual string GetStringResource(string captionId)
		{
			if (string.IsNullOrWhiteSpace(captionId))
			{
				return "";
			}

			var resource = (string)typeof(Resources).GetProperty(captionId)?.GetValue(captionId);

			// The user-defined cache is consulted only when Resources has no such property, so
			// built-in captions take precedence.
			if (resource == null && TryGetUserDefinedResource(captionId, out resource))
			{
				return resource;
			}

			return resource ?? captionId;
		}

		private static bool TryGetUserDefinedResource(string captionId, out string? resource)
		{
			resource = null;
			// The cache service is resolved from the service provider on every call.
			ResourcesCacheRow? userdefinedResource = Settings.ServiceProvider.GetRequiredService<CoreCacheService>().StringResources.GetItem(captionId);
			if (userdefinedResource != null)
			{
				resource = userdefinedResource.Caption;
				return true;
			}

			return false;
		}

		public virtual List<KeyValuePair<string, string>> GetSystemStringResources()
		{
			return GetSystemStringResources(typeof(Resources));
		}

		public StringResource Load(string captionId)
		{
			var request = new StringResourceRequest { CaptionId = captionId };
			return Settings.CreateApiClient().ExtensionsRoutes.LoadResource(request);
		}

		public void Store(List<StringResource> resources)
		{
			Settings.CreateApiClient().ExtensionsRoutes.StoreResources(resources);
			Settings.CoreCacheService.StringResources.Refresh(true, false);
		}

		public void Update(StringResource resource)
		{
			Settings.CreateApiClient().ExtensionsRoutes.UpdateResource(resource);
			Settings.CoreCacheService.StringResources.Refresh(true, false);
		}

		public void Delete(string name)
		{
			Settings.CreateApiClient().ExtensionsRoutes.DeleteResource(name);
			Settings.CoreCacheService.StringResources.Refresh(true, false);
		}

		/// <summary>
		/// Collects name and value pairs for each public static string property of the given type.
		/// Subclasses can pass their own resource class.
		/// </summary>
		protected List<KeyValuePair<string, string>> GetSystemStringResources(Type type)
		{
			var res = new List<KeyValuePair<string, string>>();
			var names = type.GetProperties(BindingFlags.Static | BindingFlags.Public);
			foreach (var name in names)
			{
				if (name.PropertyType == typeof(string))
				{
					res.Add(new KeyValuePair<string, string>(name.Name, name.GetValue(null, null) as string));
				}
			}
			return res;
		}

	}
}
