using System.Collections.Generic;
using System.Windows.Data;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.MetaData;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// A column of a data view: the row field it shows (Source), its caption, type, format and
    /// group in the column chooser. A column with a depended entity takes its value from that
    /// entity's cache (a reference column); one with a method source is computed by the view
    /// definition's handler (an extended column).
    /// </summary>
    public class ViewColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Source { get; set; }
        public DataColumnType Type { get; set; }
        public string Group { get; set; }
        public string Format { get; set; }
        public bool FooterSum { get; set; }
        public bool Visible { get; set; } = true;
        public bool IsDynamic { get; set; }
        public bool IsSystem { get; set; }
        public bool IsUnbound { get; set; }
        public string UnboundExpression { get; set; }
        public string MethodInfoSource { get; set; }
        public IValueConverter Converter { get; set; }
        public string Before { get; set; }
        public string After { get; set; }
        /// <summary>
        /// The cache (entity) a reference column reads its value from.
        /// </summary>
        public string DependedEntity { get; set; }

        public bool IsReference => !string.IsNullOrEmpty(DependedEntity);

        public bool IsExtended => !string.IsNullOrEmpty(MethodInfoSource);

        public ViewColumn(string name, string caption, string source, DataColumnType type = DataColumnType.String,
            string dependedGroup = null, string dependedEntity = null)
        {
            Name = name;
            Caption = caption;
            Source = source;
            Type = type;
            Group = dependedGroup;
            DependedEntity = dependedEntity;
        }

        /// <summary>
        /// Reference columns for the extension fields (the XML data items) of one kind of
        /// persistable object; none when it has no extension.
        /// </summary>
        public static List<ViewColumn> AddXMLColumns(short poTypeDef, short poType, string group, string dependedEntity)
        {
            List<ViewColumn> columns = [];
            var definition = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>().Load(poTypeDef, poType);
            if (definition == null)
            {
                return columns;
            }

            foreach (DataItem dataItem in definition.DataItems.Values)
            {
                var type = dataItem switch
                {
                    NumberDataItem => DataColumnType.Decimal,
                    DateDataItem => DataColumnType.DateTime,
                    BooleanDataItem => DataColumnType.Boolean,
                    _ => DataColumnType.String
                };
                var column = new ViewColumn(dependedEntity + dataItem.Name, dataItem.Caption, dataItem.Name, type, group, dependedEntity);
                if (dataItem is DateDataItem)
                {
                    column.Format = "dd/MM/yy HH:mm:ss";
                }
                columns.Add(column);
            }
            return columns;
        }
    }
}
