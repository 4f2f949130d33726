using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PNControls.Tests
{
    /// <summary>
    /// Does the host program's part: a shown form around the controls, and what they painted.
    /// </summary>
    internal static class Host
    {
        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static Bitmap Snap(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        public static T Child<T>(Control parent, Func<T, bool> match) where T : Control
        {
            return parent.Controls.OfType<T>().First(match);
        }

        /// <summary>
        /// A 108x12 skin of nine 12 px marks on Fuchsia: mark i is an 8 px square of
        /// (0, 20 * i, 0) at 2,2 in its slice.
        /// </summary>
        public static Bitmap MarksStrip()
        {
            Bitmap strip = new Bitmap(108, 12);
            using (Graphics g = Graphics.FromImage(strip))
            {
                g.Clear(Color.Fuchsia);
                for (int i = 0; i < 9; i++)
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(0, 20 * i, 0)))
                        g.FillRectangle(b, i * 12 + 2, 2, 8, 8);
            }
            return strip;
        }

        /// <summary>
        /// Raises a control's Click as a mouse click on it does.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Types the characters into the focused control under root, one WM_CHAR each, as the
        /// keyboard does.
        /// </summary>
        public static void Type(Control root, string text)
        {
            foreach (char c in text)
                send(Focused(root), WM_CHAR, c);
        }

        public static void Key(Control root, Keys key)
        {
            send(Focused(root), WM_KEYDOWN, (int)key);
        }

        /// <summary>
        /// Moves the pointer to the point in the control, as the mouse does.
        /// </summary>
        public static void Hover(Control control, Point point)
        {
            Cursor.Position = control.PointToScreen(point);
            send(control, WM_MOUSEMOVE, 0);
        }

        public static void Leave(Control control)
        {
            send(control, WM_MOUSELEAVE, 0);
        }

        public static Control Focused(Control root)
        {
            foreach (Control c in root.Controls)
            {
                Control focused = c.Focused ? c : Focused(c);
                if (focused != null)
                    return focused;
            }
            return null;
        }

        private const int WM_KEYDOWN = 0x100;
        private const int WM_CHAR = 0x102;
        private const int WM_MOUSEMOVE = 0x200;
        private const int WM_MOUSELEAVE = 0x2A3;

        private static void send(Control control, int msg, int wParam)
        {
            object[] args = { Message.Create(control.Handle, msg, (IntPtr)wParam, IntPtr.Zero) };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
        }

        /// <summary>
        /// Columns in the rectangle holding a pixel that matches.
        /// </summary>
        public static int[] Columns(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            return Enumerable.Range(area.Left, area.Width)
                .Where(x => Enumerable.Range(area.Top, area.Height).Any(y => match(bitmap.GetPixel(x, y))))
                .ToArray();
        }

        public static bool Dark(Color c)
        {
            return c.GetBrightness() < 0.4f;
        }
    }
}
