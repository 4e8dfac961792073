/*
 * Shows a modal window and then rethrows any exception the window stored in ExceptionDispatchInfo,
 * so errors raised inside the dialog reach the caller.
 */
using System.Windows;

namespace QuataVik.SME.Core.UI.ExceptionDispatch
{
    public static class ExceptionDispatchHelper
    {
        public static bool? ShowDialogWithExceptionHandling<T>(this T window) where T : Window, IExceptionDispatchHandler
        {
            var dialogResult = window.ShowDialog();
            if (window.ExceptionDispatchInfo != null)
            {
                // When this throws, the dialog result is not returned.
                window.ExceptionDispatchInfo.Throw();
            }
            return dialogResult;
        }
    }
}
