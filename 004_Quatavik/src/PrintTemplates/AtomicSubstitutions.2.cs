/*
 * Stores template substitution values by code in a case-insensitive dictionary; the typed Add
 * overloads box each value, and Value reads convert it through ToGeneric. A missing code reads as
 * an empty string, and a nullable date or time span with no value is also stored as an empty
 * string. Through IAtomicSubstitutions the set can convert its string values to Armenian Unicode
 * and list its entries longest code first.
 */
using System;
using System.Collections.Generic;

using Quatavik.PrintTemplates2.Data;
using Quatavik.PrintTemplates2.Helper;

using QuataVik.EVVOVEX.Common.Language.Extensions;

namespace QuataVik.PrintTemplates
{
    public abstract class AtomicSubstitutions<T> : IAtomicSubstitutions
    {
        /// <summary>
        /// Ordinal, case-insensitive keys: "Name" and "NAME" are the same code, and adding an
        /// existing code throws ArgumentException from Dictionary.Add.
        /// </summary>
        public Dictionary<string, object> Substitutions { get; private set; } =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public int Count()
        {
            return Substitutions.Count;
        }

        public bool Contains(string code)
        {
            return Substitutions.ContainsKey(code);
        }

        /// <summary>
        /// A missing code arrives as string.Empty, so for a numeric T the conversion fails and
        /// ToGeneric throws InvalidTemplateException, while for a string T the empty string is
        /// returned.
        /// </summary>
        public T Value(string code)
        {
            return GetValue(code).ToGeneric<T>();
        }

        /// <summary>
        /// The only virtual Add; AtomicSubstitutions overrides it to clean string values.
        /// </summary>
        public virtual void Add(string code, T value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, object value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, bool value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, byte value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, char value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, decimal value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, double value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, float value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, int value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, long value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, short value)
        {
            Substitutions.Add(code, value);
        }

        public void Add(string code, DateTime value)
        {
            Substitutions.Add(code, value);
        }

        /// <summary>
        /// Null is stored as string.Empty rather than null, so Value returns an empty string for
        /// it; a present value is stored boxed as DateTime.
        /// </summary>
        public void Add(string code, DateTime? value)
        {
            Substitutions.Add(code, !value.HasValue ? string.Empty : value.Value);
        }

        public void Add(string code, TimeSpan? value)
        {
            Substitutions.Add(code, !value.HasValue ? string.Empty : value.Value);
        }

        object IAtomicSubstitutions.Value(string code)
        {
            return GetValue(code);
        }

        private object GetValue(string code)
        {
            if (Substitutions.TryGetValue(code, out object value))
            {
                return value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds a new dictionary with the same case-insensitive comparer, converting only string
        /// values with ToArmenianUnicode, and then swaps it in; code that still holds the old
        /// dictionary keeps the unconverted values.
        /// </summary>
        void IAtomicSubstitutions.ConvertToArmenianUnicode()
        {

            if (Substitutions != null)
            {
                var dic = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

                foreach (var pair in Substitutions)
                {
                    if (pair.Value is string)
                    {
                        dic.Add(pair.Key, pair.Value.ToString().ToArmenianUnicode());
                    }
                    else
                    {
                        dic.Add(pair.Key, pair.Value);
                    }
                }

                Substitutions = dic;
            }

        }

        /// <summary>
        /// Returns a new list on each call, copied from the dictionary and sorted with
        /// AtomicSubstitution.CompareTo so that the longest codes come first; an empty set gives an
        /// empty list.
        /// </summary>
        List<AtomicSubstitution> IAtomicSubstitutions.GetSortedByLengthSubstitutions()
        {
            var sorted = new List<AtomicSubstitution>();

            if (this.Substitutions.Count > 0)
            {
                AtomicSubstitution[] subs = new AtomicSubstitution[Substitutions.Count];

                int i = 0;

                foreach (string key in Substitutions.Keys)
                {
                    subs[i] = new AtomicSubstitution(key, Substitutions[key]);

                    i++;
                }

                Array.Sort(subs);
                sorted.AddRange(subs);
            }

            return sorted;
        }
    }
}
