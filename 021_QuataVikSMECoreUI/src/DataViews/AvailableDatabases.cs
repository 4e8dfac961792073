/*
 * Drop-down over a given list of databases, sorted by Name, in which the selected value is a
 * database's Name and the comment shows its Caption.
 */
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.DataViews;

public class AvailableDatabases : DropDownView<AvailableDataBasesDataProvider.DataRow, AvailableDataBasesDataProvider.Param>
{
    public override string Caption => Resources.Databases;

    public override string Name => "Databases";

    public AvailableDatabases(List<Database> source)
    {
        DataProvider = new AvailableDataBasesDataProvider(source);
        FillColumnsFromDataProvider();
        Columns.AddSorting("Name", false);
    }

    /// <summary>
    /// The value column is 20 characters wide.
    /// </summary>
    public override short ValueMemberLength()
    {
        return 20;
    }

    public override string ValueMember(int index)
    {
        // The index addresses the provider's loaded rows, and Data is taken as non-null.
        return this.Data![index].Name;
    }

    public override string CommentMember(int index)
    {
        return this.Data![index].Caption;
    }
}
