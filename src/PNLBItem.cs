using System.Drawing;

namespace PNControls
{
    /// <summary>
    /// A PNListBox row: its text and the image drawn before it.
    /// </summary>
    public class PNLBItem
    {
        #region Fields

        private readonly string m_Text;
        private readonly Image m_Image;

        #endregion

        #region Constructor

        public PNLBItem(string text, Image image)
        {
            m_Text = text;
            m_Image = image;
        }

        #endregion

        #region Properties

        public string Text
        {
            get { return m_Text; }
        }

        public Image Image
        {
            get { return m_Image; }
        }

        #endregion
    }
}
