/*
 * Lists tax documents of one family and one status, and lets the user filter them, open the
 * focused one read-only, and remove drafts. A concrete subclass supplies TaxDocType and
 * TaxDocStatus, which decide which tax-service endpoints are called, what the dialog's drop-down
 * offers, whether deleting is allowed and which dialog fields are validated. Filter values flow in
 * one direction: the nested dialog's controls are copied by ApplyParams into the Param*
 * properties, which hold them in the base Parameters dictionary, and ApplyParametersToDataProvider
 * then copies them onto ParametersProvider. A value only survives this path when its key was
 * registered, normally through AddParameters.
 */
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViewsData.Reports;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.TaxService.Enums;
using SmartEnums = QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DataViews.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Abstract data view whose rows are TaxBaseDataProvider.DataRow and whose query parameters are
    /// TaxBaseDataProvider.Param; subclasses only have to pick the document family and status.
    /// </summary>
    public abstract class TaxBase : DataView<TaxBaseDataProvider.DataRow, TaxBaseDataProvider.Param>
    {
        public TaxBase()
        {
            ColHeadersIn2Lines = true;
        }

        /// <summary>
        /// Registers every parameter the provider reports, so the Param* properties and dialog
        /// controls for those keys become active. The cast throws InvalidCastException if
        /// DataProvider is not a TaxBaseDataProvider.
        /// </summary>
        public void AddParameters()
        {
            foreach (var parameter in ((TaxBaseDataProvider)DataProvider).GetParameters())
            {
                AddParameter(parameter.Name, parameter.Caption, parameter.DefaultValue, parameter.Format, true, null);
            }
        }

        /// <summary>
        /// Chooses the branch taken in ViewTaxDoc, Delete and the dialog's drop-down; values other
        /// than AccDoc and Invoice fall through every branch and do nothing.
        /// </summary>
        public abstract TaxDocType TaxDocType { get; }

        /// <summary>
        /// Gates AllowDelete and picks which period and which fields DialogValidation checks.
        /// </summary>
        public abstract Status TaxDocStatus { get; }

        /// <summary>
        /// Only draft lists expose deletion; Delete itself does not recheck the status.
        /// </summary>
        public override bool AllowDelete => TaxDocStatus == Status.Draft;

        /// <summary>
        /// Must match the function name registered in InitContextFunctions so the default action
        /// resolves to ViewTaxDoc.
        /// </summary>
        public override string GetDefaultFunction()
        {
            return "ViewTaxDoc";
        }

        /// <summary>
        /// The View entry is offered only while a row is focused; with an empty grid no context
        /// function is added.
        /// </summary>
        public override void InitContextFunctions()
        {
            var row = Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row is not null)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions",
                    "ViewTaxDoc",
                    Common.Resources.View, ViewTaxDoc);
            }
        }

        /// <summary>
        /// Looks up the focused row's ISN at the endpoint that matches its TaxDocInnerType,
        /// converts the result to a TaxDocument and opens it read-only. A row that is not a
        /// DataRow, or an inner type that no branch matches, leaves taxDoc null and nothing is
        /// shown.
        /// </summary>
        private void ViewTaxDoc()
        {
            var row = Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() as TaxBaseDataProvider.DataRow;
            if(row is not null)
            {
                // Declared dynamic so the different client result types can share one variable,
                // and the Convert call below binds to the right overload at run time.
                dynamic? taxDoc = null;
                if(TaxDocType == TaxDocType.AccDoc)
                {
                    if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value)
                    {
                        taxDoc = Settings.TaxService.Client.AccDocGoods.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocTransportation.Value)
                    {
                        taxDoc = Settings.TaxService.Client.AccDocTransportation.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value)
                    {
                        taxDoc = Settings.TaxService.Client.AccDocServices.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocExportEEU.Value)
                    {
                        taxDoc = Settings.TaxService.Client.AccDocExportEEU.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocTraceableG.Value)
                    {
                        taxDoc = Settings.TaxService.Client.AccDocTraceableG.Get(row.ISN, true, true);
                    }
                    
                    // Shared tail for all five document kinds: the client result is converted
                    // first, and the window opens only when the conversion returns a document.
                    if(taxDoc != null)
                    {
                        dynamic document = Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument(taxDoc);
                        if(document != null)
                        {
                            new TaxDocumentWindow<Common.Models.Documents.TaxDocument>(document).Show(Enums.WindowViewMode.View);
                        }
                    }
                }
                else if(TaxDocType == TaxDocType.Invoice)
                {
                    // Same dispatch pattern for the invoice family, matching the inner type
                    // against its five smart-enum values.
                    if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Excise.Value)
                    {
                        taxDoc = Settings.TaxService.Client.Excise.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Goods.Value)
                    {
                        taxDoc = Settings.TaxService.Client.Goods.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Services.Value)
                    {
                        taxDoc = Settings.TaxService.Client.Services.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.VatReturn.Value)
                    {
                        // A VatReturn row is fetched from the VatRefund endpoint.
                        taxDoc = Settings.TaxService.Client.VatRefund.Get(row.ISN, true, true);
                    }
                    else if(row.TaxDocInnerType == Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Leasing.Value)
                    {
                        taxDoc = Settings.TaxService.Client.Leasing.Get(row.ISN, true, true);
                    }

                    // The converted invoice is opened in view mode, so this path never edits the
                    // document.
                    if(taxDoc != null)
                    {
                        dynamic document = Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument(taxDoc);
                        new TaxDocumentWindow<Common.Models.Documents.TaxDocument>(document).Show(Enums.WindowViewMode.View);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, makes sure the tax-service login is
        /// complete, and then removes the draft through the Dispatcher. The row's TaxDocInnerType
        /// is parsed by name or number into AccDocType or InvoiceType depending on the family. If
        /// the parse fails no removal call is made, but the panel is still refreshed for that ISN.
        /// </summary>
        public override void Delete()
        {
            var row = Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() as TaxBaseDataProvider.DataRow;
            if(row != null)
            {
                if(MessageBox.Show(string.Format(global::QuataVik.SME.Common.Resources.ConfDocDel, row.TaxDocInnerTypeName),
                    Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // When authentication does not complete, nothing is removed and the panel is
                    // not refreshed.
                    if(Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
                    {
                        if(TaxDocType == TaxDocType.AccDoc)
                        {
                            if(Enum.TryParse<AccDocType>(row.TaxDocInnerType, out var docType))
                            {
                                Settings.TaxService.Client.Dispatcher.RemoveDraft(docType, row.ISN);
                            }
                        }
                        else if(TaxDocType == TaxDocType.Invoice)
                        {
                            if(Enum.TryParse<InvoiceType>(row.TaxDocInnerType, out var invoiceType))
                            {
                                Settings.TaxService.Client.Dispatcher.RemoveDraft(invoiceType, row.ISN);
                            }
                        }

                        // Runs after either branch so the grid reflects the removal; it also runs
                        // when no removal happened.
                        Settings.HostingEnvironment.CurrentViewPanel.Update(row.ISN);
                    }
                }
            }
        }

        public override bool DialogSupported => true;

        /// <summary>
        /// Each call builds a new dialog bound to this view; the flags are passed straight through
        /// to its constructor.
        /// </summary>
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Copies the current parameter values onto the provider's query object, so it must run
        /// after the dialog's ApplyParams has stored them. Unregistered keys arrive as null, "" or
        /// false through the property getters.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.CreationStartDate = ParamCreationStartDate;
            ParametersProvider.CreationEndDate = ParamCreationEndDate;
            ParametersProvider.SubmitStartDate = ParamSubmitStartDate;
            ParametersProvider.SubmitEndDate = ParamSubmitEndDate;
            ParametersProvider.SupplyStartDate = ParamSupplyStartDate;
            ParametersProvider.SupplyEndDate = ParamSupplyEndDate;
            ParametersProvider.SupplierTin = ParamSupplierTIN;
            ParametersProvider.SupplierName = ParamSupplierName;
            ParametersProvider.BuyerTin = ParamBuyerTIN;
            ParametersProvider.BuyerName = ParamBuyerName;
            ParametersProvider.TaxSerialNumber = ParamTaxSerialNumber;
            ParametersProvider.ShowOutSumsAsNegatives = ParamShowOutSumsAsNegatives;
            // A comma-separated string such as "3,7" becomes the list [3, 7]. An empty or
            // whitespace string becomes null rather than an empty list. Any piece that is not a
            // valid Int16, for example the empty middle piece of "3,,7", makes Convert.ToInt16
            // throw FormatException.
            ParametersProvider.TaxDocTypes = !string.IsNullOrWhiteSpace(ParamTaxDocTypes) ? ParamTaxDocTypes.Split(",").ToList().Select(p => Convert.ToInt16(p)).ToList() : null;
        }

        /// <summary>
        /// The Param* properties all follow one pattern: the getter reads the entry for a fixed key
        /// and returns a default when the key is absent, and the setter silently ignores values for
        /// keys that were never registered. A stored value of the wrong type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public DateOnly? ParamCreationStartDate
        {
            get => Parameters.TryGetValue("CreationStartDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("CreationStartDate", out var parameter))
                    parameter.Value = value;
            }
        }

        public DateOnly? ParamCreationEndDate
        {
            get => Parameters.TryGetValue("CreationEndDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("CreationEndDate", out var parameter))
                    parameter.Value = value;
            }
        }

        public DateOnly? ParamSubmitStartDate
        {
            get => Parameters.TryGetValue("SubmitStartDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("SubmitStartDate", out var parameter))
                    parameter.Value = value;
            }
        }

        public DateOnly? ParamSubmitEndDate
        {
            get => Parameters.TryGetValue("SubmitEndDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("SubmitEndDate", out var parameter))
                    parameter.Value = value;
            }
        }

        public DateOnly? ParamSupplyStartDate
        {
            get => Parameters.TryGetValue("SupplyStartDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("SupplyStartDate", out var parameter))
                    parameter.Value = value;
            }
        }

        public DateOnly? ParamSupplyEndDate
        {
            get => Parameters.TryGetValue("SupplyEndDate", out var parameter) ? (DateOnly?)parameter.Value : null;
            set
            {
                if (Parameters.TryGetValue("SupplyEndDate", out var parameter))
                    parameter.Value = value;
            }
        }

        /// <summary>
        /// String parameters return "" when the key is absent, but a stored null is returned as
        /// null because the cast keeps it.
        /// </summary>
        public string ParamSupplierTIN
        {
            get => Parameters.TryGetValue("SupplierTin", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("SupplierTin", out var parameter))
                    parameter.Value = value;
            }
        }

        public string ParamSupplierName
        {
            get => Parameters.TryGetValue("SupplierName", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("SupplierName", out var parameter))
                    parameter.Value = value;
            }
        }

        public string ParamBuyerTIN
        {
            get => Parameters.TryGetValue("BuyerTin", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("BuyerTin", out var parameter))
                    parameter.Value = value;
            }
        }

        public string ParamBuyerName
        {
            get => Parameters.TryGetValue("BuyerName", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("BuyerName", out var parameter))
                    parameter.Value = value;
            }
        }

        public string ParamTaxSerialNumber
        {
            get => Parameters.TryGetValue("TaxSerialNumber", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("TaxSerialNumber", out var parameter))
                    parameter.Value = value;
            }
        }

        /// <summary>
        /// Returns false when the key is absent; the &amp;&amp; short-circuits, so the cast runs
        /// only when the entry exists.
        /// </summary>
        public bool ParamShowOutSumsAsNegatives
        {
            get => Parameters.TryGetValue("ShowOutSumsAsNegatives", out var parameter) && (bool)parameter.Value;
            set
            {
                if (Parameters.TryGetValue("ShowOutSumsAsNegatives", out var parameter))
                    parameter.Value = value;
            }
        }

        /// <summary>
        /// Holds the drop-down's selection as one string, which ApplyParametersToDataProvider
        /// splits on commas into numeric type codes.
        /// </summary>
        public string ParamTaxDocTypes
        {
            get => Parameters.TryGetValue("TaxDocTypes", out var parameter) ? (string)parameter.Value : "";
            set
            {
                if (Parameters.TryGetValue("TaxDocTypes", out var parameter))
                    parameter.Value = value;
            }
        }

        /// <summary>
        /// Parameter dialog that builds one control per known key, hides controls whose key is not
        /// registered on the view, and writes their values back in ApplyParams.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly TaxBase _dataView;

            private readonly DateEditControl _creationStartDate;
            private readonly DateEditControl _creationEndDate;
            private readonly DateEditControl _submitStartDate;
            private readonly DateEditControl _submitEndDate;
            private readonly DateEditControl _supplyStartDate;
            private readonly DateEditControl _supplyEndDate;
            private readonly TextEditExt _supplierTIN;
            private readonly TextEditExt _supplierName;
            private readonly TextEditExt _buyerTIN;
            private readonly TextEditExt _buyerName;
            private readonly TextEditExt _taxSerialNumber;
            private readonly MultiSelectDropDownControl _taxDocTypes;
            private readonly CheckEditExt _showCorrectionDocSumsAsNegatives;

            public DataViewDialog(TaxBase dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView, null)
            {
                _dataView = dataView;
                // For example, AccDoc with Draft gives the name "EInvoicingAccDocDraft", so each
                // family and status pair gets its own dialog name.
                Name = "EInvoicing" + _dataView.TaxDocType.ToString() + _dataView.TaxDocStatus.ToString();
                Caption = _dataView.Caption;

                AllowParameterTemplates = false;

                // Row one holds the creation period and row two the submission period; each row
                // gets its own special-date button.
                var layoutGroup1 = AddHorizontalLayoutGroup(null);
                var layoutGroup2 = AddHorizontalLayoutGroup(null);

                _creationStartDate = AddDateControl(layoutGroup1, "CreationStartDate", Common.Resources.CreationDatePeriod, false, false, !useParamValues,
                    Common.Resources.CreationDatePeriodBegin);
                // A fresh dialog starts at the host's DateBegin/DateEnd period, while a reopened
                // one shows the stored parameter values.
                _creationStartDate.EditValue = useParamValues ? dataView.ParamCreationStartDate : Settings.HostingEnvironment.DateBegin;
                // Visibility follows parameter registration, so one dialog class serves subclasses
                // that register different parameter sets.
                _creationStartDate.ControlVisibility = _dataView.Parameters.ContainsKey("CreationStartDate") ? Visibility.Visible : Visibility.Collapsed;

                _creationEndDate = AddDateControl(layoutGroup1, "CreationEndDate", "", false, false, !useParamValues,
                    Common.Resources.CreationDatePeriodEnd);
                _creationEndDate.EditValue = useParamValues ? dataView.ParamCreationEndDate : Settings.HostingEnvironment.DateEnd;
                _creationEndDate.ControlVisibility = _dataView.Parameters.ContainsKey("CreationEndDate") ? Visibility.Visible : Visibility.Collapsed;

                AddSpecialDateButton(layoutGroup1, _creationStartDate, _creationEndDate);

                _submitStartDate = AddDateControl(layoutGroup2, "SubmitStartDate", Common.Resources.SubmissionDatePeriod, false, false,
                    !useParamValues, Common.Resources.SubmissionDatePeriodBegin);
                _submitStartDate.EditValue = useParamValues ? dataView.ParamSubmitStartDate : Settings.HostingEnvironment.DateBegin;
                _submitStartDate.ControlVisibility = _dataView.Parameters.ContainsKey("SubmitStartDate") ? Visibility.Visible : Visibility.Collapsed;

                _submitEndDate = AddDateControl(layoutGroup2, "SubmitEndDate", "", false, false, !useParamValues,
                    Common.Resources.SubmissionDatePeriodEnd);
                _submitEndDate.EditValue = useParamValues ? dataView.ParamSubmitEndDate : Settings.HostingEnvironment.DateEnd;
                _submitEndDate.ControlVisibility = _dataView.Parameters.ContainsKey("SubmitEndDate") ? Visibility.Visible : Visibility.Collapsed;

                
                AddSpecialDateButton(layoutGroup2, _submitStartDate, _submitEndDate);

                // The store-values button is not offered in refresh mode. Otherwise it goes on the
                // creation row when that row's start date is visible, and on the submission row
                // when it is not.
                if( !isRefreshMode )
                {
                    if (_creationStartDate.ControlVisibility == Visibility.Visible)
                    {
                        AddStoreValuesButton(layoutGroup1);
                    }
                    else
                    {
                        AddStoreValuesButton(layoutGroup2);
                    }
                }

                // The variable is reused for a third row holding the supply period and its own
                // special-date button.
                layoutGroup1 = AddHorizontalLayoutGroup(null);
                _supplyStartDate = AddDateControl(layoutGroup1, "SupplyStartDate", Common.Resources.SupplyDatePeriod, false, false, !useParamValues,
                    Common.Resources.SupplyDatePeriodBegin);
                _supplyStartDate.EditValue = useParamValues ? dataView.ParamSupplyStartDate : Settings.HostingEnvironment.DateBegin;
                _supplyStartDate.ControlVisibility = _dataView.Parameters.ContainsKey("SupplyStartDate") ? Visibility.Visible : Visibility.Collapsed;

                _supplyEndDate = AddDateControl(layoutGroup1, "SupplyEndDate", "", false, false, !useParamValues,
                    Common.Resources.SupplyDatePeriodEnd);
                _supplyEndDate.EditValue = useParamValues ? dataView.ParamSupplyEndDate : Settings.HostingEnvironment.DateEnd;
                _supplyEndDate.ControlVisibility = _dataView.Parameters.ContainsKey("SupplyEndDate") ? Visibility.Visible : Visibility.Collapsed;

                AddSpecialDateButton(layoutGroup1, _supplyStartDate, _supplyEndDate);

                // Text filters default to empty unless stored values are being reused; hidden ones
                // are still created and read back later.
                _supplierTIN = AddStringControl("SupplierTin", Common.Resources.SupplierTaxCode, 20, false, !useParamValues);
                _supplierTIN.EditValue = useParamValues ? dataView.ParamSupplierTIN : "";
                _supplierTIN.ControlVisibility = _dataView.Parameters.ContainsKey("SupplierTin") ? Visibility.Visible : Visibility.Collapsed;

                _supplierName = AddStringControl("SupplierName", Common.Resources.SupplierName, 255, false, !useParamValues);
                _supplierName.EditValue = useParamValues ? dataView.ParamSupplierName : "";
                _supplierName.ControlVisibility = _dataView.Parameters.ContainsKey("SupplierName") ? Visibility.Visible : Visibility.Collapsed;

                _buyerTIN = AddStringControl("BuyerTin", Common.Resources.BuyerTaxCode, 20, false, !useParamValues);
                _buyerTIN.EditValue = useParamValues ? dataView.ParamBuyerTIN : "";
                _buyerTIN.ControlVisibility = _dataView.Parameters.ContainsKey("BuyerTin") ? Visibility.Visible : Visibility.Collapsed;

                _buyerName = AddStringControl("BuyerName", Common.Resources.BuyerName, 255, false, !useParamValues);
                _buyerName.EditValue = useParamValues ? dataView.ParamBuyerName : "";
                _buyerName.ControlVisibility = _dataView.Parameters.ContainsKey("BuyerName") ? Visibility.Visible : Visibility.Collapsed;

                _taxSerialNumber = AddStringControl("TaxSerialNumber", Common.Resources.TaxSerialNumber, 11, false, !useParamValues);
                _taxSerialNumber.EditValue = useParamValues ? dataView.ParamTaxSerialNumber : "";
                _taxSerialNumber.ControlVisibility = _dataView.Parameters.ContainsKey("TaxSerialNumber") ? Visibility.Visible : Visibility.Collapsed;

                // Restricts the drop-down to the five inner types of this view's family, the same
                // values ViewTaxDoc dispatches on. For any other family the list stays empty.
                var items = new List<string>();

                if (_dataView.TaxDocType == TaxDocType.AccDoc)
                {
                    items = new List<string>
                    {
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocExportEEU.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocTraceableG.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.AccDocTransportation.Value.ToString()
                    };
                }
                else if (_dataView.TaxDocType == TaxDocType.Invoice)
                {
                    items = new List<string>
                    {
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Goods.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Services.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Excise.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.VatReturn.Value.ToString(),
                        Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE.Leasing.Value.ToString()
                    };
                }

                _taxDocTypes = AddMultiSelectDropDownControl(
                    "TaxDocTypes",
                    global::QuataVik.SME.Common.Resources.TypeWord,
                    new DropDowns.SmartEnum(typeof(Common.SmartEnums.TaxAccAndInvoiceDocsTypeSE),
                        values: items),
                    false,
                    !useParamValues
                );

                // The selection is carried as one string, the same string ApplyParams later stores
                // in ParamTaxDocTypes.
                _taxDocTypes.SelectedString = useParamValues ? dataView.ParamTaxDocTypes : ""; 
                _taxDocTypes.ControlVisibility = _dataView.Parameters.ContainsKey("TaxDocTypes") ? Visibility.Visible : Visibility.Collapsed;

                // Checkbox bound to the ShowOutSumsAsNegatives key.
                _showCorrectionDocSumsAsNegatives = AddBooleanControl("ShowOutSumsAsNegatives",
                    Common.Resources.ShowCorrectionDocSummsAsNegatives,
                    !useParamValues);
                // Starts unchecked unless stored values are being reused and the stored flag is
                // true.
                _showCorrectionDocSumsAsNegatives.IsChecked = useParamValues && dataView.ParamShowOutSumsAsNegatives;
                _showCorrectionDocSumsAsNegatives.ControlVisibility = _dataView.Parameters.ContainsKey("ShowOutSumsAsNegatives") ? Visibility.Visible : Visibility.Collapsed;
            }

            /// <summary>
            /// Copies every control back, including hidden ones. For keys the view never
            /// registered, the Param* setters discard the value, so hidden controls cannot inject
            /// filters.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ParamCreationStartDate = _creationStartDate.EditValue;
                _dataView.ParamCreationEndDate = _creationEndDate.EditValue;
                _dataView.ParamSubmitStartDate = _submitStartDate.EditValue;
                _dataView.ParamSubmitEndDate = _submitEndDate.EditValue;
                _dataView.ParamSupplyStartDate = _supplyStartDate.EditValue;
                _dataView.ParamSupplyEndDate = _supplyEndDate.EditValue;
                _dataView.ParamSupplierTIN = _supplierTIN.Text;
                _dataView.ParamSupplierName = _supplierName.Text;
                _dataView.ParamBuyerTIN = _buyerTIN.Text;
                _dataView.ParamBuyerName = _buyerName.Text;
                _dataView.ParamTaxSerialNumber = _taxSerialNumber.Text;
                // If IsChecked is null, Convert.ToBoolean yields false, so the stored flag is
                // always a plain bool.
                _dataView.ParamShowOutSumsAsNegatives = Convert.ToBoolean(_showCorrectionDocSumsAsNegatives.IsChecked);
                _dataView.ParamTaxDocTypes = _taxDocTypes.SelectedString;
            }

            /// <summary>
            /// Runs the base checks and then status-specific ones; any exception thrown by a check
            /// is reported through Settings.ErrorHandler and marks the dialog invalid instead of
            /// propagating. A Draft list checks the creation period, and every other status checks
            /// the submission period. The supply period is checked for all statuses.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    if (_dataView.TaxDocStatus == Status.Draft)
                    {
                        ValidationService.ValidateWrongPeriod(_creationStartDate.EditValue, _creationEndDate.EditValue, true);
                    }
                    else
                    {
                        ValidationService.ValidateWrongPeriod(_submitStartDate.EditValue, _submitEndDate.EditValue, true);
                    }
                    ValidationService.ValidateWrongPeriod(_supplyStartDate.EditValue, _supplyEndDate.EditValue, true);
                    // The field set passed to OnlyOneNotEmpty depends on status. Approved checks
                    // supplier tax code, supplier name and serial number. Draft checks only buyer
                    // tax code and buyer name. Any other status checks the buyer fields plus the
                    // serial number.
                    var fieldsList = new List<(string FieldName, string FieldValue)>();
                    if (_dataView.TaxDocStatus == Status.Approved)
                    {
                        fieldsList.Add((global::QuataVik.SME.Common.Resources.SupplierTaxCode, _supplierTIN.Text));
                        fieldsList.Add((global::QuataVik.SME.Common.Resources.SupplierName, _supplierName.Text));
                        fieldsList.Add((global::QuataVik.SME.Common.Resources.TaxSerialNumber, _taxSerialNumber.Text));
                    }
                    else
                    {
                        fieldsList.Add((global::QuataVik.SME.Common.Resources.BuyerTaxCode, _buyerTIN.Text));
                        fieldsList.Add((global::QuataVik.SME.Common.Resources.BuyerName, _buyerName.Text));
                        if (_dataView.TaxDocStatus != Status.Draft)
                        {
                            fieldsList.Add((global::QuataVik.SME.Common.Resources.TaxSerialNumber, _taxSerialNumber.Text));
                        }
                    }

                    ValidationService.OnlyOneNotEmpty(fieldsList);
                }
                catch (Exception exc)
                {
                    // The exception is handed to ErrorHandler and setting isValid to false keeps
                    // the dialog open, so the validators signal failure by throwing rather than by
                    // returning a result.
                    Settings.ErrorHandler(exc, true);
                    args.isValid = false;
                }
            }
        }
    }
}
