/*
 * Reads wire specifications from an Excel sheet and writes them onto the wires in the project's
 * designs. Upload stops while any live design has undo or redo history, then asks for a file and
 * lets BuildWireSpecDB fill _wireSpecDB keyed by wire name. UpdateWireSpecsAllDesign then loads
 * each project design, copies spec fields onto wires whose names match, and rewrites their name
 * labels. UpdateDBAllDesign saves each loaded design and sends its entity manager, and for wires
 * shared between designs it also sends the project's shared entity manager. UpdateWireSpecs and
 * UpdateDB run the same steps over the live designs already in memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Graphics; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CommPackage;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ProjectSystem
{
  public class WireSpecUploader
  {
    private readonly ICircuitDesign  _design;
    /// <summary>
    /// Wire name to spec, filled once per upload by BuildWireSpecDB; the first row seen for a name
    /// wins.
    /// </summary>
    private Dictionary<string, WireSpec>  _wireSpecDB;
    /// <summary>
    /// Cache for RealColor, mapping a raw color code to its comma-joined form so each code is split
    /// only once.
    /// </summary>
    private Dictionary<string, string>    _colorToRealColors;
    /// <summary>
    /// Parsed wire-name composition order used for labels; it stays null when the project or its
    /// setting is missing.
    /// </summary>
    private List<WireNameCompositionItem>  _wncis;

    public WireSpecUploader(ICircuitDesign design)
    {
      _design            = design;
      _wireSpecDB        = new Dictionary<string, WireSpec>();
      _colorToRealColors = new Dictionary<string, string>();
      
      if (_design.App.Project != null)
      {
        if (_design.App.Project.Setting != null)
        {
          string    wncostr  = _design.App.Project.Setting.WireNameCompositionOrderPattern;
          // An empty or missing pattern in the project setting falls back to the default
          // composition order.
          if (string.IsNullOrEmpty(wncostr))
            wncostr = WireNameCompositionCodes.Default();
          _wncis  = WireNameCompositionCodes.Parse(wncostr);
        }
      }
    }

    public bool Upload()
    {
      IProject         p = _design.Project;
      IEnumerable<ICircuitDesign> disgs = p.LiveDesigns;
      foreach (ICircuitDesign d in disgs)
      {
        // Any live design with undo or redo history, meaning edits still held in its action
        // manager, stops the upload before the file dialog opens.
        if (d.ActionManager.CanUndo ||
            d.ActionManager.CanRedo)
        {
          XtraMessageBox.Show("프로젝트에 소속된 모든 다이어그램을 저장 후 수행하세요.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        }
      }

      OpenFileDialog  dlg  = new OpenFileDialog()
                             {
                               Filter      = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx",
                               Title       = "엑셀 파일 선택",
                               Multiselect = false,
                             };

      if (dlg.ShowDialog() != DialogResult.OK)
        return false;

      // The extension decides in Workbook whether the file is read as .xls or as .xlsx.
      string fileExtension  = Path.GetExtension(dlg.FileName);

      // BuildWireSpecDB returns false only when no wire libraries come back from the database;
      // errors opening or parsing the file are not caught here.
      if (!BuildWireSpecDB(dlg.FileName, fileExtension))
      {
        XtraMessageBox.Show("와이어 스펙 모델 구조가 변경되었거나 DB 커넥션 오류입니다.", "에러", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }

      // A sheet with no rows inside a WIRE section leaves the dictionary empty, so the upload
      // stops here.
      if (_wireSpecDB.Count == 0)
      {
        XtraMessageBox.Show("업데이트할 와이어 스펙이 존재하지 않습니다.", "경고", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }

      UpdateWireSpecsAllDesign();

      XtraMessageBox.Show("업데이트 성공", "와이어 스펙 업로드", MessageBoxButtons.OK, MessageBoxIcon.Information);

      return true;

    }

    /// <summary>
    /// Scans the first sheet top-down and stops at the first missing row. Column 1 holds the wire
    /// name, and a row whose column 1 matches WIRE opens a section. A row with no column-1 cell
    /// closes the section. Only named rows inside an open section become specs, each matched to a
    /// wire library by material and cross-section. Example: rows WIRE, W1, (empty B), W2 add W1
    /// only, because the empty cell closes the section before W2.
    /// </summary>
    private bool BuildWireSpecDB(string wireSpecExcelFilePath, string fileExtension)
    {
      Dictionary<string, LibraryInfo>  wireLibs = DBCommand.GetLibraryInfosByType("Wire");
      if (wireLibs == null)
        return false;
      if (wireLibs.Count == 0)
        return false;

      List<LibraryInfo>  wireLibList = new List<LibraryInfo>();
      wireLibList.AddRange(wireLibs.Values);

      using (FileStream fs = new FileStream(wireSpecExcelFilePath, FileMode.Open, FileAccess.Read))
      {
        IWorkbook    wb    = Workbook(fs, fileExtension);
        ISheet       sheet = wb.GetSheetAt(0);
        // 1048576 is the row limit of an .xlsx sheet, so the loop ends at the first null row or at
        // that limit.
        const int    rcnt  = 1048576;
        const int    mi    = 0;
        bool         hascategory = false;

        for (int ri = mi; ri < rcnt; ri++)
        {
          IRow    row   = sheet.GetRow(ri);
          if (row == null)
            break;
          ICell   cell  = row.GetCell(1);
          if (cell == null)
          {
            hascategory = false;
            continue;
          }
          // Numeric name cells are turned into text so that names written as numbers still work as
          // keys.
          string  sv    = cell.CellType == CellType.Numeric ? cell.ToString() : cell.StringCellValue;

          // The header is only recognised outside a section; inside a section a WIRE row is read
          // as a wire name.
          if (!hascategory && BoolQueries.ExactMatch("WIRE", sv, false))
          {
            hascategory = true;
            continue;
          }

          string  wirename  = sv;
          if (string.IsNullOrEmpty(wirename))
            continue;
          // The key check runs before Add so that a repeated name keeps its first row instead of
          // throwing.
          if (_wireSpecDB.ContainsKey(wirename))
            continue;   //중복체크
          if (!hascategory)
            continue;

          // Columns: 0 harness code, 1 name, 2 cross-section, 3 color, 4 material, 11 application
          // code. Missing text cells in these columns are read as empty.
          string  hcode  = row.GetCell(0)?.StringCellValue ?? "";
          string  color  = row.GetCell(3)?.StringCellValue ?? "";
          double  csa    = NumericVal(row.GetCell(2));
          string  mat    = row.GetCell(4)?.StringCellValue ?? "";
          string  appcd  = row.GetCell(11)?.StringCellValue ?? "";
          
          // Cross-sections match within a strict ±0.001 window; for example 0.5 matches a library
          // CSA of 0.5005 but not 0.502.
          double mincsa  = csa - 0.001;
          double maxcsa  = csa + 0.001;

          // Material must be equal by ordinal, case-sensitive comparison, and the first match in
          // the library dictionary's order supplies the library id and description.
          List<LibraryInfo>  list = wireLibList.Where(w => w.EtcData.Material.Equals(mat) &&
                                                    w.PhysicalData.CSA > mincsa &&
                                                    w.PhysicalData.CSA < maxcsa).ToList();
          string  combId   = "";
          string  combDesc = "";
          // With no matching library, the spec keeps an empty LibraryId and description, and these
          // empties are later written onto the wires.
          if (list.Count > 0)
          {
            combId   = list[0].LibBase.Id;
            combDesc = list[0].LibBase.Description;
          }

          if (!string.IsNullOrEmpty(appcd))
          {
            // Square brackets are removed from the application code, so [A12] becomes A12 before
            // it becomes the wire's option expression.
            appcd = appcd.Replace("[", "");
            appcd = appcd.Replace("]", "");
          }

          WireSpec  wspec  = new WireSpec
                            {
                              Name        = wirename,
                              HarnessCode = hcode,
                              Color       = color,
                              CSA         = csa,
                              Material    = mat,
                              AppCode     = appcd,
                              Desc        = combDesc,
                              LibraryId   = combId,
                            };
          
          // The spec sets its own Dummy value here, and that value is later copied onto each
          // matched wire.
          wspec.SetDummy();

          _wireSpecDB.Add(wirename, wspec);
        }
      }
      return true;
    }

    /// <summary>
    /// Only an .xls extension, in any letter case, opens the old binary workbook format; every
    /// other extension is read as .xlsx.
    /// </summary>
    private IWorkbook Workbook(FileStream fs, string fileExtension)
    {
      if (string.Equals(fileExtension, ".xls", StringComparison.OrdinalIgnoreCase))
        return new HSSFWorkbook(fs);

      return new XSSFWorkbook(fs);
    }

    /// <summary>
    /// Returns a numeric cell's value directly and otherwise parses the cell's text with the
    /// current culture. Text that does not parse gives 0, so "abc" yields a cross-section of 0.0.
    /// </summary>
    private double NumericVal(ICell cell)
    {
      if (cell.CellType == CellType.Numeric)
      {
        return cell.NumericCellValue;
      }
      
      string  numstr  = cell.StringCellValue;

      double  nv      = 0.0;

      double.TryParse(numstr, out nv);

      return nv;
    }

    /// <summary>
    /// Loads a fresh copy of every design the project finds, keeps each by design id, and updates
    /// each wire usage whose wire name is in _wireSpecDB. Shared wires are read from the project's
    /// in-memory shared entity manager and also collected by usage id, so that UpdateDBAllDesign
    /// can write them into the shared manager. It returns false when FindDesigns yields null or
    /// when saving fails.
    /// </summary>
    private bool UpdateWireSpecsAllDesign()
    {
      IProject                           p          = _design.Project;
      Dictionary<string, DesignDB>       diagdbs    = p.FindDesigns();
      Dictionary<string, WireEntity>     wireEntMap = new Dictionary<string, WireEntity>();
      PropertyNames                      _pn        = new PropertyNames();


      if (diagdbs == null)
        return false;

      Dictionary<string, ICircuitDesign>  upddesigns  = new Dictionary<string, ICircuitDesign>();

      //1.프로젝트 열려있거나 닫혀있는 도큐먼트는 DB에서, 열려있는 도큐먼트는 메모리에서 내용을 로드한다.
      //2.프로젝트와 연관된 다중 사용 회로 객체는 별도의 처리가 필요하다.
      foreach (DesignDB diagdb in diagdbs.Values)
      {
        DiagramMsgPackLoader  dmeLoader  = new DiagramMsgPackLoader(p.App, diagdb, null);
        ICircuitDesign        diagEditor = dmeLoader.Load(true);

        // Only the first loaded editor per design id is kept, and only kept editors are saved
        // later.
        if (!upddesigns.ContainsKey(diagdb.Id))
          upddesigns.Add(diagdb.Id, diagEditor);

        //1.로드한 다이어그램의 와이어 사용 회로 객체만 대상으로 작업한다.
        foreach (ICircuitEntity ent in diagEditor.CDocument.UsageMgr.Entities.Values)
        {
          Usage         u      = ent as Usage;
          if (u == null)
            continue;

          string  conId  = u.EntityConnectivityId;
          EntityConn  conn   = diagEditor.CDocument.EntityConnMgr.Find<EntityConn>(conId);
          if (conn == null)
            continue;

          WireEntity    w      = null;

          // The usage id doubles as the wire entity id; shared wires live in the project's shared
          // manager, not in the design's own manager.
          if (conn.Shared)
          {
            w = p.ShareEntityMgrFromMemory.Find<WireEntity>(u.Id);
          }
          else
          {
            w = diagEditor.CDocument.EntityMgr.Find<WireEntity>(u.Id);
          }

          if (w == null)
            continue;

          // The wire's current name is the lookup key, so wires whose names are not in the sheet
          // stay unchanged.
          if (!_wireSpecDB.ContainsKey(w.Name))
            continue;

          if (conn.Shared)
            if (!wireEntMap.ContainsKey(u.Id))
              wireEntMap.Add(u.Id, w);

          WireSpec  wspec  = _wireSpecDB[w.Name];
          // Name, CSA and Material are not assigned to the wire here; only their visible
          // attributes are refreshed below.
          w.HarnessCode      = wspec.HarnessCode;
          w.Color            = wspec.Color;
          w.OptionExpression = wspec.AppCode;
          w.Dummy            = wspec.Dummy;
          w.Description      = wspec.Desc;
          w.LibraryId        = wspec.LibraryId;

          // Init is refreshed first, then each property shown on the wire, so the displayed values
          // follow the newly assigned fields.
          w.UpdateVisibleAttributes("Init", true);
          w.UpdateVisibleAttributes(_pn.Name, true);
          w.UpdateVisibleAttributes(_pn.HarnessCode, true);
          w.UpdateVisibleAttributes(_pn.CSA, true);
          w.UpdateVisibleAttributes(_pn.Color, true);
          w.UpdateVisibleAttributes(_pn.Option, true);
          w.UpdateVisibleAttributes(_pn.Material, true);

          
          // The label is rebuilt from the spec through the composition pattern and replaces the
          // existing name figure.
          string  uptText  = WireNameGraphicsText(wspec);
          UpdateWireNameGraphicsText(diagEditor, u, uptText);
        }
      }

      //다이어그램에서 갱신된 모든 와이어 사용 회로 객체에 대해 동기화 작업을 진행한다.
      if (!UpdateDBAllDesign(upddesigns, wireEntMap))
        return false;

      return true;
    }

    /// <summary>
    /// Goes over the project's designs again and saves only those present in designs, sending each
    /// one's entity manager afterwards. A failed save or send shows an error but does not change
    /// the result. Shared wires then replace matching entries in the shared manager read from the
    /// database, which is sent as a whole; only a failed load or send of that manager returns
    /// false.
    /// </summary>
    private bool UpdateDBAllDesign(Dictionary<string, ICircuitDesign> designs, Dictionary<string, WireEntity> sharedWireEntities)
    {
      IProject    prj  = _design.Project;
      Dictionary<string, DesignDB> des = prj.FindDesigns();

      AboveApp  app  = prj.App as AboveApp;
      if (app == null)
        return false;

      if (des == null)
        return false;

      foreach (DesignDB ddb in des.Values)
      {
        if (!designs.ContainsKey(ddb.Id))
          continue;
        
        ICircuitDesign     diag      = designs[ddb.Id];
        DiagramMsgPackSaver diagsaver = new DiagramMsgPackSaver(app, diag, Apps.Diagram.ToString());
        if (!diagsaver.Save(false))
          XtraMessageBox.Show("도면 저장 실패!", "오류:" + ddb.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        if (!NetObjUtil.SendUpdateContent(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Diagram.ToString()), CollectionNames.EntityManager, diag.CDocument.EntityMgr))
          XtraMessageBox.Show("다이어그램에서 관리하는 도큐먼트 저장 실패!", "오류:" + ddb.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      //shared entity가 없다면 아무 것도 수행하지 않음.
      if (sharedWireEntities.Count == 0)
        return true;

      EntityManager  shEntMgr  = prj.ShareEntityMgrFromDB;
      if (shEntMgr == null)
      {
        XtraMessageBox.Show("다중 사용 회로 객체 관리자 로드 실패!", "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      foreach (WireEntity w in sharedWireEntities.Values)
      {
        EntityPack  upent  = w as EntityPack;
        if (upent == null)
          continue;
        // Wires whose id is not already in the database's shared manager are skipped, so Replace
        // never adds new entries.
        if (!shEntMgr.Contains(upent.Id))
          continue;

        shEntMgr.Replace(upent);
      }

      if (!NetObjUtil.SendUpdateContent(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Diagram.ToString()), CollectionNames.EntityManager, shEntMgr))
      {
        XtraMessageBox.Show("다중 사용 회로 객체 관리자 저장 실패!", "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }



    /// <summary>
    /// Updates the wires of the designs already open in memory, the same way as
    /// UpdateWireSpecsAllDesign, and redraws each design once its wires are done; it then hands the
    /// collected shared wires to UpdateDB.
    /// </summary>
    private bool UpdateWireSpecs()
    {
      IProject                           p          = _design.Project;
      IEnumerable<ICircuitDesign>        disgs      = p.LiveDesigns;
      Dictionary<string, WireEntity>     wireEntMap = new Dictionary<string, WireEntity>();
      PropertyNames                      _pn        = new PropertyNames();

      foreach (ICircuitDesign d in disgs)
      {
        Design       cdm   = d.CDocument;

        foreach (ICircuitEntity ent in cdm.UsageMgr.Entities.Values)
        {
          Usage         u      = ent as Usage;
          if (u == null)
            continue;

          string  conId  = u.EntityConnectivityId;
          EntityConn  conn   = cdm.EntityConnMgr.Find<EntityConn>(conId);
          if (conn == null)
            continue;

          WireEntity    w      = FindQueries.EntityById<WireEntity>(d, u.Id);
          if (w == null)
            continue;

          if (!_wireSpecDB.ContainsKey(w.Name))
            continue;

          if (conn.Shared)
            if (!wireEntMap.ContainsKey(u.Id))
              wireEntMap.Add(u.Id, w);

          WireSpec  wspec  = _wireSpecDB[w.Name];
          w.HarnessCode      = wspec.HarnessCode;
          w.Color            = wspec.Color;
          w.OptionExpression = wspec.AppCode;
          w.Dummy            = wspec.Dummy;
          w.Description      = wspec.Desc;
          w.LibraryId        = wspec.LibraryId;

          w.UpdateVisibleAttributes("Init", true);
          w.UpdateVisibleAttributes(_pn.Name, true);
          w.UpdateVisibleAttributes(_pn.HarnessCode, true);
          w.UpdateVisibleAttributes(_pn.CSA, true);
          w.UpdateVisibleAttributes(_pn.Color, true);
          w.UpdateVisibleAttributes(_pn.Option, true);
          w.UpdateVisibleAttributes(_pn.Material, true);

          
          string  uptText  = WireNameGraphicsText(wspec);
          UpdateWireNameGraphicsText(d, u, uptText);
        }

        // Redrawing each design after all its label changes shows the new label figures once per
        // design.
        d.Presentor.View.RenderAll(true);
      }

      if (!UpdateDB(wireEntMap))
        return false;

      return true;
    }

    /// <summary>
    /// Saves and sends every live design, then writes the collected shared wires into the shared
    /// manager read from the database. Per-design failures only show messages, and false comes only
    /// from a missing AboveApp or a failure to load or send the shared manager.
    /// </summary>
    private bool UpdateDB(Dictionary<string, WireEntity> sharedWireEntities)
    {
      IProject  p  = _design.Project;
      IEnumerable<ICircuitDesign> disgs  = p.LiveDesigns;
      AboveApp  app  = p.App as AboveApp;
      if (app == null)
        return false;

      foreach (ICircuitDesign d in disgs)
      {
        DiagramMsgPackSaver  diagsaver  = new DiagramMsgPackSaver(app, d, Apps.Diagram.ToString());
        if (!diagsaver.Save(false))
          XtraMessageBox.Show("도면 저장 실패!", "오류:" + d.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        if (!NetObjUtil.SendUpdateContent(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Diagram.ToString()), CollectionNames.EntityManager, d.CDocument.EntityMgr))
          XtraMessageBox.Show("다이어그램에서 관리하는 도큐먼트 저장 실패!", "오류:" + d.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      //shared entity가 없다면 아무 것도 수행하지 않음.
      if (sharedWireEntities.Count == 0)
        return true;

      EntityManager  shEntMgr  = p.ShareEntityMgrFromDB;
      if (shEntMgr == null)
      {
        XtraMessageBox.Show("다중 사용 회로 객체 관리자 로드 실패!", "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      foreach (WireEntity w in sharedWireEntities.Values)
      {
        EntityPack  upent  = w as EntityPack;
        if (upent == null)
          continue;
        if (!shEntMgr.Contains(upent.Id))
          continue;

        shEntMgr.Replace(upent);
      }

      if (!NetObjUtil.SendUpdateContent(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Diagram.ToString()), CollectionNames.EntityManager, shEntMgr))
      {
        XtraMessageBox.Show("다중 사용 회로 객체 관리자 저장 실패!", "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Splits a color code at each uppercase letter and joins the parts with commas; for example
    /// BkWh becomes Bk,Wh. Lowercase letters before the first uppercase letter are dropped, so xBk
    /// becomes Bk. A one-character code is returned as it is. Each result is cached by the raw
    /// code.
    /// </summary>
    private string RealColor(WireSpec ws)
    {
      if (string.IsNullOrEmpty(ws.Color))
        return "";

      if (_colorToRealColors.ContainsKey(ws.Color))
        return _colorToRealColors[ws.Color];

      string    wirecolor = ws.Color;
      char[]    chars     = wirecolor.ToCharArray();
      int       cnt       = chars.Length;
      if (cnt == 1)
      {
        _colorToRealColors.Add(ws.Color, ws.Color);
        return ws.Color;
      }

      List<string>  tokens    = new List<string>();
      // 65 and 90 are the ASCII codes of A and Z, so only the letters A through Z start a new
      // part.
      const int     UPA       = 65;
      const int     UPZ       = 90;

      for (int i = 0; i < cnt; i++)
      {
        int c = (int)chars[i];
        if (c < UPA || c > UPZ)
          continue;
        
        List<char>    token  = new List<char> { chars[i] };
        // The inner loop collects the characters that follow, up to the next uppercase letter,
        // into the current part.
        for (int j = i + 1; j < cnt; j++)
        {
          int jc = (int)chars[j];

          if (jc >= UPA && jc <= UPZ)
            break;
          token.Add(chars[j]);
        }

        tokens.Add(new string(token.ToArray()));
      }

      // A code with two or more characters and no uppercase letter leaves tokens empty, and the
      // code is returned as it is.
      string    rslt      = tokens.Count > 0 ? tokens[0] : wirecolor;
      int cont            = tokens.Count;
      for (int i = 1; i < cont; i++)
      {
        rslt              = rslt + "," + tokens[i];
      }

      _colorToRealColors.Add(ws.Color, rslt);

      return rslt;
    }


    /// <summary>
    /// For each schematic item of the usage, finds the wire-name text figure linked through the
    /// connection's Name follow-text. It builds a new figure with the new text at the same
    /// position, height and background, rotated by the old angle, and swaps it in through a
    /// ChangeFigureAction on the wire-name layer. Empty text changes nothing.
    /// </summary>
    private void UpdateWireNameGraphicsText(ICircuitDesign d, Usage u, string uptText)
    {
      if (string.IsNullOrEmpty(uptText))
        return;

      foreach (SchemUsageItem scui in u.SchemUsageItems)
      {
        string    schconid  = scui.Id;
        SchmConn  conn      = d.CDocument.SchematicConnMgr.Find<SchmConn>(schconid);
        // Items without a connection have no label to change.
        if (conn == null || !conn.FollowTexts.ContainsKey("Name"))
          continue;
        string    ftnamecidark  = conn.FollowTexts["Name"];
        if (string.IsNullOrEmpty(ftnamecidark))
          continue;

        BackFillTextFigure  bftf  = CircuitFindHelper.FindFigure(d, ftnamecidark, CircuitLayerCategory.WireNameLayer) as BackFillTextFigure;
        if (bftf == null)
          continue;
        double  ang  = bftf.RotationAngle;

        BackFillTextFigure  addbftf  = new BackFillTextFigure(uptText, new PointD(bftf.X, bftf.Y), bftf.Height, bftf.BackgroundColor);
        // Angles within 0.0001 are treated as unrotated, so the new figure is only rotated when
        // the old one was.
        if (Math.Abs(ang) > 0.0001)
          addbftf  = addbftf.RotateAt(ang, new PointD(addbftf.X, addbftf.Y)) as BackFillTextFigure;

        ILayer              wirenmlayer  = AppHelper.GetLayer(d, CircuitLayerCategory.WireNameLayer);
        ChangeFigureAction  cfa          = new ChangeFigureAction(bftf, addbftf, wirenmlayer, d.Presentor.SelectionService, null);
        cfa.Execute();
      }
    }

    /// <summary>
    /// Turns the parsed order back into a pattern and fills it with the spec's name, material,
    /// color, cross-section, application code and harness code. The cross-section is formatted with
    /// the current culture's ToString.
    /// </summary>
    private string WireNameGraphicsText(WireSpec ws)
    {
      string    patternz = WireNameCompositionCodes.ToPatternize(_wncis);
      string    uptText  = WireNameCompositionCodes.Composite(patternz,
                                     ws.Name, ws.Material, ws.Color, ws.CSA.ToString(), ws.AppCode, ws.HarnessCode);

      return uptText;
    }
  }
}
