/*
 * Builds a DevExpress grid column from a view column description. A column with a converter is
 * bound two-way through that converter, and an image-format column gets a shared cell template and
 * cannot be edited. Any other column gets its editor settings and display format from the data
 * type that the getColumnType callback returns for its source. Dynamic columns also get an unbound
 * type that matches their data type.
 */
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuataVik.SME.Core.UI;
public class Mapper
{
  /// <summary>
  /// getColumnType is called with the column's Source, and only when no converter is set.
  /// </summary>
  public static MyGridColumn Convert( ViewColumn sourceColumn, Func<string, DataColumnType> getColumnType )
  {
    MyGridColumn myGridColumn = new MyGridColumn()
    {
      Name = sourceColumn.Name,
      FieldName = sourceColumn.Source,
      Header = sourceColumn.Caption,
      Visible = sourceColumn.Visible,
      AllowGrouping = DefaultBoolean.False,
      AllowEditing = DefaultBoolean.True,
      ReadOnly = true,
      AllowColumnFiltering = DefaultBoolean.True,
      FilterPopupMode = FilterPopupMode.CheckedList
    };
    if (sourceColumn.Converter != null)
    {
      // The binding path is the column's Name, while FieldName is set to its Source.
      Binding binding = new Binding(sourceColumn.Name);
      binding.Converter = sourceColumn.Converter;
      binding.Mode = BindingMode.TwoWay;
      myGridColumn.Binding = binding;
      if (sourceColumn.Format == "Image")
      {
        myGridColumn.CellTemplate = Settings.GenericResources["ColumnToImage"] as DataTemplate;
        myGridColumn.UnboundType = UnboundColumnType.Object;
        myGridColumn.AllowEditing = DefaultBoolean.False;
      }
    }
    else
    {
      switch (getColumnType(sourceColumn.Source))
      {
        case DataColumnType.String:
          // Plain string columns keep the default editor; only dynamic ones are marked unbound.
          if (!sourceColumn.IsDynamic)
            break;
          myGridColumn.UnboundType = UnboundColumnType.String;
          break;
        case DataColumnType.DateTime:
          if (sourceColumn.IsDynamic)
            myGridColumn.UnboundType = UnboundColumnType.DateTime;
          myGridColumn.EditSettings = new DateEditSettings();
          if (string.IsNullOrWhiteSpace(sourceColumn.Format))
          {
            // Without an explicit format, date-time columns show day/month/two-digit year and
            // time, and date-only columns show the date part alone.
            myGridColumn.EditSettings.DisplayFormat = "dd/MM/yy HH:mm:ss";
            break;
          }
          myGridColumn.EditSettings.DisplayFormat = sourceColumn.Format;
          break;
        case DataColumnType.DateOnly:
          if (sourceColumn.IsDynamic)
            myGridColumn.UnboundType = UnboundColumnType.DateTime;
          myGridColumn.EditSettings = new DateEditSettings();
          if (string.IsNullOrWhiteSpace(sourceColumn.Format))
          {
            myGridColumn.EditSettings.DisplayFormat = "dd/MM/yy";
            break;
          }
          myGridColumn.EditSettings.DisplayFormat = sourceColumn.Format;
          break;
        case DataColumnType.Decimal:
          if (sourceColumn.IsDynamic)
            myGridColumn.UnboundType = UnboundColumnType.Decimal;
          myGridColumn.EditSettings = new TextEditSettings();
          myGridColumn.DisplayTemplate = (ControlTemplate) Settings.GenericResources["ColumnDisplayTemplate"];
          if (string.IsNullOrWhiteSpace(sourceColumn.Format))
          {
            // Without an explicit format, the currency format from
            // DecimalExtension.GetCurrencyFormat(16, 2) is used.
            myGridColumn.EditSettings.DisplayFormat = DecimalExtension.GetCurrencyFormat(16, 2);
            break;
          }
          myGridColumn.EditSettings.DisplayFormat = sourceColumn.Format;
          break;
        case DataColumnType.Integer:
          if (sourceColumn.IsDynamic)
            myGridColumn.UnboundType = UnboundColumnType.Integer;
          // Integer columns get editor settings and the display template only when a format is
          // given.
          if (string.IsNullOrWhiteSpace(sourceColumn.Format))
            break;
          myGridColumn.EditSettings = new TextEditSettings();
          myGridColumn.DisplayTemplate = (ControlTemplate) Settings.GenericResources["ColumnDisplayTemplate"];
          myGridColumn.EditSettings.DisplayFormat = sourceColumn.Format;
          break;
        case DataColumnType.Boolean:
          if (sourceColumn.IsDynamic)
          {
            myGridColumn.UnboundType = UnboundColumnType.Boolean;
            break;
          }
          // Boolean columns, and any type not listed, get no editor settings or display format.
          break;
      }
    }
    return myGridColumn;
  }
}
