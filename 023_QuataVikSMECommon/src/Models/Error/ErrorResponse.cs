namespace QuataVik.SME.Common.Models.Error
{
    public class ErrorDetail
    {
        public string Message { get; set; }
        public int Number { get; set; }
        /// <summary>
        /// -1 marks a detail that has no error number.
        /// </summary>
        public ErrorDetail(string message, int number = -1)
        {
            Message = message;
            Number = number;
        }
    }

    /// <summary>
    /// Error payload sent to the client; Visible is true by default.
    /// </summary>
    public class ErrorResponse
    {
        public int? Code { get; set; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;
        public string Error { get; set; }
        public string StackTrace { get; set; }
        public List<ErrorDetail> ErrorDetails { get; set; }
        /// <summary>
        /// Если задано в истинное значение, то сообщение об ошибке должно быть показано в окне,
        /// иначе - в основном окне
        /// </summary>
        public bool IsRestException { get; set; }
    }
}
