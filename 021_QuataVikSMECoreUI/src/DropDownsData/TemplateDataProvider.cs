/*
 * Supplies print-template rows for a drop-down, taking templates either from the template cache or
 * from a list passed in the parameter. Execute picks the source and can narrow it to one file
 * format. It then maps each template to a name, a caption and a format caption, and returns the
 * rows sorted by name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class TemplateDataProvider : DataProvider<TemplateDataProvider.DataRow, TemplateDataProvider.Param>
    {
        public override string Name => "Template";

        public TemplateDataProvider() : base(null) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.PrintTemplates,
                Columns =
                [
                    new()
                    {
                        Name = nameof(TemplateDataProvider.DataRow.Name),
                        Caption = Resources.Code,
                        Source = nameof(TemplateDataProvider.DataRow.Name),
                    },
                    new()
                    {
                        Name = nameof(TemplateDataProvider.DataRow.Caption),
                        Caption = Resources.Name,
                        Source = nameof(TemplateDataProvider.DataRow.Caption),
                    },
                    new()
                    {
                        Name = nameof(TemplateDataProvider.DataRow.FileFormat),
                        Caption = Resources.PrintTemplateType,
                        Source = nameof(TemplateDataProvider.DataRow.FileFormat),
                    }
                ],
            };

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!)
        {
            if (settings?.ReloadData is true)
            {
                Core.UI.Settings.CoreCacheService.Template.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>() { Rows = [] };

            // Order of choice: a positive DocType asks the cache for that type's templates.
            // Otherwise Param.Templates is used when set, and the whole cached list only when it
            // is null. So DocType 3 with Templates set still reads from the cache.
            var templates = param.DocType > 0 ? Core.UI.Settings.CoreCacheService.Template.GetTemplates(param.DocType) : param.Templates ?? Core.UI.Settings.CoreCacheService.Template.GetList();
            if (param.FileFormat is not null)
            {
                var filteredTemplates = new List<TemplatesCacheRow>();
                // When a format is requested, templates with no format are dropped; the filter
                // works on whichever source was chosen above.
                filteredTemplates.AddRange(templates.Where(cr => cr.FileFormat is not null && cr.FileFormat == param.FileFormat));
                templates = filteredTemplates;
            }

            foreach (var item in templates)
            {
                var row = new DataRow
                {
                    Name = item.Name,
                    Caption = item.Caption,
                    FileFormat = item.FileFormat?.Caption,
                };

                result.Rows.Add(row);
            }

            // Sorting comes after mapping, so the order of the source list has no effect on the
            // output.
            result.Rows = result.Rows.OrderBy(x => x.Name).ToList();

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public string FileFormat { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// The default, zero, means no document-type lookup; only values above 0 select
            /// per-type templates.
            /// </summary>
            public short DocType { get; set; } = 0;
            public string FileFormat { get; set; } = null;
            public IReadOnlyList<TemplatesCacheRow> Templates { get; set; } = null;
        }
    }
}
