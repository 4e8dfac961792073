/*
 * Describes a document type for the persistable-object layer. Both constructors mark it as a
 * Document with logging allowed, and the typed constructor also copies the type code and both
 * caption delegates from the DocumentTypeSE. The properties hold document-number rules and sets of
 * related document types.
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using System.Collections.Generic;

namespace QuataVik.SME.Common.Documents
{
    public class DocDefinition : PODefinition
    {
        /// <summary>
        /// Leaves POType and the caption delegates unset, so a caller must fill them in.
        /// </summary>
        public DocDefinition()
        {
            POTypeDef = POTypeSE.Document;
            AllowLog = true;
        }

        public DocDefinition(DocumentTypeSE docType)
        {
            POTypeDef = POTypeSE.Document;
            POType = docType.Value;
            CaptionDelegate = docType.CaptionDelegate;
            FullCaptionDelegate = docType.FullCaptionDelegate;
            AllowLog = true;
        }

        public bool AllowStoreAsDraft { get; set; } = true;

        public short? NextDocNumParamId { get; set; }

        public bool SetEmptyDocNumAutomatic { get; set; } = true;

        public bool SetDuplicateDocNumAutomatic { get; set; } = false;

        public bool IsDocNumRequired { get; set; } = true;

        public bool IsDocNumberUnique { get; set; } = false;

        /// <summary>
        /// The three type sets have no initializer and stay null until assigned.
        /// </summary>
        public HashSet<short> BaseDocTypes { get; set; }

        public HashSet<short> ChildDocTypes { get; set; }

        public HashSet<short> WeakChildDocTypes { get; set; }
    }
}
