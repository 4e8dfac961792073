/*
 * Carries a file's name and its raw bytes as one import request.
 */
namespace QuataVik.SME.Common.Models;

public class FileImportRequest
{
    public string Name { get; set; }

    public byte[] Content { get; set; }
}
