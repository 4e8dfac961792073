/*
 * Drop-down of the "Properties" directory: columns come from PropertyDataProvider, the
 * NextProperty column is hidden, the list is sorted on Code, and a row's code is the value with
 * its caption as comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Справочник "Свойства"
  /// </summary>
  public class Properties : DropDownView<PropertyDataProvider.DataRow, PropertyDataProvider.Param>
  {
    public Properties()
    {
      DataProvider = new PropertyDataProvider();
      FillColumnsFromDataProvider();
      // Looks the column up by name, so this runs only after FillColumnsFromDataProvider has
      // created it.
      Columns[nameof(PropertyDataProvider.DataRow.NextProperty)].Visible = false;
      Columns.AddSorting(_ => _.Code, false);
    }
    #region Overridden Members
    public override string Caption => Trade.Common.Resources.Properties;

    public override ReloadMode ReloadMode => ReloadMode.Always;

    public override short ValueMemberLength() => 4;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }
}
