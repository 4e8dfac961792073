namespace QuataVik.SME.Trade.Common.Models.Directories
{
    /// <summary>
    /// Settings for one electronic scale or data terminal: what to export, where to write it, and
    /// which label and barcode numbers to use.
    /// </summary>
    public class ElScaleOrTerminal : TradeDirectory
    {
        #region Public Properties
        /// <summary>
        /// Код выбранного дополнительного доп. ед. учета
        /// </summary> 
        public string AsNameChoose { get; set; } = "";
        /// <summary>
        /// Whether the device takes part in use; false by default, unlike the string fields, which
        /// start empty.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Код выгружаемой дополнительной ед. учета
        /// </summary> 
        public string AsCodeExport { get; set; } = "";
        /// <summary>
        /// Тип весов
        /// </summary> 
        public string ElType { get; set; }
        /// <summary>
        /// Группа товаров
        /// </summary>
        public string Group { get; set; } = "";
        /// <summary>
        /// Модель
        /// </summary> 
        public string ElModel { get; set; }
        /// <summary>
        /// Сегмент товаров
        /// </summary>
        public string Segment { get; set; } = "";
        /// <summary>
        /// When set, the export uses the additional unit named in AsCodeExport instead of the main
        /// unit.
        /// </summary>
        public bool ExportForAdditionalQntUnit { get; set; }
        /// <summary>
        /// Файл выгрузки
        /// </summary> 
        public string ExportFile { get; set; }
        /// <summary>
        /// Назначенный прайс лист
        /// </summary>
        public string PriceList { get; set; } = "";
        /// <summary>
        /// Пароль
        /// </summary> 
        public string Password { get; set; }
        /// <summary>
        /// Дата выгрузки
        /// </summary> 
        public DateTime? ExportDate { get; set; }
        /// <summary>
        /// Удалить предыдущие перед выгрузкой
        /// </summary> 
        public bool DeleteAllItemsBeforeExporting { get; set; }
        /// <summary>
        /// Номер этикетки веса
        /// </summary> 
        public int WeightLabelN { get; set; }
        /// <summary>
        /// Номер  штрих-кода для веса
        /// </summary> 
        public int WeightBarCodeN { get; set; }
        /// <summary>
        /// Номер этикетки штучного товара
        /// </summary> 
        public int PieceLabelN { get; set; }
        /// <summary>
        /// Номер штрих-кода для штучного товара
        /// </summary> 
        public int PieceBarCodeN { get; set; }
        #endregion
    }
}
