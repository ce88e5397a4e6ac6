using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelreNor.Misc
{
    /// <summary>
    /// 图元选择用的几何判断：点是否在矩形边框上、椭圆内、折线上。
    /// </summary>
    public static class Geometry
    {
        /// <summary>
        /// 点击线条时允许偏离的像素数
        /// </summary>
        public const int SafeGap = 4;

        /// <summary>
        /// 点在矩形的四条边上（离边不超过 SafeGap）
        /// </summary>
        public static bool IsPointOnRect(Rectangle rect, Point point)
        {
            List<Point> outline = new List<Point>();
            outline.Add(new Point(rect.Left, rect.Top));
            outline.Add(new Point(rect.Right, rect.Top));
            outline.Add(new Point(rect.Right, rect.Bottom));
            outline.Add(new Point(rect.Left, rect.Bottom));
            outline.Add(new Point(rect.Left, rect.Top));
            return IsPointOnLines(outline, point, SafeGap);
        }

        /// <summary>
        /// 点在矩形的内切椭圆内（含边上）
        /// </summary>
        public static bool IsPointInCircle(Rectangle rect, Point point)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return false;
            }
            double a = rect.Width / 2.0;
            double b = rect.Height / 2.0;
            double dx = (point.X - (rect.Left + a)) / a;
            double dy = (point.Y - (rect.Top + b)) / b;
            return dx * dx + dy * dy <= 1.0;
        }

        /// <summary>
        /// 点离折线的某一段不超过 gap；只有一个点时比较到该点的距离
        /// </summary>
        public static bool IsPointOnLines(List<Point> points, Point point, int gap)
        {
            if (points == null || points.Count == 0)
            {
                return false;
            }
            if (points.Count == 1)
            {
                return Distance(points[0], points[0], point) <= gap;
            }
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (Distance(points[i], points[i + 1], point) <= gap)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 点到线段 start-end 的距离
        /// </summary>
        private static double Distance(Point start, Point end, Point point)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            double t = 0;
            double lengthSquared = dx * dx + dy * dy;
            if (lengthSquared > 0)
            {
                t = ((point.X - start.X) * dx + (point.Y - start.Y) * dy) / lengthSquared;
                t = Math.Max(0, Math.Min(1, t));
            }
            double nearestX = start.X + t * dx - point.X;
            double nearestY = start.Y + t * dy - point.Y;
            return Math.Sqrt(nearestX * nearestX + nearestY * nearestY);
        }
    }
}
