/*
 * Draws an ellipse inscribed in the item's Bounds, taking its constructors, color, fill color and
 * line width from the rectangle item it extends. Painting runs in layers: size labels first, then
 * the fill, then the outline, and the selection marker last, so later layers sit on top of earlier
 * ones.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace WelreNor.DataType.VG
{
    //椭圆
    public class VGIEllipse : VGIRect
    {
        public VGIEllipse(VG.IVGEditor paintPanel, short id, Color color, float lineWidth)
            : base(paintPanel, id, color, lineWidth)
        {
        }

        public VGIEllipse(VG.IVGEditor paintPanel, short id, Color color, Color fillColor, float lineWidth)
            : base(paintPanel, id, color, fillColor, lineWidth)
        {
        }

        //绘画类型
        public override VGIType VGItemType
        {
            get { return VGIType.Ellipse; }
        }

        //绘制自身
        public override void OnPaint(Graphics g)
        {
            // Size labels are drawn only while the ellipse is being edited or is selected.
            if (Editing == true 
                || Selected == true)
            {
                //绘制宽、高标记
                DrawWidthString(Bounds, g, Color, LineWidth);
                DrawHeightString(Bounds, g, Color);
            }

            //绘制填充色
            if (FillColor.A > 0)
            {
                // A fill color with alpha 0 counts as no fill, so only the outline is drawn.
                using (Brush b = new SolidBrush(FillColor))
                {
                    using (GraphicsPath gp = new GraphicsPath())
                    {
                        gp.AddEllipse(Bounds);
                        g.FillPath(b, gp);
                    }
                }
            }

            //绘制边框
            using (Pen pen = new Pen(Color, LineWidth))
            {
                // The outline is drawn after the fill so the fill does not cover the pen stroke.
                g.DrawEllipse(pen, Bounds);
            }

            //绘制选中标记（小方块）
            if (Selected == true)
                DrawFocusEllipse(g, Bounds);
        }
    }
}
