/*
 * Groups column names by table under a nested Fields class, so code writes
 * MTIncomeDbConstants.Fields.PRICE rather than a bare string. Each value is exactly its
 * identifier's text. A name used by several tables, such as ROWID, is declared again in each class
 * with the same text. Because the values are const, they can be passed to attribute constructors
 * such as SmeMasterDetailPropertyAttribute and used as switch labels. No class refers to another,
 * so changing one table's value leaves the same-named constants of the other tables as they are.
 */
namespace QuataVik.SME.Trade.Common.Db.Entities;

// The database column names of the document tables, one class a table, as the models'
// mapping attributes name them. Each constant holds its own name, which is the column's name.

public static class MTComplectDbConstants
{
    /// <summary>
    /// Twelve complect columns that name goods with the ITEM prefix (ITEMID, ITEMCODE, ITEMNAME,
    /// ITEMTYPE). The income, expense, move and purchase-order classes use MT prefixes instead, so
    /// code that serves several tables must take the column from each table's own class.
    /// </summary>
    public static class Fields
    {
        /// <summary>
        /// ISPARTYSELECTED is declared in four classes: complect, expense, invoice base and move
        /// base.
        /// </summary>
        public const string ISPARTYSELECTED = "ISPARTYSELECTED";
        public const string ITEMCODE = "ITEMCODE";
        public const string ITEMID = "ITEMID";
        public const string ITEMNAME = "ITEMNAME";
        public const string ITEMTYPE = "ITEMTYPE";
        /// <summary>
        /// MAXROWID is in nine of the twelve classes. The overhead-expense, products and move-order
        /// classes lack it, so asking for it there fails to compile instead of naming a wrong
        /// column.
        /// </summary>
        public const string MAXROWID = "MAXROWID";
        public const string QUANTITY = "QUANTITY";
        /// <summary>
        /// ROWID is declared in every class except the move-order one.
        /// </summary>
        public const string ROWID = "ROWID";
        /// <summary>
        /// ROWNUM is missing only from the products and move-order classes.
        /// </summary>
        public const string ROWNUM = "ROWNUM";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
    }
}

/// <summary>
/// Nineteen decomplect columns. Unlike the complect class, it has no ITEMTYPE, SUMMA or
/// ISPARTYSELECTED. It adds PRICEPART and SUMMAPART, COUNTRY, USELIFE, and producer and property
/// columns.
/// </summary>
public static class MTDecomplectDbConstants
{
    public static class Fields
    {
        public const string COUNTRY = "COUNTRY";
        public const string ITEMCODE = "ITEMCODE";
        public const string ITEMID = "ITEMID";
        public const string ITEMNAME = "ITEMNAME";
        public const string MAXROWID = "MAXROWID";
        public const string PRICEPART = "PRICEPART";
        public const string PRODUCER = "PRODUCER";
        public const string PRODUCERCAPTION = "PRODUCERCAPTION";
        public const string PROPERTY1 = "PROPERTY1";
        /// <summary>
        /// PRODUCER, PROPERTY1 and PROPERTY2 each come with a CAPTION twin. The same three pairs
        /// recur in the income, import and remainder classes.
        /// </summary>
        public const string PROPERTY1CAPTION = "PROPERTY1CAPTION";
        public const string PROPERTY2 = "PROPERTY2";
        public const string PROPERTY2CAPTION = "PROPERTY2CAPTION";
        public const string QUANTITY = "QUANTITY";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SUMMAPART = "SUMMAPART";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string USELIFE = "USELIFE";
    }
}

/// <summary>
/// Twelve expense columns with MT-prefixed goods. It carries SALEPRICE and SUMMA but no PRICE
/// column.
/// </summary>
public static class MTExpenseDbConstants
{
    public static class Fields
    {
        public const string ISPARTYSELECTED = "ISPARTYSELECTED";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string QUANTITY = "QUANTITY";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SALEPRICE = "SALEPRICE";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
    }
}

