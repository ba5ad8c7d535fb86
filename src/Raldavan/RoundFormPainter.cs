/*
 * Paint handlers that give forms and game buttons cut corners by replacing the control's Region
 * with a polygon built from its current size. Because the region is rebuilt on every paint, the
 * shape follows the control when it is resized. Each handler casts sender to the type it expects,
 * so attaching it to another kind of control throws InvalidCastException.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Raldavan
{
    //外形样式
    public static class RoundFormPainter
    {
        /// <summary>
        /// Traces the outline clockwise starting on the left edge. Each corner steps inward over
        /// five pixels in a staircase through offsets 5, 3, 2 and 1. On a 100 by 40 form, the top
        /// edge runs from x 5 to 95 and the left edge from y 5 to 35.
        /// </summary>
        public static void Paint(object sender, PaintEventArgs e)
        {
            Form form = (Form)sender;
            List<Point> points = new List<Point>();
            int width = form.Width;
            int height = form.Height;
            points.Add(new Point(0, 5)); points.Add(new Point(1, 5));
            points.Add(new Point(1, 3)); points.Add(new Point(2, 3));
            points.Add(new Point(2, 2)); points.Add(new Point(3, 2));
            points.Add(new Point(3, 1)); points.Add(new Point(5, 1));
            points.Add(new Point(5, 0)); points.Add(new Point(width - 5, 0));
            points.Add(new Point(width - 5, 1)); points.Add(new Point(width - 3, 1));
            points.Add(new Point(width - 3, 2)); points.Add(new Point(width - 2, 2));
            points.Add(new Point(width - 2, 3)); points.Add(new Point(width - 1, 3));
            points.Add(new Point(width - 1, 5)); points.Add(new Point(width, 5));
            points.Add(new Point(width, height - 5)); points.Add(new Point(width - 1, height - 5));
            points.Add(new Point(width - 1, height - 3)); points.Add(new Point(width - 2, height - 3));
            points.Add(new Point(width - 2, height - 2)); points.Add(new Point(width - 3, height - 2));
            points.Add(new Point(width - 3, height - 1)); points.Add(new Point(width - 5, height - 1));
            points.Add(new Point(width - 5, height)); points.Add(new Point(5, height));
            points.Add(new Point(5, height - 1)); points.Add(new Point(3, height - 1));
            points.Add(new Point(3, height - 2)); points.Add(new Point(2, height - 2));
            points.Add(new Point(2, height - 3)); points.Add(new Point(1, height - 3));
            points.Add(new Point(1, height - 5)); points.Add(new Point(0, height - 5));
            Point[] mPoints = points.ToArray();

            // The path is needed only to build the Region, so it is disposed right after.
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(mPoints);
            form.Region = new Region(gp);
            gp.Dispose();
        }
        /// <summary>
        /// Uses the same scheme with three-pixel corners: a one-pixel step plus a diagonal from
        /// (1,3) to (3,1). Repeated consecutive points add zero-length edges and leave the shape
        /// unchanged.
        /// </summary>
        public static void Paint2(object sender, PaintEventArgs e)
        {
            Form form = (Form)sender;
            List<Point> points = new List<Point>();
            int width = form.Width;
            int height = form.Height;
            points.Add(new Point(0, 3)); points.Add(new Point(1, 3));
            points.Add(new Point(1, 3)); points.Add(new Point(3, 1));
            points.Add(new Point(3, 1)); points.Add(new Point(3, 0));
            points.Add(new Point(width - 3, 0)); points.Add(new Point(width - 3, 1));
            points.Add(new Point(width - 3, 1)); points.Add(new Point(width - 1, 3));
            points.Add(new Point(width - 1, 3)); points.Add(new Point(width, 3));
            points.Add(new Point(width, height - 3)); points.Add(new Point(width - 1, height - 3));
            points.Add(new Point(width - 1, height - 3)); points.Add(new Point(width - 3, height - 1));
            points.Add(new Point(width - 3, height - 1)); points.Add(new Point(width - 3, height));
            points.Add(new Point(3, height)); points.Add(new Point(3, height - 1));
            points.Add(new Point(3, height - 1)); points.Add(new Point(1, height - 3));
            points.Add(new Point(1, height - 3)); points.Add(new Point(0, height - 3));
            Point[] mPoints = points.ToArray();
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(mPoints);
            form.Region = new Region(gp);
            gp.Dispose();
        }
        /// <summary>
        /// Builds the same outline as Paint2 but casts sender to GameBtn and reads its size from
        /// that button.
        /// </summary>
        public static void PaintBtn(object sender, PaintEventArgs e)
        {
            GameBtn form = (GameBtn)sender;
            List<Point> points = new List<Point>();
            int width = form.Width;
            int height = form.Height;
            points.Add(new Point(0, 3));points.Add(new Point(1, 3));
            points.Add(new Point(1, 3));points.Add(new Point(3, 1)); 
            points.Add(new Point(3, 1));points.Add(new Point(3, 0));
            points.Add(new Point(width - 3, 0));points.Add(new Point(width - 3, 1));
            points.Add(new Point(width - 3, 1));points.Add(new Point(width - 1, 3));
            points.Add(new Point(width - 1, 3));points.Add(new Point(width, 3));
            points.Add(new Point(width, height - 3));points.Add(new Point(width - 1, height - 3));
            points.Add(new Point(width - 1, height - 3));points.Add(new Point(width - 3, height - 1));
            points.Add(new Point(width - 3, height - 1));points.Add(new Point(width - 3, height));
            points.Add(new Point(3, height));points.Add(new Point(3, height - 1));
            points.Add(new Point(3, height - 1));points.Add(new Point(1, height - 3));
            points.Add(new Point(1, height - 3));points.Add(new Point(0, height - 3));
            Point[] mPoints = points.ToArray();

            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(mPoints);
            form.Region = new Region(gp);
            gp.Dispose();
        }
    }
}
