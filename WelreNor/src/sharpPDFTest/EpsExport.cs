/*
 * Writes an Encapsulated PostScript file as text through a StreamWriter. The constructor writes
 * the header, two dictionaries of short PostScript procedures, a coordinate scaling and default
 * attributes. Each drawing call then appends one or more lines that use those short names, and
 * Release unwinds the saved state and closes the file. A two-value PathMode gates the calls:
 * StartPath enters path mode, the Add methods work only inside it, EndPath or UsePath paints it,
 * and one-shot shapes and Print work only outside it. Calls made in the wrong mode are ignored
 * without error. Per-call attributes are written before drawing and undone afterwards through the
 * string from RestoreAttributes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace sharpPDFTest
{
    public class CheckerboardFillingAttribute : Attribute
    {
        /// <summary>
        /// Sets the checkerboard pattern and stores its two sizes in the shared fields m_ff1 and
        /// m_ff2.
        /// </summary>
        public CheckerboardFillingAttribute(float x, float y)
        {
            InheritAttributes(this, null, true);
            m_FillingPattern = FILLINGPATTERN.CHECKERBOARD;
            m_ff1 = x;
            m_ff2 = y;
        }
    }

    public class StripeFillingAttribute : Attribute
    {
        /// <summary>
        /// Stores stripe width and distance; the angle goes into m_ff3 and is normalized before
        /// use.
        /// </summary>
        public StripeFillingAttribute(float width, float distance, int angle)
        {
            InheritAttributes(this, null, true);
            m_FillingPattern = FILLINGPATTERN.STRIPE;
            m_ff1 = width;
            m_ff2 = distance;
            m_ff3 = angle;
            // Brings the angle into the range [0, 180) in steps of 180: -30 becomes 150, and 400
            // becomes 40 after two subtractions.
            while (m_ff3 < 0.0f) { m_ff3 += 180.0f; }
            while (m_ff3 >= 180.0f) { m_ff3 -= 180.0f; }
            // The angle is only scaled by this constant after normalization, so every input gives
            // a value from the same bounded range.
            m_ff3 *= 0.017453292f;
        }
    }

    /**
 *  This class provides support for creating EPS files.
 */
    public class EpsExport
    {
        #region LARGE CONSTANTS
        /// <summary>
        /// PostScript abbreviations written once at the top of the file. Every method below emits
        /// these short names, such as m, l, s, sl, x and y, instead of the full operators, so
        /// renaming one here means changing every format string that uses it.
        /// </summary>
        private const string DICTIONARY =
                //abbreviations

                "/a {arc} bind def\n" +
                "/an {arcn} bind def\n" +
                "/at {arct} bind def\n" +
                "/c {closepath} bind def\n" +
                "/cc {concat} bind def\n" +
                "/cp {clip} bind def\n" +
                "/ct {curveto} bind def\n" +
                "/ec {eoclip} bind def\n" +
                "/ef {eofill} bind def\n" +
                "/f {fill} bind def\n" +
                "/fss {findfont exch scalefont setfont} bind def\n" +
                "/ic {initclip} bind def\n" +
                "/im {/OriginalCTM load setmatrix} bind def\n" +
                "/l {lineto} bind def\n" +
                "/m {moveto} bind def\n" +
                "/n {newpath} bind def\n" +
                "/o {dup 3 index add 2 index m 0 360 a c} bind def\n" +
                "/rct {rcurveto} bind def\n" +
                "/rf {rectfill} bind def\n" +
                "/rl {rlineto} bind def\n" +
                "/rm {rmoveto} bind def\n" +
                "/rs {rectstroke} bind def\n" +
                "/r {rotate} bind def\n" +
                "/s {stroke} bind def\n" +
                "/sc {setrgbcolor} bind def\n" +
                "/sd {setdash} bind def\n" +
                "/sg {setgray} bind def\n" +
                "/sj {setlinejoin} bind def\n" +
                "/sl {scale} bind def\n" +
                "/sp {setlinecap} bind def\n" +
                "/sw {setlinewidth} bind def\n" +
                "/t {translate} bind def\n" +
                "/x {gsave} bind def\n" +
                "/y {grestore} bind def\n" +
                //Matrix
                "/ms {matrix currentmatrix} bind def\n" +
                "/ml {setmatrix} bind def\n" +
                //Elliptic arc: bstart bend a b alpha x y ea
                "/ea {ms 8 1 roll t r sl 0 0 1 5 -2 roll a ml} bind def\n" +
                //Elliptic arc: bstart bend a b alpha x y ean
                "/ean {ms 8 1 roll t r sl 0 0 1 5 -2 roll an ml} bind def\n" +
                //Ellipse: a b alpha x y e
                "/e {ms 6 1 roll t r sl 1 0 m 0 0 1 0 360 a c ml} bind def\n";

        /// <summary>
        /// Text procedures. tacwh measures a string's box inside gsave/grestore, and the ta and tar
        /// families position text by alignment. The tar forms rotate inside a gsave and close with
        /// y. latin re-encodes the listed fonts so that text can use Latin-1 characters.
        /// </summary>
        private const string TEXTDICTIONARY =
                //width and height of print primitive, output: x y w h
                "/tacwh {x n 0 0 m dup true charpath pathbbox 3 -1 roll 4 2 roll exch sub 3 1 roll y} bind def\n" +

                /*
		 * Overview: Print text on horizontal lines!
		 * A = go above left corner of the text              x y tXbY
		 * B = A + reduction of (x|y) axis                   1x 2x 3y
		 * C = B + symmetrical distribution of axis          4x 5x 6y
		 */
		 //A (same direction as line, no rotation)
		"/ta {m tacwh} bind def\n" +
                //B+C (same direction as line, no rotation)
		"/talb {ta neg 0 exch rmoveto pop pop show} bind def\n" +
                "/tacb {ta neg 0 exch rmoveto pop 2 div neg 0 rmoveto show} bind def\n" +
                "/tarb {ta neg 0 exch rmoveto pop neg 0 rmoveto show} bind def\n" +
                "/taln {ta pop pop pop show} bind def\n" +
                "/tacn {ta pop pop 2 div neg 0 rmoveto show} bind def\n" +
                "/tarn {ta pop pop neg 0 rmoveto show} bind def\n" +
                "/talc {ta add neg 2 div 0 exch rmoveto pop show} bind def\n" +
                "/tacc {ta add neg 2 div 0 exch rmoveto 2 div neg 0 rmoveto show} bind def\n" +
                "/tarc {ta add neg 2 div 0 exch rmoveto neg 0 rmoveto show} bind def\n" +
                "/talt {ta pop neg 0 exch rmoveto pop show} bind def\n" +
                "/tact {ta pop neg 0 exch rmoveto 2 div neg 0 rmoveto show} bind def\n" +
                "/tart {ta pop neg 0 exch rmoveto neg 0 rmoveto show} bind def\n" +

                /*
		 * Overview: Print text on inclined lines!
		 * A = rotation + go above left corner of the text   alpha x y tar tXbY rX
		 * B = A + reduction of (x|y) axis                   1x 2x 3y
		 * C = B + symmetrical distribution of axis          4x 5x 6y
	     */
		//A (similar direction as line, rotate canvas)
		"/tar {m tacwh x 5 -1 roll r} bind def\n" +
                //B+C (similar direction as line, rotate canvas)
		"/tarlb {tar neg 0 exch rmoveto pop pop show y} bind def\n" +
                "/tarcb {tar neg 0 exch rmoveto pop 2 div neg 0 rmoveto show y} bind def\n" +
                "/tarrb {tar neg 0 exch rmoveto pop neg 0 rmoveto show y} bind def\n" +
                "/tarln {tar pop pop pop show y} bind def\n" +
                "/tarcn {tar pop pop 2 div neg 0 rmoveto show y} bind def\n" +
                "/tarrn {tar pop pop neg 0 rmoveto show y} bind def\n" +
                "/tarlc {tar add neg 2 div 0 exch rmoveto pop show y} bind def\n" +
                "/tarcc {tar add neg 2 div 0 exch rmoveto 2 div neg 0 rmoveto show y} bind def\n" +
                "/tarrc {tar add neg 2 div 0 exch rmoveto neg 0 rmoveto show y} bind def\n" +
                "/tarlt {tar pop neg 0 exch rmoveto pop show y} bind def\n" +
                "/tarct {tar pop neg 0 exch rmoveto 2 div neg 0 rmoveto show y} bind def\n" +
                "/tarrt {tar pop neg 0 exch rmoveto neg 0 rmoveto show y} bind def\n" +

                //EPS utility
                "/epsb {/b4_Inc_state save def /dict_count countdictstack def /op_count count 1 sub def userdict begin /showpage { } def 0 setgray 0 setlinecap 1 setlinewidth 0 setlinejoin 10 setmiterlimit [ ] 0 setdash newpath /languagelevel where {pop languagelevel 1 ne {false setstrokeadjust false setoverprint } if } if} bind def\n" +
                "/epse {count op_count sub {pop} repeat countdictstack dict_count sub {end} repeat b4_Inc_state restore} bind def\n" +
                "/latin {dup findfont dup length dict begin {1 index /FID ne {def} {pop pop} ifelse} forall /Encoding ISOLatin1Encoding def currentdict end definefont pop} bind def\n" +

                //latex compatible fonts
                "/Courier-Bold latin\n" +
                "/Times-Roman latin\n" +
                "/Times-Italic latin\n" +
                "/Times-Bold latin\n" +
                "/Times-BoldItalic latin\n" +
                "/Helvetica latin\n" +
                "/Helvetica-Oblique latin\n" +
                "/Helvetica-Bold latin\n" +
                "/Helvetica-BoldOblique latin\n" +
                "/Courier latin\n" +
                "/Courier-Oblique latin\n" +
                "/Courier-Bold latin\n" +
                "/Courier-BoldOblique latin\n";
        #endregion LARGE CONSTANTS

        #region CONSTANTS

        /// <summary>
        /// The only output target; every method writes straight into it, so output appears in call
        /// order.
        /// </summary>
        StreamWriter epsWriter;

        /// <summary>
        /// 72 / 25.4, about 2.8346. Initialize scales the PostScript coordinate system by it, so
        /// all later coordinates are multiplied by this factor.
        /// </summary>
        private const float
            m_INCH2MM = 72.0f / 25.4f; 
        /// <summary>
        /// Set only after Initialize has written the header, and cleared by Release, so a second
        /// Release writes nothing.
        /// </summary>
        private bool _bInitialized = false;
        /// <summary>
        /// The attribute state currently in force in the output. Calls that take an Attribute
        /// compare against it to write only the changes.
        /// </summary>
        private Attribute _attrib;
        /// <summary>
        /// The path state machine; see the overview.
        /// </summary>
        private PathMode _mode;
        /// <summary>
        /// Counts matrices pushed by SaveTransformation that have not been popped, so Release can
        /// pop the leftovers.
        /// </summary>
        private int _nStoredTransformations;
        #endregion CONSTANTS

        #region CONSTRUCTION / DESTRUCTION
        /**
         *  Construction.
         */
        public EpsExport(string strEpsFile, int width, int height)
        {
            // If opening the file throws an IOException, the exception is swallowed and
            // _bInitialized stays false, so Release later writes nothing.
            try
            {
                epsWriter = new StreamWriter(strEpsFile);
                 _attrib = new Attribute();
                // The bounding box runs from (0, 0) to (width, height) and is scaled by m_INCH2MM
                // in Initialize.
                Initialize(strEpsFile, 0.0f, 0.0f, width, height, false, "");
            }
            catch (IOException)
            {
            }
        }

        public void Release()
        {
            if (_bInitialized)
            {
                // Pops every outstanding SaveTransformation matrix before the closing lines so
                // that the final grestore and end meet the state they expect.
                if (_nStoredTransformations != 0)
                {
                    while (_nStoredTransformations > 0)
                    {
                        LoadTransformation();
                    }
                }

                if (!(epsWriter == null))
                {
                    // y (grestore) pairs with the gsave from Initialize, and end closes the
                    // dictionary opened with begin there. showpage and %%EOF finish the file.
                    epsWriter.Write("y\nend\nshowpage\n" + "%End of CreEPS generated file\n" + "%%EOF\n");
                    epsWriter.Flush();
                    epsWriter.Close();
                }

                _bInitialized = false;
            }
        }
        #endregion CONSTRUCTION / DESTRUCTION

        #region INITIALIZATION
        /// <summary>
        /// Writes the fixed preamble in the order PostScript needs: header comments, gsave,
        /// procedure definitions, scaling, the OriginalCTM dictionary and default attributes. The
        /// latex flag skips the text dictionary, and altEPSFilename is not used.
        /// </summary>
        private bool Initialize(string filename, float startX, float startY, float endX, float endY, bool latex, string altEPSFilename)
        {
            if ((epsWriter == null))
            {
                return false;
            }
            epsWriter.WriteLine("%!PS-Adobe-3.0 EPSF-3.0");
            // Example: width 100 and height 50 give 283.46 and 141.73, truncated by the int casts
            // to "%%BoundingBox: 0 0 283 141"; the HiRes line keeps the fractions.
            epsWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "%%BoundingBox: {0} {1} {2} {3}", (int)(startX * m_INCH2MM), (int)(startY * m_INCH2MM), (int)(endX * m_INCH2MM), (int)(endY * m_INCH2MM)));
            epsWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "%%HiResBoundingBox: {0} {1} {2} {3}", (startX * m_INCH2MM), (startY * m_INCH2MM), (endX * m_INCH2MM), (endY * m_INCH2MM)));
            epsWriter.WriteLine("%%Creator: SMGISV1.0.0.0");
            epsWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "%%CreationDate: {0}", DateTime.Now.ToString()));
            epsWriter.WriteLine("%%EndComments");
            epsWriter.WriteLine("%%CreEPS by Jan Example, http://author-one.example/ &");
            epsWriter.WriteLine("%%          Kim Sample,   http://author-two.example/");
            epsWriter.WriteLine("gsave");
            // DICTIONARY
            epsWriter.Write(DICTIONARY);
            // The text procedures are needed by Print; with latex set they are not defined, and
            // any ta or tar call would fail in the interpreter.
            if ((latex == false))
            {
                epsWriter.Write(TEXTDICTIONARY);
            }
            // Set EPS coordinate scaling
            epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} sl\n", m_INCH2MM, m_INCH2MM));
            //set initial matrix and set variables
            epsWriter.Write("<< /OriginalCTM matrix currentmatrix >> begin\n");
            //initialize default settings
            SetAttribute(new TextAlignmentAttribute(TEXTALIGNMENT.LEFT));
            // These defaults are written through SetAttribute, so the output starts with an
            // explicit font, alignment and line width.
            SetAttribute(new FontAttribute("Times-Roman", 10.0f));
            SetAttribute(new LineThicknessAttribute(1.0f));
            // Gray level 0 is recorded in _attrib with null in place of the writer.
            _attrib.setAttributes(new GrayScaleAttribute(0.0f), null);
            _mode = PathMode.NonPath;
            _nStoredTransformations = 0;
            _bInitialized = true;

            return true;
        }
        #endregion INITIALIZATION

        #region PUBLIC METHODS (APPLICATION-INTERACTION)
        /// <summary>
        /// Copies another EPS file verbatim into the output, wrapped in epsb/epse. epsb saves the
        /// interpreter state and disables showpage, and epse clears leftover stack entries and
        /// dictionaries and then restores. It works only outside a path and reads the whole file
        /// into memory.
        /// </summary>
        public bool EmbedEPS(string filename)
        {
            if (_mode != PathMode.NonPath)
                return false;
            StreamReader str = new StreamReader(filename);
            if ((str == null))
                {
                    return false;
                }
            epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "%% CreEPS starts embedding \"{0}\"\n" + "epsb\n", filename));
            // Undoes the m_INCH2MM scaling so the embedded file's own coordinates map unchanged.
            // Because it is written after epsb's save, the restore in epse drops it again.
            ApplyScaling((1.0f / m_INCH2MM));
            epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "%%BeginDocument: {0}\n", filename));
            string temp = str.ReadToEnd();
            epsWriter.Write(temp);
            epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "epse\n%%EndDocument\n%% CreEPS ends embedding {0}\n", filename));
            str.Close();
            return true;
        }
        public void SetAttribute(Attribute A)
        {
	        _attrib.setAttributes(A, epsWriter);
        }
        /// <summary>
        /// Builds the trailer appended after a drawing: "y" (grestore) when attributes were changed
        /// for the call, with "n" (newpath) added for paths, and an empty string when nothing
        /// changed.
        /// </summary>
        public string RestoreAttributes(bool changed, bool newPath)
        {
	        string str1 = "y\n",
		        str2 = "y n\n",
		        empty = "";
	        if (!changed)
	        {
		        return (empty);
            }
	        if (!newPath) { 
                return (str1); }
	        else { 
                return (str2); }
        }
        /// <summary>
        /// Enters path mode without writing anything; the first Add call then needs its own start
        /// point, for example from AddMove.
        /// </summary>
        public void StartPath()
        {
	        if (_mode != PathMode.NonPath) return;
	        _mode = PathMode.Path;
        }
        public void StartPath(float x, float y)
        {
	        // Ignored while a path is already open, so paths cannot be nested.
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m\n", x, y));
	        _mode = PathMode.Path;
        }
        public void AddLine(float x, float y)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} l\n", x, y));
        }
        public void AddRelativeLine(float dx, float dy)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} rl\n", dx, dy));
        }
        public void AddMove(float x, float y)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m\n", x, y));
        }
        public void AddRelativeMove(float dx, float dy)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} rm\n", dx, dy));
        }
        public void AddArc(float x, float y, float r, float a1, float a2)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} a\n", x, y, r, a1 , a2));
        }

        public void AddArcN(float x, float y, float r, float a1, float a2)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} an\n", x, y, r, a1, a2));
        }

        /// <summary>
        /// o expands to: move to (x + r, y), draw a full 0 to 360 arc and close. For x=10, y=5, r=2
        /// it moves to (12, 5) first, so no stray line joins the previous point.
        /// </summary>
        public void AddCircle(float x, float y, float r)
        {
	        if (_mode != PathMode.Path) return;
            epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o\n", x, y, r));
        }

        public void AddEclipseArc(float x, float y, float a, float b, float a1, float a2, float alpha)
        {
	        if (_mode != PathMode.Path) return;
	        // The arguments are reordered to match ea's stack layout: start angle, end angle, a,
	        // b, alpha, x, y. ea translates, rotates and scales the matrix, draws a unit-circle
	        // arc and restores the matrix, so the stroke width is not distorted.
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} {6} ea\n",a1,a2,a,b,alpha,x,y));
        }

        public void AddEclipseArcN(float x, float y, float a, float b, float a1, float a2, float alpha)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} {6} ean\n"
			        , a1, a2, a, b, alpha, x, y));
        }
        public void AddEclipse(float x, float y, float a, float b, float alpha)
        {
	        if (_mode != PathMode.Path) return;
	        // Same idea as the arcs: e scales a closed unit circle by a and b inside a saved
	        // matrix.
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} e\n",
			        a, b, alpha, x, y));
        }

        public void AddArcT(float x1, float y1, float x2, float y2, float r)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} at\n",x1,y1,x2,y2,r));
        }
        /// <summary>
        /// arct alone stops at the tangent point, so the extra line carries the path on to (x2,
        /// y2).
        /// </summary>
        public void AddArcTLine(float x1, float y1, float x2, float y2, float r)
        {
	        AddArcT(x1,y1,x2,y2,r);
	        AddLine(x2,y2);
        }
        public void AddCurve(float x1, float y1, float x2, float y2, float x3, float y3)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} ct\n", x1, y1, x2, y2, x3, y3));
        }
        public void AddRelativeCurve(float x1, float y1, float x2, float y2, float x3, float y3)
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} rct\n", x1,y1,x2,y2,x3,y3));
        }
        public void EndPath()
        {
	        if (_mode != PathMode.Path) return;
	        epsWriter.Write("n\n");
	        _mode = PathMode.NonPath;
        }
        public void EndPath(DrawMode drawMode)
        {
	        // Indexed by the integer value of DrawMode, so the order of DrawMode's members must
	        // match this array. The clip entries add n because a clip leaves the path in place.
	        string[] strUse = {"f" , "ef" , "s" , "cp n" , "ec n" };

	        if (_mode != PathMode.Path) return;
	        // RestoreAttributes(false, true) is always empty here, so only the operator is
	        // written.
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0}\n{1}",strUse[(int)drawMode], RestoreAttributes(false,true)));
	        _mode = PathMode.NonPath;
        }
        public void EndPath(DrawMode drawMode, Attribute attr)
        {
	        string[] strUse = { "f", "ef", "s", "cp n", "ec n" };

	        if (_mode != PathMode.Path) return;
	        // Attribute changes are written before the paint operator, and the grestore plus
	        // newpath that follows undoes them only if something changed.
	        bool bChanged = _attrib.WriteChanges(attr, epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0}\n{1}",strUse[(int)drawMode],RestoreAttributes(bChanged,true)));
	        _mode = PathMode.NonPath;
        }
        /// <summary>
        /// Paints the current path without ending it, so it can be painted again, for example
        /// filled and then stroked. For painting modes the paint sits between x (gsave) and y
        /// (grestore), which keeps the path and drops the temporary attributes. For clipping modes
        /// there is no gsave, so the clip stays in force.
        /// </summary>
        public void UsePath(DrawMode drawMode, Attribute attr)
        {
	        string[] strUse = { "f y", "ef y", "s y", "cp", "ec" };

	        if (_mode != PathMode.Path) return;
	        if ((drawMode != DrawMode.CLIP) && (drawMode != DrawMode.EOCLIP))
	        {
                epsWriter.Write("x\n");
            }
            // Works on a copy, so _attrib is left as it was.
            Attribute newAttr = new Attribute(_attrib);
	        newAttr.setAttributes(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0}\n",strUse[(int)drawMode]));
        }

        /// <summary>
        /// Paints one path twice, first with UsePath and then with EndPath, for example a fill
        /// followed by a stroke in different attributes.
        /// </summary>
        public void EndPath(DrawMode drawMode1, DrawMode drawMode2, Attribute attr1, Attribute attr2)
        {
	        UsePath(drawMode1, attr1);
	        EndPath(drawMode2, attr2);
        }
        public void CloseSubPath()
        {
	        if (_mode != PathMode.Path)	return;
            epsWriter.Write("c\n");
        }
        /// <summary>
        /// One-shot shapes like this build, stroke and discard a path in a single write, so they
        /// are refused while a path is open.
        /// </summary>
        public void Line(float x1, float y1, float x2, float y2)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m {2} {3} l s\n{4}", x1, y1, x2, y2,
		        RestoreAttributes(false,false)));
        }
        public void Line(float x1, float y1, float x2, float y2, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m {2} {3} l s\n{4}",x1, y1, x2, y2,
		        RestoreAttributes(bChanged,false)));
        }

        public void RectStroke(float x, float y, float w, float h)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} rs\n{4}", x, y, w, h, RestoreAttributes(false,false)));
        }
        public void RectStroke(float x, float y, float w, float h, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} rs\n{4}", x, y, w, h, RestoreAttributes(bChanged,false)));
        }
        public void RectFill(float x, float y, float w, float h)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} rf\n{4}", x, y, w, h, RestoreAttributes(false,false)));
        }

        public void RectFill(float x, float y, float w, float h, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        // Unlike the other overloads, this one compares against a copy of _attrib.
	        Attribute newAttr = new Attribute(_attrib);
	        bool bChanged = newAttr.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} rf\n{4}", x, y, w, h, RestoreAttributes(bChanged,false)));
        }

        public void Curve(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m {2} {3} {4} {5} {6} {7} ct s\n{8}", x0, y0, x1, y1, x2, y2, x3, y3,
		        RestoreAttributes(false, false)));
        }
        public void Curve(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} m {2} {3} {4} {5} {6} {7} ct s\n{8}", x0, y0, x1, y1, x2, y2, x3, y3,
		        RestoreAttributes(bChanged, false)));
        }
        public void Arc(float x, float y, float r, float a1, float a2)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} a s\n{5}", x, y, r, a1, a2,
		        RestoreAttributes(false, false)));
        }
        public void Arc(float x, float y, float r, float a1, float a2, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} a s\n{5}", x, y, r, a1, a2,
		        RestoreAttributes(bChanged, false)));
        }
        public void Circle(float x, float y, float r, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o s\n{3}", x, y, r,
		        RestoreAttributes(bChanged, false)));
        }
        public void Circle(float x, float y, float r)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} o s\n{3}", x, y, r,
		        RestoreAttributes(false, false)));
        }
        public void EclipseArc(float x, float y, float a, float b, float a1, float a2, float alpha, Attribute attr)
        {
	        if (_mode != PathMode.NonPath)	return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} {6} ea s\n{7}", a1, a2, a, b, alpha, x, y,
		        RestoreAttributes(bChanged, false)));
        }
        public void EclipseArc(float x, float y, float a, float b, float a1, float a2, Attribute attr)
        {
	        EclipseArc(x, y, a, b, a1, a2, 0, attr);
        }
        public void Eclipse(float x, float y, float a, float b, float alpha, Attribute attr)
        {
	        if (_mode != PathMode.NonPath) return;
	        bool bChanged = _attrib.WriteChanges(attr,epsWriter);
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} e s\n{5}", a, b, alpha, x, y,
		        RestoreAttributes(bChanged, false)));
        }
        public void Eclipse(float x, float y, float a, float b, float alpha)
        {
	        if (_mode != PathMode.NonPath) return;
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} e s\n{5}", a, b, alpha, x, y,
		        RestoreAttributes(false, false)));
        }

        /// <summary>
        /// Builds a one-shape path and fills it; if a path is already open, StartPath and AddCircle
        /// are ignored and EndPath fills the open path instead.
        /// </summary>
        public void FillCircle(float x, float y, float r, Attribute attr)
        {
	        StartPath();
	        AddCircle(x,y,r);
	        EndPath(DrawMode.FILL, attr);
        }
        public void FillCircle(float x, float y, float r)
        {
	        StartPath();
	        AddCircle(x, y, r);
	        // Passes _attrib as the change set, compared with itself.
	        EndPath(DrawMode.FILL, _attrib);
        }

        public void Print(float x, float y, float alpha, string text, Attribute attr)
        {
            // Indexed by the integer TextAlignment. Each code is appended to ta or tar to name a
            // procedure in TEXTDICTIONARY, for example index 6 gives "cc" and so tacc. The last
            // four entries repeat the first four.
            string[] sAlign = { "ln", "lb", "lc", "lt", "cn", "cb", "cc", "ct", "rn", "rb", "rc", "rt", "ln", "lb", "lc", "lt" };

	        if (_mode != PathMode.NonPath) return;
	        // Parentheses delimit PostScript string literals, so they are escaped to keep the text
	        // from ending the string early.
	        text = text.Replace("(", "\\(");
	        text = text.Replace(")", "\\)");
	        Attribute newAttr = new Attribute(_attrib);
	        bool bChanged = newAttr.InheritAttributes(attr, epsWriter, false);
	        // Angles within 0.01 of zero use the unrotated ta procedures; anything else uses tar,
	        // which rotates inside its own gsave/grestore. Example: alpha 0, text "Hi" at (10, 20)
	        // with index 6 writes "(Hi) 10 20 tacc".
	        if ((-0.01 < alpha) && (alpha < 0.01)) {
		        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "({0}) {1} {2} ta{3}\n{4}", 
			        text, x, y, sAlign[(int)newAttr.TextAlignment], RestoreAttributes(bChanged, false)));
		        return;
	        }
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} ({1}) {2} {3} tar{4}\n{5}", alpha, text, x, y, 
                sAlign[(int)newAttr.TextAlignment],
		        RestoreAttributes(bChanged, false)));
        }

        public void Print(float x, float y, string text, Attribute attr)
        {
	        Print(x, y, 0.0f, text, attr);
        }
        public void Print(float x, float y, float alpha, string text)
        {
	        Print(x, y, alpha, text, _attrib);
        }

        public void Print(float x, float y, string text)
        {
	        Print(x, y, 0.0f, text, _attrib);
        }
        
        #endregion PUBLIC METHODS (APPLICATION-INTERACTION)

        #region INCREMENTAL GRAPHIC

        /// <summary>
        /// Transformations are written directly and stay in force until a grestore, a
        /// LoadTransformation or ResetTransformations.
        /// </summary>
        public void ApplyRotation(float alpha)
        {
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} r\n", alpha));
        }
        public void ApplyTranslation(float dx, float dy)
        {
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} t\n", dx, dy));
        }
        public void ApplyScaling(float s)
        {
	        ApplyScaling(s, s);
        }
        public void ApplyScaling(float sx, float sy)
        {
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} sl\n", sx, sy));
        }
        public void ApplyTransformation(float[][] m)
        {
	        // The six values form the PostScript matrix [a b c d tx ty] from the first two columns
	        // of three rows, so m needs at least three rows of two.
	        epsWriter.Write(string.Format(CultureInfo.InvariantCulture, "[ {0} {1} {2} {3} {4} {5} ] cc\n", m[0][0], m[0][1], m[1][0], m[1][1], m[2][0], m[2][1]));
        }
        public void ResetTransformations()
        {
	        epsWriter.Write("im\n");
        }
        public void ResetClipping()
        {
	        epsWriter.Write("ic\n");
        }
        /// <summary>
        /// ms pushes the current matrix onto the PostScript operand stack; the count lets Release
        /// pop every one that is left.
        /// </summary>
        public void SaveTransformation()
        {
	        epsWriter.Write("ms\n");
	        _nStoredTransformations++;
        }
        /// <summary>
        /// Pops the most recently saved matrix, in last-in first-out order. It returns false and
        /// writes nothing when none are saved, so ml never runs on an empty stack.
        /// </summary>
        public bool LoadTransformation()
        {
	        if (_nStoredTransformations <= 0) {
		        return false;
            }
	        epsWriter.Write("ml\n");
	        _nStoredTransformations--;
	        return true;
        }

        enum PathMode
        {
            Path,
            NonPath
        }
        #endregion INCREMENTAL GRAPHIC

    }
}
