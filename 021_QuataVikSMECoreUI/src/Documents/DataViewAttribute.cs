/*
 * Attribute allowed at most once on a class, holding a read-only short data provider type number.
 */
using System;

namespace QuataVik.SME.Core.UI.Documents;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class DataViewAttribute : Attribute
{
    public short DataProviderType { get; }

    public DataViewAttribute(short dataProviderType)
    {
        DataProviderType = dataProviderType;
    }
}
