/*
 * Lists print templates in a drop-down. Each constructor creates the same provider. The
 * constructor used decides what ApplyParametersToDataProvider passes on: a document type with an
 * optional file format, a ready list of templates, or neither. In that last case the fields keep
 * their defaults of zero and null.
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.MetaData;
using System.Collections.Generic;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(DropDownTypeSE.TemplatesConst)]
    public class Template : DropDownView<TemplateDataProvider.DataRow, TemplateDataProvider.Param>
    {
        private readonly short _docType;
        private readonly IReadOnlyList<TemplatesCacheRow> _templates;
        private readonly PrintTemplateFileFormatSE _fileFormat;

        public Template()
        {
            DataProvider = new TemplateDataProvider();
            FillColumnsFromDataProvider();
        }

        public Template(short docType, PrintTemplateFileFormatSE fileFormat = null)
        {
            _docType = docType;
            _fileFormat = fileFormat;
            DataProvider = new TemplateDataProvider();
            FillColumnsFromDataProvider();            
        }

        public Template(IReadOnlyList<TemplatesCacheRow> templates)
        {
            _templates = templates;
            DataProvider = new TemplateDataProvider();
            FillColumnsFromDataProvider();
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.DocType = _docType;
            ParametersProvider.Templates = _templates;
            // The file format smart enum reaches the provider in string form through an explicit
            // conversion.
            ParametersProvider.FileFormat = (string)_fileFormat;
        }

        public override string HelpId => "Templates";

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        /// <summary>
        /// Names are shown in a value field 20 long, with the caption as comment.
        /// </summary>
        public override short ValueMemberLength() => 20;

        public override string ValueMember(int index) => Data[index].Name;

        public override string CommentMember(int index) => Data[index].Caption;
    }
}
