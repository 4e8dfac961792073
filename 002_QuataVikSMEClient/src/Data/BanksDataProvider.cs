/*
 * Describes bank reference rows fetched through the shared generic provider, each keyed and coded
 * by Code, named by Caption and carrying a SWIFT code.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class BanksDataProvider : DataProvider<BanksDataProvider.DataRow, BanksDataProvider.Param>
{
    public BanksDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "Banks";

    public class DataRow(string code, string caption, string swiftCode) : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        public string Code { get; set; } = code;
        public string Caption { get; set; } = caption;
        public string SWIFTCODE { get; set; } = swiftCode;

        /// <summary>
        /// Chains to the primary constructor with nulls, so all three strings start null until they
        /// are set.
        /// </summary>
        public DataRow() : this(null, null, null)
        {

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
        /// Compares the key's string form with Code, so a null key throws NullReferenceException
        /// instead of failing to match.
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
