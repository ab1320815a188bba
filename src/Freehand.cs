/*
 * Holds a freehand outline as an ordered list of points added one at a time, and keeps its
 * bounding box in StartBoundary (lowest X and Y) and EndBoundary (highest X and Y) after each
 * accepted point. ClosePrimitive can join the end back to the start, and LaserSpotIsInside then
 * treats the points as a polygon to decide whether a spot fits inside the outline.
 */
using System;
using System.Drawing;
using CommonTypesParms;
using DrawingItems;

namespace DrawingPrimitives
{
	/// <summary>
	/// freehand primitive.
	/// </summary>

	[Serializable]
	public class Freehand : DrawingPrimitive
	{
		public Freehand()
		{
			Type = drawingPrimitiveTypes.FREEHAND;
		}

		public override void AddPoint(System.Drawing.PointF p)
		{
			float lowestX, lowestY, highestX, highestY;
			int ilp;

			// A point too close to the last stored one, as judged by
			// NewPointLessThanFilterDistance, is dropped and the box is left unchanged; otherwise
			// the box is rebuilt from every stored point.
			ilp = NumberPoints - 1;
			if (ilp >= 0)
			{
				if (NewPointLessThanFilterDistance(p, (PointF)Points[ilp]))
					return;
			}
			Points.Add(p);
			NumberPoints++;
			lowestX = ((PointF)Points[0]).X;
			lowestY = ((PointF)Points[0]).Y;
			highestX = ((PointF)Points[0]).X;
			highestY = ((PointF)Points[0]).Y;
			//find the highest and lowest value of x and y so far.
			for (ilp = 0; ilp < NumberPoints; ilp++)
			{
				if (((PointF)Points[ilp]).X < lowestX)
					lowestX = ((PointF)Points[ilp]).X;
				if (((PointF)Points[ilp]).Y < lowestY)
					lowestY = ((PointF)Points[ilp]).Y;
				if (((PointF)Points[ilp]).X > highestX)
					highestX = ((PointF)Points[ilp]).X;
				if (((PointF)Points[ilp]).Y > highestY)
					highestY = ((PointF)Points[ilp]).Y;
			}
			StartBoundary.X = lowestX;
			StartBoundary.Y = lowestY;
			EndBoundary.X = highestX;
			EndBoundary.Y = highestY;
		}

		public override void ClosePrimitive(int closeDistancePixels, float reversescale)
		{
			if (NumberPoints < 2)
				return;

			PointF firstPoint = new PointF(0.0f, 0.0f);
			PointF lastPoint = new PointF(0.0f, 0.0f);
			int i = 0;
			int firstIndex;
			double closeDistance;

			firstPoint.X = ((PointF)Points[i]).X;
			firstPoint.Y = ((PointF)Points[i]).Y;
			firstIndex = i;
			// Only the last point is compared with the first: the loop body ends in a break on
			// every path, so it runs at most once.
			i = NumberPoints - 1;
			while (i > firstIndex)
			{
				lastPoint.X = ((PointF)Points[i]).X;
				lastPoint.Y = ((PointF)Points[i]).Y;
				closeDistance = Math.Sqrt(((lastPoint.X - firstPoint.X) * (lastPoint.X - firstPoint.X)) +
					((lastPoint.Y - firstPoint.Y) * (lastPoint.Y - firstPoint.Y)));
				// The distance is scaled by reversescale before it is compared with
				// closeDistancePixels; when close enough, a copy of the first point is appended so
				// the outline ends where it began.
				float closeDistanceScaled = (float)closeDistance * reversescale;
				if (!float.IsNaN(closeDistanceScaled))
				{
					if (closeDistanceScaled <= closeDistancePixels)
					{
						Points.Add(firstPoint);
						NumberPoints++;
						break;
					}
				}
				break;
			}
		}

		public override void CalculatePoints()
		{
		}

		public override bool RemovePoint(int index)
		{
			Points.RemoveAt(index);
			NumberPoints--;
			return (true);
		}

		public override bool RemoveAllPoints()
		{
			Points.Clear();
			NumberPoints = 0;
			return (true);
		}


		//Freehand
		public override bool LaserSpotIsInside(float x, float y, float radius, float outerRadius)
		{
			bool inside_flag;

			PointF vtx0, vtx1, tvect;
			float radiusSquared;
			double distanceSquared;

			inside_flag = false;
			vtx0 = new System.Drawing.PointF(0, 0);
			vtx1 = new System.Drawing.PointF(0, 0);
			tvect = new System.Drawing.PointF(0, 0);
			// A spot whose outer radius would reach past the bounding box on any side is rejected
			// before the polygon test.
			if (((x - outerRadius) < StartBoundary.X) ||
				((x + outerRadius) > EndBoundary.X) ||
				((y - outerRadius) < StartBoundary.Y) ||
				((y + outerRadius) > EndBoundary.Y))
				return (false);
			radiusSquared = radius * radius;

			vtx0 = (PointF)Points[Points.Count - 1];
			for (int il = 0; il < Points.Count; il++)
			{
				vtx1 = (PointF)Points[il];
				if (radius > 0)
				{
					tvect.X = vtx1.X - x;
					tvect.Y = vtx1.Y - y;
					distanceSquared = (tvect.X * tvect.X) + (tvect.Y * tvect.Y);
					if (distanceSquared < radiusSquared)
						return (false);
				}
				// Each edge runs from vtx0 to vtx1, beginning with the closing edge from the last
				// point to the first. The sign of this cross product shows which side of the edge
				// the spot lies on, and an edge crossing the spot's horizontal line toggles the
				// flag only when it lies left of the spot: edge (0,0) to (0,10) with spot (5,5)
				// gives -50 and toggles.
				tvect.Y = (y - vtx0.Y) * (vtx1.X - vtx0.X) - (x - vtx0.X) * (vtx1.Y - vtx0.Y);

				if (vtx0.Y <= y)
				{
					if (vtx1.Y > y && tvect.Y < 0)
						inside_flag = !inside_flag;
				}
				else
				{
					if (vtx1.Y <= y && tvect.Y > 0)
						inside_flag = !inside_flag;

				}
				vtx0 = vtx1;
			}
			return (inside_flag);
		}


	}

}
