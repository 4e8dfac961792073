/*
 * Drop-down of producers: ProducerDataProvider supplies code and caption pairs, the columns are
 * built from the provider and sorted on Code, and a row's code is the value with its caption as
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
  /// Производители 
  /// </summary>
  public class Producer : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
  {
    public Producer()
    {
      DataProvider = new ProducerDataProvider();
      FillColumnsFromDataProvider();
      Columns.AddSorting(_ => _.Code, false);
    }
    #region Overridden Members
    public override string Caption => Resources.Producer;

    public override ReloadMode ReloadMode => ReloadMode.Always;

    /// <summary>
    /// Producer codes are reported with a value length of 4.
    /// </summary>
    public override short ValueMemberLength() => 4;

    public override string ValueMember(int index) => Data[index].Code;

    public override string CommentMember(int index) => Data[index].Caption;
    #endregion
  }
}
