/*
 * A RESTException that carries no message and keeps the BadRequest default status.
 */
namespace QuataVik.SME.Common.Exceptions
{
    public class InvisibleException : RESTException
    {
        public InvisibleException()
            : base()
        {

        }
    }
}
