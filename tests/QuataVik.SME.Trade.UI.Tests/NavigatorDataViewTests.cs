using System.Reflection;
using QuataVik.SME.Core.UI.DataViews.MetaData;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView;
using Xunit;

namespace QuataVik.SME.Trade.UI.Tests;

/// <summary>
/// Issue 21: the data view a navigator entry opens, chosen by its id as the program registers the
/// views (013's first, then 021's; the first one holding an id keeps it).
/// </summary>
public class NavigatorDataViewTests
{
    // The views of 013 and 021 in registration order; types that need WPF to load are skipped.
    static IEnumerable<Type> ViewsFor(short id) =>
        new[] { typeof(Cashes).Assembly, typeof(DialogValuesTemplates).Assembly }
            .SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null)!; }
            })
            .Where(t => DefinitionMappingsService.IsDataView(t, out short viewId) && viewId == id);

    [Fact]
    public void DialogValueTemplatesEntryOpensTheDialogValueTemplatesView()
    {
        Assert.Equal(typeof(DialogValuesTemplates), ViewsFor(DataProviderTypeSE.DialogValueTemplatesConst).First());
    }

    [Fact]
    public void CashierShiftsMeasureUnitsAndStoragesEntriesHaveAView()
    {
        Assert.All(new[] { UserAccessIdSE.CashierShift, UserAccessIdSE.QntUnits, UserAccessIdSE.Storages },
            entry => Assert.Single(ViewsFor(entry.RefObjectId)));
    }
}
