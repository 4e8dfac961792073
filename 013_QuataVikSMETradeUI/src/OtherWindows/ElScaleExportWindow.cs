/*
 * Lets the user export a list of goods to a scale, priced from a chosen price list. The
 * constructor stores the goods and builds the controls, unless no weight unit is set, in which
 * case the user is told and no controls are built. On confirmation it fetches the price rows for
 * the chosen date and price type. It then passes the goods, those rows, the weight and piece units
 * and prefixes, and the next-code option to the exporter registered for the selected scale type. A
 * success message appears only when that exporter returns true; any exception goes to the shared
 * error handler.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows
{
    public class ElScaleExportWindow : DialogWindow
    {
        private DateEditControl _date;
        private DropDownControl _priceType;
        private DropDownControl _nameInterpretation;
        private DropDownControl _scaleType;
        private DropDownControl _exportNextCode;
        /// <summary>
        /// Held as given by the caller and passed to the exporter on confirmation.
        /// </summary>
        private readonly List<MaterialCacheRow> _goods;

        public ElScaleExportWindow(List<MaterialCacheRow> goods) : base()
        {
            _goods = goods;
            InnerInitialize();
        }

        private void InnerInitialize()
        {
            var weightInfo = WeightItemInfo.GetInstance();
            // A missing weight unit ends initialisation right after the message: caption, controls
            // and default values are all skipped.
            if (string.IsNullOrWhiteSpace(weightInfo.Unit))
            {
                MessageBox.Show(TradeResources.ErrForExportToScaleMustBeSetUnit, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            Caption = TradeResources.ExportForScale;
            Name = "ExportForScale";
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

            LayoutGroupExt group = AddHorizontalLayoutGroup();
            // The store-values button and the date control share this one horizontal group; the
            // drop-downs are added outside it.
            AddStoreValuesButton(group);

            _date = AddDateControl(group, nameof(_date), CommonResources.DateWord);
            _priceType = AddDropDownControl("DD_PRICETYPE", CommonResources.PriceList, new PriceTypes());
            _nameInterpretation = AddDropDownControl("DD_NAMEINTERPRETATION",
                TradeResources.NameInterpretation, new SmartEnum(typeof(NameInterpretationsSE), null, false, '0', false, default, default, null, null, true));
            // Each registered scale key is shown with its ScaleType text, and the same keys are
            // used in DialogValidation to pick the exporter, so the selected code is the key
            // looked up there.
            Dictionary<string, string> types = ElScaleAndTerminalHelper.ElScaleTypes
                .ToDictionary(item => item.Key, item => item.Value.ScaleType);
            _scaleType = AddDropDownControl("DD_SCALETYPE", TradeResources.ScaleType, new ElScaleOrTerminalTypes(types, true));
            _exportNextCode = AddDropDownControl("DD_EXPORTNEXTCODE",
                string.Format(TradeResources.ExportElScaleNextCodeAs, Environment.NewLine),
                new SmartEnum(typeof(ElScaleExportNextCodesSE), null, false, '0', false, default, default, null, null, true));

            AssignDefaultValues();
        }

        /// <summary>
        /// Called only at the end of InnerInitialize, after every control it sets has been created.
        /// </summary>
        private void AssignDefaultValues()
        {
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _priceType.Code = Settings.ParametersService.DefaultSalePrice();
            _nameInterpretation.Code = NameInterpretationsSE.InterpretationName;
            _scaleType.Code = ElScaleTypesSE.DIGI;
            _exportNextCode.Code = ElScaleExportNextCodesSE.MaterialCode;
        }

        protected override void DialogValidation(DialogWindowValidationArgs arfs)
        {
            try
            {
                // Base validation runs first; an exception from it, the price query or the export
                // is caught below and reported through Settings.ErrorHandler.
                base.DialogValidation(arfs);

                // The price query is limited by the chosen date as its end date and by the
                // selected price type.
                var param = new PricesDataProvider.Param()
                {
                    EndDate = _date.EditValue,
                    PriceType = _priceType.Code
                };
                var dataList = new PricesDataProvider(TradeSettings.CreateTradeClient()).GetRows(param);
                WeightItemInfo weightInfo = WeightItemInfo.GetInstance();
                PieceItemInfo pieceInfo = PieceItemInfo.GetInstance();
                // The exporter's boolean result decides whether the completion message is shown; a
                // false return shows nothing.
                if (ElScaleAndTerminalHelper.ElScaleTypes[_scaleType.Code].Export(new ExtensionUIComponents(this), _goods, dataList,
                        _nameInterpretation.Code, weightInfo.Unit, weightInfo.Prefix,
                        pieceInfo.Unit, pieceInfo.Prefix,
                        _exportNextCode.Code, ""))
                {
                    MessageBox.Show(CommonResources.OlapExpDone, TradeResources.ExportForScale, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception);
            }
        }
    }
}
