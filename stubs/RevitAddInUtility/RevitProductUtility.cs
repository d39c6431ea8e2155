// Stands in for Revit's installer utility (RevitAddInUtility.dll): only what RegisterR2F calls.
using System.Collections.Generic;
using Microsoft.Win32;

namespace Autodesk.RevitAddIns
{
  public static class RevitProductUtility
  {
    /// <summary>Reads HKLM\SOFTWARE\Autodesk\Revit: each subkey is a product with string values
    /// "ProductName" and "AllUsersAddInFolder". No key gives an empty list.</summary>
    public static List<RevitProduct> GetAllInstalledRevitProducts()
    {
      var products = new List<RevitProduct>();
      using (RegistryKey revit = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Autodesk\Revit"))
      {
        if (revit == null)
          return products;
        foreach (string name in revit.GetSubKeyNames())
        {
          using (RegistryKey product = revit.OpenSubKey(name))
          {
            var productName = product?.GetValue("ProductName") as string;
            var folder = product?.GetValue("AllUsersAddInFolder") as string;
            if (productName != null && folder != null)
              products.Add(new RevitProduct(productName, folder));
          }
        }
      }
      return products;
    }
  }
}
