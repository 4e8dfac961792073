using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Base of data views and drop-down views: the rows of type R that the view's data provider
    /// returns for the parameters P, the view's columns built from the provider's schema, and the
    /// view's parameters.
    /// </summary>
    public abstract class View<R, P> : IView
        where R : ExtendableRow, new()
        where P : class, new()
    {
        private string _caption;
        private Schema _schema;

        public virtual string Name => DataViewGroup;

        public virtual string HelpId => "";

        /// <summary>
        /// Without a caption of its own, the view shows the caption of its provider's schema.
        /// </summary>
        public virtual string Caption
        {
            get => _caption ?? _schema?.Caption;
            set => _caption = value;
        }

        public virtual string DataViewGroup => GetType().Name;

        public ViewColumnsCollection<R> Columns { get; } = new();

        ViewColumnsCollection IView.Columns => Columns;

        public Dictionary<string, DataViewParameter> Parameters { get; } = [];

        /// <summary>
        /// The provider's parameters; ApplyParametersToDataProvider copies the view's values into
        /// them before each load.
        /// </summary>
        public P ParametersProvider { get; set; } = new();

        object IView.ParametersProvider => ParametersProvider;

        /// <summary>
        /// Names of the columns the provider is asked for; empty asks for all of them.
        /// </summary>
        public HashSet<string> ColumnsProvider { get; } = [];

        public DataProvider<R, P> DataProvider { get; set; }

        /// <summary>
        /// The provider's schema, asked for once.
        /// </summary>
        public Schema SchemaProvider => _schema ??= DataProvider.GetSchema();

        public List<R> Data { get; } = [];

        IList IView.Data => Data;

        public string FilterString { get; set; }

        public virtual string ConditionalFormatting => "";

        public bool DataLoadedAtLeastOnce { get; set; }

        /// <summary>
        /// Drop-downs and lookups load without the user's access check.
        /// </summary>
        public virtual bool WithoutAccessCheck => false;

        public virtual int FetchSize => 0;

        public virtual int FirstFetchSize => 0;

        /// <summary>
        /// Asks the provider for the rows of the current parameters and columns and puts them in
        /// Data in place of the earlier rows.
        /// </summary>
        public virtual void LoadData(LoadSource source = LoadSource.None)
        {
            SetDataProviderProperties();
            DataProviderResult<R> result = DataProvider.Execute(ParametersProvider, DataProvider.Settings, null, WithoutAccessCheck, ColumnsProvider);
            Data.Clear();
            Data.AddRange(result.Rows);
            DataLoadedAtLeastOnce = true;
        }

        /// <summary>
        /// Copies the view's parameters and chosen columns into the provider's request.
        /// </summary>
        public void SetDataProviderProperties()
        {
            ApplyParametersToDataProvider();
            ColumnsProvider.Clear();
            SetDataProviderColumns();
            SetColumnsVisibleByDataProvider();
        }

        protected virtual void ApplyParametersToDataProvider()
        {
        }

        /// <summary>
        /// Fills ColumnsProvider when the view asks for only some of the provider's columns.
        /// </summary>
        protected virtual void SetDataProviderColumns()
        {
        }

        protected virtual void SetColumnsVisibleByDataProvider()
        {
        }

        /// <summary>
        /// Adds a column for each column of the provider's schema, then lets the view adjust them.
        /// </summary>
        protected void FillColumnsFromDataProvider()
        {
            foreach (Column column in SchemaProvider.Columns.Where(p => !p.DataOnly))
            {
                if (!Columns.Contains(column.Name))
                {
                    _ = Columns.Add(ToViewColumn(column));
                }
            }
            SetColumnsProperties();
        }

        /// <summary>
        /// Adds the dynamic columns of a schema the provider returned for the current parameters,
        /// then lets the view adjust them too.
        /// </summary>
        public void FillDynamicColumnsFromDataProvider(Schema schema)
        {
            foreach (Column column in schema.Columns.Where(p => p.SourceType == ColumnSourceType.Dynamic && !p.DataOnly))
            {
                if (!Columns.Contains(column.Name))
                {
                    _ = Columns.Add(ToViewColumn(column));
                }
            }
            SetColumnsProperties();
        }

        private static ViewColumn ToViewColumn(Column column)
        {
            return new ViewColumn(column.Name, column.Caption, string.IsNullOrEmpty(column.Source) ? column.Name : column.Source,
                column.Type.CastToDataColumnType(), column.Group)
            {
                Format = column.Format,
                FooterSum = column.FooterSum,
                Before = column.Before,
                After = column.After,
                IsDynamic = column.SourceType == ColumnSourceType.Dynamic
            };
        }

        protected virtual void SetColumnsProperties()
        {
        }

        /// <summary>
        /// The type of a row property, else of the view column of that name or source.
        /// </summary>
        public DataColumnType GetColumnType(string propertyName)
        {
            Type type = typeof(R).GetProperty(propertyName)?.PropertyType;
            if (type == null)
            {
                ViewColumn column = Columns[propertyName] ?? Columns.ViewList.FirstOrDefault(p => p.Source == propertyName);
                return column?.Type ?? DataColumnType.String;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(Guid) || type == typeof(char))
            {
                return DataColumnType.String;
            }
            if (type == typeof(DateTime))
            {
                return DataColumnType.DateTime;
            }
            if (type == typeof(DateOnly))
            {
                return DataColumnType.DateOnly;
            }
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
            {
                return DataColumnType.Decimal;
            }
            if (type == typeof(int) || type == typeof(short) || type == typeof(long) || type == typeof(byte))
            {
                return DataColumnType.Integer;
            }
            if (type == typeof(bool))
            {
                return DataColumnType.Boolean;
            }
            return DataColumnType.Unknown;
        }

        public virtual bool TreeViewAllowed(ref bool setIsDefault)
        {
            return false;
        }

        public virtual bool ShowExpanded()
        {
            return false;
        }

        public virtual string KeyFieldName()
        {
            return "";
        }

        public virtual string ParentFieldName()
        {
            return "";
        }

        public virtual string IsLeafFieldName()
        {
            return "";
        }
    }
}
