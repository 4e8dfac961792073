/*
 * Pairs a region code with its display text. Each property just wraps a backing field, and both
 * read null until assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    public class AlronorGiftCardRegion
    {
        private string _Code;
        private string _Text;

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
    }
}
