using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.Models.Exchange
{
    /// <summary>
    /// Immutable description of an exchangeable entity; only the constructor sets its values.
    /// </summary>
    public class ExchangeEntityInfo
    {
        /// <summary>
        /// Имя сущности
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Отображаемый текст сущности
        /// </summary>
        public string Caption { get; }

        /// <summary>
        /// Содержит ли коллекция вложенные сущности из списка ExchangableEntities
        /// </summary>
        public bool ContainsAttachments { get; }

        /// <summary>
        /// Тип сущности
        /// </summary>
        [JsonIgnore]
        public Type EntityType { get; }

        public ExchangeEntityInfo(string name, string caption, bool containsAttachments, Type entityType)
        {
            Name = name;
            Caption = caption;
            ContainsAttachments = containsAttachments;
            // The CLR type is not serialized, so a deserialized copy has no EntityType.
            EntityType = entityType;
        }
    }
}
