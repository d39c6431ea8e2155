// Stand-in for Revit 2011's API (RevitAPI.dll): reads a model file (XML, lengths in feet) into a Document.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// &lt;Model title selection="ids"&gt; holds Category elements and elements: Material,
    /// WallType, FloorType (Layer children), FamilySymbol (family), Type, Wall, Floor,
    /// ContFooting, FamilyInstance, BoundaryConditions. Any element takes id, name, type,
    /// category, location, rotation and P, Analytical and Geometry children.
    /// </summary>
    internal static class ModelLoader
    {
        internal static Document Load(string path)
        {
            XElement root = XElement.Load(path);
            Document document = new Document((string)root.Attribute("title") ?? System.IO.Path.GetFileName(path));
            foreach (string id in Split((string)root.Attribute("selection"), ' '))
                document.selection.Add(new ElementId(int.Parse(id, CultureInfo.InvariantCulture)));
            foreach (XElement x in root.Elements())
            {
                if (x.Name == "Category")
                {
                    string builtIn = (string)x.Attribute("builtIn");
                    document.Settings.Categories.categories.Add(new Category(document, Id(x, "id"), (string)x.Attribute("name"),
                        builtIn == null ? (BuiltInCategory?)null : Parse<BuiltInCategory>(builtIn), Id(x, "material")));
                }
                else
                {
                    document.elements.Add(ReadElement(document, x));
                }
            }
            return document;
        }

        private static Element ReadElement(Document document, XElement x)
        {
            Element e = CreateElement(document, x);
            e.document = document;
            e.id = Id(x, "id") ?? throw new FormatException("<" + x.Name + "> needs an id");
            e.name = (string)x.Attribute("name");
            e.typeId = Id(x, "type") ?? new ElementId(-1);
            e.categoryId = Id(x, "category");
            foreach (XElement p in x.Elements("P"))
                e.parameters.Add(ReadParameter(p));
            XElement analytical = x.Element("Analytical");
            if (analytical != null)
                e.analyticalModel = new AnalyticalModel(ReadCurves(analytical), Point(analytical, "point"));
            XElement geometry = x.Element("Geometry");
            if (geometry != null)
                e.geometry = ReadGeometry(geometry);
            if (x.Attribute("location") != null)
                e.location = new LocationPoint(Point(x, "location"), (double?)x.Attribute("rotation") ?? 0.0);
            return e;
        }

        private static Element CreateElement(Document document, XElement x)
        {
            switch (x.Name.LocalName)
            {
                case "Material": return new Material();
                case "WallType": return new WallType { CompoundStructure = ReadLayers(document, x) };
                case "FloorType": return new FloorType { CompoundStructure = ReadLayers(document, x) };
                case "FamilySymbol": return new FamilySymbol { Family = new Family { document = document, name = (string)x.Attribute("family") } };
                case "Type": return new Element();
                case "Wall": return new Wall();
                case "Floor": return new Floor();
                case "ContFooting": return new ContFooting();
                case "FamilyInstance":
                    // Facing defaults to the Y axis turned by the rotation.
                    double rotation = (double?)x.Attribute("rotation") ?? 0.0;
                    return new FamilyInstance
                    {
                        StructuralType = Parse<StructuralType>((string)x.Attribute("structuralType") ?? "NonStructural"),
                        FacingOrientation = Point(x, "facing") ?? new XYZ(-Math.Sin(rotation), Math.Cos(rotation), 0)
                    };
                case "BoundaryConditions":
                    BoundaryConditions bc = new BoundaryConditions { point = Point(x, "point"), hostId = Id(x, "host") };
                    bc.curves.AddRange(ReadCurves(x));
                    return bc;
                default:
                    throw new FormatException("Unknown model element <" + x.Name + ">");
            }
        }

        /// <summary>A type without Layer children has no compound structure.</summary>
        private static CompoundStructure ReadLayers(Document document, XElement x)
        {
            if (!x.Elements("Layer").Any())
                return null;
            CompoundStructure structure = new CompoundStructure();
            foreach (XElement l in x.Elements("Layer"))
                structure.Layers.layers.Add(new CompoundStructureLayer(document, Parse<CompoundStructureLayerFunction>((string)l.Attribute("function")),
                    (double)l.Attribute("thickness"), Id(l, "material") ?? new ElementId(-1)));
            return structure;
        }

        /// <summary>&lt;P name="..." int="1"/&gt;, double="1.5" or material="10" (an element id).</summary>
        private static Parameter ReadParameter(XElement p)
        {
            string name = (string)p.Attribute("name");
            if (p.Attribute("material") != null)
                return new Parameter(name, ParameterType.Material) { idValue = Id(p, "material") };
            if (p.Attribute("double") != null)
                return new Parameter(name, ParameterType.Number) { doubleValue = (double)p.Attribute("double") };
            return new Parameter(name, ParameterType.Integer) { intValue = (int)p.Attribute("int") };
        }

        private static List<Curve> ReadCurves(XElement x)
        {
            return x.Elements().Select(ReadCurve).Where(c => c != null).ToList();
        }

        private static Curve ReadCurve(XElement c)
        {
            switch (c.Name.LocalName)
            {
                case "Line":
                    return new Line(Point(c, "p0"), Point(c, "p1"));
                case "Arc":
                    return new Arc(Point(c, "p0"), Point(c, "p1"), Point(c, "center"), Point(c, "normal") ?? new XYZ(0, 0, 1));
                case "Ellipse":
                    return new Ellipse(Point(c, "center"), (double)c.Attribute("radiusX"), (double)c.Attribute("radiusY"),
                        Point(c, "xAxis") ?? new XYZ(1, 0, 0), Point(c, "normal") ?? new XYZ(0, 0, 1),
                        (double?)c.Attribute("start") ?? 0.0, (double?)c.Attribute("end") ?? 2 * Math.PI);
                case "HermiteSpline":
                    return new HermiteSpline(Points((string)c.Attribute("points")));
                default:
                    return null;
            }
        }

        /// <summary>
        /// &lt;Geometry&gt; holds Solid elements, each holding Face (points, optional normal) and
        /// CylindricalFace (points) elements.
        /// </summary>
        private static GeometryElement ReadGeometry(XElement g)
        {
            return new GeometryElement(g.Elements("Solid").Select(s => (GeometryObject)new Solid(
                s.Elements().Select(f => f.Name == "CylindricalFace" ? (Face)new CylindricalFace(Points((string)f.Attribute("points")))
                    : new PlanarFace(Points((string)f.Attribute("points")), Point(f, "normal"))))));
        }

        private static ElementId Id(XElement x, string attribute)
        {
            XAttribute a = x.Attribute(attribute);
            return a == null ? null : new ElementId((int)a);
        }

        /// <summary>"x y z", or null when the attribute is missing.</summary>
        private static XYZ Point(XElement x, string attribute)
        {
            XAttribute a = x.Attribute(attribute);
            return a == null ? null : ParsePoint(a.Value);
        }

        /// <summary>"x y z; x y z; ...".</summary>
        private static List<XYZ> Points(string text)
        {
            return Split(text, ';').Select(ParsePoint).ToList();
        }

        private static XYZ ParsePoint(string text)
        {
            double[] v = Split(text, ' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (v.Length != 3)
                throw new FormatException("A point needs three coordinates: " + text);
            return new XYZ(v[0], v[1], v[2]);
        }

        private static string[] Split(string text, char separator)
        {
            return (text ?? "").Split(new[] { separator, '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        private static T Parse<T>(string name)
        {
            return (T)Enum.Parse(typeof(T), name);
        }
    }
}
