/*
 * Exposes the currency, exchange-rate, bank and CPA classifier directory definitions as static
 * properties, and every read of one of them calls its DefinitionCreation factory again.
 */
using QuataVik.SME.Common.Directories.Definition;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Common.Directories
{
    public class AllDirectoryDefinitions
    {
        public static DirectoryDefinition Currency => DefinitionCreation.CreateCurrency();

        public static DirectoryDefinition RatesOfExchange => DefinitionCreation.CreateRatesOfExchange();

        public static DirectoryDefinition Bank => DefinitionCreation.CreateBank();

        public static DirectoryDefinition CPAClassifier => DefinitionCreation.CreateCPACodes();
    }
}
