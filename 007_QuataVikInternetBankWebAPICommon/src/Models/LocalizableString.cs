/*
 * Holds one text in three languages, filled with empty strings, from three given strings, or from
 * a LocalizableLabel.
 */
using QuataVik.OnlineBanking.Common;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class LocalizableString
    {
        // Fields
        private string _Hy;
        private string _En;
        private string _Ru;

        // Properties
        public string Hy
        {
            get { return _Hy; }
            set { _Hy = value; }
        }

        public string En
        {
            get { return _En; }
            set { _En = value; }
        }

        public string Ru
        {
            get { return _Ru; }
            set { _Ru = value; }
        }

        /// <summary>
        /// Starts every language as an empty string rather than null.
        /// </summary>
        public LocalizableString()
        {
            Hy = string.Empty;
            En = string.Empty;
            Ru = string.Empty;
        }

        public LocalizableString(string arm, string eng, string rus)
        {
            Hy = arm;
            En = eng;
            Ru = rus;
        }

        /// <summary>
        /// Reads each language from the label by culture name: hy-AM into Hy, en-US into En and
        /// ru-RU into Ru. Whatever GetTextByLanguage returns is stored unchanged.
        /// </summary>
        public LocalizableString(LocalizableLabel value)
        {
            Hy = value.GetTextByLanguage("hy-AM");
            En = value.GetTextByLanguage("en-US");
            Ru = value.GetTextByLanguage("ru-RU");
        }
    }
}
