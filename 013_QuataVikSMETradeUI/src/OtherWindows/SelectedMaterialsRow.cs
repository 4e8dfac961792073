/*
 * Holds one row of selected items: the item id, code, name, unit, a checked flag, a comment,
 * several prices and a row number. All properties read and write their backing fields directly,
 * with no checks or change notification. The constructor gives each row its own timestamp through
 * TimeStamp.NewTS.
 */
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class SelectedMaterialsRow
{
    /// <summary>
    /// A plain public field that starts false; nothing in this class sets it.
    /// </summary>
    public bool Skipped = false;

    /// <summary>
    /// Starts at -1 until an item id is assigned.
    /// </summary>
    private int mtID = -1;
    public int MTID
    {
        get => mtID;
        set => mtID = value;
    }
    private string mtCode = "";
    public string MTCode
    {
        get => mtCode;
        set => mtCode = value;
    }
    private string mtName = "";
    public string MTName
    {
        get => mtName;
        set => mtName = value;
    }

    private string qntUnit = "";
    public string QntUnit
    {
        get => qntUnit;
        set => qntUnit = value;
    }
    private string qntUnitName = "";
    public string QntUnitName
    {
        get => qntUnitName;
        set => qntUnitName = value;
    }

    private short rowNum;
    public short RowNum
    {
        get => rowNum;
        set => rowNum = value;
    }

    /// <summary>
    /// New rows start checked.
    /// </summary>
    private bool isChecked = true;
    public bool IsChecked
    {
        get => isChecked;
        set => isChecked = value;
    }
    private string comment = "";
    public string Comment
    {
        get => comment;
        set => comment = value;
    }

    /// <summary>
    /// A public field set once in the constructor; it can be replaced later because it is not
    /// readonly.
    /// </summary>
    public byte[] TS;

    private decimal basePrice;
    public decimal BasePrice
    {
        get => basePrice;
        set => basePrice = value;
    }

    private decimal retailAvailabilityPrice;
    public decimal RetailAvailabilityPrice
    {
        get => retailAvailabilityPrice;
        set => retailAvailabilityPrice = value;
    }

    private decimal salePrice;
    public decimal SalePrice
    {
        get => salePrice;
        set => salePrice = value;
    }

    private decimal purchasePrice;
    public decimal PurchasePrice
    {
        get => purchasePrice;
        set => purchasePrice = value;
    }
    
    private decimal discountPrice;
    public decimal DiscountPrice
    {
        get => discountPrice;
        set => discountPrice = value;
    }

    private decimal oldPrice;
    public decimal OldPrice
    {
        get => oldPrice;
        set => oldPrice = value;
    }
    
    /// <summary>
    /// Stored as given; nothing here computes it from the other prices.
    /// </summary>
    private decimal percent;
    public decimal Percent
    {
        get => percent;
        set => percent = value;
    }
    
    private decimal newPrice;
    public decimal NewPrice
    {
        get => newPrice;
        set => newPrice = value;
    }

    /// <summary>
    /// Every new instance calls NewTS, so two rows built in a row each get their own timestamp
    /// value.
    /// </summary>
    public SelectedMaterialsRow()
    {
        TS = TimeStamp.NewTS();
    }
}
