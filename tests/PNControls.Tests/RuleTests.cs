/*
 * Exercises the PNControls widgets inside a shown form, driving them with typed keys, property
 * setters and screen snapshots, and asserting on focus, text, events and painted pixels. Each test
 * builds one control, hosts it with Host.Show inside a using block and checks it only while that
 * form is alive. The IP address tests find the four octet TextBoxes through the fields helper, so
 * focus checks index fields by octet position. Drawing tests snapshot with Host.Snap and inspect
 * single pixels or the columns that Host.Columns reports for a colour test. No state is shared
 * between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PNStaticFonts;
using Xunit;

namespace PNControls.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the controls rest on.
    /// </summary>
    public class RuleTests
    {
        private static TextBox[] fields(PNIPAddess ip)
        {
            // Matches each inner TextBox by its Tag string, so fld[i] is octet i whatever the
            // child order is.
            return Enumerable.Range(0, 4).Select(i => Host.Child<TextBox>(ip, t => (string)t.Tag == i.ToString())).ToArray();
        }

        [Fact]
        public void IPAddressTypingFiltersCapsAndAutotabs()
        {
            PNIPAddess ip = new PNIPAddess();
            using (Form form = Host.Show(ip))
            {
                TextBox[] fld = fields(ip);
                fld[0].Focus();
                // The letter is expected to be dropped and the backspace to remove the 2, leaving
                // "1".
                Host.Type(form, "1x2\b");
                Assert.Equal("1", fld[0].Text);
                // A third digit ("199") is expected to move focus to the next field.
                Host.Type(form, "99");
                Assert.Equal("199", fld[0].Text);
                Assert.True(fld[1].Focused);
                // 300 does not fit in a byte, so the field is expected to cap at 255 and then
                // advance.
                Host.Type(form, "300");
                Assert.Equal("255", fld[1].Text);
                Assert.True(fld[2].Focused);
                // In the last field, two digits keep focus and the third wraps focus back to field
                // 0.
                fld[3].Focus();
                Host.Type(form, "25");
                Assert.True(fld[3].Focused);
                Host.Type(form, "4");
                Assert.True(fld[0].Focused);
            }
        }

        [Fact]
        public void IPAddressArrowsMoveOnlyFromTheFieldEnds()
        {
            PNIPAddess ip = new PNIPAddess();
            using (Form form = Host.Show(ip))
            {
                TextBox[] fld = fields(ip);
                // The fields hold "10", "20", "30" and "40", so caret 1 in field 1 sits mid-text
                // and neither arrow may leave the field.
                ip.SetAddressBytes(new byte[] { 10, 20, 30, 40 });
                fld[1].Focus();
                fld[1].Select(1, 0);
                Host.Key(form, Keys.Left);
                Host.Key(form, Keys.Right);
                Assert.True(fld[1].Focused);
                // Caret 0 is the field start, so Left moves to the previous field.
                fld[1].Select(0, 0);
                Host.Key(form, Keys.Left);
                Assert.True(fld[0].Focused);
                // From the start of field 0, Left wraps to field 3.
                fld[0].Select(0, 0);
                Host.Key(form, Keys.Left);
                Assert.True(fld[3].Focused);
                // Caret 2 is the end of "40", so Right wraps to field 0; caret 2 in "10" then
                // moves on to field 1.
                fld[3].Select(2, 0);
                Host.Key(form, Keys.Right);
                Assert.True(fld[0].Focused);
                fld[0].Select(2, 0);
                Host.Key(form, Keys.Right);
                Assert.True(fld[1].Focused);
            }
        }

        [Fact]
        public void IPAddressValuesBlanksEventsAndDisabledLook()
        {
            PNIPAddess ip = new PNIPAddess();
            using (Form form = Host.Show(ip))
            {
                TextBox[] fld = fields(ip);
                List<string> changes = new List<string>();
                // Records each event as index:text so the order can be compared.
                ip.FieldChanged += (s, e) => changes.Add(e.FieldIndex + ":" + e.Text);

                // A three-byte array is expected to be ignored: no events and the control stays
                // blank.
                ip.SetAddressBytes(new byte[] { 1, 2, 3 });
                Assert.Empty(changes);
                Assert.True(ip.IsBlank);

                ip.SetAddressBytes(new byte[] { 192, 1, 0, 1 });
                fld[1].Text = " ";
                // One event per field in order 0 to 3, then "1:" for the space, which is reported
                // as empty text.
                Assert.Equal(new[] { "0:192", "1:1", "2:0", "3:1", "1:" }, changes.ToArray());
                // Text keeps the blank as an empty segment, while GetAddressBytes reads it as 0.
                Assert.Equal("192..0.1", ip.Text);
                Assert.Equal(new byte[] { 192, 0, 0, 1 }, ip.GetAddressBytes());
                // One blank field sets IsAnyBlank, but IsBlank needs all four.
                Assert.True(ip.IsAnyBlank);
                Assert.False(ip.IsBlank);
                foreach (TextBox f in fld)
                    f.Text = " ";
                Assert.True(ip.IsBlank);

                ip.Enabled = false;
                // Disabling is expected to give every field the Control back colour and disable
                // it.
                Assert.All(fld, f => Assert.Equal(SystemColors.Control, f.BackColor));
                Assert.All(fld, f => Assert.False(f.Enabled));
            }
        }

        [Fact]
        public void ListBoxImageListRulesFixedDrawModeAndDrawing()
        {
            PNListBox list = new PNListBox { Width = 120, Height = 60, BorderStyle = BorderStyle.None };
            using (ImageList images = new ImageList())
            using (Bitmap image = new Bitmap(16, 16))
            using (Form form = Host.Show(list))
            {
                // Without an ImageList, AddItem returns -1 and adds nothing.
                Assert.Equal(-1, list.AddItem("none", 0));
                Assert.Empty(list.Items);

                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Green);
                images.Images.Add(image);
                list.ImageList = images;
                Assert.Equal(0, list.AddItem("green", 0));
                // Pixel (8,8) is the centre of the 16x16 image, which must still be green.
                Assert.Equal(Color.Green.ToArgb(), ((Bitmap)((PNLBItem)list.Items[0]).Image).GetPixel(8, 8).ToArgb());

                list.DrawMode = DrawMode.Normal;
                // Setting Normal is expected to be refused, keeping OwnerDrawFixed.
                Assert.Equal(DrawMode.OwnerDrawFixed, list.DrawMode);

                list.Items.Add("plain");
                using (Bitmap bmp = Host.Snap(list))
                    Assert.InRange(Host.Columns(bmp, new Rectangle(0, 20, 100, 20), Host.Dark).First(), 0, 4);

                list.Enabled = false;
                using (Bitmap bmp = Host.Snap(list))
                {
                    Color faded = bmp.GetPixel(8, 10);
                    // Color.Green is (0,128,0), so G above 128 and R above 64 shows the image
                    // drawn lighter when disabled.
                    Assert.True(faded.G > 128 && faded.R > 64, faded.ToString());
                }
            }
        }

        [Fact]
        public void MarksContainerHidesCutsAndSkipsVerticalSlices()
        {
            PNMarksContainer marks = new PNMarksContainer();
            using (Bitmap strip = Host.MarksStrip())
            using (Form form = Host.Show(marks))
            {
                PNToolStripButton pin = Host.Child<PNToolStripButton>(marks, b => b.ButtonType == PNToolStripButtonType.Pin);
                // With the trailing true, the pin button is expected to lose its image and the
                // container height to become 12.
                marks.SetSkinnableImage(strip, Color.Fuchsia, 9, true);
                Assert.Null(pin.Image);
                Assert.Equal(12, marks.Height);

                marks.SetSkinnableImage(strip, Color.Fuchsia, 9);
                marks.SetButtonVisibility(PNToolStripButtonType.Pin, true);
                marks.SetButtonVisibility(PNToolStripButtonType.Schedule, true);
                // Corner point (1,1) is expected to be cut out of the Region, while points inside
                // the two shown buttons stay visible.
                Assert.False(marks.Region.IsVisible(1, 1));
                Assert.True(marks.Region.IsVisible(5, 5));
                Assert.True(marks.Region.IsVisible(17, 5));
                // The Pin button is expected at client x 12, returned in screen coordinates.
                Assert.Equal(marks.PointToScreen(new Point(12, 0)), marks.GetButtonLocation(PNToolStripButtonType.Pin));

                marks.HideAllButtons();
                // Hiding every button is expected to shrink the width to 0.
                Assert.Equal(0, marks.Width);
                Assert.False(marks.GetButtonVisibility(PNToolStripButtonType.Pin));
            }
        }

        [Fact]
        public void SkinPreviewScalesEditRectGraysAndClears()
        {
            PNSkinPreview preview = new PNSkinPreview { Size = new Size(100, 50), BackColor = Color.White };
            LOGFONT lf = new LOGFONT { lfHeight = -12, lfWeight = 400, lfFaceName = "DejaVu Sans" };
            using (Bitmap skin = new Bitmap(200, 100))
            using (Form form = Host.Show(preview))
            {
                using (Graphics g = Graphics.FromImage(skin))
                    g.Clear(Color.Red);
                // The 200x100 skin shown at 100x50 scales by one half, so the edit rectangle
                // (20,10,160,80) maps to x 10 to 90 and y 5 to 45. This is why ink must start at
                // columns 10 to 20, end at 80 to 89, and stay out of the top and bottom 5 rows.
                preview.SetProperties(skin, "MMMMMMMMMMMMMMMMMMMM", lf, Color.Fuchsia, Color.Black, new Rectangle(20, 10, 160, 80));
                using (Bitmap bmp = Host.Snap(preview))
                {
                    int[] ink = Host.Columns(bmp, new Rectangle(0, 0, 100, 50), Host.Dark);
                    Assert.InRange(ink.First(), 10, 20);
                    Assert.InRange(ink.Last(), 80, 89);
                    Assert.Empty(Host.Columns(bmp, new Rectangle(0, 0, 100, 5), Host.Dark));
                    Assert.Empty(Host.Columns(bmp, new Rectangle(0, 45, 100, 5), Host.Dark));
                }

                preview.Enabled = false;
                using (Bitmap bmp = Host.Snap(preview))
                {
                    Color gray = bmp.GetPixel(2, 2);
                    // Equal R, G and B at (2,2) means the disabled preview is painted in
                    // grayscale.
                    Assert.True(gray.R == gray.G && gray.G == gray.B, gray.ToString());
                }

                preview.Clear();
                using (Bitmap bmp = Host.Snap(preview))
                    Assert.Empty(Host.Columns(bmp, new Rectangle(0, 0, 100, 50), c => c.ToArgb() != Color.White.ToArgb()));
            }
        }

        [Fact]
        public void ColorPickerDisabledLookSilentSetterAndButtonAtRightEdge()
        {
            PNColorPicker picker = new PNColorPicker();
            using (Form form = Host.Show(picker))
            {
                bool raised = false;
                picker.ColorChanged += (s, e) => raised = true;
                picker.Color = Color.Red;
                // Setting Color in code is expected not to raise ColorChanged.
                Assert.False(raised);

                picker.Enabled = false;
                using (Bitmap bmp = Host.Snap(picker))
                    Assert.Equal(SystemColors.Control.ToArgb(), bmp.GetPixel(10, 10).ToArgb());

                picker.Size = new Size(150, 30);
                Button button = Host.Child<Button>(picker, b => b.Text == "...");
                // With a 150x30 size, the button is expected 1 pixel in from the right, top and
                // bottom: x = 149 - width, y = 1 and height 30 - 2 = 28.
                Assert.Equal(new Rectangle(149 - button.Width, 1, button.Width, 28), button.Bounds);
            }
        }

        [Fact]
        public void SplitterImageShiftsCaptionAndLine()
        {
            PNSplitter splitter = new PNSplitter { Text = "Caption", Size = new Size(200, 20), Image = new Bitmap(16, 16) };
            using (Form form = Host.Show(splitter))
            using (Bitmap bmp = Host.Snap(splitter))
            using (Graphics g = splitter.CreateGraphics())
            {
                // The line is expected to start after the caption width plus 18 for the image plus
                // a 2-pixel gap.
                int lineX = g.MeasureString("Caption", splitter.Font).ToSize().Width + 18 + 2;
                // The 16x16 image is a new, fully transparent bitmap, so no dark pixels may appear
                // in its 18-column slot.
                Assert.Empty(Host.Columns(bmp, new Rectangle(0, 0, 18, 20), Host.Dark));
                Assert.Equal(SystemColors.ControlDark.ToArgb(), bmp.GetPixel(lineX, 10).ToArgb());
                // The pixel just before lineX must differ, so the line starts exactly at lineX.
                Assert.NotEqual(SystemColors.ControlDark.ToArgb(), bmp.GetPixel(lineX - 1, 10).ToArgb());
            }
        }

        [Fact]
        public void FontComboDisabledGrayTextAndEmptyWithoutSelection()
        {
            TextBox other = new TextBox { Top = 40 };
            PNFontComboBox combo = new PNFontComboBox { Width = 200 };
            using (Form form = Host.Show(other, combo))
            {
                combo.LoadFonts();
                // Moves focus away so the combo paints its unfocused look.
                other.Focus();
                // The edit area is inset 3 pixels and excludes a square as wide as the combo's
                // height at the right: for width 200, x runs from 3 to 200 - Height.
                Rectangle edit = new Rectangle(3, 3, combo.Width - combo.Height - 3, combo.Height - 6);
                using (Bitmap bmp = Host.Snap(combo))
                    Assert.Empty(Host.Columns(bmp, edit, c => c.ToArgb() != combo.BackColor.ToArgb()));

                combo.SelectedIndex = 0;
                combo.Enabled = false;
                using (Bitmap bmp = Host.Snap(combo))
                {
                    // With a selection and the combo disabled, the text is expected in GrayText
                    // and never in ForeColor.
                    Assert.NotEmpty(Host.Columns(bmp, edit, c => c.ToArgb() == SystemColors.GrayText.ToArgb()));
                    Assert.Empty(Host.Columns(bmp, edit, c => c.ToArgb() == combo.ForeColor.ToArgb()));
                }
            }
        }
    }
}
