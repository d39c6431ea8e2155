/*
 * Exports structural elements of the active Revit document into an .r2f file. A Start overload
 * picks the target path, either a fixed file under TEMP or one chosen in a save dialog, and then
 * calls ExportElements. ExportElements creates one R2F_File and walks the collections from
 * ExportElements in a fixed order: walls, floors, boundary conditions, beams, columns, continuous
 * footings, then isolated footings. Each element goes to a Process method, which builds a Slab,
 * Support or Section from the element's type, material and analytical geometry, adds it to the
 * writer only on success, and reports failures through ReportManager instead of letting them
 * escape. The two counter fields are shared by ExportElements and Start, which turns them into the
 * header of the result dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;

using PribeDex.R2F.Common;
using PribeDex.R2F.Writer;

using Curve = Autodesk.Revit.DB.Curve;
using Material = PribeDex.R2F.Writer.Material;
using Point = PribeDex.R2F.Writer.Point;
using Version = PribeDex.R2F.Common.FD.Version;
using ErrorsAndWarnings = PribeDex.R2F.C11.ReportManager.ErrorsAndWarnings;

namespace PribeDex.R2F.C11
{
    /// <summary>
    /// Runs one export per Start call. The Revit application gives access to the active document,
    /// and settings decide, for beams and columns, whether a missing material is an error or a
    /// warning.
    /// </summary>
    public class Exporter
    {
        #region Private members

        /// <summary>
        /// Save-dialog filter; the part after the bar limits the listing to *.r2f files.
        /// </summary>
        private const string R2F_Filter = "Revit to FEM-Design files (*.r2f)|*.r2f";

        /// <summary>
        /// Source of the active UI document used for the transaction, for the dialog's default file
        /// name and for element lookups in GetMaterial(ContFooting).
        /// </summary>
        private UIApplication revitApp;
        /// <summary>
        /// Read by ProcessColumn and ProcessBeam through Settings.Column and Settings.Beam, each
        /// indexed by REPORT_TYPES.ERRORS and REPORT_TYPES.WARNINGS.
        /// </summary>
        private ExportSettings settings;

        /// <summary>
        /// Incremented in ExportElements only when a Process method returns true.
        /// </summary>
        private int elementsExported;
        /// <summary>
        /// Incremented once for each element handed to a Process method, whether that element
        /// succeeds or not.
        /// </summary>
        private int elementsProcessed;

        #endregion

        #region Public methods

        /// <summary>
        /// Keeps the application and creates fresh export settings; no document work happens until
        /// Start is called.
        /// </summary>
        public Exporter(Autodesk.Revit.UI.UIApplication application)
        {
            this.revitApp = application;
            this.settings = new ExportSettings();
        }

        /// <summary>
        /// Exports to RevitExport.r2f in the folder named by the TEMP environment variable, then
        /// shows the result dialog with the option to open the file in the given version.
        /// </summary>
        public bool Start(Version versionToLaunch)
        {
            // Clearing comes first because the Process methods add their reports during
            // ExportElements, before the dialog shows them.
            ReportManager.ClearReports();

            // The path is joined with a literal backslash. If TEMP is unset,
            // GetEnvironmentVariable returns null, null concatenates as empty, and the path
            // becomes \RevitExport.r2f.
            string fileName = System.Environment.GetEnvironmentVariable("TEMP") + @"\" + "RevitExport" + @".r2f";
            this.ExportElements(fileName);

            // The header shows exported over processed. For example, 10 walls of which 3 fail give
            // "7 / 10 Elements exported!".
            string resultHeader = elementsExported + @" / " + elementsProcessed + @" Elements exported!";
            // The file name and version are passed only when at least one element was written, so
            // the dialog for an empty export gets just the header.
            if (elementsExported > 0)
            {
                ReportManager.ShowResultDialog(this.revitApp, resultHeader, fileName, versionToLaunch);
            }
            else
            {
                ReportManager.ShowResultDialog(this.revitApp, resultHeader);
            }
            // Returns true whether or not any element was exported; per-element failures show up
            // only in the reports.
            return true;
        }

        /// <summary>
        /// Lets the user choose the target file. Returns false only when the save dialog is not
        /// confirmed, in which case nothing is exported and no result dialog is shown.
        /// </summary>
        public bool Start()
        {
            ReportManager.ClearReports();

            string fileName = "";

            if (DisplaySaveDialog(out fileName) == false)
                return false;

            this.ExportElements(fileName);

            string resultHeader = elementsExported + @" / " + elementsProcessed + @" Elements exported!";
            // Unlike Start(Version), this overload passes neither the file name nor a version, so
            // the dialog gets only the header.
            ReportManager.ShowResultDialog(this.revitApp, resultHeader);
            return true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the whole r2f content in memory and writes it once at the end, after every
        /// collection has been walked and the transaction committed.
        /// </summary>
        private void ExportElements(string fileName)
        {
            // R2F file init

            R2F_File r2fWriter = new R2F_File();

            // Element collections in Revit

            ExportElements exporter = new ExportElements(this.revitApp);

            // Start transaction

            Transaction transaction = new Transaction(this.revitApp.ActiveUIDocument.Document, "Export To FEM-Design");
            // Every element read and analytical-model lookup in the loops below runs inside this
            // single transaction.
            transaction.Start();

            // Walls

            foreach (Wall wall in exporter.Walls)
            {
                // The processed count goes up before the attempt, so an element that fails still
                // counts toward the total.
                this.elementsProcessed++;
                if (this.ProcessWall(wall, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Floors

            foreach (Floor floor in exporter.Floors)
            {
                this.elementsProcessed++;
                if (this.ProcessFloor(floor, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Boundary Conditions

            foreach (BoundaryConditions boundaryCondition in exporter.BoundaryConditions)
            {
                this.elementsProcessed++;
                if (this.ProcessBoundaryCondition(boundaryCondition, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Beams

            foreach (FamilyInstance beam in exporter.Beams)
            {
                this.elementsProcessed++;
                if (this.ProcessBeam(beam, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Columns

            foreach (FamilyInstance column in exporter.Columns)
            {
                this.elementsProcessed++;
                if (this.ProcessColumn(column, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Continuous footings

            foreach (ContFooting continuousFooting in exporter.ContinuousFootings)
            {
                this.elementsProcessed++;
                // Continuous and isolated footings share the name ProcessStructuralFoundation.
                // Overload resolution on the loop variable's static type, ContFooting here, picks
                // the matching body.
                if (this.ProcessStructuralFoundation(continuousFooting, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Isolated footings

            foreach (FamilyInstance isolatedFooting in exporter.IsolatedFootings)
            {
                this.elementsProcessed++;
                // This loop variable is a FamilyInstance, so the isolated-footing overload runs.
                if (this.ProcessStructuralFoundation(isolatedFooting, r2fWriter) == true)
                {
                    this.elementsExported++;
                }
            }

            // Exit

            transaction.Commit();

            // Reached only if no exception escaped the loops. Each Process method catches its own
            // exceptions, so one bad element does not stop the file from being written.
            r2fWriter.Save(fileName);
        }

        /// <summary>
        /// Returns true with the chosen path when the dialog result is OK; any other result gives
        /// false and an empty string.
        /// </summary>
        private bool DisplaySaveDialog(out string fileName)
        {
            SaveFileDialog dlgSave = new SaveFileDialog();

            dlgSave.Filter = R2F_Filter;
            // Uses the document title less its extension as the default file name.
            dlgSave.FileName = System.IO.Path.GetFileNameWithoutExtension(revitApp.ActiveUIDocument.Document.Title);

            if (DialogResult.OK == dlgSave.ShowDialog())
            {
                fileName = dlgSave.FileName;
                return true;
            }
            else
            {
                fileName = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Converts a wall into a Slab. It reads the id, category and type name, takes the first
        /// structural layer as the material, rejects walls whose structural-significance value is
        /// 0, and then attaches the sorted analytical contour.
        /// </summary>
        private bool ProcessWall(Wall wall, R2F_File writer)
        {
            try
            {
                // Begin new slab

                Slab newSlab = new Slab();

                // Id

                newSlab.ID = wall.Id.ToString();

                // Category

                newSlab.CATEGORY = wall.Category.Name;

                // Type

                newSlab.TYPE = wall.WallType.Name;

                // Material

                CompoundStructureLayerArray materials = null;
                // This inner catch handles failures while reading the layer array, for instance a
                // wall type without a compound structure, and reports a dedicated message instead
                // of the exception text.
                try
                {
                    materials = wall.WallType.CompoundStructure.Layers;
                }
                catch
                {
                    ReportManager.CreateErrorReport(wall, ErrorsAndWarnings.NO_MATERIAL_COLLECTION);
                    return false;
                }
                // GetMaterial throws NO_VALID_MATERIAL when no layer qualifies; that exception
                // lands in the outer catch.
                newSlab.MATERIAL = GetMaterial(materials);

                // Bearingability

                var testBearing = wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT);
                // The material is read before this check. A non-bearing wall with no usable
                // structural layer is therefore reported for its material, not for bearing.
                if (0 == testBearing.AsInteger())
                    throw new Exception(ErrorsAndWarnings.NONE_BEARING_WALL);

                // Polyline for analytical model

                newSlab.ANALYTICAL_MODEL = this.GetAnalyticalModel(wall);

                // Add the slab to the r2f file

                writer.Slabs.Add(newSlab);
            }
            catch (Exception e)
            {
                // Exceptions from any step end up here, including those from GetMaterial, the
                // bearing check and GetAnalyticalModel. The message becomes the report text, and
                // the wall is not added to the writer.
                ReportManager.CreateErrorReport(wall, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same steps as ProcessWall without the structural-significance check. A floor
        /// is exported when it has a qualifying structural layer and a valid analytical contour.
        /// </summary>
        private bool ProcessFloor(Floor floor, R2F_File writer)
        {
            try
            {
                // Begin new slab

                Slab newSlab = new Slab();

                // Id

                newSlab.ID = floor.Id.ToString();

                // Category

                newSlab.CATEGORY = floor.Category.Name;

                // Type

                newSlab.TYPE = floor.FloorType.Name;

                // Material

                CompoundStructureLayerArray materials = null;
                try
                {
                    materials = floor.FloorType.CompoundStructure.Layers;
                }
                catch
                {
                    ReportManager.CreateErrorReport(floor, ErrorsAndWarnings.NO_MATERIAL_COLLECTION);
                    return false;
                }
                newSlab.MATERIAL = GetMaterial(materials);

                // Polyline for analytical model

                newSlab.ANALYTICAL_MODEL = this.GetAnalyticalModel(floor);

                // Add the slab to the r2f file

                writer.Slabs.Add(newSlab);
            }
            catch (Exception e)
            {
                ReportManager.CreateErrorReport(floor, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a Support whose TYPE and geometry depend on the BOUNDARY_CONDITIONS_TYPE value: 0
        /// gives a single-point curve, 1 gives the converted boundary curves, and 2 gives the
        /// sorted analytical contour of a hosting floor. In every case the stiffnesses come from
        /// GetSupportState.
        /// </summary>
        private bool ProcessBoundaryCondition(BoundaryConditions boundaryCondition, R2F_File writer)
        {
            try
            {
                // Begin new Support

                Support newSupport = new Support();

                // Id

                newSupport.ID = boundaryCondition.Id.ToString();

                // Category

                newSupport.CATEGORY = boundaryCondition.Category.Name;

                int conditionType = boundaryCondition.get_Parameter(BuiltInParameter.BOUNDARY_CONDITIONS_TYPE).AsInteger();
                // A point support is written as one Writer.Curve that holds a single point, with
                // each coordinate converted from feet to millimetres.
                if (0 == conditionType)
                {
                    newSupport.TYPE = "POINT";
                    newSupport.ANALYTICAL_MODEL.Add(new Writer.Curve(new Writer.Point[]{ new Writer.Point(UnitConverter.FeetToMillimeter(boundaryCondition.Point.X), 
                                                                                        UnitConverter.FeetToMillimeter(boundaryCondition.Point.Y), 
                                                                                        UnitConverter.FeetToMillimeter(boundaryCondition.Point.Z))}));
                }
                else if (1 == conditionType)
                {
                    newSupport.TYPE = "LINE";
                    Curve curve = null;
                    // Each of the NumCurves boundary curves is converted separately and appended
                    // in index order. ConvertCurve returns a list, hence AddRange.
                    for (int i = 0; i < boundaryCondition.NumCurves; i++)
                    {
                        curve = boundaryCondition.get_Curve(i);
                        // The curve is kept in a separate local because ConvertCurve takes its
                        // argument by ref, and a method's return value cannot be passed by ref.
                        newSupport.ANALYTICAL_MODEL.AddRange(RevitGeometryConverter.ConvertCurve(ref curve));
                    }
                }
                else if (2 == conditionType)
                {
                    newSupport.TYPE = "SURFACE";

                    Element host = boundaryCondition.HostElement;

                    // Only a Floor host is handled. For any other host the support keeps TYPE
                    // SURFACE, and no curves are added to it here.
                    if (host is Floor)
                    {
                        Floor floor = host as Floor;
                        AnalyticalModel analyticalModel = floor.GetAnalyticalModel();

                        Curve curve = null;

                        List<Curve> newList = new List<Curve>();

                        // The active curves are copied into a List because Contour.SortCurves
                        // takes a List<Curve> by ref.
                        foreach (Curve analyticalCurve in analyticalModel.GetCurves(AnalyticalCurveType.ActiveCurves))
                        {
                            newList.Add(analyticalCurve);
                        }

                        // If sorting fails, the method returns false without creating an error
                        // report, unlike the catch path below.
                        if (Contour.SortCurves(ref newList, true) == false)
                            return false;

                        // A foreach variable cannot be passed by ref, so each sorted curve is
                        // copied into curve before it goes to ConvertCurve.
                        foreach (Curve sortedCurve in newList)
                        {
                            curve = sortedCurve;
                            newSupport.ANALYTICAL_MODEL.AddRange(RevitGeometryConverter.ConvertCurve(ref curve));
                        }
                    }
                }

                // State

                newSupport.STATE = GetSupportState(boundaryCondition);

                // Add the Support to the r2f file

                writer.Supports.Add(newSupport);
            }
            catch (Exception e)
            {
                // Any exception fails the support and uses its message as the report text. One
                // example is AsInteger on a null parameter when BOUNDARY_CONDITIONS_TYPE is
                // absent.
                ReportManager.CreateErrorReport(boundaryCondition, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns a column into a Section. CATEGORY is the StructuralType name, TYPE joins the
        /// family and type names with a space, and ORIENTATION copies FacingOrientation. The
        /// analytical model is the first converted piece of the first active analytical curve, and
        /// the start and end releases come from ListReleaseData.
        /// </summary>
        private bool ProcessColumn(FamilyInstance column, R2F_File writer)
        {
            try
            {
                // Begin new section

                Section newSection = new Section();

                // Id

                newSection.ID = column.Id.ToString();

                // Category

                newSection.CATEGORY = column.StructuralType.ToString();

                // Family type

                newSection.TYPE = column.Symbol.Family.Name + " " + column.Name;

                // Material

                if (false == GetMaterial(column, out newSection.MATERIAL))
                {
                    // When the Column error flag is set, a missing material stops the export of
                    // this column. Otherwise, with the warning flag set, a warning is logged and
                    // the column continues with the default Material from GetMaterial. With
                    // neither flag set, it continues without any report.
                    if (settings.Settings.Column[REPORT_TYPES.ERRORS])
                    {
                        ReportManager.CreateErrorReport(column, ErrorsAndWarnings.NO_VALID_MATERIAL);
                        return false;
                    }
                    
                    if (settings.Settings.Column[REPORT_TYPES.WARNINGS])
                    {
                        ReportManager.CreateWarningReport(column, ErrorsAndWarnings.NO_VALID_MATERIAL + Environment.NewLine + ErrorsAndWarnings.SET_TO_MATERIAL_DEFAULT);
                    }
                }

                // Orientation of the column

                newSection.ORIENTATION = new Point(column.FacingOrientation.X, column.FacingOrientation.Y, column.FacingOrientation.Z);

                // Polyline for analytical model

                AnalyticalModel analyticalModel = column.GetAnalyticalModel();
                // A null analytical model is reported and fails the column before any curve is
                // indexed.
                if (null == analyticalModel)
                {
                    ReportManager.CreateErrorReport(column, ErrorsAndWarnings.NO_VALID_ANALYTICAL_MODEL);
                    return false;
                }
                    
                // Only the first active curve is used, and only the first Writer.Curve of its
                // conversion. An empty curve list makes the [0] index throw, and the catch below
                // reports it.
                Curve analyticalCurve = analyticalModel.GetCurves(AnalyticalCurveType.ActiveCurves)[0];
                newSection.ANALYTICAL_MODEL = RevitGeometryConverter.ConvertCurve(ref analyticalCurve)[0];

                // Column release
                ListReleaseData(column, out newSection.START_RELEASE, out newSection.END_RELEASE);

                // Add the column to the r2f file

                writer.Sections.Add(newSection);
            }
            catch (Exception e)
            {
                ReportManager.CreateErrorReport(column, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same pipeline as ProcessColumn with three differences. A beam without an
        /// analytical model fails first and without a report. A Brace is labelled Beam in CATEGORY.
        /// ORIENTATION comes from the bend direction angle instead of FacingOrientation.
        /// </summary>
        private bool ProcessBeam(FamilyInstance beam, R2F_File writer)
        {
            try
            {
                // Begin new section

                Section newSection = new Section();

                // If analytical model can't be get, we exit immediatly

                AnalyticalModel analyticalModel = beam.GetAnalyticalModel();
                if (null == analyticalModel)
                    return false;

                // Id

                newSection.ID = beam.Id.ToString();

                // Category

                newSection.CATEGORY = ((StructuralType.Brace == beam.StructuralType) ? StructuralType.Beam : beam.StructuralType).ToString();

                // Family type

                newSection.TYPE = beam.Symbol.Family.Name + " " + beam.Name;

                // Material

                if (false == GetMaterial(beam, out newSection.MATERIAL))
                {
                    // The error and warning flags come from settings.Settings.Beam and follow the
                    // same precedence as for columns: the error flag wins and ends the beam.
                    if (settings.Settings.Beam[REPORT_TYPES.ERRORS])
                    {
                        ReportManager.CreateErrorReport(beam, ErrorsAndWarnings.NO_VALID_MATERIAL);
                        return false;
                    }

                    if (settings.Settings.Beam[REPORT_TYPES.WARNINGS])
                    {
                        ReportManager.CreateWarningReport(beam, ErrorsAndWarnings.NO_VALID_MATERIAL + Environment.NewLine + ErrorsAndWarnings.SET_TO_MATERIAL_DEFAULT);
                    }
                }

                // Orientation of the beam

                double beamOrientationAngle = beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();
                // The vector (1, 0) is rotated by STRUCTURAL_BEND_DIR_ANGLE through
                // Helper.RotatePoint2D. The result is stored with X fixed at 0, the rotated y in Y
                // and the rotated x in Z. If rotating by an angle of 0 leaves (1, 0) as it is, the
                // orientation is (0, 0, 1).
                double x = 1.0;
                double y = 0.0;
                Helper.RotatePoint2D(ref x, ref y, beamOrientationAngle);
                newSection.ORIENTATION = new Point(0, y, x);

                // Polyline for analytical model

                Curve analyticalCurve = analyticalModel.GetCurves(AnalyticalCurveType.ActiveCurves)[0];
                // As for columns, only the first converted piece of the first active curve forms
                // the beam's analytical model.
                newSection.ANALYTICAL_MODEL = RevitGeometryConverter.ConvertCurve(ref analyticalCurve)[0];

                // Beam release
                ListReleaseData(beam, out newSection.START_RELEASE, out newSection.END_RELEASE);

                // Beam eccentricity

                BeamEccentricity eccentricity = (BeamEccentricity) beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_Y_JUSTIFICATION).AsInteger();
                if (BeamEccentricity.Custom == eccentricity)
                {
                    double eccen = UnitConverter.FeetToMillimeter(beam.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_Y_OFFSET_VALUE).AsDouble());
                }

                // Add the beam to the r2f file

                writer.Sections.Add(newSection);
            }
            catch (Exception e)
            {
                // Exceptions such as a missing bend-angle or justification parameter end here; the
                // beam is reported with the exception message and skipped.
                ReportManager.CreateErrorReport(beam, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exports a continuous footing as a Slab. Its outline comes from a horizontal face of its
        /// solid geometry, flattened to the height of its analytical curve.
        /// </summary>
        private bool ProcessStructuralFoundation(ContFooting continuousFooting, R2F_File writer)
        {
            try
            {
                // Footings whose STRUCTURAL_SECTION_SHAPE integer equals 6 are rejected with
                // NOT_FOR_ANALYSIS before any other work.
                if (6 == continuousFooting.get_Parameter(BuiltInParameter.STRUCTURAL_SECTION_SHAPE).AsInteger())
                {
                    ReportManager.CreateErrorReport(continuousFooting, ErrorsAndWarnings.NOT_FOR_ANALYSIS);
                    return false;
                }

                Slab newSlab = new Slab();

                // Id

                newSlab.ID = continuousFooting.Id.ToString();

                // Category

                newSlab.CATEGORY = continuousFooting.Category.Name;

                // Type

                newSlab.TYPE = continuousFooting.FootingType.Name;

                // Material

                if (false == this.GetMaterial(continuousFooting, out newSlab.MATERIAL))
                {
                    // GetMaterial(ContFooting) has already created the error report when it
                    // returns false, so nothing more is reported here.
                    return false;
                }

                // Analytical model

                this.CreateAndGetAnalyticalModel(continuousFooting, out newSlab.ANALYTICAL_MODEL);
                // An empty outline, for example when no solid or no exactly horizontal planar face
                // is found, is reported as FAILED_ANALYTICAL_MODEL.
                if (newSlab.ANALYTICAL_MODEL.Count == 0)
                {
                    ReportManager.CreateErrorReport(continuousFooting, ErrorsAndWarnings.FAILED_ANALYTICAL_MODEL);
                    return false;
                }

                // Add the slab to the r2f file

                writer.Slabs.Add(newSlab);
            }
            catch (Exception e)
            {
                ReportManager.CreateErrorReport(continuousFooting, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exports an isolated footing as a Slab with a rectangular or face-derived outline. Unlike
        /// the continuous case, a missing material is only a warning, CATEGORY is the fixed text
        /// "Structural Foundations", and the thickness comes from the type's "Thickness" parameter.
        /// </summary>
        private bool ProcessStructuralFoundation(FamilyInstance isolatedFooting, R2F_File writer)
        {
            try
            {
                if (6 == isolatedFooting.get_Parameter(BuiltInParameter.STRUCTURAL_SECTION_SHAPE).AsInteger())
                {
                    ReportManager.CreateErrorReport(isolatedFooting, ErrorsAndWarnings.NOT_FOR_ANALYSIS);
                    return false;
                }

                Slab newSlab = new Slab();

                // Id

                newSlab.ID = isolatedFooting.Id.ToString();

                // Category

                newSlab.CATEGORY = "Structural Foundations";

                // Type

                newSlab.TYPE = isolatedFooting.Name;

                // Material

                if (false == this.GetMaterial(isolatedFooting, out newSlab.MATERIAL))
                {
                    // No settings are consulted here. A missing material always yields a warning,
                    // and the footing continues with the default Material.
                    ReportManager.CreateWarningReport(isolatedFooting, ErrorsAndWarnings.NO_VALID_MATERIAL + Environment.NewLine + ErrorsAndWarnings.SET_TO_MATERIAL_DEFAULT);
                }

                // Thickness is set after the material lookup, so it overrides whatever GetMaterial
                // left. If the type has no parameter named Thickness, get_Parameter returns null
                // and the resulting exception fails the footing through the catch.
                newSlab.MATERIAL.Thickness = UnitConverter.FeetToMillimeter(isolatedFooting.Symbol.get_Parameter("Thickness").AsDouble());

                // Analytical model

                this.CreateAndGetAnalyticalModel(isolatedFooting, out newSlab.ANALYTICAL_MODEL);

                // An empty outline fails the footing without a report, unlike the
                // continuous-footing path.
                if (newSlab.ANALYTICAL_MODEL.Count == 0)
                {
                    return false;
                }

                // Add the slab to the r2f file

                writer.Slabs.Add(newSlab);
            }
            catch (Exception e)
            {
                // Also catches exceptions escaping the outline builder's fallback path, which has
                // no catch of its own.
                ReportManager.CreateErrorReport(isolatedFooting, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the first layer, in array order, whose function is Structure or StructuralDeck and
        /// that has a positive thickness and a material; its thickness is converted to millimetres.
        /// An empty array or an array with no qualifying layer throws NO_VALID_MATERIAL, which
        /// ProcessWall and ProcessFloor report from their outer catch.
        /// </summary>
        private Material GetMaterial(CompoundStructureLayerArray cslArray)
        {
            Material mat = new Material();

            foreach (CompoundStructureLayer csl in cslArray)
            {
                if (CompoundStructureLayerFunction.Structure == csl.Function || CompoundStructureLayerFunction.StructuralDeck == csl.Function)
                {
                    // Layers with zero thickness or no material are skipped, so a structural layer
                    // listed later can still be used.
                    if (0 < csl.Thickness && null != csl.Material)
                    {
                        mat.Type = csl.Material.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE).AsInteger();
                        mat.MaterialName = csl.Material.Name;
                        mat.Thickness = UnitConverter.FeetToMillimeter(csl.Thickness);
                        return mat;
                    }
                }
            }

            throw new Exception(ErrorsAndWarnings.NO_VALID_MATERIAL);
        }

        /// <summary>
        /// Uses the first parameter of the instance whose type is Material. An id of -1, the
        /// invalid element id, falls back to the category's material, and any other id is looked up
        /// in the document's materials. Returns false when the instance has no Material parameter,
        /// or when the id is -1 and the category has no material. Thickness is not set here.
        /// </summary>
        public bool GetMaterial(FamilyInstance fi, out Material material)
        {
            material = new Material();
            
            Parameter fiM = null;
            // Parameter iteration order decides which Material parameter is used when an instance
            // has several.
            foreach (Parameter param in fi.Parameters)
            {
                if (param.Definition.ParameterType == Autodesk.Revit.DB.ParameterType.Material)
                {
                    fiM = param;
                    break;
                }
            }

            if (null != fiM)
            {
                ElementId id = fiM.AsElementId();
                if (-1 == id.IntegerValue)
                {
                    if (null != fi.Category && null != fi.Category.Material)
                    {
                        Autodesk.Revit.DB.Material mat = fi.Category.Material;
                        material.Type = mat.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE).AsInteger();
                        material.MaterialName = mat.Name;
                        return true;
                    }
                }
                else
                {
                    Autodesk.Revit.DB.Material mat = fi.Document.Settings.Materials[id];
                    material.Type = mat.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE).AsInteger();
                    material.MaterialName = mat.Name;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the footing's type element, then its solid-material and thickness parameters.
        /// Returns false, after reporting, only if something inside the try throws. When the type
        /// has no solid-material parameter, it returns true with the default Material untouched.
        /// </summary>
        public bool GetMaterial(ContFooting cf, out Material R2FMaterial)
        {
            R2FMaterial = new Writer.Material();

            Parameter cfM = null;

            // The material parameter is on the footing's type, so the type element is fetched
            // through GetTypeId first.
            Element t = revitApp.ActiveUIDocument.Document.get_Element(cf.GetTypeId());


            if (null != (cfM = t.get_Parameter(BuiltInParameter.STRUCT_FOOTING_SOLID_MATERAIL)))
            {
                try 
                {
                    ElementId id = cfM.AsElementId();

                    // A negative id, or an element that is not a Material, leaves Type and
                    // MaterialName at their defaults, but the thickness below is still read.
                    if (id.IntegerValue >= 0)
                    {
                        Element e = revitApp.ActiveUIDocument.Document.get_Element(id);

                        Autodesk.Revit.DB.Material m = e as Autodesk.Revit.DB.Material;
                        if (m != null)
                        {
                            R2FMaterial.Type = m.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE).AsInteger();
                            R2FMaterial.MaterialName = m.Name;
                        }
                    }

                    // cfM is reused for the thickness parameter. If that parameter is absent,
                    // AsDouble on null throws and the catch reports NO_VALID_MATERIAL.
                    cfM = t.get_Parameter(BuiltInParameter.STRUCT_FOOTING_THICKNESS);

                    R2FMaterial.Thickness = UnitConverter.FeetToMillimeter(cfM.AsDouble());
                }
                catch
                {
                    ReportManager.CreateErrorReport(cf, ErrorsAndWarnings.NO_VALID_MATERIAL);
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Maps the three translational and three rotational direction codes of a boundary
        /// condition to stiffness values, with index 0 to 2 standing for X, Y and Z. Code 0 gives
        /// 1.1e20, code 1 gives 0.0, and code 2 reads the matching restraint parameter. Any other
        /// code leaves the array default of 0.0.
        /// </summary>
        private SupportState GetSupportState(BoundaryConditions bc)
        {
            // Applied only to translational spring values. For example, a BOUNDARY_RESTRAINT_X of
            // 5000 becomes 5.
            const double SPRING_SCALE = 0.001;

            int[] momentValue = new int[3];

            int[] forceValue = new int[3];

            double[] forceValueStiffness = new double[3];
            double[] momentValueStiffness = new double[3];

            forceValue[0] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_X).AsInteger();
            forceValue[1] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_Y).AsInteger();
            forceValue[2] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_Z).AsInteger();

            momentValue[0] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_ROT_X).AsInteger();
            momentValue[1] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_ROT_Y).AsInteger();
            momentValue[2] = bc.get_Parameter(BuiltInParameter.BOUNDARY_DIRECTION_ROT_Z).AsInteger();

            for (int i = 0; i < 3; i++)
            {
                // For code 2, the nested ifs select the restraint parameter of the axis being
                // processed; since i only ranges from 0 to 2, exactly one branch applies.
                switch (forceValue[i])
                {
                    case 0:
                        forceValueStiffness[i] = 1.1e20;
                        break;
                    case 1:
                        forceValueStiffness[i] = 0.0;
                        break;
                    case 2:
                        {
                            if (0 == i)
                            {
                                forceValueStiffness[i] = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_X).AsDouble();
                                forceValueStiffness[i] *= SPRING_SCALE;
                            }
                            else if (1 == i)
                            {
                                forceValueStiffness[i] = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_Y).AsDouble();
                                forceValueStiffness[i] *= SPRING_SCALE;
                            }
                            else if (2 == i)
                            {
                                forceValueStiffness[i] = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_Z).AsDouble();
                                forceValueStiffness[i] *= SPRING_SCALE;
                            }
                            break;
                        }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                // Rotational codes follow the same mapping, but spring values go through
                // UnitConverter.ConvertSpringModulus instead of SPRING_SCALE.
                if (momentValue[i] == 0)
                {
                    momentValueStiffness[i] = 1.1e20;
                }
                else if (1 == momentValue[i])
                {
                    momentValueStiffness[i] = 0.0;
                }
                else if (2 == momentValue[i])
                {
                    if (i == 0)
                    {
                        double value = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_ROT_X).AsDouble();
                        momentValueStiffness[i] = UnitConverter.ConvertSpringModulus(value);
                    }
                    else if (1 == i)
                    {
                        double value = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_ROT_Y).AsDouble();
                        momentValueStiffness[i] = UnitConverter.ConvertSpringModulus(value);
                    }
                    else if (2 == i)
                    {
                        double value = bc.get_Parameter(BuiltInParameter.BOUNDARY_RESTRAINT_ROT_Z).AsDouble();
                        momentValueStiffness[i] = UnitConverter.ConvertSpringModulus(value);
                    }
                }
            }

            // Both arrays are wrapped as Points, forces first and moments second.
            return new SupportState(new Point(forceValueStiffness), new Point(momentValueStiffness));
        }

        /// <summary>
        /// Returns the analytical contour of a wall or floor as converted Writer.Curves. It throws
        /// NO_VALID_ANALYTICAL_MODEL when there are no active curves or when conversion yields
        /// nothing, and FAILED_ANALYTICAL_MODEL when Contour.SortCurves fails. The calling Process
        /// method catches and reports these exceptions.
        /// </summary>
        private List<Writer.Curve> GetAnalyticalModel(Autodesk.Revit.DB.Element floorOrWall)
        {
            AnalyticalModel analyticalModel = floorOrWall.GetAnalyticalModel();
            List<Curve> curveList = analyticalModel.GetCurves(AnalyticalCurveType.ActiveCurves).ToList<Curve>();
            if (curveList.Count == 0)
                throw new Exception(ErrorsAndWarnings.NO_VALID_ANALYTICAL_MODEL);

            // The second argument is true only for floors, so walls and floors reach SortCurves
            // with different flags.
            if (false == Contour.SortCurves(ref curveList, floorOrWall is Floor))
                throw new Exception(ErrorsAndWarnings.FAILED_ANALYTICAL_MODEL);

            List<Writer.Curve> analyticalProperty = new List<Writer.Curve>();

            Curve curve = null;
            foreach (Curve crv in curveList)
            {
                curve = crv;
                analyticalProperty.AddRange(RevitGeometryConverter.ConvertCurve(ref curve));
            }

            if (0 == analyticalProperty.Count)
                throw new Exception(ErrorsAndWarnings.NO_VALID_ANALYTICAL_MODEL);

            return analyticalProperty;
        }

        /// <summary>
        /// Builds a closed outline from the triangulated first horizontal planar face of the
        /// footing's first solid, projected onto the Z of the start point of the first active
        /// analytical curve. The list stays empty when no solid or no such face exists, and the
        /// caller treats that as failure.
        /// </summary>
        private void CreateAndGetAnalyticalModel(ContFooting continuousFooting, out List<Writer.Curve> analyticalModel)
        {
            // Init list

            analyticalModel = new List<Writer.Curve>();

            // Default Options are used for the geometry query.
            GeometryElement geoElem = continuousFooting.get_Geometry(new Options());

            // Loop through the geometry and takes the first solid object
            foreach (GeometryObject gO in geoElem.Objects)
            {
                // Check if geometry element is a solid
                // Continue to next otherwise
                if (!(gO is Solid))
                    continue;

                Solid solid = gO as Solid;

                // Loop through faces and find a horizontal one
                foreach (Face face in solid.Faces)
                {
                    PlanarFace pFace = face as PlanarFace;
                    // Only planar faces with |Normal.Z| of at least 1 pass, so the top or bottom
                    // face is taken only when exactly horizontal.
                    if (pFace == null || Math.Abs(pFace.Normal.Z) < 1)
                        continue;

                    // The face is triangulated, and its mesh vertices are joined in stored order,
                    // so the outline follows vertex order, not triangle edges.
                    Mesh m = pFace.Triangulate();

                    Autodesk.Revit.DB.Structure.AnalyticalModel analytical = continuousFooting.GetAnalyticalModel();
                    // Every outline point takes this Z, so the outline lies at the analytical
                    // curve's height whatever the height of the chosen face.
                    double analyticalZ = analytical.GetCurves(AnalyticalCurveType.ActiveCurves)[0].get_EndPoint(0).Z;
                    
                    // Consecutive vertices form segments. With vertices v0 to v3, the loop adds
                    // v0-v1, v1-v2 and v2-v3, and the lines after the loop close the outline with
                    // v3-v0, giving four curves.
                    for (int i = 1; i < m.Vertices.Count; i++)
                    {
                        XYZ v1 = m.Vertices[i - 1];
                        XYZ v11 = new Autodesk.Revit.DB.XYZ(v1.X, v1.Y, analyticalZ);

                        v1 = m.Vertices[i];
                        XYZ v12 = new Autodesk.Revit.DB.XYZ(v1.X, v1.Y, analyticalZ);

                        analyticalModel.Add(new Writer.Curve(new Writer.Point[]{ RevitGeometryConverter.FeetToMmPoint(v11),
                                                                                      RevitGeometryConverter.FeetToMmPoint(v12),}));
                    }

                    XYZ v2 = m.Vertices[m.Vertices.Count - 1];
                    XYZ v21 = new Autodesk.Revit.DB.XYZ(v2.X, v2.Y, analyticalZ);

                    v2 = m.Vertices[0];
                    XYZ v22 = new Autodesk.Revit.DB.XYZ(v2.X, v2.Y, analyticalZ);

                    analyticalModel.Add(new Writer.Curve(new Writer.Point[] { RevitGeometryConverter.FeetToMmPoint(v21),
                                                                                  RevitGeometryConverter.FeetToMmPoint(v22), }));

                    // Only the first qualifying face is used.
                    break;
                }
                // This break runs after the first solid whether or not it had a horizontal face,
                // so later solids are not examined.
                break;
            }
        }

        /// <summary>
        /// Builds a four-edge rectangle from the type's length and width, rotated by the instance
        /// rotation and centred on the analytical point. If any of that throws, for example on a
        /// missing parameter or a Location that is not a LocationPoint, the catch falls back to
        /// outlining a horizontal face of the family's symbol geometry.
        /// </summary>
        private void CreateAndGetAnalyticalModel(FamilyInstance isolatedFooting, out List<Writer.Curve> analyticalModel)
        {
            // Init list
            analyticalModel = new List<Writer.Curve>();

            try
            {
                // Get parameters

                double lengthOfFooting = isolatedFooting.Symbol.get_Parameter(BuiltInParameter.STRUCTURAL_FOUNDATION_LENGTH).AsDouble();
                double widthOfFooting = isolatedFooting.Symbol.get_Parameter(BuiltInParameter.STRUCTURAL_FOUNDATION_WIDTH).AsDouble();
                double parentRotation = (isolatedFooting.Location as LocationPoint).Rotation;

                // Get parent point

                XYZ parentPoint = isolatedFooting.GetAnalyticalModel().GetPoint();

                // Calculate corner points

                double xValue = -(widthOfFooting / 2.0);
                // Width runs along local x and length along local y. With a width of 4 ft and a
                // length of 2 ft, the corners before rotation are (-2, -1), (-2, 1), (2, 1) and
                // (2, -1), visited in that order.
                double yValue = -(lengthOfFooting / 2.0);
                Helper.RotatePoint2D(ref xValue, ref yValue, parentRotation);
                // Corners are built at Z 0, so after parentPoint is added they sit at the
                // analytical point's height.
                XYZ point1 = new XYZ(xValue, yValue, 0);
                point1 += parentPoint;

                xValue = -(widthOfFooting / 2.0);
                yValue = (lengthOfFooting / 2.0);
                Helper.RotatePoint2D(ref xValue, ref yValue, parentRotation);
                XYZ point2 = new XYZ(xValue, yValue, 0);
                point2 += parentPoint;

                xValue = (widthOfFooting / 2.0);
                yValue = (lengthOfFooting / 2.0);
                Helper.RotatePoint2D(ref xValue, ref yValue, parentRotation);
                XYZ point3 = new XYZ(xValue, yValue, 0);
                point3 += parentPoint;

                xValue = (widthOfFooting / 2.0);
                yValue = -(lengthOfFooting / 2.0);
                Helper.RotatePoint2D(ref xValue, ref yValue, parentRotation);
                XYZ point4 = new XYZ(xValue, yValue, 0);
                point4 += parentPoint;

                // Build merged collection and return

                analyticalModel.Add(new Writer.Curve(new Writer.Point[]{RevitGeometryConverter.FeetToMmPoint(point1), RevitGeometryConverter.FeetToMmPoint(point2)}));
                // With the first edge, these form the chain 1-2, 2-3, 3-4, 4-1, which closes the
                // rectangle.
                analyticalModel.Add(new Writer.Curve(new Writer.Point[]{RevitGeometryConverter.FeetToMmPoint(point2), RevitGeometryConverter.FeetToMmPoint(point3)}));
                analyticalModel.Add(new Writer.Curve(new Writer.Point[]{RevitGeometryConverter.FeetToMmPoint(point3), RevitGeometryConverter.FeetToMmPoint(point4)}));
                analyticalModel.Add(new Writer.Curve(new Writer.Point[]{RevitGeometryConverter.FeetToMmPoint(point4), RevitGeometryConverter.FeetToMmPoint(point1)}));
            }
            catch
            {
                ///////////////////////////////////////////////////
                // if properties fail we try to use the top face //
                ///////////////////////////////////////////////////

                // Loop through 1 trough n instances

                Options option = new Options();

                // The fallback looks for the first GeometryInstance of the footing because the
                // face is read from that instance's SymbolGeometry.
                GeometryElement geometryElement = isolatedFooting.get_Geometry(option);
                GeometryInstance instanceObject = null;

                foreach (GeometryObject geometryObject in geometryElement.Objects)
                {
                    if (!(geometryObject is GeometryInstance))
                        continue;

                    instanceObject = geometryObject as GeometryInstance;
                    break;
               }


                // Loop through 1 trough n solid

                foreach (GeometryObject geometryObject in instanceObject.SymbolGeometry.Objects)
                {
                    // Check if geometry element is a solid
                    // Continue to next otherwise

                    if (!(geometryObject is Solid))
                        continue;
                    Solid solid = geometryObject as Solid;

                    // Loop through faces and find a horizontal one

                    foreach (Face face in solid.Faces)
                    {
                        PlanarFace planarFace = face as PlanarFace;
                        if (planarFace == null || Math.Abs(planarFace.Normal.Z) < 1)
                            continue;

                        // SymbolGeometry is in the family's own coordinates, so each vertex below
                        // is rotated by the instance rotation and shifted by the analytical point.
                        Mesh mesh = planarFace.Triangulate();

                        // Get isolated footing rotation
                        double rotationOfFooting = (isolatedFooting.Location as LocationPoint).Rotation;

                        // Get parent point
                        XYZ parentPoint = isolatedFooting.GetAnalyticalModel().GetPoint();

                        double x = 0;
                        double y = 0;
                        for (int i = 1; i < mesh.Vertices.Count; i++)
                        {
                            // Convert 

                            XYZ v1 = mesh.Vertices[i - 1];
                            x = v1.X;
                            y = v1.Y;
                            // The vertex Z is dropped and set to 0 before the parent point is
                            // added, so the outline sits at the analytical point's height.
                            Helper.RotatePoint2D(ref x, ref y, rotationOfFooting);
                            XYZ v11 = new XYZ(x, y, 0);

                            v1 = mesh.Vertices[i];
                            x = v1.X;
                            y = v1.Y;
                            Helper.RotatePoint2D(ref x, ref y, rotationOfFooting);
                            XYZ v12 = new XYZ(x, y, 0);

                            // Add parent poit

                            v11 = v11 + parentPoint;
                            v12 = v12 + parentPoint;

                            // Add

                            analyticalModel.Add(new Writer.Curve(new Writer.Point[]{RevitGeometryConverter.FeetToMmPoint(v11), RevitGeometryConverter.FeetToMmPoint(v12),}));
                        }

                        // This closing segment runs from the last vertex back to the first, as in
                        // the continuous-footing outline.
                        XYZ v2 = mesh.Vertices[mesh.Vertices.Count - 1];
                        x = v2.X;
                        y = v2.Y;
                        Helper.RotatePoint2D(ref x, ref y, rotationOfFooting);
                        XYZ v21 = new XYZ(x, y, 0);

                        v2 = mesh.Vertices[0];
                        x = v2.X;
                        y = v2.Y;
                        Helper.RotatePoint2D(ref x, ref y, rotationOfFooting);
                        XYZ v22 = new XYZ(x, y, 0);

                        // Add parent point

                        v21 = v21 + parentPoint;
                        v22 = v22 + parentPoint;

                        // Add

                        analyticalModel.Add(new Writer.Curve(new Writer.Point[] { RevitGeometryConverter.FeetToMmPoint(v21), RevitGeometryConverter.FeetToMmPoint(v22), }));

                        // Only the first horizontal face is used, and the outer break ends the
                        // search after the first solid.
                        break;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Reads the end-release integers of a framing element into start and end SupportStates,
        /// without any unit or stiffness conversion. Beams and braces read one set of built-in
        /// parameters and columns another; any other structural type gets default SupportStates for
        /// both ends.
        /// </summary>
        public static void ListReleaseData(FamilyInstance fi, out SupportState StartRelease, out SupportState EndRelease)
        {
            if (StructuralType.Beam == fi.StructuralType || StructuralType.Brace == fi.StructuralType)
            {
                // Start values for a beam come from RBS_BEAM_END_FORCE1 to 3 and
                // RBS_BEAM_END_MOMENT1 to 3. End values use RBS_BEAM_END_RELEASE_TYPE_PARAM_2 to
                // _7, the first three as forces and the last three as moments.
                int forceValueFrom1 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_FORCE1_PARAM).AsInteger();
                int forceValueFrom2 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_FORCE2_PARAM).AsInteger();
                int forceValueFrom3 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_FORCE3_PARAM).AsInteger();

                int momentValueFrom1 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_MOMENT1_PARAM).AsInteger();
                int momentValueFrom2 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_MOMENT2_PARAM).AsInteger();
                int momentValueFrom3 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_MOMENT3_PARAM).AsInteger();

                StartRelease = new SupportState(new Point(forceValueFrom1, forceValueFrom2, forceValueFrom3), new Point(momentValueFrom1, momentValueFrom2, momentValueFrom3));

                int forceValueTo1 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_2).AsInteger();
                int forceValueTo2 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_3).AsInteger();
                int forceValueTo3 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_4).AsInteger();

                int momentValueTo1 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_5).AsInteger();
                int momentValueTo2 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_6).AsInteger();
                int momentValueTo3 = fi.get_Parameter(BuiltInParameter.RBS_BEAM_END_RELEASE_TYPE_PARAM_7).AsInteger();

                EndRelease = new SupportState(new Point(forceValueTo1, forceValueTo2, forceValueTo3), new Point(momentValueTo1, momentValueTo2, momentValueTo3));
                return;
            }
            else if (StructuralType.Column == fi.StructuralType)
            {
                // For columns, RBS_END_RELEASE_TYPE_PARAM and _8 to _12 give the start state and
                // _13 to _18 the end state, each ordered as three forces and then three moments.
                int forceValueFrom1 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM).AsInteger();
                int forceValueFrom2 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_8).AsInteger();
                int forceValueFrom3 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_9).AsInteger();

                int momentValueFrom1 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_10).AsInteger();
                int momentValueFrom2 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_11).AsInteger();
                int momentValueFrom3 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_12).AsInteger();

                StartRelease = new SupportState(new Point(forceValueFrom1, forceValueFrom2, forceValueFrom3), new Point(momentValueFrom1, momentValueFrom2, momentValueFrom3));

                int forceValueTo1 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_13).AsInteger();
                int forceValueTo2 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_14).AsInteger();
                int forceValueTo3 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_15).AsInteger();

                int momentValueTo1 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_16).AsInteger();
                int momentValueTo2 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_17).AsInteger();
                int momentValueTo3 = fi.get_Parameter(BuiltInParameter.RBS_END_RELEASE_TYPE_PARAM_18).AsInteger();

                EndRelease = new SupportState(new Point(forceValueTo1, forceValueTo2, forceValueTo3), new Point(momentValueTo1, momentValueTo2, momentValueTo3));
                return;
            }

            // Reached only for structural types other than Beam, Brace and Column; both out
            // parameters must still be assigned on this path.
            StartRelease = new SupportState();
            EndRelease = new SupportState();
        }

        #endregion
    }
}
