/*
 * Gathers structural elements from the active Revit document into typed lists, with one read-only
 * property each for walls, floors, continuous footings, boundary conditions, beams, columns and
 * isolated footings. Each property first checks the first option flag for its kind in the
 * ExportSettings built by the constructor, and returns an empty list when that flag is off. When
 * the flag is on, a non-empty user selection takes priority and is narrowed to that kind.
 * Otherwise a private helper builds a FilteredElementCollector over the whole document. Nothing is
 * cached, so every read runs the query again against the current selection and document.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Revit.DB.Structure;
using PribeDex.R2F.Common;




namespace PribeDex.R2F.C11
{
    public class ExportElements
    {
        /// <summary>
        /// Created once per instance in the constructor; the properties read only the flag at index
        /// 0 of each kind's Options.
        /// </summary>
        private ExportSettings settings;
        /// <summary>
        /// The UI application is kept instead of a document, so ActiveUIDocument and its selection
        /// are read at each property access rather than fixed when the object is built.
        /// </summary>
        Autodesk.Revit.UI.UIApplication application;
        public ExportElements(Autodesk.Revit.UI.UIApplication application)
        {
            settings = new ExportSettings();
            this.application = application;
        }
        public List<Wall> Walls
        {

            get
            {
                // Starting from an empty list means a disabled option gives back an empty list
                // rather than null.
                List<Wall> rWall = new List<Wall>();
                if (settings.Settings.Wall.Options[0])
                {

                    // Any selected element switches this property to selection mode. If the user
                    // selected only floors, this returns an empty list even though the document
                    // has walls, because the document-wide collector is then not consulted.
                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                        rWall = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                            .Where(item => item is Wall)
                                            .Select(item => item as Wall)
                                            .ToList<Wall>();
                    else
                        rWall = WallFilter()
                                        .Cast<Element>()
                                        .Select(item => item as Wall).ToList<Wall>();
                }

                return rWall;
            }

        }

        public List<Floor> Floors
        {

            get
            {
                List<Floor> rFloors = new List<Floor>();
                if (settings.Settings.Floor.Options[0])
                {

                    // Same selection-first rule as Walls: a selection with no floors in it gives
                    // an empty list.
                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                        rFloors = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                            .Where(item => item is Floor)
                                            .Select(item => item as Floor)
                                            .ToList<Floor>();
                    else
                        rFloors = FloorFilter()
                                        .Cast<Element>()
                                        .Select(item => item as Floor)
                                        .ToList<Floor>();
                }

                return rFloors;
            }

        }

        public List<ContFooting> ContinuousFootings
        {


            get
            {
                List<ContFooting> rCFootings = new List<ContFooting>();

                if (settings.Settings.ContinuousFooting.Options[0])
                {

                    // Only ContFooting elements among the selected items survive the type test;
                    // any other selection gives an empty list.
                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                        rCFootings = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                            .Where(item => item is ContFooting)
                                            .Select(item => item as ContFooting)
                                            .ToList<ContFooting>();
                    else
                        rCFootings = ContinuousFootingFilter()
                                        .Cast<Element>()
                                        .Select(item => item as ContFooting)
                                        .ToList<ContFooting>();
                }

                return rCFootings;
            }

        }

        public List<BoundaryConditions> BoundaryConditions
        {

            get
            {

                List<BoundaryConditions> rBC = new List<BoundaryConditions>();
                if (settings.Settings.BoundaryCondition.Options[0])
                {

                    // Selection mode keeps only BoundaryConditions elements; the document path
                    // uses OfClass in BoundaryConditionsFilter.
                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                        rBC = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                            .Where(item => item is BoundaryConditions)
                                            .Select(item => item as BoundaryConditions)
                                            .ToList<BoundaryConditions>();
                    else
                        rBC = BoundaryConditionsFilter()
                                        .Cast<Element>()
                                        .Select(item => item as BoundaryConditions)
                                        .ToList<BoundaryConditions>();
                }
                return rBC;
            }

        }

        public List<FamilyInstance> Beams
        {

            get
            {
                List<FamilyInstance> rBeams = new List<FamilyInstance>();
                if (settings.Settings.Beam.Options[0])
                {

                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                    {
                        // Beams are family instances, so the class alone cannot pick them out.
                        // Selected items are instead matched by category name against the
                        // document's Structural Framing category, which excludes selected columns
                        // or footing instances.
                        Autodesk.Revit.DB.Category beamCategory = application.ActiveUIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);
                        rBeams = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                                            .Where(item => item is FamilyInstance && item.Category.Name == beamCategory.Name)
                                                           .Select(item => item as FamilyInstance)
                                                           .ToList<FamilyInstance>();
                    }
                    else
                        rBeams = BeamFilter()
                                        .Cast<Element>()
                                        .Where(item => item is FamilyInstance)
                                        .Select(item => item as FamilyInstance)
                                        .ToList<FamilyInstance>();
                }

                return rBeams;
            }

        }

        public List<FamilyInstance> Columns
        {

            get
            {
                List<FamilyInstance> rColumns = new List<FamilyInstance>();
                if (settings.Settings.Column.Options[0])
                {
                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                    {
                        // Uses the same category-name match as Beams, here against Structural
                        // Columns, so selected beams are left out.
                        Autodesk.Revit.DB.Category columnCategory = application.ActiveUIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);
                        rColumns = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                                           .Where(item => item is FamilyInstance && item.Category.Name == columnCategory.Name)
                                                           .Select(item => item as FamilyInstance)
                                                           .ToList<FamilyInstance>();
                    }
                    else
                        rColumns = ColumnFilter()
                                        .Cast<Element>()
                                        .Where(item => item is FamilyInstance)
                                        .Select(item => item as FamilyInstance)
                                        .ToList<FamilyInstance>();
                }

                return rColumns;
            }

        }

        public List<FamilyInstance> IsolatedFootings
        {

            get
            {
                List<FamilyInstance> rIFootings = new List<FamilyInstance>();

                if (settings.Settings.IsolatedFooting.Options[0])
                {

                    if (application.ActiveUIDocument.Selection.Elements.Size > 0)
                    {
                        // Matched against the Structural Foundation category by name, so only
                        // instances of that category count as isolated footings.
                        Autodesk.Revit.DB.Category foundationCategory = application.ActiveUIDocument.Document.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFoundation);
                        rIFootings = application.ActiveUIDocument.Selection.Elements.Cast<Element>()
                                                          .Where(item => item is FamilyInstance && item.Category.Name == foundationCategory.Name)
                                                          .Select(item => item as FamilyInstance)
                                                          .ToList<FamilyInstance>();
                    }

                    else
                        rIFootings = IsolatedFootingFilter()
                                        .Cast<Element>()
                                        .Where(item => item is FamilyInstance)
                                        .Select(item => item as FamilyInstance)
                                        .ToList<FamilyInstance>();
                }
                return rIFootings;
            }

        }

        /// <summary>
        /// Each helper returns a new collector. OfClass narrows it in place, so the returned
        /// collector already carries the filter.
        /// </summary>
        private FilteredElementCollector WallFilter()
        {
            FilteredElementCollector filteredElements = new FilteredElementCollector(application.ActiveUIDocument.Document);
            filteredElements.OfClass(typeof(Wall));
            return filteredElements;
        }

        private FilteredElementCollector FloorFilter()
        {
            FilteredElementCollector filteredElements = new FilteredElementCollector(application.ActiveUIDocument.Document);
            filteredElements.OfClass(typeof(Floor));
            return filteredElements;
        }

        private FilteredElementCollector ContinuousFootingFilter()
        {
            FilteredElementCollector filteredElements = new FilteredElementCollector(application.ActiveUIDocument.Document);
            filteredElements.OfClass(typeof(ContFooting));
            return filteredElements;
        }

        private FilteredElementCollector BoundaryConditionsFilter()
        {
            FilteredElementCollector filteredElements = new FilteredElementCollector(application.ActiveUIDocument.Document);
            filteredElements.OfClass(typeof(BoundaryConditions));
            return filteredElements;
        }

        /// <summary>
        /// The category-based helpers filter by built-in category rather than class, so their
        /// callers must strip out element types themselves.
        /// </summary>
        private FilteredElementCollector BeamFilter()
        {
            FilteredElementCollector beamFilter = new FilteredElementCollector(application.ActiveUIDocument.Document);
            beamFilter.OfCategory(BuiltInCategory.OST_StructuralFraming);
            return beamFilter;
        }
        private FilteredElementCollector ColumnFilter()
        {
            FilteredElementCollector columnFilter = new FilteredElementCollector(application.ActiveUIDocument.Document);
            columnFilter.OfCategory(BuiltInCategory.OST_StructuralColumns);
            return columnFilter;
        }

        /// <summary>
        /// Collects everything in the Structural Foundation category; IsolatedFootings then keeps
        /// only the FamilyInstance items.
        /// </summary>
        private FilteredElementCollector IsolatedFootingFilter()
        {
            FilteredElementCollector filteredElements = new FilteredElementCollector(application.ActiveUIDocument.Document);
            filteredElements.OfCategory(BuiltInCategory.OST_StructuralFoundation);
            return filteredElements;
        }
    }


}
