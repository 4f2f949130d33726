/*
 * Keeps a strip of up to nine small mark buttons and packs the visible ones left to right into a
 * control shaped like them. OnLoad gathers the child PNToolStripButton controls into a list, and
 * until it has run every lookup by button type finds nothing and the setters do nothing.
 * SetSkinnableImage cuts a horizontal skin strip into equal slices, one per button. setNewRegion
 * then lays out the visible buttons and cuts the control's region from their combined images.
 * Clicks on any button are passed on through PNButtonClick as the button's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PNStaticDrawing;

namespace PNControls
{
    /// <summary>
    /// Signature of PNButtonClick; the sender is the container, not the clicked button.
    /// </summary>
    public delegate void PNButtonClickEventHandler(object sender, PNButtonClickEventArgs e);

    /// <summary>
    /// Carries only the type of the clicked mark, so handlers tell the buttons apart by type.
    /// </summary>
    public class PNButtonClickEventArgs : EventArgs
    {
        private readonly PNToolStripButtonType m_ButtonType;

        public PNButtonClickEventArgs(PNToolStripButtonType buttonType)
        {
            m_ButtonType = buttonType;
        }

        public PNToolStripButtonType ButtonType
        {
            get { return m_ButtonType; }
        }
    }

    public partial class PNMarksContainer : UserControl
    {
        #region Fields

        /// <summary>
        /// Filled in OnLoad in Controls order; every lookup takes the first button whose ButtonType
        /// matches.
        /// </summary>
        private readonly List<PNToolStripButton> m_Buttons = new List<PNToolStripButton>();

        /// <summary>
        /// Color treated as see-through: it clears the background and is cut out of the control's
        /// region. SetSkinnableImage replaces it.
        /// </summary>
        private Color m_TransparentColor = Color.Fuchsia;

        #endregion

        #region Constructors

        public PNMarksContainer()
        {
            InitializeComponent();

            // Full owner painting with double buffering; together with the empty OnPaintBackground
            // this keeps the background from being painted twice.
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);

            // The strip never takes focus.
            SetStyle(ControlStyles.Selectable, false);
        }

        public PNMarksContainer(IContainer container)
        {
            // Registering with the container lets it dispose this control along with its other
            // components.
            container.Add(this);

            InitializeComponent();

            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);

            SetStyle(ControlStyles.Selectable, false);
        }

        #endregion

        #region Events

        public event PNButtonClickEventHandler PNButtonClick;

        #endregion

        #region Override

        protected override void OnPaint(PaintEventArgs e)
        {
            // Fills with the transparent color, which setNewRegion cuts out of the region, so only
            // the child buttons show.
            e.Graphics.Clear(m_TransparentColor);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do nothing
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (Control control in Controls)
            {
                var pnButton = control as PNToolStripButton;
                if (pnButton != null)
                    m_Buttons.Add(pnButton);
            }

            // Every designer button starts hidden, so the strip has no width until setNewRegion
            // sizes it.
            Width = 0;

            base.OnLoad(e);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared Click handler for all nine buttons; raises the event only when it has subscribers
        /// and the sender is a PNToolStripButton.
        /// </summary>
        private void footerButton_Click(object sender, EventArgs e)
        {
            if (PNButtonClick != null)
            {
                var button = sender as PNToolStripButton;
                if (button != null)
                    PNButtonClick(this, new PNButtonClickEventArgs(button.ButtonType));
            }
        }

        #endregion

        #region Public methods

        public void SetTooltip(string tooltip, PNToolStripButtonType buttonType)
        {
            PNToolStripButton button = m_Buttons.FirstOrDefault(b => b.ButtonType == buttonType);
            if (button != null)
                ttpFooter.SetToolTip(button, tooltip);
        }

        public void SetButtonVisibility(PNToolStripButtonType buttonType, bool visibility)
        {
            PNToolStripButton button = m_Buttons.FirstOrDefault(b => b.ButtonType == buttonType);

            // Layout is redone only on an actual change, so repeated calls with the same value do
            // no work.
            if (button != null && button.Visible != visibility)
            {
                button.Visible = visibility;
                setNewRegion();
            }
        }

        public bool GetButtonVisibility(PNToolStripButtonType buttonType)
        {
            PNToolStripButton button = m_Buttons.FirstOrDefault(b => b.ButtonType == buttonType);

            // An unknown type, or a call before OnLoad, reads as hidden.
            return button != null && button.Visible;
        }

        public Point GetButtonLocation(PNToolStripButtonType buttonType)
        {
            PNToolStripButton button = m_Buttons.FirstOrDefault(b => b.ButtonType == buttonType);

            // Converts the button's position inside this control to screen coordinates; a hidden
            // button still reports its last place. Point.Empty means no button matched.
            if (button != null)
                return PointToScreen(button.Location);

            return Point.Empty;
        }

        public Size GetButtonSize(PNToolStripButtonType buttonType)
        {
            PNToolStripButton button = m_Buttons.FirstOrDefault(b => b.ButtonType == buttonType);

            if (button != null)
                return button.Size;

            return Size.Empty;
        }

        public void HideAllButtons()
        {
            foreach (PNToolStripButton button in m_Buttons)
                button.Visible = false;

            // With no visible button left, setNewRegion sets Width to zero.
            setNewRegion();
        }

        public void SetSkinnableImage(Bitmap image, Color transparentColor, int buttonsCount, bool vertical = false)
        {
            m_TransparentColor = transparentColor;
            // The strip takes the skin's height. Each slice is image.Width / buttonsCount wide:
            // 108 pixels over 9 buttons gives 12-pixel slices, and cmdMail takes the slice at x =
            // 84.
            Height = image.Height;

            using (var newImage = new Bitmap(image.Width / buttonsCount, image.Height))
            {
                using (Graphics graphics = Graphics.FromImage(newImage))
                {
                    // Slice order is fixed: Schedule, Changed, Protected, Priority, Complete,
                    // Password, Pin, Mail, Encrypted. With vertical set no slice is drawn, but the
                    // layout below still runs.
                    if (!vertical)
                    {
                        drawSkinnableButton(cmdSchedule, image, newImage, graphics, transparentColor, 0);
                        drawSkinnableButton(cmdChanged, image, newImage, graphics, transparentColor, newImage.Width);
                        drawSkinnableButton(cmdProtected, image, newImage, graphics, transparentColor, newImage.Width*2);
                        drawSkinnableButton(cmdPriority, image, newImage, graphics, transparentColor, newImage.Width*3);
                        drawSkinnableButton(cmdComplete, image, newImage, graphics, transparentColor, newImage.Width*4);
                        drawSkinnableButton(cmdPassword, image, newImage, graphics, transparentColor, newImage.Width*5);
                        drawSkinnableButton(cmdPin, image, newImage, graphics, transparentColor, newImage.Width*6);
                        drawSkinnableButton(cmdMail, image, newImage, graphics, transparentColor, newImage.Width*7);
                        drawSkinnableButton(cmdEncrypted, image, newImage, graphics, transparentColor,
                                            newImage.Width*8);
                    }
                }
            }
            setNewRegion();
            this.Refresh();
        }

        private void drawSkinnableButton(PNToolStripButton btn, Bitmap srcBitmap, Bitmap destBitmap, Graphics g,
                                         Color transparentColor, int xOffset)
        {
            // Copies the slice at xOffset into the shared scratch bitmap, over the previous slice.
            g.DrawImage(srcBitmap,
                        new Rectangle(0, 0, destBitmap.Width, destBitmap.Height),
                        xOffset, 0, destBitmap.Width, destBitmap.Height, GraphicsUnit.Pixel);

            btn.ButtonMode = PNToolStripButtonMode.Skinnable;
            // Cloned because the scratch bitmap is reused for the next slice and disposed
            // afterwards.
            btn.Image = (Bitmap) destBitmap.Clone();
            btn.Size = destBitmap.Size;
            // Each button's own shape leaves out its transparent pixels.
            btn.Region = StaticDrawing.RegionFromBitmap(destBitmap, transparentColor);
        }

        private void setNewRegion()
        {
            // Visible buttons in TabIndex order, which matches the slice order from Schedule (14)
            // to Encrypted (22).
            var visibleButtons = m_Buttons.Where(b => b.Visible).OrderBy(b => b.TabIndex);
            if (visibleButtons.Any())
            {
                // Placement below uses Width*i, which lines up only because all slices share one
                // width. With Schedule, Pin and Mail visible at 12 pixels each, they get Left 0,
                // 12 and 24 and the strip is 36 pixels wide.
                int newWidth = visibleButtons.Sum(b => b.Width);

                using (var newImage = new Bitmap(newWidth, Height))
                {
                    using (Graphics graphics = Graphics.FromImage(newImage))
                    {
                        int i = 0;

                        foreach (PNToolStripButton pnButton in visibleButtons)
                        {
                            // Draws each visible button's Image, which SetSkinnableImage assigns,
                            // into the combined picture at the button's new slot.
                            graphics.DrawImage(pnButton.Image, pnButton.Width*i, 0);
                            pnButton.Left = pnButton.Width*i++;
                        }
                    }

                    // The strip becomes as wide as the visible buttons together and keeps its
                    // current Height.
                    Size = newImage.Size;
                    // Pixels in the transparent color are cut out, so the control's shape follows
                    // the visible marks only. The region it replaces is released.
                    Region oldRegion = Region;
                    Region = StaticDrawing.RegionFromBitmap(newImage, m_TransparentColor);
                    if (oldRegion != null) oldRegion.Dispose();
                }
            }
            else
                Width = 0;
        }

        #endregion
    }
}
