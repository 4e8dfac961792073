/*
 * Thrown by the client when the terminal reports failure, carrying that reply, or with only a
 * message when the reply's operation differs.
 */
using System;

namespace QuataVik.TorviLia
{
    public class TorviLiaException : Exception
    {
        public RequestResponseModel Response { get; private set; }

        public TorviLiaException(RequestResponseModel response) : base($"{response.responseCode}: {response.responseText}")
        {
            Response = response;
        }

        /// <summary>
        /// Response stays null here, so handlers should check it before use.
        /// </summary>
        public TorviLiaException(string message) : base(message)
        {
            this.Response = null;
        }
    }
}
