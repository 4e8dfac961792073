/*
 * Asks to copy access settings from user SourceId to user DestId, with one flag per kind of
 * setting choosing which kinds are copied.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class CopyUserAccessRequestModel
{
    public int DestId { get; set; }

    public int SourceId { get; set; }

    public bool CopyUserPermissions { get; set; }

    public bool CopyStorageAccess { get; set; }

    public bool CopyCashesAccess { get; set; }

    public bool CopyDocOptions { get; set; }

    public bool CopyMTFavourites {  get; set; }
}
