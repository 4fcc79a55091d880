/*
 * Builds a sheet's title-block figures from its template symbol, and rewrites tagged text figures
 * in the harness layer with new values. Create and TagUpdate both walk figures through
 * RecursiveTagUpdator. It splits leaf figures into those the tag map rewrites and those it leaves
 * alone, and the compound figures are then rebuilt from both groups. Create returns the new
 * figures without placing them, while TagUpdate swaps them into the layer itself.
 */
using CircuitDesignPackage.Document;
using ZenbeNex.Helper;
using ZenbeNex.View;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
  public class DiagramTemplateCreator
  {
    private readonly ZenbeNex.CadControl _cad;
    private readonly Create.Text.TextUpdator _tu;
    private readonly IViewHandler _vh;
    private readonly ZenbeNex.ILayer _lyr;

    public DiagramTemplateCreator(ZenbeNex.CadControl cad)
    {
      _cad = cad;
      _tu = new Create.Text.TextUpdator(null, null);
      if (_cad != null)
      {
        _vh = _cad.View.ViewHandler;
        // The layer is looked up by the harness category name; if this gives null, TagUpdate does
        // nothing.
        _lyr = _cad.FigureContainer.GetLayer(CircuitDesignPackage.CircuitLayerCategory.Harness.ToString());
      }
    }

    public List<ZenbeNex.IFigure> Create(CircuitSheet sheet, string title, string number)
    {
      List<ZenbeNex.IFigure> figs = new List<ZenbeNex.IFigure>();
      // A missing CadControl, sheet, template id or template symbol each give an empty list rather
      // than an exception.
      if (_cad == null || sheet == null) return figs;
      if (string.IsNullOrEmpty(sheet.TemplateId)) return figs;
      var bcs = Network.NetObjGetter.GetSymbolFcBySymbolId(sheet.TemplateId, null);
      if (bcs == null) return figs;

      ZenbeNex.Helper.FigureLoaderHelper.InitFigure(_cad, bcs.DefaultFigures);

      string sheetSymb = sheet.SizeChar;
      string sheetSize = GetSheetSize(sheet);
      string dateStr = DateTime.Now.ToString("yyyy-MM-dd");
      var ci = new System.Globalization.CultureInfo("en-US");
      // The en-US culture makes the designator come out as "AM" or "PM", for example 03:07:09 PM,
      // whatever the machine's culture.
      string timeStr = DateTime.Now.ToString("hh:mm:ss tt", ci);
      // The keys are enum member names, so a figure tagged "Date" or "Time" matches the entries
      // added below.
      Dictionary<string, string> keyVals = new Dictionary<string, string>();
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.DiagramName.ToString(), title);
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.DiagramNumber.ToString(), number);
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.SheetSymbol.ToString(), sheetSymb);
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.SheetSize.ToString(), sheetSize);
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.Date.ToString(), dateStr);
      keyVals.Add(CircuitDesignPackage.Setting.SystemVariables.Time.ToString(), timeStr);

      foreach (var f in bcs.DefaultFigures)
      {
        List<ZenbeNex.IFigure> tagFigs = new List<ZenbeNex.IFigure>();
        List<ZenbeNex.IFigure> reFigs = new List<ZenbeNex.IFigure>();
        if (f is ZenbeNex.TextFigure)
        {
          // Template text figures holding these placeholder texts are tagged, so the date and time
          // entries replace them.
          if ((f as ZenbeNex.TextFigure).Text == "Date Changed") f.Tag = ("Date");
          if ((f as ZenbeNex.TextFigure).Text == "Time Changed") f.Tag = ("Time");
        }
        RecursiveTagUpdator(f, keyVals, tagFigs, reFigs);
        // A figure with no rewritten leaf is kept as it is; a plain figure that was rewritten is
        // replaced by its single new figure.
        if (tagFigs.Count == 0)
        {
          figs.Add(f);
        }
        else if (f is ZenbeNex.CompoundFigure)
        {
          // Untouched leaves come first and rewritten ones follow, and nested compounds are
          // flattened into one level. Name, category and tag are copied so the rebuilt figure
          // keeps the original's identity values.
          reFigs.AddRange(tagFigs);
          var cf = new ZenbeNex.CompoundFigure(reFigs);
          cf.UniqueName = f.UniqueName;
          cf.Category = f.Category;
          cf.Tag = f.Tag;
          figs.Add(cf);
        }
        else
        {
          figs.AddRange(tagFigs);
        }
      }
      return figs;
    }

    public void TagUpdate(string tagKey, string reName)
    {
      Dictionary<string, string> keyVals = new Dictionary<string, string>();
      keyVals.Add(tagKey, reName);
      TagUpdate(keyVals);
    }
    public void TagUpdate(Dictionary<string, string> tagKeyMap)
    {
      if (_cad == null || _lyr == null) return;

      List<ZenbeNex.IFigure> tobeRemoved = new List<ZenbeNex.IFigure>();
      List<ZenbeNex.IFigure> tobeRegiste = new List<ZenbeNex.IFigure>();

      // Replacements are gathered first and applied after the loop, so the layer's figure
      // collection is not changed while it is being enumerated.
      foreach (var f in _lyr.Figures)
      {
        List<ZenbeNex.IFigure> tagFigs = new List<ZenbeNex.IFigure>();
        List<ZenbeNex.IFigure> reFigs = new List<ZenbeNex.IFigure>();
        RecursiveTagUpdator(f, tagKeyMap, tagFigs, reFigs);
        if (tagFigs.Count == 0) { }
        else
        {
          tobeRemoved.Add(f);

          if (f is ZenbeNex.CompoundFigure)
          {// compound인 경우여도 Name Tag 추적
            reFigs.AddRange(tagFigs);
            var cf = new ZenbeNex.CompoundFigure(reFigs);
            cf.UniqueName = f.UniqueName;
            cf.Category = f.Category;
            cf.Tag = f.Tag;
            tobeRegiste.Add(cf);
          }
          else
          {
            tobeRegiste.AddRange(tagFigs);
          }
        }
      }

      foreach (var f in tobeRemoved)
      {
        _lyr.DeleteFigure(f);
      }
      foreach (var f in tobeRegiste)
      {
        _lyr.AddFigure(f);
      }
    }

    private void RecursiveTagUpdator(ZenbeNex.IFigure f, Dictionary<string, string> tm,
      List<ZenbeNex.IFigure> tagFigs,
      List<ZenbeNex.IFigure> reFigs)
    {
      // A leaf goes to reFigs if its tag is null, its tag is not a key in the map, or ChangeName
      // returns null for it; otherwise its replacement goes to tagFigs. A compound adds nothing
      // itself and only recurses, so both lists hold leaves only.
      if (f == null) return;

      ZenbeNex.ICompoundFigure cf = f as ZenbeNex.ICompoundFigure;
      if (cf == null)
      {
        if (f.Tag == null)
        {
          reFigs.Add(f);
        }
        else
        {
          string key = f.Tag.ToString();
          if (!tm.ContainsKey(key))
          {
            reFigs.Add(f);
          }
          else
          {
            var tag = _tu.ChangeName(_vh, f, tm[key], false);
            if (tag == null)
            {
              reFigs.Add(f);
            }
            else
              tagFigs.Add(tag);
          }
        }
      }
      else
      {
        foreach (var subf in cf.Figures)
        {
          RecursiveTagUpdator(subf, tm, tagFigs, reFigs);
        }
      }
    }

    /// <summary>
    /// Orders width and height by orientation. A 297 by 420 sheet with HorizontalLong set is
    /// swapped to "420 X 297 mm"; without the flag it stays "297 X 420 mm". A null sheet gives
    /// null.
    /// </summary>
    public string GetSheetSize(CircuitSheet sheet)
    {
      if (sheet == null) return null;
      double w = sheet.Width;
      double h = sheet.Height;
      if (sheet.HorizontalLong)
      {
        if (w < h) Lemonade.UsefulUtil.Swap<double>(ref w, ref h);
      }
      else
      {
        if (w > h) Lemonade.UsefulUtil.Swap<double>(ref w, ref h);
      }
      string size = w + " X " + h + " mm";
      return size;
    }
  }
}
