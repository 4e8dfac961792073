/*
 * Row for a directory entry, keyed by its numeric Id or, when no positive Id is set, by its Code.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data
{
    public class DirectoriesDataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
    {
        public DirectoriesDataRow()
        {
        }

        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsClosed { get; set; }

        public virtual string GetName() => Name;
        public virtual string GetCode() => Code;

        public virtual object GetKey() => Id > 0 ? Id : Code;

        /// <summary>
        /// The key must have the type GetKey produces, an int when Id is positive and a string
        /// otherwise, or the cast throws.
        /// </summary>
        public virtual bool Matched(object key) => Id > 0 ? (int)key == Id : (string)key == Code;
    }
}
