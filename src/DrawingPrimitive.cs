using System;
using System.Collections;
using System.Drawing;
using CommonTypesParms;

namespace DrawingItems
{
	/// <summary>
	/// Base of every drawing primitive: the outline points, the bounding box, the centre and
	/// radius, and the operations each kind of primitive provides.
	/// </summary>

	[Serializable]
	public abstract class DrawingPrimitive
	{
		protected drawingPrimitiveTypes _Type;
		protected int _NumberPoints = 0;
		protected ArrayList _Points = new ArrayList();
		protected float _Radius = 0.0f;
		protected float _FilterDistance = 1.0f;
		protected float _Area = 0.0f;

		/// <summary>
		/// Bounding box corners and centre. These are fields so that the primitives can set .X and .Y.
		/// </summary>
		public PointF StartBoundary;
		public PointF EndBoundary;
		public PointF CenterPoint;

		public abstract void AddPoint(System.Drawing.PointF p);

		public abstract void ClosePrimitive(int closeDistancePixels, float reversescale);

		public abstract void CalculatePoints();

		public abstract bool RemovePoint(int index);

		public abstract bool RemoveAllPoints();

		public abstract bool LaserSpotIsInside(float x, float y, float radius, float outerRadius);

		/// <summary>
		/// Area enclosed by Points taken as a closed outline (shoelace formula), 0 with fewer than
		/// three points. Also stored in _Area.
		/// </summary>
		public virtual float CalcCutArea()
		{
			double sum = 0.0;
			PointF p1, p2;

			if (Points.Count >= 3)
			{
				p1 = (PointF)Points[Points.Count - 1];
				for (int ilp = 0; ilp < Points.Count; ilp++)
				{
					p2 = (PointF)Points[ilp];
					sum += ((double)p1.X * p2.Y) - ((double)p2.X * p1.Y);
					p1 = p2;
				}
			}
			_Area = (float)Math.Abs(sum / 2.0);
			return (_Area);
		}

		/// <summary>
		/// A closed outline captures what it cuts out.
		/// </summary>
		public virtual float CalcCaptureArea()
		{
			return (CalcCutArea());
		}

		/// <summary>
		/// True when newPoint lies closer than FilterDistance to lastPoint, so it can be dropped.
		/// </summary>
		protected bool NewPointLessThanFilterDistance(PointF newPoint, PointF lastPoint)
		{
			double dx = newPoint.X - lastPoint.X;
			double dy = newPoint.Y - lastPoint.Y;

			return (Math.Sqrt((dx * dx) + (dy * dy)) < FilterDistance);
		}

		public drawingPrimitiveTypes Type
		{
			get { return (_Type); }
			set { _Type = value; }
		}

		/// <summary>
		/// Kept equal to Points.Count by the primitives.
		/// </summary>
		public int NumberPoints
		{
			get { return (_NumberPoints); }
			set { _NumberPoints = value; }
		}

		/// <summary>
		/// The outline, as PointF values.
		/// </summary>
		public ArrayList Points
		{
			get { return (_Points); }
			set { _Points = value; }
		}

		public float Radius
		{
			get { return (_Radius); }
			set { _Radius = value; }
		}

		/// <summary>
		/// A new point closer than this to the last kept point is dropped. Above 0, so that a
		/// repeated point is dropped.
		/// </summary>
		public float FilterDistance
		{
			get { return (_FilterDistance); }
			set { _FilterDistance = value; }
		}
	}
}
