using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TreeNodes
{
    /// <summary>
    /// Ответ удаления
    /// </summary>
    public class TreeNodeDeleteSelectedResponseModel
    {
        /// <summary>
        /// Коллекция исключений
        /// </summary>
        public List<TreeNodeDeleteResponseModel> Exceptions { get; set; }
    }
}

#pragma warning restore
