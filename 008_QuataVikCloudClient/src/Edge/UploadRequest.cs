using System;

namespace QuataVik.Cloud.Client.Edge
{
    /// <summary>Запрос на передачу файла</summary>
    public class UploadRequest
    {
        /// <summary>Имя файла</summary>
        public string FileName { get; set; }

        /// <summary>Буфер</summary>
        public byte[] Buffer { get; set; }

        /// <summary>Смещение в байтах</summary>
        public long Offset { get; set; }

        /// <summary>Длина байтов для передачи</summary>
        public int BytesLength { get; set; }




    }
}
