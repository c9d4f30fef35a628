// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.ApplicationServices): the host's application,
// its system variables, its COM objects and its open drawings, with only the members that are called.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
  public static class Application
  {
    // Starts with AutoCAD's defaults for the variables that the library reads.
    private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
    {
      { "TRUSTEDPATHS", "" },
      { "PICKFIRST", 1 }
    };

    public static object GetSystemVariable(string name)
    {
      return variables[name];
    }

    public static void SetSystemVariable(string name, object value)
    {
      variables[name] = value;
    }
  }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
  public static class Application
  {
    /// <summary>
    /// The release that this stand-in plays; tests may set an older one.
    /// </summary>
    public static Version Version { get; set; } = new Version(24, 3);

    public static object AcadApplication { get; } = new ComObject
    {
      Preferences = new ComObject { Files = new ComObject { SupportPath = @"C:\Program Files\Autodesk\AutoCAD\Support" } },
      MenuGroups = new ComObject()
    };

    public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

    public static object GetSystemVariable(string name)
    {
      return Core.Application.GetSystemVariable(name);
    }

    public static void SetSystemVariable(string name, object value)
    {
      Core.Application.SetSystemVariable(name, value);
    }
  }

  /// <summary>
  /// In AutoCAD every COM object has the one runtime type System.__ComObject, so a member looked up on
  /// one object's type can be invoked on another; one class for the application, its preferences,
  /// files, menu groups and menu group keeps that true.
  /// </summary>
  public class ComObject
  {
    private readonly List<ComObject> items = new List<ComObject>();

    public ComObject Preferences { get; set; }
    public ComObject Files { get; set; }
    public string SupportPath { get; set; }
    public ComObject MenuGroups { get; set; }
    public string Name { get; set; }
    public int Count { get { return items.Count; } }

    public ComObject Item(int index)
    {
      return items[index];
    }

    /// <summary>
    /// Adds the group that a menu file (a CUIX package) names in its MenuGroup.cui part; a missing
    /// file fails.
    /// </summary>
    public ComObject Load(string menuFileName)
    {
      using (ZipArchive package = ZipFile.OpenRead(menuFileName))
      using (Stream part = package.GetEntry("MenuGroup.cui").Open())
      {
        ComObject group = new ComObject { Name = XDocument.Load(part).Root.Attribute("Name").Value };
        items.Add(group);
        return group;
      }
    }
  }

  public class DocumentCollection
  {
    /// <summary>
    /// Reads the type (group code 0) and handle (group code 5) of each entity in a DXF file's
    /// ENTITIES section.
    /// </summary>
    public Document Open(string fileName)
    {
      Dictionary<string, string> entities = new Dictionary<string, string>();
      string[] lines = File.ReadAllLines(fileName);
      string type = null;
      bool inEntities = false;
      for (int i = 0; i + 1 < lines.Length; i += 2)
      {
        string code = lines[i].Trim();
        string value = lines[i + 1].Trim();
        if (code == "0")
        {
          type = value;
          if (value == "ENDSEC") inEntities = false;
        }
        else if (code == "2" && type == "SECTION")
        {
          inEntities = value == "ENTITIES";
        }
        else if (code == "5" && inEntities)
        {
          entities[value.ToUpperInvariant()] = type;
        }
      }
      return new Document { Editor = new Editor(entities) };
    }
  }

  public class Document
  {
    public Editor Editor { get; internal set; }
  }
}
