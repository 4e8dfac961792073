/*
 * Dialog contract with a DVPId; a Window subclass meets ShowDialog through its inherited method.
 */
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories
{
    public interface IDirectoryDialogWindow
    {
        int DVPId { get; set; }
        bool? ShowDialog();
    }
}
