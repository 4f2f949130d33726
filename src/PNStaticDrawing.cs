using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PNStaticDrawing
{
    /// <summary>
    /// The colours shared by the owner-drawn rows, and the image helpers of the controls.
    /// </summary>
    public class StaticDrawing
    {
        #region Fields

        private static readonly StaticDrawing m_Instance = new StaticDrawing();

        #endregion

        #region Constructor

        private StaticDrawing()
        {
        }

        #endregion

        #region Properties

        public static StaticDrawing Instance
        {
            get { return m_Instance; }
        }

        public Color SelectedForeColor { get; } = Color.FromArgb(0, 0, 64);
        public Color GrayedForeColor { get; } = Color.FromArgb(109, 109, 109);
        public Color HighlightedForeColor { get; } = Color.FromArgb(0, 0, 64);
        public Color ColorFocusSelected { get; } = Color.FromArgb(60, 127, 177);
        public Color ColorFocusGrayed { get; } = Color.FromArgb(150, 150, 150);
        public Color ColorFocusHighlighted { get; } = Color.FromArgb(112, 192, 231);

        /// <summary>
        /// Vertical blends for the row backgrounds, top to bottom.
        /// </summary>
        public ColorBlend SelectedBlend { get; } = makeBlend(Color.FromArgb(220, 235, 252), Color.FromArgb(193, 219, 252));
        public ColorBlend GrayedBlend { get; } = makeBlend(Color.FromArgb(242, 242, 242), Color.FromArgb(212, 212, 212));
        public ColorBlend HighlightedBlend { get; } = makeBlend(Color.FromArgb(250, 251, 253), Color.FromArgb(225, 238, 252));

        #endregion

        #region Static methods

        /// <summary>
        /// Returns a new image, the original drawn at the given alpha (0 to 1).
        /// </summary>
        public static Image ChangeOpacity(Image image, float opacity)
        {
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = opacity;
            return drawWithMatrix(image, matrix);
        }

        /// <summary>
        /// Returns a new grey copy of the bitmap, alpha kept.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap bitmap)
        {
            ColorMatrix matrix = new ColorMatrix(new float[][]
                {
                    new float[] {0.3f, 0.3f, 0.3f, 0, 0},
                    new float[] {0.59f, 0.59f, 0.59f, 0, 0},
                    new float[] {0.11f, 0.11f, 0.11f, 0, 0},
                    new float[] {0, 0, 0, 1, 0},
                    new float[] {0, 0, 0, 0, 1}
                });
            return drawWithMatrix(bitmap, matrix);
        }

        /// <summary>
        /// Returns the region of every pixel that is not the transparent colour, one rectangle for
        /// each run of such pixels in a row.
        /// </summary>
        public static Region RegionFromBitmap(Bitmap bitmap, Color transparent)
        {
            Region region = new Region();
            region.MakeEmpty();
            int key = transparent.ToArgb();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() == key)
                    {
                        x++;
                        continue;
                    }
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).ToArgb() != key)
                        x++;
                    region.Union(new Rectangle(start, y, x - start, 1));
                }
            }
            return region;
        }

        /// <summary>
        /// Returns the top and bottom colours of the caption band of a note of the given colour:
        /// lighter at the top, a little darker at the bottom.
        /// </summary>
        public static Color[] SetGradientColors(Color color)
        {
            return new Color[]
                {
                    System.Windows.Forms.ControlPaint.Light(color),
                    Color.FromArgb(color.A, color.R * 4 / 5, color.G * 4 / 5, color.B * 4 / 5)
                };
        }

        #endregion

        #region Private methods

        private static ColorBlend makeBlend(Color top, Color bottom)
        {
            ColorBlend blend = new ColorBlend();
            blend.Colors = new Color[] { top, bottom };
            blend.Positions = new float[] { 0f, 1f };
            return blend;
        }

        private static Bitmap drawWithMatrix(Image image, ColorMatrix matrix)
        {
            Bitmap result = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                            0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        #endregion
    }
}
