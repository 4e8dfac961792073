/*
 * Generic struct that holds a filter's type with a typed start value and end value. Its explicit
 * interface members box these values as objects for code that reads IMultiFilterValue.
 */
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Client.Data
{
	public struct MultiFilterValue<T> : IMultiFilterValue
	{
		private T _value;
		private T _endValue;
		private MultiFilterTypes _filterType;
		public T Value { readonly get { return _value; } set { _value = value; } }
		public T EndValue { readonly get { return _endValue; } set { _endValue = value; } }
		public MultiFilterTypes FilterType { readonly get { return _filterType; } set { _filterType = value; } }
		object IMultiFilterValue.Value => Value;
		object IMultiFilterValue.EndValue => EndValue;
		/// <summary>
		/// When endValue is omitted, it is default(T), for example 0 for int or null for a
		/// reference type.
		/// </summary>
		public MultiFilterValue(T value, MultiFilterTypes filterType, T endValue = default)
		{
			_value = value;
			_endValue = endValue;
			_filterType = filterType;
		}

	}
}
