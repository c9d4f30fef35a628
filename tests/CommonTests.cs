/*
 * xUnit tests that drive the library against the host's static state: path registration, menu
 * loading, and selection prompts answered through standard input. That state outlives each test,
 * so tests that change TRUSTEDPATHS, the release or PICKFIRST reset or restore it, and parallel
 * runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Xunit;

// The stand-in host's state is static, as AutoCAD's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeobridgeClassLibrary.Tests
{
  public class PathTests
  {
    [Fact]
    public void PathAddToSupportPathAppendsAFolderOnce()
    {
      ComObject files = ((ComObject)Application.AcadApplication).Preferences.Files;
      string before = files.SupportPath;
      new CommonReflectionMethods().PathAddToSupportPath(@"C:\Geobridge\Once");
      new CommonReflectionMethods().PathAddToSupportPath(@"C:\Geobridge\Once");
      // Capturing the path first makes the check independent of earlier tests; the second call
      // must add nothing, so the folder is appended exactly once.
      Assert.Equal(before + @";C:\Geobridge\Once", files.SupportPath);
    }

    [Fact]
    public void SetTrustedPathAddsEachFolderOnceWithoutALeadingSemicolon()
    {
      // Starting empty shows that the first folder is added with no leading semicolon.
      Application.SetSystemVariable(CommonVariables.Trustedpaths, "");
      CommonVariablesMethods variablesMethods = new CommonVariablesMethods();
      variablesMethods.SetTrustedPath(@"C:\A");
      variablesMethods.SetTrustedPath(@"C:\B");
      variablesMethods.SetTrustedPath(@"C:\A");
      // The repeated C:\A adds nothing, and the folders stay in first-added order.
      Assert.Equal(@"C:\A;C:\B", Application.GetSystemVariable(CommonVariables.Trustedpaths));
    }

    [Fact]
    public void SetTrustedPathLeavesRelease19Point0Alone()
    {
      Application.SetSystemVariable(CommonVariables.Trustedpaths, "");
      Application.Version = new Version(19, 0);
      try
      {
        new CommonVariablesMethods().SetTrustedPath(@"C:\A");
      }
      finally
      {
        // Restored in finally so that a failing call cannot leave later tests on release 19.0.
        Application.Version = new Version(24, 3);
      }
      Assert.Equal("", Application.GetSystemVariable(CommonVariables.Trustedpaths));
    }
  }

  public class MenuTests
  {
    [Fact]
    public void LoadMenuGroupLoadsTheShippedMenuThatWasAbsent()
    {
      CommonReflectionMethods reflectionMethods = new CommonReflectionMethods();
      object menuGroups = reflectionMethods.GetMenuGroups();
      // No other test loads this group, so it stays absent until the load below.
      Assert.False(reflectionMethods.HasToolbarMenu(CommonProperties.ApplicationGbContourMenuName, menuGroups));
      reflectionMethods.LoadMenuGroup(menuGroups, CommonProperties.ApplicationGbContourMenuFullPath);
      Assert.True(reflectionMethods.HasToolbarMenu(CommonProperties.ApplicationGbContourMenuName, menuGroups));
      // An unrelated name stays false, so the check matches by group name and not just by any
      // group existing.
      Assert.False(reflectionMethods.HasToolbarMenu("GEOBRIDGE", menuGroups));
    }

    [Fact]
    public void LoadMenuGroupRethrowsForAMissingFile()
    {
      CommonReflectionMethods reflectionMethods = new CommonReflectionMethods();
      string missing = Path.Combine(CommonProperties.ApplicationPath, "Missing.cuix");
      Assert.ThrowsAny<Exception>(() => reflectionMethods.LoadMenuGroup(reflectionMethods.GetMenuGroups(), missing));
    }
  }

  public class SelectionTests
  {
    [Fact]
    public void MultipleSelectionKeepsOnlyTheFilteredType()
    {
      // 3C is a block (see the single-selection test), and 4D does not pass the polyline filter,
      // so both drop out; the second 1A is kept only once.
      ObjectId[] ids = Select(CommonDXF.DxfPolyline, false, "1A 3C 4D 2B 1A");
      Assert.Equal(new[] { "1A", "2B" }, ids.Select(id => id.Handle));
    }

    [Fact]
    public void EnterGivesNull()
    {
      Assert.Null(Select(CommonDXF.DxfPolyline, false, ""));
      Assert.Null(Select(CommonDXF.DxfBlock, true, ""));
    }

    [Fact]
    public void SingleSelectionWithPickfirst0AsksAgainAfterEnterButNotAfterEsc()
    {
      Application.SetSystemVariable("PICKFIRST", 0);
      try
      {
        // The empty first answer is Enter; with PICKFIRST 0 the prompt comes again, and from "1A
        // 3C" only block 3C passes the filter.
        ObjectId[] ids = Select(CommonDXF.DxfBlock, true, "", "1A 3C");
        Assert.Equal(new[] { "3C" }, ids.Select(id => id.Handle));
        // A null answer is Esc: the result is null at once, and "3C" is never read.
        Assert.Null(Select(CommonDXF.DxfBlock, true, null, "3C"));
      }
      finally
      {
        Application.SetSystemVariable("PICKFIRST", 1);
      }
    }

    private static ObjectId[] Select(string dxfName, bool selSingle, params string[] answers)
    {
      Console.SetIn(new Answers(answers));
      Editor editor = Application.DocumentManager.Open(Path.Combine(CommonProperties.ApplicationPath, "drawing.dxf")).Editor;
      return CommonTools.ReturnSelectedObjects(editor, dxfName, "Select", selSingle);
    }

    /// <summary>
    /// The user's answers to the prompts in turn; null stands for Esc. A prompt past the last fails.
    /// </summary>
    private class Answers : TextReader
    {
      private readonly Queue<string> lines;

      public Answers(string[] lines)
      {
        this.lines = new Queue<string>(lines);
      }

      public override string ReadLine()
      {
        // Dequeue throws on an empty queue, so an unexpected extra prompt fails the test instead
        // of waiting; this is how the Enter test proves there is no re-prompt under PICKFIRST 1.
        return lines.Dequeue();
      }
    }
  }
}
