/*
 * Defines the Revit commands behind the add-in's ribbon buttons. Each class pairs an Execute entry
 * point with static Name, Text, ToolTip and ClassName values, which the menu code reads when it
 * builds a button. Three commands create an Exporter and call Start, either with no version or
 * with a fixed product version, then turn its result into Succeeded or Failed. The rest open
 * dialogs: the version-aware mapping dialog, export settings, the About box, and the user manual
 * PDF found next to the assembly. No command keeps state between calls, since each Execute builds
 * its objects afresh.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace PribeDex.R2F.C11.Command
{
  /// <summary>
  /// Manual transaction mode means Revit opens no transaction around Execute, so any model change
  /// must start its own. The ClassName values below give the full type name, which a PushButtonData
  /// needs to find the class inside the assembly.
  /// </summary>
  [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class R2FExportCmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(R2FExportCmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "Export to FEM-Design"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "Export to File"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "Export elements to a file, which can be imported to FEM-Design"; } }

    /// <summary>
    /// Runs when the plain export button is pressed. Start is called with no version argument, and
    /// a false result is reported to Revit as Failed while the message is left empty.
    /// </summary>
    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      Exporter exporter = new Exporter(commandData.Application);
      if (!exporter.Start())
        return Result.Failed;
      else
        return Result.Succeeded;
    }
  }

  [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class R2FLaunch800Cmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(R2FLaunch800Cmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "Export to FEM-Design 8.0"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "Export to FEM-Design 8.0"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "Export elements to FEM-Design 8.0"; } }

    /// <summary>
    /// Same flow as the plain export, but Start is given the 8.0 version value. The menu adds this
    /// button only when that version was found installed at Revit startup.
    /// </summary>
    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      Exporter exporter = new Exporter(commandData.Application);
      if (!exporter.Start(PribeDex.R2F.Common.FD.Version.V8_0))
        return Result.Failed;
      else
        return Result.Succeeded;
    }
  }

  [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class R2FLaunch900Cmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(R2FLaunch900Cmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "Export to FEM-Design 9.0"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "Export to FEM-Design 9.0"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "Export elements to FEM-Design 9.0"; } }

    /// <summary>
    /// Same flow again with the 9.0 version value, and its button is likewise added only when 9.0
    /// is installed.
    /// </summary>
    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      Exporter exporter = new Exporter(commandData.Application);
      if (!exporter.Start(PribeDex.R2F.Common.FD.Version.V9_0))
        return Result.Failed;
      else
        return Result.Succeeded;
    }
  }

  [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class FDMappingCmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(FDMappingCmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "Material & Profile Mapping"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "Mapping"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "Map Revit Materials and Profiles to FEM-Design."; } }

    /// <summary>
    /// Picks the product version that the mapping dialog works against, then shows that dialog
    /// modally. It returns Succeeded whatever the user does in either dialog.
    /// </summary>
    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      UIApplication app = commandData.Application;

      Fetcher fetcher = new Fetcher(app);

      // This default is kept when 9.0 is not installed, including when neither version is found.
      PribeDex.R2F.Common.FD.Version version = PribeDex.R2F.Common.FD.Version.V8_0;

      // Only when both are installed is the user asked. For example, with 8.0 and 9.0 present the
      // chooser appears, 9.0 alone selects 9.0 silently, and 8.0 alone keeps the default.
      if (PribeDex.R2F.Common.FD.IsVersionInstalled(PribeDex.R2F.Common.FD.Version.V8_0) && PribeDex.R2F.Common.FD.IsVersionInstalled(PribeDex.R2F.Common.FD.Version.V9_0))
      {
        PribeDex.R2F.Common.Mapping.ChooseVersionDlg dlg = new PribeDex.R2F.Common.Mapping.ChooseVersionDlg();
        dlg.ShowDialog();
        // Version is read whatever result ShowDialog returned, so closing the chooser still yields
        // the value it holds at that moment.
        version = dlg.Version;
      }
      else if (PribeDex.R2F.Common.FD.IsVersionInstalled(PribeDex.R2F.Common.FD.Version.V9_0))
        version = PribeDex.R2F.Common.FD.Version.V9_0;

      // GetMaterialAndProfiles is passed as a method group, not called here, so the dialog decides
      // when the model's materials and profiles are fetched.
      PribeDex.R2F.Common.Mapping.FDMappingDlg dialog = new PribeDex.R2F.Common.Mapping.FDMappingDlg(fetcher.GetMaterialAndProfiles, version);
      dialog.ShowDialog();
      return Result.Succeeded;
    }
  }

  [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class FDSettingsCmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(FDSettingsCmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "Export Settings"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "Settings"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "FEM-Design Export Settings"; } }

    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      PribeDex.R2F.Common.ExportSettingsDlg settingsDlg = new PribeDex.R2F.Common.ExportSettingsDlg();
      // Any result other than OK, such as closing the window, is reported to Revit as Cancelled.
      if (settingsDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return Result.Cancelled;
      else
        return Result.Succeeded;

    }
  }

[Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
  class AboutCmd : IExternalCommand
  {
    /// <summary>Class name.</summary>
    public static string ClassName { get { return typeof(AboutCmd).ToString(); } }

    /// <summary>Button name.</summary>
    public static string Name { get { return "About"; } }
    /// <summary>Text on the button.</summary>
    public static string Text { get { return "About"; } }
    /// <summary>The button's tooltip.</summary>
    public static string ToolTip { get { return "Information about the Revit To FEM-Design Add-In"; } }

    Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // The three strings are passed to the About dialog exactly as written here, and nothing in
      // this method reads them from the assembly.
      PribeDex.R2F.Common.AboutDlg aboutDlg = new PribeDex.R2F.Common.AboutDlg("Revit Structure 2011", "1.2.003", "1.2.1");
      aboutDlg.ShowDialog();
      return Result.Succeeded;
    }
  }

 [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
 class UserManualCmd : IExternalCommand
 {
   /// <summary>Class name.</summary>
   public static string ClassName { get { return typeof(UserManualCmd).ToString(); } }

   /// <summary>Button name.</summary>
   public static string Name { get { return "User Manual"; } }
   /// <summary>Text on the button.</summary>
   public static string Text { get { return "User Manual"; } }
   /// <summary>The button's tooltip.</summary>
   public static string ToolTip { get { return "View User Manual"; } }

   Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
   {
     // Any exception while listing the folder or starting a viewer is swallowed by the outer catch
     // and ends in the not-found message below, including a failure of the xdg-open fallback.
     try
     {
       string dir = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
       string[] files = System.IO.Directory.GetFiles(dir);
       // The first file in the assembly's folder whose path contains ".pdf" is opened and the
       // search stops there. Which file is first depends on the order GetFiles returns.
       foreach (string file in files)
       {
         if(file.Contains(".pdf"))
         {
           // Process.Start hands the file to the shell, so it opens in whatever program is
           // registered for PDF; Mono can't open a document this way, so there xdg-open is asked.
           try { System.Diagnostics.Process.Start(file); }
           catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\""); }
           return Result.Succeeded;
         }  
       }
     }
     catch { }
     // Reached when no matching file exists or opening it threw. The command still returns
     // Succeeded, so Revit reports no failure of its own.
     ShowMessage.Show("Couldn't locate User Manual!");
     return Result.Succeeded;
   }
 }


}
