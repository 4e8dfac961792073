/*
 * Describes saved dialog value templates, each tied to a user and a group, with a caption and a
 * body and identified by an integer Id.
 */
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data;

public class DialogValueTemplatesDataProvider : DataProvider<DialogValueTemplatesDataProvider.DataRow, DialogValueTemplatesDataProvider.Param>
{
    public DialogValueTemplatesDataProvider(ApiClient client) : base(client)
    {
    }
    public override string Name => "DialogValueTemplates";

    /// <summary>
    /// Implements only IMatchedUpdateKey, so rows can be matched by Id but offer no GetKey, GetCode
    /// or GetName.
    /// </summary>
    public class DataRow : ExtendableRow, IMatchedUpdateKey
    {
        public int UserId { get; set; }
        public int Id { get; set; }
        public string Caption { get; set; }
        public string Group { get; set; }
        public string UserName { get; set; }
        public string Body { get; set; }
        public bool Matched(object key)
        {
            // The key must be a boxed int; a long or string key throws InvalidCastException, and a
            // null key throws NullReferenceException.
            return Id == (int) key;
        }
    }

	    public class Param : ExtendableParameter
	    {
        public int? UserId { get; set; }
	        public string Group { get; set; }
	    }
	}
