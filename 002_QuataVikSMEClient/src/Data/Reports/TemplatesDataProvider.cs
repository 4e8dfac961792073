/*
 * Data provider named Templates whose rows describe document templates: name, caption, file,
 * document type, enabled and system flags, file type and format. Param carries a template type
 * string.
 */
using System;

namespace QuataVik.SME.Client.Data.Reports;

public class TemplatesDataProvider : DataProvider<TemplatesDataProvider.DataRow, TemplatesDataProvider.Param>
{
	public TemplatesDataProvider(ApiClient client) : base(client)
	{
	}

	public override string Name => "Templates";

	public class DataRow : ExtendableRow, IMatchedUpdateKey
	{
		public string Name { get; set; }
		public string Caption { get; set; }
		public string File { get; set; }
		public Int16 DocType { get; set; }
		public string DocTypeCaption { get; set; }
		public bool Enabled { get; set; }
		public bool IsSystem { get; set; }
		public string FileTypeName { get; set; }
		public bool IsValidFileExtension { get; set; }
		public string FileFormat { get; set; }

		/// <summary>
		/// Casts the key to string, so a key of another type throws. A null key compares without
		/// error and matches only a null Name.
		/// </summary>
		public bool Matched(object key) => (string)key == Name;
	}

	public class Param : ExtendableParameter
	{
		public string TemplateType { get; set; }
	}
}
