/*
 * An owner-drawn list box that paints every row itself, optionally with an image at the left, and
 * repaints the row under the mouse with a hover gradient. One hot-row index is shared by
 * OnMouseMove and OnMouseLeave, which repaint the old and new hot rows straight through OnDrawItem
 * with a temporary Graphics instead of waiting for a full repaint. OnDrawItem picks fill, dotted
 * focus rectangle and text brush from the selected, hot and enabled states, taking colours and
 * blends from PNStaticDrawing.StaticDrawing.Instance. Items may be PNLBItem objects carrying text
 * and an image, or any other object, which is shown by its ToString.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PNStaticDrawing;
using System.Drawing.Drawing2D;

namespace PNControls
{
	public class PNListBox : ListBox
	{
        /// <summary>
        /// Index of the row currently painted as hot, or -1 for none. Removing items can leave it
        /// past the end, which is why each use checks it against Items.Count.
        /// </summary>
        private int m_HotItem = -1;
        private ImageList m_ImageList;
        private IContainer components;

        public PNListBox()
        {
            InitializeComponent();

            // With IntegralHeight off, the control keeps whatever height it is given instead of
            // being shrunk to show only whole rows.
            if (this.IntegralHeight)
            {
                this.IntegralHeight = false;
            }
        }
        [Category("Behavior"),
        Description("The ImageList used by the control"),
        DefaultValue(typeof(ImageList), "(none)")]
        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }
        
       
        public int AddItem(PNLBItem item)
        {
            return this.Items.Add(item);
        }
        
        public int AddItem(string text, Image image)
        {
            return this.Items.Add(new PNLBItem(text, image));
        }
        
        /// <summary>
        /// The index goes unchecked to the image list's collection. When no ImageList is assigned,
        /// nothing is added and -1 is returned.
        /// </summary>
        public int AddItem(string text, int index)
        {
        	if (this.m_ImageList != null)
            {
                return this.Items.Add(new PNLBItem(text, this.m_ImageList.Images[index]));
            }
        	else
        	{
        		return -1;
        	}
        }
        /// <summary>
        /// The setter ignores the value it is given and always stores OwnerDrawFixed, so OnDrawItem
        /// always paints the rows and every row is ItemHeight tall.
        /// </summary>
        public override DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                base.DrawMode = DrawMode.OwnerDrawFixed;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover tracking runs only while no mouse button is held, so a drag leaves the current
            // hot row as it is.
            if (e.Button != MouseButtons.None)
                return;
            if (this.Items.Count == 0)
            {
                m_HotItem = -1;
                return;
            }
            // IndexFromPoint gives -1 when the cursor is below the last row, which clears the hot
            // row.
            int index = this.IndexFromPoint(this.PointToClient(Cursor.Position));
            using (Graphics g = this.CreateGraphics())
            {
                // Rows are repainted only when the hot row changes. Moving from row 2 to row 5
                // repaints row 2 with no state and then row 5 as HotLight. Selected rows are
                // skipped so that they keep their selected look.
                if (m_HotItem != index)
                {
                    // Rows removed since the last move can leave the old hot index past the end.
                    if (m_HotItem != -1 && m_HotItem < this.Items.Count && !this.SelectedIndices.Contains(m_HotItem))
                        this.OnDrawItem(new DrawItemEventArgs(g, this.Font, this.GetItemRectangle(m_HotItem), m_HotItem, DrawItemState.None));
                    m_HotItem = index;
                    if (m_HotItem != -1 && !this.SelectedIndices.Contains(index))
                        this.OnDrawItem(new DrawItemEventArgs(g, this.Font, this.GetItemRectangle(m_HotItem), m_HotItem, DrawItemState.HotLight));
                }

            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // On leaving, the last hot row is repainted plain unless it is selected. The index is
            // then cleared so the next move starts afresh.
            if (m_HotItem != -1 && m_HotItem < this.Items.Count && !this.SelectedIndices.Contains(m_HotItem))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    OnDrawItem(new DrawItemEventArgs(g, this.Font, this.GetItemRectangle(m_HotItem), m_HotItem, DrawItemState.None));
                }
            }
            m_HotItem = -1;
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
        	string text;
        	RectangleF rectF;
			Rectangle gradientRect;
            // The default background goes down first. The state-specific fills below paint over
            // it.
            e.DrawBackground();
            if (this.Items.Count > 0 && e.Index > -1)
            {
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Near;
                format.FormatFlags = StringFormatFlags.NoWrap;
                // The text area is inset by one pixel at top and bottom. An item's image then
                // moves it right by the image width plus 4, so a 16 pixel image starts the text at
                // Left + 20.
                rectF = new RectangleF(e.Bounds.Left, e.Bounds.Top + 1, e.Bounds.Width, e.Bounds.Height - 2);
                // A one-pixel-wide rectangle is enough, because a vertical gradient changes colour
                // only along y when it fills the whole row.
                gradientRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, 1, e.Bounds.Height);
                Rectangle focusRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
                
                Image image = null;
                
                PNLBItem item = this.Items[e.Index] as PNLBItem;
                if (item != null)
                {
                    text = item.Text;
                    image = item.Image;
                    if (image != null)
                    {
                        rectF.X += (image.Width + 4);
                        rectF.Width -= image.Width + 4;
                    }
                }
                else
                {
                    text = this.Items[e.Index].ToString();
                }
                // Selected rows use the selected blend, fore colour and focus colour when enabled,
                // and the grayed ones when disabled. In both cases a dotted focus rectangle is
                // drawn around the row.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    using (SolidBrush brush = this.Enabled ? new SolidBrush(PNStaticDrawing.StaticDrawing.Instance.SelectedForeColor) : new SolidBrush(PNStaticDrawing.StaticDrawing.Instance.GrayedForeColor))
                    {
                        if (this.Enabled)
                        {
                            using (LinearGradientBrush b = new LinearGradientBrush(gradientRect, SystemColors.Highlight, SystemColors.Highlight, LinearGradientMode.Vertical))
                            {
                                b.InterpolationColors = PNStaticDrawing.StaticDrawing.Instance.SelectedBlend;
                                e.Graphics.FillRectangle(b, e.Bounds);
                            }
                            using (Pen p = new Pen(PNStaticDrawing.StaticDrawing.Instance.ColorFocusSelected) { DashStyle = DashStyle.Dot })
                                e.Graphics.DrawRectangle(p, focusRect);
                        }
                        else
                        {
                            using (LinearGradientBrush b = new LinearGradientBrush(gradientRect, SystemColors.Highlight, SystemColors.Highlight, LinearGradientMode.Vertical))
                            {
                                b.InterpolationColors = PNStaticDrawing.StaticDrawing.Instance.GrayedBlend;
                                e.Graphics.FillRectangle(b, e.Bounds);
                            }
                            using (Pen p = new Pen(PNStaticDrawing.StaticDrawing.Instance.ColorFocusGrayed) { DashStyle = DashStyle.Dot })
                                e.Graphics.DrawRectangle(p, focusRect);
                        }
                        e.Graphics.DrawString(text, this.Font, brush, rectF, format);
                    }
                }
                else
                {
                    // The hot look needs both the HotLight state and an index other than
                    // SelectedIndex. Enabled rows without it get ControlText, and disabled rows
                    // always get the grayed fore colour.
                    using (SolidBrush brush = this.Enabled ? ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight && e.Index != this.SelectedIndex ? new SolidBrush(PNStaticDrawing.StaticDrawing.Instance.HighlightedForeColor) : new SolidBrush(SystemColors.ControlText)) : new SolidBrush(PNStaticDrawing.StaticDrawing.Instance.GrayedForeColor))
                    {
                        if (this.Enabled)
                        {
                            // The selected row still reaches this branch when it is drawn without
                            // the Selected state. It then gets neither the hover fill nor the
                            // Window fill, and keeps the default background.
                            if ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight && e.Index != this.SelectedIndex)
                            {
                                using(LinearGradientBrush b = new LinearGradientBrush(gradientRect, SystemColors.Window, SystemColors.Window, LinearGradientMode.Vertical))
                                {
                                    b.InterpolationColors = PNStaticDrawing.StaticDrawing.Instance.HighlightedBlend;
                                    e.Graphics.FillRectangle(b, e.Bounds);
                                }
                                using (Pen p = new Pen(PNStaticDrawing.StaticDrawing.Instance.ColorFocusHighlighted) { DashStyle = DashStyle.Dot })
                                    e.Graphics.DrawRectangle(p, focusRect);
                            }
                            else if (e.Index != this.SelectedIndex)
                                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                        }
                        e.Graphics.DrawString(text, this.Font, brush, rectF, format);
                    }
                }
                // Drawn last so it sits over the fill. It is centred in the row, so ItemHeight 20
                // with a 16 pixel image gives Top + 2. The faded copy for a disabled row is
                // released once drawn.
                if (image != null)
                    using (Image faded = this.Enabled ? null : PNStaticDrawing.StaticDrawing.ChangeOpacity(image, 0.45f))
                        e.Graphics.DrawImage(faded ?? image, 1, e.Bounds.Top + (this.ItemHeight - image.Height) / 2, image.Width, image.Height);
                // The StringFormat is created and released only inside this branch, so a row with
                // no item to draw allocates nothing.
                format.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ItemHeight of 20 set here is the row height that the image centring in OnDrawItem
        /// measures against.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PNListBox
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ItemHeight = 20;
            this.ResumeLayout(false);
        }
    }
}
