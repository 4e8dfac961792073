/*
 * Bundles the atomic, grid and image substitution sets for one template. The constructor creates
 * one instance of each, and ConvertToArmenianUnicode converts the atomic and grid sets but not the
 * images.
 */
using System;

namespace QuataVik.PrintTemplates;

public abstract class PrintTemplateSubstitution<A, G> : IPrintTemplateSubstitution where A : IAtomicSubstitutions, new() where G : IGridSubstitutions, new() 
{
    public A AtomicSubstitutions { get; private set; }
    public G GridSubstitutions { get; private set; }
    public ImageSubstitutions ImageSubstitutions { get; private set; }

    #region [ Constructors ]

    public PrintTemplateSubstitution()
    {
        // The new() constraints on A and G ensure these calls find a parameterless constructor.
        AtomicSubstitutions = Activator.CreateInstance<A>();
        GridSubstitutions = Activator.CreateInstance<G>();
        ImageSubstitutions = new ImageSubstitutions();
    }

    #endregion

    #region [ Methods ]

    /// <summary>
    /// ImageSubstitutions is not converted; only the atomic and grid sets are.
    /// </summary>
    public void ConvertToArmenianUnicode()
    {
        AtomicSubstitutions.ConvertToArmenianUnicode();
        GridSubstitutions.ConvertToArmenianUnicode();
    }

    IAtomicSubstitutions IPrintTemplateSubstitution.AtomicSubstitutions => AtomicSubstitutions;

    IGridSubstitutions IPrintTemplateSubstitution.GridSubstitutions => GridSubstitutions;

    #endregion
}
