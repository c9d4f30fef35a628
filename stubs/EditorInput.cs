// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.EditorInput and DatabaseServices): the user's
// selection in the drawing, read from standard input, with only the members that are called.
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
  public enum DxfCode
  {
    Start = 0
  }

  public struct TypedValue
  {
    public TypedValue(int typeCode, object value)
    {
      TypeCode = typeCode;
      Value = value;
    }

    public int TypeCode { get; }
    public object Value { get; }
  }

  public struct ObjectId
  {
    public ObjectId(string handle)
    {
      Handle = handle;
    }

    public string Handle { get; }
  }
}

namespace Autodesk.AutoCAD.EditorInput
{
  public enum PromptStatus
  {
    OK,
    Cancel,
    Error
  }

  public class PromptSelectionOptions
  {
    public bool AllowDuplicates { get; set; }
    public bool SingleOnly { get; set; }
    public string MessageForAdding { get; set; }
  }

  public class SelectionFilter
  {
    internal readonly TypedValue[] Values;

    public SelectionFilter(TypedValue[] values)
    {
      Values = values;
    }
  }

  public class SelectionSet
  {
    private readonly ObjectId[] ids;

    internal SelectionSet(ObjectId[] ids)
    {
      this.ids = ids;
    }

    public ObjectId[] GetObjectIds()
    {
      return ids;
    }
  }

  public class PromptSelectionResult
  {
    public PromptStatus Status { get; internal set; }
    public SelectionSet Value { get; internal set; }
  }

  public class Editor
  {
    private readonly Dictionary<string, string> entities;

    internal Editor(Dictionary<string, string> entities)
    {
      this.entities = entities;
    }

    /// <summary>
    /// Stands in for the user picking in the drawing: prints the prompt and reads one line of
    /// handles, in any case. Keeps the entities in the drawing whose type matches the filter's start
    /// value, ignoring case; end of input is Esc, a line that keeps nothing is Enter.
    /// </summary>
    public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
    {
      Console.Write(options.MessageForAdding + ": ");
      string line = Console.ReadLine();
      if (line == null) return new PromptSelectionResult { Status = PromptStatus.Cancel };

      string dxfName = filter.Values.First(v => v.TypeCode == (int)DxfCode.Start).Value.ToString();
      List<ObjectId> picked = new List<ObjectId>();
      foreach (string answer in line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
      {
        string handle = answer.ToUpperInvariant();
        string type;
        if (!entities.TryGetValue(handle, out type) || !string.Equals(type, dxfName, StringComparison.OrdinalIgnoreCase)) continue;
        if (!options.AllowDuplicates && picked.Contains(new ObjectId(handle))) continue;
        picked.Add(new ObjectId(handle));
        if (options.SingleOnly) break;
      }
      if (picked.Count == 0) return new PromptSelectionResult { Status = PromptStatus.Error };
      return new PromptSelectionResult { Status = PromptStatus.OK, Value = new SelectionSet(picked.ToArray()) };
    }
  }
}
