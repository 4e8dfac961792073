/*
 * Holds the caption, text, image and history item shown by one toast notification.
 */
using QuataVik.SME.Core.UI.StandartWindow;
using DevExpress.Mvvm;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI;
public class ToastNotificationViewModel : ViewModelBase
{
    /// <summary>
    /// Fills placeholder caption and text with a bundled update icon.
    /// </summary>
    public ToastNotificationViewModel()
    {
        this.Caption = "Caption";
        this.Text = "Text";
        this.Image = ImageService.GetImage("software_update_available_32.svg");
    }

    /// <summary>
    /// image is a name resolved by ImageService.GetImage, and HistoryItem starts null.
    /// </summary>
    public ToastNotificationViewModel(string caption, string text, string image)
    {
        this.Text = text;
        this.Caption = caption;
        this.Image = ImageService.GetImage(image);
        this.HistoryItem = null;
    }

    public string Caption
    {
        get;
        set;
    }

    public string Text
    {
        get;
        set;
    }

    public ImageSource Image
    {
        get;
        set;
    }

    public HistoryItem HistoryItem
    {
        get;
        set;
    }
}
