/*
 * Holds fixed web addresses as const strings. Each is compiled into every assembly that reads it,
 * so changing one requires rebuilding those assemblies.
 */
namespace QuataVik.SME.Core.UI.Constants
{
    public static class Links
    {
        public const string ASWebSite = "http://www.vendor.example";
        public const string TeamViewerDownload = "https://download.vendor.example/TechSupport/AsRemoteSupport.exe";
        public const string AnyDeskDownload = "https://download.anydesk.com/AnyDesk.exe";
        public const string Telegram = "https://t.me/+TELEGRAM_INVITE_CODE";
        public const string Youtube = "http://www.youtube.com/VendorChannel";
        public const string YoutubeAccountant = "https://www.youtube.com/playlist?list=YOUTUBE_PLAYLIST_ID";
        public const string LiveChat = "https://secure.livechatinc.com/licence/LIVECHAT_LICENCE_ID/v2/open_chat.cgi?groups=0";
    }
}
