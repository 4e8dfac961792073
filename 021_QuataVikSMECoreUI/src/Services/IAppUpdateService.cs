/*
 * Tracks whether an update is available and attempts file or full app updates; updateRequired
 * defaults to false.
 */
namespace QuataVik.SME.Core.UI.Services
{
    public interface IAppUpdateService
    {
        bool UpdateAvailable { get; set; }
        void TryUpdateAppFiles(bool updateRequired = false);
        void TryUpdateApp();
    }
}
