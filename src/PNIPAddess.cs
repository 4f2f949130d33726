using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace PNControls
{
    /// <summary>
    /// Delegate for the field fieldchanged event handler.
    /// </summary>
    /// <param name="sender">The object raising the event.</param>
    /// <param name="e">A FieldChangedEventArgs.</param>
    public delegate void FieldChangedEventHandler(object sender, FieldChangedEventArgs e);

    /// <summary>
    /// Custom IP Address control.
    /// </summary>
    [DefaultEvent("FieldChanged")]
    public partial class PNIPAddess : UserControl
    {
        /// <summary>
        /// Guards OnSizeChanged, which can run inside InitializeComponent before the field and dot
        /// lists are filled; without it, _dots[0] would be read from an empty list.
        /// </summary>
        private readonly bool _initialized;
        private readonly List<TextBox> _fields = new List<TextBox>();
        private readonly List<Label> _dots = new List<Label>();
        /// <summary>
        /// Fixed culture, so the formatted numbers and the Tag comparisons ("0" to "3") do not
        /// depend on the user's regional settings.
        /// </summary>
        private readonly CultureInfo _ci = new CultureInfo("en-US");

        #region events

        /// <summary>
        /// Used for any of the fields in this control changed.
        /// </summary>
        [
            Description("Occurs when any field of IP address is changed")
        ]
        public event FieldChangedEventHandler FieldChanged;

        #endregion events

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public PNIPAddess()
        {
            InitializeComponent();
            _fields.Add(fld0);
            _fields.Add(fld1);
            _fields.Add(fld2);
            _fields.Add(fld3);
            _dots.Add(dot0);
            _dots.Add(dot1);
            _dots.Add(dot2);
            // Set only after all four fields and three dots are listed, so layout never runs on a
            // partial list.
            _initialized = true;
        }
        #endregion constructor

        #region properties
        /// <summary>
        /// Gets whether or not all fields are blank.
        /// </summary>
        [Browsable(false)]
        public bool IsBlank
        {
            get
            {
                // A field holding only spaces counts as blank.
                return !_fields.Any(t => t.Text.Trim().Length > 0);
            }
        }
        /// <summary>
        /// Gets whether any fields are blank.
        /// </summary>
        [Browsable(false)]
        public bool IsAnyBlank
        {
            get
            {
                return _fields.Any(t => t.Text.Trim().Length == 0);
            }
        }

        /// <summary>
        /// Gets IP Address as a string.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                // Blank fields stay empty between the dots, so fields "192", "", "0", "1" give
                // "192..0.1".
                return fld0.Text.Trim() + dot0.Text + fld1.Text.Trim() + dot1.Text + fld2.Text.Trim() + dot2.Text + fld3.Text.Trim();
            }
        }

        #endregion

        #region public methods
        /// <summary>
        /// Method to set the four bytes of the ip address field.
        /// </summary>
        /// <param name="bytes">IPv4 x.x.x.x.</param>
        public void SetAddressBytes(byte[] bytes)
        {
            // Arrays of any length other than four are ignored. Each assignment runs
            // fld_TextChanged, so FieldChanged fires per field and a three-digit value moves focus
            // to the next field.
            if (_fields.Count != bytes.Length) return;
            for (int i = 0; i < _fields.Count; i++)
                _fields[i].Text = bytes[i].ToString(_ci);
        }
        /// <summary>
        /// Gets array of bytes from the IP address control.
        /// </summary>
        /// <returns>Array of bytes.</returns>
        public byte[] GetAddressBytes()
        {
            // A blank field reads as 0. The 255 cap in fld_TextChanged keeps typed values within
            // byte range.
            return new byte[]
                               {
                                   fld0.Text.Trim().Length > 0 ? byte.Parse(fld0.Text.Trim()) : (byte)0,
                                   fld1.Text.Trim().Length > 0 ? byte.Parse(fld1.Text.Trim()) : (byte)0,
                                   fld2.Text.Trim().Length > 0 ? byte.Parse(fld2.Text.Trim()) : (byte)0,
                                   fld3.Text.Trim().Length > 0 ? byte.Parse(fld3.Text.Trim()) : (byte)0
                               };
        }
        #endregion public methods

        #region protected methods
        /// <summary>
        /// On change of size alter the 'children' control sizes/positions.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!_initialized) return;
            int w; int y;
            Size clientSize = txtBase.ClientSize;

            // Four equal widths fill the base box after 2 pixels and three dot widths are taken
            // off. With client width 138 and dot width 8: (138 - 2 - 24) / 4 = 28, truncated.
            w = (clientSize.Width - 2 - _dots[0].Width*3)/4;
            // Centred in the control's own client area, not the base text box.
            y = (ClientSize.Height - fld0.Height) / 2;

            for (int i = 0; i < _fields.Count; i++)
            {
                _fields[i].Size = new Size(w, _fields[i].Height);
                // With width 28 and dot width 8, fields start at 1, 38, 75 and 112. Each dot sits
                // right after its field (dot0 at 29), leaving one pixel before the next field.
                _fields[i].Location = new Point(i * (_fields[i].Width + _dots[0].Width) + (i + 1), y);
                // There are only three dots, so the last field has none after it.
                if (i < _dots.Count)
                    _dots[i].Location = new Point(_fields[i].Left + _fields[i].Width, y);
            }
        }
        /// <summary>
        /// Method to alter visible properties upon enabled state change.
        /// </summary>
        /// <param name="e">EventArgs.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            txtBase.Enabled = Enabled;
            // The control's own BackColor is set here first, because each field copies it below.
            txtBase.BackColor = BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
            foreach (TextBox f in _fields)
            {
                f.Enabled = Enabled;
                f.BackColor = BackColor;
            }
            foreach (Label l in _dots)
                l.Enabled = Enabled;
        }
        #endregion

        #region event handlers
        /// <summary>
        /// On keypress test for numeric chars.
        /// </summary>
        /// <param name="sender">Object raising event.</param>
        /// <param name="e">KeyPressEventArgs.</param>
        private void fld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through so digits can be deleted. All other keystrokes, numerals of
            // other scripts among them, are swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                e.Handled = true;
        }
        /// <summary>
        /// On text change within the field perform autotabbing.
        /// </summary>
        /// <param name="sender">Object raising event.</param>
        /// <param name="e">EventArgs.</param>
        private void fld_TextChanged(object sender, EventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null && t.Text.Trim().Length > 0)
            {
                // Pasted text can hold characters other than 0 to 9. Only those digits are kept;
                // setting Text re-enters this handler with them, and that call does the rest.
                string digits = new string(t.Text.Where(c => c >= '0' && c <= '9').ToArray());
                if (digits != t.Text.Trim())
                {
                    t.Text = digits;
                    t.SelectionStart = t.Text.Length;
                    return;
                }
                // Setting Text here re-enters this handler with "255". That nested call raises
                // FieldChanged and autotabs, and this call then does both again for the same
                // value.
                if (int.Parse(t.Text.Trim()) > byte.MaxValue)
                    t.Text = byte.MaxValue.ToString(_ci);

                // MaxLength is 3 for every field, so focus advances only after the third digit.
                // "7" or "25" stays put.
                if (t.Text.Trim().Length == t.MaxLength)
                {
                    // Tag holds the field index as a string, "0" to "3".
                    int tag = int.Parse((string) t.Tag);
                    // From the last field, focus wraps back to the first.
                    if (tag < 3)
                    {
                        TextBox tb = _fields.FirstOrDefault(f => (string) f.Tag == (tag + 1).ToString(_ci));
                        if (tb != null)
                        {
                            tb.Focus();
                            tb.SelectAll();
                        }
                    }
                    else
                    {
                        fld0.Focus();
                        fld0.SelectAll();
                    }
                }
            }
            // Raised on every text change, including when a field becomes empty and when
            // SetAddressBytes sets text in code.
            if (FieldChanged != null && t != null)
            {
                FieldChanged(this, new FieldChangedEventArgs(int.Parse((string)t.Tag), t.Text.Trim()));
            }
        }
        /// <summary>
        /// On key down perform keyboard navigation functionality.
        /// </summary>
        /// <param name="sender">Object raising event.</param>
        /// <param name="e"></param>
        private void fld_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox t;
            TextBox tb;
            // KeyData includes modifiers, so Shift+Left and similar keys do not match and keep
            // their normal selection behaviour.
            switch (e.KeyData)
            {
                case Keys.Left:
                    // Moves only when the caret sits at the start with nothing selected, so Left
                    // inside the text still moves the caret. From field 0 it wraps to field 3.
                    if ((t = sender as TextBox) != null && t.SelectionStart == 0 && t.SelectionLength == 0)
                    {
                        int tag = int.Parse((string) t.Tag);
                        if (tag > 0)
                        {
                            tb = _fields.FirstOrDefault(f => (string) f.Tag == (tag - 1).ToString(_ci));
                            if (tb != null)
                            {
                                tb.Focus();
                                tb.SelectAll();
                            }
                        }
                        else
                        {
                            fld3.Focus();
                            fld3.SelectAll();
                        }
                    }
                    break;
                case Keys.Right:
                    // Moves only when the caret is at the end of the trimmed text with nothing
                    // selected. From field 3 it wraps to field 0.
                    if ((t = sender as TextBox) != null && t.Text.Trim().Length == t.SelectionStart && t.SelectionLength == 0)
                    {
                        int tag = int.Parse((string)t.Tag);
                        if (tag < 3)
                        {
                            tb = _fields.FirstOrDefault(f => (string)f.Tag == (tag + 1).ToString(_ci));
                            if (tb != null)
                            {
                                tb.Focus();
                                tb.SelectAll();
                            }
                        }
                        else
                        {
                            fld0.Focus();
                            fld0.SelectAll();
                        }
                    }
                    break;
            }
        }
        #endregion event handlers
    }
    /// <summary>
    /// Field changed event args.
    /// </summary>
    public class FieldChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Index 0 to 3, taken from the field's Tag.
        /// </summary>
        private readonly int _fieldIndex;
        /// <summary>
        /// Trimmed field text. It may be empty when the field was cleared.
        /// </summary>
        private readonly string _text = "";
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="text"></param>
        public FieldChangedEventArgs(int index, string text)
        {
            _fieldIndex = index;
            _text = text;
        }
        /// <summary>
        /// Gets field index.
        /// </summary>
        public int FieldIndex
        {
            get { return _fieldIndex; }
        }
        /// <summary>
        /// The text of the changed field.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }
    }
}
