/*
 * Fills simple marker shapes (diamond, triangle, rectangle, ellipse) with a solid colour on a GDI+
 * Graphics and can outline them too. Each shape has a rectangle form and a point form. The
 * rectangle form turns the rectangle into its centre and size and passes them to the point form.
 * The point form rebuilds the bounding box as the centre minus half the size and draws into it.
 * Both steps truncate the same way, so the box comes back unchanged: Left 10 and Width 21 give
 * centre 20, then left 20 - 10 = 10 and right 31.
 */
using System.Drawing;

namespace NORSALIO
{
    internal class DrawShape
    {       
        /// <summary>
        /// The centre is Left plus half the width, truncated. The full rectangle size is passed on,
        /// so the diamond touches all four edges of the rectangle.
        /// </summary>
        internal static void Diamond(Graphics g, Rectangle rct, Color itemColor, bool showBorder, Color borderColor)
        {
            int x = rct.Left + (rct.Right - rct.Left) / 2;
            int y = rct.Top + (rct.Bottom - rct.Top) / 2;
            DiamondAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), itemColor, showBorder, borderColor);
        }

        /// <summary>
        /// The vertices are the midpoints of the box's top, right, bottom and left edges, in that
        /// clockwise order. The outline is drawn after the fill so it stays visible on top.
        /// </summary>
        internal static void DiamondAtPoint(Graphics g, Point point, Size size, Color itemColor, bool showBorder, Color borderColor)
        {
            int top = point.Y - size.Height / 2;
            int left = point.X - size.Width / 2;
            int right = left + size.Width;
            int bottom = top + size.Height;
            Point[] pnts = new Point[4];
            pnts[0] = new Point(point.X, top);
            pnts[1] = new Point(right, point.Y);
            pnts[2] = new Point(point.X, bottom);
            pnts[3] = new Point(left, point.Y);
            g.FillPolygon(new SolidBrush(itemColor), pnts);
            if (showBorder)
            {
                g.DrawPolygon(new Pen(borderColor), pnts);
            }
        }

        internal static void Triangle(Graphics g, Rectangle rct, Color itemColor, bool showBorder, Color borderColor)
        {
            int x = rct.Left + (rct.Right - rct.Left) / 2;
            int y = rct.Top + (rct.Bottom - rct.Top) / 2;
            TriangleAtPoint(g, new Point(x, y), new Size(rct.Width,rct.Height), itemColor, showBorder,borderColor);
        }

        /// <summary>
        /// The apex is at the top centre of the box, and the base runs along the bottom edge from
        /// the left corner to the right corner.
        /// </summary>
        internal static void TriangleAtPoint(Graphics g, Point point, Size size, Color itemColor, bool showBorder, Color borderColor)
        {
            int top = point.Y - size.Height / 2;
            int left = point.X - size.Width / 2;
            int right = left + size.Width;
            int bottom = top + size.Height;
            Point[] pnts = new Point[3];
            pnts[0] = new Point(point.X, top);
            pnts[1] = new Point(left, bottom);
            pnts[2] = new Point(right, bottom);
            g.FillPolygon(new SolidBrush(itemColor), pnts);
            if (showBorder)
            {
                g.DrawPolygon(new Pen(borderColor), pnts);
            }
        }

        internal static void Square(Graphics g, Rectangle rct, Color itemColor, bool showBorder, Color borderColor)
        {
            int x = rct.Left + (rct.Right - rct.Left) / 2;
            int y = rct.Top + (rct.Bottom - rct.Top) / 2;
            SquareAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), itemColor, showBorder,borderColor);
        }

        /// <summary>
        /// Width and height are used as given, so a non-square size draws a non-square rectangle.
        /// </summary>
        internal static void SquareAtPoint(Graphics g, Point point, Size size, Color itemColor, bool showBorder, Color borderColor)
        {
            Rectangle rect = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
            g.FillRectangle(new SolidBrush(itemColor), rect);
            if (showBorder)
            {
                g.DrawRectangle(new Pen(borderColor), rect);
            }
        }

        internal static void Circle(Graphics g, Rectangle rct, Color itemColor,bool showBorder, Color borderColor)
        {
            int x = rct.Left + (rct.Right - rct.Left) / 2;
            int y = rct.Top + (rct.Bottom - rct.Top) / 2;
            CircleAtPoint(g, new Point(x, y), new Size(rct.Width, rct.Height), itemColor, showBorder,borderColor);
        }

        /// <summary>
        /// Draws the ellipse inscribed in the box, which is a circle only when width and height are
        /// equal.
        /// </summary>
        internal static void CircleAtPoint(Graphics g, Point point, Size size, Color itemColor, bool showBorder, Color borderColor)
        {
            Rectangle rect = new Rectangle(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height);
            g.FillEllipse(new SolidBrush(itemColor), rect);
            if (showBorder)
            {
                g.DrawEllipse(new Pen(borderColor), rect);
            }
        }
    }
}
