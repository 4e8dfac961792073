#pragma warning disable

namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Запрос удаления
    /// </summary>
    public class TreeNodeDeleteRequestModel
    {
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Запрет проверки
        /// </summary>
        public bool WithoutValidation { get; set; }
    }
}

#pragma warning restore
