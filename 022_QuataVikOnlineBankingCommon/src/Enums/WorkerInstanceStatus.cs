namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Статус рабочего экземпляра
    /// </summary>
    public enum WorkerInstanceStatus
    {
        /// <summary>
        /// Выполняется
        /// </summary>
        Running,
        /// <summary>
        /// Остановлен корректно
        /// </summary>
        StoppedGracefully,
        /// <summary>
        /// Остановлен неожиданно
        /// </summary>
        StoppedUnexpectedly,
        /// <summary>
        /// Неизвестный
        /// </summary>
        Unknown
    }
}
