/*
 * Holds one grid row of the export dialog: a directory type code, its caption, a selection flag,
 * per-row result counts, the server file id and a state. GetList builds the rows from the
 * exchangeable directory types, keeping only the DirectoryTypeSE entries whose codes appear in
 * that list.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel;

namespace QuataVik.SME.Core.UI.Exchange
{
	public class ExportDataRow
	{
		/// <summary>
		/// A new row is unselected, has zero counts and no FileId, and starts in the None state.
		/// </summary>
		public ExportDataRow(short exportDataType, string exportDataCaption)
		{
			ExportDataType = exportDataType;
			DataName = exportDataCaption;
			ProgressCount = 0;
			ErrorsCount = 0;
			State = ExportDataRowState.None;
		}

		public bool Selected { get; set; }
		public short ExportDataType { get; set; }
		public string DataName { get; set; }
		public int ProgressCount { get; set; }
		public int ErrorsCount { get; set; }
		public string? FileId { get; set; }
		public ExportDataRowState State { get; set; }

		public static BindingList<ExportDataRow> GetList()
		{
			var list = new BindingList<ExportDataRow>();
			var exchangableDirectoryTypes = Settings.ServiceProvider.GetRequiredService<IPODefinitionHelper>().GetExchangableDirectoryTypes();
			var whiteList = exchangableDirectoryTypes.ConvertAll(i => i.ToString());
			var itemsList = SmartEnumHelper.GetSmartEnumCodeCaption(typeof(DirectoryTypeSE), whiteList);
			// Convert.ToInt16 throws if a code falls outside the short range.
			foreach (CodeName itemListIndex in itemsList)
				list.Add(new ExportDataRow(Convert.ToInt16(itemListIndex.Code), itemListIndex.Name));
			return list;
		}
	}
}
