/*
 * Runs CheckIfDuplicateFound over the rows a, b, c, a, b. The first repeat reported is a, at
 * one-based rows 1 and 4, and the column message carries the field name given. With isCompositeKey
 * the grid-rows message is used instead. A list without repeats passes without throwing.
 */
using System.Collections.ObjectModel;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Extensions;
using Xunit;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// The duplicate check a grid's rows pass before saving.
/// </summary>
public class ListExtensionsTests
{
    [Fact]
    public void FirstRepeatedKeyNamesBothRowsOneBased()
    {
        var rows = new ObservableCollection<string> { "a", "b", "c", "a", "b" };

        var column = Assert.Throws<ASException>(() => rows.CheckIfDuplicateFound(p => p, "Code", "Items", "grid"));
        Assert.Equal(string.Format(Resources.ColNumRepeatedInTable, "Code", "Items", 1, 4), column.Message);
        Assert.Equal("grid", column.FieldName);

        var composite = Assert.Throws<ASException>(() => rows.CheckIfDuplicateFound(p => p, "Code", "Items", isCompositeKey: true));
        Assert.Equal(string.Format(Resources.RowsRepeatedInGrid, "Items", 1, 4), composite.Message);

        new ObservableCollection<string> { "a", "b" }.CheckIfDuplicateFound(p => p, "Code", "Items");
    }
}
