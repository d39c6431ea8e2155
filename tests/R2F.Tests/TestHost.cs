using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace R2F.Tests
{
  // Plays Revit's part for the tests, as stubs/RevitHost does: loads a model, runs a command of
  // the add-in, and drives the dialogs that the command opens.
  static class TestHost
  {
    public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(TestHost).Assembly.CodeBase).LocalPath);

    public static Document SampleModel()
    {
      return Document.Load(Path.Combine(Folder, "SampleModel.xml"));
    }

    // A model in the stand-in's format (see stubs/SampleModel.xml), given as the text of <Model>.
    public static Document Model(string body, string selection = "")
    {
      string path = Path.Combine(Path.GetTempPath(), "R2F.Tests.model." + Guid.NewGuid().ToString("N") + ".xml");
      File.WriteAllText(path, "<Model title=\"Test.rvt\" selection=\"" + selection + "\">" + body + "</Model>");
      try { return Document.Load(path); }
      finally { File.Delete(path); }
    }

    public static Result Run(IExternalCommand command, Document document)
    {
      string message = string.Empty;
      return command.Execute(new ExternalCommandData(new UIApplication(document)), ref message, new ElementSet());
    }

    // Calls act with the first dialog of the given type once it is shown (modal or not), from the
    // dialog's own message loop, as a user's click would come.
    public static void WhenShown<T>(Action<T> act) where T : Form
    {
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += (sender, e) =>
      {
        T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (form == null)
          return;
        timer.Dispose();
        act(form);
      };
      timer.Start();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
      return (T)parent.Controls.Find(name, true).Single();
    }

    // Pumps messages until no window is visible, as Revit's message loop goes on after a command.
    public static void PumpWhileVisible()
    {
      DateTime end = DateTime.Now.AddSeconds(20);
      while (Application.OpenForms.Cast<Form>().Any(f => f.Visible) && DateTime.Now < end)
        Application.DoEvents();
    }

    public static string Console(Action act)
    {
      TextWriter old = System.Console.Out;
      StringWriter writer = new StringWriter();
      System.Console.SetOut(writer);
      try { act(); }
      finally { System.Console.SetOut(old); }
      return writer.ToString();
    }

    // Writes into folder/bin a recorder in place of the desktop's xdg-open, for a PATH that the
    // program's process sees; Opened reads what it was asked to open (waiting a little for it).
    public static string ShellHandler(string folder)
    {
      string bin = Directory.CreateDirectory(Path.Combine(folder, "bin")).FullName;
      string script = Path.Combine(bin, "xdg-open");
      string opened = Path.Combine(folder, "opened");
      File.WriteAllText(script, "#!/bin/sh\necho \"$1\" > \"" + opened + ".new\" && mv \"" + opened + ".new\" \"" + opened + "\"\n");
      System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
      return bin;
    }

    public static string Opened(string folder)
    {
      string file = Path.Combine(folder, "opened");
      for (int i = 0; i < 50 && !File.Exists(file); i++)
        System.Threading.Thread.Sleep(100);
      return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
    }

    // Registers the FEM-Design stand-in (fd3dstruct.exe, copied beside the tests) as an installed
    // version, as "fd3dstruct.exe --register" does; null removes the registration.
    public static void RegisterFD(string version, string installDir)
    {
      string key = @"SOFTWARE\StruSoft\FEM-Design " + version;
      if (installDir == null)
        Registry.LocalMachine.DeleteSubKeyTree(key, false);
      else
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
          k.SetValue("InstallDir", installDir);
    }
  }
}
