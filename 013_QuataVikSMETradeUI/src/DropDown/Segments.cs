/*
 * Drop-down of group classifiers: SegmentsDataProvider supplies code and caption pairs, the
 * columns are built from it and sorted on Code, and a row's code is the value with its caption as
 * comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Групповые классификаторы
  /// </summary>
  public class Segments : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
  {
    public Segments()
    {
      DataProvider = new SegmentsDataProvider();
      FillColumnsFromDataProvider();
      Columns.AddSorting(_ => _.Code, false);
    }
    #region Overridden Members
    public override string Caption => Trade.Common.Resources.Segments;

    public override ReloadMode ReloadMode => ReloadMode.Always;

    /// <summary>
    /// Segment codes are reported with a value length of 5.
    /// </summary>
    public override short ValueMemberLength() => 5;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }
}
