using System;

#nullable enable

namespace QuataVik.SME.Core.UI.VersionManagement;

/// <summary>
/// Attribute for methods which implement changes.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
public class ChangeAttribute : Attribute
{
    /// <summary>
    /// Аттрибут, который указывает на то, что данный метод в upgrade-классе реализует изменение
    /// </summary>
    /// <param name="number">Порядковый номер измерния в upgrade-классе</param>
    public ChangeAttribute(short number)
    {
        // Sets the run order within the upgrade class. It must be unique per class, and once a
        // change count is stored only higher numbers run.
        Number = number;
    }


    /// <summary>
    /// Порядковый номер обновления в upgrade-классе
    /// </summary>
    public short Number { get; }
}
