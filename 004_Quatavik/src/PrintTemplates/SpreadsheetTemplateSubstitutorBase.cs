/*
 * Fills a spreadsheet template with values and writes the result as a spreadsheet or a PDF. Each
 * save or stream method loads the template into a new Workbook and runs the shared substitution
 * pass. It then applies the output password and exports. The pass replaces "#Code" and "^Code"
 * atomic placeholders in cell text, leaves table filling to the subclass through SubstituteTables,
 * and finally turns "#Name" cells into pictures. The constructor fixes the formats, the password
 * and the PDF choice, and every save path reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Quatavik.PrintTemplates2.Resources;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using Microsoft.VisualBasic;

namespace QuataVik.PrintTemplates {
	public abstract class SpreadsheetTemplateSubstitutorBase : TemplateSubstitutor {
		protected DocumentFormat InputDocumentFormat { get; set; }
		protected DocumentFormat OutputDocumentFormat { get; set; }
		private bool ExportToPdf { get; set; }
		protected string OutputDocumentPassword { get; set; }
		private PdfExportOptions PdfExportOptions { get; set; } = new PdfExportOptions();

		/// <summary>
		/// Only the upper-case names accepted by GetFormat work here. With "PDF", the password
		/// becomes the PDF open password and the spreadsheet formats are not resolved. Otherwise,
		/// an empty output format reuses the input format.
		/// </summary>
		public SpreadsheetTemplateSubstitutorBase(IPrintTemplateSubstitution printTemplateSubstitution, string inputFormat, string outputFormat = "", string outputPassword = "", bool check = false) : base(printTemplateSubstitution, check) {
			if(outputFormat == "PDF") {
				ExportToPdf = true;
				if(!string.IsNullOrWhiteSpace(outputPassword)) {
					PdfExportOptions.PasswordSecurityOptions.OpenPassword = outputPassword;
				}
			} else {
				InputDocumentFormat = GetFormat(inputFormat);
				OutputDocumentFormat = string.IsNullOrWhiteSpace(outputFormat) ? InputDocumentFormat : GetFormat(outputFormat);
				OutputDocumentPassword = outputPassword;
			}
		}
		/// <summary>
		/// Matches "%Table.Column" tokens and captures both names. The row variant uses Multiline
		/// and matches each whole line that holds one or more such tokens.
		/// </summary>
		protected readonly Regex TableRegEx = new Regex(@"%(?<TableName>[\w]+)\.(?<ColumnName>[\w]+)", RegexOptions.Compiled);
		protected readonly Regex TableRegExRow = new Regex(@"^.*?(%(?<TableName>\w+)\.(?<ColumnName>\w+))+.*?$", RegexOptions.Compiled | RegexOptions.Multiline);

		/// <summary>
		/// The result is saved to the same path the template was loaded from, replacing it.
		/// </summary>
		public override void SaveToFile(string file) {
			using(Workbook workbook = new Workbook()) {	
				DoSubstitute(workbook, file);
				if(ExportToPdf) {
					workbook.ExportToPdf(file, PdfExportOptions);
				} else {
					if(!string.IsNullOrWhiteSpace(OutputDocumentPassword)) {
						workbook.DocumentSettings.Encryption.Password = OutputDocumentPassword;
					}
					workbook.SaveDocument(file, OutputDocumentFormat);
				}
			}
		}

		/// <summary>
		/// The PDF stream is rewound after writing so the caller reads from the start. The
		/// spreadsheet branch wraps the saved bytes in a stream that already starts at zero. Either
		/// MemoryStream stays usable after the workbook is disposed.
		/// </summary>
		public override Stream GetStream(byte[] file) {
			using(Workbook workbook = new Workbook()) {
				DoSubstitute(workbook, file);
				MemoryStream stream;
				if(ExportToPdf) {
					stream = new MemoryStream();
					workbook.ExportToPdf(stream, PdfExportOptions);
					stream.Seek(0, SeekOrigin.Begin);
				} else {
					if(!string.IsNullOrWhiteSpace(OutputDocumentPassword)) {
						workbook.DocumentSettings.Encryption.Password = OutputDocumentPassword;
					}
					stream = new MemoryStream(workbook.SaveDocument(OutputDocumentFormat));
				}
				return stream;
			}
		}

		public override async Task SaveToFileAsync(string file) {
			using(Workbook workbook = new Workbook()) {
				DoSubstitute(workbook, file);
				if(ExportToPdf) {
					await workbook.ExportToPdfAsync(file, PdfExportOptions);
				} else {
					if(!string.IsNullOrWhiteSpace(OutputDocumentPassword)) {
						workbook.DocumentSettings.Encryption.Password = OutputDocumentPassword;
					}
					await workbook.SaveDocumentAsync(file, OutputDocumentFormat);
				}
			}
		}

		public override async Task<Stream> GetStreamAsync(byte[] file) {
			using(Workbook workbook = new Workbook()) {
				DoSubstitute(workbook, file);
				MemoryStream stream;
				if(ExportToPdf) {
					stream = new MemoryStream();
					await workbook.ExportToPdfAsync(stream, PdfExportOptions);
					stream.Seek(0, SeekOrigin.Begin);
				} else {
					if(!string.IsNullOrWhiteSpace(OutputDocumentPassword)) {
						workbook.DocumentSettings.Encryption.Password = OutputDocumentPassword;
					}
					byte[] dataBytes = await workbook.SaveDocumentAsync(OutputDocumentFormat);
					stream = new MemoryStream(dataBytes);
				}
				return stream;
			}
		}

		/// <summary>
		/// If the load reports failure, it throws with the wrong-extension message, so a workbook
		/// that failed to load is never substituted.
		/// </summary>
		private void DoSubstitute(Workbook workbook, string file) {
			if(workbook.LoadDocument(file, InputDocumentFormat)) {
				InnerSubstitute(workbook);
			} else {
				throw new Exception(Resource.WrongFileExtension);
			}
		}

		private void DoSubstitute(Workbook workbook, byte[] file) {
			if(workbook.LoadDocument(file, InputDocumentFormat)) {
				InnerSubstitute(workbook);
			} else {
				throw new Exception(Resource.WrongFileExtension);
			}
		}

		/// <summary>
		/// Matching is case-sensitive: "xlsx" throws just as an unknown name does.
		/// </summary>
		DocumentFormat GetFormat(string format) {
			switch(format) {
				case "XLSM":
					return DocumentFormat.Xlsm;
				case "XLSX":
					return DocumentFormat.Xlsx;
				case "TEXT":
					return DocumentFormat.Text;
				case "CSV":
					return DocumentFormat.Csv;
				default:
					throw new Exception(format + " format is not supported");
			}
		}

		/// <summary>
		/// All changes are batched between BeginUpdate and EndUpdate. EndUpdate sits in finally, so
		/// a step that throws still closes the batch. Images are handled last, after all text
		/// replacement and tables.
		/// </summary>
		private void InnerSubstitute(Workbook workbook) {
			workbook.BeginUpdate();
			try {
				SubstituteAtomicsSharp(workbook);
				SubstituteAtomicsCircumflex(workbook);
				SubstituteTables(workbook);
				SubstituteImages(workbook);
			} finally {
				workbook.EndUpdate();
			}
		}

		/// <summary>
		/// Replaces "#Code" in every text cell that contains "#". Matching ignores case, every
		/// occurrence is replaced, and an empty value is written as a single space.
		/// </summary>
		private void SubstituteAtomicsSharp(Workbook workbook) {
			List<AtomicSubstitution> atomicSubstitutions = PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions();
			foreach(Worksheet sheet in workbook.Sheets.Cast<Worksheet>()) {
				foreach(Cell item in sheet.Search("#")) {
					if(item.Value.IsText) {
						// Rich text is rebuilt run by run with each run's font, so formatting
						// survives. Each run is searched on its own, so a placeholder whose
						// characters span two runs is not matched.
						if(item.HasRichText) {
							RichTextString value = new RichTextString();
							foreach(RichTextRun richTextRun in item.GetRichText().Runs) {
								string str1 = richTextRun.Text;
								string str2 = richTextRun.Text;
								if(richTextRun.Text.Contains('#')) {
									foreach(AtomicSubstitution atomicSubstitution3 in atomicSubstitutions) {
										string str3 = "#" + atomicSubstitution3.Code;
										string str4 = atomicSubstitution3.Value.ToString();
										if(Strings.InStr(str1, str3, CompareMethod.Text) > 0) {
											str1 = Strings.Replace(str1, str3, str4 == string.Empty ? " " : str4, 1, -1, CompareMethod.Text);
										}
									}
									// The predicate is false for a token whose text after the
									// leading marker names an image substitution.
									ValidateAtomic(str2, str1, val => !PrintTemplateSubstitution.ImageSubstitutions.Contains(val.Substring(1, val.Length - 1)), "#");
								}
								value.AddTextRun(str1, richTextRun.Font);
							}
							item.SetRichText(value);
						} else {
							// If the trimmed text is exactly the placeholder, SetValue stores the
							// raw value, keeping its type (a number stays a number), and the
							// search ends. Otherwise the value's text is spliced into the string,
							// and later codes are matched against the updated text.
							string displayText = item.DisplayText;
							foreach(AtomicSubstitution atomicSubstitution1 in atomicSubstitutions) {
								string str3 = "#" + atomicSubstitution1.Code;
								string str4 = atomicSubstitution1.Value.ToString();
								if(item.Value.TextValue.Trim().Equals(str3, StringComparison.InvariantCultureIgnoreCase)) {
									item.SetValue(atomicSubstitution1.Value);
									break;
								}
								if(Strings.InStr(item.Value.TextValue, str3, CompareMethod.Text) > 0) {
									item.Value = Strings.Replace(item.Value.TextValue, str3, str4 == string.Empty ? " " : str4, 1, -1, CompareMethod.Text);
								}
							}
							ValidateAtomic(displayText, item.DisplayText, val => !PrintTemplateSubstitution.ImageSubstitutions.Contains(val.Substring(1, val.Length - 1)), "#");
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like SubstituteAtomicsSharp for "^Code", with two differences. Empty values go in
		/// as empty text rather than a space. In rich text, a matching code whose value is blank
		/// stops all further replacement in that run.
		/// </summary>
		private void SubstituteAtomicsCircumflex(Workbook workbook) {
			List<AtomicSubstitution> atomicSubstitutions = PrintTemplateSubstitution.AtomicSubstitutions.GetSortedByLengthSubstitutions();
			foreach(Worksheet sheet in workbook.Sheets.Cast<Worksheet>()) {
				foreach(Cell item in sheet.Search("^")) {
					if(item.Value.IsText) {
						if(item.HasRichText) {
							RichTextString value = new RichTextString();
							foreach(RichTextRun richTextRun in item.GetRichText().Runs) {
								string str1 = richTextRun.Text;
								if(richTextRun.Text.Contains('^')) {
									string str2 = richTextRun.Text;
									foreach(AtomicSubstitution atomicSubstitution2 in atomicSubstitutions) {
										string str3 = "^" + atomicSubstitution2.Code;
										string str4 = atomicSubstitution2.Value.ToString();
										if(Strings.InStr(str1, str3, CompareMethod.Text) > 0) {
											if(string.Equals(Strings.Trim(str4), string.Empty)) {
												break;
											}
											str1 = Strings.Replace(str1, str3, str4, 1, -1, CompareMethod.Text);
										}
									}
									ValidateAtomic(str2, str1, val => !PrintTemplateSubstitution.ImageSubstitutions.Contains(val.Substring(1, val.Length - 1)), "^");
								}
								value.AddTextRun(str1, richTextRun.Font);
							}
							item.SetRichText(value);
						} else {
							string displayText = item.DisplayText;
							foreach(AtomicSubstitution atomicSubstitution in atomicSubstitutions) {
								string str2 = "^" + atomicSubstitution.Code;
								if(item.Value.TextValue.Trim().Equals(str2, StringComparison.InvariantCultureIgnoreCase)) {
									item.SetValue(atomicSubstitution.Value);
									break;
								}
								if(Strings.InStr(item.Value.TextValue, str2, CompareMethod.Text) > 0) {
									item.Value = Strings.Replace(item.Value.TextValue, str2, atomicSubstitution.Value.ToString(), 1, -1, CompareMethod.Text);
								}
							}
							ValidateAtomic(displayText, item.DisplayText, val => !PrintTemplateSubstitution.ImageSubstitutions.Contains(val.Substring(1, val.Length - 1)), "^");
						}
					}
				}
			}
		}

		#region SubstituteImages
		/// <summary>
		/// Only a cell whose whole text equals "#Name", ignoring case but not spaces, becomes a
		/// picture. The picture is anchored at that cell, takes the image's size and has its aspect
		/// ratio locked. The cell is then emptied, so later images in the list cannot match it
		/// again.
		/// </summary>
		private void SubstituteImages(Workbook workbook) {
			if(PrintTemplateSubstitution.ImageSubstitutions.Count() == 0) {
				return;
			}
			List<PrintTemplateSubstitutionImage> imageSubstitutions = PrintTemplateSubstitution.ImageSubstitutions.GetSortedByLengthSubstitutions();
			foreach(Worksheet sheet in workbook.Sheets.Cast<Worksheet>()) {
				foreach(Cell item in sheet.Search("#")) {
					if(item.Value.IsText) {
						foreach(PrintTemplateSubstitutionImage img in imageSubstitutions) {
							if(string.Compare(item.Value.TextValue, "#" + img.Name, true) == 0) {
								using(MemoryStream imageStream = new MemoryStream(img.File)) {
									SpreadsheetImageSource imageSource = SpreadsheetImageSource.FromStream(imageStream);
									Picture picture = sheet.Pictures.AddPicture(imageSource, item);
									picture.Height = (float)img.Height;
									picture.Width = (float)img.Width;
									picture.Name = img.Name;
									picture.LockAspectRatio = true;
									item.Value = "";
								}
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Each format-specific subclass implements this. It is called after both atomic passes and
		/// before images.
		/// </summary>
		protected abstract void SubstituteTables(Workbook workbook);
	}
}
