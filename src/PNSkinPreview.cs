/*
 * Paints a preview of either a skinned look or a skinless look, fitted to the control's client
 * area. In skinned mode, a bitmap is drawn with its mask color made transparent, and its text is
 * placed in an edit rectangle scaled from bitmap to control pixels. In skinless mode, a gradient
 * caption bar is drawn above word-wrapped sample text. Either SetProperties overload drops the
 * previous state, stores a fresh settings object, sets the draw case and repaints, while Clear
 * returns to the empty state. When the control is disabled, the skin image is drawn in grayscale
 * and all text uses the system gray text color.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace PNControls
{
	public class PNSkinPreview : System.Windows.Forms.Control
	{
		#region Private variables
		/// <summary>
		/// Holds settings only while m_Case is Skin, and owns its own bitmap copy, which
		/// clearObjects or Dispose releases.
		/// </summary>
		private _Skin m_Skin = null;
		private _Skinless m_Skinless = null;
		/// <summary>
		/// Chooses the branch drawPreview takes; it is set only after the matching settings object
		/// is filled, so Skin implies m_Skin is set and Skinless implies m_Skinless is set.
		/// </summary>
		private DrawCase m_Case = DrawCase.None;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Private stuff

		private class _Skin : IDisposable
		{
			public Bitmap SkinBitmap;
			public string SkinText;
			public PNStaticFonts.LOGFONT SkinFont;
			public Color SkinMaskColor;
			public Color SkinTextColor;
			public Rectangle SkinEditRect;

			public void Dispose()
			{
				if (SkinBitmap != null) SkinBitmap.Dispose();
			}
		}

		private class _Skinless
		{
			public Color ColorBack;
			public Color ColorText;
			public Color ColorCaption;
			public string TextSample;
			public string TextCaption;
			public PNStaticFonts.LOGFONT FontText;
			public PNStaticFonts.LOGFONT FontCaption;
		}

		private enum DrawCase
		{
			None,
			Skin,
			Skinless
		}
		#endregion

		#region Constructor and other stuff
		public PNSkinPreview()
		{
			InitializeComponent();

			// Set for double buffering
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			drawPreview(pe.Graphics);
		}

		/// <summary>
		/// drawPreview clears the whole surface itself, so the default background pass is skipped.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Don't allow background to paint
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			// The enabled state changes the colors and the grayscale image, so the preview is
			// repainted at once.
			this.Refresh();
		}
		#endregion

		#region Public methods
		private void drawPreview(Graphics g)
		{
			g.Clear(BackColor);
			if (m_Case == DrawCase.None) 
			{
				// Draw no properties gutter...
				if (this.DesignMode) ControlPaint.DrawFocusRectangle(g, new Rectangle(0, 0, this.Width, this.Height));
				return;
			}
			else if (m_Case == DrawCase.Skin) 
			{
				// The stored bitmap is copied before MakeTransparent, so SkinBitmap keeps its mask
				// color and can be redrawn on every paint.
				using (Bitmap clone = new Bitmap(m_Skin.SkinBitmap.Width, m_Skin.SkinBitmap.Height))
				{
					using (Graphics gr = Graphics.FromImage(clone))
					{
						gr.DrawImage(m_Skin.SkinBitmap, new Rectangle(0, 0, m_Skin.SkinBitmap.Width, m_Skin.SkinBitmap.Height), 0, 0, m_Skin.SkinBitmap.Width, m_Skin.SkinBitmap.Height, GraphicsUnit.Pixel);
					}
					
					// Make background transparent
					clone.MakeTransparent(m_Skin.SkinMaskColor);

					// Make it black and white... The grey copy is released once drawn.
					using (Bitmap gray = Enabled ? null : PNStaticDrawing.StaticDrawing.MakeGrayscale(clone))
						g.DrawImage(gray ?? clone, new Rectangle(0, 0, Width, Height), 0, 0, clone.Width, clone.Height, GraphicsUnit.Pixel);

					// Draw the text
					if (m_Skin.SkinText != "")
					{
						// The ratios map the edit rectangle from bitmap pixels to control pixels;
						// a 100-pixel-wide bitmap in a 200-pixel control gives 2.0, so an edit X
						// of 10 and width of 50 become 20 and 100.
						float widthRatio = (float)Width/clone.Width;
						float heightRatio = (float)Height/clone.Height;
						RectangleF realRect = new RectangleF(m_Skin.SkinEditRect.X*widthRatio, m_Skin.SkinEditRect.Y*heightRatio, m_Skin.SkinEditRect.Width*widthRatio, m_Skin.SkinEditRect.Height*heightRatio);
						Rectangle intRect = Rectangle.Round(realRect);

						PNStaticFonts.Fonts.DrawTextGDI(g, Enabled ? m_Skin.SkinTextColor : SystemColors.GrayText, intRect, m_Skin.SkinFont, m_Skin.SkinText, PNStaticFonts.DTStyles.DT_VCENTER | PNStaticFonts.DTStyles.DT_CENTER | PNStaticFonts.DTStyles.DT_WORDBREAK); 
					}
				}
			}
			else
			{	// Skinless
				g.Clear(m_Skinless.ColorBack);
				Rectangle recCaption = this.ClientRectangle;
				Rectangle recText = this.ClientRectangle;
				Size sizeCaption = PNStaticFonts.Fonts.MeasureString(g, m_Skinless.FontCaption, m_Skinless.TextCaption);
				// Caption text that fits within the small caption button height minus 4 gets the
				// button height; taller text gets its own height plus 4. For example, text 20 high
				// with an 18-pixel button gives 24.
				if (sizeCaption.Height <= SystemInformation.SmallCaptionButtonSize.Height - 4)
				{
					recCaption.Height = recCaption.Top + SystemInformation.SmallCaptionButtonSize.Height;
				}
				else
				{
					recCaption.Height = sizeCaption.Height + 4;
				}
				// The text area starts directly below the caption and is inset 2 pixels on each
				// side.
				recText.Y += recCaption.Height;
				recText.Inflate(-2, -2);

				// Draw background
				Color[] grad = PNStaticDrawing.StaticDrawing.SetGradientColors(m_Skinless.ColorBack);
				// Only the caption is filled with the gradient; the rest keeps the plain ColorBack
				// from the earlier Clear.
				using (LinearGradientBrush brush = new LinearGradientBrush(recCaption, grad[0], grad[1], LinearGradientMode.Vertical))
					g.FillRectangle(brush, recCaption);

				if (Enabled)
				{
					PNStaticFonts.Fonts.DrawTextGDI(g, m_Skinless.ColorCaption, recCaption, m_Skinless.FontCaption, m_Skinless.TextCaption, PNStaticFonts.DTStyles.DT_VCENTER | PNStaticFonts.DTStyles.DT_CENTER | PNStaticFonts.DTStyles.DT_SINGLELINE);
					// The sample text wraps and is top-aligned, unlike the single-line, vertically
					// centered caption.
					PNStaticFonts.Fonts.DrawTextGDI(g, m_Skinless.ColorText, recText, m_Skinless.FontText, m_Skinless.TextSample, PNStaticFonts.DTStyles.DT_CENTER | PNStaticFonts.DTStyles.DT_WORDBREAK);
				}
				else
				{
					PNStaticFonts.Fonts.DrawTextGDI(g, SystemColors.GrayText, recCaption, m_Skinless.FontCaption, m_Skinless.TextCaption, PNStaticFonts.DTStyles.DT_VCENTER | PNStaticFonts.DTStyles.DT_CENTER | PNStaticFonts.DTStyles.DT_SINGLELINE);
					PNStaticFonts.Fonts.DrawTextGDI(g, SystemColors.GrayText, recText, m_Skinless.FontText, m_Skinless.TextSample, PNStaticFonts.DTStyles.DT_CENTER | PNStaticFonts.DTStyles.DT_WORDBREAK);
				}
			}
		}

		/// <summary>
		/// Leaves m_Case unchanged, so each caller sets it afterwards.
		/// </summary>
		private void clearObjects()
		{
			if (m_Skin != null) 
			{
				m_Skin.Dispose();
				m_Skin = null;
			}
			m_Skinless = null;
		}

		public void Clear()
		{
			clearObjects();
			m_Case = DrawCase.None;
			this.Refresh();
		}

		public void SetProperties(Bitmap bitmap, string text, PNStaticFonts.LOGFONT font, Color maskColor, Color colorText, Rectangle editRect)
		{
			clearObjects();
			m_Skin = new _Skin();
			// Copies the caller's bitmap, so the caller keeps ownership of the original and may
			// dispose it.
			m_Skin.SkinBitmap = new Bitmap(bitmap);
			m_Skin.SkinFont = font;
			m_Skin.SkinText = text;
			m_Skin.SkinMaskColor = maskColor;
			m_Skin.SkinTextColor = colorText;
			m_Skin.SkinEditRect = editRect;
			m_Case = DrawCase.Skin;
			this.Refresh();
		}

		public void SetProperties(Color backColor, Color colorText, Color colorCaption, string textSample, string textCaption, PNStaticFonts.LOGFONT fontText, PNStaticFonts.LOGFONT fontCaption)
		{
			clearObjects();
			m_Skinless = new _Skinless();
			m_Skinless.FontCaption = fontCaption;
			m_Skinless.FontText = fontText;
			m_Skinless.ColorBack = backColor;
			m_Skinless.TextSample = textSample;
			m_Skinless.TextCaption = textCaption;
			m_Skinless.ColorText = colorText;
			m_Skinless.ColorCaption = colorCaption;
			m_Case = DrawCase.Skinless;
			this.Refresh();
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
			// The skin bitmap is released whether or not disposing is true.
			if (m_Skin != null) m_Skin.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
