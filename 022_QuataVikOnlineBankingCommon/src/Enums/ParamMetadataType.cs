namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kinds of parameter metadata, numbered implicitly from 1 after NotSet, so inserting a member
/// shifts every later value.
/// </summary>
public enum ParamMetadataType
{
    NotSet = 0,
    IntParam,
    StringParam,
    CurrencyParam,
    LocalizableLabelParam,
    TimeParam,
    VersionParam,
    CardMaskParam,
    DateParam,
    BoolParam,
    CountryCodesParam,
    DataSourceParam,
    DocumentTypesParam,
    EnumParam,
    ImageFileParam
}
