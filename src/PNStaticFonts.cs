using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PNStaticFonts
{
    /// <summary>
    /// The Win32 LOGFONT layout. The controls keep fonts in this form and draw with
    /// TextRenderer, so no native call is made.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;

        /// <summary>
        /// The face name, so a sorted combo box orders the fonts by name.
        /// </summary>
        public override string ToString()
        {
            return lfFaceName;
        }
    }

    /// <summary>
    /// The DrawText flags the controls use, with their Win32 values (the same as
    /// TextFormatFlags').
    /// </summary>
    [Flags]
    public enum DTStyles
    {
        DT_CENTER = 0x1,
        DT_VCENTER = 0x4,
        DT_WORDBREAK = 0x10,
        DT_SINGLELINE = 0x20
    }

    public static class Fonts
    {
        /// <summary>
        /// Height in pixels of the fonts listed by GetFontsList, to fit a combo box row.
        /// </summary>
        private const int LIST_FONT_HEIGHT = -12;
        private const int FW_NORMAL = 400;
        private const int FW_BOLD = 700;

        /// <summary>
        /// Adds one LOGFONT for each installed font family. A family that the collection reports
        /// more than once (libgdiplus gives one for each fontconfig pattern) is added once.
        /// </summary>
        public static void GetFontsList(List<LOGFONT> list)
        {
            using (InstalledFontCollection collection = new InstalledFontCollection())
            {
                foreach (FontFamily family in collection.Families)
                {
                    if (list.Exists(f => f.lfFaceName == family.Name))
                        continue;
                    LOGFONT lf = new LOGFONT();
                    lf.lfHeight = LIST_FONT_HEIGHT;
                    lf.lfWeight = FW_NORMAL;
                    lf.lfFaceName = family.Name;
                    list.Add(lf);
                }
            }
        }

        /// <summary>
        /// Draws the face name in its own font, left-aligned and vertically centred on one line.
        /// </summary>
        public static void DrawFontNameGDI(Graphics g, LOGFONT lf, Rectangle rc, Color color)
        {
            using (Font font = createFont(lf))
            {
                TextRenderer.DrawText(g, lf.lfFaceName, font, rc, color,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        public static void DrawTextGDI(Graphics g, Color color, Rectangle rc, LOGFONT lf, string text, DTStyles styles)
        {
            using (Font font = createFont(lf))
            {
                TextRenderer.DrawText(g, text, font, rc, color, (TextFormatFlags)styles);
            }
        }

        public static Size MeasureString(Graphics g, LOGFONT lf, string text)
        {
            using (Font font = createFont(lf))
            {
                return TextRenderer.MeasureText(g, text, font);
            }
        }

        /// <summary>
        /// Makes the Font that the LOGFONT describes: face, pixel height, weight, italic,
        /// underline and strike-out.
        /// </summary>
        private static Font createFont(LOGFONT lf)
        {
            FontStyle style = FontStyle.Regular;
            if (lf.lfWeight >= FW_BOLD) style |= FontStyle.Bold;
            if (lf.lfItalic != 0) style |= FontStyle.Italic;
            if (lf.lfUnderline != 0) style |= FontStyle.Underline;
            if (lf.lfStrikeOut != 0) style |= FontStyle.Strikeout;
            return new Font(lf.lfFaceName, Math.Abs(lf.lfHeight), style, GraphicsUnit.Pixel);
        }
    }
}
