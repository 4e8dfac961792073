using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Запрос удаления нескольких узлов
    /// </summary>
    public class TreeNodeDeleteSelectedRequestModel
    {

        /// <summary>
        /// Id дерeва.
        /// </summary>
        public List<string> TreeIds { get; set; }
        /// <summary>
        /// Коды.
        /// </summary>
        public List<string> Codes { get; set; }

        /// <summary>
        /// Запрет проверки
        /// </summary>
        public bool ValidateDelete { get; set; }
    }
}

#pragma warning restore
