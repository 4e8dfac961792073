/*
 * Describes one application type with an id, a title and an image URL, all passed in together
 * through the constructor.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ApplicationType
    {
        private string _Id;
        private string _Title;
        private string _ImageUrl;

        public string Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
            }
        }
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
            }
        }
        public string ImageUrl
        {
            get { return _ImageUrl; }
            set
            {
                _ImageUrl = value;
            }
        }

        /// <summary>
        /// This is the class's only constructor, so every instance starts with all three values
        /// supplied; each goes through its setter, which stores it unchanged, null included.
        /// </summary>
        public ApplicationType(string id, string title, string imageUrl)
        {
            Id = id;
            Title = title;
            ImageUrl = imageUrl;
        }
    }
}
