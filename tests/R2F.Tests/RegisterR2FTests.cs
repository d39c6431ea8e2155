/*
 * These tests run the registration executable under Mono as a child process, against a throwaway
 * product key in the registry and a private temp folder. xUnit builds a fresh instance for each
 * test, so the constructor sets up the key and folders and Dispose removes them. Run points TEMP
 * and TMPDIR at that folder and puts a recording xdg-open first on PATH. Each test then checks the
 * manifest in the add-in folder, or the error log and the file the program asked to open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace R2F.Tests
{
  // Runs RegisterR2F.exe under Mono as an installer does, against a Revit product the test writes
  // into the registry (HKLM\SOFTWARE\Autodesk\Revit\<key>: ProductName, AllUsersAddInFolder).
  public class RegisterR2FTests : IDisposable
  {
    const string RevitKey = @"SOFTWARE\Autodesk\Revit";
    const string LogName = "Revit To FEM-Design Error Log.txt";

    /// <summary>
    /// The GUID suffix keeps each test's folder and registry key apart from those of other runs.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "R2F.Tests." + Guid.NewGuid().ToString("N"));
    readonly string productKey = "R2FTest" + Guid.NewGuid().ToString("N");
    readonly string productName;
    readonly string addInFolder;
    readonly string tempFolder;

    public RegisterR2FTests()
    {
      // The install test passes only the tail "Structure 2011 <key>" of this name, while the
      // uninstall test passes the full name.
      productName = "Autodesk Revit Structure 2011 " + productKey;
      addInFolder = Directory.CreateDirectory(Path.Combine(dir, "AddIns")).FullName;
      tempFolder = Directory.CreateDirectory(Path.Combine(dir, "Temp")).FullName;
      using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RevitKey + "\\" + productKey))
      {
        key.SetValue("ProductName", productName);
        key.SetValue("AllUsersAddInFolder", addInFolder);
      }
    }

    public void Dispose()
    {
      // Passing false means no exception is thrown if the key is already gone.
      Registry.LocalMachine.DeleteSubKeyTree(RevitKey + "\\" + productKey, false);
      Directory.Delete(dir, true);
    }

    string ManifestPath => Path.Combine(addInFolder, "PribeDex.R2F.addin");

    // Starts "mono RegisterR2F.exe args..." with TEMP/TMPDIR set to the test's folder.
    int Run(out string output, params string[] args)
    {
      string exeDir = Path.GetDirectoryName(new Uri(typeof(RegisterR2FTests).Assembly.CodeBase).LocalPath);
      string exe = Path.Combine(exeDir, "RegisterR2F.exe");
      // Each argument is wrapped in double quotes so that arguments containing spaces, such as
      // product names, stay whole.
      var info = new ProcessStartInfo("mono", string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\"")))
      {
        UseShellExecute = false,
        RedirectStandardOutput = true,
      };
      info.EnvironmentVariables["TEMP"] = tempFolder;
      info.EnvironmentVariables["TMPDIR"] = tempFolder;
      // The recorder's folder comes first on PATH, so its xdg-open is found before any system one.
      info.EnvironmentVariables["PATH"] = TestHost.ShellHandler(dir) + ":" + info.EnvironmentVariables["PATH"];
      using (Process process = Process.Start(info))
      {
        // Output is read to the end before waiting, so a full output pipe cannot block the child
        // while the test waits.
        output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return process.ExitCode;
      }
    }

    [Fact]
    public void InstallTwiceWritesOneManifestIntoTheProductsAddInFolder()
    {
      string output;
      Assert.Equal(0, Run(out output, "Structure 2011 " + productKey, "PribeDex.R2F.Application", "/opt/R2F/PribeDexR2FC11.dll"));
      // A second identical install must still leave exactly one manifest, and its output is the
      // manifest path.
      Assert.Equal(0, Run(out output, "Structure 2011 " + productKey, "PribeDex.R2F.Application", "/opt/R2F/PribeDexR2FC11.dll"));

      Assert.Equal(ManifestPath, output.Trim());
      Assert.Equal(new[] { ManifestPath }, Directory.GetFiles(addInFolder));
      XElement addIn = XDocument.Load(ManifestPath).Root.Elements("AddIn").Single();
      Assert.Equal("RevitAddIns", addIn.Parent.Name.LocalName);
      Assert.Equal("Application", (string)addIn.Attribute("Type"));
      Assert.Equal("Revit To FEM-Design", (string)addIn.Element("Name"));
      Assert.Equal("/opt/R2F/PribeDexR2FC11.dll", (string)addIn.Element("Assembly"));
      Assert.Equal("PribeDex.R2F.Application", (string)addIn.Element("FullClassName"));
      // Guid.Parse throws on text that is not a GUID, which fails the test.
      Guid.Parse((string)addIn.Element("AddInId"));
    }

    [Fact]
    public void UninstallDeletesTheManifest()
    {
      // A minimal manifest is written first, so the test can check that uninstall removes it.
      File.WriteAllText(ManifestPath, "<RevitAddIns />");
      string output;

      Assert.Equal(0, Run(out output, productName));

      Assert.False(File.Exists(ManifestPath));
    }

    [Theory]
    [InlineData("Missing arguments!")]
    [InlineData("Invalid arguments!", "Revit 2011", "PribeDex.R2F.Application")]
    [InlineData("Revit version: \"Revit 1999\" is not installed!", "Revit 1999", "PribeDex.R2F.Application", "/opt/R2F/PribeDexR2FC11.dll")]
    public void ErrorIsLoggedInTheTempFolderWithExitCodeMinusOne(string message, params string[] args)
    {
      string output;

      // An exit code of -1 reads back as 255 because Unix keeps only the low 8 bits: -1 & 0xFF =
      // 255.
      Assert.Equal(255, Run(out output, args));

      Assert.Equal("Error: " + message, File.ReadAllText(Path.Combine(tempFolder, LogName)));
      // Opened polls up to 50 × 100 ms, about 5 seconds, for the recorder's file.
      Assert.Equal(Path.Combine(tempFolder, LogName), TestHost.Opened(dir));
    }
  }
}
