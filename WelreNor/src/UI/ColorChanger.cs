/*
 * Makes adjusted copies of a color: the channel methods add a delta and clamp the result through
 * FromRGBSafely, while More_Light and More_Dark hand off to ControlPaint. Step is shared static
 * state read by More_Red, More_Green and More_Blue, and every clamped result is opaque because
 * alpha is not passed on.
 */
using System.Drawing;
using System.Windows.Forms;
namespace WelreNor.UI
{
    public static class ColorChanger
    {
        static int _step = 20;
        public static int Step {
            get {
                return _step;
            }
            set {
                _step = value;
            }
        }

        /// <summary>
        /// Clamps each channel to 0..255 before building the color, so Color.FromArgb never gets an
        /// out-of-range value; for example, R 250 plus Step 20 gives 270, which is stored as 255.
        /// </summary>
        private static Color FromRGBSafely(int r, int g, int b)
        {
            r = (r < 0) ? 0 : r;
            g = (g < 0) ? 0 : g;
            b = (b < 0) ? 0 : b;

            r = (r > 255) ? 255 : r;
            g = (g > 255) ? 255 : g;
            b = (b > 255) ? 255 : b;
            return Color.FromArgb(r, g, b);
        }


        public static Color ChangeSafely(System.Drawing.Color s, int rChange, int gChange, int bChange)
        {
            return FromRGBSafely(s.R + rChange, s.G + gChange, s.B + bChange);
        }

        public static Color More_Light(System.Drawing.Color s)
        {
            return ControlPaint.Light(s);
        }

        public static Color More_Dark(System.Drawing.Color s)
        {
            return ControlPaint.Dark(s);
        }

        public static Color More_Red(System.Drawing.Color s)
        {
            return FromRGBSafely(s.R + _step, s.G, s.B);
        }

        public static Color More_Blue(System.Drawing.Color s)
        {
            return FromRGBSafely(s.R, s.G, s.B + _step);
        }

        public static Color More_Green(System.Drawing.Color s)
        {
            return FromRGBSafely(s.R, s.G + _step, s.B);
        }
    }
}
