/*
 * Exports documents selected in the journal to the tax service. E-marking lists of MTInvoice
 * documents are either written to one CSV file per document or imported into the service. MTMove,
 * MTMoveWithConfirmation and MTBill documents become transportation documents, which are either
 * written to one XML file or created one by one as drafts. Each path records per-document problems
 * in an EnumerateErrorsReportViewer and keeps going. The IDs that succeeded are then flagged
 * through the "EditDocumentsFieldsWithSameValue" request and refreshed in the current view panel.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using static QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.TaxService;
using QuataVik.TaxService.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Settings = QuataVik.SME.Core.UI.Settings;
using Resources = QuataVik.SME.Common.Resources;
using MessageBoxResult = System.Windows.MessageBoxResult;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using QuataVik.TaxService.Models.AccDocs;

namespace QuataVik.SME.Trade.UI.DataView
{
	public abstract partial class DocumentsJournal<R, P> : QuataVik.SME.Core.UI.DataViews.DocumentDataView<QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.DataRow, QuataVik.SME.Trade.Client.Data.Reports.DocumentsJournalDataProvider.Param>
	{
		#region "Экспорт E-Mark"
		/// <summary>
		/// Экспорт E-Mark в TaxService
		/// </summary>
		private List<Guid> ExportMarkingsToTaxService(List<(TaxDocument, DocumentTypeSE)> docs, short exportType, string filePath, EnumerateErrorsReportViewer errorRepViewer)
		{
			List<Guid> exportedDocuments = new();
			// Authentication runs once before either branch. The non-file branch also checks it
			// again for each document.
			Settings.TaxService.Authenticate();
			// The file branch writes one CSV per document. Only the directory of the chosen path
			// is used; for example, "C:\out\a.csv" yields "C:\out\{ISN}.csv" for each document.
			if (exportType == TaxServiceSourceTypeSE.File.Value)
			{
				foreach ((TaxDocument doc, DocumentTypeSE docType) in docs)
				{
					// Each document has its own try, so an exception becomes a report entry for
					// that ISN and the loop moves on to the next document.
					try
					{
						// Only MTInvoice documents with at least one marking are exported and
						// added to the result. Every other case adds a report entry instead.
						if (docType == DocumentTypeSE.MTInvoice)
						{
							if (doc.Markings != null && doc.Markings.Count > 0)
							{
								string newFilePath = Path.Combine(Settings.CommonCoreHelper.GetDirectorySafe(filePath), $"{doc.ISN}.csv");
								Settings.TaxService.Client.Dispatcher.ExportMarkings(doc.Markings, newFilePath);
								exportedDocuments.Add(doc.ISN);
							}
							else
							{
								errorRepViewer.AddError(Resources.DocNumber + " " + doc.DocNum + ", " + Resources.DateWord + " " + doc.DocDate.FormatDDMMYYYY() + Environment.NewLine + Resources.DocumentDoesNotHaveEMarks, doc.ISN);
							}
						}
						else
						{
							errorRepViewer.AddError(string.Format(Trade.Common.Resources.EMarkExportIsNotAvailableForThisTypeOfDoc, DocumentTypeSE.FromValue(docType).Caption), doc.ISN);
						}
					}
					catch (Exception ex)
					{
						errorRepViewer.AddError(ex.Message, doc.ISN);
					}
				}
			}
			else
			{
				// The user is asked at most once. The first answer is reused for every later
				// document whose import returns a non-null result, so answering No skips all of
				// them.
				bool ask = false;
				MessageBoxResult answer = MessageBoxResult.No;
				foreach ((TaxDocument doc, DocumentTypeSE docType) in docs)
				{
					try
					{
						// When this check returns false, the document is skipped without any
						// report entry and is not counted as exported.
						if (Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
						{
							if (docType == DocumentTypeSE.MTInvoice)
							{
								if (doc.Markings != null && doc.Markings.Count > 0)
								{
									// The first call passes false, false. A null result counts as
									// success, and the document is added directly. A non-null
									// result has each of its codes and statuses logged, and the
									// import is repeated with true, true only if the user agreed.
									var result = Settings.TaxService.Client.Dispatcher.ImportMarkings(doc.ISN, doc.Markings, false, false);
									if (result != null)
									{
										foreach (var item in result.Codes)
										{
											errorRepViewer.AddError(Resources.DocNumber + " " + doc.DocNum + ", " + Resources.DateWord + " " + doc.DocDate.FormatDDMMYYYY() + Environment.NewLine + item.Code + Environment.NewLine + item.Status, doc.ISN);
										}

										if (!ask)
										{
											// The wait cursor is cleared so the question shows a
											// normal pointer, then restored for the rest of the
											// loop.
											Mouse.OverrideCursor = null;
											answer = MessageBox.Show(result.Message + Environment.NewLine + Resources.AskContinue, Trade.Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
											ask = true;
											Mouse.OverrideCursor = Cursors.Wait;
										}

										if (answer == MessageBoxResult.Yes)
										{
											Settings.TaxService.Client.Dispatcher.ImportMarkings(doc.ISN, doc.Markings, true, true);
											exportedDocuments.Add(doc.ISN);
										}
									}
									else
									{
										exportedDocuments.Add(doc.ISN);
									}
								}
								else
								{
									errorRepViewer.AddError(Resources.DocNumber + " " + doc.DocNum + ", " + Resources.DateWord + " " + doc.DocDate.FormatDDMMYYYY() + Environment.NewLine + Resources.DocumentDoesNotHaveEMarks, doc.ISN);
								}
							}
							else
							{
								errorRepViewer.AddError(string.Format(Trade.Common.Resources.EMarkExportIsNotAvailableForThisTypeOfDoc, DocumentTypeSE.FromValue(docType).Caption), doc.ISN);
							}
						}
					}
					catch (Exception ex)
					{
						errorRepViewer.AddError(ex.Message, doc.ISN);
					}
				}
				// The cursor is reset here only in the non-file branch. The file branch leaves it
				// as it was.
				Mouse.OverrideCursor = null;
			}

			return exportedDocuments;
		}

		/// <summary>
		/// Sets MarkingsExported to the string "true" on all given ISNs in one request, skipping
		/// validation, access checks and grids. The log comment is the e-invoicing text only for
		/// the EInvoicing type; any other type gets the XML text.
		/// </summary>
		private static void UpdateDocExporteMarkingsdState(EnumerateErrorsReportViewer errorRepViewer, List<Guid> exportedDocuments, short eInvExportType)
		{
			DocumentEditFieldsWithSameValueRequestModel requestModel = new DocumentEditFieldsWithSameValueRequestModel
			{
				DocISNs = exportedDocuments,
				Properties = new List<PropertyWithValue>(1)
				{
					new PropertyWithValue(nameof(Trade.Common.Models.Documents.MTInvoiceBase.MarkingsExported), "true")
				},
				StoreRequest = new StoreRequest
				{
					LogComment = eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value ? QuataVik.SME.Common.Resources.EMarksExportToEInvoicing : QuataVik.SME.Common.Resources.EMarksExportAsXML,
					WithoutValidation = true,
					WithoutAccessCheck = true,
					WithoutGrids = true
				}
			};

			// Per-document exceptions returned by the request are added to the report. The view is
			// then refreshed with all passed ISNs, boxed as objects.
			var result = DataProcessingRequestHelper.Execute<DocumentEditFieldsWithSameValueRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "EditDocumentsFieldsWithSameValue", requestModel);
			if (result.Exceptions != null && result.Exceptions.Count > 0)
			{
				foreach (var item in result.Exceptions)
				{
					errorRepViewer.AddError(item.Exception.Message, item.DocISN);
				}
			}
			HostingEnvironment.CurrentViewPanel.Update(exportedDocuments.Cast<object>().ToList());
		}
		#endregion

		/// <summary>
		/// Collects the selected or focused rows. MTMove and MTMoveWithConfirmation documents are
		/// loaded into one list and MTBill documents into another; rows of any other type are
		/// ignored.
		/// </summary>
		private void ExportMTMovDocsForEInvoicing()
		{
			List<MTMoveWithConfirmationBase> MTMoveDocs = new();
			List<MTBill> MTBillDocs = new();
			foreach (var item in HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>())
			{
				if (item.DocType == DocumentTypeSE.MTMove)
				{
					MTMoveDocs.Add((MTMoveWithConfirmationBase)Settings.DocumentService.Load<MTMove>(item.ISN, false));
				}
				else if (item.DocType == DocumentTypeSE.MTMoveWithConfirmation)
				{
					MTMoveDocs.Add((MTMoveWithConfirmationBase)Settings.DocumentService.Load<MTMoveWithConfirmation>(item.ISN, false));
				}
				else if (item.DocType == DocumentTypeSE.MTBill)
				{
					MTBillDocs.Add(Settings.DocumentService.Load<MTBill>(item.ISN, false));
				}
			}

			// The && short-circuits, so the export parameters are requested only after the
			// documents pass the check. _eInvExportType is read only after that call.
			if (CheckMTMoveDocsForExportEInvoice(MTMoveDocs, MTBillDocs) && GetMTMoveExportParams())
			{
				Mouse.OverrideCursor = Cursors.Wait;

				EnumerateErrorsReportViewer errorRepViewer = new EnumerateErrorsReportViewer(Resources.ASerrWindow, nameof(ExportInvoicesToTaxService));

				List<AccDocTransportation> exportDocs = new List<AccDocTransportation>();
				int count = 0;
				List<Guid> exportedDocuments = new();
				string logComment = "";
				if (_eInvExportType == TaxServiceSourceTypeSE.File.Value)
				{
					// The suggested file name has the form "MTMoveExport <tax code> yyyyMMdd
					// HHmmss". An empty or blank path, such as a cancelled dialog, exports
					// nothing, and the count message then shows 0.
					string filePath = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", $"MTMoveExport {Settings.ParametersService.TaxCode()} {DateTime.Now:yyyyMMdd HHmmss}");
					if (!string.IsNullOrWhiteSpace(filePath))
					{
						// Fills exportDocs and count through ref from both lists. All built
						// documents go into a single XML file, and all of their IDs are treated as
						// exported.
						ExportMTMoveDocsToTaxService(ref errorRepViewer, MTMoveDocs, MTBillDocs, ref exportDocs, ref count);
						Settings.TaxService.Authenticate();
						Settings.TaxService.Client.AccDocTransportation.CreateXMLFile(exportDocs, filePath);
						exportedDocuments = exportDocs.Select(
							p => p.Id
						).ToList();
						logComment = Resources.ExportMTMovesToXml;
					}
				}
				else if (_eInvExportType == TaxServiceSourceTypeSE.EInvoicing.Value)
				{
					// In e-invoicing mode each draft is created separately. A failed draft is
					// reported and left out of exportedDocuments, so it is not marked.
					if (Settings.TaxServiceHelper.EnsureTaxServiceAuthenticationCompleted())
					{
						ExportMTMoveDocsToTaxService(ref errorRepViewer, MTMoveDocs, MTBillDocs, ref exportDocs, ref count);
						foreach (var item in exportDocs)
						{
							try
							{
								Settings.TaxService.Client.AccDocTransportation.CreateDraft(item);
								exportedDocuments.Add(item.Id);
							}
							catch (Exception ex)
							{
								errorRepViewer.AddError(ex, item.Id, true);
							}
						}
						logComment = Resources.ExportToTaxProgram;
					}
				}

				Mouse.OverrideCursor = null;
				// The count message is shown even when nothing was exported.
				MessageBox.Show(string.Format(Resources.MTMoveExportedCount, exportedDocuments.Count), Resources.ExportMTMovesToEInv, MessageBoxButton.OK, MessageBoxImage.Information);

				// Marks the exported documents with the electronic ExportedType, so a later check
				// no longer filters them out as paper exports.
				if (exportedDocuments.Count > 0)
				{
					DocumentEditFieldsWithSameValueRequestModel requestModel = new DocumentEditFieldsWithSameValueRequestModel
					{
						DocISNs = exportedDocuments,
						Properties = new List<PropertyWithValue>(1)
						{
							new PropertyWithValue(nameof(MTInvoiceBase.ExportedType), TaxInvoicesWriteTypesSE.TaxInvExportFormElectronic.Value)
						},
						StoreRequest = new StoreRequest
						{
							LogComment = logComment,
							WithoutValidation = true,
							WithoutAccessCheck = true,
							WithoutGrids = true
						}
					};

					var result = DataProcessingRequestHelper.Execute<DocumentEditFieldsWithSameValueRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "EditDocumentsFieldsWithSameValue", requestModel);
					if (result.Exceptions != null && result.Exceptions.Count > 0)
					{
						foreach (var item in result.Exceptions)
						{
							errorRepViewer.AddError(item.Exception.Message, item.DocISN);
						}
					}
					HostingEnvironment.CurrentViewPanel.Update(exportedDocuments.Cast<object>().ToList());
				}
				// The error report opens only when something was added to it.
				if (errorRepViewer.HasErrors)
				{
					errorRepViewer.Show(false, true);
				}
			}
		}

		/// <summary>
		/// A document is eligible only if its tax invoice series plus number is blank, its
		/// ExportedType is not paper, and it is not Deleted. The two lists are changed in place,
		/// which also affects the caller's lists.
		/// </summary>
		private bool CheckMTMoveDocsForExportEInvoice(List<MTMoveWithConfirmationBase> MTMoveDocs, List<MTBill> MTBillDocs)
		{
			// The total is taken before any removal, so the final message reports how many were
			// selected, not how many remained.
			int selected = MTMoveDocs.Count + MTBillDocs.Count;

			// With exactly one move, an ineligible one aborts the whole export, even if eligible
			// bills exist. With zero or several moves, ineligible ones are removed silently.
			if (MTMoveDocs.Count == 1)
			{
				if (!string.IsNullOrWhiteSpace(MTMoveDocs[0].TaxInvoiceSeries + MTMoveDocs[0].TaxInvoiceNumber) ||
					MTMoveDocs[0].ExportedType == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
					MTMoveDocs[0].State == DocumentStateSE.Deleted)
				{
					MessageBox.Show(Resources.MTMoveNotForExport);
					return false;
				}
			}
			else
			{
				// The loop runs backwards so that removing an item does not shift the indexes
				// still to be visited.
				for (int i = MTMoveDocs.Count - 1; i >= 0; i--)
				{
					if (!string.IsNullOrWhiteSpace(MTMoveDocs[i].TaxInvoiceSeries + MTMoveDocs[i].TaxInvoiceNumber) ||
						MTMoveDocs[i].ExportedType == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
						MTMoveDocs[i].State == DocumentStateSE.Deleted)
					{
						MTMoveDocs.Remove(MTMoveDocs[i]);
					}
				}
			}

			// Same rule for bills. A single ineligible bill returns false even when eligible moves
			// are left.
			if (MTBillDocs.Count == 1)
			{
				if (!string.IsNullOrWhiteSpace(MTBillDocs[0].TaxInvoiceSeries + MTBillDocs[0].TaxInvoiceNumber) ||
					MTBillDocs[0].ExportedType == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
					MTBillDocs[0].State == DocumentStateSE.Deleted)
				{
					MessageBox.Show(Resources.MTMoveNotForExport);
					return false;
				}
			}
			else
			{
				for (int i = MTBillDocs.Count - 1; i >= 0; i--)
				{
					if (!string.IsNullOrWhiteSpace(MTBillDocs[i].TaxInvoiceSeries + MTBillDocs[i].TaxInvoiceNumber) ||
						MTBillDocs[i].ExportedType == TaxInvoicesWriteTypesSE.TaxInvExportFormPaper.Value ||
						MTBillDocs[i].State == DocumentStateSE.Deleted)
					{
						MTBillDocs.Remove(MTBillDocs[i]);
					}
				}
			}

			// For example, selecting three moves that are all ineligible and no bills removes all
			// three, and the message reports 3.
			if (MTMoveDocs.Count == 0 && MTBillDocs.Count == 0)
			{
				MessageBox.Show(string.Format(Resources.SelectedMTMovesNotForExport, selected));
				return false;
			}
			return true;
		}
	}
}
