namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Строка таблицы "Позиции"
    /// Короткое имя класса в Excel-файле: <strong>MTStockTakingSpecificationRow</strong>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E824817C-4BF4-4B76-B088-7C9ABCB1314E")]
    [ComVisible(true)]
    public class MTStockTakingSpecificationRow
    {
        /// <summary>
        /// Код номенклатуры
        /// </summary>
        public string MTCode { get; set; } = string.Empty;

        /// <summary>
        /// Ожидаемое количество
        /// </summary>
        public decimal EstimatedQuantity { get; set; }

        /// <summary>
        /// Фактическое количество
        /// </summary>
        public decimal ActualQuantity { get; set; }

        /// <summary>
        /// Отклонение коичества
        /// </summary>
        public decimal VarianceQuantity { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string Unit { get; set; } = string.Empty;

        /// <summary>
        /// Расчетная сумма
        /// </summary>
        public decimal EstimatedAmount { get; set; }

        /// <summary>
        /// Наименование номенклатуры
        /// </summary>
        public string MTName { get; set; } = string.Empty;

        /// <summary>
        /// Штрих-код
        /// </summary>
        public string BarCode { get; set; } = string.Empty;

        /// <summary>
        /// Цена
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// Стоимость
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// Фактическая сумма
        /// </summary>
        public decimal ActualAmount { get; set; }

        /// <summary>
        /// Сумма разницы
        /// </summary>
        public decimal SaleSumma { get; set; }

        /// <summary>
        /// Список единиц измерения
        /// </summary>
        public List<QuantityUnitPart> UnitList { get; set; }

        /// <summary>
        /// Keep this public parameterless constructor for COM creation. The quantity and amount
        /// fields are stored as given and are not computed from each other here, so a caller that
        /// sets one must keep the others consistent.
        /// </summary>
        public MTStockTakingSpecificationRow() 
            : base()
        {
        }

    }
}
