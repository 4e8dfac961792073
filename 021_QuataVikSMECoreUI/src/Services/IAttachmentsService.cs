/*
 * Reads and stores files and links attached to a document identified by its Guid, exports an
 * attachment to a path, imports one from bytes, and reports the last modify date.
 */
using QuataVik.SME.Common.Models.Attachments;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IAttachmentsService
    {
        List<FileRow> GetFiles(Guid docISN);
        List<LinkRow> GetLinks(Guid docISN);
        void StoreFiles(AttachmentRequestModel attachment);
        void StoreLinks(AttachmentRequestModel attachment);
        void ExportFromDBToFile(Guid docISN, string fileNameWithPath, string fileName);
        DateTime GetLastModifyDate(Guid docISN);
        void ImportFromFileToDB(Guid docISN, string fileName, byte[] file);
    }
}
