/*
 * Pairs a document validator expression with a document extension definition, held together as one
 * settings object.
 */
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class DocumentExtensionSettings
    {
        public DocumentValidatorExpression ValidatorExpression { get; set; }

        public DocumentExtensionDefinition ExtensionDefinition { get; set; }
    }
}
