namespace QuataVik.Cloud.Client.Edge
{
    /// <summary>Ответ на запрос получения файла</summary>
    public class DownloadResponse
    {
        /// <summary>Буфер</summary>
        public byte[] Buffer { get; set; }

        /// <summary>Количество полученных байтов</summary>
        public int BytesRead { get; set; }
    }
}
