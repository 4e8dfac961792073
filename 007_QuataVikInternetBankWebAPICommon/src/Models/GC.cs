
/*
 * Derives from TP and adds no members; its constructor does nothing further.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class GC : TP
    {
        public GC()
        {

        }
    }
}
