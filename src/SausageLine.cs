/*
 * Keeps a glue line as an ordered list of points added one at a time, with the same distance
 * filter and bounding-box update as the freehand outline. It has no cut area, its capture area is
 * the length of the line, and a spot counts as touching it when any stored point lies within the
 * spot's outer radius.
 */
using System;
using System.Drawing;
using CommonTypesParms;
using DrawingItems;

namespace DrawingPrimitives
{
	/// <summary>
	/// sausage (glue) line primitive.
	/// </summary>
	[Serializable]
	public class SausageLine : DrawingPrimitive
	{
		public SausageLine ()
		{
			Type = drawingPrimitiveTypes.SAUSAGELINE;
		}

		public override void AddPoint(System.Drawing.PointF p)
		{
			float lowestX, lowestY, highestX, highestY;
			int ilp;

			// As with the freehand outline, a point within filter distance of the last one is
			// dropped.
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
			for(ilp = 0 ; ilp < NumberPoints ; ilp++)
			{
				if(((PointF)Points[ilp]).X < lowestX)
					lowestX = ((PointF)Points[ilp]).X;
				if(((PointF)Points[ilp]).Y < lowestY)
					lowestY = ((PointF)Points[ilp]).Y;
				if(((PointF)Points[ilp]).X > highestX)
					highestX = ((PointF)Points[ilp]).X;
				if(((PointF)Points[ilp]).Y > highestY)
					highestY = ((PointF)Points[ilp]).Y;
			}
			StartBoundary.X = lowestX;
			StartBoundary.Y = lowestY;
			EndBoundary.X = highestX;
			EndBoundary.Y = highestY;
		}

		public override void ClosePrimitive(int closeDistancePixels, float reversescale)
		{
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

		public override bool LaserSpotIsInside(float x, float y, float radius, float outerRadius)
		{
			double distanceSquared;
			double radiusSquared;
			PointF testPoint;

			testPoint = new PointF(0, 0);
			// Only outerRadius is used here; a point exactly on the edge of that circle still
			// counts because the test is inclusive.
			radiusSquared = outerRadius * outerRadius;
			for (int ilp = 0; ilp < NumberPoints; ilp++)
			{
				testPoint = (PointF)Points[ilp];
				distanceSquared = ((testPoint.X - x) * (testPoint.X - x)) +
					((testPoint.Y - y) * (testPoint.Y - y));
				if (distanceSquared <= radiusSquared)
					return (true); //a point must be inside
			}
			return (false);
		}

		//Glue line
		public override float CalcCutArea()
		{
			return (0.0f);
		}

		//Glue line
		public override float CalcCaptureArea()
		{
			double dist = 0.0;
			float diffx, diffy;
			PointF p1, p2;

			// Adds up the lengths of consecutive segments, so fewer than two points gives 0; for
			// (0,0), (3,4), (3,10) the result is 5 + 6 = 11.
			for (int ilp = 0; ilp < (NumberPoints - 1); ilp++)
			{
				p1 = (PointF)Points[ilp];
				p2 = (PointF)Points[ilp + 1];
				diffx = p1.X - p2.X;
				diffy = p1.Y - p2.Y;
				dist += Math.Sqrt((diffx * diffx) + (diffy * diffy));
			}
			return ((float)dist);
		}
	}
}
