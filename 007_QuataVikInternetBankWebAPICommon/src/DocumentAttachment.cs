/*
 * Holds one attachment as a name, a size, raw bytes and an action value, all behind plain get/set
 * properties with no checks; FileSize is stored on its own and nothing ties it to the byte array's
 * length.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DocumentAttachment
    {
        private string _Name;
        private long _FileSize;
        private byte[] _Attachment;
        private AttachmentAction _Action;
        public string Name { get => _Name; set => _Name = value; }
        public long FileSize { get => _FileSize; set => _FileSize = value; }
        public byte[] Attachment { get => _Attachment; set => _Attachment = value; }
        public AttachmentAction Action { get => _Action; set => _Action = value; }
    }
}
