using System;
using System.Windows.Forms;

namespace Iterate
{
	///
	/// The custom event arguments for when the context menu opens
	///
	public class ContectMenuOpenEventArgs : EventArgs
	{
		private ContextMenuStrip m_ContextMenu;

		public ContectMenuOpenEventArgs(ContextMenuStrip ContextMenu)
		{
			m_ContextMenu = ContextMenu;
		}

		public ContextMenuStrip ContextMenu {
			get { return m_ContextMenu; }
		}
	}
}
