/*
 * Price-list grid view whose parameters pass through a dialog, then the view's properties, then
 * the data provider. The constructor creates the provider and registers seven named parameters.
 * The nested DataViewDialog fills its controls from those parameters or from defaults, and
 * ApplyParams writes them back. ApplyParametersToDataProvider then copies them into the provider's
 * parameters. Before each load, the per-price-type columns are shown only for the selected price
 * types, and the grid is sorted by code unless the user has sorted it. The view also offers a
 * Prices drill-down for the chosen rows, lazily loaded image tooltips, goods card templates and an
 * Excel export from the dialog.
 */
using System;
using DevExpress.Xpf.LayoutControl;
using Ardalis.SmartEnum;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Common.Extensions;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;



namespace QuataVik.SME.Trade.UI.DataView.Reports
{
	[QuataVik.SME.Core.UI.Documents.DataView((short)10060)]
	public class PriceList : TradeDataView<PriceListDataProvider.DataRow, PriceListDataProvider.Param>
	{
		public PriceList()
		{
			var client = TradeSettings.CreateTradeClient();
			this.DataProvider = new PriceListDataProvider(client);

			// The date parameter starts at the host's current date and is shown as dd/MM/yy. The
			// remaining parameters start as empty strings.
			AddParameter("PriceListDate", Resources.DateWord, Settings.HostingEnvironment.CurrentDate, "dd/MM/yy", true, null);
			AddParameter("PriceTypes", Resources.PriceListTypes, string.Empty, "");
			AddParameter("Type", Resources.TypeWord, string.Empty, "");
			AddParameter("Group", Resources.Group, string.Empty, "");
			AddParameter("MTCode", Resources.Code, string.Empty, "");
			AddParameter("ItemsShowMode", TradeResources.Show, string.Empty, "");			
			AddParameter("ShowAvailables", TradeResources.ShowAvailables, string.Empty, "");			
			

			// Columns are built from the provider here, which must happen before the ImageExists
			// column is looked up on the next line.
			FillColumnsFromDataProvider();

			Columns["ImageExists"].Converter = new BooleanToImageExists();
		}

		public override string HelpId
		{
			get
			{
				return "Purchases_Reports_PriceList";
			}
		}

		public override bool DialogSupported
		{
			get { return true; }
		}

		/// <summary>
		/// The caption carries the chosen date, for example "&lt;price list&gt; - 05/03/24".
		/// </summary>
		public override string Caption =>
			Resources.PriceList + " - " + PriceListDate.FormatDDMMYY();

		public override LoadIndication LoadingIndication
		{
			get
			{
				return LoadIndication.None;
			}
		}

		/// <summary>
		/// Перед загрузкой данных в грид.
		/// </summary>
		/// <param name="dvp"></param>
		public override void BeforeLoadData(DataViewPanel dvp)
		{
			base.BeforeLoadData(dvp);

			// Each selected price type X yields two column names, "PD_X" and "PT_X". Selecting A
			// and B gives PD_A, PT_A, PD_B and PT_B.
			var arrPriceType = PriceType.SplitSelected().SelectMany(priceType => new[] { "PD_" + priceType, "PT_" + priceType }).ToList();
			foreach (var col in this.Columns.ViewList)
			{
				// Only columns prefixed PD_ or PT_ are toggled; other columns keep their
				// visibility. Every column name must be at least three characters long, because
				// Substring(0, 3) throws on shorter names.
				if (col.Name.Substring(0, 3) == "PD_" || col.Name.Substring(0, 3) == "PT_")
				{
					dvp.Set_ColumnVisible(col.Name, arrPriceType.Contains(col.Name));
				}
			}
			// The default code sort applies only while the user has set no sort of their own.
			if (!dvp.IsSorted)
			{
				// По умолчанию сортировка по коду
				dvp.Set_ColumnSortOrder("MTCode", DevExpress.Data.ColumnSortOrder.Ascending);
			}

		}

		private readonly bool _isShowForPanel;

		private List<string> _arrPriceTypes = new List<string>();

		/// <summary>
		/// Родительская вкладка. Иногда это та вкладка, которая ответственна за вывод данной закладки (в случае когда транзакция.ShowInParentControl = true)
		/// </summary>
		private QuataVik.SME.Core.UI.DataViews.DataViewPanel ParentViewPanel
		{
			// When _isShowForPanel is set, this uses the current panel's TransactionsControl, cast
			// through object; otherwise it uses the current panel itself.
			get { return _isShowForPanel ? (QuataVik.SME.Core.UI.DataViews.DataViewPanel)(object)Settings.HostingEnvironment.CurrentViewPanel.TransactionsControl : Settings.HostingEnvironment.CurrentViewPanel; }
		}

