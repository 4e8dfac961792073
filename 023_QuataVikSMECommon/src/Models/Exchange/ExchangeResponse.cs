/*
 * Exchange results: a success flag with message, export counts with a file id, and a document
 * variant adding an Isn.
 */
namespace QuataVik.SME.Common.Models.Exchange
{
    public class ExchangeResponse
    {
        /// <summary>
        /// Операция прошла успешно
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Сообщение о возникшей ошибке
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Default construction means success with an empty message.
        /// </summary>
        public ExchangeResponse()
        {
            Success = true;
            Message = string.Empty;
        }

        public ExchangeResponse(string message)
        {
            Success = false;
            Message = message;
        }
    }

    public class ExchangeExportResponse
    {
        public int AllCount { get; set; }
        public int ErrorCount { get; set; }
        public string FileId { get; set; }
    }

    public class DocumentExchangeResponse : ExchangeResponse
    {
        /// <summary>
        /// Внутренний идентификатор записи
        /// </summary>
        public int Isn { get; set; }

        /// <summary>
        /// The base constructor sets Success true, so this body overrides it: a default
        /// DocumentExchangeResponse is failed with Isn 0.
        /// </summary>
        public DocumentExchangeResponse() : base()
        {
            Success = false;
            Isn = 0;
            Message = string.Empty;
        }

        /// <summary>
        /// Giving an Isn marks success, e.g. DocumentExchangeResponse(42) yields Success true and
        /// Isn 42.
        /// </summary>
        public DocumentExchangeResponse(int isn) : base()
        {
            Success = true;
            Isn = isn;
            Message = string.Empty;
        }

        /// <summary>
        /// Failure with a message; the base constructor already sets both, and Isn is set to 0.
        /// </summary>
        public DocumentExchangeResponse(string message) : base(message)
        {
            Success = false;
            Isn = 0;
            Message = message;
        }
    }
}
