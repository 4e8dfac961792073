/*
 * Stores grid substitutions by name in a dictionary with the default, case-sensitive comparer. Add
 * creates each grid through T's constructor that takes the name as its only argument. The explicit
 * IGridSubstitutions members expose the same grids typed as IPrintTemplateSubstitutionGrid.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.PrintTemplates;

public abstract class GridSubstitutions<T> : IGridSubstitutions where T : IPrintTemplateSubstitutionGrid
{
    public Dictionary<string, T> Substitutions { get; private set; }

    #region [ Constructors ]

    public GridSubstitutions() => Substitutions = [];

    #endregion

    #region [ Methods ]

    public int Count()
    {
        return Substitutions.Count;
    }
    
    public bool Contains(string name)
    {
        return Substitutions.ContainsKey(name);
    }
    
    public T Value(string name)
    {
        return Substitutions[name];
    }
    
    /// <summary>
    /// Dictionary.Add throws ArgumentException for a duplicate name. A T without a public
    /// single-string constructor fails in Activator.CreateInstance.
    /// </summary>
    public T Add(string name)
    {
        var gridSubstitution = (T)System.Activator.CreateInstance(typeof(T), [name]);
        Substitutions.Add(name, gridSubstitution);
        return gridSubstitution;
    }

    IPrintTemplateSubstitutionGrid IGridSubstitutions.Value(string name)
    {
        return Substitutions[name];
    }

    void IGridSubstitutions.ConvertToArmenianUnicode()
    {
        if (Substitutions != null)
        {
            foreach (var gridSubstitution in Substitutions)
            {
                gridSubstitution.Value.ConvertToArmenianUnicode();
            }
        }
    }

    IPrintTemplateSubstitutionGrid IGridSubstitutions.Add(string name)
    {
        return Add(name);
    }

    /// <summary>
    /// Builds a new dictionary on every access. Adding to or removing from the result does not
    /// change Substitutions.
    /// </summary>
    Dictionary<string, IPrintTemplateSubstitutionGrid> IGridSubstitutions.Substitutions => Substitutions.ToDictionary(x => x.Key, y =>  (IPrintTemplateSubstitutionGrid) y.Value);

    #endregion
}
