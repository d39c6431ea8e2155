/*
 * Converts Revit curves into arrays of writer curves whose points are in millimetres. A line
 * becomes one two-point curve. An arc becomes one four-point curve: start, end, centre and the
 * arc's normal. Ellipses and every other curve type are tessellated and turned into a chain of
 * two-point segments. FeetToMmPoint scales every point except the normal.
 */
using System;
using System.Collections.Generic;
using PribeDex.R2F.Common;

namespace PribeDex.R2F.C11
{
    public class RevitGeometryConverter
    {

        #region Conversion

        /// <summary>
        /// Lines and arcs give a one-element array. Other curves give one element per segment, and
        /// an exception is thrown if their conversion fails.
        /// </summary>
        static public PribeDex.R2F.Writer.Curve[] ConvertCurve(ref Autodesk.Revit.DB.Curve curve)
        {
            PribeDex.R2F.Writer.Curve[] returnValues = null;
            if (curve is Autodesk.Revit.DB.Line)
            {
                returnValues = new PribeDex.R2F.Writer.Curve[1];
                Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
                returnValues[0] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] { FeetToMmPoint(line.get_EndPoint(0)), FeetToMmPoint(line.get_EndPoint(1)) });
            }
            else if (curve is Autodesk.Revit.DB.Arc)
            {
                Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;
                returnValues = new PribeDex.R2F.Writer.Curve[1];
                // The arc keeps only its endpoints, centre and normal, so a reader must rebuild
                // the arc from these four points in this order.
                returnValues[0] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] {
                    FeetToMmPoint(arc.get_EndPoint(0)),
                    FeetToMmPoint(arc.get_EndPoint(1)),
                    FeetToMmPoint(arc.Center), 
                    new PribeDex.R2F.Writer.Point(arc.Normal.X,arc.Normal.Y,arc.Normal.Z) });
            }
            else if (curve is Autodesk.Revit.DB.Ellipse)
            {
                Autodesk.Revit.DB.Ellipse ellipse = curve as Autodesk.Revit.DB.Ellipse;
                IList<Autodesk.Revit.DB.XYZ> tessellatedPoints = ellipse.Tessellate();
                int j = 0;
                // Each segment runs from point i-2 to point i, skipping the point between them.
                // With 5 points the array holds 2 segments: 0-2 and 2-4. With 4 points it holds
                // 0-2 plus a tail segment.
                returnValues = new PribeDex.R2F.Writer.Curve[tessellatedPoints.Count / 2];
                for (int i = 2; i < tessellatedPoints.Count; i += 2)
                {
                    PribeDex.R2F.Writer.Point startPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[i - 2]);
                    PribeDex.R2F.Writer.Point endPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[i]);
                    returnValues[j] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] { startPoint, endPoint });
                    j++;
                }
                // An even count leaves the last point unreached by the stride-2 loop, so a final
                // segment from the second-to-last point to the last point closes the chain. With 4
                // points that segment is 2-3.
                if (tessellatedPoints.Count % 2 == 0)
                {
                    PribeDex.R2F.Writer.Point startPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[tessellatedPoints.Count - 2]);
                    PribeDex.R2F.Writer.Point endPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[tessellatedPoints.Count - 1]);
                    returnValues[j] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] { startPoint, endPoint });
                }
            }
            else
            {
                // Same segmenting as the ellipse branch, applied to any other curve type Revit can
                // tessellate.
                try
                {
                    IList<Autodesk.Revit.DB.XYZ> tessellatedPoints = curve.Tessellate();
                    int j = 0;
                    returnValues = new PribeDex.R2F.Writer.Curve[tessellatedPoints.Count / 2];
                    for (int i = 2; i < tessellatedPoints.Count; i += 2)
                    {
                        PribeDex.R2F.Writer.Point startPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[i - 2]);
                        PribeDex.R2F.Writer.Point endPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[i]);
                        returnValues[j] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] { startPoint, endPoint });
                        j++;
                    }
                    if (tessellatedPoints.Count % 2 == 0)
                    {
                        PribeDex.R2F.Writer.Point startPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[tessellatedPoints.Count - 2]);
                        PribeDex.R2F.Writer.Point endPoint = RevitGeometryConverter.FeetToMmPoint(tessellatedPoints[tessellatedPoints.Count - 1]);
                        returnValues[j] = new PribeDex.R2F.Writer.Curve(new PribeDex.R2F.Writer.Point[] { startPoint, endPoint });
                    }
                }
                catch
                {
                    // The original exception is discarded. Only the curve's runtime type name
                    // reaches the caller.
                    throw new Exception("Model contains unsupported geometry: " + curve.GetType().Name);
                }
            }
            return returnValues;
        }


        #endregion

        #region Convert units and coordinate system

        /// <summary>
        /// X, Y and Z are each converted on their own, so the point is only scaled, never rotated
        /// or moved.
        /// </summary>
        public static PribeDex.R2F.Writer.Point FeetToMmPoint(Autodesk.Revit.DB.XYZ value)
        {
            return new PribeDex.R2F.Writer.Point(UnitConverter.FeetToMillimeter(value.X),
                UnitConverter.FeetToMillimeter(value.Y),
                UnitConverter.FeetToMillimeter(value.Z));
        }



        #endregion

    }
}
