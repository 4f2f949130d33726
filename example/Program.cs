/*
 * Builds a demo window that hosts one of each PNControls control with sample data, and writes each
 * control's events to the console. The constructor creates and places the controls and adds them
 * to the form. The marks container gets its image strip, buttons and tooltips later, in OnShown.
 * The static helpers shape and skinBitmap draw the small mark images and the note skin in code, so
 * the demo needs no image files. A check box switches Enabled on every hosted control at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PNStaticFonts;

namespace PNControls.Example
{
    /// <summary>
    /// Hosts every PNControls control with sample content; the controls' events print a line
    /// each to the console.
    /// </summary>
    internal class MainForm : Form
    {
        private readonly PNMarksContainer m_Marks = new PNMarksContainer();

        public MainForm()
        {
            Text = "PNControls example";
            ClientSize = new Size(450, 330);

            PNColorPicker picker = new PNColorPicker { Location = new Point(12, 12), Size = new Size(130, 24), Color = Color.SteelBlue };
            picker.ColorChanged += (s, e) => Console.WriteLine("ColorChanged: " + e.Color);

            PNFontComboBox fonts = new PNFontComboBox { Location = new Point(160, 12), Width = 200 };
            fonts.LoadFonts();
            // The combo's items are LOGFONT structs, so the selected item is unboxed here to read
            // its face name.
            fonts.SelectedIndexChanged += (s, e) => Console.WriteLine("Font: " + ((LOGFONT)fonts.SelectedItem).lfFaceName);

            PNIPAddess address = new PNIPAddess { Location = new Point(12, 48) };
            address.FieldChanged += (s, e) => Console.WriteLine("FieldChanged: field " + e.FieldIndex + " \"" + e.Text + "\", address " + address.Text);

            PNListBox list = new PNListBox { Location = new Point(12, 84), Size = new Size(180, 110) };
            list.AddItem("Red note", shape(Color.Red, false));
            list.AddItem("Green note", shape(Color.Green, true));
            list.AddItem("Blue note", shape(Color.Blue, false));
            // The list holds PNLBItem rows added through AddItem, and here also a plain string
            // added straight to Items.
            list.Items.Add("A plain string item");

            PNSplitter splitter = new PNSplitter { Text = "Note marks", Image = shape(Color.Orange, true), Location = new Point(12, 204), Size = new Size(426, 20) };

            m_Marks.Location = new Point(12, 232);

            // createFont takes the absolute value of lfHeight, so -13 gives a 13 px font; a weight
            // of 400 stays regular, while 700 or more turns bold.
            LOGFONT textFont = new LOGFONT { lfHeight = -13, lfWeight = 400, lfFaceName = "DejaVu Sans" };
            LOGFONT captionFont = new LOGFONT { lfHeight = -12, lfWeight = 700, lfFaceName = "DejaVu Sans" };
            PNSkinPreview skin = new PNSkinPreview { Location = new Point(206, 84), Size = new Size(110, 110) };
            // Fuchsia is passed as the mask colour because skinBitmap fills everything outside the
            // note with it.
            skin.SetProperties(skinBitmap(), "Text in the skin", textFont, Color.Fuchsia, Color.DarkGreen, new Rectangle(14, 30, 92, 66));
            PNSkinPreview skinless = new PNSkinPreview { Location = new Point(328, 84), Size = new Size(110, 110) };
            skinless.SetProperties(Color.LightYellow, Color.Black, Color.Maroon, "Sample text of a note", "Caption", textFont, captionFont);

            // The check box is kept out of this array so that it stays enabled and can switch the
            // others back on; the lambda captures the array, not a copy of the controls.
            Control[] hosted = { picker, fonts, address, list, splitter, m_Marks, skin, skinless };
            CheckBox enabled = new CheckBox { Text = "Enabled", Checked = true, Location = new Point(12, 290) };
            enabled.CheckedChanged += (s, e) =>
            {
                foreach (Control control in hosted)
                    control.Enabled = enabled.Checked;
            };
            Controls.AddRange(hosted);
            Controls.Add(enabled);
        }

        /// <summary>
        /// The container fills its list of marks on Load, so the marks are set up once the form
        /// is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The strip holds nine 16 px slices side by side, one for each PNToolStripButtonType
            // value: 9 * 16 = 144 px wide and 16 px high.
            using (Bitmap strip = new Bitmap(9 * 16, 16))
            {
                using (Graphics g = Graphics.FromImage(strip))
                {
                    // Fuchsia is the strip's transparent colour, and each shape is drawn onto it
                    // with a 1 px margin (x = i * 16 + 1, y = 1), so the 14 px shape sits inside
                    // its 16 px slice.
                    g.Clear(Color.Fuchsia);
                    Color[] colors = { Color.Navy, Color.Teal, Color.Red, Color.Orange, Color.Green, Color.Gray, Color.Purple, Color.RoyalBlue, Color.Black };
                    for (int i = 0; i < colors.Length; i++)
                        g.DrawImage(shape(colors[i], i % 2 == 1), i * 16 + 1, 1);
                }
                // The count 9 splits the strip into 144 / 9 = 16 px marks.
                m_Marks.SetSkinnableImage(strip, Color.Fuchsia, 9);
            }
            m_Marks.PNButtonClick += (s, args) => Console.WriteLine("PNButtonClick: " + args.ButtonType);
            // Every mark is made visible and gets its enum name as its tooltip, so all nine marks
            // can be clicked.
            foreach (PNToolStripButtonType type in Enum.GetValues(typeof(PNToolStripButtonType)))
            {
                m_Marks.SetButtonVisibility(type, true);
                m_Marks.SetTooltip(type.ToString(), type);
            }
        }

        /// <summary>
        /// A 14x14 circle or square on the transparent colour.
        /// </summary>
        private static Bitmap shape(Color color, bool square)
        {
            Bitmap bitmap = new Bitmap(14, 14);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                // The shape is drawn over Fuchsia, and MakeTransparent then turns every remaining
                // Fuchsia pixel transparent. Odd indices in OnShown give squares; even indices
                // give circles.
                g.Clear(Color.Fuchsia);
                if (square)
                    g.FillRectangle(brush, 1, 1, 12, 12);
                else
                    g.FillEllipse(brush, 0, 0, 13, 13);
            }
            bitmap.MakeTransparent(Color.Fuchsia);
            return bitmap;
        }

        /// <summary>
        /// A note skin: a mask-coloured border around a green body with a darker caption band.
        /// </summary>
        private static Bitmap skinBitmap()
        {
            Bitmap bitmap = new Bitmap(120, 110);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Fuchsia is left opaque here, unlike in shape, because it is the mask colour that
                // SetProperties receives for this skin.
                g.Clear(Color.Fuchsia);
                g.FillEllipse(Brushes.PaleGreen, 4, 4, 112, 102);
                g.FillRectangle(Brushes.MediumSeaGreen, 30, 10, 60, 12);
            }
            return bitmap;
        }

        /// <summary>
        /// WinForms needs a single-threaded apartment for its common dialogs, clipboard and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
