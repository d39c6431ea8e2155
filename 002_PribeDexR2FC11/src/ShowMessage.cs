/*
 * Shows a message in a Revit task dialog with one OK button.
 */
using Autodesk.Revit.UI;

namespace PribeDex.R2F.C11
{
  public static class ShowMessage
  {
    public static void Show(string message)
    {
      TaskDialog.Show("Revit To FEM-Design", message, TaskDialogCommonButtons.Ok);
    }
  }
}
