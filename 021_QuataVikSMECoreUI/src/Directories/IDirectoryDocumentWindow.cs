/*
 * Document window contract whose bool? ShowDialog a Window subclass already inherits.
 */
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories
{
    public interface IDirectoryDocumentWindow
    {
        bool? ShowDialog();
    }
}
