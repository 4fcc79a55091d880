/*
 * Gathers each per-project display setting: name positions, pen and text styles, sheet layout,
 * named color sets, text size sets per sheet size, offpage order and the wire name pattern. It is
 * a MongoRepository entity with a string Id. The copy constructor gives the copy its own nested
 * objects, and Merge fills gaps in one setting from another without overwriting anything.
 */
using Lemonade;
using MongoRepository;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace CircuitDesignPackage.Setting
{
  public class ProjectSetting : IEntity, IEntity<string>
  {
    public ProjectSetting()
    {
      // A fresh setting uses "default" as both Id and Name and starts with no color or text size
      // sets.
      Id = "default";
      Name = "default";
      OffpageSeparatorChar = ":";
      OffpageObjectSeparatorChar = "/";
      DefaultColorSetKey = string.Empty;        
      PositionSet = new PositionSet();
      GraphicsSet = new GraphicsSet();
      SheetSet = new SheetSet();
      ColorSets = new Dictionary<string, ColorSet>();
      TxtSizeSets = new Dictionary<string, TextSizeSet>();
      OffpageArrangements = new Dictionary<string, int>();
      // Seeds the offpage order so that FindSettings.OffpageOrderNumber gives 0 for Plug and 1 for
      // Pin; other types return -1 until they are added.
      OffpageArrangements.Add(SystemVariables.Plug.ToString(), 0);
      OffpageArrangements.Add(SystemVariables.Pin.ToString(), 1);
      WireNameCompositionOrderPattern = WireNameCompositionCodes.Default();
    }

    /// <summary>
    /// Unlike the default constructor, this one does not seed offpage entries: OffpageArrangements
    /// is filled only from ps, and each color and text size set is rebuilt through its copy
    /// constructor.
    /// </summary>
    public ProjectSetting(ProjectSetting ps)
    {
      Id = ps.Id;
      Name = ps.Name;
      OffpageSeparatorChar = ps.OffpageSeparatorChar;
      OffpageObjectSeparatorChar = ps.OffpageObjectSeparatorChar;
      DefaultColorSetKey = ps.DefaultColorSetKey;
      PositionSet = new PositionSet(ps.PositionSet);
      GraphicsSet = new GraphicsSet(ps.GraphicsSet);
      SheetSet = new SheetSet(ps.SheetSet);      
      ColorSets = new Dictionary<string, ColorSet>();
      TxtSizeSets = new Dictionary<string, TextSizeSet>();
      OffpageArrangements = new Dictionary<string, int>();
      foreach (var csk in ps.ColorSets.Keys)
      {
        ColorSets.Add(csk, new ColorSet(ps.ColorSets[csk]));
      }
      foreach (var tsk in ps.TxtSizeSets.Keys)
      {
        TxtSizeSets.Add(tsk, new TextSizeSet(ps.TxtSizeSets[tsk]));
      }
      DictionaryUtil.Copy(ps.OffpageArrangements, OffpageArrangements);
      WireNameCompositionOrderPattern = ps.WireNameCompositionOrderPattern;
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public string OffpageSeparatorChar { get; set; }
    public string OffpageObjectSeparatorChar { get; set; }
    public string DefaultColorSetKey { get; set; }
    public PositionSet PositionSet { get; set; }
    public GraphicsSet GraphicsSet { get; set; }
    public SheetSet SheetSet { get; set; }
    public Dictionary<string, ColorSet> ColorSets { get; set; }
    public Dictionary<string, TextSizeSet> TxtSizeSets { get; set; }
    public Dictionary<string, int> OffpageArrangements { get; set; }
    public string WireNameCompositionOrderPattern { get; set; }

    /// <summary>
    /// Adds to dstPS what it lacks from srcPS and never replaces an existing value. Name positions
    /// and pen and text decorations are copied for each missing key. Color and text size sets are
    /// walked by dstPS's keys, so sets that exist only in srcPS are not added.
    /// </summary>
    public static void Merge(ProjectSetting srcPS, ProjectSetting dstPS)
    {      
      foreach (var npKey in srcPS.PositionSet.NamePositions.Keys) // set gpoup      
        if (!dstPS.PositionSet.NamePositions.ContainsKey(npKey)) dstPS.PositionSet.NamePositions.Add(npKey, new NamePosition(srcPS.PositionSet.NamePositions[npKey]));
      foreach (var pdKey in srcPS.GraphicsSet.PenDecorations.Keys) // set gpoup      
        if (!dstPS.GraphicsSet.PenDecorations.ContainsKey(pdKey)) dstPS.GraphicsSet.PenDecorations.Add(pdKey, new PenDecoration(srcPS.GraphicsSet.PenDecorations[pdKey]));
      foreach (var tdKey in srcPS.GraphicsSet.TextDecorations.Keys) // set gpoup      
        if (!dstPS.GraphicsSet.TextDecorations.ContainsKey(tdKey)) dstPS.GraphicsSet.TextDecorations.Add(tdKey, new TextDecoration(srcPS.GraphicsSet.TextDecorations[tdKey]));
      // The first color set and the first size set in srcPS's enumeration order serve as templates
      // for dst sets that have no source set of the same name.
      var csList = new List<ColorSet>(srcPS.ColorSets.Values);
      ColorSet csFirst = null;
      if (csList.Count > 0) csFirst = csList[0];
      var txtSizeSetList = new List<TextSizeSet>(srcPS.TxtSizeSets.Values);
      TextSizeSet txtSizeSetFirst = null;
      if (txtSizeSetList.Count > 0) txtSizeSetFirst = txtSizeSetList[0];
      var copyCSKeys = new Dictionary<string, int>();
      var copySzKeys = new Dictionary<string, int>();
      foreach (var csKey in dstPS.ColorSets.Keys)
      {
        // A set present in both gets only the line, fill and text keys it lacks from its source
        // counterpart.
        if (srcPS.ColorSets.ContainsKey(csKey))
        {
          var srcCS = srcPS.ColorSets[csKey];
          var dstCS = dstPS.ColorSets[csKey];          
          Merge(srcCS.LineColors, dstCS.LineColors);
          Merge(srcCS.FillColors, dstCS.FillColors);
          Merge(srcCS.TextColors, dstCS.TextColors);
        }
        else
        {
          // Example: src has sets "A" and "B", dst has "B" and "C"; "B" merges from src "B", "C"
          // is recorded here and later filled from the first source set, and "A" is not copied.
          copyCSKeys.Add(csKey, 0);
        }
      }
      foreach (var szKey in dstPS.TxtSizeSets.Keys)
      {
        if (srcPS.TxtSizeSets.ContainsKey(szKey))
        {
          var srcTxtS = srcPS.TxtSizeSets[szKey];
          var dstTxtS = dstPS.TxtSizeSets[szKey];
          Merge(srcTxtS.NameTextSizes, dstTxtS.NameTextSizes);
        }
        else
        {
          copySzKeys.Add(szKey, 0);
        }
      }
      // defaut 를 복사한 항목에 추가
      if (csFirst != null && copyCSKeys.Count > 0)
      {
        // Skipped when srcPS has no color sets, which leaves the recorded dst sets unchanged.
        foreach (var ccsKey in copyCSKeys.Keys)
        {
          var dstCS = dstPS.ColorSets[ccsKey];
          Merge(csFirst.LineColors, dstCS.LineColors);
          Merge(csFirst.FillColors, dstCS.FillColors);
          Merge(csFirst.TextColors, dstCS.TextColors);
        }
      }

      if (txtSizeSetFirst != null && copySzKeys.Count > 0)
      {
        foreach (var cszKey in copySzKeys.Keys)
        {
          var dstTxtS = dstPS.TxtSizeSets[cszKey];
          Merge(txtSizeSetFirst.NameTextSizes, dstTxtS.NameTextSizes);
        }
      }
    }

    /// <summary>
    /// Adds each source key missing from dstDic with its source value, and existing keys keep
    /// theirs; e.g. src {a:1, b:2} merged into dst {b:5} gives {b:5, a:1}.
    /// </summary>
    private static void Merge<K, V>(Dictionary<K, V> srcDic, Dictionary<K, V> dstDic)
    {
      foreach (var key in srcDic.Keys)
      {
        if (!dstDic.ContainsKey(key)) dstDic.Add(key, srcDic[key]);
      }
    }
  }
}