/// <summary>
/// Thirty income columns. Alongside the purchase side (PRICE, LASTPURCHASEPRICE, SUMMA) it holds
/// sale values (SALEPRICE, SALESUMMA) and discount values (DISCOUNT, DISCOUNTPRICE, EXTRAPERCENT).
/// </summary>
public static class MTIncomeDbConstants
{
    public static class Fields
    {
        public const string COUNTRY = "COUNTRY";
        public const string DISCOUNT = "DISCOUNT";
        public const string DISCOUNTPRICE = "DISCOUNTPRICE";
        public const string EXTRAPERCENT = "EXTRAPERCENT";
        public const string FULLNAME = "FULLNAME";
        public const string LASTPURCHASEPRICE = "LASTPURCHASEPRICE";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string PRICE = "PRICE";
        public const string PRODUCER = "PRODUCER";
        public const string PRODUCERCAPTION = "PRODUCERCAPTION";
        public const string PROPERTY1 = "PROPERTY1";
        public const string PROPERTY1CAPTION = "PROPERTY1CAPTION";
        public const string PROPERTY2 = "PROPERTY2";
        public const string PROPERTY2CAPTION = "PROPERTY2CAPTION";
        public const string QUANTITY = "QUANTITY";
        public const string ROWDESCRIPTION = "ROWDESCRIPTION";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SALEPRICE = "SALEPRICE";
        public const string SALESUMMA = "SALESUMMA";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string USELIFE = "USELIFE";
        public const string VARIANCEPERCENT = "VARIANCEPERCENT";
        public const string VAT = "VAT";
        /// <summary>
        /// VATCODEFORCONVERT is found only in the income, import and remainder classes.
        /// </summary>
        public const string VATCODEFORCONVERT = "VATCODEFORCONVERT";
    }
}

/// <summary>
/// Thirty import-income columns. Compared with the income class, it adds CUSTOMDUTY, CUSTOMPERCENT,
/// CUSTOMSUMMA, PARTNERCONTRACT and VATSUMMA, and drops the discount, EXTRAPERCENT and sale
/// columns.
/// </summary>
public static class MTIncomeImportDbConstants
{
    public static class Fields
    {
        public const string COUNTRY = "COUNTRY";
        public const string CUSTOMDUTY = "CUSTOMDUTY";
        public const string CUSTOMPERCENT = "CUSTOMPERCENT";
        public const string CUSTOMSUMMA = "CUSTOMSUMMA";
        public const string FULLNAME = "FULLNAME";
        public const string LASTPURCHASEPRICE = "LASTPURCHASEPRICE";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string PARTNERCONTRACT = "PARTNERCONTRACT";
        public const string PRICE = "PRICE";
        public const string PRODUCER = "PRODUCER";
        public const string PRODUCERCAPTION = "PRODUCERCAPTION";
        public const string PROPERTY1 = "PROPERTY1";
        public const string PROPERTY1CAPTION = "PROPERTY1CAPTION";
        public const string PROPERTY2 = "PROPERTY2";
        public const string PROPERTY2CAPTION = "PROPERTY2CAPTION";
        public const string QUANTITY = "QUANTITY";
        public const string ROWDESCRIPTION = "ROWDESCRIPTION";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string USELIFE = "USELIFE";
        public const string VARIANCEPERCENT = "VARIANCEPERCENT";
        public const string VAT = "VAT";
        public const string VATCODEFORCONVERT = "VATCODEFORCONVERT";
        public const string VATSUMMA = "VATSUMMA";
    }
}

/// <summary>
/// Twenty-nine remainder columns. It has currency values (CURRPRICE, CURRSUMMA), VATPRICE and
/// VATSUMMA, and a per-row STORAGE. ROWDESCRIPTION, LASTPURCHASEPRICE and VARIANCEPERCENT are
/// absent.
/// </summary>
public static class MTIncomeRemDbConstants
{
    public static class Fields
    {
        public const string COUNTRY = "COUNTRY";
        public const string CURRPRICE = "CURRPRICE";
        public const string CURRSUMMA = "CURRSUMMA";
        public const string FULLNAME = "FULLNAME";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string PRICE = "PRICE";
        public const string PRODUCER = "PRODUCER";
        public const string PRODUCERCAPTION = "PRODUCERCAPTION";
        public const string PROPERTY1 = "PROPERTY1";
        public const string PROPERTY1CAPTION = "PROPERTY1CAPTION";
        public const string PROPERTY2 = "PROPERTY2";
        public const string PROPERTY2CAPTION = "PROPERTY2CAPTION";
        public const string QUANTITY = "QUANTITY";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SALEPRICE = "SALEPRICE";
        public const string SALESUMMA = "SALESUMMA";
        public const string STORAGE = "STORAGE";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string USELIFE = "USELIFE";
        public const string VAT = "VAT";
        public const string VATCODEFORCONVERT = "VATCODEFORCONVERT";
        public const string VATPRICE = "VATPRICE";
        public const string VATSUMMA = "VATSUMMA";
    }
}

