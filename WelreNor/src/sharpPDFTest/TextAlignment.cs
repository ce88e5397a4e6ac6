/*
 * Drawing-option enums; every one but DrawMode has a KEEP member at -1, and in the four without
 * explicit values the rest count up from zero.
 */
namespace sharpPDFTest
{
    public enum TEXTALIGNMENT
    {
        TA_KEEP = -1,
        LEFT = 0x0c,
        HCENTER = 0x04,
        RIGHT = 0x08,
        BOTTOM = 0x01,
        BASELINE = 0x00,
        VCENTER = 0x02,
        TOP = 0x03,
        /// <summary>
        /// Equals HCENTER (4) OR VCENTER (2).
        /// </summary>
        CENTER = 6,
        /// <summary>
        /// Alias of LEFT (0x0C); default(TEXTALIGNMENT) is 0, which is BASELINE, not this.
        /// </summary>
        DEFAULT = LEFT
    }

    public enum FILLINGPATTERN
    {
        FP_KEEP = -1,
        HEXDOT,
        CHECKERBOARD,
        STRIPE
    }
    public enum LINECAP
    {
        LC_KEEP = -1,
        BUTT,
        LC_ROUND,
        SQUARE
    }
    public enum LINEJOIN
    {
        LJ_KEEP = -1,
        MITER,
        LJ_ROUND,
        BEVEL
    }
    public enum LINEDASH
    {
        LD_KEEP = -1,
        SOLID,
        DOT,
        DASH,
        DOTDASH
    }
    public enum DrawMode
    {
        FILL,
        EOFILL,
        STROKE,
        CLIP,
        EOCLIP
    }
}
