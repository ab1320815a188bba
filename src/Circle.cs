using System;
using System.Collections;
using System.Drawing;
using CommonTypesParms;
using DrawingItems;

namespace DrawingPrimitives
{
	/// <summary>
	/// circle primitive.
	/// The circle is drawn inside the bounding box of the points given.
	/// </summary>

	[Serializable]
	public class Circle : DrawingPrimitive
	{
		/// <summary>
		/// Raw user points. Only these set the bounding box; the outline made by CalculatePoints
		/// goes into Points.
		/// </summary>
		private ArrayList circlePoints = new ArrayList();
		protected int _NumberCirclePoints = 0;

		public Circle()
		{
			Type = drawingPrimitiveTypes.CIRCLE;
		}

		public override void AddPoint(System.Drawing.PointF p)
		{
			float LowestX, LowestY, HighestX, HighestY;
			int ilp;

			// A point within the filter distance of the last kept point is dropped and leaves the
			// bounding box unchanged.
			ilp = NumberCirclePoints - 1;
			if (ilp >= 0)
			{
				if (NewPointLessThanFilterDistance(p, (PointF)circlePoints[ilp]))
					return;
			}
			circlePoints.Add(p);
			NumberCirclePoints++;
			LowestX = ((PointF)circlePoints[0]).X;
			LowestY = ((PointF)circlePoints[0]).Y;
			HighestX = ((PointF)circlePoints[0]).X;
			HighestY = ((PointF)circlePoints[0]).Y;
			//find the highest and lowest value of x and y so far.
			for (ilp = 0; ilp < NumberCirclePoints; ilp++)
			{
				if (((PointF)circlePoints[ilp]).X < LowestX)
					LowestX = ((PointF)circlePoints[ilp]).X;
				if (((PointF)circlePoints[ilp]).Y < LowestY)
					LowestY = ((PointF)circlePoints[ilp]).Y;
				if (((PointF)circlePoints[ilp]).X > HighestX)
					HighestX = ((PointF)circlePoints[ilp]).X;
				if (((PointF)circlePoints[ilp]).Y > HighestY)
					HighestY = ((PointF)circlePoints[ilp]).Y;
			}
			// After this StartBoundary is always the lowest corner and EndBoundary the highest,
			// whatever order the points came in.
			StartBoundary.X = LowestX;
			StartBoundary.Y = LowestY;
			EndBoundary.X = HighestX;
			EndBoundary.Y = HighestY;
		}

		public override void ClosePrimitive(int closeDistancePixels, float reversescale)
		{
		}

		/// <summary>
		/// Builds the outline: left half from low Y to high Y, right half back down, then the first
		/// point again to close it. Points are appended to whatever Points already holds.
		/// </summary>
		public override void CalculatePoints()
		{
			PointF p;
			float i;
			float limit;
			float step;
			int index;
			float firstX, firstY;

			CalculateCenterPoint();
			// Radius is the smaller half-side of the box: X 0..100 and Y 0..60 give centre (50,30)
			// and radius 30.
			CalculateRadius();
			p = new PointF();
			step = 1.0f;
			if (StartBoundary.Y < EndBoundary.Y)
			{
				i = StartBoundary.Y;
				limit = EndBoundary.Y;
			}
			else
			{
				i = EndBoundary.Y;
				limit = StartBoundary.Y;
			}
			// small circles get a finer step so that enough points are made
			if (limit - i < 40.0f)
				step = (limit - i) / 40.0f;
			// A span under 40 steps by span / 40, so a box 20 high steps by 0.5 and still gets
			// about 40 rows per half. A zero span would give step 0 and the loops would never end,
			// hence the reset to 1.
			if (step == 0.0f)
				step = 1.0f;
			index = 0;
			// 99999 marks that no outline point has been kept yet.
			firstX = 99999.0f;
			firstY = 99999.0f;
			//draw from the bottom.
			while (i <= limit)
			{
				p.Y = i;
				// Rows further than Radius from the centre take the square root of a negative,
				// giving NaN. Those rows are skipped, which happens whenever the box is not
				// square.
				p.X = (float)(CenterPoint.X - Math.Sqrt(Radius * Radius - (i - CenterPoint.Y) * (i - CenterPoint.Y)));
				if (!float.IsNaN(p.X))
				{
					if (firstX == 99999.0f)
					{
						firstX = p.X;
						firstY = p.Y;
					}
					AddToPoints(p, ref index);
				}
				i += step;
			}
			// i is not reset, so the second pass starts just above the top row where the first one
			// stopped.
			if (StartBoundary.Y < EndBoundary.Y)
			{
				limit = StartBoundary.Y;
			}
			else
			{
				limit = EndBoundary.Y;
			}
			// Redraw, but backwards starting from the top of the circle so that the 
			// scanlines are joined up in the correct order
			while (i >= limit)
			{
				p.Y = i;
				p.X = (float)(CenterPoint.X + Math.Sqrt(Radius * Radius - (i - CenterPoint.Y) * (i - CenterPoint.Y)));
				if (!float.IsNaN(p.X))
					AddToPoints(p, ref index);
				i -= step;
			}
			// close the outline with the first point
			if (firstX != 99999.0f)
			{
				p.X = firstX;
				p.Y = firstY;
				AddToPoints(p, ref index);
			}
		}

