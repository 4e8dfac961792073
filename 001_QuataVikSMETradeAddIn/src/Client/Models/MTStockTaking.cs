/*
 * Adds no members to MTStockTakingBase; as its own COM type with a separate GUID, it reuses every
 * inherited field and AddRow unchanged.
 */
namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Инвентаризация
    /// Короткое имя класса в Excel-файле: <strong>MTStockTaking</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("79E8BFFB-6BA2-494E-84EB-F62C25DF6469")]
    [ComVisible(true)]
    public class MTStockTaking : MTStockTakingBase
    {
        public MTStockTaking()
            : base()
        {
        }

    }
}
