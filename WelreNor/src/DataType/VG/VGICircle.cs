/*
 * Circle item drawn as an ellipse in Bounds, taking everything else from VGISquare; it adds its
 * own painting with the ellipse focus outline and a hit test on the ellipse and its stroke.
 */
using System.Drawing;
using WelreNor.Misc;

namespace WelreNor.DataType.VG
{
    /// <summary>
    /// 圆形图元
    /// </summary>
    public class VGICircle : VGISquare
    {
        public VGICircle(IVGEditor paintPanel, short id, Color color, float lineWidth)
            : base(paintPanel, id, color, lineWidth) { }

        public VGICircle(IVGEditor paintPanel, short id, Color color, Color fillColor, float lineWidth)
            : base(paintPanel, id, color, fillColor, lineWidth) { }

        /// <summary>
        /// Written first by WriteToNetworkPackage, so a receiver's VGFactory gets Circle when it
        /// rebuilds this item.
        /// </summary>
        public override VGIType VGItemType
        {
            get
            {
                return VGIType.Circle;
            }
        }

        /// <summary>
        /// The width label shows while editing or selected. The fill is drawn before the outline, so it
        /// leaves the whole stroke visible, and only when the fill colour is not fully clear.
        /// </summary>
        public override void OnPaint(Graphics g)
        {
            if (Editing || Selected)
            {
                DrawWidthString(Bounds, g, Color, LineWidth);
            }
            if (FillColor.A > 0)
            {
                using (Brush brush = new SolidBrush(FillColor))
                using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddEllipse(Bounds);
                    g.FillPath(brush, path);
                }
            }
            using (Pen pen = new Pen(this.Color, this.LineWidth))
            {
                g.DrawEllipse(pen, Bounds);
            }

            // The focus outline follows the ellipse, with rings FocusGap outside and inside
            // Bounds.
            if (Selected)
            {
                DrawFocusEllipse(g, this.Bounds);
            }
        }

        /// <summary>
        /// A hit is either the whole ellipse inside the selection, or the selection's top-left
        /// corner lying in the ring between Bounds grown and shrunk by half the line width. The
        /// half is truncated: width 5 gives 2, and width 1 gives 0, which leaves both rectangles
        /// equal to Bounds.
        /// </summary>
        public override bool HitTest(Rectangle selectedArea)
        {
            if (Editable)
            {
                if (selectedArea.Contains(Bounds))
                {
                    return true;
                }

                Rectangle rcOuter = this.Bounds;
                Rectangle rcIner = this.Bounds;
                rcOuter.Inflate((int)(this.LineWidth / 2), (int)(this.LineWidth / 2));
                rcIner.Inflate((int)(-this.LineWidth / 2), (int)(-this.LineWidth / 2));
                if (Geometry.IsPointInCircle(rcOuter, selectedArea.Location) && !Geometry.IsPointInCircle(rcIner, selectedArea.Location))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

    }
}