/// <summary>
/// Thirty-seven invoice columns, the largest set here. Goods use the ITEM prefix, but there is no
/// ITEMNAME; names come as SHORTNAME and FULLNAME. Only this class has the bonus, marking,
/// environmental-fee, gift and deletion columns.
/// </summary>
public static class MTInvoiceBaseDbConstants
{
    public static class Fields
    {
        public const string ACCUMULATEDBONUS = "ACCUMULATEDBONUS";
        public const string BARCODE = "BARCODE";
        public const string BEGINSUMMA = "BEGINSUMMA";
        public const string BINDINGFIELD = "BINDINGFIELD";
        public const string CPACODE = "CPACODE";
        public const string DEALTYPE = "DEALTYPE";
        public const string DISCOUNT = "DISCOUNT";
        public const string DISCOUNTLOGS = "DISCOUNTLOGS";
        public const string DISCOUNTPRICE = "DISCOUNTPRICE";
        public const string DISCOUNTSUMMA = "DISCOUNTSUMMA";
        public const string ENVFEEPERCENT = "ENVFEEPERCENT";
        public const string ENVFEESUMMA = "ENVFEESUMMA";
        public const string EXTERNALCODE = "EXTERNALCODE";
        public const string FULLNAME = "FULLNAME";
        public const string ISDELETED = "ISDELETED";
        public const string ISGIFT = "ISGIFT";
        public const string ISPARTYSELECTED = "ISPARTYSELECTED";
        public const string ISROWMARKABLE = "ISROWMARKABLE";
        public const string ITEMCODE = "ITEMCODE";
        public const string ITEMID = "ITEMID";
        public const string ITEMTYPE = "ITEMTYPE";
        public const string MARKINGS = "MARKINGS";
        public const string MARKINGSTATUS = "MARKINGSTATUS";
        public const string MAXROWID = "MAXROWID";
        public const string PRICE = "PRICE";
        public const string QUANTITY = "QUANTITY";
        public const string ROWDESCRIPTION = "ROWDESCRIPTION";
        public const string ROWID = "ROWID";
        /// <summary>
        /// ROWISN is shared only with the products class.
        /// </summary>
        public const string ROWISN = "ROWISN";
        public const string ROWNUM = "ROWNUM";
        public const string SHORTNAME = "SHORTNAME";
        public const string STORAGE = "STORAGE";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string USEDBONUS = "USEDBONUS";
        public const string VAT = "VAT";
    }
}

/// <summary>
/// Sixteen move columns. ACTUALQUANTITY sits next to QUANTITY and occurs in no other class. CPACODE
/// is shared only with the invoice base.
/// </summary>
public static class MTMoveBaseDbConstants
{
    public static class Fields
    {
        public const string ACTUALQUANTITY = "ACTUALQUANTITY";
        public const string CPACODE = "CPACODE";
        public const string FULLNAME = "FULLNAME";
        public const string ISPARTYSELECTED = "ISPARTYSELECTED";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string PRICE = "PRICE";
        public const string QUANTITY = "QUANTITY";
        public const string ROWDESCRIPTION = "ROWDESCRIPTION";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
    }
}

/// <summary>
/// Holds just ISMADE and SUPPLYDATE, neither of which appears in another class. There is no row or
/// goods column here.
/// </summary>
public static class MTMoveOrderDbConstants
{
    public static class Fields
    {
        public const string ISMADE = "ISMADE";
        public const string SUPPLYDATE = "SUPPLYDATE";
    }
}

/// <summary>
/// Sixteen overhead-expense columns, without MAXROWID. Ignoring case, SUMMA and the three
/// DISTRIBUTED columns match the SummaTypes members Summa, DistributedSumma, DistributedVATSumma
/// and DistributedCurrSumma.
/// </summary>
public static class MTOverheadExpDbConstants
{
    public static class Fields
    {
        public const string COEFF = "COEFF";
        public const string DISTRIBUTEDCURRSUMMA = "DISTRIBUTEDCURRSUMMA";
        public const string DISTRIBUTEDSUMMA = "DISTRIBUTEDSUMMA";
        public const string DISTRIBUTEDVATSUMMA = "DISTRIBUTEDVATSUMMA";
        public const string FULLNAME = "FULLNAME";
        public const string INCLUDE = "INCLUDE";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string QUANTITY = "QUANTITY";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string SUMMA = "SUMMA";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
        public const string VAT = "VAT";
    }
}

/// <summary>
/// Only ROWID and ROWISN, and no ROWNUM.
/// </summary>
public static class MTProductsDbConstants
{
    public static class Fields
    {
        public const string ROWID = "ROWID";
        public const string ROWISN = "ROWISN";
    }
}

/// <summary>
/// Ten purchase-order columns covering goods, unit, quantity and the row columns. There is no
/// price, sum or VAT column.
/// </summary>
public static class MTPurchaseOrderDbConstants
{
    public static class Fields
    {
        public const string FULLNAME = "FULLNAME";
        public const string MAXROWID = "MAXROWID";
        public const string MTCODE = "MTCODE";
        public const string MTID = "MTID";
        public const string MTNAME = "MTNAME";
        public const string QUANTITY = "QUANTITY";
        public const string ROWID = "ROWID";
        public const string ROWNUM = "ROWNUM";
        public const string UNITBRIEF = "UNITBRIEF";
        public const string UNITCODE = "UNITCODE";
    }
}
