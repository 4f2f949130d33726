/*
 * A user control that shows a color as a filled swatch inside a rounded outline, with a "..."
 * button on its right edge. Clicking the button opens a ColorChooser popup at the control's
 * bottom-right screen corner, seeded with the current color. When the popup reports a choice, the
 * control stores it, repaints and raises ColorChanged. Setting Color from code repaints but raises
 * no event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PNControls
{
    [DefaultEvent("ColorChanged")]
    public class PNColorPicker : UserControl
    {

        /// <summary>
        /// Shown until Color is set or a choice arrives from the popup.
        /// </summary>
        Color m_Color = SystemColors.Control;

        public PNColorPicker()
        {
            InitializeComponent();
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; Refresh(); }
        }

        [System.ComponentModel.Description("Occurs when color selection is changed")]
        public event ColorChangedEventHandler ColorChanged;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle r = this.ClientRectangle;
            // Shrinking by one keeps the outline's right and bottom edges inside the client area;
            // a 105x22 control outlines from 0,0 to 104,21.
            r.Width -= 1;
            r.Height -= 1;
            drawRoundRectangle(e.Graphics, SystemPens.ButtonShadow, 0, 0, r.Width, r.Height, 3);

            // Insets the swatch inside the outline: for 105x22 it becomes 2,2 with size 101x18.
            r.X += 2;
            r.Y += 2;
            r.Width -= 3;
            r.Height -= 3;
            if (Enabled)
            {
                using (SolidBrush b = new SolidBrush(m_Color))
                {
                    e.Graphics.FillRectangle(b, r);
                }
            }
            else
            {
                // A disabled picker hides its color behind the plain control background.
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the button one pixel from the right and top edges and two pixels shorter than
            // the control: at 105x22 with a 28-wide button, it sits at 76,1 with size 28x20.
            cmdChooser.Location = new Point(this.Width - cmdChooser.Width - 1, 1);
            cmdChooser.Size = new Size(cmdChooser.Width, this.Height - 2);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            cmdChooser.Location = new Point(this.Width - cmdChooser.Width - 1, 1);
            cmdChooser.Size = new Size(cmdChooser.Width, this.Height - 2);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            cmdChooser.Location = new Point(this.Width - cmdChooser.Width - 1, 1);
            cmdChooser.Size = new Size(cmdChooser.Width, this.Height - 2);
        }

        private void cmdChooser_Click(object sender, EventArgs e)
        {
            // Location is in parent coordinates, so it is converted through Parent; adding Width
            // and Height gives the bottom-right corner on screen.
            Point corner = Parent.PointToScreen(Location);
            corner.Y += Height;
            corner.X += Width;
            ColorChooser chooser = new ColorChooser(corner, m_Color);
            // A new chooser and handler are created on every click.
            chooser.GColorChoosen += new ColorChangedEventHandler(ColorChooser_GColorChoosen);
            chooser.Show(this);
        }

        void ColorChooser_GColorChoosen(object sender, ColorChangedEventArgs e)
        {
            // The field is set directly, the control repaints, and subscribers then get a new args
            // object carrying the chosen color.
            m_Color = e.Color;
            Refresh();
            if (ColorChanged != null)
                ColorChanged(this, new ColorChangedEventArgs(e.Color));
        }

        /// <summary>
        /// Traces the outline as four straight edges joined by quarter arcs, each drawn in a square
        /// twice the radius wide at its corner, then closes and strokes the figure.
        /// </summary>
        void drawRoundRectangle(Graphics _graph, Pen pen, float h, float v, float width, float height, float radius)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLine(h + radius, v, h + width - radius * 2, v);
                path.AddArc(h + width - radius * 2, v, radius * 2, radius * 2, 270, 90);
                path.AddLine(h + width, v + radius, h + width, v + height - radius * 2);
                path.AddArc(h + width - radius * 2, v + height - radius * 2, radius * 2, radius * 2, 0, 90);
                path.AddLine(h + width - radius * 2, v + height, h + radius, v + height);
                path.AddArc(h, v + height - radius * 2, radius * 2, radius * 2, 90, 90);
                path.AddLine(h, v + height - radius * 2, h, v + radius);
                path.AddArc(h, v, radius * 2, radius * 2, 180, 90);
                path.CloseFigure();
                _graph.DrawPath(pen, path);
            }
        }

        #region Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.cmdChooser = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdChooser
            // 
            this.cmdChooser.Anchor = AnchorStyles.None;
            this.cmdChooser.Location = new System.Drawing.Point(77, 1);
            this.cmdChooser.Name = "cmdChooser";
            this.cmdChooser.Size = new System.Drawing.Size(28, 20);
            this.cmdChooser.TabIndex = 0;
            this.cmdChooser.Text = "...";
            this.cmdChooser.UseVisualStyleBackColor = true;
            this.cmdChooser.Click += new System.EventHandler(this.cmdChooser_Click);
            // 
            // PNColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdChooser);
            this.Name = "PNColorPicker";
            this.Size = new System.Drawing.Size(105, 22);
            this.ResumeLayout(false);
        }


        #endregion

        Button cmdChooser;
    }
    /// <summary>
    /// Shared by ColorChanged here and the chooser's GColorChoosen event.
    /// </summary>
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
    public class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }
        public Color Color { get; set; }
    }
}
