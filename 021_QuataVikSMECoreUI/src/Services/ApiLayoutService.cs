/*
 * Implements ILayoutService by passing every call straight through to the Layout section of an API
 * client, so stored layouts, their captions and their bodies are read and written on the server.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.Layout;

namespace QuataVik.SME.Core.UI.Services
{
    public class ApiLayoutService : ILayoutService
    {
        /// <summary>
        /// Calls Settings.CreateApiClient on each access.
        /// </summary>
        private static ApiClient Client => Settings.CreateApiClient();
		public bool Store(LayoutRow layout) => Client.Layout.Store(layout);
		public List<LayoutRow> GetList(string name) => Client.Layout.GetList(name);
		public bool Delete(LayoutRow layout) => Client.Layout.Delete(layout);
		public bool EditCaption(LayoutRow layout, string newCaption) => Client.Layout.EditCaption(layout, newCaption);
		public string GetBody(LayoutRow layout) => Client.Layout.GetBody(layout);
		public bool IsDeleteLayoutRow(string name, string caption) => Client.Layout.IsDeleteLayoutRow(name, caption);
		public bool ExistsLayoutRow(string name, string caption) => Client.Layout.ExistsLayoutRow(name, caption);
	}
}
