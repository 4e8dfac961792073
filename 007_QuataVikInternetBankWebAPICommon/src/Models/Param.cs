/*
 * Pairs a string key with an object value, whose runtime type decides how it is serialized.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Param
    {

        private string _Key;
        public string Key
        {
            get { return this._Key; }
            set { this._Key = value; }
        }

        private object _Value;
        public object Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }
}
