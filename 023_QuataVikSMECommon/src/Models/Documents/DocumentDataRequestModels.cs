namespace QuataVik.SME.Common.Models.Documents
{
    /// <summary>
    /// Модель запроса на диск документа
    /// </summary>
    public class DocumentStoreRequestModel
    {
        /// <summary>
        /// Параметры сохранения документа
        /// </summary>
        public StoreRequest StoreRequest { get; set; }
        /// <summary>
        /// Сериализованный документ
        /// </summary>
        public string JSONDocument { get; set; } = null;
        /// <summary>
        /// Признак, возвращать ли сохраненный документ (значение по умолчанию - true)
        /// </summary>
        public bool ReturnDocument { get; set; } = true;
        /// <summary>
        /// Отправлять исключение?
        /// </summary>
        public bool ThrowException { get; set; }
    }

    /// <summary>
    /// Модель запроса на удаление текущего документа
    /// </summary>
    public class DocumentDeleteRequestModel
    {
        /// <summary>
        /// Параметры удаления документа
        /// </summary>
        public PODeleteRequest DeleteRequest { get; set; }
        /// <summary>
        /// Отправлять исключение?
        /// </summary>
        public bool ThrowException { get; set; }
    }

    /// <summary>
    /// Adds the ISN list of the documents to delete to the base delete request.
    /// </summary>
    public class DocumentDeleteSelectedRequestModel : DocumentDeleteRequestModel
    {
        /// <summary>
        /// ISN-ы документов для удаления
        /// </summary>
        public List<Guid> DocISNs { get; set; }
    }

    /// <summary>
    /// Модель запроса на обновление полей выбранных документов результатом одной и той же функции
    /// (список одинаковых функций)
    /// </summary>
    public class DocumentEditFieldsWithSameValueRequestModel
    {
        /// <summary>
        /// ISN-ы документов для обновления
        /// </summary>
        public List<Guid> DocISNs { get; set; }
        /// <summary>
        /// Свойства и их значения, которые актуальны для всех документов, указанных в запросе
        /// </summary>
        public List<PropertyWithValue> Properties { get; set; }
        /// <summary>
        /// Параметры сохранения документа
        /// </summary>
        public StoreRequest StoreRequest { get; set; }

        /// <summary>
        /// Признак, что правим реквизиты расширения (pl name = Extension)
        /// </summary>
        public bool AreExtensionFields { get; set; }
    }


    /// <summary>
    /// Модель запроса на изменение состояния документов.
    /// Прогнозы ме-ю: 
    ///  1. изменения состояния текущего документа (он помечается как грязный)
    ///  2. изменения состояний выбранных документов, при этом состояние актуального документа не изменится
    /// </summary>
    public class DocumentChangeStateRequestModel
    {
        /// <summary>
        /// ISN-ы документов, для которых необходимо изменить состояние.
        /// Если список пуст, то работаем с документом из контекста
        /// </summary>
        public List<Guid> DocISNs { get; set; }
        /// <summary>
        /// Новое состояние документа
        /// </summary>
        public byte State { get; set; }

        /// <summary>
        ///  Признак, необходимо ли перегенерировать проводки перед отправкой запроса.
        ///  Если true, на сервер отправятся проводки из контекста, и на сервере проводки для этих документов сгенерированы не будут,
        ///  если false, проводки будут сгенерированы на сервере
        /// </summary>
        public bool RegenerateEntries { get; set; }
    }


    /// <summary>
    /// Модель запроса на создание записи журнала действий
    /// </summary>
    public class DocumentWriteLogRequestModel
    {
        /// <summary>
        /// Состояние, в которое переходит документ
        /// </summary>
        public byte State { get; set; }
        /// <summary>
        /// Тип совершенной операции (из перечисления DocumentAction)
        /// </summary>
        public byte Op { get; set; }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }
    }
    /// <summary>
    /// Модель запроса на обновление реквизитов текущего документа
    /// </summary>
    public class DocumentEditFieldsRequestModel
    {
        /// <summary>
        /// Свойства и их значения, которые изменились в текущем документе
        /// </summary>
        public List<PropertyWithValue> Properties { get; set; }
        /// <summary>
        /// Параметры сохранения документа
        /// </summary>
        public StoreRequest StoreRequest { get; set; }
        /// <summary>
        /// Значение из рабочей области фронта, которое необходимо использовать для обновления. Актуально только для редактирования из журнала документов
        /// Если это свойство не задано, используем значение рабочей области в бэке
        /// </summary>
        public byte[] TS { get; set; }
    }

    /// <summary>
    /// Модель запроса на обновление нескольких документов (нескольких полей нескольких документов) результатами разных функций 
    /// </summary>
    public class DocumentListEditFieldsRequestModel
    {
        /// <summary>
        /// Список документов с их полями, которые нужно обновить
        /// </summary>
        public List<DocumentWithEditFields> DocumentWithFields { get; set; }
        /// <summary>
        /// Параметры сохранения документа
        /// </summary>
        public StoreRequest StoreRequest { get; set; }
    }

    /// <summary>
    /// Документ с его полями, которые нужно обновить  
    /// </summary>
    public class DocumentWithEditFields
    {
        /// <summary>
        /// ISN документа, который нужно обновить
        /// </summary>
        public Guid DocISN { get; set; }
        /// <summary>
        /// Свойства и их значения, которые изменились в текущем документе
        /// </summary>
        public List<PropertyWithValue> Properties { get; set; }

        /// <summary>
        /// Значение из рабочей области фронта, которое необходимо использовать для обновления. Актуально только для редактирования из журнала документов
        /// Если это свойство не задано, используем значение рабочей области в бэке
        /// </summary>
        public byte[] TS { get; set; }
    }

    /// <summary>
    /// Модель запроса на проверку возможности удаления документов
    /// </summary>
    public class DocumentValidateDeleteRequestModel
    {
        /// <summary>
        /// Наличие зависимых документов, которые также нужно удалить.
        /// Если true, проверяем только обязательные проверки.
        /// Если false, проверяем полностью
        /// </summary>
        public bool IsFullDelete { get; set; }
    }

    /// <summary>
    /// Модель ответа на запрос загрузки документа
    /// </summary>
    public class DocumentLoadResponseModel
    {
        /// <summary>
        /// Тип загруженного документа
        /// </summary>
        public short Type
        {
            get;
            set;
        }
        /// <summary>
        /// Сериализованный документ
        /// </summary>
        public string JSONDocument
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Модель ответа на запрос диска документа
    /// </summary>
    public class DocumentStoreResponseModel
    {
        /// <summary>
        /// Ошибки сохранения
        /// </summary>
        public List<ExceptionModel> Exceptions { get; set; }
        /// <summary>
        /// Предупреждениия сохранения
        /// </summary>
        public List<WarningModel> Warnings { get; set; }
        /// <summary>
        /// Сериализованный документ
        /// </summary>
        public string JSONDocument { get; set; }
    }


    /// <summary>
    /// Модель ответа на запрос на удаление документа
    /// </summary>
    public class DocumentDeleteResponseModel
    {
        /// <summary>
        /// ISN удаленного документа
        /// </summary>
        public Guid DocISN { get; set; }
        /// <summary>
        /// Возможные предупреждения после удаления
        /// </summary>
        public List<WarningModel> Warnings { get; set; }
        /// <summary>
        /// Возможные ошибки в процессе удаления
        /// </summary>
        public ExceptionModel Exception { get; set; }
    }

    /// <summary>
    /// Number of deleted documents plus an entry for each document that failed.
    /// </summary>
    public class DocumentDeleteSelectedResponseModel
    {
        public int SuccessCount { get; set; }
        public List<DocumentDeleteResponseModel> Exceptions { get; set; }
    }
    /// <summary>
    /// Result of a batch edit: a success count and one entry for each failed document.
    /// </summary>
    public class DocumentEditFieldsResponseModel
    {
        /// <summary>
        /// Кол-во записей, обновленных без ошибок
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// Ошибки, возникшие в процессе обновления
        /// </summary>
        public List<DocumentEditResponseModel> Exceptions { get; set; }
    }

    /// <summary>
    /// A single document that failed to update.
    /// </summary>
    public class DocumentEditResponseModel
    {
        /// <summary>
        /// ISN документа, который не удалось обновить
        /// </summary>
        public Guid DocISN { get; set; }

        /// <summary>
        /// Ошибка, возникшая в процессе обновления
        /// </summary>
        public ExceptionModel Exception { get; set; }
    }

    
}
