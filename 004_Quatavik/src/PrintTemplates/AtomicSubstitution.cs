/*
 * Pairs a substitution code with its value and orders the pairs longest code first, breaking ties
 * by culture-sensitive string comparison, giving for example "ABC", "AA", "AB". A null other, or
 * an other with a null Code, sorts after this one.
 */
using System;

namespace QuataVik.PrintTemplates
{
    class AtomicSubstitution : IComparable<AtomicSubstitution>
    {
        public string Code;
        public object Value;

        public AtomicSubstitution(string code, object value)
        {
            this.Code = code;
            this.Value = value;
        }

        public int CompareTo(AtomicSubstitution other)
        {
            if (other == null || other.Code == null)
            {
                return -1;
            }

            var compare = -Code.Length.CompareTo(other.Code.Length);
            if (compare != 0)
            {
                return compare;
            }

            return Code.CompareTo(other.Code);
        }
    }
}
