using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Core.UI.Printing
{
    /// <summary>
    /// Base class for document print templates. Subclasses built with the parameterless constructor
    /// have no template.
    /// </summary>
    public abstract class DocumentPrintWrapper
    {
        protected readonly TemplatesCacheRow _template;

        public DocumentPrintWrapper()
        {

        }
        public DocumentPrintWrapper(TemplatesCacheRow template)
        {
            _template = template;
        }

        public TemplatesCacheRow GetTemplate()
        {
            return _template;
        }

        public TemplateSubstitution GetTemplateSubstitution()
        {
            return new TemplateSubstitution(Settings.ParametersService, this);
        }
    }
}
