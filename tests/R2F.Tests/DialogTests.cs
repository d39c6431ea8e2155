/*
 * Drives the add-in's ribbon dialog commands the way a user would. Each test registers a callback
 * with TestHost.WhenShown for the dialog it expects, and that callback reads or sets controls
 * found by name and clicks a button. TestHost.Run then executes the command on the sample model.
 * The test checks the returned Result, the settings and mapping files the commands write, and the
 * console output. The settings file and both mapping files sit at fixed paths shared by every
 * test, so they are deleted, and RegisterFD is called with a null folder for 8.0 and 9.0, before
 * and after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Autodesk.Revit.UI;
using PribeDex.R2F.C11;
using PribeDex.R2F.C11.Command;
using PribeDex.R2F.Common;
using PribeDex.R2F.Common.Mapping;
using Xunit;

namespace R2F.Tests
{
  // The ribbon's dialog commands, driven as a user would: settings, mapping, about, user manual.
  public class DialogTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so each gets its own temp folder. Only the user
    /// manual test uses it, as working directory and for TestHost.ShellHandler, and Dispose removes
    /// it when it exists.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "R2F.Tests." + Guid.NewGuid().ToString("N"));

    public DialogTests() { Clean(); }

    public void Dispose()
    {
      Clean();
      if (Directory.Exists(dir))
        Directory.Delete(dir, true);
    }

    static void Clean()
    {
      // These are the paths the commands themselves read and write, so a file left by one test
      // would change what the next test's dialogs show.
      foreach (string file in new[] { ExportSettings.FileName, FDMappingDlg.GetMappingFile(FD.Version.V8_0), FDMappingDlg.GetMappingFile(FD.Version.V9_0) })
        if (File.Exists(file))
          File.Delete(file);
      TestHost.RegisterFD("8.0", null);
      TestHost.RegisterFD("9.0", null);
    }

    static string Options(Settings s)
    {
      // One digit per option, 1 for on, with groups joined by spaces in the order wall, floor,
      // continuous footing, boundary condition, beam, column, isolated footing. Three options per
      // group gives strings like "001 101 ...".
      return string.Join(" ", new[] { s.Wall, s.Floor, s.ContinuousFooting, s.BoundaryCondition, s.Beam, s.Column, s.IsolatedFooting }
        .Select(e => string.Concat(e.Options.Select(o => o ? "1" : "0"))));
    }

    [Fact]
    public void SettingsOkIsSavedShownAgainAndHonouredByTheNextExportCancelKeepsTheFile()
    {
      TestHost.WhenShown<ExportSettingsDlg>(d =>
      {
        TestHost.Find<CheckBox>(d, "cbWallExport").Checked = false;
        TestHost.Find<CheckBox>(d, "cbColumnErrors").Checked = true;
        TestHost.Find<Button>(d, "btnOK").PerformClick();
      });
      Assert.Equal(Result.Succeeded, TestHost.Run((IExternalCommand)new FDSettingsCmd(), TestHost.SampleModel()));

      // A fresh ExportSettings reads back the file the OK click saved, including the two boxes
      // changed in the dialog.
      Assert.Equal("001 101 101 101 101 111 101", Options(new ExportSettings().Settings));
      // A new export on a fresh copy of the model skips walls but still takes the single floor, so
      // the saved settings reach the export itself and not just the dialog.
      ExportElements next = new ExportElements(new UIApplication(TestHost.SampleModel()));
      Assert.Empty(next.Walls);
      Assert.Single(next.Floors);

      string saved = File.ReadAllText(ExportSettings.FileName);
      string[] unticked = null;
      TestHost.WhenShown<ExportSettingsDlg>(d =>
      {
        // Names are sorted so the check does not depend on the order of the dialog's controls.
        unticked = d.Controls.OfType<CheckBox>().Where(c => !c.Checked).Select(c => c.Name).OrderBy(n => n).ToArray();
        TestHost.Find<CheckBox>(d, "cbFloorExport").Checked = false;
        TestHost.Find<Button>(d, "btnCancel").PerformClick();
      });
      Assert.Equal(Result.Cancelled, TestHost.Run((IExternalCommand)new FDSettingsCmd(), TestHost.SampleModel()));

      // Only cbWallExport, unticked before, and cbBeamErrors, left untouched, are off, so the
      // dialog reopened with the saved state, cbColumnErrors included.
      Assert.Equal(new[] { "cbBeamErrors", "cbWallExport" }, unticked);
      // Cancel leaves the file exactly as OK wrote it, even though cbFloorExport had been
      // unticked.
      Assert.Equal(saved, File.ReadAllText(ExportSettings.FileName));
    }

    // Runs the mapping command on the sample model: in the version dialog, if shown, picks choose
    // and OK; in the mapping dialog types fd for Steel S355 and OK, or Cancel when fd is null.
    // Gives the titles of the dialogs shown and the mapping rows as "kind|Revit|FEM-Design".
    static List<string> Map(string choose, string fd = null)
    {
      List<string> seen = new List<string>();
      // Used directly when the mapping dialog comes first, or registered again from the version
      // dialog to handle the mapping dialog that follows its OK.
      Action<FDMappingDlg> map = d =>
      {
        seen.Add(d.Text);
        DataGridView grid = TestHost.Find<DataGridView>(d, "dgvMapping");
        foreach (DataGridViewRow row in grid.Rows)
        {
          // An unmapped row ends with an empty cell, for example "Material|Steel S355|".
          seen.Add(string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
          if (fd != null && "Steel S355".Equals(row.Cells[1].Value))
          {
            // Edits the third column through the grid's editing control, as typing would, rather
            // than setting the cell value.
            grid.CurrentCell = row.Cells[2];
            grid.BeginEdit(true);
            grid.EditingControl.Text = fd;
          }
        }
        TestHost.Find<Button>(d, fd == null ? "btnCancel" : "btnOK").PerformClick();
      };
      // A Form callback catches whichever dialog comes first: the version dialog, or the mapping
      // dialog when no version is asked for.
      TestHost.WhenShown<Form>(f =>
      {
        if (!(f is ChooseVersionDlg))
          map((FDMappingDlg)f);
        else
        {
          seen.Add(f.Text);
          // Any choose other than "9.0" selects rb80.
          TestHost.Find<RadioButton>(f, choose == "9.0" ? "rb90" : "rb80").Checked = true;
          // The mapping dialog appears after this OK click, so its callback is registered first.
          TestHost.WhenShown(map);
          TestHost.Find<Button>(f, "btnOK").PerformClick();
        }
      });
      Assert.Equal(Result.Succeeded, TestHost.Run((IExternalCommand)new FDMappingCmd(), TestHost.SampleModel()));
      return seen;
    }

    [Fact]
    public void MappingWithBothVersionsAsksTheVersionAndKeepsTheMappingForIt()
    {
      TestHost.RegisterFD("8.0", TestHost.Folder);
      TestHost.RegisterFD("9.0", TestHost.Folder);

      Assert.Equal(new[] {
        "FEM-Design Version", "Material & Profile Mapping - FEM-Design 9.0",
        "Material|Concrete C30/37|", "Material|Gypsum Plaster|", "Material|Steel S355|",
        "Profile|Concrete-Rectangular-Column 12 x 24|", "Profile|W-Wide Flange W12X26|" }, Map("9.0", "S 355"));
      // Single(): only the row that was given a value is written to the 9.0 mapping file.
      XElement saved = XDocument.Load(FDMappingDlg.GetMappingFile(FD.Version.V9_0)).Root.Elements().Single();
      Assert.Equal("<Material revit=\"1Steel S355\" fd=\"S 355\" />", saved.ToString());

      // The 8.0 mapping is kept apart: Steel S355 is still unmapped there.
      Assert.Contains("Material|Steel S355|", Map("8.0"));
      // again[0] is the version dialog's title, so the mapping title sits at index 1, and the 9.0
      // row now shows the saved value.
      List<string> again = Map("9.0");
      Assert.Equal("Material & Profile Mapping - FEM-Design 9.0", again[1]);
      Assert.Contains("Material|Steel S355|S 355", again);
    }

    [Theory]
    [InlineData(null, "8.0")]
    [InlineData("8.0", "8.0")]
    [InlineData("9.0", "9.0")]
    public void MappingWithOneVersionOrNoneOpensStraightForIt(string registered, string version)
    {
      // choose is 9.0 in every case, yet the unregistered and 8.0 rows still open 8.0, so no
      // version is asked for when fewer than two are registered.
      if (registered != null)
        TestHost.RegisterFD(registered, TestHost.Folder);

      Assert.Equal("Material & Profile Mapping - FEM-Design " + version, Map("9.0")[0]);
    }

    [Fact]
    public void AboutShowsRevitAndVersionsAndOkCloses()
    {
      string[] shown = null;
      TestHost.WhenShown<AboutDlg>(d =>
      {
        shown = new[] { "lblRevit", "lblAddInVersion", "lblFileVersion" }.Select(n => TestHost.Find<Label>(d, n).Text).ToArray();
        TestHost.Find<Button>(d, "btnOK").PerformClick();
      });
      Assert.Equal(Result.Succeeded, TestHost.Run((IExternalCommand)new AboutCmd(), TestHost.SampleModel()));

      Assert.Equal(new[] { "Revit Structure 2011", "1.2.003", "1.2.1" }, shown);
    }

    [Fact]
    public void UserManualOpensThePdfBesideTheAddInOrSaysItIsMissing()
    {
      string pdf = Path.Combine(TestHost.Folder, "UserManual.pdf");
      string path = Environment.GetEnvironmentVariable("PATH"), cwd = Environment.CurrentDirectory;
      // TestHost.ShellHandler(dir) goes first on PATH, and TestHost.Opened(dir) later gives the
      // file the command opened.
      Environment.SetEnvironmentVariable("PATH", TestHost.ShellHandler(dir) + Path.PathSeparator + path);
      try
      {
        Environment.CurrentDirectory = dir; // Revit's working directory is not the add-in's
        // The pdf sits in the working directory, so the failure shows the command looks beside the
        // add-in, not in the current folder.
        File.Move(pdf, Path.Combine(dir, "UserManual.pdf"));
        try
        {
          // TaskDialog.Show prints "title: text", so the missing-file message is read from
          // captured console output; the command still reports Succeeded.
          Assert.Equal("Revit To FEM-Design: Couldn't locate User Manual!", TestHost.Console(() =>
            Assert.Equal(Result.Succeeded, TestHost.Run((IExternalCommand)new UserManualCmd(), TestHost.SampleModel()))).Trim());
        }
        finally { File.Move(Path.Combine(dir, "UserManual.pdf"), pdf); }

        // With the pdf back, nothing is printed and the opened path is the pdf beside the add-in.
        Assert.Equal("", TestHost.Console(() =>
          Assert.Equal(Result.Succeeded, TestHost.Run((IExternalCommand)new UserManualCmd(), TestHost.SampleModel()))));
        Assert.Equal(pdf, TestHost.Opened(dir));
      }
      finally
      {
        // PATH and the working directory belong to the whole process, so both are restored even
        // when an assertion fails.
        Environment.CurrentDirectory = cwd;
        Environment.SetEnvironmentVariable("PATH", path);
      }
    }
  }
}
