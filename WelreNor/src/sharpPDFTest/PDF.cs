/*
 * Holds a set of drawing attributes (line width, join, cap, dash, stroke and background colour,
 * font, text alignment and fill pattern) and merges one set into another, writing a text command
 * for each change that reaches the output. Every field starts at an unset marker: -1, "-1", an
 * empty dash string or a *_KEEP enum member. InheritAttributes copies only the fields that the
 * other object has set and that differ from the receiver's. When a StreamWriter is passed, an "x"
 * line comes before the first written command unless the caller says one was already written. Each
 * subclass starts unset and fills one group of fields, and they are combined with + or
 * InheritAttributes to layer settings onto a current state.
 */
using System;
using System.Globalization;
using System.IO;

namespace sharpPDFTest
{
    #region Attribute classes

    // Attribute classes
    public class Attribute
    {
        protected float m_LineThickness;
        protected LINEJOIN m_LineJoin;
        protected LINECAP m_LineCap;
        protected string m_LineDashString;
        protected float m_LineDashOffset;
        protected LINEDASH m_LineDashType;
        protected float m_LineDashFactor;
        protected float m_Red;
        protected float m_Green;
        protected float m_Blue;
        protected float m_BgRed;
        protected float m_BgGreen;
        protected float m_BgBlue;
        protected float m_FontScale;
        protected string m_FontString;
        protected TEXTALIGNMENT m_TextAlignment;
        protected FILLINGPATTERN m_FillingPattern;
        protected float m_ff1;
        protected float m_ff2;
        protected float m_ff3;

        /// <summary>
        /// In numeric fields -1 means unset, and so does "-1" in the font name; inherit steps skip
        /// them. The background fields can also hold -2, set by TransparentBackgroundAttribute and
        /// handled apart in inheritBackgroundColor.
        /// </summary>
        public Attribute()
        {
            m_LineThickness = -1;
            m_LineDashFactor = (float)-1.0;
            m_LineDashOffset = -1;
            m_Red = -1;
            m_Green = -1;
            m_Blue = -1;
            m_BgRed = -1;
            m_BgGreen = -1;
            m_BgBlue = -1;
            m_FontScale = -1;
            m_LineJoin = LINEJOIN.LJ_KEEP;
            m_LineCap = LINECAP.LC_KEEP;
            m_LineDashType = LINEDASH.LD_KEEP;
            m_TextAlignment = TEXTALIGNMENT.TA_KEEP;
            m_FillingPattern = FILLINGPATTERN.FP_KEEP;
            m_ff1 = (float)-1;
            m_ff2 = (float)-1;
            m_ff3 = (float)-1;
            m_FontString = "-1";
            m_LineDashString = "";
        }

        /// <summary>
        /// Field-by-field copy; WriteChanges and inheritLineDash use it so that work on the copy
        /// leaves the source unchanged.
        /// </summary>
        public Attribute(Attribute A)
        {
            m_LineThickness = A.m_LineThickness;
            m_LineJoin = A.m_LineJoin;
            m_LineCap = A.m_LineCap;
            m_LineDashFactor = A.m_LineDashFactor;
            m_LineDashOffset = A.m_LineDashOffset;
            m_LineDashType = A.m_LineDashType;
            m_Red = A.m_Red;
            m_Green = A.m_Green;
            m_Blue = A.m_Blue;
            m_BgRed = A.m_BgRed;
            m_BgGreen = A.m_BgGreen;
            m_BgBlue = A.m_BgBlue;
            m_FontScale = A.m_FontScale;
            m_TextAlignment = A.m_TextAlignment;
            m_FillingPattern = A.m_FillingPattern;
            m_ff1 = A.m_ff1;
            m_ff2 = A.m_ff2;
            m_ff3 = A.m_ff3;
            m_FontString = A.m_FontString;
            m_LineDashString = A.m_LineDashString;
        }

        public float LineThichness { get { return m_LineThickness; } }

        public LINEJOIN LineJoin { get { return m_LineJoin; } }

        public LINECAP LineCap { get { return m_LineCap; } }

        public string LineDashString { get { return m_LineDashString; } }

        public float LineDashOffset { get { return m_LineDashOffset; } }

        public LINEDASH LineDashType { get { return m_LineDashType; } }

        public float LineDashFactor { get { return m_LineDashFactor; } }

        public float Red { get { return m_Red; } }

