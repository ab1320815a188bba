/*
 * Checks each primitive's outline building, point editing, laser-spot test and areas with small
 * hand-worked boxes and paths, then checks the filter distance and the edge cases. The helpers
 * build a fresh primitive for each fact, except in the filter test, which adds points to the same
 * object again so that later points are compared with earlier ones.
 */
using System;
using System.Drawing;
using DrawingItems;
using DrawingPrimitives;
using Xunit;

namespace DrawingPrimitives.Tests
{
	/// <summary>
	/// One test for each thing the primitives do, then the rules they rest on.
	/// </summary>
	public class PrimitiveTests
	{
		/// <summary>
		/// Reads xy as x,y pairs, so the array must have an even length. Each pair goes through
		/// AddPoint, which means the primitive's own filtering applies.
		/// </summary>
		private static DrawingPrimitive Make(DrawingPrimitive item, params float[] xy)
		{
			for (int i = 0; i < xy.Length; i += 2)
				item.AddPoint(new PointF(xy[i], xy[i + 1]));
			return (item);
		}

		private static DrawingPrimitive CircleInBox()
		{
			DrawingPrimitive circle = Make(new Circle(), 100, 60, 0, 0);
			circle.CalculatePoints();
			return (circle);
		}

		private static DrawingPrimitive ClosedFreehand()
		{
			DrawingPrimitive freehand = Make(new Freehand(), 0, 0, 40, 0, 40, 40, 0, 40, 0, 8);
			freehand.ClosePrimitive(4, 0.5f);
			return (freehand);
		}

		[Fact]
		public void CircleFromUserPoints()
		{
			DrawingPrimitive circle = CircleInBox();
			Assert.Equal(new PointF(0, 0), circle.StartBoundary);
			Assert.Equal(new PointF(100, 60), circle.EndBoundary);
			Assert.Equal(new PointF(50, 30), circle.CenterPoint);
			// The radius is half the shorter side of the 100 by 60 box. The outline repeats its
			// first point at the end.
			Assert.Equal(30f, circle.Radius);
			Assert.Equal(circle.Points[0], circle.Points[circle.Points.Count - 1]);
			Assert.Equal(circle.Points.Count, circle.NumberPoints);
			foreach (PointF p in circle.Points)
				Assert.Equal(30.0, Math.Sqrt((p.X - 50) * (p.X - 50) + (p.Y - 30) * (p.Y - 30)), 3);
		}

		[Fact]
		public void RectangleOutlineFromTwoCorners()
		{
			float[] xy = { 0, 0, 0, 1, 0, 2, 1, 2, 2, 2, 3, 2, 3, 1, 3, 0, 2, 0, 1, 0 };
			// the same box from any pair of opposite corners
			float[] corners = { 0, 0, 3, 2, 3, 0, 0, 2, 0, 2, 3, 0 };
			for (int c = 0; c < corners.Length; c += 4)
			{
				DrawingPrimitive rectangle = new DrawingPrimitives.Rectangle();
				rectangle.StartBoundary = new PointF(corners[c], corners[c + 1]);
				rectangle.EndBoundary = new PointF(corners[c + 2], corners[c + 3]);
				// The extra point should have no effect, because the expected outline depends only
				// on the two corners.
				rectangle.AddPoint(new PointF(9, 9));
				rectangle.CalculatePoints();
				Assert.Equal(10, rectangle.NumberPoints);
				// The outline walks the perimeter in unit steps: up the left side, across the top,
				// down the right side and back along the bottom. It does not repeat (0,0).
				for (int i = 0; i < 10; i++)
					Assert.Equal(new PointF(xy[2 * i], xy[2 * i + 1]), rectangle.Points[i]);
			}
		}

		[Fact]
		public void FreehandOutlineClosesWithinDistance()
		{
			// (40,0.5) lies 0.5 from (40,0), which is under the default filter distance of 1, so
			// it is dropped and 5 points remain.
			DrawingPrimitive open = Make(new Freehand(), 0, 0, 40, 0, 40, 0.5f, 40, 40, 0, 40, 0, 8);
			Assert.Equal(5, open.NumberPoints);
			// EndBoundary is the far corner of the box, not the last point (0,8).
			Assert.Equal(new PointF(40, 40), open.EndBoundary);
			// A close distance of 3 leaves the outline open and a distance of 4 closes it, so the
			// check depends on the distance.
			open.ClosePrimitive(3, 0.5f);
			Assert.Equal(5, open.Points.Count);
			open.ClosePrimitive(4, 0.5f);
			Assert.Equal(6, open.NumberPoints);
			Assert.Equal(new PointF(0, 0), open.Points[5]);
			DrawingPrimitive single = Make(new Freehand(), 5, 5);
			// A single point is never closed onto itself.
			single.ClosePrimitive(100, 1);
			Assert.Single(single.Points);
		}

		[Fact]
		public void GlueLineKeepsItsPoints()
		{
			DrawingPrimitive line = Make(new SausageLine(), 0, 0, 3, 4, 3, 4.5f, 3, 10);
			Assert.Equal(3, line.NumberPoints);
			Assert.Equal(new PointF(0, 0), line.StartBoundary);
			Assert.Equal(new PointF(3, 10), line.EndBoundary);
		}

