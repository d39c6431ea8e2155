/*
 * Registers or unregisters an add-in manifest for an installed Revit product, driven by
 * command-line arguments. Main picks the mode from the argument count: one argument only removes
 * the manifest, while three remove any existing one and then write a new one, so a reinstall
 * replaces the file instead of adding a second one. Add and Remove find the product the same way
 * and build the same manifest path in its all-users add-in folder. Errors go to a temp log that is
 * then opened, and the exit code is 0 on success and -1 on failure.
 */
using Autodesk.RevitAddIns;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace RegisterR2F
{
  class Program
  {
    struct Arguments
    {
      public readonly string Revit;
      public readonly string ClassName;
      public readonly string Assembly;

      public Arguments(string revit, string className, string assembly)
      {
        Revit = revit;
        ClassName = className;
        Assembly = assembly;
      }

      /// <summary>
      /// Removal-only form: Remove needs just the product text, so class name and assembly stay
      /// empty.
      /// </summary>
      public Arguments(string revit)
      {
        Revit = revit;
        ClassName = string.Empty;
        Assembly = string.Empty;
      }
    }

    const string ASSEMBLY_KEY = "Assembly";
    const string CLASS_NAME = "ClassName";
    const string FILE_NAME = "PribeDex.R2F.addin";
    const string APPLICATION_NAME = "Revit To FEM-Design";
    const int FAILED = -1;
    const int SUCCEEDED = 0;

    static int Main(string[] args)
    {
      try
      {
        Boolean install = true;
        Arguments arguments;

        if (args.Length == 0)
        {
          PostErrorMessage("Missing arguments!");
          return FAILED;
        }
        else if (args.Length == 1)
        {
          arguments = new Arguments(args[0]);
          install = false;
        }
        else if (args.Length == 3)
        {
          arguments = new Arguments(args[0], args[1], args[2]);
        }
        else
        {
          PostErrorMessage("Invalid arguments!");
          return FAILED;
        }

        // Remove's result is ignored, so an uninstall for a product that isn't found still exits
        // with SUCCEEDED.
        Remove(arguments);

        if (install)
        {
          return (Add(arguments) == true) ? SUCCEEDED : FAILED;
        }
        else
        {
          return SUCCEEDED;
        }
      }
      catch (Exception exception)
      {
        PostErrorMessage(exception.Message);
      }

      // Reached only when an exception was caught above.
      return FAILED;
    }

    /// <summary>
    /// Add add-in to Revit install folder
    /// </summary>
    static bool Add(Arguments arguments)
    {
      List<RevitProduct> revitProducts = RevitProductUtility.GetAllInstalledRevitProducts();
      // Takes the first installed product whose name contains the argument, so a short text such
      // as a year can match several products and only the first is used.
      RevitProduct revit = revitProducts.Find(x => x.Name.Contains(arguments.Revit));

      if (revit == null)
      {
        PostErrorMessage(string.Format("Revit version: \"{0}\" is not installed!", arguments.Revit));
        return false;
      }

      RevitAddInManifest manifest = new RevitAddInManifest();
      // A new Guid on every call gives each install a fresh add-in id.
      RevitAddInApplication addIn = new RevitAddInApplication(APPLICATION_NAME, arguments.Assembly, Guid.NewGuid(), arguments.ClassName);
      manifest.AddInApplications.Add(addIn);
      string path = Path.Combine(revit.AllUsersAddInFolder, FILE_NAME);
      Console.WriteLine(path);
      manifest.SaveAs(path);
      return true;
    }

    /// <summary>
    /// Remove add-in from Revit install folder
    /// </summary>
    static bool Remove(Arguments arguments)
    {
      List<RevitProduct> revitProducts = RevitProductUtility.GetAllInstalledRevitProducts();
      RevitProduct revit = revitProducts.Find(x => x.Name.Contains(arguments.Revit));

      if(revit == null)
      {
        return false;
      }

      string path = Path.Combine(revit.AllUsersAddInFolder, FILE_NAME);

      if (File.Exists(path))
      {
        File.Delete(path);
      }

      return true;
    }

    static void PostErrorMessage(string message)
    {
      string path = Path.Combine(Path.GetTempPath(), "Revit To FEM-Design Error Log.txt");
      // WriteAllText overwrites the file, so the log holds only the latest error.
      File.WriteAllText(path, "Error: " + message);

      // Opens the log with the shell's default handler for .txt files; Mono can't open a document
      // this way, so there xdg-open is asked.
      try { Process.Start(path); }
      catch (System.ComponentModel.Win32Exception) { Process.Start("xdg-open", "\"" + path + "\""); }
    }
  }
}
