using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PNControls
{
	/// <summary>
	/// A resource splitter control
	/// </summary>
	[
	DefaultProperty("Image")
	]
	public class PNSplitter : System.Windows.Forms.Control
	{
		#region Private variables
		/// <summary>
		/// Rebuilt on each paint to the current client size. The previous buffer is disposed before
		/// it is replaced.
		/// </summary>
		private Bitmap m_BackBuffer = null;
		private Image m_Image = null;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Public properties
		[
		DefaultValue(typeof(Image), "(none)"),
		Description("The image that will be displayed on the control"),
		Category("Appearance")
		]
		public System.Drawing.Image Image
		{
			get { return m_Image; }
			set { m_Image = value; this.Refresh(); }
		}
		#endregion

		#region Constructor and other methods
		public PNSplitter()
		{
			InitializeComponent();

			// Set for double buffering
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		public PNSplitter(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();

			// Set for double buffering
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// A client size of zero in either direction leaves nothing to draw, and would make the
			// Bitmap constructor throw.
			if (ClientSize.Width == 0 || ClientSize.Height == 0) return;
			if (m_BackBuffer != null) m_BackBuffer.Dispose();
			// A new buffer is made each time, so a resize needs no extra handling.
			m_BackBuffer = new Bitmap(ClientSize.Width, this.ClientRectangle.Height);
			using (Graphics g = Graphics.FromImage(m_BackBuffer))
			{
				drawSplitter(g);
			}
			pe.Graphics.DrawImageUnscaled(m_BackBuffer, 0, 0);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Don't allow background to paint
		}

		/// <summary>
		/// The caption is part of the drawing, so any text change repaints the control.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			Refresh();
		}
		#endregion

		#region Splitter drawing
		private void drawSplitter(System.Drawing.Graphics g)
		{
			// Get backBuffer
			g.Clear(this.BackColor);
			StringFormat sf;

			// Set up string format for drawing
			sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;

			// Draw the text
			Size size = g.MeasureString(this.Text, this.Font).ToSize();
			// The divider begins where the text ends. An image adds its width plus a 2 pixel gap,
			// and 2 more pixels go before the line. With a 16 pixel image and 50 pixels of text,
			// the line starts at x=70.
			int textLineX = size.Width;
			int imagePixels = 0;
			
			if (m_Image != null)
			{
				imagePixels = m_Image.Width + 2;
				textLineX += imagePixels;
				// The image is centred vertically, and the text is drawn to its right.
				g.DrawImage(m_Image, 0, (Height - m_Image.Height)/2, m_Image.Width, m_Image.Height);
			}
			
			g.DrawString(this.Text, this.Font, System.Drawing.SystemBrushes.WindowText, new RectangleF(imagePixels, 0, this.Width, this.Height), sf);

			// Draw the line
			textLineX += 2;
			// A dark line above a light one, one pixel apart, gives an etched look across the rest
			// of the width.
			g.DrawLine(System.Drawing.SystemPens.ControlDark, textLineX, Height / 2, 
				this.Width, this.Height / 2);
			g.DrawLine(System.Drawing.SystemPens.ControlLightLight, textLineX, this.Height / 2 + 1, 
				this.Width, this.Height / 2 + 1);
			sf.Dispose();
		}
		#endregion

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			if (m_BackBuffer != null) m_BackBuffer.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
		#endregion
	}
}
