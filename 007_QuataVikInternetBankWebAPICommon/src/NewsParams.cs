/*
 * Filters news by menu item, by an always-visible flag and by whether viewed items are included.
 * IsAlwaysVisible is nullable, so null is a distinct third state from true and false.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class NewsParams
	{
        private string _MenuItem;
        private bool? _IsAlwaysVisible;
        private bool _IncludeViewed;

        public NewsParams()
        {
            // Viewed items are left out unless the caller sets this flag to true.
            IncludeViewed = false;
        }

        #region Public Properties

        public string MenuItem { get => _MenuItem; set => _MenuItem = value; }
        public bool? IsAlwaysVisible { get => _IsAlwaysVisible; set => _IsAlwaysVisible = value; }
        public bool IncludeViewed { get => _IncludeViewed; set => _IncludeViewed = value; }
        #endregion
    }
}
