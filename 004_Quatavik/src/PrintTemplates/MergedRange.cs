/*
 * Holds an A1-style cell range such as "B3:D7", either parsed from a reference string or built
 * from its four parts, and keeps its rows in step as rows are inserted or deleted around it. The
 * reference text is cached: setting any part clears the flag, and the Reference getter then
 * rebuilds the text. The shift and reflect methods change the instance and return it, so calls can
 * be chained.
 */
using System;

namespace QuataVik.PrintTemplates {

	internal class MergedRange {
		protected const char ColonCharacter = ':';
		/// <summary>
		/// Upper bound for row numbers; ShiftDown and ShiftDownEnd skip any move that would push
		/// EndRow past it.
		/// </summary>
		protected const int RowNumberLimit = 1048576;
		protected string _reference;
		protected string _startColumn;
		protected int _startRow;
		protected string _endColumn;
		protected int _endRow;
		protected bool _isReferenceValid;

		public MergedRange(string reference) {
			Reference = reference;
		}

		public MergedRange(string startColumn, int startRow, string endColumn, int endRow) {
			_startColumn = startColumn;
			_startRow = startRow;
			_endColumn = endColumn;
			_endRow = endRow;
			_isReferenceValid = false;
		}

		public string Reference {
			get {
				if(!_isReferenceValid) {
					_reference = ToString();
					_isReferenceValid = true;
				}
				return _reference;
			}
			// Parsing runs through the part setters, which clear the flag, so the flag is set
			// again only after the new text is stored.
			set {
				DecomposeReference(value);
				_reference = value;
				_isReferenceValid = true;
			}
		}

		public string StartColumn {
			get {
				return _startColumn;
			}
			set {
				_isReferenceValid = false;
				_startColumn = value;
			}
		}
		public int StartRow {
			get {
				return _startRow;
			}
			set {
				_isReferenceValid = false;
				_startRow = value;
			}
		}

		public string EndColumn {
			get {
				return _endColumn;
			}
			set {
				_isReferenceValid = false;
				_endColumn = value;
			}
		}
		public int EndRow {
			get {
				return _endRow;
			}
			set {
				_isReferenceValid = false;
				_endRow = value;
			}
		}

		/// <summary>
		/// Only a reference with exactly two halves is accepted: "A1" or "A1:B2:C3" throws.
		/// </summary>
		protected void DecomposeReference(string rangeReference) {
			string[] rowsArray = rangeReference.Split(ColonCharacter);
			if(rowsArray.Length != 2)
				throw new ArgumentException("Passed range reference {0} is not valid. It does not contain splitter character(:)", rangeReference);

			string colname = StartColumn;
			int rowInd = StartRow;
			DecomposeCellReference(rowsArray[0], ref colname, ref rowInd);
			StartColumn = colname;
			StartRow = rowInd;

			colname = EndColumn;
			rowInd = EndRow;
			DecomposeCellReference(rowsArray[1], ref colname, ref rowInd);
			EndColumn = colname;
			EndRow = rowInd;

		}

		/// <summary>
		/// The column is the text before the first digit and the row is the rest, so "AB12" gives
		/// "AB" and 12. A reference that starts with a digit or has no digit leaves the position at
		/// zero and throws. Letters after the digits, as in "A1B", make Convert.ToInt32 throw.
		/// </summary>
		protected static void DecomposeCellReference(string cellReference, ref string column, ref int row) {
			int numberPosition = 0;
			for(int i = 0; i <= cellReference.Length - 1; i++) {
				if(Char.IsDigit(cellReference, i)) {
					numberPosition = i;
					break;
				}
			}
			if(numberPosition == 0)
				throw new ArgumentException("Passed cell reference {0} is not valid.", cellReference);

			column = cellReference.Substring(0, numberPosition);
			row = Convert.ToInt32(cellReference.Substring(numberPosition, cellReference.Length - numberPosition));
		}

		/// <summary>
		/// If the end would pass RowNumberLimit, the range stays where it is.
		/// </summary>
		public MergedRange ShiftDown(int rowCount) {
			if(EndRow + rowCount <= RowNumberLimit) {
				StartRow += rowCount;
				EndRow += rowCount;
			}
			return this;
		}

		public MergedRange ShiftDownEnd(int rowCount) {
			if(EndRow + rowCount <= RowNumberLimit) {
				EndRow += rowCount;
			}
			return this;
		}
		public MergedRange ShiftUp(int rowCount) {
			StartRow -= rowCount;
			EndRow -= rowCount;
			return this;
		}

		public MergedRange ShiftUpEnd(int rowCount) {
			EndRow -= rowCount;
			return this;
		}

		/// <summary>
		/// For rows 5-8, inserting 3 rows at row 4 moves the range to 8-11, and inserting at row 6
		/// stretches it to 5-11. A single-row range hit by the insert, and any insert after EndRow,
		/// leave it unchanged.
		/// </summary>
		public MergedRange ReflectRowInserts(int insertStartRow, int rowCount) {
			if(insertStartRow < StartRow) {
				ShiftDown(rowCount);
			}
			else if(insertStartRow >= StartRow & insertStartRow <= EndRow) {
				if(StartRow != EndRow) {
					ShiftDownEnd(rowCount);
				}
			}
			return this;
		}

		/// <summary>
		/// Follows the same rules as ReflectRowInserts, but always for exactly one row.
		/// </summary>
		public MergedRange ReflectRowDelete(int deleteStartRow) {
			if(deleteStartRow < StartRow) {
				ShiftUp(1);
			}
			else if(deleteStartRow >= StartRow & deleteStartRow <= EndRow) {
				if(StartRow != EndRow) {
					ShiftUpEnd(1);
				}
			}
			return this;
		}

		/// <summary>
		/// While the cache is valid it returns the cached text; otherwise it joins column, row,
		/// colon, column and row.
		/// </summary>
		public override string ToString() {
			if(_isReferenceValid)
				return _reference;
			return string.Format("{0}{1}:{2}{3}", _startColumn, _startRow, _endColumn, _endRow);
		}
	}
}
