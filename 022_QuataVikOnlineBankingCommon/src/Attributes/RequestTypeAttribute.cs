/*
 * Attribute linking a request type to a permission name and a RequestObjectType value.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

public class RequestTypeAttribute : Attribute
{
    public string Permission { get; set; }

    public RequestObjectType ObjectType { get; set; }
}