		/// <summary>
		/// Инициализирует функции для контекстного меню, которые выполняются при нажатии на кнопку, пользователем из контекстного меню. Или выполняются при двойном нажатии на элемент.
		/// </summary>
		public override void InitContextFunctions()
		{
			base.InitContextFunctions();

			// Отобразить цены материала
			PriceListDataProvider.DataRow rowP = (PriceListDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
			// The Prices function is registered only when operations are allowed and a row is
			// focused at the time of initialisation.
			if (base.AllowOperation && rowP != null)
			{
				Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", nameof(ShowPrices), Resources.Prices,
					ShowPrices);
			}
		}

		/// <summary>
		/// Сформировать отчет по формированию цен.
		/// </summary>
		/// <returns></returns>
		private void ShowPrices()
		{
			var mtCodes = new List<string>();
			// Codes are taken from the selected rows, or from the focused row when none are
			// selected, on ParentViewPanel.
			foreach (var p in ParentViewPanel.GetSelectedOrFocusedRows<PriceListDataProvider.DataRow>())
			{
				mtCodes.Add(p.MTCode);
			}
			_arrPriceTypes = PriceType.SplitSelected();

			var view = new Prices(mtCodes);
			// A price type is preset on the Prices view only when exactly one is selected. With
			// none, or with several, the view keeps its own setting.
			if (_arrPriceTypes.Count() == 1)
			{
				view.PriceType = _arrPriceTypes[0];
			}

			view.Show();
		}

		public override string GetDefaultFunction()
		{
			// This names the same function that InitContextFunctions registers, so both routes run
			// ShowPrices.
			return nameof(ShowPrices);
		}

		/// <summary>
		/// Диалоговое окно (параметры)
		/// </summary>
		/// <param name="useParamValues"></param>
		/// <returns></returns>
		public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
		{
			return new DataViewDialog(this, useParamValues, isRefreshMode);
		}

		protected override void ApplyParametersToDataProvider()
		{
			// The names differ between layers: PriceType goes to PriceTypes, and ShowAvailable
			// goes to ShowAvailables.
			ParametersProvider.PriceListDate = PriceListDate;
			ParametersProvider.PriceTypes = PriceType;
			ParametersProvider.Type = Type;
			ParametersProvider.MTCode = MTCode;
			ParametersProvider.Group = Group;
			ParametersProvider.ItemsShowMode = ItemsShowMode;
			ParametersProvider.ShowAvailables = ShowAvailable;
		}

		#region Параметры
		/// <summary>
		/// Each property reads and writes the parameter under the key registered in the
		/// constructor. The getter casts, so the stored value must have the property's type.
		/// </summary>
		public DateOnly PriceListDate
		{
			get { return (DateOnly)Parameters["PriceListDate"].Value; }
			set { Parameters["PriceListDate"].Value = value; }
		}

		public string PriceType
		{
			get { return (string)Parameters["PriceTypes"].Value; }
			set { Parameters["PriceTypes"].Value = value; }
		}

		public string Type
		{
			get { return (string)Parameters["Type"].Value; }
			set { Parameters["Type"].Value = value; }
		}

		public string Group
		{
			get { return (string)Parameters["Group"].Value; }
			set { Parameters["Group"].Value = value; }
		}

		public string MTCode
		{
			get { return (string)Parameters["MTCode"].Value; }
			set { Parameters["MTCode"].Value = value; }
		}

		public string ItemsShowMode
		{
			get { return (string)Parameters["ItemsShowMode"].Value; }
			set { Parameters["ItemsShowMode"].Value = value; }
		}

		public bool ShowAvailable
		{
			get { return (bool)Parameters["ShowAvailables"].Value; }
			set { Parameters["ShowAvailables"].Value = value; }
		}
		
		#endregion

		#region карточка товара из прайслиста
		/// <summary>
		/// Возможность просмотра карточки.
		/// </summary>
		/// <returns></returns>
		public override bool CardViewAllowed()
		{
			return true;
		}

		/// <summary>
		/// Вернуть темплейт шапки для карточки товара
		/// </summary>
		/// <returns></returns>
		public override System.Windows.DataTemplate GetCardHeaderTemplate()
		{
			return (DataTemplate)Application.Current.Resources["GoodsPriceListCardHeaderTemplate"];
		}