        public float Green { get { return m_Green; } }

        public float Blue { get { return m_Blue; } }

        public float BgRed { get { return m_BgRed; } }  // check for equal to minus one and minus two

        public float BgGreen { get { return m_BgGreen; } }

        public float BgBlue { get { return m_BgBlue; } }

        public float FontScale { get { return m_FontScale; } }

        public string FontName { get { return m_FontString; } }

        public TEXTALIGNMENT TextAlignment { get { return m_TextAlignment; } }

        public FILLINGPATTERN FillPattern { get { return m_FillingPattern; } }

        public float Ff1 { get { return m_ff1; } }

        public float Ff2 { get { return m_ff2; } }

        public float Ff3 { get { return m_ff3; } }

        /// <summary>
        /// Mutates and returns B rather than building a new object, and values set in A override
        /// B's where both are set. For example, new LineThicknessAttribute(2) + new
        /// ColorAttribute(1, 0, 0) yields the colour object, now also carrying thickness 2. No file
        /// is passed, so nothing is written.
        /// </summary>
        public static Attribute operator +(Attribute A, Attribute B)
        {
            B.InheritAttributes(A, null, false);
            return B;
        }

        private bool inheritLineThickness(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;

            // Only an exact -1 counts as unset. With receiver 1 and A 0.5 this writes "0.5 sw",
            // and the invariant culture keeps a dot as the decimal separator.
            if ((A.LineThichness != -1) && (A.LineThichness != m_LineThickness))
            {
                m_LineThickness = A.LineThichness;

                if (file != null)
                {
                    // A false gsave_written means no "x" line has been emitted yet in this merge,
                    // so this command is preceded by one. InheritAttributes passes true to later
                    // steps once any step reports a change.
                    if (!gsave_written)
                        file.WriteLine("x");

                    file.Write(String.Format(CultureInfo.InvariantCulture, "{0} sw\n", LineThichness));
                }
                changes = true;
            }
            return changes;
        }

        private bool inheritLineJoin(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;

            if ((A.LineJoin != LINEJOIN.LJ_KEEP) && (A.LineJoin != LineJoin))
            {
                m_LineJoin = A.LineJoin;

                if (file != null)
                {
                    if (!gsave_written)
                        file.WriteLine("x");

                    // The enum is written as its integer value.
                    file.Write(String.Format(CultureInfo.InvariantCulture, "{0} sj\n", (int)LineJoin));
                }

                changes = true;
            }

            return changes;
        }

        private bool inheritLineCap(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;

            if ((A.LineCap != LINECAP.LC_KEEP) && (A.LineCap != LineCap))
            {
                m_LineCap = A.LineCap;

                if (file != null)
                {
                    if (!gsave_written)
                        file.WriteLine("x");

                    file.Write(String.Format(CultureInfo.InvariantCulture, "{0} sp\n", (int)LineCap));
                }
                changes = true;
            }

            return changes;
        }

