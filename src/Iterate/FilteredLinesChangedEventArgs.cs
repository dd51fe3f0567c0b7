/*
 * Hands event handlers a read-only description, whether a filter is applied and the count of
 * filtered lines, all fixed once by the constructor.
 */
using System;

namespace Iterate
{

	///
	/// The custom event arguments for when the filteredlines change
	///
	public class FilteredLinesChangedEventArgs : EventArgs
	{
		private string m_Description;
		private bool m_isFilterApplied;
		private int m_FilteredLinesCount;

		/// <summary>
		/// Values are stored as given, without checks on the count or description.
		/// </summary>
		public FilteredLinesChangedEventArgs(string Description, bool isFilterApplied, int FilteredLinesCount)
		{
			m_Description = Description;
			m_isFilterApplied = isFilterApplied;
			m_FilteredLinesCount = FilteredLinesCount;
		}

		public string Description {
			get { return m_Description; }
		}
		public bool IsFilterApplied {
			get { return m_isFilterApplied; }
		}
		public int FilteredLinesCount {
			get { return m_FilteredLinesCount; }
		}
	}

}
