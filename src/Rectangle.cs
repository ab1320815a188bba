/*
 * Turns the two boundary corners into an outline of points spaced one unit apart by walking the
 * four sides in turn, and reports the area as the width times the height of those corners.
 */
using System;
using System.Drawing;
using CommonTypesParms;
using DrawingItems;

namespace DrawingPrimitives
{
	/// <summary>
	/// rectangle (square) primitive.
	/// The method takes two co-ordinates, forming a rectangle,
	/// which is used to complete a Polygon.
	/// </summary>
	public class Rectangle : DrawingPrimitive
	{
		public Rectangle()
		{
			Type = drawingPrimitiveTypes.RECTANGLE;
		}

		public override void AddPoint(System.Drawing.PointF p)
		{
		}

		public override void ClosePrimitive(int closeDistancePixels, float reversescale)
		{
		}

		public override void CalculatePoints()
		{
			float x, y, limit;
			PointF tPoint;

			//for a square just fill the points with the extent values you already have.
			tPoint = new PointF();
			// The left side comes first, from the lower Y up to the higher at the smaller X; each
			// loop leaves x or y at the value where the next side starts.
			x = Math.Min(StartBoundary.X, EndBoundary.X);
			if (StartBoundary.Y < EndBoundary.Y)
			{
				y = StartBoundary.Y;
				limit = EndBoundary.Y;
			}
			else
			{
				y = EndBoundary.Y;
				limit = StartBoundary.Y;
			}
			// For corners (0,0) and (3,2) the walk gives (0,0),(0,1), then (0,2),(1,2),(2,2), then
			// (3,2),(3,1), then (3,0),(2,0),(1,0): ten points, without repeating the start corner.
			for (; y < limit; y++)
			{
				tPoint.Y = y;
				tPoint.X = x;
				// Points are appended without clearing earlier ones and without the distance
				// filter used by the other shapes.
				Points.Add(tPoint);
				NumberPoints++;
			}
			if (StartBoundary.X < EndBoundary.X)
			{
				x = StartBoundary.X;
				limit = EndBoundary.X;
			}
			else
			{
				x = EndBoundary.X;
				limit = StartBoundary.X;
			}
			for (; x < limit; x++)
			{
				tPoint.Y = y;
				tPoint.X = x;
				Points.Add(tPoint);
				NumberPoints++;
			}
			if (StartBoundary.Y < EndBoundary.Y)
			{
				limit = StartBoundary.Y;
				y = EndBoundary.Y;
			}
			else
			{
				limit = EndBoundary.Y;
				y = StartBoundary.Y;
			}
			for (; y > limit; y--)
			{
				tPoint.Y = y;
				tPoint.X = x;
				Points.Add(tPoint);
				NumberPoints++;
			}
			if (StartBoundary.X < EndBoundary.X)
			{
				limit = StartBoundary.X;
				x = EndBoundary.X;
			}
			else
			{
				limit = EndBoundary.X;
				x = StartBoundary.X;
			}
			for (; x > limit; x--)
			{
				tPoint.Y = y;
				tPoint.X = x;
				Points.Add(tPoint);
				NumberPoints++;
			}
		}

		public override bool RemovePoint(int index)
		{
			return (true);
		}

		public override bool RemoveAllPoints()
		{
			return (true);
		}

		//Rectangle
		public override bool LaserSpotIsInside(float x, float y, float radius, float outerRadius)
		{
			return (true);
		}

		//Rectangle
		public override float CalcCutArea()
		{
			// The corners need not be ordered; Abs gives 6 for (0,0) and (3,2) either way round.
			return (Math.Abs(StartBoundary.X - EndBoundary.X) * Math.Abs(StartBoundary.Y - EndBoundary.Y));
		}
	}
}
