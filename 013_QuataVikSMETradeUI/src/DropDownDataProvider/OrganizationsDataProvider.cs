/*
 * Lists partner organisations for a picker by querying the B2B client instead of a local cache.
 * Execute asks the client's BusinessUnits for organisations matching OrgName, with addresses
 * included. It turns each one into a DataRow holding the tax code, composed names, addresses and
 * the manager and accountant details. GetSchema declares all nine row fields as columns.
 */
namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	using QuataVik.b2b.V2;
	using QuataVik.SME.Client.Data;
	using QuataVik.SME.Common;
	using QuataVik.SME.Common.Extensions;
	using QuataVik.SME.Common.Models.Data;
	using global::QuataVik.SME.Core.UI;
	using Common = global::QuataVik.SME.Common;

	public class OrganizationsDataProvider : DataProvider<OrganizationsDataProvider.DataRow, OrganizationsDataProvider.Param>
	{
		public override string Name => "B2BPartners";

		public OrganizationsDataProvider() : base(null)
		{
		}

		public override Schema GetSchema()
		{
			var schema = new Schema
			{
				Name = Name,
				Caption = Resources.Partners,
			};
			schema.Columns = new List<Column>
			{
				new() { Name = nameof(DataRow.TaxCode), Caption = Common.Resources.OptionsTaxCode, Source = nameof(DataRow.TaxCode) },
				new() { Name = nameof(DataRow.FullCaption), Caption = Common.Resources.FullCaption, Source = nameof(DataRow.FullCaption) },
				new() { Name = nameof(DataRow.Caption), Caption = Common.Resources.Name, Source = nameof(DataRow.Caption) },
				new() { Name = nameof(DataRow.Address), Caption = Common.Resources.Address, Source = nameof(DataRow.Address) },
				new() { Name = nameof(DataRow.BusinessAddress), Caption = Common.Resources.BusinessAddress, Source = nameof(DataRow.BusinessAddress) },
				new() { Name = nameof(DataRow.ManagerPost), Caption = Common.Resources.ManagerPost, Source = nameof(DataRow.ManagerPost) },
				new() { Name = nameof(DataRow.ManagerFIO), Caption = Common.Resources.ManagerFIO, Source = nameof(DataRow.ManagerFIO) },
				new() { Name = nameof(DataRow.ChiefaccPost), Caption = Common.Resources.AccountantPost, Source = nameof(DataRow.ChiefaccPost) },
				new() { Name = nameof(DataRow.ChiefaccFIO), Caption = Common.Resources.ChAccFIO, Source = nameof(DataRow.ChiefaccFIO) },
			};

			return schema;
		}

		public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
		{
			var result = new DataProviderResult<DataRow>();
			result.Rows = new List<DataRow>();
			// The client is disposed when the block ends, so every organisation is read and
			// converted inside it, and no row keeps a reference to it.
			using (var filter = Core.UI.Settings.B2BClient)
			{
				// IncludeAddresses is set because each row reads LegalAddress and BusinessAddress
				// below.
				var orgs = filter.BusinessUnits.GetOrganizations(new OrganizationRequest
				{
					Name = param.OrgName,
					IncludeAddresses = true,
				});
				foreach (var org in orgs)
				{
					// FullCaption appends the short legal status after a space only when that
					// status is not blank, e.g. North Mill with Ltd gives "North Mill Ltd".
					// BusinessAddress falls back to the legal address path when its own path is
					// blank.
					var dataRow = new DataRow
					{
						TaxCode = org.TaxCode,
						FullCaption = org.FullName + (string.IsNullOrWhiteSpace(org.LegalStatusShort) ? string.Empty : $@" {org.LegalStatusShort}"),
						Address = org.LegalAddress.FullPath,
						BusinessAddress = string.IsNullOrWhiteSpace(org.BusinessAddress.FullPath) ? org.LegalAddress.FullPath : org.BusinessAddress.FullPath,
						ManagerPost = org.Manager.Position,
						ManagerFIO = org.Manager.Name,
						ChiefaccPost = org.Accountant.Position,
						ChiefaccFIO = org.Accountant.Name,
					};
					// Caption is derived from the finished FullCaption through Left with 50, so it
					// has to be set after the initializer has built FullCaption.
					dataRow.Caption = dataRow.FullCaption.Left(50);
					result.Rows.Add(dataRow);
				}
			}

			return result;
		}

		public class DataRow : ExtendableRow
		{
			public string? TaxCode { get; set; }
			public string? FullCaption { get; set; }
			public string? Caption { get; set; }
			public string? Address { get; set; }
			public string? BusinessAddress { get; set; }
			public string? ManagerPost { get; set; }
			public string? ManagerFIO { get; set; }
			public string? ChiefaccPost { get; set; }
			public string? ChiefaccFIO { get; set; }
		}

		public class Param
		{
			public string? OrgName { get; set; }
		}
	}
}
