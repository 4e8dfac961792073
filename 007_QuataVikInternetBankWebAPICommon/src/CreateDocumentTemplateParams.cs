/*
 * Pairs a document Guid with a template name. There is no constructor, so DocId starts as
 * Guid.Empty and TemplateName starts as null until assigned.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreateDocumentTemplateParams
    {
        #region Fields & Properties

        private Guid _DocId;
        public Guid DocId
        {
            get { return _DocId; }
            set { _DocId = value; }
        }

        private string _TemplateName;
        public string TemplateName
        {
            get { return _TemplateName; }
            set { _TemplateName = value; }
        }

        #endregion
    }
}
