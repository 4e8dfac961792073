/*
 * In-memory provider that serves a list of rows already built under a given row schema, and needs
 * no API client. GetSchema turns each dynamic column of the schema into a Column read from the
 * property of the same name. Execute ignores every argument and returns the source list. Name and
 * ExecuteAsync throw NotSupportedException, so only the synchronous path works.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client.Data.Reports;

public class GroupByColumnsDataProvider : DataProvider<ExtendableRow, object>
{
	private readonly ExtendableRow.RowSchema _rowScheme;

	List<ExtendableRow> _sourceRows;
	/// <summary>
	/// Passes null to the base as the client. The list reference is stored, not copied, so later
	/// changes to that list show up in Execute results.
	/// </summary>
	public GroupByColumnsDataProvider(ExtendableRow.RowSchema schema, List<ExtendableRow> source)
		 : base(null)
	{
		_sourceRows = source;
		_rowScheme = schema;
	}

	public override Schema GetSchema()
	{
		Schema result = new Schema();
		List<Column> columns = new();
		Column column;
		foreach (var item in _rowScheme.DynamicColumns.Values)
		{
			// Name and Source are both set to the dynamic column's name, so each value is read
			// from the row property of that name.
			column = new Column() { Name = item.Name, Source = item.Name, Type = item.Type, Caption = item.Caption, SourceType = Common.Data.ColumnSourceType.Property };
			columns.Add(column);
		}
		result.Columns = columns;

		return result;
	}
	public override string Name => throw new NotSupportedException();

	public override DataProviderResult<ExtendableRow> Execute(
		Object param,
		ExecutionSettings settings,
		List<Object>? keys = null,
		Boolean withoutAccessCheck = false,
		HashSet<string>? columns = null)
	{
		DataProviderResult<ExtendableRow> result = new DataProviderResult<ExtendableRow> { Rows = _sourceRows };
		return result;
	}

	public override Task<DataProviderResult<ExtendableRow>> ExecuteAsync(
		Object? param,
		ExecutionSettings settings,
		List<Object>? keys = null,
		Boolean withoutAccessCheck = false,
		HashSet<string>? columns = null,
		CancellationToken cancellationToken = default)
	{
		throw new NotSupportedException();
	}
}