		public override bool RemovePoint(int index)
		{
			if ((index < 0) || (index >= NumberCirclePoints))
				return false;
			circlePoints.RemoveAt(index);
			NumberCirclePoints--;
			return (true);
		}

		public override bool RemoveAllPoints()
		{
			circlePoints.Clear();
			NumberCirclePoints = 0;
			return (true);
		}

		//circle
		public override bool LaserSpotIsInside(float x, float y, float radius, float outerRadius)
		{
			//this is the simple case - if the entire circle radius is smaller than the overall line - it is INSIDE
			if ((radius < Radius) && (((x - CenterPoint.X) * (x - CenterPoint.X))
				+ ((y - CenterPoint.Y) * (y - CenterPoint.Y))) <
				((Radius - radius) * (Radius - radius)))
				return (true);
			return (false);
		}

		//circle
		// area = r^2 * Pi
		public override float CalcCutArea()
		{
			// Also stored in _Area; Radius 30 gives about 2827.4.
			_Area = Radius * Radius * (float)Math.PI;
			return (_Area);
		}

		public void AddToPoints(System.Drawing.PointF p, ref int index)
		{
			int ilp;

			// Filters against the last outline point, so the real spacing can be wider than the
			// step chosen in CalculatePoints.
			ilp = NumberPoints - 1;
			if (ilp >= 0)
			{
				if (NewPointLessThanFilterDistance(p, (PointF)Points[ilp]))
					return;
			}
			Points.Add(p);
			NumberPoints++;
		}

		/// <summary>
		/// Calculate the center of the circle given that it is the middle between
		/// the two given x,y points.
		/// </summary>
		private void CalculateCenterPoint()
		{
			if (StartBoundary.X < EndBoundary.X)
				CenterPoint.X = StartBoundary.X + ((EndBoundary.X - StartBoundary.X) / 2);
			else
				CenterPoint.X = EndBoundary.X + ((StartBoundary.X - EndBoundary.X) / 2);
			if (StartBoundary.Y < EndBoundary.Y)
				CenterPoint.Y = StartBoundary.Y + ((EndBoundary.Y - StartBoundary.Y) / 2);
			else
				CenterPoint.Y = EndBoundary.Y + ((StartBoundary.Y - EndBoundary.Y) / 2);
			return;
		}

		/// <summary>
		/// This function uses the smaller difference from the circle center to its
		/// bounding box x,y values and sets the radius to that dimension.
		/// </summary>
		private void CalculateRadius()
		{
			// Radius in pixels
			if (Math.Abs(EndBoundary.Y - CenterPoint.Y) < Math.Abs(StartBoundary.X - CenterPoint.X))
				Radius = Math.Abs(EndBoundary.Y - CenterPoint.Y);
			else
				Radius = Math.Abs(StartBoundary.X - CenterPoint.X);
			return;
		}

		/// <summary>
		/// Must stay equal to circlePoints.Count, because AddPoint reads the last point through it.
		/// </summary>
		public int NumberCirclePoints
		{
			get { return (_NumberCirclePoints); }
			set { _NumberCirclePoints = value; }
		}
	}
}
