namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// What a link targets: a URL, a document type, a module, or a URL with an access code.
/// </summary>
public enum LinkType : byte
{
    NotSet = 0,
    Url = 1,
    DocumentType = 2,
    Module = 3,
    UrlWithAccessCode = 4
}
