using System.Collections.Generic;
using System;
using Autodesk.Revit.DB;
using PribeDex.R2F.Common;
using PribeDex.R2F.Common.LinearMath;

namespace PribeDex.R2F.C11
{
	/// <summary>
	/// Contains a closed multicurve 
	/// </summary>
	public class Contour
	{

		/// <summary>
		/// The curves are kept in insertion order, and SortCurves relies on that order being
		/// head-to-tail within a contour.
		/// </summary>
		public List<Curve> collection;
		/// <summary>
		/// This holds whatever the last Calculate call stored, and it stays 0.0 until one of them
		/// runs.
		/// </summary>
		private double area;

		public double Area
		{
			get { return area; }
			set { area = value; }
		}

		/// <summary>
		/// Creates an empty contour
		/// </summary>
		public Contour()
		{
			area = 0.0;
			collection = new List<Curve>();
		}

		/// <summary>
		/// Creates contour with the specified curves.
		/// </summary>
		/// <param name="curveArray"></param>
		public Contour(ref List<Curve> curveArray)
		{
			area = 0.0;
			collection = new List<Curve>();
			collection.AddRange(curveArray);
		}

		#region Helper Functions
		/// <summary>
		/// This returns the area between the arc and its chord, not the whole sector; the callers
		/// add the chord's own shoelace term, which closes it. For R = 1 and a 90° arc it gives
		/// (π/2 − 1)/2 ≈ 0.285.
		/// </summary>
		private double ArcArea(Arc arc)
		{
			double R = arc.Radius;
			double circumference = 2.0 * Math.PI * R;
			double arcLength = arc.Length;
			XYZ arcCenter = arc.Center;
			XYZ P0 = arc.get_EndPoint(0) - arcCenter;
			XYZ P1 = arc.get_EndPoint(1) - arcCenter;
			double angle = P0.AngleTo(P1);
			double areaOfSlice;
			// AngleTo never goes past π, so arcs longer than a half circle are handled below by
			// taking the complement.
			if (Math.Abs(Math.PI - angle) < 0.001)
			{
				//-- This is a half-circle
				areaOfSlice = (Math.PI * R * R) / 2.0;
			}
			else
			{
				// The segment area is R²/2·(θ − sin θ). It is always non-negative; the callers give
				// it the sign of the arc's turn.
				areaOfSlice = (R * R / 2.0) * (angle - Math.Sin(angle));
			}
			//-- Invert if the arc length is greater than the half-circle or
			//-- the curve is a full circle
			if (arcLength > (circumference / 2.0))
			{
				// The complement of the short segment gives the major segment. For a full circle
				// the end points coincide, so the angle is 0 and the result is πR².
				areaOfSlice = (Math.PI * R * R) - areaOfSlice;
			}
			return areaOfSlice;
		}
		private double EllipseArea(Ellipse ellipse)
		{
			// This is the full ellipse area, whether the ellipse is closed or only an arc.
			return Math.PI * ellipse.RadiusX * ellipse.RadiusY;
		}
		private double CurveAreaH(Curve curve)
		{
			double area = 0;
			IList<XYZ> PointArray = curve.Tessellate();
			int N = PointArray.Count;
			// Every fourth tessellation point is used, and the last point ends the final stretch.
			for (int i = 4; i < N + 3; i += 4) // "Stepsize" 4 means we use 5 points in triangles
			{
				int j = Math.Min(i, N - 1);
				//Create a point
				PribeDex.R2F.Writer.Point P1;
				P1.X = PointArray[i - 4].X;
				P1.Y = PointArray[i - 4].Y;
				P1.Z = PointArray[i - 4].Z;
				//Create a point
				PribeDex.R2F.Writer.Point P2;
				P2.X = PointArray[j].X;
				P2.Y = PointArray[j].Y;
				P2.Z = PointArray[j].Z;
				//Find the "sub-area", and add it to "area"
				area += (P1.X * P2.Y - P2.X * P1.Y) / 2.0;
			}
			return area;
		}
		/// <summary>
		/// This works like CurveAreaH, but in the plane spanned by the rotated X axis and world Z.
		/// </summary>
		private double CurveAreaV(Curve curve, double angle)
		{
			double area = 0;
			IList<XYZ> PointArray = curve.Tessellate();
			int N = PointArray.Count;
			for (int i = 4; i < N + 3; i += 4) // "Stepsize" 4 means we use 5 points in triangles
			{
				int j = Math.Min(i, N - 1);
				double P1_X = PointArray[i - 4].X; 
				double P1_Y = PointArray[i - 4].Y; 
				Helper.RotatePoint2D(ref P1_X, ref P1_Y, angle);
				double P2_X = PointArray[j].X;
				double P2_Y = PointArray[j].Y;
				Helper.RotatePoint2D(ref P2_X, ref P2_Y, angle);
				//Find the "sub-area", and add it to "area"
				area += (P1_X * PointArray[j].Z - P2_X * PointArray[i - 4].Z) / 2.0;
			}
			return area;
		}
		#endregion
		/// <summary>
		/// Adds a curve to the contour.
		/// </summary>
		/// <param name="c">The curve to be added to the contour.</param>
		public void AddCurve(Curve c)
		{
			//No special sorting method is implemented
			//-- Use SortCurves() after adding curves to try
			//-- to get the curves right
			collection.Add(c);

		}
		/// <summary>
		/// Calculates the 2D projection from the XY perspective
		/// </summary>
		/// <returns></returns>
		public double CalculateHorizontalArea()
		{
			#region HorizontalArea
			double area = 0.0;
			foreach (Curve c in collection)  // This is the standard calculation for horizontal walls
			{
				if (c is Line || c is Arc)
				{
					// This is one shoelace term, x0·y1 − x1·y0, over 2. Summed around a closed
					// loop, the terms give the signed area. For example, the square
					// (0,0),(1,0),(1,1),(0,1) gives 1. An arc adds it for its chord, and its segment
					// with the sign of its turn: negative when its normal points down.
					area += (c.get_EndPoint(0).X * c.get_EndPoint(1).Y - c.get_EndPoint(1).X * c.get_EndPoint(0).Y) / 2.0;
					if (c is Arc)
						area += (c as Arc).Normal.Z < 0 ? -ArcArea(c as Arc) : ArcArea(c as Arc); // Special helper function
				}
				else if (c is Ellipse)
				{
					area += EllipseArea(c as Ellipse);
				}
				else
				{
					area += CurveAreaH(c); // Do numerical estimate for curves
				}
			}
			// The sign depends on winding direction, so only the magnitude is kept.
			Area = Math.Abs(area);
			return Area;
			#endregion
		}