		/// <summary>
		/// Вернуть темплейт карточки
		/// </summary>
		/// <returns></returns>
		public override System.Windows.DataTemplate GetCardTemplate()
		{
			return (DataTemplate)Application.Current.Resources["GoodsPriceListCardTemplate"];
		}

		public override System.Windows.DataTemplate GetCardPrintTemplate()
		{
			return (DataTemplate)Application.Current.Resources["GoodsPriceListCardPrintTemplate"];
		}
		#endregion

		/// <summary>
		/// The sender must be an Image whose Tag holds the grid row. A null Tag gives no tooltip.
		/// </summary>
		public override ToolTip ToolTipContent(object sender)
		{
			Image im = (Image)sender;
			PriceListDataProvider.DataRow r = (PriceListDataProvider.DataRow)im.Tag;
			if (r == null)
			{
				return null;
			}

			int mtID = r.MTID;
			if (r.ImageExists)
			{
				// The image is fetched only once per row and cached on it, so later hovers reuse
				// r.Image.
				if (r.Image == null)
				{
					r.Image = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials,
						TradeSettings.TradeCacheService.Material.GetQntUnit(mtID, r.Unit)?.ImageGUID.ToString());
				}
			}

			// A row without ImageExists, or with a missing or empty image, gets a text tooltip
			// instead of a picture.
			if (r.Image == null || r.Image.Length == 0)
				return new ToolTip()
				{
					Content = Resources.NoImage
				};

			// The picture is read-only and 200 by 200, with the row caption as its label above it.
			var l = new LayoutItemWithRequired()
			{
				LabelPosition = LayoutItemLabelPosition.Top,
				Label = r.Caption,
				Content = new DevExpress.Xpf.Editors.ImageEdit()
				{
					IsReadOnly = true,
					ShowLoadDialogOnClickMode = DevExpress.Xpf.Editors.ShowLoadDialogOnClickMode.Never,
					EditMode = DevExpress.Xpf.Editors.EditMode.Standalone,
					EditValue = r.Image,
					Width = 200,
					Height = 200,
					VerticalAlignment = VerticalAlignment.Stretch,
					HorizontalAlignment = HorizontalAlignment.Stretch
				}
			};
			return new ToolTip()
			{
				Content = l
			};
		}

		#region Диалоговое окно 
		private class DataViewDialog : TradeDataViewParametersDialogWindow
		{
			private readonly PriceList _dataView;
			private readonly DateEditControl _date;
			private readonly MultiSelectDropDownControl _priceType;
			private readonly DropDownControl _type;
			private readonly MultiSelectDropDownControl _group;
			private readonly DropDownControl _item;
			private readonly DropDownControl _itemsShowMode; //  F4 / элементы, включенные в прайслист ; F5 / все элементы ;  F6 /элементы , не включенные в прайслист;
			private readonly CheckEditExt _showAvailable;
			private readonly CheckEditExt _exportExcel;
			private readonly GoodsFilter _goods;
			private readonly bool _isRefreshMode;

			/// <summary>
			/// When useParamValues is false, the controls start from defaults instead of the view's
			/// current parameters.
			/// </summary>
			public DataViewDialog(PriceList dataView, bool useParamValues, bool isRefreshMode) : base(dataView)
			{
				_dataView = dataView;
				Caption = CommonResources.PriceList;

				_goods = new GoodsFilter(false, "0", "", false);
				_isRefreshMode = isRefreshMode;

				LayoutGroupExt g = AddHorizontalLayoutGroup();

				// The store-values button and the Excel checkbox exist only outside refresh mode,
				// so _exportExcel stays null in refresh mode.
				if (!isRefreshMode)
					AddStoreValuesButton(g);

				_date = AddDateControl(g, "PriceListDate", CommonResources.DateWord, false, true, !useParamValues);
				_date.EditValue = useParamValues ? dataView.PriceListDate : Settings.HostingEnvironment.CurrentDate;
				AddSpecialDateButton(g, _date);

				_priceType = AddMultiSelectDropDownControl("PriceTypes", CommonResources.PriceListTypes,
					new QuataVik.SME.Trade.UI.DropDown.PriceTypes(),
					true, !useParamValues, "");
				_priceType.SelectedString = useParamValues ? dataView.PriceType : string.Empty;

				_type = AddDropDownControl("Type", CommonResources.TypeWord, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(GoodsTypesSE)), false, false, !useParamValues);
				_type.EditValueChanged += ItemType_EditValueChanged;
				_type.Code = useParamValues ? dataView.Type : string.Empty;

