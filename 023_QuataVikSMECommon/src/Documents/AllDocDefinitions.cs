/*
 * Exposes the tax document definition; each read of TaxDocument reruns its factory.
 */
using QuataVik.SME.Common.Documents.Definition;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Documents
{
    public class AllDocDefinitions
    {
        public static DocDefinition TaxDocument => DefinitionCreation.CreateTaxDocument();
    }
}
