/*
 * Tags a class, at most once, with a short print model type.
 */
namespace QuataVik.SME.Common.Printing
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PrintModelAttribute(short type) : Attribute
    {
        public short Type { get; } = type;
    }
}
