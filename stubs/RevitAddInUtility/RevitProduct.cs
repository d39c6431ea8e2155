// Stands in for Revit's installer utility (RevitAddInUtility.dll): only what RegisterR2F calls.
namespace Autodesk.RevitAddIns
{
  public class RevitProduct
  {
    public RevitProduct(string name, string allUsersAddInFolder)
    {
      Name = name;
      AllUsersAddInFolder = allUsersAddInFolder;
    }

    public string Name { get; }
    public string AllUsersAddInFolder { get; }
  }
}