				_group = AddMultiSelectDropDownControl("Group", CommonResources.Group, new GoodsGroups(), false, !useParamValues, "");
				_group.EditValueChanged += GoodsGroup_EditValueChanged;
				_group.SelectedString = useParamValues ? dataView.Group : string.Empty;

				_item = AddDropDownControl("MTCode", CommonResources.Code, _goods, false, false, !useParamValues);
				_item.Code = useParamValues ? dataView.MTCode : string.Empty;

				_itemsShowMode = AddDropDownControl("ItemsShowMode", TradeResources.Show, new QuataVik.SME.Core.UI.DropDowns.SmartEnum(typeof(ShowInPriceListSE)), true, false, !useParamValues);
				// The show mode always starts at IncludedInPriceList, even when useParamValues is
				// true.
				_itemsShowMode.Code = ShowInPriceListSE.IncludedInPriceList.Value;

				_showAvailable = AddBooleanControl("_showAvailable", TradeResources.ShowAvailables, !useParamValues);
				_showAvailable.IsChecked = useParamValues ? dataView.ShowAvailable : false;

				if (!isRefreshMode)
					_exportExcel = AddBooleanControl("ExportExcel", CommonResources.ExportToExcel);

			}

			/// <summary>
			/// EditValue изменен у Группы
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
			{
				if (e.OldValue != e.NewValue)
				{
					_goods.Group = (string)e.NewValue;
				}
			}

			/// <summary>
			/// EditValue изменен у типа элемента
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
			{
				// _goods.ItemType changes only when the new value parses as an ItemTypesSE.
				if (e.OldValue != e.NewValue && ItemTypesSE.TryFromValue((string)e.NewValue, out ItemTypesSE i))
				{
					_goods.ItemType = i;
				}
				// An empty type resets the item list to the "0" filter. A valid type selects a
				// Goods or Services filter, and any type other than Goods gets the Services
				// filter.
				if (!string.IsNullOrWhiteSpace(_type.Code))
				{
					if (_type.DoValidate())
					{
						if (_type.Code == ItemTypesSE.Goods)
						{
							_item.DataView = new GoodsFilter(false, ItemTypesSE.Goods);
						}
						else
						{
							_item.DataView = new GoodsFilter(false, ItemTypesSE.Services);
						}

						if (!string.IsNullOrWhiteSpace(_item.Code))
						{
							// If the chosen item's cached type no longer matches the new type, the
							// item is cleared and revalidated.
							MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(_item.Code);
							if (item != null && item.Type != _type.Code)
							{
								_item.Code = "";
								_item.DoValidate();
								return;
							}
						}
					}
				}

				else
				{
					_item.DataView = new GoodsFilter(false, "0");
				}
			}

			/// <summary>
			/// Отработка DialogForm.
			/// </summary>
			/// <param name="args"></param>
			protected override void DialogValidation(DialogWindowValidationArgs args)
			{
				try
				{
					base.DialogValidation(args);

					// _exportExcel is dereferenced only outside refresh mode, where it was
					// created.
					if (!_isRefreshMode)
					{
						if (_exportExcel.IsChecked.Value)
						{
							// If ExportPrice returns false, a message is shown and the date
							// control receives focus. If it succeeds, validation is still marked
							// failed and the window closes itself, so exporting takes the place of
							// the usual accept.
							if (!ExcelReports.ExportPrice(_date.EditValue.Value, _type.Code, _group.SelectedString, _item.Code, _itemsShowMode.Code, _priceType.SelectedString, _showAvailable.IsChecked.Value))
							{
								QuataVik.SME.Core.UI.MessageBox.Show(TradeResources.NoPricesToExport);
								args.isValid = false;
								args.SetFocusWhenInvalidSave = _date;
								return;
							}

							args.isValid = false;
							Close();
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception goes to the shared error handler and leaves the dialog
					// invalid.
					Settings.ErrorHandler(ex);
					args.isValid = false;
				}
			}

			/// <summary>
			/// Применить параметры.
			/// </summary>
			public override void ApplyParams(bool useParamValues, bool isRefreshMode)
			{
				// These reads use .Value on the date and on IsChecked, so they assume both
				// controls hold a value.
				_dataView.PriceListDate = _date.EditValue.Value;
				_dataView.PriceType = _priceType.SelectedString;
				_dataView.Type = _type.Code;
				_dataView.Group = _group.SelectedString;
				_dataView.MTCode = _item.Code;
				_dataView.ItemsShowMode = _itemsShowMode.Code;
				_dataView.ShowAvailable = _showAvailable.IsChecked.Value;
			}
		}
        #endregion

    }
}
