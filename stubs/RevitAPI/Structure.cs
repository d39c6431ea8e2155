// Stand-in for Revit 2011's API (RevitAPI.dll): analytical models and boundary conditions.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing }

    public enum AnalyticalCurveType { ActiveCurves }

    /// <summary>An element's analytical curves, and a point for point-like elements such as isolated footings.</summary>
    public class AnalyticalModel
    {
        private readonly List<Curve> curves;
        private readonly XYZ point;

        internal AnalyticalModel(IEnumerable<Curve> curves, XYZ point)
        {
            this.curves = new List<Curve>(curves);
            this.point = point;
        }

        public IList<Curve> GetCurves(AnalyticalCurveType curveType)
        {
            return new List<Curve>(curves);
        }

        public XYZ GetPoint()
        {
            if (point == null)
                throw new InvalidOperationException("The analytical model has no point.");
            return point;
        }
    }

    /// <summary>
    /// A support: BOUNDARY_CONDITIONS_TYPE tells whether it is a point (Point), a line (its
    /// curves) or a surface (its host element).
    /// </summary>
    public class BoundaryConditions : Element
    {
        internal XYZ point;
        internal readonly List<Curve> curves = new List<Curve>();
        internal ElementId hostId;

        internal BoundaryConditions() { }

        public XYZ Point { get { return point; } }
        public int NumCurves { get { return curves.Count; } }
        public Curve get_Curve(int index) { return curves[index]; }
        public Element HostElement { get { return document.get_Element(hostId); } }
    }
}
