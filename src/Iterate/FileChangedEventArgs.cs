/*
 * Carries the details of a file change to event handlers as read-only values: the size, time,
 * refresh status, line count and file name, with size and line count each paired with a text
 * description. Every property has only a getter, so the constructor fixes all values.
 */
using System;

namespace Iterate
{
	///
	/// The custom event arguments for when the file changes
	///
	public class FileChangedEventArgs : EventArgs
	{
		private long m_Size;
		private string m_SizeDescription;
		private DateTime m_Timestamp;
		private string m_RefreshStatusDescription;
		private int m_TotalLines;
		private string m_TotalLinesDescription;
		private string m_FileName;

		/// <summary>
		/// Arguments are stored as given, with no checks, so a null string stays null.
		/// </summary>
		public FileChangedEventArgs(long Size, string SizeDescription, DateTime Timestamp, string RefreshStatusDescription, int TotalLines, string TotalLinesDescription, string FileName)
		{
			m_Size = Size;
			m_SizeDescription = SizeDescription;
			m_Timestamp = Timestamp;
			m_RefreshStatusDescription = RefreshStatusDescription;
			m_TotalLines = TotalLines;
			m_TotalLinesDescription = TotalLinesDescription;
			m_FileName = FileName;
		}

		public long Size {
			get { return m_Size; }
		}
		public string SizeDescription {
			get { return m_SizeDescription; }
		}
		public DateTime Timestamp {
			get { return m_Timestamp; }
		}
		public string RefreshStatusDescription {
			get { return m_RefreshStatusDescription; }
		}
		public int TotalLines {
			get { return m_TotalLines; }
		}
		public string TotalLinesDescription {
			get { return m_TotalLinesDescription; }
		}
		public string FileName {
			get { return m_FileName; }
		}
	}
}
