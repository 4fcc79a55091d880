/*
 * Handles mouse-down in the symbol editor by setting flags on the app that other code reads. Every
 * call first clears the double-click, name-editor and property flags. A left click then raises the
 * property flag when the active design's property status is on, and a double-click also raises the
 * other two when SelectMode holds. A right click opens a context menu whose Paste item runs a
 * DXF/DWG import and whose Property item opens the property panel.
 */
using System;
using CircuitDesignPackage.Document;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using ProjectSystem.Util;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;
using Lemonade.Mathmatics;
using ZenbeNex;
// using CircuitDesignPackage.Graphics; (no file declares this namespace)



namespace ProjectSystem
{
  internal class InSymbolEditorMouseDownController : ProjectAction
  {

    /// <summary>
    /// 생성자
    /// </summary>
    public InSymbolEditorMouseDownController(IApp app)
      : base(app)
    {
    }

    public bool Do(MouseEventArgs e)
    {
      _app.DoubleClicked     = false;
      _app.ExcuteNameEditor  = false;
      _app.ExcuteProperty    = false;

      if (e.Button == MouseButtons.Left)
      {
        if (_app.GetPropertyStatus(_app.ActiveDesign))
          _app.ExcuteProperty = true;

        // Clicks above one means a double-click; SelectMode blocks it when the active design's
        // controller is not a selection service.
        if (e.Clicks > 1 && SelectMode())
        {
          _app.DoubleClicked     = true;
          _app.ExcuteNameEditor  = true;
        }
      }
      else if (e.Button == MouseButtons.Right)
      {
        MenuLocalizer  locMenu    = _app.Localizer;
        AppGuis        guis       = (_app as AboveApp).Guis;
        Images         ImgList    = guis.ContextMenuImgList.Images;


        DXPopupMenu  popmenu  = new DXPopupMenu( );
        LocMenu         locmi     = locMenu.GetMenu(MenuStrings.Paste);
        popmenu.Items.Add(new DXMenuItem(locmi.Caption, Import_Click, ImgList[19]));
        locmi = locMenu.GetMenu(MenuStrings.Property);
        popmenu.Items.Add(new DXMenuItem(locmi.Caption, Property_Click, ImgList[6]));

        MenuManagerHelper.ShowMenu(popmenu, null, null, _app.ActiveCAD, e.Location);
      }

      return true;
    }

    private void Import_Click(object sender, EventArgs e)
    {
      AboveApp  above  = _app as AboveApp;
      
      if (above == null)
        return;

      above.EditDrawingCmds.ImportDxfDwg();
    }

    private void Property_Click(object sender, EventArgs e)
    {
      ContextMenuHelper.PropertyPanelControl(_app);
    }



    /// <summary>
    /// Returns true when there is no active design, so a double-click still raises both flags in
    /// that case.
    /// </summary>
    private bool SelectMode()
    {
      ICircuitDesign     design  = _app.ActiveDesign;
      if (design == null)
        return true;

      if (!(design.Presentor.Controller is ZenbeNex.Controller.ISelectionService))
        return false;
      
      return true;
    }
    
  }
}
