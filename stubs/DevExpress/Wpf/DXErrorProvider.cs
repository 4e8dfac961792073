// Stand-in for DevExpress.XtraEditors.DXErrorProvider (not served): the error description a data row
// fills in and the interface the project's rows implement. No validation logic of its own.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Warning, Critical }

    public class ErrorInfo
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.None;
    }

    /// <summary>A row that reports its own errors, as a whole and per property.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }
}
