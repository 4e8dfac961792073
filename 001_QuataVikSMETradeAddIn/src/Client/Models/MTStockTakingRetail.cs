namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Инвентаризация розничная
    /// Короткое имя класса в Excel-файле: <strong>MTStockTakingRetail</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("052FF118-2FF5-4ECC-AB2A-E546B33A57A5")]
    [ComVisible(true)]
    public class MTStockTakingRetail : MTStockTakingBase
    {
        /// <summary>
        /// Has the same members as MTStockTaking. Only the class name and Guid differ, and they
        /// keep the two document types apart for COM callers.
        /// </summary>
        public MTStockTakingRetail() 
            : base()
        {
        }

    }
}
