/*
 * Holds fixed Dutch window titles; Geobridge is the caption of the error box shown by CommonTools.
 */
namespace GeobridgeClassLibrary
{
  public static class CommonMessages
  {
    private static readonly string geobridge = "Geobridge - ArcGIS";
    private static readonly string geobridgeContours = @"Geobridge - maak hoogtelijnen";

    public static string Geobridge { get { return geobridge; } }

    public static string GeobridgeContours { get { return geobridgeContours; } }

  }

}
