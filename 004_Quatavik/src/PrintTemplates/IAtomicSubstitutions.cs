/*
 * Defines the contract for a set of single-value substitutions keyed by code. Typed Add overloads
 * cover primitives, dates and nullable times, and entries can be looked up by code. Internal hooks
 * convert the entries to Armenian Unicode and list them sorted by length.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.PrintTemplates
{
	public interface IAtomicSubstitutions
	{
		Dictionary<string, object> Substitutions { get; }
		bool Contains(string code);
		int Count();
		object Value(string code);
		void Add(string code, object value);
		void Add(string code, bool value);
		void Add(string code, byte value);
		void Add(string code, char value);
		void Add(string code, decimal value);
		void Add(string code, double value);
		void Add(string code, float value);
		void Add(string code, int value);
		void Add(string code, long value);
		void Add(string code, short value);
		void Add(string code, DateTime value);
		void Add(string code, DateTime? value);
		void Add(string code, TimeSpan? value);
		
		internal void ConvertToArmenianUnicode();
		internal List<AtomicSubstitution> GetSortedByLengthSubstitutions();

	}
}
