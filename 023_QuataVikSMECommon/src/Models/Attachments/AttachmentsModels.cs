/*
 * Models for attaching files and links to a record identified by ISN. File and link rows share
 * description, user and modification fields from BaseRow, and each row type can copy itself.
 */
namespace QuataVik.SME.Common.Models.Attachments;

public class AttachmentRequestModel
{
    /// <summary>
    /// default! leaves both lists null until a caller assigns them, despite their non-nullable
    /// types.
    /// </summary>
    public List<FileRow> FileRows { get; set; } = default!;
    public List<LinkRow> LinkRows { get; set; } = default!;
    public Guid ISN { get; set; } = Guid.Empty;

    public String Caption { get; set; } = string.Empty;
}

public class AttachmentFileImportRequestModel
{
    public Guid ISN { get; set; }
    public String? FileName { get; set; }
    public byte[]? File { get; set; } = default!;
}

public class BaseRow
{
    public string Description { get; set; }
    public int UserId { get; set; }
    public DateTime LastModifyDate { get; set; }
    public string UserName { get; set; }
    public string CompName { get; set; }
    public bool IsNew { get; set; }

    public BaseRow()
    {
        // Text fields start empty, so a fresh row never holds null strings.
        Description = "";
        UserName = "";
        CompName = "";
        IsNew = false;
    }
}        
   
public class FileRow : BaseRow
{
    public string FileName { get; set; } = "";
    public string FileNameWithPath { get; set; } = "";
    public decimal Size { get; set; }

    public FileRow Clone()
    {
        // The copy takes only description, file name, path, size and IsNew; UserId,
        // LastModifyDate, UserName and CompName stay at their defaults in it.
        return new FileRow() { Description = this.Description, FileName = this.FileName, FileNameWithPath = this.FileNameWithPath, Size = this.Size, IsNew = this.IsNew };
    }
}

public class LinkRow : BaseRow
{
    public string Link { get; set; }

    public LinkRow() 
    {
        Link = ""; 
    }

    public LinkRow Clone()
    {
        // Copies only description, link and IsNew; the user and modification fields keep their
        // defaults.
        return new LinkRow() { Description = this.Description, Link = this.Link, IsNew = this.IsNew };
    }
}
