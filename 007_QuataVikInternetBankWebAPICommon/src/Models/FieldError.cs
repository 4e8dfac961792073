/*
 * Describes one validation problem tied to a field, with an optional second field, carrying a
 * message, a reason and a decoded message. It is COM-visible like Error, which holds a list of
 * these.
 */
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("B9F7B598-8BFD-4EC8-B2F1-548BC9740F8F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class FieldError
    {
        /// <summary>
        /// Chains to the full constructor with five empty strings, so a default-built instance has
        /// no null members. COM creation also needs this public parameterless form.
        /// </summary>
        public FieldError() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Assigns through the properties, so null arguments are stored as null, unlike with the
        /// default constructor.
        /// </summary>
        public FieldError(string field, string field2, string message, string reason, string decodedMessage)
        {
            Field = field;
            Field2 = field2;
            Message = message;
            Reason = reason;
            DecodedMessage = decodedMessage;
        }

        private string _Field;
        public string Field
        {
            get { return _Field; }
            set { _Field = value; }
        }

        private string _Field2;
        public string Field2
        {
            get { return _Field2; }
            set { _Field2 = value; }
        }

        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        private string _Reason;
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        private string _DecodedMessage;
        public string DecodedMessage
        {
            get { return _DecodedMessage; }
            set { _DecodedMessage = value; }
        }
    }

}
