/*
 * Marker attribute for fields or properties, allowed once per member and inherited by derived
 * members.
 */
using System;

namespace QuataVik.OpenBanking.Api.Common
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class NotSensitiveDataAttribute : Attribute { }
}
