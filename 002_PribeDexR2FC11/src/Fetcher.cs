/*
 * Scans the active document for the materials used by walls, floors and family instances, and for
 * the family and type names of structural columns and beams, returning them as two string lists.
 * The list-of-lists overload appends the material list first and the profile list second. The ref
 * overload does the actual scan inside a transaction, passing each wall or floor to the
 * layer-based GetMaterial and each family instance to the parameter-based GetMaterial, then
 * checking its category for a profile. Material entries are the structural material type number
 * followed directly by the material name.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using generics = System.Collections.Generic;


namespace PribeDex.R2F.C11
{
    public class Fetcher
    {
        /// <summary>
        /// May be null; in that case the scanning overload returns at once and leaves both lists
        /// empty.
        /// </summary>
        UIApplication app;

        public Fetcher(Autodesk.Revit.UI.UIApplication app)
        {
            this.app = app;
        }

        
        /// <summary>
        /// A caller passing an existing list gets the materials appended and then the profiles,
        /// after any entries already in it.
        /// </summary>
        public void GetMaterialAndProfiles(generics.List<generics.List<string>> items)
        {
            if(items == null)
            {
                items = new generics.List<generics.List<string>>();
            }

            generics.List<string> materials = new generics.List<string>();
            generics.List<string> profiles = new generics.List<string>();

            // Fills both lists in place. When app is null they stay empty but are still appended.
            this.GetMaterialAndProfiles(ref materials, ref profiles);

            items.Add(materials);
            items.Add(profiles);
        }

        public void GetMaterialAndProfiles(ref generics.List<string> materials, ref generics.List<string> profiles)
        {
            if(this.app == null)
            {
                return;
            }

            // Both categories are looked up once, so each family instance can be classified by
            // comparing integer category ids.
            Category columnCategory = this.app.ActiveUIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);

            Category beamCategory = this.app.ActiveUIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);

            FilteredElementCollector filteredElements_wall = new FilteredElementCollector(this.app.ActiveUIDocument.Document);

            filteredElements_wall.OfClass(typeof(Wall));

            FilteredElementCollector filteredElements_floor = new FilteredElementCollector(this.app.ActiveUIDocument.Document);

            filteredElements_floor.OfClass(typeof(Floor));

            FilteredElementCollector filteredElements_all = new FilteredElementCollector(this.app.ActiveUIDocument.Document);

            filteredElements_all.OfClass(typeof(FamilyInstance));

            // Merging walls and floors into the FamilyInstance collector lets one loop see all
            // three kinds; the type checks below route each element.
            filteredElements_all.UnionWith(filteredElements_wall);

            filteredElements_all.UnionWith(filteredElements_floor);

            // Started before the loop and committed after it, so the whole scan runs within this
            // one transaction.
            Transaction tr = new Transaction(this.app.ActiveUIDocument.Document, "Checking used materials");

            tr.Start();

            foreach (Element e in filteredElements_all)
            {
                if (e is Wall)
                {
                    try
                    {
                        Wall wall = (e as Wall);

                        // Any exception while reading the type's compound structure or its layers
                        // skips this wall and moves on to the next element.
                        GetMaterial(wall.WallType.CompoundStructure.Layers, ref materials);
                    }
                    catch
                    {
                        continue;
                    }
                }
                else if (e is Floor)
                {
                    try
                    {
                        Floor floor = (e as Floor);

                        GetMaterial(floor.FloorType.CompoundStructure.Layers, ref materials);
                    }
                    catch
                    {
                        continue;
                    }
                }
                else if (e is FamilyInstance)
                {
                    FamilyInstance fi = (e as FamilyInstance);

                    try
                    {
                        // Material and profile reads are wrapped separately, so a failure while
                        // reading the material still lets the profile be recorded.
                        GetMaterial(fi, ref materials);
                    }
                    catch
                    {

                    }

                    try
                    {
                        Autodesk.Revit.DB.ElementId CategoryId = fi.Category.Id;

                        // Only instances in the Structural Columns or Structural Framing
                        // categories count as profiles. An instance with a null Category throws
                        // here and is passed over by the empty catch.
                        if (columnCategory.Id.IntegerValue == CategoryId.IntegerValue || beamCategory.Id.IntegerValue == CategoryId.IntegerValue)
                        {
                            // Joins the family name and type name with a space: family "Round
                            // Column" with type "300 mm" gives "Round Column 300 mm". One entry is
                            // added per instance, with no duplicate check.
                            profiles.Add(fi.Symbol.Family.Name + " " + fi.Name);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            tr.Commit();

        }

        

        private void GetMaterial(Autodesk.Revit.DB.CompoundStructureLayerArray cslArray, ref generics.List<string> result)
        {
            // Layers with no material are skipped; every other layer adds at most one entry.
            foreach (Autodesk.Revit.DB.CompoundStructureLayer csl in cslArray)
            {
                if (csl.Material == null)
                {
                    continue;
                }

                int materialType = csl.Material.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE_PARAM).AsInteger();

                string name = csl.Material.Name;

                // The type number and the name are joined with no separator, so type 2 with name
                // "Concrete" gives "2Concrete".
                string entry = string.Format("{0}{1}", materialType, name);

                // This check removes duplicates, as the FamilyInstance overload does too.
                if (result.Find(x => x == entry) == null)
                {
                    result.Add(entry);
                }
            }
        }

        private void GetMaterial(Autodesk.Revit.DB.FamilyInstance fi, ref generics.List<string> result)
        {
            int materialType = -1;

            string name = "";

            Autodesk.Revit.DB.Parameter mp = null;

            // Only the first parameter whose type is Material is used; an instance with no such
            // parameter adds nothing.
            foreach (Autodesk.Revit.DB.Parameter p in fi.Parameters)
            {
                if (p.Definition.ParameterType == Autodesk.Revit.DB.ParameterType.Material)
                {
                    mp = p;

                    break;
                }
            }

            if (mp != null)
            {

                Autodesk.Revit.DB.ElementId ElementID = mp.AsElementId();

                // An id of -1 means the parameter holds no material, so the category's material is
                // used instead. If the category has no material either, nothing is added.
                if (ElementID.IntegerValue == -1)
                {
                    if (fi.Category != null && fi.Category.Material != null)
                    {
                        Material mat = fi.Category.Material;
                        materialType = mat.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE_PARAM).AsInteger();
                        name = mat.Name;
                        string entry = string.Format("{0}{1}", materialType, name);
                        if (!result.Contains(entry))
                            result.Add(entry);

                        return;
                    }

                }
                else
                {
                    // A real id is looked up in the document's material table, and the entry is
                    // built the same way as for layers.
                    Autodesk.Revit.DB.Material mat = fi.Document.Settings.Materials.get_Item(ElementID);

                    materialType = mat.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE_PARAM).AsInteger();

                    name = mat.Name;

                    string entry = string.Format("{0}{1}", materialType, name);
                    if (!result.Contains(entry))
                        result.Add(entry);
                }
            }

        }
    }

}