		//-- OBS NO NEGATIVE AREAS!
		/// <summary>
		/// Calculates a 2D projection after rotating the XY plane so that a line becomes parallel with the new X axis.
		/// </summary>
		/// <returns></returns>
		public double CalculateVerticalArea()
		{
			#region varForAngle
			// 999 is the sentinel for "no angle found". It can never be a real angle in radians.
			double angle = 999.0; // This is a fault unless itself
			double area = 0.0; // Reset area
			// The first curve whose end points differ in plan sets the rotation. Curves that are
			// purely vertical give a zero-length XY chord and are skipped.
			for (int i = 0; i < collection.Count; i++) // Go onto all curves until an unity vector is found
			{
				Curve c = collection[i];
				Vector3 P1 = new Vector3(c.get_EndPoint(0).X, c.get_EndPoint(0).Y, 0.0);
				Vector3 P2 = new Vector3(c.get_EndPoint(1).X, c.get_EndPoint(1).Y, 0.0);
				Vector3 P = P2 - P1;
				if (1e-09 < P.Length)
				{
					angle = Vector3.Angle(P, Vector3.UnitX);
					i = collection.Count; // End the loop
				}
			}
			if (999.0 == angle)
			{ // This is a fault (very rare)
				// This is reached when every curve is vertical or degenerate in plan, or when the
				// collection is empty.
				throw new Exception("Couldn't find arbitrary angle!");
			}
			#endregion

			foreach (Curve c in collection) // Go onto all curves
			{
				if (c is Line || c is Arc) // Lines, and the chords of arcs
				{
					#region linecase
					double P1_X = c.get_EndPoint(0).X;
					double P1_Y = c.get_EndPoint(0).Y;
					Helper.RotatePoint2D(ref P1_X, ref P1_Y, angle);
					double P2_X = c.get_EndPoint(1).X;
					double P2_Y = c.get_EndPoint(1).Y;
					Helper.RotatePoint2D(ref P2_X, ref P2_Y, angle);
					// The rotated X is paired with Z, so this is the shoelace term in the wall's
					// own vertical plane.
					area += (P1_X * c.get_EndPoint(1).Z - P2_X * c.get_EndPoint(0).Z) / 2.0;
					// The arc area is measured in its own plane. It turns the other way in the
					// (X, Z) plane when its normal, rotated like the points, points along +Y.
					if (c is Arc)
						area += (c as Arc).Normal.X * Math.Sin(angle) + (c as Arc).Normal.Y * Math.Cos(angle) > 0 ? -ArcArea(c as Arc) : ArcArea(c as Arc); // Helper function
					#endregion
				}
				else if (c is Ellipse)
				{
					area += EllipseArea(c as Ellipse); 
				}
				else // Other cases
				{
					area += CurveAreaV(c, angle);
				}
			}
			Area = Math.Abs(area);
			return Area;
		}
		/// <summary>
		/// Searches for the contour with the largest area, and puts the first.
		/// </summary>
		/// <param name="contourArray"></param>
		/// <returns></returns>
		public static bool FindLargestContour(ref List<Contour> contourArray, bool horizontal)
		{
			Contour largest = contourArray[0];
			if (horizontal)
			{
				largest.CalculateHorizontalArea();
			}
			else
			{
				try
				{
					largest.CalculateVerticalArea();
				}
				catch
				{
					return false;
				}
			}
			foreach (Contour c in contourArray)
			{
				if (horizontal)
				{
					c.CalculateHorizontalArea();
				}
				else
				{
					try
					{
						c.CalculateVerticalArea();
					}
					catch
					{
						return false;
					}
				}
				// The first contour is compared with itself in the loop, which is harmless.
				if (largest.Area < c.Area)
				{
					largest = c;
				}
			}
			//-- Remove the largest contour from the array
			contourArray.Remove(largest);
			//-- Put largest contour first
			List<Contour> newContourArray = new List<Contour>();
			newContourArray.Add(largest);
			foreach (Contour c in contourArray)
			{
				newContourArray.Add(c);
			}
			contourArray.Clear();
			contourArray.AddRange(newContourArray);
			newContourArray.Clear();
			return true;
		}
		/// <summary>
		/// Sorts a list of curves into contours
		/// </summary>
		/// <param name="collection">The collection to be sorted. The first contour will be the largest one.</param>
		/// <param name="horizontal">A value indicating whether it should be horizontal or vertical calculations</param>
		/// <returns>False if an error occurred.</returns>
		public static bool SortCurves(ref List<Curve> collection, bool horizontal)
		{
			if (collection.Count == 0) return false;
			List<Contour> contourArray = new List<Contour>();

			Contour contour = null;
			//-- This code plucks the curves from the collection, and sorts them into contours
			while (0 < collection.Count)
			{
				//--Find connected curves
				int pluckCounter = 0;
				Curve C = collection[0];
				contour = new Contour();
				contour.AddCurve(C);
				for (int j = 1; j < collection.Count; j++)
				{
					//-- The curved had to have the same end and start points
					Curve D = collection[j];
					// The end of C must equal the start of D within 1e-9 on every axis. Reversed
					// curves never match.
					if ((Math.Abs(C.get_EndPoint(1).X - D.get_EndPoint(0).X) < 1e-09)
						&& (Math.Abs(C.get_EndPoint(1).Y - D.get_EndPoint(0).Y) < 1e-09)
						&& (Math.Abs(C.get_EndPoint(1).Z - D.get_EndPoint(0).Z) < 1e-09)
						)
					{
						//--Pluck the curve and add to the contour
						contour.AddCurve(D);
						C = D; // Change currect curve so that the loop "climbs"
						if (collection.Count == (j + 1)) // If the last curve where that "climbing"
						{
							// The chain reached the end of the list, so all curves from 0 to j are
							// consumed.
							pluckCounter = j + 1;
							contourArray.Add(contour);
						}
					}
					else
					{ // Model corrupt from here!
						// Curves 0 to j−1 form this contour, and the pass stops at the first
						// break.
						pluckCounter = j;
						contourArray.Add(contour);
						j = collection.Count; // End the loop					
					}
				}
				// This is reached when collection holds only C, or when C was the last curve in
				// the list.
				if (pluckCounter == 0) // A single remaining curve forms its own contour
				{
					pluckCounter = 1;
					contourArray.Add(contour);
				}
				//--Remove all the values from the beginning to the next free start point
				collection.RemoveRange(0, pluckCounter); // Obs! This is a meth-verbose function: Start; count! NOT End!!!....
			}
			//--Find the largest contour, and move to first in the 
			if (!FindLargestContour(ref contourArray, horizontal)) // The first is the largest contour
			{
				return false;
			}
			//-- Put all sorted contours back into the collection
			foreach (Contour c in contourArray)
			{
				collection.AddRange(c.collection);
			}
			return true;
		}
		/// <summary>
		/// Gets a curve at a specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private Curve this[int index]
		{
			get
			{
				try
				{
					// An out-of-range index gives null instead of throwing.
					return collection[index];
				}
				catch
				{
					return null;
				}
			}
		}

	}
}
