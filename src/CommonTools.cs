/*
 * Asks the AutoCAD user to select entities of one DXF type and returns their object ids, or null
 * when the selection is cancelled, fails or throws. Multiple selection gets a single attempt;
 * single selection may repeat the prompt depending on PICKFIRST.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using System.Windows.Forms;


namespace GeobridgeClassLibrary
{
  /// <summary>
  /// Definieert enkele algemene subroutines
  /// </summary>
  public static class CommonTools
  {
    public static ObjectId[] ReturnSelectedObjects(Editor acEditor, string dxfName, string selMessage, bool selSingle)
    {
      try
      {
        TypedValue[] acTypValAr = new TypedValue[1];
        // The filter has one DxfCode.Start entry, so only entities whose DXF type name matches
        // dxfName, such as CommonDXF.DxfPolyline, can be picked.
        acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, dxfName), 0);
        SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

        PromptSelectionOptions acPsrOp = new PromptSelectionOptions();
        acPsrOp.AllowDuplicates = false;
        acPsrOp.SingleOnly = selSingle;
        acPsrOp.MessageForAdding = selMessage;

        PromptSelectionResult acSSPrompt;

        // PICKFIRST is read after each prompt; while it is 0, single selection keeps asking until
        // the status is OK or the user cancels.
        object pickFirst;
        do
        {

          acSSPrompt = acEditor.GetSelection(acPsrOp, acSelFtr);
          pickFirst = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("PICKFIRST");

          // With selSingle false the loop body runs once: OK breaks out to return the ids, and any
          // other status returns null at once.
          if (selSingle == false)
          {
            if (acSSPrompt.Status == PromptStatus.OK)
            {
              break;
            }
            else
            {
              return null;
            }
          }

        } while (acSSPrompt.Status != PromptStatus.OK && acSSPrompt.Status != PromptStatus.Cancel && Convert.ToInt32(pickFirst, new System.Globalization.NumberFormatInfo()) == 0);

        if (acSSPrompt.Status == PromptStatus.OK)
        {
          return acSSPrompt.Value.GetObjectIds();
        }
        else
        {
          return null;
        }

      }

      catch (Exception ex)
      {
        // Errors are reported in a message box instead of being thrown, after which the method
        // falls through to return null.
        System.Windows.Forms.MessageBox.Show("Problemen in subroutine - His Exception info is " + ex.Message,
          CommonMessages.Geobridge,
          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      return null;
    }
  }

}
