/*
 * Drives each control as a host would, through the Host helpers: it shows the control on a form,
 * feeds it clicks, keys, paste or hovers, and then checks the raised events, the public state and
 * pixels snapped with DrawToBitmap. Each test owns its form inside a using block, so no window
 * outlives it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using PNStaticFonts;
using Xunit;

namespace PNControls.Tests
{
    /// <summary>
    /// One test a control, through it as a host uses it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void ColorPickerShowsColorAndTakesPickFromChooser()
        {
            // The pixel at (10, 10) is expected to fall inside the picker's colour swatch.
            PNColorPicker picker = new PNColorPicker { Color = Color.Red };
            using (Form form = Host.Show(picker))
            {
                using (Bitmap bmp = Host.Snap(picker))
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 10).ToArgb());

                List<Color> raised = new List<Color>();
                picker.ColorChanged += (s, e) => raised.Add(e.Color);
                // The "..." button opens the ColorChooser. Single() then also asserts that exactly
                // one popup is open.
                Host.Child<Button>(picker, b => b.Text == "...").PerformClick();
                ColorChooser chooser = Application.OpenForms.OfType<ColorChooser>().Single();
                // A swatch's BackColor comes straight from the palette's Color.Blue, so == finds
                // it. Clicking it runs choose, which raises the event and closes the popup.
                Host.Child<Button>(chooser, b => b.BackColor == Color.Blue).PerformClick();

                Assert.Equal(new[] { Color.Blue }, raised);
                Assert.Equal(Color.Blue, picker.Color);
                Assert.Empty(Application.OpenForms.OfType<ColorChooser>());
                using (Bitmap bmp = Host.Snap(picker))
                    Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            }
        }

        [Fact]
        public void FontComboListsFamiliesAndDrawsSelectedName()
        {
            PNFontComboBox combo = new PNFontComboBox { Width = 200 };
            using (Form form = Host.Show(combo))
            {
                combo.LoadFonts();
                string[] families;
                using (InstalledFontCollection fonts = new InstalledFontCollection())
                    families = fonts.Families.Select(f => f.Name).Distinct().OrderBy(n => n).ToArray();
                Assert.Equal(families, combo.Items.Cast<LOGFONT>().Select(f => f.lfFaceName).ToArray());

                combo.SelectedIndex = combo.Items.Count - 1;
                LOGFONT lf = (LOGFONT)combo.SelectedItem;
                using (Bitmap bmp = Host.Snap(combo))
                using (Font font = new Font(lf.lfFaceName, 12, GraphicsUnit.Pixel))
                {
                    Color back = bmp.GetPixel(3, 3);
                    // The search area stops one combo height short of the right edge, which keeps
                    // the drop-down button out of it. Its 3 px inset keeps the border out too.
                    int[] ink = Host.Columns(bmp, new Rectangle(3, 3, combo.Width - combo.Height - 3, combo.Height - 6), c => c != back);
                    int width = TextRenderer.MeasureText(lf.lfFaceName, font).Width;
                    // TextRenderer's measured width includes padding, so the inked span may be up
                    // to 12 px narrower. A width of 100 accepts a span from 88 to 100.
                    Assert.InRange(ink.Last() - ink.First(), width - 12, width);
                }
            }
        }

        [Fact]
        public void IPAddressTakesTypedDigitsAndBytes()
        {
            PNIPAddess ip = new PNIPAddess();
            using (Form form = Host.Show(ip))
            {
                TextBox[] fields = Enumerable.Range(0, 4).Select(i => Host.Child<TextBox>(ip, t => (string)t.Tag == i.ToString())).ToArray();
                fields[0].Focus();
                // "192" fills field 0 and "168" fills field 1; the final "0" goes into field 2.
                // Field 3 stays empty, and GetAddressBytes reads an empty field as 0.
                Host.Type(form, "1921680");
                Assert.Equal("192.168.0.", ip.Text);
                Assert.Equal(new byte[] { 192, 168, 0, 0 }, ip.GetAddressBytes());

                fields[3].Focus();
                // Of the pasted text, only the digit 7 is expected to remain.
                fields[3].Paste("a7b");
                Host.Type(form, "\u06635");
                Assert.Equal("192.168.0.75", ip.Text);

                ip.SetAddressBytes(new byte[] { 10, 0, 0, 254 });
                Assert.Equal(new[] { "10", "0", "0", "254" }, fields.Select(f => f.Text).ToArray());
                Assert.Equal(new byte[] { 10, 0, 0, 254 }, ip.GetAddressBytes());
            }
        }

        [Fact]
        public void ListBoxDrawsItemImageAndText()
        {
            // With no border, the first row's image starts at the control's top-left pixel, so (8,
            // 10) falls inside the 16 px image.
            PNListBox list = new PNListBox { Width = 120, Height = 60, BorderStyle = BorderStyle.None };
            using (Bitmap image = new Bitmap(16, 16))
            using (Form form = Host.Show(list))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Green);
                Assert.Equal(0, list.AddItem("Green row", image));
                Assert.Equal("Green row", ((PNLBItem)list.Items[0]).Text);

                using (Bitmap bmp = Host.Snap(list))
                {
                    Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(8, 10).ToArgb());
                    // Dark pixels to the right of the image show that the row's text was drawn.
                    Assert.NotEmpty(Host.Columns(bmp, new Rectangle(20, 0, 90, 20), Host.Dark));
                }

                list.Items.Add("second");
                list.Items.Add("third");
                // Hovering a row and then removing it, and doing the same again with the next row,
                // shows that the hover state survives rows vanishing under the pointer. The test
                // passes if nothing throws.
                Host.Hover(list, new Point(10, 50));
                list.Items.RemoveAt(2);
                Host.Hover(list, new Point(10, 30));
                list.Items.RemoveAt(1);
                Host.Leave(list);
            }
        }

        [Fact]
        public void MarksContainerShowsMarksInOrderAndRaisesClicks()
        {
            PNMarksContainer marks = new PNMarksContainer();
            using (Bitmap strip = Host.MarksStrip())
            using (Form form = Host.Show(marks))
            {
                // The 108 px strip split into 9 slices gives 12 px marks.
                marks.SetSkinnableImage(strip, Color.Fuchsia, 9);
                marks.SetButtonVisibility(PNToolStripButtonType.Mail, true);
                marks.SetButtonVisibility(PNToolStripButtonType.Schedule, true);
                marks.SetButtonVisibility(PNToolStripButtonType.Pin, true);

                // Three visible marks at 12 px each give a width of 36.
                Assert.Equal(36, marks.Width);
                Assert.True(marks.GetButtonVisibility(PNToolStripButtonType.Pin));
                Assert.False(marks.GetButtonVisibility(PNToolStripButtonType.Password));
                Assert.Equal(new Size(12, 12), marks.GetButtonSize(PNToolStripButtonType.Mail));
                Point origin = marks.PointToScreen(Point.Empty);
                // Mail was made visible first, yet it comes last. The marks are laid out by type
                // order, not by the order of the calls.
                Assert.Equal(new[] { 0, 12, 24 }, new[] { PNToolStripButtonType.Schedule, PNToolStripButtonType.Pin, PNToolStripButtonType.Mail }
                    .Select(t => marks.GetButtonLocation(t).X - origin.X).ToArray());

                PNToolStripButton pin = Host.Child<PNToolStripButton>(marks, b => b.ButtonType == PNToolStripButtonType.Pin);
                using (Bitmap bmp = Host.Snap(pin))
                    Assert.Equal(Color.FromArgb(0, 120, 0).ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                List<PNToolStripButtonType> clicked = new List<PNToolStripButtonType>();
                marks.PNButtonClick += (s, e) => clicked.Add(e.ButtonType);
                // OnClick is raised through reflection, just as a mouse click raises it, and the
                // container passes it on as PNButtonClick with the button's type.
                Host.Click(pin);
                Assert.Equal(new[] { PNToolStripButtonType.Pin }, clicked.ToArray());
            }
        }

        [Fact]
        public void SkinPreviewDrawsSkinAndSkinlessNote()
        {
            PNSkinPreview preview = new PNSkinPreview { Size = new Size(40, 40), BackColor = Color.White };
            LOGFONT lf = new LOGFONT { lfHeight = -12, lfWeight = 400, lfFaceName = "DejaVu Sans" };
            using (Bitmap skin = new Bitmap(40, 40))
            using (Form form = Host.Show(preview))
            {
                using (Graphics g = Graphics.FromImage(skin))
                {
                    g.Clear(Color.Fuchsia);
                    g.FillRectangle(Brushes.Red, 10, 10, 20, 20);
                }
                // Fuchsia is the mask, so at (2, 2), outside the red square, the preview's White
                // BackColor shows through.
                preview.SetProperties(skin, "", lf, Color.Fuchsia, Color.Black, new Rectangle(10, 10, 20, 20));
                using (Bitmap bmp = Host.Snap(preview))
                {
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, 2).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                }

                preview.SetProperties(Color.Yellow, Color.Black, Color.Black, "", "", lf, lf);
                using (Bitmap bmp = Host.Snap(preview))
                {
                    // The skinless note's top row differs from the body colour, which shows that a
                    // caption band is drawn. Near the bottom, the plain Yellow body shows.
                    Assert.NotEqual(Color.Yellow.ToArgb(), bmp.GetPixel(20, 1).ToArgb());
                    Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(20, 38).ToArgb());
                }
            }
        }

        [Fact]
        public void SplitterDrawsCaptionThenEtchedLine()
        {
            PNSplitter splitter = new PNSplitter { Text = "Caption", Size = new Size(200, 20) };
            using (Form form = Host.Show(splitter))
            using (Bitmap bmp = Host.Snap(splitter))
            using (Graphics g = splitter.CreateGraphics())
            {
                // The etched line is expected to start 2 px after the measured caption.
                int lineX = g.MeasureString("Caption", splitter.Font).ToSize().Width + 2;
                Assert.NotEmpty(Host.Columns(bmp, new Rectangle(0, 0, lineX - 2, 20), Host.Dark));
                // The line is etched: ControlDark on row 10, and ControlLightLight below it on row
                // 11, running out to the right edge.
                Assert.Equal(SystemColors.ControlDark.ToArgb(), bmp.GetPixel(lineX, 10).ToArgb());
                Assert.Equal(SystemColors.ControlLightLight.ToArgb(), bmp.GetPixel(199, 11).ToArgb());
                Assert.NotEqual(SystemColors.ControlDark.ToArgb(), bmp.GetPixel(lineX - 1, 10).ToArgb());
            }
        }
    }
}
