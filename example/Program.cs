/*
 * Builds one primitive of each kind, gives each one points the way that kind needs, and prints
 * what it computes. The circle and rectangle need CalculatePoints before their outlines exist, and
 * the freehand outline needs ClosePrimitive before it is closed.
 */
using System;
using System.Drawing;
using DrawingItems;
using DrawingPrimitives;

namespace Example
{
	/// <summary>
	/// Draws each primitive and prints what the library computes for it.
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			DrawingPrimitive circle = new Circle();
			circle.AddPoint(new PointF(0, 0));
			circle.AddPoint(new PointF(100, 60));
			// The corners (0,0) and (100,60) give centre (50,30) and radius 30, which is half the
			// shorter side, so the printed cut area is about 2827.4.
			circle.CalculatePoints();
			Console.WriteLine("Circle: centre {0}, radius {1}, {2} outline points, cut area {3:F1}",
				circle.CenterPoint, circle.Radius, circle.NumberPoints, circle.CalcCutArea());
			Console.WriteLine("  spot (50,30) inside: {0}, spot (90,30) inside: {1}",
				circle.LaserSpotIsInside(50, 30, 5, 5), circle.LaserSpotIsInside(90, 30, 5, 5));

			// The name is qualified because System.Drawing, which is also imported, has its own
			// Rectangle.
			DrawingPrimitive rectangle = new DrawingPrimitives.Rectangle();
			rectangle.StartBoundary = new PointF(0, 0);
			rectangle.EndBoundary = new PointF(3, 2);
			rectangle.CalculatePoints();
			Console.Write("Rectangle: {0} points", rectangle.NumberPoints);
			foreach (PointF p in rectangle.Points)
				Console.Write(" ({0},{1})", p.X, p.Y);
			Console.WriteLine(", cut area {0}", rectangle.CalcCutArea());

			DrawingPrimitive freehand = new Freehand();
			foreach (PointF p in new PointF[] { new PointF(0, 0), new PointF(40, 0), new PointF(40, 40), new PointF(0, 40), new PointF(0, 8) })
				freehand.AddPoint(p);
			// The last point (0,8) lies 8 from the first point, and a close distance of 4 at scale
			// 0.5 appends (0,0).
			freehand.ClosePrimitive(4, 0.5f);
			Console.WriteLine("Freehand: {0} points, cut area {1}", freehand.NumberPoints, freehand.CalcCutArea());
			Console.WriteLine("  spot (20,20) inside: {0}, spot (38,20) inside: {1}",
				freehand.LaserSpotIsInside(20, 20, 2, 3), freehand.LaserSpotIsInside(38, 20, 2, 3));

			DrawingPrimitive line = new SausageLine();
			foreach (PointF p in new PointF[] { new PointF(0, 0), new PointF(3, 4), new PointF(3, 10) })
				line.AddPoint(p);
			// The capture area here is the path length: 5 from (0,0) to (3,4) plus 6 up to (3,10)
			// makes 11.
			Console.WriteLine("SausageLine: capture area (length) {0}", line.CalcCaptureArea());
			Console.WriteLine("  spot (3,5.5) on the line: {0}, spot (10,10) on the line: {1}",
				line.LaserSpotIsInside(3, 5.5f, 1, 1.5f), line.LaserSpotIsInside(10, 10, 1, 1));
		}
	}
}
