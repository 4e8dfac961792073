/*
 * Describes one menu entry with an id, a title, a level, a parent and an optional badge, built
 * through a chain of constructors that all end in the five-argument one.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class MenuItem
    {
        private string _Id;
        private string _Title;
        private int _Level;
        private string _Parent;
        private string _Badge;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        public string Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft.Json leaves the Badge key out of the output
        /// when it is null, which is the case after either shorter constructor.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Badge
        {
            get { return _Badge; }
            set { _Badge = value; }
        }

        /// <summary>
        /// Starts from empty strings and a level of -1.
        /// </summary>
        public MenuItem() : this(string.Empty, string.Empty, -1, string.Empty, null)
        {

        }

        public MenuItem(string id, string title, int level, string parent) : this(id, title, level, parent, null)
        {

        }

        public MenuItem(string id, string title, int level, string parent, string badge)
        {
            Id = id;
            Title = title;
            Level = level;
            Parent = parent;
            Badge = badge;
        }
    }
}
