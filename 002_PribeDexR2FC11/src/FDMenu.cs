/*
 * Builds the add-in's ribbon panel when Revit starts. OnStartup finds or creates a panel of a
 * fixed name on the Add-Ins tab, then CreateMenu fills it with three groups: an Export pulldown
 * with a button for each available export command, a stacked pair for mapping and settings, and a
 * Help pulldown. Every button points back into this assembly by its file path and the command's
 * ClassName, and takes its labels from the command classes' static texts. Icons come from embedded
 * bitmaps converted to WPF images.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using PribeDex.R2F.C11.Command;

namespace PribeDex.R2F.C11
{
  /// <summary>
    /// External application class which executes when Revit starts and adds the export buttons.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class FDMenu : IExternalApplication
    {
      /// <summary>
      /// Matching this name against existing panels lets the code reuse a panel rather than create
      /// a second one with the same name.
      /// </summary>
      const string PRIBEDEX = "PribeDex FEM-Design";
      const string FD_BUTTON = "Export";
      const string FD_BUTTON_TOOLTIP = "Export to FEM-Design";

      /// <summary>
      /// Converts a System.Drawing.Bitmap to a WPF BitmapImage.
      /// </summary>
      /// <param name="bitmap"></param>
      /// <returns></returns>
      private static BitmapImage GetBitmapImage(System.Drawing.Bitmap bitmap)
      {
        // Any failure while saving or decoding returns null instead of throwing, so a bad icon
        // resource does not stop startup.
        try
        {
          System.IO.MemoryStream stream = new System.IO.MemoryStream();
          // Save leaves the stream at its end, so it is rewound for BitmapImage to decode it.
          bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
          stream.Position = 0;
          BitmapImage result = new BitmapImage();
          result.BeginInit();
          result.StreamSource = stream;
          // EndInit decodes the stream, and StreamSource must be set before it because BitmapImage
          // accepts its source only between BeginInit and EndInit.
          result.EndInit();
          return result;
        }
        catch { return null; }
      }

      private RibbonPanel GetRibbonPanel(UIControlledApplication application)
      {
        // Only the Add-Ins tab is searched and used.
        const Tab tab = Tab.AddIns;
        var panels = application.GetRibbonPanels(tab);
        RibbonPanel ribbonPanel = null;
        foreach (RibbonPanel panel in panels)
        {
          // A panel with this name that already exists is reused, and a separator is added so the
          // new buttons are set apart from its current items.
          if (PRIBEDEX == panel.Name)
          {
            ribbonPanel = panel;
            ribbonPanel.AddSeparator();
            break;
          }
        }
        if (ribbonPanel == null)
          ribbonPanel = application.CreateRibbonPanel(tab, PRIBEDEX);

        return ribbonPanel;
      }

      private void CreateMenu(RibbonPanel panel)
      {
        // The assembly's own path is what each PushButtonData uses to load the command class named
        // by ClassName.
        string path = GetType().Assembly.Location;

        BitmapImage imageExport = GetBitmapImage(PribeDex.R2F.C11.Properties.Resources.fd_logo_32);
        BitmapImage imageFD8 = GetBitmapImage(PribeDex.R2F.C11.Properties.Resources.fd8_logo_32);
        BitmapImage imageFD9 = GetBitmapImage(PribeDex.R2F.C11.Properties.Resources.fd9_logo_32);
        BitmapImage imageFD = GetBitmapImage(PribeDex.R2F.C11.Properties.Resources.fd_32);

        //PULLDOWN BUTTON -------------------------------------------------------
        PulldownButton fdPullDown = (PulldownButton)panel.AddItem(new PulldownButtonData(FD_BUTTON, FD_BUTTON));
        fdPullDown.ToolTip = FD_BUTTON_TOOLTIP;
        fdPullDown.LargeImage = imageFD;
        fdPullDown.Image = imageFD;

        PushButton pbtnExport = fdPullDown.AddPushButton(new PushButtonData(R2FExportCmd.Name, R2FExportCmd.Text, path, R2FExportCmd.ClassName));
        pbtnExport.ToolTip = R2FExportCmd.ToolTip;
        pbtnExport.LargeImage = imageExport;
        // Version buttons are checked only here at startup, so a version installed later shows its
        // button only after Revit restarts.
        if (PribeDex.R2F.Common.FD.IsVersionInstalled(PribeDex.R2F.Common.FD.Version.V8_0))
        {
          PushButton pbtnExportLaunch800 = fdPullDown.AddPushButton(new PushButtonData(R2FLaunch800Cmd.Name, R2FLaunch800Cmd.Text, path, R2FLaunch800Cmd.ClassName));
          pbtnExportLaunch800.ToolTip = R2FLaunch800Cmd.ToolTip;
          pbtnExportLaunch800.LargeImage = imageFD8;
        }
        if (PribeDex.R2F.Common.FD.IsVersionInstalled(PribeDex.R2F.Common.FD.Version.V9_0))
        {
          PushButton pbtnExportLaunch900 = fdPullDown.AddPushButton(new PushButtonData(R2FLaunch900Cmd.Name, R2FLaunch900Cmd.Text, path, R2FLaunch900Cmd.ClassName));
          pbtnExportLaunch900.ToolTip = R2FLaunch900Cmd.ToolTip;
          pbtnExportLaunch900.LargeImage = imageFD9;
        }

        //STACKED BUTTON --------------------------------------------------------
        PushButtonData mappingData = new PushButtonData(FDMappingCmd.Name, FDMappingCmd.Text, path, FDMappingCmd.ClassName);
        PushButtonData settingsData = new PushButtonData(FDSettingsCmd.Name, FDSettingsCmd.Text, path, FDSettingsCmd.ClassName);
        // The two buttons share one panel slot, stacked vertically.
        panel.AddStackedItems(mappingData, settingsData);

        panel.AddSeparator();

        //HELP MENU -------------------------------------------------------------
        const string HELP_TEXT = "Help";
        PulldownButton helpPullDown = (PulldownButton)panel.AddItem(new PulldownButtonData(HELP_TEXT, HELP_TEXT));
        helpPullDown.ToolTip = FD_BUTTON_TOOLTIP;

        // The pbtnExport variable is reused for the help buttons, which is harmless because the
        // export button is already attached to its pulldown.
        pbtnExport = helpPullDown.AddPushButton(new PushButtonData(AboutCmd.Name, AboutCmd.Text, path, AboutCmd.ClassName));
        pbtnExport.ToolTip = AboutCmd.ToolTip;
        pbtnExport = helpPullDown.AddPushButton(new PushButtonData(UserManualCmd.Name, UserManualCmd.Text, path, UserManualCmd.ClassName));
        pbtnExport.ToolTip = UserManualCmd.ToolTip;
      }

  
      #region IExternalApplication Members

      /// <summary>
      /// Revit calls this once while loading the add-in, and the panel must exist before CreateMenu
      /// can add items to it.
      /// </summary>
      Result IExternalApplication.OnStartup(UIControlledApplication application)
      {
        CreateMenu(GetRibbonPanel(application));
        return Result.Succeeded;
      }

      /// <summary>
      /// Nothing is released here, and the panel and buttons stay with Revit.
      /// </summary>
      Result IExternalApplication.OnShutdown(UIControlledApplication application)
      {
        return Result.Succeeded;
      }

      #endregion
    }
}
