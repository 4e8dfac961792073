/*
 * Loads, stores and deletes document extensions, their descriptions and validator expressions;
 * models are looked up with a DocumentExtensionRequest, while Delete and GetValidatorExpression
 * take the short pair poTypeDef and docType.
 */
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IDocumentExtensionService
    {
        DocumentExtensionModel Load(DocumentExtensionRequest request);
        void Store(DocumentExtensionModel documentDefinition);
        void Delete(short poTypeDef, short docType);
        DocumentExtensionModelBase LoadExtensionDescription(DocumentExtensionRequest request);
        void StoreExtensionDescription(DocumentExtensionModelBase documentDefinition);
        DocumentValidatorExpression GetValidatorExpression(short poTypeDef, short docType);
        /// <summary>
        /// Creating and storing a validator expression are separate calls on the same model type.
        /// </summary>
        void CreateValidatorExpression(DocumentValidatorExpression validator);
        void StoreValidatorExpression(DocumentValidatorExpression validator);
    }
}
