/*
 * Identifies a document extension by the pair POTypeDef and POType, with equality and hashing over
 * just those two values, so it can key dictionaries and sets.
 */
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Common.MetaData.Document;

public class DocumentExtensionKey : DocumentIdentificationModel
{
    public DocumentExtensionKey() { }

    public DocumentExtensionKey(short poTypeDef, short poType)
    {
        POTypeDef = poTypeDef;
        POType = poType;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(POTypeDef, POType);
    }

    public override bool Equals(object? obj)
    {
        // Null and other types compare unequal, while a subclass instance with the same pair
        // compares equal.
        if (obj is not DocumentExtensionKey temp)
        {
            return false;
        }

        return temp.POTypeDef == POTypeDef && temp.POType == POType;
    }
}
