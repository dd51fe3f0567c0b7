// Stand-in for the maker's hex viewer control library: the edit boxes of namespace
// HexViewerControl (HexEditBox, OctalEditBox) and the enums that go with them.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HexViewerControl
{
    public enum HexEditorCasing
    {
        Upper,
        Lower
    }

    /// <summary>A text encoding choice; the application only stores it in its settings.</summary>
    public enum TextEncoding
    {
        Ascii,
        Ansi,
        Unicode,
        UnicodeBigEndian
    }

    public class ExitAttemptEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows Value as hex digits. Length is the number of hex digits and sets the Mask; the
    /// text is always padded with zeros to the Mask's length.
    /// </summary>
    public class HexEditBox : MaskedTextBox
    {
        public delegate void ExitAttemptEvemtHandler(ExitAttemptEventArgs e);

        /// <summary>Raised when Enter is pressed in the box.</summary>
        public event ExitAttemptEvemtHandler ExitAttempt;

        int m_Length = 2;
        HexEditorCasing m_Casing = HexEditorCasing.Upper;

        public HexEditBox(IContainer container)
        {
            container?.Add(this);
            Mask = new string('A', m_Length);
        }

        public HexEditorCasing Casing
        {
            get { return m_Casing; }
            set
            {
                ulong v = Value;
                m_Casing = value;
                Value = v;
            }
        }

        public int Length
        {
            get { return m_Length; }
            set
            {
                ulong v = Value;
                m_Length = Math.Max(1, Math.Min(16, value));
                Mask = new string('A', m_Length);
                Value = v;
            }
        }

        public ulong Value
        {
            get { return EditBoxDigits.Parse(this, 16); }
            set { Text = EditBoxDigits.Format(value, 16, Mask.Length, m_Casing == HexEditorCasing.Lower); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && EditBoxDigits.DigitValue(e.KeyChar) >= 16)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                ExitAttempt?.Invoke(new ExitAttemptEventArgs());
            }
        }
    }

    /// <summary>
    /// Shows Value as octal digits. Length is the number of bytes and sets the Mask to as many
    /// digits as they need (three for one byte); the text is padded with zeros to the Mask's length.
    /// </summary>
    public class OctalEditBox : MaskedTextBox
    {
        int m_Length = 1;

        public OctalEditBox(IContainer container)
        {
            container?.Add(this);
            Mask = new string('9', 3);
        }

        public int Length
        {
            get { return m_Length; }
            set
            {
                ulong v = Value;
                m_Length = Math.Max(1, Math.Min(8, value));
                Mask = new string('9', (m_Length * 8 + 2) / 3);
                Value = v;
            }
        }

        public ulong Value
        {
            get { return EditBoxDigits.Parse(this, 8); }
            set { Text = EditBoxDigits.Format(value, 8, Mask.Length, false); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && EditBoxDigits.DigitValue(e.KeyChar) >= 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }

    /// <summary>Digit conversion shared by the two boxes.</summary>
    static class EditBoxDigits
    {
        const string Digits = "0123456789ABCDEF";

        /// <summary>The value of a hex digit, or 99 for any other character.</summary>
        public static int DigitValue(char c)
        {
            int i = Digits.IndexOf(char.ToUpperInvariant(c));
            return i < 0 ? 99 : i;
        }

        /// <summary>
        /// Reads the digits of the given base as the box shows them: with PromptChar '0' a '0'
        /// may be stored as an empty place that shows the prompt, so the displayed text is read.
        /// Other characters are skipped; no digits give 0.
        /// </summary>
        public static ulong Parse(MaskedTextBox box, int radix)
        {
            string text = box.MaskedTextProvider?.ToDisplayString() ?? box.Text;
            ulong value = 0;
            foreach (char c in text)
            {
                int d = DigitValue(c);
                if (d < radix)
                {
                    value = unchecked(value * (ulong)radix + (ulong)d);
                }
            }
            return value;
        }

        public static string Format(ulong value, int radix, int width, bool lower)
        {
            string s = "";
            do
            {
                s = Digits[(int)(value % (ulong)radix)] + s;
                value /= (ulong)radix;
            } while (value != 0);
            s = s.PadLeft(width, '0');
            return lower ? s.ToLowerInvariant() : s;
        }
    }
}
