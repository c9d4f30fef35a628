/*
 * Supplies the member names that CommonReflectionMethods passes to Type.InvokeMember to reach
 * AutoCAD's COM application object by late binding. The names spell out the chains walked there:
 * Preferences, Files and SupportPath for the support search path, and MenuGroups, Count, Item and
 * Name for finding a menu group, plus Load for loading one.
 */
namespace GeobridgeClassLibrary
{
  public static class CommonInvokeMembers
  {
    private static readonly string path = "Path";
    private static readonly string preferences = "Preferences";
    private static readonly string preferencesSupportPath = "SupportPath";
    private static readonly string preferencesFiles = "Files";
    private static readonly string acadApplicationMenuGroups = "MenuGroups";
    private static readonly string menuGroupsCount = "Count";
    /// <summary>
    /// Item is called with BindingFlags.InvokeMethod and an integer index, unlike Count and Name,
    /// which are read as properties.
    /// </summary>
    private static readonly string menuGroupsItem = "Item";
    private static readonly string menuGroupsItemName = "Name";
    private static readonly string menuGroupsMethodLoad = "Load";

    public static string Path { get { return path; } }
    public static string Preferences { get { return preferences; } }
    public static string PreferencesSupportPath { get { return preferencesSupportPath; } }
    public static string PreferencesFiles { get { return preferencesFiles; } }
    public static string AcadApplicationMenuGroups { get { return acadApplicationMenuGroups; } }
    public static string MenuGroupsCount { get { return menuGroupsCount; } }
    public static string MenuGroupsItem { get { return menuGroupsItem; } }
    public static string MenuGroupsItemName { get { return menuGroupsItemName; } }
    public static string MenuGroupsMethodLoad { get { return menuGroupsMethodLoad; } }

  }
}
