/*
 * Computes, once at type initialization, the folder holding the running assembly and the
 * Geobridge.cuix menu file path built from it.
 */
using System.Reflection;

namespace GeobridgeClassLibrary
{
  public static class CommonProperties
  {
    public static readonly string ApplicationPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    public static readonly string ApplicationGbContourMenuFullPath = ApplicationPath + @"\Geobridge.cuix";
    public static readonly string ApplicationGbContourMenuName = "Geobridge";

  }
}
