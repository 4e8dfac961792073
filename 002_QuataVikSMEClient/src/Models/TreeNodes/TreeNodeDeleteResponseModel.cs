using QuataVik.SME.Common.Models;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Ответ удаления
    /// </summary>
    public class TreeNodeDeleteResponseModel
    {
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Исключение
        /// </summary>
        public QuataVik.SME.Common.Models.ExceptionModel Exception { get; set; }
    }
}

#pragma warning restore
