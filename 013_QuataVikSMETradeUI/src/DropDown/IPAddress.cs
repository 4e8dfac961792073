/*
 * Presents a list of IP endpoints for a scale, with the scale caption appended to the list title.
 * The endpoints to offer are supplied through ParamIPEndPoints and handed to the provider when
 * parameters are applied.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.CustomUIElements;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.IPAddressDataProvider;
using CommonResources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
	#region IPAddress
	public class IPAddress : DropDownView<DataRow, Param>
	{
		private readonly string _scaleCaption;

		public IPAddress(string scaleCaption)
		{
			_scaleCaption = scaleCaption;

			//Определение источника данных
			DataProvider = new IPAddressDataProvider();

			//Создание колонок
			FillColumnsFromDataProvider();
		}

		protected override void ApplyParametersToDataProvider()
		{
			// If ParamIPEndPoints was never assigned, null is passed on.
			ParametersProvider.IPAddress = ParamIPEndPoints;
		}

		public override string Caption
		{
			get
			{
				return CommonResources.IPAddress + " (" + _scaleCaption + ")";
			}
		}

		public override string Name { get { return "IPAddress"; } }

		public override ReloadMode ReloadMode => ReloadMode.Reloadable;

		public override short ValueMemberLength()
		{
			return 3;
		}

		public override string ValueMember(int index)
		{
			// The value is the IP and the port joined by a colon, and CommentMember supplies the
			// MAC address as the accompanying text.
			return Data[index].IP + ":" + Data[index].Port;
		}

		public override string CommentMember(int index)
		{
			return Data[index].MacAddress;
		}

		public List<IPAndMacAddress> ParamIPEndPoints { get; set; }
		#endregion
	}
}
