using System;
using QuataVik.SME.Core.UI.SmartEnums;

#nullable enable

namespace QuataVik.SME.Core.UI.VersionManagement;

/// <summary>
/// Специальный аттрибут, который указывает на то, что данный класс содержит версии, вручную накатанные по скрипту
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class CurrentVersionAttribute : Attribute
{
    /// <summary>
    /// Специальный аттрибут, который указывает на то, что данный класс содержит версии, вручную накатанные по скрипту
    /// </summary>
    public CurrentVersionAttribute()
    {
    }
}
