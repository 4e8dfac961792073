/*
 * Describes CPA classifier rows, each keyed and coded by Code and named by Caption, carrying a
 * type, its name and an optional MarkInitDate.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class CPAClassifiersDataProvider : DataProvider<CPAClassifiersDataProvider.DataRow, CPAClassifiersDataProvider.Param>
{
    public CPAClassifiersDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "CPAClassifiers";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string Type { get; set; }
        public string TypeName { get; set; }
        public DateOnly? MarkInitDate { get; set; }

        /// <summary>
        /// Leaves every property at its default, so all strings are null and MarkInitDate has no
        /// value.
        /// </summary>
        public DataRow() { }
        public DataRow(string code, string caption, string type, string typeName, DateOnly? markInitDate, byte[] ts)
        {
            Code = code;
            Caption = caption;
            Type = type;
            TypeName = typeName;
            MarkInitDate = markInitDate;
        }

        public object GetKey()
        {
            return Code;
        }

        public string GetCode()
        {
            return Code;
        }

        public string GetName()
        {
            return Caption;
        }

        /// <summary>
        /// Matches when the key's string form equals Code, so a key of another type matches if its
        /// ToString text equals the code, and a null key throws NullReferenceException.
        /// </summary>
        public bool Matched(object key)
        {
            return key.ToString() == Code;
        }
    }

	    public class Param : ExtendableParameter
	    {
	    }
	}
