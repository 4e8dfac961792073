/*
 * Carries one API error as a plain property bag: a type and a message, plus an optional code and a
 * list of per-field problems. It is exposed to COM with a dual class interface. JSON serialization
 * drops the optional parts when they are null.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The fixed Guid is this class's COM identity, so changing it breaks existing registrations.
    /// </summary>
    [ComVisible(true)]
    [Guid("1F1B9890-9EFC-4791-8795-1F6836C9A6B4")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Error
    {
        // Fields
        private ErrorType _Type;
        private string _Message;
        private string _ErrorCode;
        private List<FieldError> _FieldErrors;

        // Methods
        public Error()
        {
        }

        // Properties
        public ErrorType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FieldError> FieldErrors
        {
            get { return _FieldErrors; }
            set { _FieldErrors = value; }
        }
    }

}
