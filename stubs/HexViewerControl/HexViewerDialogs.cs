// Stand-in for the maker's hex viewer control library: the Find and Go To dialogs of
// HexViewerWithAdsControl.
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace SyveNor.HexViewerControl
{
    static class HexViewerDialogs
    {
        /// <summary>
        /// The Find dialog. Find Next turns the text into bytes (Latin-1 for text, hex digit pairs
        /// for hex, blanks ignored; null when they are not whole bytes) and hands them to findNext.
        /// </summary>
        public static Form CreateFindDialog(Action<Form, byte[]> findNext)
        {
            Form dialog = NewDialog("Find", 330, 75);
            TextBox text = AddTextBox(dialog, "textBoxFind", 10, 10, 300);
            RadioButton textMode = new RadioButton { Name = "radioButtonText", Text = "Text", Checked = true, Location = new Point(10, 42), Width = 70 };
            RadioButton hexMode = new RadioButton { Name = "radioButtonHex", Text = "Hex bytes", Location = new Point(85, 42), Width = 90 };
            dialog.Controls.Add(textMode);
            dialog.Controls.Add(hexMode);
            Button findButton = AddButton(dialog, "buttonFindNext", "Find Next", 210, 40);
            findButton.Click += (s, e) => findNext(dialog, hexMode.Checked ? ParseHex(text.Text) : Encoding.GetEncoding(28591).GetBytes(text.Text));
            return dialog;
        }

        /// <summary>The Go To dialog. Go hands the text to goTo and closes with OK when it accepts it.</summary>
        public static Form CreateGoToDialog(Func<Form, string, bool> goTo)
        {
            Form dialog = NewDialog("Go To", 330, 75);
            TextBox text = AddTextBox(dialog, "textBoxAddress", 10, 10, 300);
            Button goButton = AddButton(dialog, "buttonGo", "Go", 210, 40);
            goButton.Click += (s, e) =>
            {
                if (goTo(dialog, text.Text))
                {
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            return dialog;
        }

        static Form NewDialog(string title, int width, int height)
        {
            return new Form
            {
                Text = title,
                ClientSize = new Size(width, height),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
        }

        static TextBox AddTextBox(Form dialog, string name, int x, int y, int width)
        {
            TextBox box = new TextBox { Name = name, Location = new Point(x, y), Width = width };
            dialog.Controls.Add(box);
            return box;
        }

        static Button AddButton(Form dialog, string name, string text, int x, int y)
        {
            Button button = new Button { Name = name, Text = text, Location = new Point(x, y), Width = 100 };
            dialog.Controls.Add(button);
            dialog.AcceptButton = button;
            return button;
        }

        /// <summary>Hex digit pairs such as "DE AD" or "dead"; null when they are not whole bytes.</summary>
        static byte[] ParseHex(string text)
        {
            string digits = text.Replace(" ", "").Replace("\t", "");
            if (digits.Length % 2 != 0)
            {
                return null;
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(digits.Substring(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return bytes;
        }
    }
}
