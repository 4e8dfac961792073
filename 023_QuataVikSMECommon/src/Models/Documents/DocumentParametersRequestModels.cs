using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Models.Documents
{
    /// <summary>
    /// Модель запроса на получение расширения документа (xml-описание расширения)
    /// </summary>
    public class DocumentExtensionModelBase : DocumentIdentificationModel
    {
        /// <summary>
        /// XML расширения
        /// </summary>
        public string ExtensionXml { get; set; }
    }

    /// <summary>
    /// Модель запроса на получение расширения документа
    /// </summary>
    public class DocumentExtensionRequest : DocumentIdentificationModel
    {
        /// <summary>
        /// Sets both identification fields at once; the class has no constructor without
        /// parameters.
        /// </summary>
        public DocumentExtensionRequest(short poTypeDef, short poType)
        {
            POTypeDef = poTypeDef;
            POType = poType;
        }
    }

    /// <summary>
    /// Идентификация документа
    /// </summary>
    public class DocumentIdentificationModel
    {
        /// <summary>
        /// Тип определения документа
        /// </summary>
        public short POTypeDef { get; set; }
        /// <summary>
        /// Тип документа
        /// </summary>
        public short POType { get; set; }
    }


    /// <summary>
    /// Модель запроса на получение скрипта документа
    /// </summary>
    public class DocumentScriptModel: DocumentIdentificationModel
    {
        /// <summary>
        /// Скрипт
        /// </summary>
        public string Script { get; set; }
    }

    /// <summary>
    /// Параметры создания записи в журнале документов
    /// </summary>
    public class StoreRequest : POStoreRequest
    {
        /// <summary>
        /// Состояние документа при сохранении
        /// </summary>
        public byte State { get; set; }
        /// <summary>
        /// Было ли изменение данных (актуально при сохранении документа для полного перезаполнения)
        /// </summary>
        public bool IsDataChanged { get; set; }
        /// <summary>
        /// Перегенерировать проводки или нет
        /// </summary>
        public bool RegenerateEntries { get; set; }
        /// <summary>
        /// Удалить проводки или нет
        /// </summary>
        public bool DeleteEntries { get; set; }
        /// <summary>
        /// Выбор режима сохранения
        /// 1 - Добавление в журнал документа комплектаций, перемещений и т.п.
        ///     Предлагает создать новый документ или добавить комплектацию, перемещение в этот документ
        /// 2 - Создание всех документов, в том числе комплектаций, перемещений и т.п. по установкам запущенных функций
        /// 3 - Создание документов комплектаций, перемещений и т.п. по установкам запущенных функций без создания создавемого документа
        /// 4 - Добавление в журнал документов комплектаций, перемещений и т.п.
        /// 5 - Создание всех документов, в том числе комплектаций, перемещений и т.п. по установкам запущенных функций из расчета более одного создаваемого документа для одного ord
        /// 6 - Создание документов комплектаций, перемещений и т.п. по установкам запущенных функций без создания создавемого документа. Из расчета более одного создаваемого документа для одного ord
        /// </summary>
        public StoreMode StoreMode { get; set; }

        /// <summary>
        /// FromParam is the default source of the offered document number.
        /// </summary>
        public DocNumOfferSource DocNumOfferSource { get; set; } = DocNumOfferSource.FromParam;

        /// <summary>
        /// Defaults: state Processed, data marked as changed, all store mode, no entries
        /// regenerated or deleted, active check on.
        /// </summary>
        public StoreRequest() :base()
        {
            // DocumentStateSE is a smart enum, so its byte Value is stored.
            State = DocumentStateSE.Processed.Value;
            IsDataChanged = true;
            // IsGroupEdited, LogComment and CheckActive are inherited from POStoreRequest and are
            // set here as well.
            IsGroupEdited = false;
            RegenerateEntries = false;
            DeleteEntries = false;
            StoreMode = StoreMode.All;
            LogComment = "";
            // CheckActive is on unless a caller turns it off.
            CheckActive = true;
        }
    }
}
