/*
 * Collects error messages into a two-column report table, where each row holds a running number
 * and the message, and can tag a row with a document Guid so that Edit and View open that
 * document. The first AddError call builds the table through Recreate, which also resets the
 * counter. Later calls append rows. The exception overload drops invisible exceptions, adds a row
 * for the rest, and sends to Serilog only those outside a set of API and service exception types.
 * Edit and View become available once some row carries a non-empty Guid.
 */
using System;
using System.Collections.Generic;
using QuataVik.Cloud.Client;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.TaxService;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.b2b.V2;
using System.ServiceModel;
using System.Xml.Schema;
using Serilog;

namespace QuataVik.SME.Core.UI.Report
{

    public class EnumerateErrorsReportViewer : AsReport
    {
        /// <summary>
        /// Row counter for the number column; Recreate resets it to 0, so the first row shows 1.
        /// HasErrors reads it.
        /// </summary>
        private int _errCount;
        private readonly string _headerCaption;
        private readonly string _name;
        /// <summary>
        /// Makes Recreate run only on the first added error, so the table definition exists before
        /// any row is added.
        /// </summary>
        private bool _isRowAdded = false;
        /// <summary>
        /// Set by the first row that has a Guid; AllowView and AllowEdit depend on it.
        /// </summary>
        private bool _atLeastOneGUID = false;
        private readonly bool _allowOperation = true;

        public EnumerateErrorsReportViewer(string headerCaption, string name)
        {
            ReportPanel.IsSpreadSheetMode = false;
            AllowRefresh = false;
            _headerCaption = headerCaption;
            _name = name;
        }

        public override string Caption() => _headerCaption;

        public override bool AllowEdit => _atLeastOneGUID && _allowOperation;

        public override bool AllowView => _atLeastOneGUID;

        public override string Name => _name;

        public void AddError(string message) => AddError(message, Guid.Empty);

        /// <summary>
        /// Guid.Empty means no linked document: the row gets null row info, so Edit and View do
        /// nothing for it.
        /// </summary>
        public void AddError(string message, Guid isn)
        {
            if (!_isRowAdded)
            {
                Recreate();
                _isRowAdded = true;
            }

            // Incremented before the row is built, so three calls give rows numbered 1, 2 and 3.
            ++_errCount;
            var lst = new List<object>() { _errCount, message };
            if (isn == Guid.Empty)
            {
                ReportPanel.AddTableRow("MainTable", lst, null);
            }
            else
            {
                ReportPanel.AddTableRow("MainTable", lst, isn);
                _atLeastOneGUID = true;
            }
        }

        /// <summary>
        /// Either InvisibleException type is ignored completely, with no row and no log entry. Any
        /// other exception adds a row with its message and is logged only when sendToGibraltar is
        /// true and it is neither an ASException nor any of the listed types.
        /// </summary>
        public void AddError(Exception ex, Guid isn = default, bool sendToGibraltar = true)
        {
            if (ex is not InvisibleException && ex is not QuataVik.SME.Common.Exceptions.InvisibleException)
            {
                AddError(ex.Message, isn);
                if (sendToGibraltar && ex is not ASException)
                {
                    // An SME client ApiException passes only when IsRestException is false; other
                    // exception types always pass this check.
                    if (ex is not QuataVik.SME.Client.ApiException apiExceptionExist || !apiExceptionExist.IsRestException)
                    {
                        if (ex is not QuataVik.TaxService.ApiException
                            && ex is not QuataVik.InternetBank.APIClient.Core.ApiException
                            && ex is not QuataVik.OpenBanking.Api.Client.Core.ApiException
                            && ex is not QuataVik.Cloud.Client.RESTException
                            && ex is not QuataVik.b2b.V2.B2BException
                            && ex is not QuataVik.ECRConnector.Utilities.ECRException
                            && ex is not EndpointNotFoundException
                            && ex is not XmlSchemaValidationException
                            && ex is not FaultException)
                            Log.Error(ex, "App.Errors", sendToGibraltar);
                    }
                }
            }
        }

        public bool HasErrors => _errCount != 0;

        /// <summary>
        /// rowInfo is the Guid stored with the row, or null for rows added without one.
        /// </summary>
        public override void Edit(object rowInfo)
        {
            if (rowInfo != null)
                Settings.DocumentService.ShowWindow((Guid)rowInfo, WindowViewMode.Edit);
        }

        public override void View(object rowInfo)
        {
            if (rowInfo != null)
                Settings.DocumentService.ShowWindow((Guid)rowInfo, WindowViewMode.View);
        }

        /// <summary>
        /// Defines MainTable with widths 40 and 640, matching the two values each row adds. A
        /// direct call also clears all existing rows and restarts numbering.
        /// </summary>
        public void Recreate()
        {
            var columns = new List<AsRepColumn>();
            short width1 = 40;
            short width2 = 640;
            columns.Add(new AsRepColumn(width1));
            columns.Add(new AsRepColumn(width2));
            _errCount = 0;
            ReportPanel.ClearAll();
            ReportPanel.AddTableDefinition("MainTable", columns);
            ReportPanel.EvenOddStyle = true;
        }
    }
}
