/*
 * Pairs a template Guid with an integer index. The id defaults to Guid.Empty, the index to 0, and
 * neither is checked.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserDocumentTemplateIndex
    {
        private Guid _TemplateId;
        private int _Index;

        public UserDocumentTemplateIndex()
        {
        }
        public Guid TemplateId { get => _TemplateId; set => _TemplateId = value; }
        public int Index { get => _Index; set => _Index = value; }
    }
}
