namespace QuataVik.SME.Trade.Common.Models.Documents;

/// <summary>
/// Строка родительского документа, содержащая информацию о маркируемом товаре/товаре по штрихкоду
/// </summary>
public interface IMarkableRow
{
    /// <summary>
    /// When set, the row's item is expected to carry marking codes in MarkingList.
    /// </summary>
    bool IsRowMarkable { get; set; }
    HashSet<string> MarkingList { get; set; }
}
