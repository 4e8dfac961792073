/*
 * Holds a URL, a customization name and a field name that together identify a URL-based data
 * source. All three are strings that stay null until assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class UrlDataSourceParams
	{
        private string _Url;
        private string _CustomizationName;
        private string _FieldName;

        public UrlDataSourceParams()
        {
        }

        #region Public Properties

        public string Url { get => _Url; set => _Url = value; }
        public string CustomizationName { get => _CustomizationName; set => _CustomizationName = value; }
        public string FieldName { get => _FieldName; set => _FieldName = value; }
        #endregion
    }
}
