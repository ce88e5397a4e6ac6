/*
 * Holds the application's shared UI colors as mutable static fields that drawing code reads
 * directly. AffectColorsBySeed rewrites the client background gradient from one seed color, then
 * raises OnColorSettingChanged so subscribers can repaint. Fields it does not touch keep their
 * initial values.
 */
using System.Drawing;
using System.Windows.Forms;
namespace WelreNor.UI
{
    public static class Colors
    {
        public static Color ChatSpeekerNameTextColor = System.Drawing.Color.FromArgb(84, 94, 204);
        public static Color Ctl_ContactList_BackColor = Color.FromArgb(255, 246, 246);

        public static Color OnlineUserTextColor = Color.FromArgb(188, 226, 252);
        public static Color OfflineUserTextColor = System.Drawing.Color.WhiteSmoke;
        public static Color MyUserTextColor = System.Drawing.Color.Green;

        public static Color MyHeaderBorderHover = System.Drawing.Color.FromArgb(253, 254, 105);
        public static Color MyHeaderBorderNormal = System.Drawing.Color.FromArgb(13, 225, 11);
        public static Color ControlBorder = System.Drawing.Color.LightBlue;
        public static Color FormBorder_Focused = Color.FromArgb(177, 72, 216);
        public static Color FormBorder_Focused_Shadow = Color.FromArgb(17, 32, 116);
        public static Color FormBorder_UnFocused = Color.FromArgb(17, 32, 116);
        public static Color FormBorder_UnFocused_Shadow = Color.FromArgb(17, 32, 116);
        public static Color FormClientBG_Top = Color.FromArgb(245, 250, 255);
        public static Color FormClientBG_Bottom = Color.FromArgb(225, 248, 255);

        public static Color FormCaptionBG_Focused_Top = Color.FromArgb(177, 72, 216);
        public static Color FormCaptionBG_Focused_Bottom = Color.FromArgb(26, 4, 100);
        /// <summary>
        /// These two pass an alpha of 200, so the unfocused caption gradient is partly transparent
        /// while the focused pair is opaque.
        /// </summary>
        public static Color FormCaptionBG_UnFocused_Top = Color.FromArgb(200, 177, 72, 216);
        public static Color FormCaptionBG_UnFocused_Bottom = Color.FromArgb(200, 46, 24, 125);
        public static Color FormCaptionTextBG_Focused_Top = Color.FromArgb(241, 176, 58);
        public static Color FormCaptionTextBG_Focused_Bottom = Color.FromArgb(204, 109, 20);
        public static Color FormCaptionTextBG_UnFocused_Top = Color.FromArgb(128, 128, 128);
        public static Color FormCaptionTextBG_UnFocused_Bottom = Color.FromArgb(100, 100, 100);

        public delegate void ColorSettingChangedEventHandler(Color seed);
        public static event ColorSettingChangedEventHandler OnColorSettingChanged;

        /// <summary>
        /// Sets the gradient top to the seed and the bottom to a shifted, lightened variant.
        /// Because ChangeColorRadomly takes seed by ref, the event receives that variant (equal to
        /// FormClientBG_Bottom), not the color passed in.
        /// </summary>
        public static void AffectColorsBySeed(Color seed)
        {
            FormClientBG_Top = seed;
            FormClientBG_Bottom = ChangeColorRadomly(ref seed, 1);
            if (OnColorSettingChanged != null)
                OnColorSettingChanged.Invoke(seed);
        }

        /// <summary>
        /// Shifts each channel by 10, then applies ControlPaint.Light (positive count) or
        /// ControlPaint.Dark (negative count) that many times; a count of zero skips both. The
        /// result is written back into seed and also returned, and it is opaque since only RGB is
        /// kept.
        /// </summary>
        private static Color ChangeColorRadomly(ref Color seed, int lightnessChangement)
        {
            int step = 10;
            // A channel that would pass 255 moves down instead, which keeps it in range: seed
            // (250, 100, 0) becomes (240, 110, 10).
            int redChange = (seed.R + step > 255)?(seed.R - step):(seed.R + step);
            int greenChange = (seed.G + step > 255)?(seed.G - step):(seed.G + step);
            int blueChange = (seed.B + step > 255) ? (seed.B - step) : (seed.B + step);

            seed = Color.FromArgb(redChange, greenChange, blueChange);

            if (lightnessChangement > 0)
            {
                for (int i = 0; i < lightnessChangement; i++)
                {
                    seed = ControlPaint.Light(seed);
                }
            }
            else if (lightnessChangement < 0)
            {
                for (int i = 0; i > lightnessChangement; i--)
                {
                    seed = ControlPaint.Dark(seed);
                }
            }
            return seed;
        }
    }
}
