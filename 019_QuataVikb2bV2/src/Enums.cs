/*
 * Enumerations shared by the client's requests and results. Members marked with EnumMember carry
 * an explicit serialized name, here always identical to the member name.
 */
using System;
using System.Runtime.Serialization;

namespace QuataVik.b2b.V2;

/// <summary>
/// Each level is one bit, so levels combine: Public | Private is 5, and HasFlag tests a single
/// level.
/// </summary>
[Flags]
public enum AccessLevel
{
    Public = 1,
    Protected = 2,
    Private = 4
}

/// <summary>
/// The values are distinct powers of two, but the enum has no [Flags], so a combination such as 3
/// has no named member.
/// </summary>
public enum AppStateEnum
{
    [EnumMember(Value = "Undefined")]
    Undefined = 0,

    [EnumMember(Value = "Proposed")]
    Proposed = 1,

    [EnumMember(Value = "Sent")]
    Sent = 2,

    [EnumMember(Value = "Confirmed")]
    Confirmed = 4,

    [EnumMember(Value = "Rejected")]
    Rejected = 8,

    [EnumMember(Value = "Pending")]
    Pending = 16
}

public enum ColourEnum
{
    Default = 0,

    Blue = 1,

    Green = 2,

    Yellow = 3,

    Grey = 4,

    Black = 5,

    White = 6,

    Purple = 7,

    Orange = 8
}

/// <summary>
/// No explicit values are given, so AM is 0 and the type's default, and GE is 1.
/// </summary>
public enum CountryEnum
{
    [EnumMember(Value = "AM")]
    AM,

    [EnumMember(Value = "GE")]
    GE
}

/// <summary>
/// Զանգոցի տեսակը
/// </summary>
public enum DayType
{
    [EnumMember(Value = "Undefined")]
    Undefined = 0,

    [EnumMember(Value = "Holiday")]
    Holiday = 1,

    [EnumMember(Value = "PreHoliday")]
    PreHoliday = 2,

    [EnumMember(Value = "Workday")]
    Workday = 3,

    [EnumMember(Value = "WorkHoliday")]
    WorkHoliday = 4
}

public enum StateEnum
{
    [EnumMember(Value = "Undefined")]
    Undefined = 0,

    [EnumMember(Value = "Proposed")]
    Proposed = 1,

    [EnumMember(Value = "Base")]
    Base = 2,

    [EnumMember(Value = "New")]
    New = 4,

    [EnumMember(Value = "Closed")]
    Closed = 8,

    [EnumMember(Value = "Pending")]
    Pending = 16
}

public enum SuggestionStatus
{
    [EnumMember(Value = "Info")]
    Info,

    [EnumMember(Value = "Warning")]
    Warning,

    [EnumMember(Value = "Critical")]
    Critical,

    [EnumMember(Value = "Auto")]
    Auto
}

/// <summary>
/// Type of ab URL
/// </summary>
public enum UrlType
{
    /// <summary>
    /// Numbering starts at 1, so default(UrlType), which is 0, matches no member. These values key
    /// the dictionary returned by UrlRoutes.GetStaticUrls.
    /// </summary>
    Registration = 1,

    Map = 2,

    Calendar = 3,

    Actors = 4,

    Organizations = 5,

    UnitedProducts = 6,

    PharmacyProducts = 7,

    Portal = 8
}