        private bool inheritLineDash(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;
            // Works on a copy of A, so the dash string computed below is stored in the copy and
            // never written back into A.
            Attribute local = new Attribute(A);

            if (local.LineDashType != LINEDASH.LD_KEEP)
            {
                // Runs after thickness and cap are merged, so where A sets them they now match. An
                // unset (-1) thickness or KEEP cap in A still differs from a set receiver value
                // and forces the pattern to be recomputed.
                if ((local.LineDashType != m_LineDashType) || (local.LineDashFactor != m_LineDashFactor) || (local.m_LineThickness != m_LineThickness) || (local.m_LineCap != m_LineCap))
                {
                    m_LineDashType = local.LineDashType;

                    // A factor below 1 is ignored, and the offset is reset to 0 whenever the
                    // pattern is recomputed.
                    if (local.LineDashFactor >= 1)
                    {
                        m_LineDashFactor = local.LineDashFactor;
                    }
                    m_LineDashOffset = 0;

                    // now writing local.LineDashString

                    float n_off = 0, p_off = 0;

                    // When A leaves the width unset, it falls back to the receiver's already
                    // merged thickness. The factor is kept at 1 or more, and an unset cap is
                    // treated as BUTT.
                    float width = (local.LineThichness >= 0) ? local.LineThichness : m_LineThickness;
                    float LineDashFactor = (m_LineDashFactor > 1) ? m_LineDashFactor : 1;
                    LINECAP lc = (local.LineCap == LINECAP.LC_KEEP) ? m_LineCap : local.LineCap;

                    if (width < 0) width = m_LineThickness;
                    if (lc == LINECAP.LC_KEEP)  lc = LINECAP.BUTT;

                    // n_off goes into the on lengths and p_off into the off lengths; any other cap
                    // leaves both at 0.
                    switch (lc)
                    {
                        case LINECAP.BUTT:
                            n_off = width;
                            break;
                        case LINECAP.LC_ROUND:
                            p_off = width;
                            break;
                        case LINECAP.SQUARE:
                            n_off = (float)1e-4;
                            p_off = width;
                            break;
                    }

                    // Worked numbers for width 2, factor 3 and a BUTT cap: DOT gives "2 6", DASH
                    // gives "6 6" and DOTDASH gives "2 3 6 3". With LC_ROUND, DOT gives "0 8".
                    // SOLID clears the string.
                    switch (m_LineDashType)
                    {
                        case LINEDASH.SOLID:
                            local.m_LineDashString = "";
                            break;
                        case LINEDASH.DOT:
                            local.m_LineDashString = String.Format(CultureInfo.InvariantCulture, "{0} {1}", n_off, LineDashFactor * width + p_off);
                            break;
                        case LINEDASH.DASH:
                            local.m_LineDashString = String.Format(CultureInfo.InvariantCulture, "{0} {1}", LineDashFactor * width + n_off - width, LineDashFactor * width + p_off);
                            break;
                        case LINEDASH.DOTDASH:
                            local.m_LineDashString = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
                                n_off, 0.5 * LineDashFactor * width + p_off, LineDashFactor * width + n_off - width,
                                0.5 * LineDashFactor * width + p_off);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A dash is written only when the string has non-blank text or A carries an offset of
            // 0 or more. Even then, the offset must differ or the string must be longer than the
            // stored one. After a recompute the stored offset was just set to 0, so a
            // LineDashAttribute(type, factor) with its offset of -1 passes and writes e.g. "[2 6]
            // 0 sd", printing the negative offset as 0.
            if ((local.LineDashString.Trim().Length > 0) || (local.LineDashOffset >= 0))
            {
                if ((local.LineDashOffset != m_LineDashOffset) || (local.LineDashString.Length > m_LineDashString.Length))
                {
                    m_LineDashString = local.LineDashString;
                    m_LineDashOffset = local.LineDashOffset;

                    if (file != null)
                    {
                        if (!gsave_written)
                            file.WriteLine("x");

                        file.Write(String.Format(CultureInfo.InvariantCulture, "[{0}] {1} sd\n", m_LineDashString, (m_LineDashOffset >= 0) ? m_LineDashOffset : 0));
                    }

                    changes = true;
                }
            }

            return changes;
        }

        private bool inheritColor(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;

            // Each channel is inherited separately when A's value is 0 or more, so a partly set A
            // mixes with the receiver's other channels.
            if ((A.Red >= 0) && (Red != A.Red))
            {
                m_Red = A.Red;
                changes = true;
            }
            if ((A.Green >= 0) && (Green != A.Green))
            {
                m_Green = A.Green;
                changes = true;
            }
            if ((A.Blue >= 0) && (Blue != A.Blue))
            {
                m_Blue = A.Blue;
                changes = true;
            }

            if (changes && (file != null))
            {
                if (!gsave_written)
                    file.WriteLine("x");

                // Equal channels are written as one grey value; e.g. (0.5, 0.5, 0.5) gives "0.5
                // sg", while (1, 0, 0) gives "1 0 0 sc".
                if ((m_Red == m_Green) && (m_Green == m_Blue))
                    file.Write(String.Format(CultureInfo.InvariantCulture, "{0} sg\n", m_Red));
                else
                    file.Write(String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} sc\n", m_Red, m_Green, m_Blue));
            }

            return changes;
        }

        /// <summary>
        /// Writes nothing, and InheritAttributes ignores its result. The background reaches the
        /// output only when startFillingBox paints a pattern tile, which is why it is merged before
        /// the fill pattern.
        /// </summary>
        private bool inheritBackgroundColor(Attribute A, StreamWriter file)
        {
            bool changes = false;

            // A BgRed below -1 sets all three channels to -2, and exactly -1 leaves them alone.
            // Any other value copies each differing channel, with only BgRed tested for the unset
            // mark.
            if (A.BgRed < -1)
            {
                if (m_BgRed != -1)
                    changes = true;
                m_BgRed = m_BgGreen = m_BgBlue = -2;
            }
            else if (A.BgRed != -1)
            {
                if (BgRed != A.BgRed)
                {
                    m_BgRed = A.BgRed;
                    changes = true;
                }
                if (BgGreen != A.BgGreen)
                {
                    m_BgGreen = A.BgGreen;
                    changes = true;
                }
                if (BgBlue != A.BgBlue)
                {
                    m_BgBlue = A.BgBlue;
                    changes = true;
                }
            }

            return changes;
        }

        private bool inheritFont(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;

            // The default "-1" and any name starting with '-' are ignored, and only scales of 1 or
            // more are taken, so FontAttribute(0.5) changes nothing here.
            if (!A.FontName.StartsWith("-"))
                if (m_FontString != A.FontName)
                {
                    changes = true;
                    m_FontString = A.FontName;
                }

            if (A.FontScale >= 1)
                if (A.FontScale != m_FontScale)
                {
                    m_FontScale = A.FontScale;
                    changes = true;
                }
            if (changes && (file != null))
            {
                if (!gsave_written)
                    file.WriteLine("x");

                // The written size is the scale times 0.35277778, or that factor alone when no
                // scale is set. For example, scale 12 with font F1 writes about "4.2333 /F1 fss".
                file.Write(String.Format(CultureInfo.InvariantCulture, "{0} /{1} fss\n", m_FontScale < 0 ? 0.35277778 : m_FontScale * 0.35277778, m_FontString));
            }

            return changes;
        }

        /// <summary>
        /// Writes nothing, and its result is ignored; the alignment is only stored for readers of
        /// TextAlignment.
        /// </summary>
        private bool inheritTextAlignment(Attribute A, StreamWriter file)
        {
            bool changes = false;

            if ((A.TextAlignment != TEXTALIGNMENT.TA_KEEP) && (A.TextAlignment != m_TextAlignment))
            {
                m_TextAlignment = A.TextAlignment;
                changes = true;
            }

            return changes;
        }

        private bool inheritFillingPattern(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool changes = false;
            double width = 0, height = 0;

            // A change is taken when the pattern type differs, when a HEXDOT or CHECKERBOARD
            // pattern gets a new ff1 or ff2, or when a STRIPE pattern gets any new ff1, ff2 or
            // ff3. The three parameters are then copied together.
            if (((A.FillPattern != FILLINGPATTERN.FP_KEEP) && (A.FillPattern != m_FillingPattern)) ||
                (((A.FillPattern == FILLINGPATTERN.HEXDOT) || (A.FillPattern == FILLINGPATTERN.CHECKERBOARD)) &&
                 ((m_ff1 != A.Ff1) || (m_ff2 != A.Ff2))) ||
                ((A.FillPattern == FILLINGPATTERN.STRIPE) &&
                 ((m_ff1 != A.Ff1) || (m_ff2 != A.Ff2) || (m_ff3 != A.Ff3))))
            {
                m_FillingPattern = A.FillPattern;
                m_ff1 = A.Ff1;
                m_ff2 = A.Ff2;
                m_ff3 = A.Ff3;

                if (file != null)
                {
                    if (!gsave_written)
                        file.WriteLine("x");

                    switch (m_FillingPattern)
                    {
                        // The HEXDOT tile is ff1 wide and sqrt(3)·ff1 high, with entries at the
                        // four corners and the centre that all use ff2. For example, ff1 2 gives a
                        // 2 by about 3.464 tile with its centre entry at (1, about 1.732).
                        case FILLINGPATTERN.HEXDOT:
                            width = m_ff1;
                            height = Math.Sqrt(3) * m_ff1;

                            startFillingBox(file, width, height);

                            string s = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o f ", 0, 0, m_ff2);
                            s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o f ", width, 0, m_ff2);
                            s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o f ", 0.5 * width, 0.5 * height, m_ff2);
                            s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o f ", 0, height, m_ff2);
                            s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o f ", width, height, m_ff2);
                            file.Write(s);

                            endFillingBox(file);
                            break;
                        case FILLINGPATTERN.CHECKERBOARD:

                            // The CHECKERBOARD tile is two cells each way, with the two filled
                            // cells on the diagonal. For example, ff1 3 and ff2 4 give a 6 by 8
                            // tile with cells at (0, 0) and (3, 4).
                            width = 2 * m_ff1;
                            height = 2 * m_ff2;

                            startFillingBox(file, width, height);

                            s = String.Format(CultureInfo.InvariantCulture, "0 0 {0} {1} rf {2} {3} {4} {5} rf", m_ff1, m_ff2, m_ff1, m_ff2, m_ff1, m_ff2);
                            file.Write(s);

                            endFillingBox(file);
                            break;
                        case FILLINGPATTERN.STRIPE:
                            // An ff3 of 0 draws a horizontal stripe in a 5-wide tile whose height
                            // ff1 + ff2 is the period, with the line ff1/2 below the top. For
                            // example, ff1 1 and ff2 3 give a 5 by 4 tile with the line at y 3.5.
                            if (m_ff3 == 0)
                            {
                                width = 5;
                                height = m_ff1 + m_ff2;

                                startFillingBox(file, width, height);

                                s = String.Format(CultureInfo.InvariantCulture, "x {0} sw 0 {1} m {2} {3} l s y ", m_ff1, height - 0.5 * m_ff1, width, height - 0.5 * m_ff1);
                                file.Write(s);
                            }
                            else
                            {
                                double shift = m_ff3 - Math.PI / 2;
                                if (shift < 0) shift = -shift;
                                // Angles within 0.0087266 of PI/2 get a vertical stripe in a tile
                                // (ff1 + ff2) wide and 5 high, which avoids dividing by the
                                // near-zero cosine below.
                                if (shift < 0.0087266)
                                {
                                    width = m_ff1 + m_ff2;
                                    height = 5;

                                    startFillingBox(file, width, height);

                                    s = String.Format(CultureInfo.InvariantCulture, "x {0} sw {1} 0 m {2} {3} l s y ", m_ff1, 0.5 * m_ff1, 0.5 * m_ff1, height);
                                    file.Write(s);
                                }
                                else
                                {
                                    // Other angles size the tile as the period divided by sin and
                                    // cos and draw three parallel lines across it. For example,
                                    // ff3 = PI/4 with ff1 + ff2 = 2 gives a tile of about 2.828 by
                                    // 2.828.
                                    width = (m_ff1 + m_ff2) / Math.Sin(m_ff3);
                                    height = (m_ff1 + m_ff2) / Math.Cos(m_ff3);

                                    if (height > 0)
                                    {
                                        startFillingBox(file, width, height);

                                        s = String.Format(CultureInfo.InvariantCulture, "x {0} sw 0 0 m {1} {2} l s {3} 0 m {4} {5} l s 0 {6} m {7} {8} l s y ",
                                            m_ff1, width, height, -width, width, 2 * height, -height, 2 * width, height);

                                        file.Write(s);
                                    }
                                    else
                                    {

                                        // Between PI/2 and PI the cosine is negative, so the
                                        // height is made positive and the lines are drawn sloping
                                        // the other way.
                                        height = -height;

                                        startFillingBox(file, width, height);

                                        s = String.Format(CultureInfo.InvariantCulture, "x {0} sw 0 {1} m {2} 0 l s 0 {3} m {4} 0 l s {5} {6} m {7} {8} l s y ",
                                            m_ff1, height, width, 2 * height, 2 * width, -width, height, width, -height);

                                        file.Write(s);
                                    }
                                }
                            }

                            endFillingBox(file);
                            break;
                    }

                    // Closes the pattern dictionary, turns it into a pattern with the PostScript
                    // makepattern operator and makes it the current colour through the Pattern
                    // colour space.
                    file.Write(">>\nmatrix makepattern\n/Pattern setcolorspace setcolor\n");
                }
                // Reported as a change even when no file is given, so the merge result also
                // reflects pure state updates.
                changes = true;
            }

            return changes;
        }


        /// <summary>
        /// The step order matters. Dash is merged after thickness and cap because its pattern uses
        /// them, and background and colour come before the fill pattern because startFillingBox
        /// paints the tile with them. Returns true when an "x" line was already written on entry or
        /// any writing step made a change.
        /// </summary>
        public bool InheritAttributes(Attribute A, StreamWriter file, bool gsave_written)
        {
            bool gsaveIsWritten;

            gsaveIsWritten = gsave_written;

            gsaveIsWritten = gsaveIsWritten | inheritLineThickness(A, file, gsaveIsWritten);
            gsaveIsWritten = gsaveIsWritten | inheritLineJoin(A, file, gsaveIsWritten);
            gsaveIsWritten = gsaveIsWritten | inheritLineCap(A, file, gsaveIsWritten);
            gsaveIsWritten = gsaveIsWritten | inheritLineDash(A, file, gsaveIsWritten);
            inheritBackgroundColor(A, file);
            gsaveIsWritten = gsaveIsWritten | inheritColor(A, file, gsaveIsWritten);
            gsaveIsWritten = gsaveIsWritten | inheritFont(A, file, gsaveIsWritten);
            inheritTextAlignment(A, file);
            gsaveIsWritten = gsaveIsWritten | inheritFillingPattern(A, file, gsaveIsWritten);

            return (gsaveIsWritten);
        }

        /// <summary>
        /// Merges into this object itself and passes true, so no "x" line is emitted before the
        /// commands.
        /// </summary>
        public bool setAttributes(Attribute A, StreamWriter file)
        {
            return (InheritAttributes(A, file, true));
        }

        public bool WriteChanges(Attribute A, StreamWriter file)
        {
            // Merges into a copy, so this object stays the baseline and repeated calls with the
            // same A write the same commands each time.
            Attribute B = new Attribute(this);

            return (B.InheritAttributes(A, file, false));
        }


        private void startFillingBox(StreamWriter file, double width, double height)
        {
            bool withBG = false;
            // Builds a tiling-pattern dictionary whose BBox and XStep/YStep equal the tile size,
            // so tiles sit edge to edge.
            string s = "<<\n/PatternType 1 /PaintType 1 /TilingType 1\n";

            s += String.Format(CultureInfo.InvariantCulture, "/BBox[0  0 {0} {1}]\n", width, height);
            s += String.Format(CultureInfo.InvariantCulture, "/XStep {0} /YStep {1}\n", width, height);

            // A background is painted only when all three channels are 0 or more, so -1 and -2
            // both leave the tile unpainted before the foreground colour.
            if ((m_BgRed >= 0) && (m_BgGreen >= 0) && (m_BgBlue >= 0))
            {
                withBG = true;
                s += "/PaintProc { begin x ";
                s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} sc 0 0 {3} {4} rf ", m_BgRed, m_BgGreen, m_BgBlue, width, height);
            }

            if ((m_Red >= 0) && (m_Green >= 0) && (m_Blue >= 0))
            {
                // If no background was written, the PaintProc header still has to be opened before
                // the foreground colour. If neither colour is set, the header is opened below.
                if (!withBG)
                    s += "/PaintProc { begin x ";

                s += String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} sc ", m_Red, m_Green, m_Blue);
            }
            else if (!withBG)
                s += "/PaintProc { begin x ";
            // The PaintProc stays open; the caller writes the tile content, then endFillingBox
            // closes it.
            file.Write(s);
        }

