/*
 * Holds DXF entity type names used as selection filter values.
 */
namespace GeobridgeClassLibrary
{
  public class CommonDXF
  {
    public const string DxfPolyline = "LWPolyline";
    public const string DxfBlock = "Insert";
  }
}
