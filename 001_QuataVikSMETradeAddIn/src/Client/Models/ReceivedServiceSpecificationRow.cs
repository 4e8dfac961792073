namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Строка таблицы "Позиции"
    /// Короткое имя класса в Excel-файле: <strong>ReceivedServiceSpecificationRow</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("2D4C796B-53C1-450F-82CB-E099797E1227")]
    [ComVisible(true)]
    public class ReceivedServiceSpecificationRow
    {
        /// <summary>
        /// Код услуги
        /// </summary>
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// Наименование услуги
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Код единицы измерения
        /// </summary>
        public string UnitCode { get; set; } = string.Empty;

        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Наличие НДС
        /// </summary>
        public bool VAT { get; set; }

        /// <summary>
        /// Список единиц измерения
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor for COM creation. Amount is stored as given
        /// and is not derived from Quantity times Price here.
        /// </summary>
        public ReceivedServiceSpecificationRow() 
            : base()
        {
        }
    }
}
