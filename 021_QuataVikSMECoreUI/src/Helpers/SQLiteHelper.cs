/*
 * Reads a text column of a SQLite data reader in 8000-character chunks. Each chunk is appended and
 * the offset advanced until GetChars returns zero, then the collected text is returned; a null or
 * empty column yields an empty string.
 */
using System.Data.SQLite;
using System.Text;

namespace QuataVik.SME.Core.UI.Helpers
{
	public static class SQLiteHelper
	{
		private const int _bufferLength = 8000;

		public static string ColumnToString(this SQLiteDataReader reader, int columnOrdinal)
		{
			var readBuffer = new char[_bufferLength];
			var text = new StringBuilder();
			var offset = 0L;
			var readCount = reader.GetChars(columnOrdinal, offset, readBuffer, 0, _bufferLength);
			while (readCount > 0)
			{
				text.Append(readBuffer, 0, (int)readCount);
				offset += readCount;
				readCount = reader.GetChars(columnOrdinal, offset, readBuffer, 0, _bufferLength);
			}
			return text.ToString();
		}
	}
}
