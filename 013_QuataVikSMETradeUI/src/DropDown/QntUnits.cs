/*
 * Drop-down of units of measure: QntUnitsDataProvider supplies the rows, the columns are built
 * from it and sorted on Code, and a row's code is the value with its caption as comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Единицы измерения
  /// </summary>
  public class QntUnits : DropDownView<QntUnitsDataProvider.DataRow, QntUnitsDataProvider.Param>
  {
    public QntUnits()
    {
      DataProvider = new QntUnitsDataProvider();
      FillColumnsFromDataProvider();
      Columns.AddSorting(_ => _.Code, false);
    }
    #region Overridden Members

    public override ReloadMode ReloadMode => ReloadMode.Always;

    /// <summary>
    /// Unit codes are reported with a value length of 3.
    /// </summary>
    public override short ValueMemberLength() => 3;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }
}
