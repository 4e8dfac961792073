/*
 * Describes plain code and caption rows, keyed and coded by Code.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class CodeCaptionPairsDataProvider : DataProvider<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
{
    public CodeCaptionPairsDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "CodeCaptionPairs";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public object GetKey()
        {
            return Code;
        }

        public string GetCode()
        {
            return Code;
        }

        /// <summary>
        /// Always returns an empty string, whatever Caption holds.
        /// </summary>
        public string GetName()
        {
            return "";
        }

        /// <summary>
        /// Casts the key to string, so a key of any other type throws InvalidCastException, while a
        /// null key matches a row whose Code is null.
        /// </summary>
        public bool Matched(object key)
        {
            return Code == (string)key;
        }
    }
	    public class Param : ExtendableParameter 
	    {
	    }
	}
