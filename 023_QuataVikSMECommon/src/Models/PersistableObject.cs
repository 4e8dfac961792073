/*
 * Adds identity and storage state to PrintableElement: a Guid ISN, a byte-array TS, a StoredInDb
 * flag, an optional cache id and a string-keyed bag of extension values; TreeNode derives from it.
 */
using QuataVik.SME.Common.Models.PrintableElements;

namespace QuataVik.SME.Common.Models;

public class PersistableObject : PrintableElement
{
    public string POName { get; set; }

    public short POType { get; set; }

    public Guid ISN { get; set; }
    
    public byte[] TS { get; set; }

    public bool StoredInDb { get; set; }

    public Guid? LifetimeCacheId { get; set; }

    public Dictionary<string, object> ExtensionValues { get; set; }
}
