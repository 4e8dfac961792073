/*
 * Exposes the fields of one or more smart enum types as rows of a data provider, so they can be
 * listed like any other data source. The constructors fix which types to read and how each row's
 * Code, ValueUI and Caption are filled. GetSchema describes three columns. Execute walks every
 * field of every type, keeps those that pass the optional include and exclude lists in Param, and
 * builds one row per kept field. Column captions given on construction, or filled in by GetSchema,
 * live in fields that later calls share.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.SmartEnums;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Client.Data
{
    public partial class SmartEnumDataProvider : DataProvider<SmartEnumDataProvider.DataRow, SmartEnumDataProvider.Param>
    {

        /// <summary>
        /// Not readonly because GetSchema fills it with a resource default when it is null, and
        /// that value then stays for every later call.
        /// </summary>
        private string _codeColumnCaption;
        private string _captionColumnCaption;
        /// <summary>
        /// Types whose smart enum fields are read, in list order; rows come out in this same order.
        /// </summary>
        private readonly List<Type> _smartEnumTypes;
        private readonly bool _padLeft;
        private readonly char _paddingChar;
        private readonly int _totalWidth;
        private readonly ValueMember _valueMember;
        private readonly CaptionMember _captionMember;

        public SmartEnumDataProvider(Type type, ValueMember valueMember = ValueMember.Code, CaptionMember captionMember = CaptionMember.Caption, bool padLeft = false, int totalWidth = 0, char paddingChar = '0', string codeColumnCaption = null, string captionColumnCaption = null) : base(null)
        {
            // The single-type form wraps the type in a new list, so Execute handles one type or
            // many the same way.
            _smartEnumTypes = new List<Type>() { type };
            _valueMember = valueMember;
            _captionMember = captionMember;
            _padLeft = padLeft;
            _paddingChar = paddingChar;
            _totalWidth = totalWidth;
            _codeColumnCaption = codeColumnCaption;
            _captionColumnCaption = captionColumnCaption;
        }

        public SmartEnumDataProvider(List<Type> type, ValueMember valueMember = ValueMember.Code, CaptionMember captionMember = CaptionMember.Caption, bool padLeft = false, int totalWidth = 0, char paddingChar = '0', string codeColumnCaption = null, string captionColumnCaption = null) : base(null)
        {
            // The caller's list is stored by reference, so later changes to it by the caller show
            // up in Execute.
            _smartEnumTypes = type;
            _valueMember = valueMember;
            _captionMember = captionMember;
            _padLeft = padLeft;
            _paddingChar = paddingChar;
            _totalWidth = totalWidth;
            _codeColumnCaption = codeColumnCaption;
            _captionColumnCaption = captionColumnCaption;
        }

        public override string Name => "SmartEnum";

        public override Schema GetSchema()
        {
            Schema schema = new Schema() { Name = "SmartEnum", Caption = "SmartEnum" };

            // ??= keeps a caption given to the constructor and only falls back to the resource
            // text when none was given.
            _codeColumnCaption ??= Resources.Code;
            _captionColumnCaption ??= Resources.Name;

            // The Code and ValueUI columns both use the code caption, and each column's Source
            // names the DataRow property it reads.
            schema.Columns = new List<Column>()
            {
                new Column()
                {
                    Name = "Code",
                    Caption = _codeColumnCaption,
                    Source = "Code"
                },
                new Column()
                {
                    Name = "ValueUI",
                    Caption= _codeColumnCaption,
                    Source = "ValueUI"
                },
                new Column()
                {
                    Name = "Caption",
                    Caption= _captionColumnCaption,
                    Source = "Caption"
                },
            };
            return schema;
        }

        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string ValueUI { get; set; }
            public string Caption { get; set; }

        }

        /// <summary>
        /// When Values is non-empty, only fields whose value string is in it are kept; when
        /// ExcludeValues is non-empty, those in it are dropped. A null param or empty lists filter
        /// nothing, and matching is exact against item.Value.ToString().
        /// </summary>
        public class Param
        {
            public List<string> Values { get; set; }
            public List<string> ExcludeValues { get; set; }
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {

            DataProviderResult<DataRow> dataRow = new() { Rows = new List<DataRow>() };

            foreach (Type type in _smartEnumTypes)
            {
                // Fields come back as objects and are read through dynamic, so Value, ValueUI,
                // Caption and FullCaption are resolved at run time rather than checked when
                // compiling.
                foreach (dynamic item in (List<object>)type.GetSmartEnumFields())
                {
                    if (param == null || param.Values == null || param.Values.Count == 0 || param.Values.Contains(item.Value.ToString()))
                    {
                        // Exclusion is checked after inclusion, so a value in both lists is
                        // dropped; for example, Values ["1","2"] with ExcludeValues ["2"] yields
                        // only the field with value 1.
                        if (param == null || param.ExcludeValues == null || param.ExcludeValues.Count == 0 || !param.ExcludeValues.Contains(item.Value.ToString()))
                        {
                            DataRow row;
                            if (_valueMember == ValueMember.Code)
                            {
                                row = new DataRow()
                                {
                                    Code = item.Value.ToString(),
                                    Caption = _captionMember == CaptionMember.Caption ? item.Caption : item.FullCaption
                                };
                                // Padding applies only in Code mode. For example, value 7 with
                                // totalWidth 3 and '0' gives "007"; PadLeft never truncates, so a
                                // value already at least totalWidth long is unchanged.
                                if (_padLeft)
                                {
                                    row.Code = row.Code.PadLeft(_totalWidth, _paddingChar);
                                }
                                dataRow.Rows.Add(row);
                            }
                            else if (_valueMember == ValueMember.ValueUI)
                            {
                                // ValueUI mode keeps the raw value in Code and the display value
                                // in ValueUI, with no padding.
                                row = new DataRow()
                                {
                                    Code = item.Value.ToString(),
                                    ValueUI = item.ValueUI.ToString(),
                                    Caption = _captionMember == CaptionMember.Caption ? item.Caption : item.FullCaption
                                };
                                dataRow.Rows.Add(row);
                            }
                            else
                            {
                                // Any other ValueMember swaps the roles: Code gets the caption or
                                // full caption, and Caption gets the value string.
                                row = new DataRow()
                                {
                                    Code = _captionMember == CaptionMember.Caption ? item.Caption : item.FullCaption,
                                    Caption = item.Value.ToString()
                                };
                                dataRow.Rows.Add(row);

                            }
                        }
                    }
                }
            }
            // With no types or no matching fields, the result still holds an empty Rows list
            // rather than null.
            return dataRow;
        }
    }

  
}
