using System;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// This is actually a marker (not an attribute). It indicates that this class is a new document, i.e. uses new document service
/// </summary>
public class NewDocumentAttribute : Attribute
{
    /// <summary>
    /// Points to Model class (which inherits from <see cref="ModelBase" /> or <see cref="ListItemBase" />) name, to be used in DetailsModule base property
    /// </summary>
    public string ModelName { get; set; }
}

/// <summary>
/// This is actually a marker (not an attribute). It indicates that this class is an old document, i.e. uses old document service
/// </summary>
public class OldDocumentAttribute : Attribute
{
}
