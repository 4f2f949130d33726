/*
 * Shows a borderless popup with a grid of colour swatches and a "More colors..." button that opens
 * the system ColorDialog. A swatch click or an OK from the dialog goes through choose, which
 * raises GColorChoosen and then closes the popup. Cancelling the dialog raises nothing and leaves
 * the popup open. The popup closes when it loses activation, except while m_DialogOpen is set
 * around the modal dialog. OnShown activates the popup so that losing activation can happen at
 * all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PNControls
{
    /// <summary>
    /// Borderless popup of colour swatches, opened by PNColorPicker under its bottom-right corner.
    /// A pick raises GColorChoosen and closes the popup; Escape or a click elsewhere closes it
    /// without raising anything.
    /// </summary>
    public class ColorChooser : Form
    {
        #region Fields

        /// <summary>
        /// A CELL is 18 px: each swatch is 16 px, which leaves a 2 px gap. MARGIN pads the whole
        /// grid.
        /// </summary>
        private const int COLUMNS = 8;
        private const int CELL = 18;
        private const int MARGIN = 4;

        /// <summary>
        /// Forty colours in eight columns give five full rows.
        /// </summary>
        private static readonly Color[] m_Palette = new Color[]
            {
                Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.Gainsboro, Color.WhiteSmoke, Color.White,
                Color.Maroon, Color.DarkRed, Color.Red, Color.OrangeRed, Color.DarkOrange, Color.Orange, Color.Gold, Color.Yellow,
                Color.DarkGreen, Color.Green, Color.ForestGreen, Color.LimeGreen, Color.Lime, Color.YellowGreen, Color.PaleGreen, Color.LightYellow,
                Color.Navy, Color.DarkBlue, Color.Blue, Color.RoyalBlue, Color.DodgerBlue, Color.DeepSkyBlue, Color.LightSkyBlue, Color.LightCyan,
                Color.Indigo, Color.Purple, Color.DarkViolet, Color.Magenta, Color.Violet, Color.HotPink, Color.Pink, Color.Khaki
            };

        /// <summary>
        /// The colour the popup opened with. It frames the matching swatch and seeds the
        /// ColorDialog.
        /// </summary>
        private readonly Color m_Color;
        /// <summary>
        /// Set while the ColorDialog is open, so the popup's losing activation to it does not
        /// close the popup.
        /// </summary>
        private bool m_DialogOpen;

        #endregion

        #region Constructor

        /// <param name="location">Screen point of the popup's top-right corner.</param>
        /// <param name="color">The current colour, framed when it is in the palette.</param>
        public ColorChooser(Point location, Color color)
        {
            m_Color = color;

            SuspendLayout();
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // KeyPreview lets the form's OnKeyDown see Escape even when a swatch button has focus.
            KeyPreview = true;

            // Rounds the division up: (40 + 7) / 8 = 5 rows. A partly filled last row would still
            // get its own row.
            int rows = (m_Palette.Length + COLUMNS - 1) / COLUMNS;
            for (int i = 0; i < m_Palette.Length; i++)
            {
                Button swatch = new Button();
                swatch.FlatStyle = FlatStyle.Flat;
                swatch.BackColor = m_Palette[i];
                swatch.TabStop = false;
                // Comparing ARGB values lets a named colour match an equal unnamed one; for
                // example, Color.Red matches Color.FromArgb(255, 0, 0).
                bool current = m_Palette[i].ToArgb() == color.ToArgb();
                swatch.FlatAppearance.BorderSize = current ? 2 : 1;
                swatch.FlatAppearance.BorderColor = current ? SystemColors.ControlText : SystemColors.ControlDark;
                // Swatch i sits at column i % 8 and row i / 8. For i = 9 that is column 1, row 1,
                // at (22, 22) with a size of 16 x 16.
                swatch.Bounds = new Rectangle(MARGIN + (i % COLUMNS) * CELL, MARGIN + (i / COLUMNS) * CELL, CELL - 2, CELL - 2);
                swatch.Click += swatch_Click;
                Controls.Add(swatch);
            }

            Button cmdMore = new Button();
            cmdMore.Text = "More colors...";
            // The button sits 2 px below the grid: y = 4 + 5 * 18 + 2 = 96. It is 142 px wide and
            // 23 px high, so its bottom is at 119.
            cmdMore.Bounds = new Rectangle(MARGIN, MARGIN + rows * CELL + 2, COLUMNS * CELL - 2, 23);
            cmdMore.Click += cmdMore_Click;
            Controls.Add(cmdMore);

            // The client size is 142 + 8 = 150 by 119 + 4 = 123.
            ClientSize = new Size(COLUMNS * CELL - 2 + MARGIN * 2, cmdMore.Bottom + MARGIN);
            // The form has no border, so Width equals the client width here, and the popup's right
            // edge lines up with the given point.
            Location = new Point(location.X - Width, location.Y);
            ResumeLayout(false);
        }

        #endregion

        #region Events

        public event ColorChangedEventHandler GColorChoosen;

        #endregion

        #region Override

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Takes activation where the window system did not give it on Show, so that losing it
        /// can close the popup.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Activate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Without the flag, opening the modal ColorDialog would take activation away and close
            // the popup underneath it.
            if (!m_DialogOpen)
                Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The form has no border of its own, so a one-pixel frame is drawn around the client
            // area.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        #endregion

        #region Private methods

        private void swatch_Click(object sender, EventArgs e)
        {
            // A swatch's BackColor is its palette colour, so the sender alone identifies the pick.
            choose(((Button)sender).BackColor);
        }

        private void cmdMore_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                // The flag is set only for the duration of the modal call. It is cleared again
                // before the result is read.
                dialog.Color = m_Color;
                m_DialogOpen = true;
                DialogResult result = dialog.ShowDialog(this);
                m_DialogOpen = false;
                if (result == DialogResult.OK)
                    choose(dialog.Color);
            }
        }

        private void choose(Color color)
        {
            // Handlers run before Close, so they still see the popup open.
            if (GColorChoosen != null)
                GColorChoosen(this, new ColorChangedEventArgs(color));
            Close();
        }

        #endregion
    }
}
