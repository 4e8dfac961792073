namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Grouping of parameters into general, security, Digipass, technical and configuration.
/// </summary>
public enum ParamCategory : byte
{
    General = 0,
    Security = 1,
    Digipass = 2,
    Technical = 3,
    Configuration  = 4
}
