using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PribeDex.R2F.C11;
using PribeDex.R2F.C11.Command;
using PribeDex.R2F.Common;
using Xunit;

using Settings = PribeDex.R2F.Common.Settings;

namespace R2F.Tests
{
  // Each test exports into its own TEMP folder with the settings it writes; afterwards the
  // settings file is deleted and the report dialog hidden.
  public abstract class ExportTestBase : IDisposable
  {
    protected readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "R2F.Tests." + Guid.NewGuid().ToString("N"))).FullName;
    readonly string temp = Environment.GetEnvironmentVariable("TEMP");

    protected ExportTestBase()
    {
      Environment.SetEnvironmentVariable("TEMP", dir);
    }

    public void Dispose()
    {
      foreach (ReportDlg report in Application.OpenForms.OfType<ReportDlg>().ToList())
        report.Hide();
      Environment.SetEnvironmentVariable("TEMP", temp);
      if (File.Exists(ExportSettings.FileName))
        File.Delete(ExportSettings.FileName);
      Directory.Delete(dir, true);
    }

    // Categories (framing's material Steel, columns' Gypsum, foundations' Concrete), materials
    // and types for the models of the tests.
    protected const string Types =
      "<Category id='-101' name='Walls'/><Category id='-102' name='Floors'/>" +
      "<Category id='-103' name='Structural Framing' builtIn='OST_StructuralFraming' material='11'/>" +
      "<Category id='-104' name='Structural Columns' builtIn='OST_StructuralColumns' material='12'/>" +
      "<Category id='-105' name='Structural Foundations' builtIn='OST_StructuralFoundation' material='10'/>" +
      "<Category id='-106' name='Boundary Conditions'/>" +
      "<Material id='10' name='Concrete'><P name='STRUCTURAL_MATERIAL_TYPE' int='2'/></Material>" +
      "<Material id='11' name='Steel'><P name='STRUCTURAL_MATERIAL_TYPE' int='1'/></Material>" +
      "<Material id='12' name='Gypsum'><P name='STRUCTURAL_MATERIAL_TYPE' int='0'/></Material>" +
      "<WallType id='20' name='Wall'><Layer function='Structure' thickness='1' material='10'/></WallType>" +
      "<FloorType id='21' name='Floor'><Layer function='Structure' thickness='1' material='10'/></FloorType>" +
      "<FamilySymbol id='22' name='Bar' family='Family'/><Type id='26' name='Support'/>" +
      "<Type id='24' name='Footing'><P name='STRUCT_FOOTING_SOLID_MATERAIL' material='10'/><P name='STRUCT_FOOTING_THICKNESS' double='1'/></Type>";

    static readonly string[] Releases = new[] { "FORCE1", "FORCE2", "FORCE3", "MOMENT1", "MOMENT2", "MOMENT3" }
      .Select(s => "RBS_BEAM_END_" + s + "_PARAM").Concat(Enumerable.Range(2, 6).Select(i => "RBS_BEAM_END_RELEASE_TYPE_PARAM_" + i))
      .Concat(new[] { "RBS_END_RELEASE_TYPE_PARAM" }).Concat(Enumerable.Range(8, 11).Select(i => "RBS_END_RELEASE_TYPE_PARAM_" + i)).ToArray();

    // A bar 10 ft along X with every release parameter, numbered: a beam's 1 to 12, a column's
    // 21 to 32; material null leaves out the material parameter.
    protected static string Bar(int id, string kind, int category, int? material)
    {
      return "<FamilyInstance id='" + id + "' type='22' category='" + category + "' structuralType='" + kind + "'>" +
        (material == null ? "" : "<P name='Structural Material' material='" + material + "'/>") +
        "<P name='STRUCTURAL_BEND_DIR_ANGLE' double='0'/><P name='STRUCTURAL_BEAM_END0_Y_JUSTIFICATION' int='0'/>" +
        string.Concat(Releases.Select((name, i) => "<P name='" + name + "' int='" + (i < 12 ? i + 1 : i + 9) + "'/>")) +
        "<Analytical><Line p0='0 0 0' p1='10 0 0'/></Analytical></FamilyInstance>";
    }

    protected static ReportDlg Report { get { return Application.OpenForms.OfType<ReportDlg>().Single(); } }
    protected static TreeView Tree { get { return TestHost.Find<TreeView>(Report, "treeView1"); } }
    protected static string ResultText { get { return TestHost.Find<Label>(Report, "lblResult").Text; } }

    // The ids under the report's "Errors" or "Warnings" node.
    protected static string Reported(string group)
    {
      return string.Join(" ", Tree.Nodes[group].Nodes.Cast<TreeNode>().Select(n => n.Name));
    }

    protected static void WriteSettings(Action<Settings> change)
    {
      ExportSettings settings = new ExportSettings();
      change(settings.Settings);
      settings.Save();
    }

    // Exports as "Export to FEM-Design 8.0" does and reads the file it wrote.
    protected XElement Export(Document document)
    {
      new Exporter(new UIApplication(document)).Start(FD.Version.V8_0);
      return XElement.Load(Path.Combine(dir, "RevitExport.r2f"));
    }

    protected static string Ids(XElement r2f)
    {
      return string.Join(" ", r2f.Descendants("ID").Select(e => e.Value).OrderBy(id => id));
    }

    protected static XElement Element(XElement r2f, string id)
    {
      return r2f.Descendants("ID").Single(e => e.Value == id).Parent;
    }

    // "x,y,z x,y,z | ...": the points of each curve of the element's analytical model.
    protected static string Outline(XElement element)
    {
      return string.Join(" | ", element.Element("ANALYTICAL_MODEL").DescendantsAndSelf("POINTS")
        .Select(points => string.Join(" ", points.Elements("Point").Select(Xyz))));
    }

    protected static string Xyz(XElement point)
    {
      return string.Join(",", point.Elements().Select(v => Math.Round(double.Parse(v.Value, CultureInfo.InvariantCulture), 4).ToString(CultureInfo.InvariantCulture)));
    }

    protected static string State(XElement state)
    {
      return Xyz(state.Element("TRANSLATIONS")) + " " + Xyz(state.Element("ROTATIONS"));
    }
  }

  public class ExportTests : ExportTestBase
  {
    const string SampleIds = "1001 1003 1101 1102 1103 1201 1301 1302 1401 1501";

    static IEnumerable<Control> All(Control parent)
    {
      return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    // When the save dialog shows, notes the texts of its boxes, puts file in the box that
    // proposes the name and clicks the button (or, without that box, Cancel).
    static List<string> WhenSaveShown(string proposed, string file, string button)
    {
      List<string> boxes = new List<string>();
      TestHost.WhenShown<Form>(form =>
      {
        boxes.AddRange(All(form).OfType<ComboBox>().Select(c => c.Text));
        ComboBox name = All(form).OfType<ComboBox>().FirstOrDefault(c => c.Text == proposed);
        if (name != null)
          name.Text = file;
        All(form).OfType<Button>().First(b => b.Text == (name != null ? button : "Cancel")).PerformClick();
      });
      return boxes;
    }

    [Fact]
    public void ExportToFileWritesTheChosenFileInMillimetres()
    {
      string file = Path.Combine(dir, "Sample.r2f");
      List<string> boxes = WhenSaveShown("SampleModel", file, "Save");

      Assert.Equal(Result.Succeeded, TestHost.Run(new R2FExportCmd(), TestHost.SampleModel()));

      Assert.Contains("SampleModel", boxes);
      Assert.Equal("10 / 12 Elements exported!", ResultText);
      XElement r2f = XElement.Load(file);
      Assert.Equal(SampleIds, Ids(r2f));
      Assert.StartsWith("0,0,0 6096,0,0 | 6096,0,0 6096,0,3048 |", Outline(Element(r2f, "1001")));
    }

    [Fact]
    public void CancellingTheSaveDialogExportsNothing()
    {
      string file = Path.Combine(dir, "Test.r2f");
      List<string> boxes = WhenSaveShown("Test", file, "Cancel");

      Assert.Equal(Result.Failed, TestHost.Run(new R2FExportCmd(), TestHost.Model(Types + Bar(1, "Beam", -103, 11))));

      Assert.Contains("Test", boxes);
      Assert.False(File.Exists(file));
      Assert.DoesNotContain(Application.OpenForms.OfType<ReportDlg>(), r => r.Visible);
    }

    [Fact]
    public void ExportToFEMDesignStartsItWithTheFileOnDoneOnlyWhenSomethingWasExported()
    {
      string fd = Directory.CreateDirectory(Path.Combine(dir, "FEM-Design")).FullName;
      File.Copy(Path.Combine(TestHost.Folder, "fd3dstruct.exe"), Path.Combine(fd, "fd3dstruct.exe"));
      string log = Path.Combine(fd, "fd3dstruct.log");
      TestHost.RegisterFD("8.0", fd);
      try
      {
        Assert.Equal(Result.Succeeded, TestHost.Run(new R2FLaunch800Cmd(), TestHost.Model("")));
        Assert.Equal("0 / 0 Elements exported!", ResultText);
        TestHost.Find<Button>(Report, "btnDone").PerformClick();
        Assert.False(Report.Visible);

        Assert.Equal(Result.Succeeded, TestHost.Run(new R2FLaunch800Cmd(), TestHost.SampleModel()));
        Assert.Equal("10 / 12 Elements exported!", ResultText);
        TestHost.Find<Button>(Report, "btnDone").PerformClick();
        Assert.False(Report.Visible);

        for (int i = 0; i < 100 && !File.Exists(log); i++)
          Thread.Sleep(100);
        Thread.Sleep(500); // time for a start after the empty export to show up too
        string line = File.ReadAllLines(log).Single();
        Assert.StartsWith(dir, line);
        Assert.EndsWith("RevitExport.r2f " + new FileInfo(Path.Combine(dir, "RevitExport.r2f")).Length + " bytes", line);
      }
      finally
      {
        TestHost.RegisterFD("8.0", null);
      }
    }

    [Fact]
    public void TheReportShowsTheSelectedProblemAndItsElementInRevit()
    {
      Document model = TestHost.SampleModel();
      Export(model);
      TreeView tree = Tree;
      Func<string> fields = () => string.Join("|", new[] { "tbElementId", "tbCategory", "tbType", "tbProblem" }.Select(n => TestHost.Find<TextBox>(Report, n).Text));
      Button show = TestHost.Find<Button>(Report, "btnShow");

      tree.SelectedNode = tree.Nodes["Errors"].Nodes["1002"];
      Assert.Equal("1002|Walls|Concrete 8in|None Bearing Wall", fields());
      Assert.Equal("ShowElements: 1002", TestHost.Console(show.PerformClick).Trim());

      TreeNode warning = tree.Nodes["Warnings"].Nodes["1302"];
      tree.SelectedNode = warning;
      Assert.Equal("1302|Structural Columns|12 x 24|No valid material found" + Environment.NewLine + "Material set to default \"N\\A\"", fields());
      Assert.Equal("ShowElements: 1302", TestHost.Console(() => typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
        .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(warning, MouseButtons.Left, 2, 0, 0) })).Trim());

      tree.SelectedNode = tree.Nodes["Errors"];
      Assert.Equal("|||", fields());
      Assert.False(show.Enabled);

      // A second problem of the same element shows under its own node.
      ReportManager.CreateErrorReport(model.get_Element(new ElementId(1002)), "Second problem");
      ReportManager.ShowResultDialog(new UIApplication(model), ResultText);
      tree.SelectedNode = tree.Nodes["Errors"].Nodes.Cast<TreeNode>().Last(n => n.Name == "1002");
      Assert.Equal("1002|Walls|Concrete 8in|Second problem", fields());
    }

    [Theory]
    [InlineData("Wall", "1001", "9 / 10")]
    [InlineData("Floor", "1003", "9 / 11")]
    [InlineData("BoundaryCondition", "1101 1102 1103", "7 / 9")]
    [InlineData("Beam", "1201", "9 / 11")]
    [InlineData("Column", "1301 1302", "8 / 10")]
    [InlineData("ContinuousFooting", "1401", "9 / 11")]
    [InlineData("IsolatedFooting", "1501", "9 / 10")]
    public void AKindSwitchedOffIsNotExported(string kind, string missing, string result)
    {
      WriteSettings(s => ((ElementSettings)typeof(Settings).GetField(kind).GetValue(s)).Options[0] = false);

      XElement r2f = Export(TestHost.SampleModel());

      Assert.Equal(string.Join(" ", SampleIds.Split(' ').Except(missing.Split(' '))), Ids(r2f));
      Assert.Equal(result + " Elements exported!", ResultText);
    }

    [Fact]
    public void ASelectionLimitsEveryKindToTheSelectedElements()
    {
      string sample = string.Concat(XElement.Load(Path.Combine(TestHost.Folder, "SampleModel.xml")).Nodes());

      XElement r2f = Export(TestHost.Model(sample, "1001 1102 1302 1502"));

      Assert.Equal("1001 1102 1302", Ids(r2f));
      Assert.Equal("3 / 4 Elements exported!", ResultText);
    }

    // E: a missing material is an error, W: a warning (settings of beams and of columns).
    [Theory]
    [InlineData("E", "W", "2:N\\A E:1 W:2")]
    [InlineData("W", "E", "1:N\\A E:2 W:1")]
    [InlineData("", "EW", "1:N\\A E:2 W:")]
    public void ABarWithoutMaterialIsRejectedOrWarnedAboutAsSet(string beam, string column, string outcome)
    {
      WriteSettings(s =>
      {
        s.Beam[REPORT_TYPES.ERRORS] = beam.Contains("E");
        s.Beam[REPORT_TYPES.WARNINGS] = beam.Contains("W");
        s.Column[REPORT_TYPES.ERRORS] = column.Contains("E");
        s.Column[REPORT_TYPES.WARNINGS] = column.Contains("W");
      });

      XElement r2f = Export(TestHost.Model(Types + Bar(1, "Beam", -103, null) + Bar(2, "Column", -104, null)));

      Assert.Equal(outcome, string.Join(" ", r2f.Descendants("ID").Select(id => id.Value + ":" + id.Parent.Element("MATERIAL").Element("MaterialName").Value))
        + " E:" + Reported("Errors") + " W:" + Reported("Warnings"));
      Assert.Equal("No valid material found", ReportManager.GetLastErrorReport().Problem);
    }
  }
}
