using LogServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HexViewer
{
	/// <summary>
	/// Editor
	/// builds on byte arrays and manupulates the values
	/// the hexviewer gets a new array and the input files are not changed
	///</summary>
	class Editor
	{

		private List<editJouralItem> Journal = new List<editJouralItem>();

		private enum EditActions
		{
			Edit,
			Insert,
			Delete
		}

		private class editJouralItem
		{
			public DateTime Timestamp;
			public EditActions Action;
			public long startAddress;
			public long endAddress;
			public List<byte> values;
		}

		/// <summary>
		/// Update a Byte Values in an Array
		/// if the array is contigues then it concatenated
		/// </summary>
		/// <param name="b">new byte values</param>
		/// <param name="address">before this index value</param>
		public void EditByte(byte[] b, long address)
		{
			//if there is still one element
			if (Journal.Count > 0) {
				editJouralItem last = Journal[Journal.Count - 1];

				//if the new byte array is wirhin the last item range
				if (last.Action == EditActions.Edit && (address >= last.startAddress && address <= last.endAddress + 1)) {
					List<byte> lst = last.values;
					//set the array value
					int shift = (int)(address - last.startAddress);
					last.endAddress = Math.Max(last.endAddress, last.startAddress + shift + b.Length - 1);
					for (int i = 0; i < b.Length; i++) {
						// An index at Count is past the last byte held, so that byte is added.
						if (shift + i >= lst.Count) {
							lst.Add(b[i]);
						} else {
							lst[shift + i] = b[i];
						}
					}
					return;
				}
			}

			//if not, a new list
			editJouralItem newitem = new editJouralItem();
			newitem.Action = EditActions.Edit;
			newitem.startAddress = address;
			newitem.endAddress = address + b.Length - 1;
			newitem.Timestamp = DateTime.Now;
			newitem.values = new List<byte>();
			for (int i = 0; i < b.Length; i++) {
				newitem.values.Add(b[i]);
			}
			Journal.Add(newitem);
		}

		/// <summary>
		/// Insert new values
		/// If the values are clustered they will inserted
		/// </summary>
		/// <param name="b">new values</param>
		/// <param name="address">before this index value</param>
		public void InsertByte(byte[] b, long address)
		{
			//if there is still one element
			if (Journal.Count > 0) {
				editJouralItem last = Journal[Journal.Count - 1];
				// Inserts merge under the same neighbour rule as edits, and each merge moves
				// endAddress on by the number of bytes added.
				if (last.Action == EditActions.Insert && (address >= last.startAddress && address <= last.endAddress + 1)) {
					List<byte> lst = last.values;
					int shift = (int)(address - last.startAddress - 1);
					for (int i = 0; i < b.Length; i++) {
						// Each byte goes in after the one before it, so a block keeps its order.
						lst.Insert(shift + 1 + i, b[i]);
					}
					last.endAddress += b.Length;
					return;
				}
			}

			editJouralItem newitem = new editJouralItem();
			newitem.Action = EditActions.Insert;
			newitem.startAddress = address;
			newitem.endAddress = address + b.Length - 1;
			newitem.Timestamp = DateTime.Now;
			newitem.values = new List<byte>();
			for (int i = 0; i < b.Length; i++) {
				newitem.values.Add(b[i]);
			}
			Journal.Add(newitem);
		}

		/// <summary>
		/// Insert new value
		/// if the values are clustered they will inserted in to one object
		/// </summary>
		/// <param name="b">new value</param>
		/// <param name="address">before this address value</param>
		/// <remarks>function overloading: calls the Insert function with b as byte array</remarks>
		public void InsertByte(byte b, long address)
		{
			// Wraps one byte in an array so single and block inserts share one merge path.
			byte[] values = new byte[1];
			values[0] = b;
			//dispatch the call to insert for multiple values
			InsertByte(values, address);
		}
	}
}
