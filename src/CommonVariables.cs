/*
 * Holds AutoCAD system variable names for reading and setting them.
 */
namespace GeobridgeClassLibrary
{
  public static class CommonVariables
  {
    public const string Trustedpaths = "TRUSTEDPATHS";
    public const string ErrNo = "ERRNO";
  }
}
