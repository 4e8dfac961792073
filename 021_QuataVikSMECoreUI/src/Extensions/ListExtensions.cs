/*
 * List helpers: a duplicate-key check on observable collections that throws a row-numbered
 * ASException, and toolbar helpers that append an item and then a separator.
 */
using QuataVik.SME.Common;
using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace QuataVik.SME.Core.UI.Extensions
{
    public static class ListExtensions
    {
		/// <summary>
		/// Only the first repeated key is reported, and null lists or lists with fewer than two
		/// rows pass. Example: keys A, B, A throw at i = 2 and report rows 1 and 3, because both
		/// indexes are shifted to one-based. isCompositeKey picks the message without a column
		/// caption.
		/// </summary>
		public static void CheckIfDuplicateFound<T, TKey>(this ObservableCollection<T> list, Func<T, TKey> keySelector, string columnCaption, string listCaption, string listName = "", bool isCompositeKey = false)
		{
			if (list != null && list.Count > 1)
			{
				//Dictionary of keys with the index of their first row
				Dictionary<TKey, int> keyValues = [];

				for (int i = 0; i < list.Count; i++)
				{
					var key = keySelector(list[i]);
					if (!keyValues.TryAdd(key, i))
					{
						if (!isCompositeKey)
						{
							throw new ASException(string.Format(Resources.ColNumRepeatedInTable, columnCaption, listCaption, keyValues[key] + 1, i + 1), listName);
						}
						else
						{
							throw new ASException(string.Format(Resources.RowsRepeatedInGrid, listCaption, keyValues[key] + 1, i + 1), listName);
						}
					}
				}
			}
		}

		public static void AddWithSeparator(this BarItemLinkCollection list, BarItemLinkBase barItem)
		{
			list.Add(barItem);
			list.Add(new BarItemSeparator());
		}

		public static void AddWithSeparator(this BarItemLinkCollection list, BarStaticItem barItem)
		{
			list.Add(barItem);
			list.Add(new BarItemSeparator());
		}

		public static void AddWithSeparator(this BarItemLinkCollection list, BarButtonItem barItem)
		{
			list.Add(barItem);
			list.Add(new BarItemSeparator());
		}
	}
}
