// Stand-in for Revit 2011's API (RevitAPI.dll): points, curves and solid geometry, all in feet.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        private readonly double x, y, z;

        public XYZ(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }

        public static XYZ operator +(XYZ a, XYZ b) { return new XYZ(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static XYZ operator -(XYZ a, XYZ b) { return new XYZ(a.x - b.x, a.y - b.y, a.z - b.z); }

        /// <summary>The angle between the two vectors, from 0 to pi.</summary>
        public double AngleTo(XYZ other)
        {
            return Math.Atan2(Cross(this, other).Length, Dot(this, other));
        }

        /// <summary>
        /// Length, scaling, normalizing, dot and cross products are internal here, while Revit's
        /// XYZ offers length, normalizing, dot and cross products publicly.
        /// </summary>
        internal double Length { get { return Math.Sqrt(Dot(this, this)); } }
        internal XYZ Scale(double f) { return new XYZ(x * f, y * f, z * f); }
        internal XYZ Normalize() { return Scale(1.0 / Length); }
        internal static double Dot(XYZ a, XYZ b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        internal static XYZ Cross(XYZ a, XYZ b)
        {
            return new XYZ(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.######}, {1:0.######}, {2:0.######})", x, y, z);
        }
    }

    public abstract class GeometryObject
    {
        internal GeometryObject() { }
    }

    /// <summary>
    /// A curve is a point function of t from 0 (start) to 1 (end); Tessellate samples it in
    /// Segments equal steps and keeps the exact end points.
    /// </summary>
    public abstract class Curve : GeometryObject
    {
        internal Curve() { }

        internal abstract XYZ Evaluate(double t);
        internal abstract int Segments { get; }

        public XYZ get_EndPoint(int index)
        {
            if (index != 0 && index != 1)
                throw new ArgumentOutOfRangeException("index");
            return EndPoint(index);
        }

        internal virtual XYZ EndPoint(int index) { return Evaluate(index); }

        public IList<XYZ> Tessellate()
        {
            int n = Segments;
            List<XYZ> points = new List<XYZ>();
            points.Add(get_EndPoint(0));
            for (int i = 1; i < n; i++)
                points.Add(Evaluate((double)i / n));
            points.Add(get_EndPoint(1));
            return points;
        }

        /// <summary>Sum of chords over a fine sampling; lines and arcs give it exactly.</summary>
        public virtual double Length
        {
            get
            {
                // For an ellipse or a spline this chord sum is slightly shorter than the exact
                // length Revit returns; Line and Arc override it with exact values.
                int n = 32 * Segments;
                double length = 0;
                XYZ previous = Evaluate(0);
                for (int i = 1; i <= n; i++)
                {
                    XYZ next = Evaluate((double)i / n);
                    length += (next - previous).Length;
                    previous = next;
                }
                return length;
            }
        }

        /// <summary>Number of steps that cover the given angle in pieces of at most 15 degrees.</summary>
        internal static int StepsFor(double angle)
        {
            return Math.Max(2, (int)Math.Ceiling(Math.Abs(angle) / (Math.PI / 12) - 1e-9));
        }
    }

    public class Line : Curve
    {
        private readonly XYZ p0, p1;

        internal Line(XYZ p0, XYZ p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        internal override int Segments { get { return 1; } }
        internal override XYZ Evaluate(double t) { return p0 + (p1 - p0).Scale(t); }
        internal override XYZ EndPoint(int index) { return index == 0 ? p0 : p1; }
        public override double Length { get { return (p1 - p0).Length; } }
    }

    /// <summary>
    /// Arc from p0 to p1 about center, counter-clockwise seen from the tip of normal; p1 == p0
    /// makes a full circle.
    /// </summary>
    public class Arc : Curve
    {
        private readonly XYZ p0, p1, center, normal, xAxis, yAxis;
        private readonly double radius, sweep;

        internal Arc(XYZ p0, XYZ p1, XYZ center, XYZ normal)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.center = center;
            this.normal = normal.Normalize();
            radius = (p0 - center).Length;
            xAxis = (p0 - center).Scale(1.0 / radius);
            yAxis = XYZ.Cross(this.normal, xAxis);
            XYZ v = p1 - center;
            sweep = Math.Atan2(XYZ.Dot(v, yAxis), XYZ.Dot(v, xAxis));
            if (sweep <= 1e-9)
                sweep += 2 * Math.PI;
        }

        public XYZ Center { get { return center; } }
        public double Radius { get { return radius; } }
        public XYZ Normal { get { return normal; } }

        internal override int Segments { get { return StepsFor(sweep); } }

        internal override XYZ Evaluate(double t)
        {
            double a = t * sweep;
            return center + xAxis.Scale(radius * Math.Cos(a)) + yAxis.Scale(radius * Math.Sin(a));
        }

        internal override XYZ EndPoint(int index) { return index == 0 ? p0 : p1; }
        public override double Length { get { return radius * sweep; } }
    }

    /// <summary>
    /// Ellipse (or part of one) about center with radiusX along xAxis and radiusY along
    /// normal x xAxis, from parameter angle start to end (radians).
    /// </summary>
    public class Ellipse : Curve
    {
        private readonly XYZ center, xAxis, yAxis;
        private readonly double radiusX, radiusY, start, end;

        internal Ellipse(XYZ center, double radiusX, double radiusY, XYZ xAxis, XYZ normal, double start, double end)
        {
            this.center = center;
            this.radiusX = radiusX;
            this.radiusY = radiusY;
            this.xAxis = xAxis.Normalize();
            yAxis = XYZ.Cross(normal.Normalize(), this.xAxis);
            this.start = start;
            this.end = end;
        }

        public double RadiusX { get { return radiusX; } }
        public double RadiusY { get { return radiusY; } }

        internal override int Segments { get { return StepsFor(end - start); } }

        internal override XYZ Evaluate(double t)
        {
            double a = start + t * (end - start);
            return center + xAxis.Scale(radiusX * Math.Cos(a)) + yAxis.Scale(radiusY * Math.Sin(a));
        }
    }

    /// <summary>
    /// Smooth curve through the given points (cubic Hermite pieces, Catmull-Rom tangents).
    /// </summary>
    public class HermiteSpline : Curve
    {
        private const int StepsPerPiece = 4;
        private readonly List<XYZ> points;

        internal HermiteSpline(IEnumerable<XYZ> points)
        {
            this.points = new List<XYZ>(points);
            if (this.points.Count < 2)
                throw new ArgumentException("A spline needs at least two points");
        }

        internal override int Segments { get { return StepsPerPiece * (points.Count - 1); } }

        internal override XYZ EndPoint(int index) { return index == 0 ? points[0] : points[points.Count - 1]; }

        internal override XYZ Evaluate(double t)
        {
            int pieces = points.Count - 1;
            double s = t * pieces;
            int i = Math.Min((int)Math.Floor(s), pieces - 1);
            double u = s - i;
            XYZ a = points[i], b = points[i + 1];
            XYZ ta = Tangent(i), tb = Tangent(i + 1);
            double u2 = u * u, u3 = u2 * u;
            return a.Scale(2 * u3 - 3 * u2 + 1) + ta.Scale(u3 - 2 * u2 + u)
                + b.Scale(-2 * u3 + 3 * u2) + tb.Scale(u3 - u2);
        }

        /// <summary>
        /// The stub derives each tangent from the neighbouring points, while Revit's HermiteSpline
        /// keeps its own tangents and exposes its control points and tangents, which this stub
        /// lacks.
        /// </summary>
        private XYZ Tangent(int i)
        {
            int before = Math.Max(i - 1, 0), after = Math.Min(i + 1, points.Count - 1);
            return (points[after] - points[before]).Scale(1.0 / (after - before));
        }
    }

    public class Options
    {
    }

    public class GeometryElement
    {
        private readonly List<GeometryObject> objects;

        internal GeometryElement(IEnumerable<GeometryObject> objects)
        {
            this.objects = new List<GeometryObject>(objects);
        }

        public IList<GeometryObject> Objects { get { return objects; } }
    }

    /// <summary>A family's geometry placed in a family instance, in the family's own coordinates.</summary>
    public class GeometryInstance : GeometryObject
    {
        /// <summary>
        /// The instance carries no transform here, so its symbol geometry is never moved to where
        /// the instance stands; Revit's GeometryInstance has a Transform property for that.
        /// </summary>
        private readonly GeometryElement symbolGeometry;

        internal GeometryInstance(GeometryElement symbolGeometry)
        {
            this.symbolGeometry = symbolGeometry;
        }

        public GeometryElement SymbolGeometry { get { return symbolGeometry; } }
    }

    public class Solid : GeometryObject
    {
        private readonly List<Face> faces;

        internal Solid(IEnumerable<Face> faces)
        {
            this.faces = new List<Face>(faces);
        }

        public IList<Face> Faces { get { return faces; } }
    }

    public abstract class Face : GeometryObject
    {
        internal readonly List<XYZ> outline;

        internal Face(IEnumerable<XYZ> outline)
        {
            this.outline = new List<XYZ>(outline);
        }

        /// <summary>The mesh's vertices are the face's outline points, in order.</summary>
        public Mesh Triangulate()
        {
            // No triangles are built: the mesh only holds the outline points, whereas Revit's mesh
            // is made of triangles that it exposes, which this stub neither builds nor exposes.
            return new Mesh(outline);
        }
    }

    public class PlanarFace : Face
    {
        private readonly XYZ normal;

        /// <summary>Without a given normal it follows from the outline's winding (Newell's rule).</summary>
        internal PlanarFace(IEnumerable<XYZ> outline, XYZ normal) : base(outline)
        {
            if (normal == null)
            {
                normal = new XYZ(0, 0, 0);
                for (int i = 0; i < this.outline.Count; i++)
                    normal += XYZ.Cross(this.outline[i], this.outline[(i + 1) % this.outline.Count]);
            }
            this.normal = normal.Normalize();
        }

        public XYZ Normal { get { return normal; } }
    }

    /// <summary>A curved face; only its outline points are kept.</summary>
    public class CylindricalFace : Face
    {
        internal CylindricalFace(IEnumerable<XYZ> outline) : base(outline)
        {
        }
    }

    public class Mesh
    {
        private readonly List<XYZ> vertices;

        internal Mesh(IEnumerable<XYZ> vertices)
        {
            this.vertices = new List<XYZ>(vertices);
        }

        public IList<XYZ> Vertices { get { return vertices; } }
    }
}
