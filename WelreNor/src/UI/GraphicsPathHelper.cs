/*
 * Builds closed GraphicsPath outlines: a rectangle with a quarter arc in each corner, or a capsule
 * made of two half circles.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelreNor.UI
{
    public class GraphicsPathHelper
    {
        /// <summary>
        /// Each arc's bounding square has side roundRectSize, so the corner radius is half of it.
        /// The lines that join one arc to the next form the straight edges.
        /// </summary>
        public static GraphicsPath CalcRoundRectPath(Rectangle rect, int roundRectSize)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(new Rectangle(rect.Left, rect.Top, roundRectSize, roundRectSize), 180, 90);
            gp.AddArc(new Rectangle(rect.Right - roundRectSize, rect.Top, roundRectSize, roundRectSize), 270, 90);
            gp.AddArc(new Rectangle(rect.Right - roundRectSize, rect.Bottom - roundRectSize, roundRectSize, roundRectSize), 0, 90);
            gp.AddArc(new Rectangle(rect.Left, rect.Bottom - roundRectSize, roundRectSize, roundRectSize), 90, 90);
            gp.CloseAllFigures();
            gp.Flatten();
            
            return gp;
        }

        public static GraphicsPath CalcRoundRectPath(Rectangle rect)
        {
            GraphicsPath gp = new GraphicsPath();

            // The shorter side sets the diameter. A 100x30 rect gets 30-pixel half circles at both
            // ends, and a square goes to the else branch and becomes a circle.
            if (rect.Width > rect.Height)
            {
                gp.AddArc(rect.Left, rect.Top, rect.Height, rect.Height, 90, 180);
                gp.AddArc(rect.Right - rect.Height, rect.Top, rect.Height, rect.Height, 270, 180);
            }
            else
            {
                gp.AddArc(rect.Left, rect.Top, rect.Width, rect.Width, 180, 180);
                gp.AddArc(rect.Left, rect.Bottom - rect.Width, rect.Width, rect.Width, 0, 180);
            }

            gp.CloseAllFigures();
            return gp;
        }
    }
}
