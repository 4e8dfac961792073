/*
 * Printable user details: a name and a description, bound as Name and Description.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;

namespace QuataVik.SME.Trade.UI.Printing
{
    public class UserInfo
    {
        [PrintDataMember("Name")]
        public string Name { get; set; }

        [PrintDataMember("Description")]
        public string UserDesc { get; set; }
    }
}
