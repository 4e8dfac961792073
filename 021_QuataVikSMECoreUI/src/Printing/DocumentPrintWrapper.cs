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

        /// <summary>
        /// Fills the print fields and returns the wrapper that holds them; a wrapper with nothing
        /// to compute is its own template data.
        /// </summary>
        public virtual DocumentPrintWrapper ConstructTemplate() => this;

        /// <summary>
        /// The report binds to a one-item list holding this wrapper (typed as the wrapper's own
        /// class, so the report sees its print fields); the returned text names the file.
        /// </summary>
        public virtual string InitXtraReportDataSource(ref object dataSource)
        {
            var list = (System.Collections.IList)Activator.CreateInstance(typeof(System.ComponentModel.BindingList<>).MakeGenericType(GetType()));
            list.Add(this);
            dataSource = list;
            return string.Empty;
        }

        public TemplateSubstitution GetTemplateSubstitution()
        {
            return new TemplateSubstitution(Settings.ParametersService, this);
        }
    }
}
