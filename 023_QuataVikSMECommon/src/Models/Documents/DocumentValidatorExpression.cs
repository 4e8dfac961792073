/*
 * Groups validator rows under a document identified by the inherited POTypeDef and POType, with a
 * description.
 */
namespace QuataVik.SME.Common.Models.Documents
{
    public class DocumentValidatorExpression : DocumentIdentificationModel
    {
        /// <summary>
        /// Описание проверяемого документа
        /// </summary>
        public string Description { get; set; }
        public List<DocumentValidatorExpressionRow> DocumentValidators { get; set; }
    }
}
