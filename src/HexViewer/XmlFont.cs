using System.Drawing;

namespace HexViewer
{
    /// <summary>
    /// A font in a form XmlSerializer can write and read back, for the user settings.
    /// </summary>
    public class XmlFont
    {
        public string FontFamily;
        public float Size;
        public FontStyle Style;
        public GraphicsUnit Unit;

        public XmlFont()
        { }

        public XmlFont(Font font)
        {
            FontFamily = font.FontFamily.Name;
            Size = font.Size;
            Style = font.Style;
            Unit = font.Unit;
        }

        public Font ToFont()
        {
            return new Font(FontFamily, Size, Style, Unit);
        }
    }
}