        private void endFillingBox(StreamWriter file)
        {
            file.Write(" y end }\n");
        }
    }

    public class TextAlignmentAttribute : Attribute
    {
        public TextAlignmentAttribute(int alignment)
        {
            // With every field still at its default, this merge changes nothing and writes
            // nothing, so the object stays fully unset before one field is filled in.
            InheritAttributes(this, null, true);
            // Only the low four bits are kept, so 35 becomes 3, and the result is cast to
            // TEXTALIGNMENT without a range check.
            int a = alignment & 15;
            m_TextAlignment = (TEXTALIGNMENT)a;
        }

        public TextAlignmentAttribute(TEXTALIGNMENT align)
        {
            InheritAttributes(this, null, true);
            m_TextAlignment = align;
        }
    }

    public class GrayScaleAttribute : Attribute
    {
        public GrayScaleAttribute(float grayscale)
        {
            InheritAttributes(this, null, true);

            // The grey level is clamped to 0..1. For example, 1.4 stores 1 in all three channels,
            // and inheritColor later writes "1 sg".
            if (grayscale < 0)
            { m_Red = m_Green = m_Blue = 0; }
            else if (grayscale > 1)
                m_Red = m_Green = m_Blue = 1;
            else
                m_Red = m_Green = m_Blue = grayscale;
        }
    }

