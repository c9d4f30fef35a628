/*
 * Drives AutoCAD's COM application object through reflection: it reads the MenuGroups collection,
 * checks whether a group with a given name is present, loads a menu file into a group, and appends
 * a folder to the support search path. Every call goes through InvokeMember with the names in
 * CommonInvokeMembers, so members are resolved by name at run time and a wrong name surfaces only
 * as an exception when called. GetMenuGroups supplies the collection that HasToolbarMenu expects
 * as its menuGroups argument.
 */
using System;
using System.Globalization;
using System.Reflection;

using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;


namespace GeobridgeClassLibrary
{
  public class CommonReflectionMethods
  {


    public object GetMenuGroups()
    {

      return Application.AcadApplication.GetType().InvokeMember(CommonInvokeMembers.AcadApplicationMenuGroups, BindingFlags.GetProperty, null, Application.AcadApplication, null, CultureInfo.CurrentCulture);

    }

    /// <summary>
    /// Walks the collection by index from 0 to Count - 1, reading each group's Name and comparing
    /// it exactly, case included; returns false when Count is 0 or no name matches.
    /// </summary>
    public bool HasToolbarMenu(string menuName, object menuGroups)
    {
      bool result = false;
      object count = Application.AcadApplication.GetType().InvokeMember(CommonInvokeMembers.MenuGroupsCount, BindingFlags.GetProperty, null, menuGroups, null, CultureInfo.CurrentCulture);
      for (int i = 0; i < (int)count; i++)
      {
        object menu = Application.AcadApplication.GetType().InvokeMember(CommonInvokeMembers.MenuGroupsItem, BindingFlags.InvokeMethod, null, menuGroups, new object[] { i }, CultureInfo.CurrentCulture);
        string name = Application.AcadApplication.GetType().InvokeMember(CommonInvokeMembers.MenuGroupsItemName, BindingFlags.GetProperty, null, menu, null, CultureInfo.CurrentCulture).ToString();
        if (name == menuName)
        {
          result = true;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Reads the support path as one semicolon-separated string and appends path only if no entry
    /// equals it exactly; for example "C:\a;C:\b" plus "C:\c" becomes "C:\a;C:\b;C:\c", while
    /// adding "C:\b" leaves it unchanged.
    /// </summary>
    public void PathAddToSupportPath(string path)
    {
      // path in SupportPath toevoegen
      object preferences = Application.AcadApplication.GetType().InvokeMember(CommonInvokeMembers.Preferences, BindingFlags.GetProperty, null, Application.AcadApplication, null, CultureInfo.CurrentCulture);
      object preferencesFiles = preferences.GetType().InvokeMember(CommonInvokeMembers.PreferencesFiles, BindingFlags.GetProperty, null, preferences, null, CultureInfo.CurrentCulture);
      object preferencesSupportpath = preferencesFiles.GetType().InvokeMember(CommonInvokeMembers.PreferencesSupportPath, BindingFlags.GetProperty, null, preferencesFiles, null, CultureInfo.CurrentCulture);
      string[] values = preferencesSupportpath.ToString().Split(';');
      bool valueFound = false;
      foreach (string value in values)
      {
        if (value == path){
          valueFound = true;
          break;
        }
      }
      if (valueFound) return;
      
      preferencesSupportpath = preferencesSupportpath + ";" + path;
      preferences.GetType().InvokeMember(CommonInvokeMembers.PreferencesSupportPath, BindingFlags.SetProperty, null, preferencesFiles, new object[] { preferencesSupportpath }, CultureInfo.CurrentCulture);

    }

    public void LoadMenuGroup(object menuGroup, string menuPath)
    {
      // laad het geobridge-menu in AutoCAD

      try
      {

        // Loads the menu file that the caller names in menuPath.
        menuGroup.GetType().InvokeMember(CommonInvokeMembers.MenuGroupsMethodLoad, BindingFlags.InvokeMethod, null, menuGroup, new object[] { menuPath }, CultureInfo.CurrentCulture);


      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
        // The exception is written to the console and rethrown unchanged, so the caller still sees
        // the load failure.
        throw;
      }

    }
  }
}
