// Stand-in for Revit 2011's API (RevitAPI.dll): elements, their types, parameters and categories.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        private readonly int value;

        public ElementId(int id)
        {
            value = id;
        }

        public int IntegerValue { get { return value; } }

        public override string ToString() { return value.ToString(CultureInfo.InvariantCulture); }
        public override bool Equals(object obj) { return obj is ElementId && ((ElementId)obj).value == value; }
        public override int GetHashCode() { return value; }
    }

    /// <summary>
    /// Anything in a document. Its type, category and host are held as ids and looked up in the
    /// document when asked for.
    /// </summary>
    public class Element
    {
        internal Document document;
        internal ElementId id = new ElementId(-1);
        internal ElementId typeId = new ElementId(-1);
        internal ElementId categoryId;
        internal string name;
        internal readonly List<Parameter> parameters = new List<Parameter>();
        internal AnalyticalModel analyticalModel;
        internal GeometryElement geometry;
        internal Location location;

        internal Element() { }

        public ElementId Id { get { return id; } }
        public Document Document { get { return document; } }
        public Location Location { get { return location; } }
        public IEnumerable<Parameter> Parameters { get { return parameters; } }

        /// <summary>Its own name, or else its type's name (as for walls and family instances).</summary>
        public string Name
        {
            get
            {
                Element type = ObjectType;
                return name ?? (type != null ? type.Name : "");
            }
        }

        public Category Category
        {
            get { return categoryId == null ? null : document.Settings.Categories.Find(categoryId); }
        }

        public Element ObjectType { get { return document.get_Element(typeId); } }

        public ElementId GetTypeId() { return typeId; }

        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            return parameters.Find(p => p.builtIn == parameterId);
        }

        public Parameter get_Parameter(string name)
        {
            return parameters.Find(p => p.Definition.name == name);
        }

        public AnalyticalModel GetAnalyticalModel() { return analyticalModel; }

        /// <summary>
        /// Its own geometry, or else its type's geometry placed as one GeometryInstance (as for
        /// family instances).
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            // The options argument is ignored here, whereas Revit uses it to choose the detail
            // level and view of the geometry it returns.
            Element type = ObjectType;
            if (geometry == null && type != null && type.geometry != null)
                return new GeometryElement(new GeometryObject[] { new GeometryInstance(type.geometry) });
            return geometry;
        }
    }

    public class ElementSet : IEnumerable<Element>
    {
        internal readonly List<Element> elements = new List<Element>();

        internal ElementSet() { }

        public int Size { get { return elements.Count; } }

        public IEnumerator<Element> GetEnumerator() { return elements.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum ParameterType { Invalid, Integer, Number, Material }

    public class Definition
    {
        internal readonly string name;
        private readonly ParameterType type;

        internal Definition(string name, ParameterType type)
        {
            this.name = name;
            this.type = type;
        }

        /// <summary>
        /// The name is internal here, while Revit's Definition exposes it as the public Name
        /// property.
        /// </summary>
        public ParameterType ParameterType { get { return type; } }
    }

    /// <summary>
    /// A named value: an integer, a number or an element id. Asking for another kind of value
    /// than the one stored gives 0 (or id -1), as Revit does.
    /// </summary>
    public class Parameter
    {
        internal readonly BuiltInParameter? builtIn;
        internal int intValue;
        internal double doubleValue;
        internal ElementId idValue = new ElementId(-1);
        private readonly Definition definition;

        internal Parameter(string name, ParameterType type)
        {
            definition = new Definition(name, type);
            if (System.Enum.IsDefined(typeof(BuiltInParameter), name))
                builtIn = (BuiltInParameter)System.Enum.Parse(typeof(BuiltInParameter), name);
        }

        public Definition Definition { get { return definition; } }
        public int AsInteger() { return intValue; }
        public double AsDouble() { return doubleValue; }
        public ElementId AsElementId() { return idValue; }
    }

    public class Category
    {
        private readonly Document document;
        private readonly ElementId id;
        private readonly string name;
        internal readonly BuiltInCategory? builtIn;
        internal readonly ElementId materialId;

        internal Category(Document document, ElementId id, string name, BuiltInCategory? builtIn, ElementId materialId)
        {
            this.document = document;
            this.id = id;
            this.name = name;
            this.builtIn = builtIn;
            this.materialId = materialId;
        }

        public ElementId Id { get { return id; } }
        public string Name { get { return name; } }

        /// <summary>The category's default material, or null.</summary>
        public Material Material
        {
            get { return materialId == null ? null : document.get_Element(materialId) as Material; }
        }
    }

    public class Material : Element
    {
        internal Material() { }
    }

    public enum CompoundStructureLayerFunction { Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }

    public class CompoundStructureLayer
    {
        private readonly Document document;
        private readonly CompoundStructureLayerFunction function;
        private readonly double thickness;
        private readonly ElementId materialId;

        internal CompoundStructureLayer(Document document, CompoundStructureLayerFunction function, double thickness, ElementId materialId)
        {
            this.document = document;
            this.function = function;
            this.thickness = thickness;
            this.materialId = materialId;
        }

        public CompoundStructureLayerFunction Function { get { return function; } }
        public double Thickness { get { return thickness; } }
        public Material Material { get { return document.get_Element(materialId) as Material; } }
    }

    public class CompoundStructureLayerArray : IEnumerable<CompoundStructureLayer>
    {
        internal readonly List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();

        internal CompoundStructureLayerArray() { }

        public IEnumerator<CompoundStructureLayer> GetEnumerator() { return layers.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CompoundStructure
    {
        private readonly CompoundStructureLayerArray layers = new CompoundStructureLayerArray();

        internal CompoundStructure() { }

        public CompoundStructureLayerArray Layers { get { return layers; } }
    }

    public class WallType : Element
    {
        internal WallType() { }

        /// <summary>Null when the type has no layers.</summary>
        public CompoundStructure CompoundStructure { get; internal set; }
    }

    public class FloorType : Element
    {
        internal FloorType() { }

        public CompoundStructure CompoundStructure { get; internal set; }
    }

    public class Wall : Element
    {
        internal Wall() { }

        public WallType WallType { get { return ObjectType as WallType; } }
    }

    public class Floor : Element
    {
        internal Floor() { }

        public FloorType FloorType { get { return ObjectType as FloorType; } }
    }

    public class ContFooting : Element
    {
        internal ContFooting() { }

        public Element FootingType { get { return ObjectType; } }
    }

    public class Family : Element
    {
        internal Family() { }
    }

    public class FamilySymbol : Element
    {
        internal FamilySymbol() { }

        public Family Family { get; internal set; }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance() { }

        public StructuralType StructuralType { get; internal set; }
        public XYZ FacingOrientation { get; internal set; }
        public FamilySymbol Symbol { get { return ObjectType as FamilySymbol; } }
    }

    public class Location
    {
        internal Location() { }
    }

    public class LocationPoint : Location
    {
        /// <summary>
        /// The point is internal here, while Revit's LocationPoint exposes it as the public Point
        /// property, so code outside this assembly cannot read an instance's position from this
        /// stub.
        /// </summary>
        internal readonly XYZ point;
        private readonly double rotation;

        internal LocationPoint(XYZ point, double rotation)
        {
            this.point = point;
            this.rotation = rotation;
        }

        /// <summary>Rotation about the Z axis, in radians.</summary>
        public double Rotation { get { return rotation; } }
    }
}
