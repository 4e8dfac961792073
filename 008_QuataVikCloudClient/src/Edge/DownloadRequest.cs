namespace QuataVik.Cloud.Client.Edge
{
    /// <summary>Запрос на получение файла</summary>
    public class DownloadRequest
    {
        /// <summary>Имя файла</summary>
        public string FileName { get; set; }

        /// <summary>Смещение в байтах</summary>
        public long Offset { get; set; }

        /// <summary>Длина буфера</summary>
        public int BufferLength { get; set; }



    }
}