    public class LineThicknessAttribute : Attribute
    {
        public LineThicknessAttribute(float thickness)
        {
            InheritAttributes(this, null, true);
            // Negative input becomes the unset -1, so inheritLineThickness skips it.
            m_LineThickness = (thickness >= 0) ? thickness : -1;
        }
    }

    public class LineJoinAttribute : Attribute
    {
        public LineJoinAttribute(LINEJOIN linejoin)
        {
            InheritAttributes(this, null, true);
            m_LineJoin = linejoin;
        }
    }

    public class LineCapAttribute : Attribute
    {
        public LineCapAttribute(LINECAP cap)
        {
            InheritAttributes(this, null, true);
            m_LineCap = cap;
        }
    }

    public class LineDashAttribute : Attribute
    {
        public LineDashAttribute(LINEDASH dash, float factor)
        {
            InheritAttributes(this, null, true);
            m_LineDashType = dash;
            // The factor is stored as given. inheritLineDash uses it only when it is at least 1
            // and otherwise keeps the receiver's factor, or 1.
            m_LineDashFactor = factor;
            m_LineDashString = "";
        }

        public LineDashAttribute(string dashName, float offset)
        {
            InheritAttributes(this, null, true);
            // Carries a literal dash string and offset with type LD_KEEP, so inheritLineDash
            // writes this string as given instead of computing one.
            m_LineDashString = dashName;
            m_LineDashOffset = offset;
            m_LineDashType = LINEDASH.LD_KEEP;
        }
    }

