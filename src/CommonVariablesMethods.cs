/*
 * Adds a folder to AutoCAD's TRUSTEDPATHS system variable unless it is already listed or the
 * running version is below the gate.
 */
using System;
using System.Linq;

using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;


namespace GeobridgeClassLibrary
{
  public class CommonVariablesMethods
  {
    public void SetTrustedPath(string path)
    {
      // Version gate: major 18 returns here; 19.0 also returns at the next line because 19 + 0 <
      // 20, while 19.1 gives 20 and continues.
      if (Application.Version.Major < 19) return;
      if (Application.Version.Major + Application.Version.Minor < 20) return;

      string[] trustedvalues = Application.GetSystemVariable(CommonVariables.Trustedpaths).ToString().Split(';');
      bool valueFound = false;
      foreach (string value in trustedvalues)
      {
        if (value == path){
          valueFound = true;
          break;
        }
      }
      if (valueFound) return;

      // An empty variable splits into one empty entry, so path becomes the whole value instead of
      // getting a leading semicolon.
      string newValue = (string.IsNullOrEmpty(trustedvalues[0])) ? path : string.Join(";", trustedvalues) + ";" + path;
      Application.SetSystemVariable(CommonVariables.Trustedpaths, newValue);
    }
  }
}
