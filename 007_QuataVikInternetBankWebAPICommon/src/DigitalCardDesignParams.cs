/*
 * Links an integer card id to a design that is given both as a string and as a nullable id.
 * Nothing here ties the two together or requires either one.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class DigitalCardDesignParams
    {
        #region Fields & Properties

        private int _CardId;
        public int CardId
        {
            get { return _CardId; }
            set { _CardId = value; }
        }

        private string _Design;
        public string Design
        {
            get { return _Design; }
            set { _Design = value; }
        }

        private int? _DesignId;
        public int? DesignId
        {
            get { return _DesignId; }
            set { _DesignId = value; }
        }

        #endregion
    }
}
