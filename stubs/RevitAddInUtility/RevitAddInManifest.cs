// Stands in for Revit's installer utility (RevitAddInUtility.dll): only what RegisterR2F calls.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Autodesk.RevitAddIns
{
  public class RevitAddInManifest
  {
    public List<RevitAddInApplication> AddInApplications { get; } = new List<RevitAddInApplication>();

    /// <summary>Writes the manifest: a RevitAddIns root with one AddIn Type="Application" per
    /// application.</summary>
    public void SaveAs(string path)
    {
      var root = new XElement("RevitAddIns");
      foreach (RevitAddInApplication app in AddInApplications)
        root.Add(new XElement("AddIn", new XAttribute("Type", "Application"),
          new XElement("Name", app.Name),
          new XElement("Assembly", app.Assembly),
          new XElement("AddInId", app.AddInId.ToString().ToUpperInvariant()),
          new XElement("FullClassName", app.FullClassName)));
      new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path);
    }
  }
}
