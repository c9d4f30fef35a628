/*
 * Runs what the plug-in does on load and on its command: it adds the application folder to the
 * support path and TRUSTEDPATHS, prints both, and loads the contour menu group unless it is
 * already present. It then opens the drawing named by the first argument and asks for polylines
 * and then one block, printing the picked handles.
 */
using System;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using GeobridgeClassLibrary;

namespace GeobridgeExample
{
  /// <summary>
  /// Does with the library what a plug-in does when AutoCAD loads it and when its command runs.
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      CommonReflectionMethods reflectionMethods = new CommonReflectionMethods();
      reflectionMethods.PathAddToSupportPath(CommonProperties.ApplicationPath);
      new CommonVariablesMethods().SetTrustedPath(CommonProperties.ApplicationPath);
      Console.WriteLine("Support path: " + ((ComObject)Application.AcadApplication).Preferences.Files.SupportPath);
      Console.WriteLine("TRUSTEDPATHS: " + Application.GetSystemVariable(CommonVariables.Trustedpaths));

      object menuGroups = reflectionMethods.GetMenuGroups();
      // Checking first keeps the group from being loaded twice; the later message re-queries the
      // same menuGroups object, which the tests show also sees a freshly loaded group.
      if (!reflectionMethods.HasToolbarMenu(CommonProperties.ApplicationGbContourMenuName, menuGroups))
      {
        reflectionMethods.LoadMenuGroup(menuGroups, CommonProperties.ApplicationGbContourMenuFullPath);
      }
      Console.WriteLine("Menu group " + CommonProperties.ApplicationGbContourMenuName + " loaded: " + reflectionMethods.HasToolbarMenu(CommonProperties.ApplicationGbContourMenuName, menuGroups));

      // args[0] must be given; with no argument this throws before any prompt.
      Editor editor = Application.DocumentManager.Open(args[0]).Editor;
      Print("Polylines", CommonTools.ReturnSelectedObjects(editor, CommonDXF.DxfPolyline, "Select polylines", false));
      Print("Block", CommonTools.ReturnSelectedObjects(editor, CommonDXF.DxfBlock, "Select one block", true));
    }

    private static void Print(string what, ObjectId[] ids)
    {
      Console.WriteLine(what + ": " + (ids == null ? "nothing selected" : string.Join(" ", ids.Select(id => id.Handle))));
    }
  }
}
