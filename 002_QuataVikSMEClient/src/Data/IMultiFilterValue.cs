/*
 * Non-generic view of a filter that exposes its type and its start and end values as objects.
 */
using QuataVik.SME.Common.Enums;
using System;

namespace QuataVik.SME.Client.Data
{
	public interface IMultiFilterValue
	{
		MultiFilterTypes FilterType { get; }
		Object Value { get; }
		Object EndValue { get; }
	}
}
