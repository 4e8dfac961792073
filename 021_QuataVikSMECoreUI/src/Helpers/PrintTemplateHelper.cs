/*
 * Builds a template name as type.code, padding one-digit types with a zero, so 5 and 3 give "05.3"
 * and 12 and 3 give "12.3".
 */
namespace QuataVik.SME.Core.UI.Helpers
{
    public static class PrintTemplateHelper
    {
        public static string CombinePrintTemplateName(int documentType, int templateCode)
        {
            if(documentType>=10) 
                return $"{documentType}.{templateCode}";
            else
                return $"0{documentType}.{templateCode}";
        }

    }
}
