namespace QuataVik.SME.Common.Models.Exchange
{
    /// <summary>
    /// One entity to be imported, sent as serialized text along with its type name.
    /// </summary>
    public class ExchangeRequest
    {
        /// <summary>
        /// Тип импортируемой сущности
        /// </summary>
        public string EntityName { get; set; }
        /// <summary>
        /// Сериализованная сущность
        /// </summary>
        public string Entity { get; set; }
        /// <summary>
        /// Режим импорта
        /// </summary>
        public ImportMode ImportMode { get; set; }
        /// <summary>
        /// Параметры реализации при экспорте сущности в JSON-строку
        /// </summary>
        public string RequestParamJSON { get; set; }
        public ExchangeRequest()
        {

        }

        /// <summary>
        /// Leaves RequestParamJSON null; set it separately when it is needed.
        /// </summary>
        public ExchangeRequest(string entityName, string entity, ImportMode importMode)
        {
            EntityName = entityName;
            Entity = entity;
            ImportMode = importMode;
        }
    }

    /// <summary>
    /// Several serialized entities in one request.
    /// </summary>
    public class ExchangeListRequest
    {
        public List<string> Entity {  get; set; }

        public ExchangeListRequest()
        {
            
        }
    }
}
