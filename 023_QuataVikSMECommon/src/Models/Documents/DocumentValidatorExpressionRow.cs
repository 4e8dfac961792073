namespace QuataVik.SME.Common.Models.Documents
{
    public class DocumentValidatorExpressionRow
    {
        /// <summary>
        /// Имя поля документа, который осуществляет проверку
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Описание поля, которое проверяется
        /// </summary>
        public string FieldCaption { get; set; }

        /// <summary>
        /// Обязательное поле
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Признак, что поле обязательное по умолчанию, т.к. его нет в таблице-настройке обязательности полей
        /// </summary>
        public bool IsSystemRequired { get; set; }

        /// <summary>
        /// User ids that the Except flag applies to.
        /// </summary>
        public string UserIds { get; set; }

        /// <summary>
        /// Осуществлять ли проверку для заданных пользователей
        /// <para>
        /// True - проверять для заданных пользователей
        /// </para>
        /// <para>
        /// False - не проверять для заданных пользователей
        /// </para>
        /// </summary>
        public bool Except { get; set; }

        /// <summary>
        /// Проверяющее выражение
        /// </summary>
        public string Expression { get; set; }
    }
}
