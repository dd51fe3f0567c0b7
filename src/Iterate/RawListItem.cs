namespace Iterate
{
	///
	/// One line of the viewed file: its number, its text and, with preparsing, its parts
	///
	public class RawListItem
	{
		public int RowNumber;
		public string unParsedLine;
		public string[] preParsedLine;
	}
}
