namespace QuataVik.SME.Common.Models.DPR
{
    /// <summary>
    /// Модель запроса для добавления/обновления параметра у сотрудника
    /// </summary>
    public class EmployeesParamsAddRequestModel
    {
        /// <summary>
        /// Параметры сотрудника для добавлеения.
        /// </summary>
        public List<EmployeeParam> EmployeesParamsList { get; set; }
    }

    /// <summary>
    /// Список параметров
    /// </summary>
    public class EmployeeParam
    {
        /// <summary>
        /// Код сотрудника.
        /// Здесь и далее: 
        /// Код сотрудника: (E.TABNUM, E.SURNAM || ' ' || E.NAME || ' ' || E.PATRON),
        /// Дата параметра (E.DATE),
        /// Значение параметра (E.VALUE). [NVARCHAR(250)]
        /// </summary>
        public string EmployeeCode { get; set; }
        /// <summary>
        /// Дата параметра сотрудника
        /// </summary>
        public DateOnly Date { get; set; }
        /// <summary>
        /// Значение параметра
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Модель ответа на запрос на добавление/обновление параметра сотрудника.
    /// </summary>
    public class EmployeesParamsAddResponseModel
    {
        /// <summary>
        /// Кол-во записей, добавленных без ошибок.
        /// Формат данных: Int
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// Ошибки, возникшие в процессе загрузки.
        /// </summary>
        public List<EmployeeParamAddResponseModel> Exceptions { get; set; }
    }

    /// <summary>
    /// Информация об ошибке добавления параметра сотруднику.
    /// </summary>
    public class EmployeeParamAddResponseModel
    {
        /// <summary>
        /// Код сотрудника.
        /// </summary>
        public string EmployeeCode { get; set; }

        /// <summary>
        /// Исключение.
        /// </summary>
        public ExceptionModel Exception { get; set; }
    }
}