    public class ColorAttribute : Attribute
    {
        public ColorAttribute(float red, float green, float blue)
        {
            InheritAttributes(this, null, true);

            // Channels are clamped to 0..1, so a ColorAttribute never carries the unset -1 and
            // overrides every channel that differs.
            if (red < 0)
            { m_Red = 0; }
            else if (red > 1)
            { m_Red = 1; }
            else { m_Red = red; }

            if (green < 0)
            { m_Green = 0; }
            else if (green > 1)
            { m_Green = 1; }
            else { m_Green = green; }

            if (blue < 0)
            { m_Blue = 0; }
            else if (blue > 1)
            { m_Blue = 1; }
            else { m_Blue = blue; }
        }
    }

    public class BackgroundColorAttribute : Attribute
    {
        public BackgroundColorAttribute(float red, float green, float blue)
        {
            InheritAttributes(this, null, true);
            // Clamped like ColorAttribute, so all three background channels end up set.
            if (red < 0)
            { m_BgRed = 0; }
            else if (red > 1)
            { m_BgRed = 1; }
            else
            { m_BgRed = red; }

            if (green < 0)
            { m_BgGreen = 0; }
            else if (green > 1)
            { m_BgGreen = 1; }
            else
            { m_BgGreen = green; }

            if (blue < 0)
            { m_BgBlue = 0; }
            else if (blue > 1)
            { m_BgBlue = 1; }
            else
            { m_BgBlue = blue; }
        }
    }

