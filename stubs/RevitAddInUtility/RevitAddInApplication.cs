// Stands in for Revit's installer utility (RevitAddInUtility.dll): only what RegisterR2F calls.
using System;

namespace Autodesk.RevitAddIns
{
  public class RevitAddInApplication
  {
    public RevitAddInApplication(string name, string assembly, Guid addInId, string fullClassName)
    {
      Name = name;
      Assembly = assembly;
      AddInId = addInId;
      FullClassName = fullClassName;
    }

    public string Name { get; }
    public string Assembly { get; }
    public Guid AddInId { get; }
    public string FullClassName { get; }
  }
}
