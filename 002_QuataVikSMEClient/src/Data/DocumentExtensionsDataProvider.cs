/*
 * Describes document extension rows identified by the pair POTypeDef and POType, each with a
 * caption for both values and a description; the parameter holds nullable counterparts of the same
 * two values.
 */
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class DocumentExtensionsDataProvider : DataProvider<DocumentExtensionsDataProvider.DataRow, DocumentExtensionsDataProvider.Param>
{
    public DocumentExtensionsDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "DocumentExtensions";
    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public short POTypeDef { get; set; }
        public string POTypeDefCaption { get; set; }
        public short POType { get; set; }
        public string POTypeCaption { get; set; }
        public string Description { get; set; }
        public bool Matched(object key)
        {
            // The key must be a DocumentExtensionKey, or the cast throws InvalidCastException;
            // both parts must then be equal for a match.
            DocumentExtensionKey documentExtensionKey = (DocumentExtensionKey) key;
            return documentExtensionKey.POTypeDef == POTypeDef && documentExtensionKey.POType == POType;
        }

        public object GetKey()
        {
            // Builds a fresh key on each call: POTypeDef 3 and POType 7 give a key holding 3 and
            // 7, which Matched accepts on any row with those same two values.
            DocumentExtensionKey key = new DocumentExtensionKey();
            key.POTypeDef = POTypeDef;
            key.POType = POType;
            return key;
        }

        /// <summary>
        /// Code and name are always empty for these rows.
        /// </summary>
        public string GetCode()
        {
            return "";
        }

        public string GetName()
        {
            return "";
        }
    }
	    public class Param : ExtendableParameter
	    {
	        public short? POTypeDef { get; set; }
	        public short? POType { get; set; }
	    }
	}
