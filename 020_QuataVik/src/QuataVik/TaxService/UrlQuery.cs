/*
 * Collects name/value pairs in insertion order and renders them as a URL query string. Each typed
 * Add overload turns its value into text, using invariant culture for numbers and dates, and
 * nullable overloads add nothing when they have no value. ToString and AppendTo share one
 * rendering path. Implementing IEnumerable lets collection-initializer syntax call Add.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuataVik.TaxService
{
	public class UrlQuery : System.Collections.IEnumerable
	{
		private readonly List<Tuple<string, string>> parameters = new List<Tuple<string, string>>();

		/// <summary>
		/// Skips null or empty values unless addEmpty is true, in which case an empty value renders
		/// as "name=".
		/// </summary>
		public void Add(string name, string value, bool addEmpty = false)
		{
			if (addEmpty || !string.IsNullOrEmpty(value))
			{
				parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value)));
			}
		}

		public void Add(string name, long? value)
		{
			if (value.HasValue)
			{
				Add(name, value.Value);
			}
		}

		public void Add(string name, long value)
		{
			parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
		}

		public void Add(string name, int? value)
		{
			if (value.HasValue)
			{
				Add(name, value.Value);
			}
		}

		public void Add(string name, int value)
		{
			parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString(CultureInfo.InvariantCulture))));
		}

		public void Add(string name, DateTime? value)
		{
			if (value.HasValue)
			{
				Add(name, value.Value);
			}
		}

		public void Add(string name, DateTime value)
		{
			// The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no offset, and escaping turns each
			// colon into %3A.
			parameters.Add(new Tuple<string, string>(name, Uri.EscapeDataString(value.ToString("s", CultureInfo.InvariantCulture))));
		}

		public void Add(string name, bool? value)
		{
			if (value.HasValue)
			{
				Add(name, value.Value);
			}
		}

		public void Add(string name, bool value)
		{
			// Writes lowercase true/false rather than the True/False that bool.ToString gives.
			parameters.Add(new Tuple<string, string>(name, value ? "true" : "false"));
		}

		public void Add(string name, Guid? value)
		{
			if (value.HasValue)
			{
				Add(name, value.Value);
			}
		}

		public void Add(string name, Guid value)
		{
			// Guid.ToString gives the hyphenated 36-character form, which is appended without
			// escaping.
			parameters.Add(new Tuple<string, string>(name, value.ToString()));
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => parameters.GetEnumerator();

		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			AppendTo(stringBuilder);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Names are appended unescaped, and values were already escaped by Add; for example, a=1
		/// and b=x render as ?a=1&amp;b=x, and an empty list writes nothing, not even "?".
		/// </summary>
		public void AppendTo(StringBuilder uriBuilder)
		{
			if (parameters.Count > 0)
			{
				uriBuilder.Append("?");

				bool isFirst = true;
				foreach (var parameter in parameters)
				{
					if (isFirst)
					{
						isFirst = false;
					}
					else
					{
						uriBuilder.Append("&");
					}

					uriBuilder.Append(parameter.Item1);
					uriBuilder.Append("=");
					uriBuilder.Append(parameter.Item2);
				}
			}
		}
	}
}
