/*
 * Defines the nine note mark types, the two drawing modes and the control that paints one mark.
 * PNToolStripButton stores its type, order, transparent colour and mode for its owner, and draws
 * only its Image at (0, 0) at native size. In Normal mode the transparent colour is keyed out
 * while drawing. In Skinnable mode the image is drawn unchanged. Only setting Image repaints the
 * control; the other property setters take effect at its next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PNControls
{
    /// <summary>
    /// The note marks, in the order of the buttons' Order values.
    /// </summary>
    public enum PNToolStripButtonType
    {
        /// <summary>
        /// The tests expect the skin strip's slice i to go to the mark whose value is i. For
        /// example, Pin (6) shows the slice of green 20 * 6 = 120.
        /// </summary>
        Schedule,
        Change,
        Protection,
        Priority,
        Complete,
        Password,
        Pin,
        Mail,
        Encrypted
    }

    public enum PNToolStripButtonMode
    {
        Normal,
        Skinnable
    }

    /// <summary>
    /// One mark of a PNMarksContainer: paints its Image at the top left corner.
    /// </summary>
    public class PNToolStripButton : Control
    {
        #region Fields

        private PNToolStripButtonType m_ButtonType;
        private int m_Order;
        /// <summary>
        /// Fuchsia by default, the same key colour that the skin strips use for their background.
        /// </summary>
        private Color m_TransparentColor = Color.Fuchsia;
        private PNToolStripButtonMode m_ButtonMode = PNToolStripButtonMode.Normal;
        private Image m_Image;

        #endregion

        #region Constructor

        public PNToolStripButton(IContainer container)
        {
            // The IContainer takes ownership, so disposing the container disposes the button as
            // well. A null container throws here.
            container.Add(this);

            // User painting with double buffering draws the whole mark off-screen in OnPaint,
            // which avoids flicker.
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Properties

        public PNToolStripButtonType ButtonType
        {
            get { return m_ButtonType; }
            set { m_ButtonType = value; }
        }

        public int Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }

        public Color TransparentColor
        {
            get { return m_TransparentColor; }
            set { m_TransparentColor = value; }
        }

        public PNToolStripButtonMode ButtonMode
        {
            get { return m_ButtonMode; }
            set { m_ButtonMode = value; }
        }

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; Invalidate(); }
        }

        #endregion

        #region Override

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With no image, only the background from base.OnPaint shows.
            if (m_Image == null)
                return;
            if (m_ButtonMode == PNToolStripButtonMode.Skinnable)
            {
                // The Region already cuts the transparent pixels away.
                e.Graphics.DrawImage(m_Image, 0, 0, m_Image.Width, m_Image.Height);
            }
            else
            {
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    // Equal low and high keys make exactly that one colour transparent, and no
                    // neighbouring shades.
                    attributes.SetColorKey(m_TransparentColor, m_TransparentColor);
                    // The source and destination rectangles are the same size, so the image is not
                    // scaled. Any part beyond the control's bounds is clipped.
                    e.Graphics.DrawImage(m_Image, new Rectangle(0, 0, m_Image.Width, m_Image.Height),
                                         0, 0, m_Image.Width, m_Image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
        }

        #endregion
    }
}