		[Fact]
		public void EditingPoints()
		{
			DrawingPrimitive circle = Make(new Circle(), 0, 0, 10, 10);
			// Index 2 is out of range for two points. Once one point is removed, index 1 is out of
			// range as well.
			Assert.False(circle.RemovePoint(2));
			Assert.True(circle.RemovePoint(1));
			Assert.False(circle.RemovePoint(1));
			Assert.True(circle.RemoveAllPoints());
			Assert.False(circle.RemovePoint(0));
			foreach (DrawingPrimitive item in new DrawingPrimitive[] { Make(new Freehand(), 0, 0, 3, 4, 3, 10), Make(new SausageLine(), 0, 0, 3, 4, 3, 10) })
			{
				Assert.True(item.RemovePoint(1));
				Assert.Equal(new PointF(3, 10), item.Points[1]);
				Assert.Equal(item.Points.Count, item.NumberPoints);
				Assert.True(item.RemoveAllPoints());
				Assert.Equal(0, item.NumberPoints);
				Assert.Empty(item.Points);
			}
			// A rectangle with no points still reports success.
			Assert.True(new DrawingPrimitives.Rectangle().RemovePoint(5));
		}

		[Fact]
		public void LaserSpotIsInside()
		{
			DrawingPrimitive circle = CircleInBox();
			Assert.True(circle.LaserSpotIsInside(50, 30, 5, 5));
			Assert.False(circle.LaserSpotIsInside(90, 30, 5, 5));
			// A spot radius of 40 exceeds the circle's radius of 30, so the spot cannot fit even
			// at the centre.
			Assert.False(circle.LaserSpotIsInside(50, 30, 40, 40));
			DrawingPrimitive freehand = ClosedFreehand();
			Assert.True(freehand.LaserSpotIsInside(20, 20, 2, 3));
			// The point (38,20) is 2 from the edge at x=40, so the outer radius of 3 crosses that
			// edge.
			Assert.False(freehand.LaserSpotIsInside(38, 20, 2, 3));
			Assert.False(freehand.LaserSpotIsInside(3, 9, 4, 3));
			DrawingPrimitive line = Make(new SausageLine(), 0, 0, 3, 4, 3, 10);
			Assert.True(line.LaserSpotIsInside(3, 5.5f, 1, 1.5f));
			Assert.False(line.LaserSpotIsInside(10, 10, 1, 1));
			Assert.True(new DrawingPrimitives.Rectangle().LaserSpotIsInside(99, 99, 1, 1));
		}

		[Fact]
		public void CutAndCaptureAreas()
		{
			DrawingPrimitive circle = CircleInBox();
			// π × 30² ≈ 2827.4, computed by the shoelace formula over the generated outline.
			Assert.Equal(2827.4f, circle.CalcCutArea(), 1);
			Assert.Equal(circle.CalcCutArea(), circle.CalcCaptureArea());
			DrawingPrimitive rectangle = new DrawingPrimitives.Rectangle();
			rectangle.EndBoundary = new PointF(3, 2);
			// No points have been calculated, yet the expected 6 = 3 × 2 comes from the corners
			// alone.
			Assert.Equal(6f, rectangle.CalcCutArea());
			DrawingPrimitive freehand = ClosedFreehand();
			Assert.Equal(1600f, freehand.CalcCutArea());
			Assert.Equal(1600f, freehand.CalcCaptureArea());
			DrawingPrimitive line = Make(new SausageLine(), 0, 0, 3, 4, 3, 10);
			// The cut area is 0 even though these points enclose area. The capture area is the
			// path length 5 + 6.
			Assert.Equal(0f, line.CalcCutArea());
			Assert.Equal(11f, line.CalcCaptureArea(), 4);
		}

		[Fact]
		public void FilterDistanceDropsOnlyCloserPoints()
		{
			foreach (DrawingPrimitive item in new DrawingPrimitive[] { new Circle(), new Freehand(), new SausageLine() })
			{
				// The point (10.6,10.6) is about 0.85 from (10,10), so it is dropped. The next
				// call's (11,10) is exactly 1 away, which is not less than 1, so it is kept.
				Make(item, 0, 0, 10, 10, 10.6f, 10.6f);
				Assert.Equal(new PointF(10, 10), item.EndBoundary);
				Make(item, 11, 10);
				Assert.Equal(new PointF(11, 10), item.EndBoundary);
			}
		}

		[Fact]
		public void CircleSmallAndOnePointBoxes()
		{
			DrawingPrimitive small = Make(new Circle(), 0, 0, 20, 20);
			small.CalculatePoints();
			// the finer step of a box under 40 high gives 47 points; a step of 1 would give 41
			Assert.Equal(47, small.NumberPoints);
			Assert.Equal(small.Points[0], small.Points[small.Points.Count - 1]);
			DrawingPrimitive dot = Make(new Circle(), 5, 5);
			dot.CalculatePoints();
			Assert.Equal(1, dot.NumberPoints);
		}

		[Fact]
		public void FreehandRefusesSpotInNotch()
		{
			// A U shape whose notch spans x 10 to 20 and y 10 to 30. The spot (15,20) falls in the
			// notch, and (5,20) falls in the left arm.
			DrawingPrimitive u = Make(new Freehand(), 0, 0, 30, 0, 30, 30, 20, 30, 20, 10, 10, 10, 10, 30, 0, 30);
			Assert.False(u.LaserSpotIsInside(15, 20, 1, 1));
			Assert.True(u.LaserSpotIsInside(5, 20, 1, 1));
		}
	}
}