    public class TransparentBackgroundAttribute : Attribute
    {
        public TransparentBackgroundAttribute()
        {
            InheritAttributes(this, null, true);
            // Sets -2 in every channel, the value inheritBackgroundColor catches with its below -1
            // test.
            m_BgRed = m_BgGreen = m_BgBlue = -2;
        }
    }

    public class FontAttribute : Attribute
    {
        public FontAttribute(string fontName, float scale)
        {
            InheritAttributes(this, null, true);
            // A negative scale leaves the unset -1. A scale between 0 and 1 is stored but ignored
            // by inheritFont, which accepts only 1 or more.
            if (scale >= 0)
                m_FontScale = scale;
            m_FontString = fontName;
        }

        public FontAttribute(string fontName)
        {
            InheritAttributes(this, null, true);
            m_FontString = fontName;
        }

        public FontAttribute(float scale)
        {
            InheritAttributes(this, null, true);
            if (scale >= 0)
                m_FontScale = scale;
        }
    }

    public class HexDotFillingAttribute : Attribute
    {
        public HexDotFillingAttribute(float radius, float distance)
        {
            InheritAttributes(this, null, true);
            // The distance goes to ff1 and sets the tile width; the radius goes to ff2.
            m_FillingPattern = FILLINGPATTERN.HEXDOT;
            m_ff1 = distance;
            m_ff2 = radius;
        }
    }
    #endregion
}
