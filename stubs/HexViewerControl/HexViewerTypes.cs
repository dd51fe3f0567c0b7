// Stand-in for the maker's hex viewer control library: the small types of
// SyveNor.HexViewerControl (view mode enums, event arguments, clonable menu item).
using System;
using System.Windows.Forms;

namespace SyveNor.HexViewerControl
{
    /// <summary>How the address column is written. Hex is the zero value.</summary>
    public enum AddressViewModes
    {
        Hex,
        Decimal
    }

    /// <summary>How a data column shows the bytes. HexMode is the zero value.</summary>
    public enum HexViewerDataDispalyModes
    {
        HexMode,
        DecimalMode1Byte,
        DecimalMode2Byte,
        OctalMode,
        ASCIIMode,
        UnicodeMode,
        UnicodeBigEndianMode,
        Ansi
    }

    /// <summary>The selected byte: its address in the shown stream and its value.</summary>
    public class EditedItemChagedEventArgs : EventArgs
    {
        internal EditedItemChagedEventArgs(long address, byte value)
        {
            Address = address;
            Value = value;
        }

        public long Address { get; }

        public byte Value { get; }
    }

    /// <summary>A menu item that can hand out copies of itself for other menus.</summary>
    public class ClonableToolStripMenuItem : ToolStripMenuItem
    {
        public ClonableToolStripMenuItem(string text) : base(text)
        {
        }

        /// <summary>
        /// A new item with this one's text, check and enabled state; clicking it clicks this one.
        /// </summary>
        public ToolStripMenuItem Clone()
        {
            ToolStripMenuItem copy = new ToolStripMenuItem(Text);
            copy.Checked = Checked;
            copy.Enabled = Enabled;
            copy.Click += (sender, e) => OnClick(EventArgs.Empty);
            return copy;
        }
    }
}
