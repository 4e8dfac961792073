/*
 * Drop-down of standard comments, registered by its DropDown attribute:
 * StandardCommentDataProvider supplies code and caption pairs, the columns are built from it and
 * sorted on Code, and a row's code is the value with its caption as comment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
  /// <summary>
  /// Стандартные комментарии
  /// </summary>
  [DropDown(Trade.Common.SmartEnums.DropDownTypeSE.StdCommConst)]
  public class StandardComments : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
  {
    public StandardComments()
    {
      DataProvider = new StandardCommentDataProvider();
      FillColumnsFromDataProvider();
      Columns.AddSorting(_ => _.Code, false);
    }
    #region Overridden Members
    public override string Caption => Resources.StandartComments;

    public override ReloadMode ReloadMode => ReloadMode.Always;

    /// <summary>
    /// Comment codes are reported with a value length of 3, the same as units of measure.
    /// </summary>
    public override short ValueMemberLength() => 3;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }
}
