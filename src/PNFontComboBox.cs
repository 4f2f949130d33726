/*
 * Owner-drawn, read-only drop-down list of font descriptions that paints both its closed box and
 * its list rows itself. LoadFonts fills Items with LOGFONT values from Fonts.GetFontsList, and
 * both OnDrawItem (list rows) and drawEditPart (closed box) cast items back to LOGFONT and render
 * the name through Fonts.DrawFontNameGDI. Mouse, focus, enable and drop-down handlers set the
 * shared _State and _Activated fields and call Invalidate; OnPaint then hands off to drawState,
 * which picks one of twelve draw methods by _State and by the _Version that checkVersion detects.
 * Each draw method paints a frame and button, then calls drawEditPart for the selected name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using PNStaticFonts;
using PNStaticDrawing;

namespace PNControls
{
    /// <summary>
    /// Combo box that lists the system fonts, drawing each name in its own font.
    /// </summary>
    public class PNFontComboBox : System.Windows.Forms.ComboBox
    {
        #region Constants

        /// <summary>
        /// Part and state numbers passed to VisualStyleElement.CreateElement for both the EDIT and
        /// COMBOBOX classes; CP_READONLY with CBRO_NORMAL is also the probe checkVersion uses to
        /// choose between the two themed layouts.
        /// </summary>
        private const int CBRO_DISABLED = 4;
        private const int CBRO_HOT = 2;
        private const int CBRO_NORMAL = 1;
        private const int CBRO_PRESSED = 3;
        private const int CBXSR_DISABLED = 4;
        private const int CBXSR_NORMAL = 1;
        private const int CP_DROPDOWNBUTTONRIGHT = 6;
        private const int CP_READONLY = 5;

        #endregion

        #region Methods and constructor

        /// <summary>
        /// InitializeComponent sets OwnerDrawFixed, DropDownList and Sorted before checkVersion
        /// picks the drawing path; UserPaint sends the closed box through OnPaint, while list rows
        /// still arrive in OnDrawItem because of the owner-draw mode.
        /// </summary>
        public PNFontComboBox()
        {
            InitializeComponent();
            checkVersion();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Draws one row of the opened list. Index -1 and the edit portion (ComboBoxEdit) get only
        /// the default background, since the closed box is painted by drawEditPart. Selected rows
        /// get a vertical HighlightedBlend gradient and a dotted frame; other rows get BackColor,
        /// with grey text when the state is Disabled.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index > -1 && ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit))
            {
                // The brush is built on a one-pixel-wide strip of the row's height, so the
                // vertical blend runs exactly from the row's top to its bottom when it fills
                // e.Bounds.
                Rectangle lr = new Rectangle(e.Bounds.Left, e.Bounds.Top, 1, e.Bounds.Height);
                // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the
                // frame inside the row: a row 0,0,150,18 gives a frame 149 by 17 that touches
                // pixels 0..149 and 0..17.
                Rectangle cr = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
                // Items must hold LOGFONT values as LoadFonts adds them; any other object makes
                // this cast throw.
                LOGFONT lf = (LOGFONT)(this.Items[e.Index]);
                Color color = Color.Empty;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // The endpoint colours given here are overridden by InterpolationColors, which
                    // sets the multi-stop blend used for the fill.
                    using (LinearGradientBrush b = new LinearGradientBrush(lr, Color.Empty, Color.Empty, LinearGradientMode.Vertical))
                    {
                        if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
                        {
                            b.InterpolationColors = StaticDrawing.Instance.HighlightedBlend;
                            e.Graphics.FillRectangle(b, e.Bounds);
                            using (Pen p = new Pen(StaticDrawing.Instance.ColorFocusHighlighted) { DashStyle = DashStyle.Dot })
                                e.Graphics.DrawRectangle(p, cr);
                            // Text colour for a highlighted row; the unselected branch below
                            // chooses grey or ForeColor instead.
                            color = StaticDrawing.Instance.SelectedForeColor;
                        }
                    }
                }
                else
                {
                    if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
                        color = StaticDrawing.Instance.GrayedForeColor;
                    else
                        color = ForeColor;

                    if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
                    {
                        using (SolidBrush bru = new SolidBrush(BackColor))
                            e.Graphics.FillRectangle(bru, e.Bounds);
                    }
                }

                // Text is drawn last so it lies on top of the background filled above, in the
                // colour chosen by the branch taken.
                Fonts.DrawFontNameGDI(e.Graphics, lf, e.Bounds, color);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // All closed-box painting goes through drawState; the base ComboBox paint is not
            // called.
            drawState(pe);
        }

        #region Events

        protected override void OnMouseEnter(EventArgs e)
        {
            // A hover shows the Hot look only when no button is held; entering with a button down
            // keeps the current state.
            if (Control.MouseButtons == MouseButtons.None)
            {
                _State = ComboState.Hot;
                Invalidate();
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button sets Pressed; marking _Activated as Mouse lets OnGotFocus and
            // the focus checks in the draw methods tell a click from keyboard focus.
            if (e.Button == MouseButtons.Left)
            {
                _Activated = ActivatedBy.Mouse;
                _State = ComboState.Pressed;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release returns to Hot, as the pointer is still over the control.
            _State = ComboState.Hot;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _State = ComboState.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Keeps _State in step with Enabled so drawState picks a Disabled drawing; enabling
            // again resets to Normal rather than Hot.
            _State = Enabled ? ComboState.Normal : ComboState.Disabled;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Clearing both fields means the next paint shows no focus highlight, since Focused is
            // now false.
            _Activated = ActivatedBy.None;
            _State = ComboState.Normal;
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Without a pending left press the box repaints as Normal with _Activated cleared, so
            // Focused plus a non-Mouse activation makes drawEditPart show the highlight. After a
            // left press, Mouse is changed to Keyboard here, so later paints while focused also
            // pass the focus check.
            if (_Activated != ActivatedBy.Mouse)
            {
                _State = ComboState.Normal;
                Invalidate();
                _Activated = ActivatedBy.None;
            }
            else
                _Activated = ActivatedBy.Keyboard;
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // Closing the list ends the press: the state returns to Normal and the activation is
            // cleared, so a focused box shows the highlight again.
            _Activated = ActivatedBy.None;
            _State = ComboState.Normal;
            Invalidate();
            base.OnDropDownClosed(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The closed box draws the selected name itself, so a new selection needs a repaint.
            Invalidate();
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnStyleChanged(EventArgs e)
        {
            // Style and system colour changes can turn visual styles on or off, so the drawing
            // path is chosen again before repainting.
            base.OnStyleChanged(e);
            checkVersion();
            Invalidate();
        }


        protected override void OnSystemColorsChanged(EventArgs e)
        {
            base.OnSystemColorsChanged(e);
            checkVersion();
            Invalidate();
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Themed XP disabled look: EDIT background over the whole control, COMBOBOX button over
        /// rcButton, then the name, which drawEditPart colours GrayText because Enabled is false;
        /// focus is passed as false.
        /// </summary>
        private void drawDisabledXP(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("EDIT", 1, CBXSR_DISABLED);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", 1, CBRO_DISABLED);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);

        }

        /// <summary>
        /// Themed XP pressed look: after the theme backgrounds, the area left of the button is
        /// refilled with BackColor, and no focus highlight is drawn while pressed.
        /// </summary>
        private void drawPressedXP(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("EDIT", 1, CBRO_PRESSED);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", 1, CBRO_PRESSED);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            using (SolidBrush backBrush = new SolidBrush(BackColor))
            {
                // The fill starts one pixel in and stops before the button, then Inflate(-1,-1)
                // takes one more pixel per side so the themed border stays visible. Width 120 and
                // Height 21 give a 19-wide button, so 1,1,99,19 becomes 2,2,97,17.
                Rectangle rcFill = new Rectangle(rcBase.X + 1, rcBase.Y + 1, rcBase.Width - 2 - rcButton.Width, rcBase.Height - 2);
                rcFill.Inflate(-1, -1);
                g.FillRectangle(backBrush, rcFill);
            }

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);
        }

        /// <summary>
        /// Themed XP hover look: same BackColor refill as pressed, but the focus highlight is shown
        /// when focused and not mouse-activated.
        /// </summary>
        private void drawHotXP(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("EDIT", 1, CBRO_HOT);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", 1, CBRO_HOT);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            using (SolidBrush backBrush = new SolidBrush(BackColor))
            {
                Rectangle rcFill = new Rectangle(rcBase.X + 1, rcBase.Y + 1, rcBase.Width - 2 - rcButton.Width, rcBase.Height - 2);
                rcFill.Inflate(-1, -1);
                g.FillRectangle(backBrush, rcFill);
            }

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
        }

        /// <summary>
        /// Themed XP normal look; the button is drawn with the CBXSR_NORMAL state.
        /// </summary>
        private void drawNormalXP(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("EDIT", 1, CBRO_NORMAL);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", 1, CBXSR_NORMAL);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            using (SolidBrush backBrush = new SolidBrush(BackColor))
            {
                Rectangle rcFill = new Rectangle(rcBase.X + 1, rcBase.Y + 1, rcBase.Width - 2 - rcButton.Width, rcBase.Height - 2);
                rcFill.Inflate(-1, -1);
                g.FillRectangle(backBrush, rcFill);
            }

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
        }

        /// <summary>
        /// Paints the closed box content: an optional focus highlight, then the selected font name.
        /// Both rectangles run from a small left inset up to rcButton.X so nothing overlaps the
        /// button. With rcBase 0,0,120,21 and the button at X 100, the focus rectangle is 2,2,98,17
        /// and the text rectangle 3,3,97,15.
        /// </summary>
        private void drawEditPart(Graphics g, Rectangle rcBase, Rectangle rcButton, bool focus)
        {
            Rectangle rc;
            Color color;
            if (focus)
            {
                rc = new Rectangle(rcBase.X + 2, rcBase.Y + 2, rcButton.X - (rcBase.X + 2), rcBase.Height - 4);
                // The OS7 path keeps the themed read-only face and adds only the dotted frame;
                // other paths fill with the system highlight colour first.
                if (_Version != OSVersion.OS7)
                {
                    g.FillRectangle(SystemBrushes.Highlight, rc);
                }
                ControlPaint.DrawFocusRectangle(g, rc);
            }

            // With nothing selected only the background and any focus frame remain; color is set
            // and used only inside this branch.
            if (SelectedIndex > -1)
            {
                // GrayText when disabled; HighlightText when focused on a path that filled with
                // Highlight; otherwise ForeColor, including focused OS7 where no fill was drawn.
                if (Enabled)
                    if (focus)
                        if (_Version == OSVersion.OS7)
                            color = ForeColor;
                        else
                            color = SystemColors.HighlightText;
                    else
                        color = ForeColor;
                else
                    color = SystemColors.GrayText;

                rc = new Rectangle(rcBase.X + 3, rcBase.Y + 3, rcButton.X - (rcBase.X + 3), rcBase.Height - 6);
                Fonts.DrawFontNameGDI(g, (LOGFONT)(this.Items[SelectedIndex]), rc, color);
            }
        }

        /// <summary>
        /// OS7 layout: the read-only COMBOBOX part covers the whole control and the
        /// drop-down-button part covers rcButton; unlike the XP path no BackColor refill follows,
        /// so the theme face shows behind the text.
        /// </summary>
        private void drawNormal7(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("COMBOBOX", CP_READONLY, CBRO_NORMAL);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", CP_DROPDOWNBUTTONRIGHT, CBXSR_NORMAL);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
        }

        private void drawHot7(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("COMBOBOX", CP_READONLY, CBRO_HOT);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", CP_DROPDOWNBUTTONRIGHT, CBXSR_NORMAL);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
        }

        /// <summary>
        /// Pressed changes only the body part's state; the button keeps its normal state and the
        /// focus highlight is suppressed.
        /// </summary>
        private void drawPressed7(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("COMBOBOX", CP_READONLY, CBRO_PRESSED);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", CP_DROPDOWNBUTTONRIGHT, CBXSR_NORMAL);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);
        }

        /// <summary>
        /// The disabled state is passed to both the body and the button part.
        /// </summary>
        private void drawDisabled7(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            VisualStyleElement element = VisualStyleElement.CreateElement("COMBOBOX", CP_READONLY, CBRO_DISABLED);
            VisualStyleRenderer renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcBase);

            element = VisualStyleElement.CreateElement("COMBOBOX", CP_DROPDOWNBUTTONRIGHT, CBRO_DISABLED);
            renderer = new VisualStyleRenderer(element);
            renderer.DrawBackground(g, rcButton);

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);
        }

        /// <summary>
        /// Classic look used when visual styles are unavailable: sunken 3D border, BackColor one
        /// pixel inside it, a ControlPaint combo button, then the name.
        /// </summary>
        private void drawNormalSimple(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            Rectangle rcFill = rcBase;
            rcFill.Inflate(-1, -1);
            ControlPaint.DrawBorder3D(g, rcBase, Border3DStyle.Sunken, Border3DSide.All);
            using (SolidBrush backBrush = new SolidBrush(BackColor))
                g.FillRectangle(backBrush, rcFill);
            ControlPaint.DrawComboButton(g, rcButton, ButtonState.Normal);

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
        }

        /// <summary>
        /// Draws the same as drawNormalSimple; the classic look has no separate hover appearance.
        /// </summary>
        private void drawHotSimple(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            Rectangle rcFill = rcBase;
            rcFill.Inflate(-1, -1);
            ControlPaint.DrawBorder3D(g, rcBase, Border3DStyle.Sunken, Border3DSide.All);
            using (SolidBrush backBrush = new SolidBrush(BackColor))
                g.FillRectangle(backBrush, rcFill);
            ControlPaint.DrawComboButton(g, rcButton, ButtonState.Normal);

            // Edit part
            drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));

        }

        /// <summary>
        /// Differs from drawNormalSimple only by the pushed button and the suppressed focus
        /// highlight.
        /// </summary>
        private void drawPressedSimple(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            Rectangle rcFill = rcBase;
            rcFill.Inflate(-1, -1);
            ControlPaint.DrawBorder3D(g, rcBase, Border3DStyle.Sunken, Border3DSide.All);
            using (SolidBrush backBrush = new SolidBrush(BackColor))
                g.FillRectangle(backBrush, rcFill);
            ControlPaint.DrawComboButton(g, rcButton, ButtonState.Pushed);

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);

        }

        /// <summary>
        /// Fills with the system Control colour instead of BackColor and draws an inactive button.
        /// </summary>
        private void drawDisabledSimple(Graphics g, Rectangle rcBase, Rectangle rcButton)
        {
            Rectangle rcFill = rcBase;
            rcFill.Inflate(-1, -1);
            ControlPaint.DrawBorder3D(g, rcBase, Border3DStyle.Sunken, Border3DSide.All);
            g.FillRectangle(SystemBrushes.Control, rcFill);
            ControlPaint.DrawComboButton(g, rcButton, ButtonState.Inactive);

            // Edit part
            drawEditPart(g, rcBase, rcButton, false);
        }

        /// <summary>
        /// Renders the closed box into an off-screen bitmap the size of the control and copies it
        /// to the screen in one DrawImage, choosing the draw method by _Version and then _State.
        /// </summary>
        private void drawState(PaintEventArgs e)
        {
            // Define the base area, this area won't be used to take any reference of dimensions
            Rectangle rcBase = new Rectangle(0, 0, Width, Height);
            // The button is a square of side Height-2 against the right edge: Width 120 and Height
            // 21 give 100,1,19,19.
            Rectangle rcButton = new Rectangle(Width - Height + 1, 1, Height - 2, Height - 2);

            // Define the bitmap to draw; a zero width or height leaves nothing to draw, and would
            // make the Bitmap constructor throw
            if (Width == 0 || Height == 0) return;
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Themed drawing: OS7 when the current theme defines the read-only combo part,
                    // XP otherwise.
                    if (_Version != OSVersion.OSNone)
                    {
                        switch (_State)
                        {
                            case ComboState.Normal:
                                if (_Version == OSVersion.OS7)
                                    drawNormal7(g, rcBase, rcButton);
                                else
                                    drawNormalXP(g, rcBase, rcButton);
                                break;

                            case ComboState.Hot:
                                if (_Version == OSVersion.OS7)
                                    drawHot7(g, rcBase, rcButton);
                                else
                                    drawHotXP(g, rcBase, rcButton);
                                break;

                            case ComboState.Pressed:
                                if (_Version == OSVersion.OS7)
                                    drawPressed7(g, rcBase, rcButton);
                                else
                                    drawPressedXP(g, rcBase, rcButton);
                                break;

                            case ComboState.Disabled:
                                if (_Version == OSVersion.OS7)
                                    drawDisabled7(g, rcBase, rcButton);
                                else
                                    drawDisabledXP(g, rcBase, rcButton);
                                break;

                        }
                    }
                    else
                    {
                        // The classic button loses one pixel at top and bottom to sit inside the
                        // sunken border: 100,1,19,19 becomes 100,2,19,17.
                        rcButton.Inflate(0, -1);
                        switch (_State)
                        {
                            case ComboState.Normal:
                                drawNormalSimple(g, rcBase, rcButton);
                                break;

                            case ComboState.Hot:
                                drawHotSimple(g, rcBase, rcButton);
                                drawEditPart(g, rcBase, rcButton, this.Focused && !(_Activated == ActivatedBy.Mouse));
                                break;

                            case ComboState.Pressed:
                                drawPressedSimple(g, rcBase, rcButton);
                                break;

                            case ComboState.Disabled:
                                drawDisabledSimple(g, rcBase, rcButton);
                                break;
                        }

                    }
                }
                // Drawn at the origin, matching rcBase, which always starts at 0,0.
                e.Graphics.DrawImage(bmp, 0, 0);
            }
        }

        #endregion

        /// <summary>
        /// Loads the fonts of the system.
        /// </summary>
        public void LoadFonts()
        {
            // Fonts.GetFontsList fills this list and each entry is added to Items unchanged. Items
            // is not cleared first, so a second call appends the fonts again; because Sorted is
            // set, the ComboBox keeps the items sorted rather than in insertion order.
            List<LOGFONT> vFonts = new List<LOGFONT>();

            // Retrieve the fonts into the list
            Fonts.GetFontsList(vFonts);

            // Add the value into the combo box
            foreach (LOGFONT font in vFonts)
            {
                this.Items.Add(font);
            }

        }

        #region Help functions

        /// <summary>
        /// Sets _Version from the current theme state: OSNone when visual styles are unavailable,
        /// OS7 when the read-only COMBOBOX part is defined, OSXP when styles work but that part is
        /// not. Called from the constructor and after style or system colour changes; drawState
        /// reads the result on each paint.
        /// </summary>
        private void checkVersion()
        {
            // Check operating system.
            // Check XP.
            if (VisualStyleRenderer.IsSupported)
            {
                // Check XP themes
                VisualStyleElement element = VisualStyleElement.CreateElement("COMBOBOX", CP_READONLY, CBRO_NORMAL);

                if (VisualStyleRenderer.IsElementDefined(element))
                    _Version = OSVersion.OS7;
                else
                    _Version = OSVersion.OSXP;
            }
            else
                _Version = OSVersion.OSNone;
        }

        #endregion

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when one exists, then runs the base ComboBox
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PNFontComboBox
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Sorted = true;
            this.ResumeLayout(false);

        }
        #endregion



        #endregion

        #region Definitions

        /// <summary>
        /// OSNone selects the ControlPaint drawing; OSXP and OS7 select the two themed layouts.
        /// </summary>
        private enum OSVersion { OSNone, OSXP, OS7 };
        /// <summary>
        /// Which of the four looks drawState paints; it starts as Normal and is changed only by the
        /// event handlers.
        /// </summary>
        private enum ComboState { Normal, Hot, Pressed, Disabled };
        private ComboState _State;
        /// <summary>
        /// Mouse marks a left press not yet followed by OnGotFocus, OnLostFocus or
        /// OnDropDownClosed; while it is Mouse the focus highlight is suppressed.
        /// </summary>
        private enum ActivatedBy { None, Keyboard, Mouse };
        private ActivatedBy _Activated;

        /// <summary>
        /// Written by checkVersion and read by drawState and drawEditPart.
        /// </summary>
        private OSVersion _Version;

        #endregion

    }
}
