/*
 * Forwards attachment operations for a document, identified by its docISN Guid, to the API
 * client's Attachments routes; only the export writes to the local file system.
 */
using System.IO;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models.Attachments;

namespace QuataVik.SME.Core.UI.Services;

public class AttachmentsService : IAttachmentsService
{
    /// <summary>
    /// Each access calls Settings.CreateApiClient(); no client is kept between calls.
    /// </summary>
    static ApiClient Client => Settings.CreateApiClient();
    
    public List<FileRow> GetFiles(Guid docISN)
    {
        return Client.Attachments.GetFiles(docISN);
    }

    public List<LinkRow> GetLinks(Guid docISN)
    {
        return Client.Attachments.GetLinks(docISN);
    }

    public void StoreFiles(AttachmentRequestModel attachment)
    {
        Client.Attachments.StoreFiles(attachment);
    }

    public void StoreLinks(AttachmentRequestModel attachment)
    {
        Client.Attachments.StoreLinks(attachment);
    }

    public void ExportFromDBToFile(Guid docISN, string fileNameWithPath, string fileName)
    {
        var byteArray = Client.Attachments.ExportFromDBToFile(docISN, fileName);   
        // The whole file is held in memory, and File.WriteAllBytes creates or overwrites the
        // target; fileName selects the attachment and fileNameWithPath the destination.
        File.WriteAllBytes(fileNameWithPath, byteArray);
    }

    public void ImportFromFileToDB(Guid docISN, string fileName, byte[] file)
    {
        Client.Attachments.ImportFromFileToDB(docISN, fileName, file);
    }

    public DateTime GetLastModifyDate(Guid docISN)
    {
        return Client.Attachments.GetLastModifyDate(docISN);
    }
}
